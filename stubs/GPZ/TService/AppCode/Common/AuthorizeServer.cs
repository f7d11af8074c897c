// Stand-in for the vendor's authorisation server (an outside host, not rebuilt here).
// It always refuses: no code, key, date or setting is ever accepted.
namespace GPZ.TService.AppCode.Common
{
    /// <summary>
    /// 授权服务器（替身：总是拒绝授权）
    /// </summary>
    public class AuthorizeServer
    {
        /// <summary>
        /// 申请授权；替身总是返回 false 与拒绝原因
        /// </summary>
        public static bool Authorize(string code, out string message)
        {
            message = "授权服务器拒绝了此授权码。";
            return false;
        }
    }
}
