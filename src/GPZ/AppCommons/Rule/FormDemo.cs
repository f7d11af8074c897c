namespace GPZ.AppCommons.Rule
{
    /// <summary>
    /// 试用版设置
    /// </summary>
    public static class FormDemo
    {
        /// <summary>
        /// 是否不显示广告横幅
        /// </summary>
        public static bool IsShowGG = false;
    }
}
