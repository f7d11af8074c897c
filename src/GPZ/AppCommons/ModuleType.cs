namespace GPZ.AppCommons
{
    /// <summary>
    /// 模块分组代码
    /// </summary>
    public class ModuleType
    {
        /// <summary>
        /// 电话录音模块
        /// </summary>
        public const string PhoneNumType = "BTEMP_DEFINE_TRECORD001";
    }
}
