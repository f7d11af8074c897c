/*
 * Holds process-wide static state that forms and services read and write directly: two delegate
 * slots for dialing and list refresh, application settings, paging values and the logged-in user.
 * No member synchronizes access, so every reader sees whatever the last writer stored. The
 * privilege key/value list starts empty until other code fills it.
 */
using System.Collections.Generic;
using System.Reflection;
using RaldeRa.AppCode.User;

namespace GPZ.AppCommons
{
    /// <summary>
    /// 全局参数（程序运行期间共享的静态状态）
    /// </summary>
    public class FunctionParam
    {
        #region 委托
        /// <summary>
        /// 拨号委托（电话录音盒打开后设置）
        /// </summary>
        public delegate void CallPhone(string telnumberandDial, string telnumber);
        /// <summary>
        /// 列表刷新委托
        /// </summary>
        public delegate void DgvForm();

        /// <summary>
        /// Null until a handler is assigned, and invoking a null delegate throws, so callers need
        /// to check it first.
        /// </summary>
        public static CallPhone callPhone;
        public static DgvForm dgvform;
        #endregion

        #region 程序参数
        /// <summary>
        /// 程序目录
        /// </summary>
        public static string AppPath = string.Empty;
        /// <summary>
        /// 软件名称（程序集的产品名）
        /// </summary>
        public static string SoftName = ((AssemblyProductAttribute)typeof(FunctionParam).Assembly.GetCustomAttribute(typeof(AssemblyProductAttribute))).Product;
        /// <summary>
        /// 软件类型：crm 或 jxc
        /// </summary>
        public static string softType = "crm";
        public static string SmsServiceUrl = string.Empty;
        public static string ServerPort = string.Empty;
        public static string TeamAuthorCode = string.Empty;
        public static string ServiceUrl = string.Empty;
        /// <summary>
        /// 权限参数集合
        /// </summary>
        public static List<PrivilegeParam> lstFunction = new List<PrivilegeParam>();
        #endregion

        #region 模块与分页
        /// <summary>
        /// 显示的模块分组（以“|”分隔）
        /// </summary>
        public static string cusTabShow = string.Empty;
        public static string ShowOrHide = string.Empty;
        /// <summary>
        /// 当前使用的表
        /// </summary>
        public static string CurrentUseTable = string.Empty;
        /// <summary>
        /// Rows per page; 20 until something changes it.
        /// </summary>
        public static int pageSize = 20;
        /// <summary>
        /// A double, so a computed count such as 45 / 20.0 = 2.25 stays fractional unless the
        /// writer rounds it.
        /// </summary>
        public static double pageCount = 0d;
        #endregion

        #region 登录用户
        /// <summary>
        /// Starts as an empty instance rather than null, so code that reads it before login gets an
        /// object, not a null reference.
        /// </summary>
        public static UserEntity userEntity = new UserEntity();
        public static string UserName = string.Empty;
        public static string Memberid = string.Empty;
        /// <summary>
        /// 本客户端登录码（与 adduser.usercode 比较）
        /// </summary>
        public static string userCode = string.Empty;
        #endregion
    }
}
