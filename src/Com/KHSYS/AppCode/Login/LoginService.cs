/*
 * Reads an account by user name, joined with its role and group names, and stores a per-login code
 * on the account.
 */
using System.Data;
using GPZ.TService.AppCode.Rule;

namespace Com.KHSYS.AppCode.Login
{
    /// <summary>
    /// 登录
    /// </summary>
    public class LoginService : BusinessRule
    {
        #region 登录
        /// <summary>
        /// 按用户名取账户（含岗位名称、部门名称）；没有该用户时为空表
        /// </summary>
        public DataTable GetLoginUser(string userName)
        {
            // The left joins with ifnull give an empty rolename or groupname when the account's
            // role or group code has no match, instead of dropping the account.
            return this.SearchList(@"select u.*,ifnull(r.rolename,'') as rolename,ifnull(g.groupname,'') as groupname
                from adduser u left join userrole r on r.rolecode=u.userrole left join usergroup g on g.groupcode=u.usergroup
                where u.username=@p0", userName);
        }

        /// <summary>
        /// 保存本次登录码，其他客户端据此知道已在别处登录
        /// </summary>
        public int UpdateUserCode(string userName, string userCode)
        {
            // @p0 is the user name and @p1 the code, matching the argument order.
            return this.ExecuteDatabase("update adduser set usercode=@p1 where username=@p0", userName, userCode);
        }
        #endregion
    }
}
