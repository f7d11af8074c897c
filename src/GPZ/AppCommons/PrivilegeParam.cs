/*
 * A plain key/value pair with no checks; either property may be null.
 */
namespace GPZ.AppCommons
{
    /// <summary>
    /// 权限参数（t_u_sysparameter 的一行）
    /// </summary>
    public class PrivilegeParam
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
