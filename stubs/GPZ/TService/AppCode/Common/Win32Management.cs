// Stand-in for the USB authorisation key reader (a hardware device, not rebuilt here).
// No key is ever present: GetAuthorizateCode returns an empty code.
namespace GPZ.TService.AppCode.Common
{
    /// <summary>
    /// 硬件信息（USB 授权锁的替身：没有插入任何锁）
    /// </summary>
    public class Win32Management
    {
        /// <summary>
        /// 数据库中保存的 USB 校验码
        /// </summary>
        public static string USBCode = string.Empty;

        /// <summary>
        /// 读取硬件授权码；替身没有任何设备，返回空串
        /// </summary>
        public static string GetAuthorizateCode(string deviceType)
        {
            return string.Empty;
        }
    }
}
