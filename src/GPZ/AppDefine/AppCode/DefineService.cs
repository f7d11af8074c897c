/*
 * Manages user-defined tables: a field catalogue in temp_definename_column001 lists each table's
 * columns, and the real table is created or extended to match it. AddField writes a catalogue row
 * and then calls InitTable, which creates the table with tid and kh_seeid if it is absent and adds
 * each catalogued column that is missing, all as varchar(500). GetList and SaveRow then read and
 * write that table's rows by tid. The two static fields are shared state that other code sets to
 * the current table and customer.
 */
using System.Data;
using GPZ.TService.AppCode.Rule;

namespace GPZ.AppDefine.AppCode
{
    /// <summary>
    /// 自定义表：字段（temp_definename_column001）与表中的数据
    /// </summary>
    public class DefineService : BusinessRule
    {
        #region 当前表与客户
        /// <summary>
        /// 当前自定义表
        /// </summary>
        public static string define_table = string.Empty;
        /// <summary>
        /// 当前客户编号（关联表 kh_seeid）
        /// </summary>
        public static string kh_seeid = string.Empty;
        #endregion

        #region 字段
        /// <summary>
        /// 表的字段（按 sortid）
        /// </summary>
        public DataTable GetFields(string table)
        {
            // Ordering by tid after sortid keeps fields with equal sortid in creation order.
            return this.SearchList("select * from temp_definename_column001 where tablename=@p0 order by sortid,tid", table);
        }

        /// <summary>
        /// 有字段设置的表
        /// </summary>
        public DataTable GetTables()
        {
            return this.SearchList("select distinct tablename from temp_definename_column001 order by tablename");
        }

        /// <summary>
        /// 保存字段的显示名称、是否显示、顺序
        /// </summary>
        public int SaveField(object tid, string fieldtext, bool isshow, int sortid)
        {
            // The bool is stored as 1 or 0.
            return this.ExecuteDatabase("update temp_definename_column001 set fieldtext=@p1,isshow=@p2,sortid=@p3 where tid=@p0", tid, fieldtext, isshow ? 1 : 0, sortid);
        }

        /// <summary>
        /// 加字段：记入字段表并在表中加列（字段名 f + 序号）；失败返回 -1
        /// </summary>
        public int AddField(string table, string fieldtext)
        {
            DataTable fields = this.GetFields(table);
            // A null result counts as a failed query, not as an empty table.
            if (fields == null)
            {
                return -1;
            }
            // Starts at count + 1 and skips names already taken: with f1, f2 and f4 present, n
            // starts at 4, f4 exists, so the new field is f5, and the same n becomes its sortid.
            int n = fields.Rows.Count + 1;
            while (fields.Select("fieldname='f" + n + "'").Length > 0)
            {
                n++;
            }
            string field = "f" + n;
            if (this.ExecuteDatabase("insert into temp_definename_column001(tablename,fieldname,fieldtext,sortid) values(@p0,@p1,@p2,@p3)", table, field, fieldtext, n) <= 0)
            {
                return -1;
            }
            // Without this step the catalogue would list a column that the table lacks.
            InitTable(table);
            return 1;
        }

        /// <summary>
        /// 按字段表建出缺少的表和列
        /// </summary>
        public void InitTable(string table)
        {
            string name = Quote(table);
            // "if not exists" makes the call repeatable, so on an existing table InitTable only
            // adds the missing columns.
            this.ExecuteDatabase("create table if not exists " + name + " (tid int not null auto_increment primary key, kh_seeid varchar(50) not null default '') default charset=utf8mb4");
            DataTable fields = this.GetFields(table);
            foreach (DataRow row in fields == null ? new DataRow[0] : fields.Select())
            {
                this.ExecuteDatabase("alter table " + name + " add column if not exists " + Quote(row["fieldname"].ToString()) + " varchar(500) not null default ''");
            }
        }
        #endregion

        #region 数据
        /// <summary>
        /// 表中的数据（tid、kh_seeid 及各字段）；seeid 不为 null 时只取该客户的
        /// </summary>
        public DataTable GetList(string table, string seeid)
        {
            // A null seeid lists every row; an empty string instead filters to rows whose kh_seeid
            // is empty.
            return seeid == null
                ? this.SearchList("select * from " + Quote(table) + " order by tid")
                : this.SearchList("select * from " + Quote(table) + " where kh_seeid=@p0 order by tid", seeid);
        }

        /// <summary>
        /// 保存一行：新行插入，改过的行更新，删除的行删除；返回影响的行数
        /// </summary>
        public int SaveRow(string table, DataRow row, string[] fields)
        {
            // A deleted row has no current values, so the original tid is read and fields is not
            // used here, which lets callers pass null.
            if (row.RowState == DataRowState.Deleted)
            {
                return this.ExecuteDatabase("delete from " + Quote(table) + " where tid=@p0", row["tid", DataRowVersion.Original]);
            }
            object[] args = new object[fields.Length + 1];
            string[] sets = new string[fields.Length];
            for (int i = 0; i < fields.Length; i++)
            {
                // DBNull becomes an empty string, matching the columns' not-null default ''.
                args[i] = row[fields[i]] == System.DBNull.Value ? string.Empty : row[fields[i]].ToString();
                sets[i] = Quote(fields[i]) + "=@p" + i;
            }
            args[fields.Length] = row["tid"];
            // For fields {f1, f2}, args is [v1, v2, tid] and an update reads "set
            // `f1`=@p0,`f2`=@p1 where tid=@p2"; an insert passes the same trailing tid argument
            // without using it.
            string sql = row.RowState == DataRowState.Added
                ? "insert into " + Quote(table) + " set " + string.Join(",", sets)
                : "update " + Quote(table) + " set " + string.Join(",", sets) + " where tid=@p" + fields.Length;
            return this.ExecuteDatabase(sql, args);
        }

        static string Quote(string name)
        {
            // Wraps the name in backticks after removing any backticks inside it, so a`b becomes
            // `ab`.
            return "`" + name.Replace("`", "") + "`";
        }
        #endregion
    }
}
