/*
 * Builds and runs the SQL for the customer table t_service_customer, aliased cf: lists, counts,
 * field metadata, single-customer reads and saves. Static fields hold state shared between forms,
 * such as the current customer, the advanced-search condition, a one-shot paging flag and the
 * cached column list. GetCFList records its condition in cfcondtion and, when pageflag is 1,
 * clears the flag and appends a limit clause. Every list and count query goes through Where, so
 * callers may pass conditions with or without a leading and. SaveCustomer turns a column-to-value
 * dictionary into a parameterized insert or update.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using GPZ.AppCommons.Common;
using GPZ.TService.AppCode.Rule;
using RaldeRa.AppCode.SysParam;

namespace Com.KHSYS.AppCode.Customer
{
    /// <summary>
    /// 客户表（t_service_customer，别名 cf）的查询与保存
    /// </summary>
    public class CFService : BusinessRule
    {
        #region 共享参数
        /// <summary>
        /// 当前客户 tid（短信、邮件时为以逗号包围的 tid 列表）
        /// </summary>
        public static string cf_tid = string.Empty;
        /// <summary>
        /// 当前客户编号 seeid
        /// </summary>
        public static string cf_seeid = string.Empty;
        /// <summary>
        /// 选中客户的编号列表
        /// </summary>
        public static string cf_seeids = string.Empty;
        /// <summary>
        /// 高级搜索得到的条件（以 and 开头的 SQL 片段，空为不限）
        /// </summary>
        public static string condition = string.Empty;
        /// <summary>
        /// 客户表字段（name 字段名、text 字段说明、type 类型），由 GetAllFields 缓存
        /// </summary>
        public static DataTable dtColumn;
        /// <summary>
        /// 客户表字段列表，如“cf.tid,cf.seeid,...”
        /// </summary>
        public static string sqldata_long = string.Empty;
        /// <summary>
        /// 为 1 时下一次 GetCFList 只取 WinControl.page 这一页，取后复位为 0
        /// </summary>
        public static int pageflag = 0;

        /// <summary>
        /// 最近一次 GetCFList 的条件，供 GetRecordCount 统计
        /// </summary>
        public string cfcondtion = string.Empty;
        #endregion

        #region 列表与统计
        /// <summary>
        /// 客户列表。fields 为字段列表（含逗号）时取这些字段并加 cf_seeid；
        /// "-1" 时取简洁窗体今日、新增列表的列；否则取全部字段，并加简洁窗体读取的别名
        /// </summary>
        public DataTable GetCFList(string fields, string condition)
        {
            // The condition is stored on this instance so that a later count can reuse the same
            // filter.
            cfcondtion = condition;
            // fields chooses one of three column sets. Any value containing a comma is taken as an
            // explicit list, exactly "-1" picks the fixed alias set, and anything else, including
            // an empty string, selects cf.* plus aliases. For example, "cf.tid,cf.name" yields
            // select cf.tid,cf.name,cf.seeid as cf_seeid.
            string select = fields.Contains(",") ? fields + ",cf.seeid as cf_seeid"
                : fields.Equals("-1") ? "cf.tid,cf.seeid as id,cf.custommemo as noticecontent,cf.tid as dtgNotice_col_cf_ids,cf.custommainname as dtgNotice_col_cname,"
                + "cf.contactway as dtgNotice_col_phone,cf.contactway as dtgNotice_col_mobile,cf.sales as dtgNotice_col_star,cf.customstatus as dtgNotice_col_cf_orgname,cf.name as dtgNotice_col_cf_role"
                : "cf.*,cf.custommainname as ed_cf_tname,cf.tid as cf_tid,cf.seeid as ed_cf_seeid,cf.weburl as listweburl,"
                + "cf.contactway as cf_tel_phone_number,cf.tid as cf_ids,cf.seeid as cf_seeids,cf.email as cf_email,"
                + "cf.custommainname as custom,cf.contactway as tel,cf.weburl as url,cf.tid as cftid,cf.seeid as cfseeid";
            // Newest customers come first because tid is sorted descending.
            string sql = "select " + select + " from t_service_customer cf" + Where(condition) + " order by cf.tid desc";
            // The flag covers one query only. It is reset before the limit is added, so the next
            // call returns every matching row unless the flag is set again.
            if (pageflag == 1)
            {
                pageflag = 0;
                // The offset is (page-1)*PAGESIZE, with page clamped to at least 1. With a page
                // size of 20, page 3 gives limit 40,20 and page 0 gives limit 0,20.
                sql += string.Format(" limit {0},{1}", (Math.Max(WinControl.page, 1) - 1) * PAGESIZE, PAGESIZE);
            }
            return SearchList(sql);
        }

        /// <summary>
        /// 符合条件的客户数
        /// </summary>
        public int GetRecordCount(string flag, string condition)
        {
            DataTable dt = SearchList("select count(*) from t_service_customer cf" + Where(condition));
            // A null result counts as 0; otherwise the single count(*) cell is converted.
            return dt == null ? 0 : Convert.ToInt32(dt.Rows[0][0]);
        }

        /// <summary>
        /// 符合条件的客户数（文本）
        /// </summary>
        public string GetCounts(string condition)
        {
            return GetRecordCount(string.Empty, condition).ToString();
        }

        /// <summary>
        /// 条件可以 and 开头，也可以不带：都接在 where 1=1 之后
        /// </summary>
        private static string Where(string condition)
        {
            // Null and blank conditions become empty, which gives just " where 1=1 ".
            condition = (condition ?? string.Empty).Trim();
            // The test ignores case and needs "and" followed by a space. "tid>5" becomes " where
            // 1=1 and tid>5", while "AND tid>5" is kept as it is.
            if (condition.Length > 0 && !condition.StartsWith("and ", StringComparison.OrdinalIgnoreCase))
            {
                condition = "and " + condition;
            }
            return " where 1=1 " + condition;
        }

        /// <summary>
        /// 文本值写入 SQL 字符串时的转义（反斜杠与单引号）
        /// </summary>
        public static string SqlText(string value)
        {
            // Backslashes are doubled before quotes, so the added characters are not escaped
            // twice: O'Brien becomes O''Brien and a\b becomes a\\b.
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }
        #endregion

        #region 字段与通用查询
        /// <summary>
        /// 客户表的字段（带说明的字段在列表和编辑窗体中显示），并填写 sqldata_long
        /// </summary>
        public DataTable GetAllFields()
        {
            // The schema query runs again whenever the cached table is missing or empty, or the
            // field list is blank; otherwise the cached table is returned as it is.
            if (dtColumn == null || dtColumn.Rows.Count <= 0 || sqldata_long.Length <= 0)
            {
                // Column comments become the text column, and ordinal_position keeps the table's
                // own column order.
                dtColumn = SearchList("select column_name as name,column_comment as text,data_type as type from information_schema.columns "
                    + "where table_schema=database() and table_name='t_service_customer' order by ordinal_position");
                // Each column name gets a cf. prefix, giving e.g. cf.tid,cf.seeid. A null result
                // leaves the list empty, so the next call queries again.
                sqldata_long = dtColumn == null ? string.Empty : string.Join(",", dtColumn.Rows.Cast<DataRow>().Select(r => "cf." + r["name"]));
            }
            return dtColumn;
        }

        public DataTable GetTable(string sql)
        {
            return SearchList(sql);
        }

        /// <summary>
        /// select field from table where where；表名“客户表”即客户表，并带回“客户名称”
        /// </summary>
        public DataTable GetData(string field, string table, string where)
        {
            // Only the exact label 客户表 is mapped; any other table name is used as given.
            if (table.Equals("客户表"))
            {
                table = "t_service_customer";
                field += ",custommainname as 客户名称";
            }
            return SearchList(string.Format("select {0} from {1} where {2}", field, table, where));
        }
        #endregion

        #region 客户资料
        /// <summary>
        /// 按 tid（为空时按 seeid）取一个客户
        /// </summary>
        public DataTable GetCustomer(string tid, string seeid)
        {
            // A non-empty tid always wins; seeid is used only when tid is an empty string.
            return tid.Length > 0 ? SearchList("select * from t_service_customer where tid=@p0", tid)
                : SearchList("select * from t_service_customer where seeid=@p0", seeid);
        }

        /// <summary>
        /// 保存客户：tid 为空时新增（新编号，销售员为空时自动分配），否则修改。返回影响行数
        /// </summary>
        public int SaveCustomer(string tid, Dictionary<string, object> values)
        {
            List<string> keys = values.Keys.ToList();
            List<object> args = values.Values.ToList();
            string sql;
            if (tid.Length > 0)
            {
                // Parameters are numbered by dictionary position, and tid takes the next number.
                // Keys name and sales give set `name`=@p0,`sales`=@p1 where tid=@p2, and tid is
                // then appended as the third argument.
                sql = "update t_service_customer set " + string.Join(",", keys.Select((k, i) => string.Format("`{0}`=@p{1}", k, i))) + " where tid=@p" + args.Count;
                args.Add(tid);
            }
            else
            {
                // A salesperson is assigned only on insert, and only when the dictionary has a
                // sales key whose value is blank.
                int sales = keys.IndexOf("sales");
                if (sales >= 0 && args[sales].ToString().Length <= 0)
                {
                    args[sales] = AssignSales();
                }
                // With keys name and sales this yields insert into
                // t_service_customer(`name`,`sales`,seeid,cf_addtime) values(@p0,@p1,@p2,now());
                // @p2 is the generated customer number added next.
                sql = string.Format("insert into t_service_customer(`{0}`,seeid,cf_addtime) values({1}@p{2},now())",
                    string.Join("`,`", keys), string.Concat(keys.Select((k, i) => "@p" + i + ",")), args.Count);
                // The new seeid is KH followed by the current time down to the millisecond.
                args.Add("KH" + DateTime.Now.ToString("yyyyMMddHHmmssfff"));
            }
            return ExecuteDatabase(sql, args.ToArray());
        }

        /// <summary>
        /// 客户自动分配：在参与分配的员工中取客户最少的一位；未设置时为当前用户
        /// </summary>
        private string AssignSales()
        {
            // The first row of the cusautoassign parameter group holds a comma-separated list of
            // user names.
            DataTable dt = new ParamService().SearchParam_ByGroup("cusautoassign");
            string users = dt != null && dt.Rows.Count > 0 ? dt.Rows[0]["paramvalue"].ToString() : string.Empty;
            if (users.Length <= 0)
            {
                return GPZ.AppCommons.FunctionParam.UserName;
            }
            // Each listed user is counted with a separate query. OrderBy is stable, so on a tie
            // the earlier name in the list wins; for users a and b with 5 and 3 customers, b is
            // returned.
            return users.Split(',').OrderBy(u => Convert.ToInt32(SearchList("select count(*) from t_service_customer where sales=@p0", u).Rows[0][0])).First();
        }
        #endregion
    }
}
