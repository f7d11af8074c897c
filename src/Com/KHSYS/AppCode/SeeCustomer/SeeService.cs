/*
 * Reads and saves public-pool customer rows in the seecustomer table, using the inherited
 * SearchList and ExecuteDatabase helpers with positional @p0, @p1… parameters. One call lists rows
 * by keyword, one fetches a single row by code, and one either inserts or updates depending on
 * whether a code is supplied.
 */
using System;
using System.Data;
using GPZ.TService.AppCode.Rule;

namespace Com.KHSYS.AppCode.SeeCustomer
{
    /// <summary>
    /// 公海客户（seecustomer）
    /// </summary>
    public class SeeService : BusinessRule
    {
        /// <summary>
        /// 首页与简洁窗体存放列表条件
        /// </summary>
        public static string condition = string.Empty;

        /// <summary>
        /// 公海客户列表：编号、名称或电话包含关键字
        /// </summary>
        public DataTable GetSeeList(string keyword)
        {
            // The three columns are joined with spaces and matched against %keyword%, so a keyword
            // matches inside any one of them; an empty keyword gives "%%", which returns every
            // row, newest first.
            return SearchList("select code,name,tel,email,seesee,remarks,seeestablishdate from seecustomer "
                + "where concat(code,' ',name,' ',tel) like @p0 order by seeestablishdate desc,code desc", "%" + keyword + "%");
        }

        public DataTable GetSee(string code)
        {
            return SearchList("select * from seecustomer where code=@p0", code);
        }

        /// <summary>
        /// 保存公海客户：code 为空时新增（新编号、今天建档），否则修改。返回影响行数
        /// </summary>
        public int SaveSee(string code, string name, string tel, string email, string seesee, string remarks)
        {
            // A non-empty code means the row exists: its editable columns are updated, while code
            // and seeestablishdate are left as they were.
            if (code.Length > 0)
            {
                return ExecuteDatabase("update seecustomer set name=@p1,tel=@p2,email=@p3,seesee=@p4,remarks=@p5 where code=@p0", code, name, tel, email, seesee, remarks);
            }
            // New codes are "GH" plus a 17-digit timestamp (year, month, day, hour, minute, second
            // and millisecond); the creation date comes from the database's curdate(), not from
            // the client clock.
            return ExecuteDatabase("insert into seecustomer(code,name,tel,email,seesee,remarks,seeestablishdate) values(@p0,@p1,@p2,@p3,@p4,@p5,curdate())",
                "GH" + DateTime.Now.ToString("yyyyMMddHHmmssfff"), name, tel, email, seesee, remarks);
        }
    }
}
