namespace RaldeRa.Forms
{
    /// <summary>
    /// 简洁窗体用到的格式串
    /// </summary>
    internal static class Res
    {
        /// <summary>
        /// 客户列：{0}客户名称，{1}销售员，{2}邮箱
        /// </summary>
        public const string dgvcustomName = "{0}{1}{2}";

        /// <summary>
        /// 今日消息：{0}序号，{1}颜色，{2}内容
        /// </summary>
        public const string noticeText = "<font color=\"{1}\">{0}、{2}</font><br>";
    }
}
