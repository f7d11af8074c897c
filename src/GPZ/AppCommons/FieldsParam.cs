namespace GPZ.AppCommons
{
    /// <summary>
    /// 字段常量
    /// </summary>
    public class FieldsParam
    {
        /// <summary>
        /// 备注字段
        /// </summary>
        public const string Beizhu = "remark";
    }
}
