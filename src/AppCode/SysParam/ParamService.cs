/*
 * Reads and writes rows of the common_parameter table by paramgroup. Lookups build a SELECT
 * through SearchParam_ByGroup and return the first row's paramvalue. The single update method
 * rewrites name and value for the whole group. Every caller-supplied string passes through
 * EscapeSql before it is formatted into SQL text.
 */
using System;
using System.Linq;
using System.Data;

using GPZ.TService.AppCode.Rule;

namespace RaldeRa.AppCode.SysParam
{
    public class ParamService : BusinessRule
    {
        #region ComboxParamGroup 提示信息相关

        /// <summary>
        /// ComboxParamGroup提示信息
        /// </summary>
        public string GetDemoValue()
        {
            // Stays empty when the lookup returns null or no rows, so callers cannot tell a
            // missing group from an empty value.
            string result = "";
            DataTable dt = this.SearchParam_ByGroup("demovalue");
            if (dt != null && dt.Rows.Count > 0)
            {
                // Only the first row is read; any further rows in the group are ignored.
                result = dt.Rows[0]["paramvalue"].ToString();
                dt.Dispose();
            }
            return result;
        }

        /// <summary>
        /// 取得 noshow_author_win 参数值
        /// </summary>
        public string Getnoshow_author_win()
        {
            string result = "";
            DataTable dt = this.SearchParam_ByGroup("noshow_author_win");
            if (dt != null && dt.Rows.Count > 0)
            {
                result = dt.Rows[0]["paramvalue"].ToString();
                dt.Dispose();
            }
            return result;
        } 

        #endregion

        /// <summary>
        /// 根据分组取数据
        /// </summary>
        /// <param name="paramgroup"></param>
        public DataTable SearchParam_ByGroup(string paramgroup)
        {
            // The group is quoted as a SQL string literal after escaping, so a value like O'Neil
            // becomes 'O''Neil'.
            string sql = string.Format(@"select * from common_parameter where paramgroup='{0}'", EscapeSql(paramgroup));

            DataTable dt = this.SearchList(sql);
            return dt;
        }

        /// <summary>
        /// 根据分组修改参数名与参数值
        /// </summary>
        /// <returns>是否修改成功</returns>
        public bool UpdateParamValue_ByGroup(string paramgroup,string paramname,string paramvalue)
        {

            // Every row sharing the group is updated, not one row; flagedit is reset to '0' and
            // modifytime is stamped by the database.
            string sqlstr = string.Format(@"update common_parameter set 
                                              paramname='{1}',paramvalue='{2}',flagedit='0',modifytime=now() where paramgroup='{0}'", EscapeSql(paramgroup), EscapeSql(paramname), EscapeSql(paramvalue));//修改表数据
            int num = this.ExecuteDatabase(sqlstr);
            // True when at least one row changed; a group with no rows gives false.
            bool result = (num > 0);

            return result;
        }

        private static string EscapeSql(string value)
        {
            // Backslashes are doubled before quotes are doubled; null is passed through unchanged.
            return value == null ? value : value.Replace("\\", "\\\\").Replace("'", "''");
        }
    }
}
