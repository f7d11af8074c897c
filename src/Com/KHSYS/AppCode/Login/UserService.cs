/*
 * Manages accounts in adduser together with the role and group tables. Accounts are read with
 * their role and group names joined in, and SaveUser inserts or updates one account. GetTable and
 * SaveTable read a whole role or group table and replace its contents row by row.
 */
using System.Data;
using System.Linq;
using GPZ.TService.AppCode.Rule;

namespace Com.KHSYS.AppCode.Login
{
    /// <summary>
    /// 账户（adduser）、岗位（userrole）、部门（usergroup）
    /// </summary>
    public class UserService : BusinessRule
    {
        #region 账户
        /// <summary>
        /// 全部账户（含岗位名称、部门名称）
        /// </summary>
        public DataTable GetUsers()
        {
            return this.SearchList(@"select u.*,ifnull(r.rolename,'') as rolename,ifnull(g.groupname,'') as groupname
                from adduser u left join userrole r on r.rolecode=u.userrole left join usergroup g on g.groupcode=u.usergroup order by u.tid");
        }

        /// <summary>
        /// 新增（tid 为 null）或修改账户；返回影响的行数。
        /// 新账户的 memberid（销售负责人等按它区分人员）取已有最大编号加一，修改时不变
        /// </summary>
        public int SaveUser(object tid, string userName, string userPass, string nick, string role, string group, string job, string email, string righttype)
        {
            if (tid == null)
            {
                // insert...select aggregates over adduser, so it always produces exactly one row.
                // Only all-digit memberid values count: with 3, 12 and abc the new account gets
                // 13, and with none it gets 1.
                return this.ExecuteDatabase(@"insert into adduser(username,userpass,nick,userrole,usergroup,job,email,righttype,memberid)
                    select @p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,ifnull(max(cast(memberid as unsigned)),0)+1 from adduser where memberid regexp '^[0-9]+$'", userName, userPass, nick, role, group, job, email, righttype);
            }
            // The account is found by tid, and its username is left unchanged.
            return this.ExecuteDatabase(@"update adduser set userpass=@p1,nick=@p2,userrole=@p3,usergroup=@p4,job=@p5,email=@p6,righttype=@p7
                where tid=@p0", tid, userPass, nick, role, group, job, email, righttype);
        }

        /// <summary>
        /// 修改本人的昵称与密码
        /// </summary>
        public int UpdateMyAcc(string userName, string nick, string userPass)
        {
            return this.ExecuteDatabase("update adduser set nick=@p1,userpass=@p2 where username=@p0", userName, nick, userPass);
        }
        #endregion

        #region 岗位与部门
        /// <summary>
        /// 岗位表或部门表的全部行
        /// </summary>
        public DataTable GetTable(string table)
        {
            // Every column is returned, so the result has whatever columns the table holds.
            return this.SearchList("select * from `" + table.Replace("`", "") + "`");
        }

        /// <summary>
        /// 以表格中的行替换岗位表或部门表的内容；失败返回 -1
        /// </summary>
        public int SaveTable(string table, string[] columns, DataRow[] rows)
        {
            string name = "`" + table.Replace("`", "") + "`";
            // One parameterized insert is built once and reused for every row; columns a and b
            // give values(@p0,@p1).
            string sql = string.Format("insert into {0}({1}) values({2})", name, string.Join(",", columns),
                string.Join(",", columns.Select((c, i) => "@p" + i)));
            // All rows are deleted first, and the table is refilled only from rows. An empty rows
            // array leaves it empty and returns 0.
            if (this.ExecuteDatabase("delete from " + name) < 0)
            {
                return -1;
            }
            foreach (DataRow row in rows)
            {
                // Each value is stored as trimmed text. The first insert that affects no rows ends
                // the loop with -1, and later rows are not inserted.
                if (this.ExecuteDatabase(sql, columns.Select(c => (object)row[c].ToString().Trim()).ToArray()) <= 0)
                {
                    return -1;
                }
            }
            // On success the count of rows inserted is returned.
            return rows.Length;
        }
        #endregion
    }
}
