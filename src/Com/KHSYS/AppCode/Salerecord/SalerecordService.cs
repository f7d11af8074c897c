/*
 * Queries and updates the salerecord table and produces summaries for the home page and the
 * statistics screens. Static fields carry the opening mode, the current customer and the home-page
 * filter between forms; getSalerecordStatic reads vwhere instead of taking a parameter, so vwhere
 * must be set before the call. Date-range queries treat start as inclusive and end as exclusive.
 * Person names come from matching LoanMan to adduser.memberid, falling back to the raw value.
 */
using System.Data;
using GPZ.AppCommons;
using GPZ.TService.AppCode.Rule;

namespace Com.KHSYS.AppCode.Salerecord
{
    /// <summary>
    /// 销售记录（销售流程）与销售统计
    /// </summary>
    public class SalerecordService : BusinessRule
    {
        #region 共享参数
        /// <summary>
        /// 打开方式："add" 新建；"toolSeeCustomer_Click" 为 seeid 所指的客户新建
        /// </summary>
        public static string flag = string.Empty;
        /// <summary>
        /// 当前客户编号（客户列表点击时设置）
        /// </summary>
        public static string seeid = string.Empty;
        /// <summary>
        /// getSalerecordStatic 的条件（调用方写好的 SQL 条件，空串为全部）
        /// </summary>
        public static string vwhere = string.Empty;
        /// <summary>
        /// 客户表（客户模块所建）
        /// </summary>
        public const string CustomerTable = "t_service_customer";
        #endregion

        #region 首页统计
        /// <summary>
        /// 按 vwhere 统计销售记录，一行：笔数 sl/did_num/did_a，成交笔数 did_5/ac_num，
        /// 金额 bid_a、已收 bid_2（元）；yjSum 金额、fk 已收、cashPlus 未收（万元）；dqCount 过期未收清笔数
        /// </summary>
        public DataTable getSalerecordStatic()
        {
            // In MySQL a comparison yields 1 or 0, so sum(stage='成交') counts closed deals, and
            // ifnull turns the null sums of an empty selection into 0. dqCount counts records
            // whose enddate is before today and whose received is below amount. Amount 15000 with
            // 5000 received gives yjSum 1.5, fk 0.5 and cashPlus 1.0.
            string sql = @"select count(*) as sl, count(*) as did_num, count(*) as did_a,
                ifnull(sum(stage='成交'),0) as did_5, ifnull(sum(stage='成交'),0) as ac_num,
                ifnull(sum(amount),0) as bid_a, ifnull(sum(received),0) as bid_2,
                ifnull(sum(amount),0)/10000 as yjSum, ifnull(sum(received),0)/10000 as fk,
                ifnull(sum(amount-received),0)/10000 as cashPlus,
                ifnull(sum(enddate<curdate() and received<amount),0) as dqCount
                from salerecord";
            // A blank vwhere adds no where clause, so every record is counted. vwhere must not be
            // null, since Trim is called on it.
            if (vwhere.Trim().Length > 0)
            {
                sql += " where " + vwhere;
            }
            return this.SearchList(sql);
        }
        #endregion

