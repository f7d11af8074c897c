/*
 * Wraps ExecuteData and turns any exception into a sentinel result: null from queries and -1 from
 * executes. The parameterless SearchList works only when Function is A_SearchData. It builds a
 * select statement from JSON held in JsonData and JsonCondition and binds the condition values as
 * positional parameters. PAGESIZE and RecordCount are static, so all instances share them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.Script.Serialization;
using GPZ.TService.AppCode.DAO;

namespace GPZ.TService.AppCode.Rule
{
    /// <summary>
    /// 业务规则基类：执行 SQL，失败时查询返回 null、执行返回 -1
    /// </summary>
    public class BusinessRule
    {
        #region 分页
        /// <summary>
        /// 每页记录数
        /// </summary>
        public static int PAGESIZE = 20;
        /// <summary>
        /// 最近一次统计的记录数
        /// </summary>
        public static int RecordCount = 0;
        #endregion

        #region 接口参数
        /// <summary>
        /// 接口功能名，如 A_SearchData
        /// </summary>
        public string Function { get; set; }
        /// <summary>
        /// SearchList() parses JsonData and JsonCondition after joining them end to end, so the two
        /// together must form one JSON object, whatever the split point.
        /// </summary>
        public string JsonData { get; set; }
        public string JsonCondition { get; set; }
        #endregion

        #region 查询与执行
        /// <summary>
        /// 查询，参数依次为 @p0、@p1 ...；失败返回 null
        /// </summary>
        public DataTable SearchList(string sql, params object[] args)
        {
            try
            {
                // Null always means failure; a query with no matching rows gives an empty
                // DataTable instead.
                return ExecuteData.ExecuteDataTable(sql, args);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 执行，参数依次为 @p0、@p1 ...；返回影响的行数，失败返回 -1
        /// </summary>
        public int ExecuteDatabase(string sql, params object[] args)
        {
            try
            {
                return ExecuteData.ExecuteNonQuery(sql, args);
            }
            catch (Exception)
            {
                // -1 keeps a failure apart from a successful statement that affected 0 rows.
                return -1;
            }
        }

        /// <summary>
        /// 按 Function/JsonData/JsonCondition 查询。A_SearchData：
        /// {"search":[{"table":"t","field":"f"}],"condition":{"k":v,...}} 即 select f from t where k=v and ...
        /// </summary>
        public DataTable SearchList()
        {
            // The literal is on the left, so a null Function also returns null instead of
            // throwing.
            if (!"A_SearchData".Equals(Function))
            {
                return null;
            }
            try
            {
                Dictionary<string, object> json = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(JsonData + JsonCondition);
                // Only the first entry of search is used; a missing key or a wrong shape throws
                // and is caught below, so the result is null.
                Dictionary<string, object> search = (Dictionary<string, object>)((System.Collections.IList)json["search"])[0];
                Dictionary<string, object> condition = (Dictionary<string, object>)json["condition"];
                // Keys and Values of one Dictionary enumerate in matching order, so key i pairs
                // with @pi. Example: {"a":1,"b":"x"} gives "`a`=@p0 and `b`=@p1" with values
                // [1,"x"]. An empty condition leaves out the where clause.
                string where = string.Join(" and ", condition.Keys.Select((k, i) => string.Format("`{0}`=@p{1}", k.Replace("`", ""), i)));
                // Field and table go into the SQL as raw text, so field may be a list such as
                // "id,name".
                string sql = string.Format("select {0} from {1}{2}", search["field"], search["table"], where.Length > 0 ? " where " + where : "");
                return SearchList(sql, condition.Values.ToArray());
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion
    }
}
