using GPZ.AppCommons.Common;

namespace GPZ.TService.AppCode.Common
{
    /// <summary>
    /// 授权方式
    /// </summary>
    public class Authorizate
    {
        /// <summary>
        /// 授权模式（App.config 的 AuthorizateMode：local、sa、cloud、saas）
        /// </summary>
        public static string AuthorizateMode = QCommon.GetConfig("AuthorizateMode");
    }
}
