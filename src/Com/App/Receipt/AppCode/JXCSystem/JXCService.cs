/*
 * Inventory service over jxc_bill, jxc_option and printtemplete, which also reads salerecord for
 * reports. Each bill type's position in BillTypeNames fixes the stock direction stored with the
 * bill, and the stock reports total stock in and out from that stored value. A page's
 * AccessibleDescription maps to one bill type to filter lists. Print templates are keyed by bill
 * type. Date ranges are half-open: start is included and end is excluded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using GPZ.AppCommons;
using GPZ.TService.AppCode.Rule;

namespace Com.App.Receipt.AppCode.JXCSystem
{
    /// <summary>
    /// 进销存：单据、选项、打印模板与报表
    /// </summary>
    public class JXCService : BusinessRule
    {
        #region 单据类型
        /// <summary>
        /// 全部单据类型：前四种入库，其后四种出库，最后两种不动库存
        /// </summary>
        public static readonly string[] BillTypeNames = { "入库单", "进货单", "采购单", "借入单", "出库单", "销售单", "借出单", "样品单", "报价单", "订单" };
        /// <summary>
        /// 页面（AccessibleDescription 小写）对应的单据类型；不在其中的页面（进销存）列出全部单据
        /// </summary>
        private static readonly Dictionary<string, string> pageBills = new Dictionary<string, string>
        {
            { "btab22jxcstore", "入库单" }, { "btab22jxcfetch", "出库单" }, { "btab22jxcquote", "报价单" },
            { "btab23billsale", "订单" }, { "订单查询", "订单" }, { "进货单", "进货单" }, { "lendout", "借出单" },
            { "lendin", "借入单" }, { "sample", "样品单" }, { "采购", "采购单" }, { "销售", "销售单" }
        };

        public static string GetBillType(string page)
        {
            string billType;
            // The page name is lower-cased before lookup, so "BTab22JXCStore" finds 入库单. Null or
            // unknown pages give an empty string, which GetBillList treats as all types.
            return pageBills.TryGetValue((page ?? string.Empty).ToLower(), out billType) ? billType : string.Empty;
        }

        /// <summary>
        /// 库存方向：入库 1，出库 -1，不动库存（报价单、订单）0
        /// </summary>
        public static int GetDirection(string billType)
        {
            int index = Array.IndexOf(BillTypeNames, billType);
            // Position decides the direction: indexes 0–3 give 1, 4–7 give -1, and 8, 9 or an
            // unknown name give 0. For example, 销售单 is index 5, so it gives -1.
            return index < 0 || index >= 8 ? 0 : (index < 4 ? 1 : -1);
        }
        #endregion

        #region 单据
        /// <summary>
        /// 单据日期在 [start, end) 内、单号/往来单位/品名含 keyword 的单据；billType 为空时为全部类型
        /// </summary>
        public DataTable GetBillList(string billType, string keyword, string start, string end)
        {
            // @p0='' turns off the type filter. The keyword is matched anywhere in the joined bill
            // number, partner and goods, so an empty keyword matches every row. The Chinese
            // aliases are also the labels GetPrintText prints, and it reads 单据类型 by that alias.
            return this.SearchList(@"select tid, billtype as 单据类型, billno as 单号, date_format(billdate,'%Y-%m-%d') as 日期,
                partner as 往来单位, store as 仓库, goods as 品名, unit as 单位, qty as 数量, price as 单价, amount as 金额,
                handler as 经手人, remark as 备注 from jxc_bill
                where (@p0='' or billtype=@p0) and billdate>=@p1 and billdate<@p2
                and concat(billno,partner,goods) like concat('%',@p3,'%') order by billdate desc, tid desc", billType, start, end, keyword);
        }

        /// <summary>
        /// 新建单据（单号按时间生成，金额 = 数量 × 单价，经手人为当前用户）；返回影响行数
        /// </summary>
        public int SaveBill(string billType, DateTime billDate, string partner, string store, string goods, string unit,
            decimal qty, decimal price, string remark)
        {
            // The bill number is the current time to the millisecond. Amount is computed here as
            // qty × price, so 3 × 12.5 gives 37.5. Direction is stored from GetDirection, so the
            // reports never look at the type name.
            return this.ExecuteDatabase(@"insert into jxc_bill(billtype,billno,billdate,partner,store,goods,unit,qty,price,amount,direction,handler,remark)
                values(@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@p12)", billType, DateTime.Now.ToString("yyyyMMddHHmmssfff"),
                billDate.Date, partner, store, goods, unit, qty, price, qty * price, GetDirection(billType), FunctionParam.userEntity.Nick, remark);
        }

        public int DeleteBill(string tid)
        {
            return this.ExecuteDatabase("delete from jxc_bill where tid=@p0", tid);
        }
        #endregion

        #region 选项
        /// <summary>
        /// 选项类别（新建单据时的下拉内容）
        /// </summary>
        public static readonly string[] OptionTypes = { "往来单位", "仓库", "计量单位" };

        /// <summary>
        /// 某类选项
        /// </summary>
        public DataTable GetOptions(string optionType)
        {
            return this.SearchList("select tid, optionname from jxc_option where optiontype=@p0 order by tid", optionType);
        }

        /// <summary>
        /// 添加选项；已有同名时返回 0
        /// </summary>
        public int SaveOption(string optionType, string optionName)
        {
            // insert ignore gives 0 affected rows instead of an error when the row would break a
            // unique key on jxc_option.
            return this.ExecuteDatabase("insert ignore into jxc_option(optiontype,optionname) values(@p0,@p1)", optionType, optionName);
        }

        public int DeleteOption(string tid)
        {
            return this.ExecuteDatabase("delete from jxc_option where tid=@p0", tid);
        }
        #endregion

        #region 打印模板
        public DataTable GetTemplete(string receipt)
        {
            return this.SearchList("select title, header, footer from printtemplete where receipt=@p0", receipt);
        }

        public int SaveTemplete(string receipt, string title, string header, string footer)
        {
            // replace into deletes any row that clashes on a unique key before inserting, so
            // saving again replaces the earlier template when receipt is keyed that way.
            return this.ExecuteDatabase("replace into printtemplete(receipt,title,header,footer) values(@p0,@p1,@p2,@p3)", receipt, title, header, footer);
        }

        /// <summary>
        /// 按单据类型的模板排出打印内容：标题（无模板时为单据类型）、表头、单据各项、表尾
        /// </summary>
        public string GetPrintText(DataRow bill)
        {
            // The template is found by the bill's 单据类型 column, so the row must have the shape
            // returned by GetBillList.
            DataTable templete = this.GetTemplete(bill["单据类型"].ToString());
            bool has = templete != null && templete.Rows.Count > 0;
            string title = has ? templete.Rows[0]["title"].ToString() : string.Empty;
            // With no template, or an empty title, the bill type becomes the heading.
            StringBuilder text = new StringBuilder(title.Length > 0 ? title : bill["单据类型"].ToString()).AppendLine();
            if (has)
            {
                text.AppendLine(templete.Rows[0]["header"].ToString());
            }
            // Every column except tid becomes a "name：value" line, in column order.
            foreach (DataColumn col in bill.Table.Columns)
            {
                if (col.ColumnName != "tid")
                {
                    text.AppendLine(col.ColumnName + "：" + bill[col]);
                }
            }
            // The footer is appended only when a template row exists.
            return has ? text.AppendLine(templete.Rows[0]["footer"].ToString()).ToString() : text.ToString();
        }
        #endregion

        #region 报表
        /// <summary>
        /// 首页报表链接（staticitem）在 [start, end) 内的数据：收款/收支类为销售记录，库存台账类为
        /// 各品名仓库的期间出入库与结存，汇总类按单据类型与品名汇总，其余为单据明细
        /// </summary>
        public DataTable GetReport(string staticitem, string start, string end)
        {
            // Wrapping the item in commas makes each Contains check a whole-item match. For
            // example, "form1" becomes ",form1,", which does not match inside ",form15,".
            string item = "," + staticitem + ",";
            if (",form5,form6,form16,".Contains(item))
            {
                return this.SearchList(@"select custname as 客户名称, saletitle as 销售主题, amount as 金额, received as 已收,
                    amount-received as 未收, date_format(credate,'%Y-%m-%d') as 日期 from salerecord
                    where credate>=@p0 and credate<@p1 order by credate", start, end);
            }
            if (",form3,form4,form12,form13,form14,".Contains(item))
            {
                // Only stock-moving bills dated before end are read, so the balance includes all
                // earlier movements, while in and out count only from start. For example, +10
                // before start, then +5 and -3 inside the range, gives in 5, out 3 and balance 12.
                return this.SearchList(@"select goods as 品名, store as 仓库,
                    sum(case when direction>0 and billdate>=@p0 then qty else 0 end) as 入库数量,
                    sum(case when direction<0 and billdate>=@p0 then qty else 0 end) as 出库数量,
                    sum(qty*direction) as 结存数量 from jxc_bill where direction<>0 and billdate<@p1
                    group by goods, store order by goods, store", start, end);
            }
            if (",form15,form18,".Contains(item))
            {
                // Counts bills and sums quantity and amount for each bill type and goods pair
                // within the range.
                return this.SearchList(@"select billtype as 单据类型, goods as 品名, count(*) as 单据数, sum(qty) as 数量,
                    sum(amount) as 金额 from jxc_bill where billdate>=@p0 and billdate<@p1
                    group by billtype, goods order by billtype, goods", start, end);
            }
            // Any other item returns the bill detail list for the range, covering all types with
            // no keyword.
            return this.GetBillList(string.Empty, string.Empty, start, end);
        }
        #endregion
    }
}
