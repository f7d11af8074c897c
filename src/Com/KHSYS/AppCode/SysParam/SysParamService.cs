/*
 * Thin query wrappers over two tables: t_u_systb, filtered by a caller-built clause, and
 * temp_definename_sysparam003, read by system name, as whole rows, or one named column. Each call
 * returns a DataTable or a single string, and keeps no state between calls.
 */
using System.Data;
using GPZ.TService.AppCode.Rule;

namespace Com.KHSYS.AppCode.SysParam
{
    /// <summary>
    /// 系统参数：系统表（t_u_systb）与系统参数行（temp_definename_sysparam003）
    /// </summary>
    public class SysParamService : BusinessRule
    {
        /// <summary>
        /// 未授权用户数
        /// </summary>
        public static int usernum = 0;

        #region 系统表
        /// <summary>
        /// 取得系统表记录
        /// </summary>
        /// <param name="andClause">以 " and ..." 开头的附加条件</param>
        public DataTable GetSysTBList(string andClause)
        {
            // "where 1=1" lets andClause be empty (all rows) or begin with " and …". The clause is
            // appended as raw text, so the caller must build it as valid SQL.
            return this.SearchList("select * from t_u_systb where 1=1 " + andClause);
        }
        #endregion

        #region 系统参数
        /// <summary>
        /// 取得系统参数行（按系统名）
        /// </summary>
        public DataTable GetSysList(string sysname)
        {
            return this.SearchList("select * from temp_definename_sysparam003 where sysname=@p0", sysname);
        }

        /// <summary>
        /// 取得同步设置（SYNCHRO、SERVERPARAM）
        /// </summary>
        public DataTable Search_Syn()
        {
            // No filter is applied, so every parameter row is returned.
            return this.SearchList("select SYNCHRO,SERVERPARAM from temp_definename_sysparam003");
        }

        /// <summary>
        /// 取得系统参数行的一个字段值（按系统编码或系统名）；没有时返回空串
        /// </summary>
        public string GetParamInfo(string code, string field)
        {
            // The column name can't be a parameter, so it is placed in backticks after any
            // backticks are stripped from it. The code is matched against either syscode or
            // sysname, and only the first row's value is used.
            DataTable dt = this.SearchList(string.Format("select `{0}` from temp_definename_sysparam003 where syscode=@p0 or sysname=@p0", field.Replace("`", "")), code);
            return dt != null && dt.Rows.Count > 0 ? dt.Rows[0][0].ToString() : string.Empty;
        }
        #endregion
    }
}