        #region 销售记录
        /// <summary>
        /// 登记时间在 [start, end) 内、客户/主题/阶段含 keyword 的销售记录
        /// </summary>
        public DataTable GetSalerecordList(string keyword, string start, string end)
        {
            // The keyword is matched against custname, saletitle and stage joined together, so an
            // empty keyword matches every row in the range. 负责人 shows the matching account's nick
            // or, with no match, the stored LoanMan.
            return this.SearchList(@"select tid, custname as 客户名称, saletitle as 销售主题, stage as 阶段,
                amount as 金额, received as 已收, amount-received as 未收, date_format(enddate,'%Y-%m-%d') as 预计成交,
                ifnull((select nick from adduser where memberid=s.LoanMan limit 1),s.LoanMan) as 负责人,
                date_format(credate,'%Y-%m-%d %H:%i') as 登记时间
                from salerecord s where credate>=@p0 and credate<@p1
                and concat(custname,saletitle,stage) like concat('%',@p2,'%') order by tid desc", start, end, keyword);
        }

        public DataTable GetSalerecord(string tid)
        {
            return this.SearchList("select * from salerecord where tid=@p0", tid);
        }

        /// <summary>
        /// tid 为空时新建（负责人为当前用户），否则修改；返回影响行数
        /// </summary>
        public int SaveSalerecord(string tid, string seeid, string custname, string saletitle, string stage,
            decimal amount, decimal received, System.DateTime enddate, string remark)
        {
            // tid must not be null; an empty tid inserts.
            if (tid.Length <= 0)
            {
                // The new record's LoanMan is the current user's memberid, the key that the name
                // lookups match in adduser.
                return this.ExecuteDatabase(@"insert into salerecord(seeid,custname,saletitle,stage,amount,received,enddate,remark,LoanMan)
                    values(@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8)", seeid, custname, saletitle, stage, amount, received, enddate, remark, FunctionParam.userEntity.Memberid);
            }
            // An update keeps seeid and LoanMan as first stored.
            return this.ExecuteDatabase(@"update salerecord set custname=@p1,saletitle=@p2,stage=@p3,amount=@p4,received=@p5,
                enddate=@p6,remark=@p7 where tid=@p0", tid, custname, saletitle, stage, amount, received, enddate, remark);
        }

        public int DeleteSalerecord(string tid)
        {
            return this.ExecuteDatabase("delete from salerecord where tid=@p0", tid);
        }

        /// <summary>
        /// 客户表中 seeid 的客户名称；没有时为空串
        /// </summary>
        public string GetCustomerName(string seeid)
        {
            DataTable dt = this.SearchList("select custommainname from " + CustomerTable + " where seeid=@p0", seeid);
            // A null result and an empty result both give an empty string; with several matches
            // the first row is used.
            return dt == null || dt.Rows.Count <= 0 ? string.Empty : dt.Rows[0][0].ToString();
        }
        #endregion

        #region 统计
        /// <summary>
        /// [start, end) 内的统计：KH 客户表按日新增/联系客户；Cus 按客户、Sale 按月、YY 按负责人汇总销售记录
        /// </summary>
        public DataTable GetStatic(string item, string start, string end)
        {
            // KH counts customer events per day. union all keeps one row per added customer and
            // one per contacted customer, so a customer added and contacted on the same day adds 1
            // to both columns for that date.
            if (item.Equals("KH"))
            {
                return this.SearchList(@"select d as 日期, sum(a) as 新增客户, sum(c) as 联系客户 from (
                    select date_format(cf_addtime,'%Y-%m-%d') as d, 1 as a, 0 as c from " + CustomerTable + @" where cf_addtime>=@p0 and cf_addtime<@p1
                    union all select date_format(lxtime,'%Y-%m-%d'), 0, 1 from " + CustomerTable + @" where lxtime>=@p0 and lxtime<@p1) t
                    group by d order by d", start, end);
            }
            // Any item other than KH, Sale or YY, including Cus, groups by customer name.
            string group = "custname as 客户名称";
            if (item.Equals("Sale"))
            {
                group = "date_format(credate,'%Y-%m') as 月份";
            }
            else if (item.Equals("YY"))
            {
                group = "ifnull((select nick from adduser where memberid=s.LoanMan limit 1),s.LoanMan) as 负责人";
            }
            // group by 1 and order by 1 refer to the first select column, so the chosen grouping
            // expression drives both the grouping and the sort.
            return this.SearchList("select " + group + @", count(*) as 笔数, sum(stage='成交') as 成交笔数,
                sum(amount) as 金额, sum(received) as 已收, sum(amount-received) as 未收
                from salerecord s where credate>=@p0 and credate<@p1 group by 1 order by 1", start, end);
        }
        #endregion
    }
}
