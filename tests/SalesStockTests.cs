/*
 * Covers sales records, home-page figures, inventory bills, stock options, print templates,
 * per-user performance and the statistics pages. Pages are hosted as the main window hosts them:
 * the AccessibleDescription chooses which list or bill type a shared control shows. Login sets the
 * static current user, and that user's memberid is stored on the sales records and bills saved
 * afterwards. The statistics tests move records to fixed past dates so that a date range selects
 * only the rows the test created.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Com.App.Define.Forms.JXCSystem;
using Com.App.Receipt.AppCode.JXCSystem;
using Com.App.Receipt.Forms.JXCSystem;
using Com.App.Receipt.Forms.ReportPrint;
using Com.KHSYS.AppCode.Salerecord;
using Com.KHSYS.Forms.Salerecord;
using Com.KHSYS.Forms.Static;
using GPZ.AppCommons;
using RaldeRa.Forms.Index;
using Xunit;

namespace RaldeRa.Tests
{
    public class SalesStockTests
    {
        /// <summary>Shows a page as MainForm does (AccessibleDescription set before it loads).</summary>
        static T Page<T>(T uc, string description = "") where T : UserControl
        {
            Db.Use();
            // The description has to be set before Show, because the page's Load reads it, for
            // example "tab0Saleflow" or "Btab22JXCFetch".
            uc.AccessibleDescription = description;
            Form host = new Form();
            uc.Dock = DockStyle.Fill;
            host.Controls.Add(uc);
            host.Show();
            return uc;
        }

        static DataTable Grid(UCStatBase page)
        {
            // Returns the grid's DataSource table, so Select can filter on columns that are not
            // displayed.
            return (DataTable)Ui.Field<DataGridView>(page, "dgvList").DataSource;
        }

        static void Login(string memberid)
        {
            Db.Use();
            // Only the shared user entity changes; no account is created.
            FunctionParam.userEntity.Memberid = memberid;
            FunctionParam.userEntity.Nick = "销售" + memberid;
        }

        [Fact]
        public void Sales_record_needs_customer_title_and_number_then_is_listed_in_the_sales_flow()
        {
            Login("1");
            string customer = "客户" + Guid.NewGuid().ToString("N").Substring(0, 8);
            SalerecordService.flag = "add";
            using (FormSalerecord form = new FormSalerecord())
            {
                form.Show();
                Assert.Contains("请输入客户名称", Ui.Modals(() => Ui.Click(form, "btnOK_Click")).Single());
                Ui.Field<TextBox>(form, "txtCustName").Text = customer;
                Assert.Contains("请输入销售主题", Ui.Modals(() => Ui.Click(form, "btnOK_Click")).Single());
                Ui.Field<TextBox>(form, "txtTitle").Text = "年度采购";
                Ui.Field<TextBox>(form, "txtAmount").Text = "12万";
                // "12万" fails the numeric check, while "5000" and "1200.5" pass it.
                Assert.Contains("金额必须是数字", Ui.Modals(() => Ui.Click(form, "btnOK_Click")).Single());
                Ui.Field<TextBox>(form, "txtAmount").Text = "5000";
                Ui.Field<TextBox>(form, "txtReceived").Text = "1200.5";
                Assert.Empty(Ui.Modals(() => Ui.Click(form, "btnOK_Click")));
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            DataRow row = Grid(Page(new UCSalerecord(), "tab0Saleflow")).Select("客户名称='" + customer + "'").Single();
            // 未收 is the amount minus the amount received: 5000 - 1200.5 = 3799.5.
            Assert.Equal(3799.5m, row["未收"]);
            // 负责人 shows 管理员, not the Nick 销售1 set by Login.
            Assert.Equal("管理员", row["负责人"]);
            UCCPOSPage pos = new UCCPOSPage();
            // UCCPOSPage has a width of 777 before it is docked.
            Assert.Equal(777, pos.Width);
            Assert.Single(Grid(Page(pos)).Select("客户名称='" + customer + "'"));

            using (FormSalerecord form = new FormSalerecord())
            {
                // tid has to be set before Show, so the form loads this record for editing.
                form.tid = row["tid"].ToString();
                form.Show();
                Assert.Equal(customer, Ui.Field<TextBox>(form, "txtCustName").Text);
                Ui.Field<ComboBox>(form, "cboStage").Text = "成交";
                Ui.Click(form, "btnOK_Click");
            }
            Assert.Equal("成交", Db.Scalar("select stage from salerecord where tid=@p0", row["tid"]));
        }

        [Fact]
        public void Home_page_figures_count_the_records_of_the_user_and_of_the_date_range()
        {
            // There are two records for LoanMan 9801, at the first and last second of 2001-02-03,
            // and one for 9802 on 2001-02-04.
            Db.Exec(@"insert into salerecord(custname,stage,amount,received,LoanMan,enddate,credate) values
                ('甲','成交',30000,30000,'9801','2001-01-01','2001-02-03 00:00:00'),
                ('乙','商务谈判',20000,5000,'9801','2001-01-01','2001-02-03 23:59:59'),
                ('丙','初步接触',10000,0,'9802',null,'2001-02-04 00:00:00')");
            SalerecordService service = new SalerecordService();
            SalerecordService.vwhere = string.Format(" LoanMan IN ({0})", 9801);
            DataRow mine = service.getSalerecordStatic().Rows[0];
            // The sums are in units of 10,000. The amounts 30000+20000 give yjSum 5 and the
            // received 30000+5000 give fk 3.5; cashPlus is the 1.5 difference, and bid_a keeps the
            // plain sum 50000.
            Assert.Equal(2L, mine["sl"]);
            Assert.Equal(5m, Convert.ToDecimal(mine["yjSum"]));
            Assert.Equal(3.5m, Convert.ToDecimal(mine["fk"]));
            Assert.Equal(1.5m, Convert.ToDecimal(mine["cashPlus"]));
            Assert.Equal(1m, Convert.ToDecimal(mine["dqCount"]));
            Assert.Equal(1m, Convert.ToDecimal(mine["did_5"]));
            Assert.Equal(50000m, Convert.ToDecimal(mine["bid_a"]));

            // The range includes its start and excludes its end, so 23:59:59 on 2001-02-03 counts
            // and 2001-02-04 00:00 does not, which gives 2.
            SalerecordService.vwhere = string.Format(" credate >= '{0}' AND credate < '{1}'", "2001-02-03", "2001-02-04");
            Assert.Equal(2L, service.getSalerecordStatic().Rows[0]["sl"]);
            SalerecordService.vwhere = "";
            // An empty vwhere removes the filter, so at least the three rows inserted here are
            // counted.
            Assert.True((long)service.getSalerecordStatic().Rows[0]["did_num"] >= 3);
        }

        [Fact]
        public void Each_bill_page_lists_its_type_and_a_new_bill_is_saved_and_listed()
        {
            Login("1");
            foreach (string page in new[] { "Btab21JXCStore", "Btab22JXCStore", "Btab22JXCFetch", "Btab22JXCQuote", "Btab23BillSale", "lendout", "lendin", "sample", "订单查询", "进货单" })
            {
                UCJXC list = Page(new UCJXC(), page);
                // Of these pages, only 订单查询 hides the New button.
                Assert.Equal(page == "订单查询", !Ui.Field<Button>(list, "btnNew").Visible);
                Assert.StartsWith("合计", Ui.Field<Label>(list, "lblTotal").Text);
            }
            Assert.Equal("采购单", Ui.Field<string>(Page(new UCStore(), "采购"), "billType"));

            string goods = "螺丝" + Guid.NewGuid().ToString("N").Substring(0, 6);
            using (FormBill form = new FormBill())
            {
                form.billType = "出库单";
                form.Show();
                // When billType is fixed in advance, the type box is disabled.
                Assert.False(Ui.Field<ComboBox>(form, "cboType").Enabled);
                Assert.Contains("请输入品名", Ui.Modals(() => Ui.Click(form, "btnOK_Click")).Single());
                Ui.Field<TextBox>(form, "txtGoods").Text = goods;
                Ui.Field<TextBox>(form, "txtQty").Text = "0";
                // A quantity of 0 is rejected.
                Assert.Contains("数量必须是大于 0 的数字", Ui.Modals(() => Ui.Click(form, "btnOK_Click")).Single());
                Ui.Field<TextBox>(form, "txtQty").Text = "4";
                Ui.Field<TextBox>(form, "txtPrice").Text = "2.5";
                Assert.Empty(Ui.Modals(() => Ui.Click(form, "btnOK_Click")));
            }
            UCJXC fetch = Page(new UCJXC(), "Btab22JXCFetch");
            DataRow bill = Grid(fetch).Select("品名='" + goods + "'").Single();
            // 金额 is the quantity times the price: 4 × 2.5 = 10.
            Assert.Equal(10m, bill["金额"]);
            // A 出库单 is listed under Btab22JXCFetch and Btab21JXCStore but not under
            // Btab22JXCStore, and is stored with direction -1.
            Assert.Empty(Grid(Page(new UCJXC(), "Btab22JXCStore")).Select("品名='" + goods + "'"));
            Assert.Single(Grid(Page(new UCJXC(), "Btab21JXCStore")).Select("品名='" + goods + "'"));
            Assert.Equal("-1", Db.Scalar("select direction from jxc_bill where goods=@p0", goods));
            DataGridView grid = Ui.Field<DataGridView>(fetch, "dgvList");
            // btnDel acts on the current cell's row, so the bill's cell is selected first.
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["品名"].Value.Equals(goods)).Cells["品名"];
            // The delete asks for confirmation, and the row disappears once it is answered.
            Assert.Contains("确定删除", Ui.Modals(() => Ui.Click(fetch, "btnDel_Click")).Single());
            Assert.Empty(Grid(fetch).Select("品名='" + goods + "'"));
        }

        [Fact]
        public void Stock_options_and_print_templates_are_saved_and_read_back()
        {
            Db.Use();
            string store = "仓" + Guid.NewGuid().ToString("N").Substring(0, 6);
            using (FormAddPart form = new FormAddPart())
            {
                form.act = "新建";
                form.Show();
                Ui.Field<ComboBox>(form, "cboType").Text = "仓库";
                Ui.Field<TextBox>(form, "txtName").Text = store;
                Assert.Empty(Ui.Modals(() => Ui.Click(form, "btnAdd_Click")));
                Ui.Field<TextBox>(form, "txtName").Text = store;
                // Adding the same name again is refused.
                Assert.Contains("该选项已存在", Ui.Modals(() => Ui.Click(form, "btnAdd_Click")).Single());
            }
            using (FormBill form = new FormBill())
            {
                form.Show();
                // With no billType set, the type can be chosen, and the new warehouse is offered
                // in the store list.
                Assert.True(Ui.Field<ComboBox>(form, "cboType").Enabled);
                Assert.Contains(store, Ui.Field<ComboBox>(form, "cboStore").Items.Cast<string>());
            }

            using (FormPrintTemplete form = new FormPrintTemplete())
            {
                // cur_tabindex chooses which template tab is selected when the form opens.
                form.cur_tabindex = 1;
                form.cur_receipt = "借出单";
                form.Show();
                Assert.Equal(1, Ui.Field<TabControl>(form, "tabTemplete").SelectedIndex);
                Ui.Field<TextBox>(form, "txtTitle").Text = "借出凭证";
                Ui.Field<TextBox>(form, "txtFooter").Text = "借用人签字：";
                Ui.Click(form, "btnSave_Click");
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            using (FormPrintTemplete form = new FormPrintTemplete())
            {
                form.cur_receipt = "借出单";
                form.Show();
                Assert.Equal("借出凭证", Ui.Field<TextBox>(form, "txtTitle").Text);
            }
            DataTable bill = new DataTable();
            bill.Columns.Add("单据类型");
            bill.Columns.Add("品名");
            // The saved 借出单 template supplies the heading and the footer, and the bill's columns
            // appear as name：value lines.
            string text = new JXCService().GetPrintText(bill.Rows.Add("借出单", "扳手"));
            Assert.StartsWith("借出凭证", text);
            Assert.Contains("品名：扳手", text);
            Assert.Contains("借用人签字：", text);
            // A bill type with no saved template starts with the type name itself.
            Assert.StartsWith("报价单", new JXCService().GetPrintText(bill.Rows.Add("报价单", "扳手")));
        }

        [Fact]
        public void Accounts_added_in_FormUser_each_get_a_memberid_that_splits_the_performance_figures()
        {
            // The prefixes m and n keep the two names apart, and the ticks keep them different
            // between runs.
            string[] names = { "m" + DateTime.Now.Ticks % 100000000, "n" + DateTime.Now.Ticks % 100000000 };
            Db.Use();
            using (Com.KHSYS.Forms.Params.FormUser form = new Com.KHSYS.Forms.Params.FormUser())
            {
                form.Show();
                foreach (string name in names)
                {
                    Ui.Click(form, "btnNew_Click");
                    Ui.Field<TextBox>(form, "txtUserName").Text = Ui.Field<TextBox>(form, "txtNick").Text = name;
                    Ui.Field<TextBox>(form, "txtPassword").Text = "p";
                    Assert.Contains("保存成功", Ui.Modals(() => Ui.Click(form, "btnSave_Click")).Single());
                }
            }
            // The two new memberids differ from each other and from admin's 1, which gives 3
            // distinct values.
            Assert.Equal(3, names.Select(n => Db.Scalar("select memberid from adduser where username=@p0", n)).Concat(new[] { "1" }).Distinct().Count());
            System.Collections.Generic.List<string> shown;
            for (int i = 0; i < names.Length; i++)
            {
                Assert.True(Ui.Login(names[i], "p", out shown));
                // Each account saves its own record: 100 for the first and 200 for the second.
                new SalerecordService().SaveSalerecord("", "", "业绩客户", "甲", "成交", 100 * (i + 1), 0, DateTime.Today, "");
            }
            // Moving credate to a fixed past date means the range below selects only these rows.
            Db.Exec("update salerecord set credate='2003-04-05' where custname='业绩客户'");
            using (FormYYStatic form = new FormYYStatic())
            {
                form.Show();
                UCStatBase page = Ui.Field<UCStatBase>(form, "ucStat");
                page.SetRange(new DateTime(2003, 4, 5), new DateTime(2003, 4, 5));
                page.LoadList();
                // There is one row per 负责人, each with its own amount.
                Assert.Equal(new[] { names[0] + ":100", names[1] + ":200" },
                    Grid(page).Rows.Cast<DataRow>().Select(r => r["负责人"] + ":" + Convert.ToInt32(r["金额"])).OrderBy(x => x).ToArray());
            }
        }

        [Fact]
        public void Statistics_pages_sum_the_sales_records_and_customers_of_the_range()
        {
            Login("9803");
            SalerecordService service = new SalerecordService();
            service.SaveSalerecord("", "", "统计客户", "甲", "成交", 800, 800, DateTime.Today, "");
            // The two records total 1000 with 800 received, which leaves 200 unpaid; the 失败 record
            // is not a completed deal.
            service.SaveSalerecord("", "", "统计客户", "乙", "失败", 200, 0, DateTime.Today, "");
            Db.Exec("update salerecord set credate='2002-03-15' where custname='统计客户'");
            DateTime day = new DateTime(2002, 3, 15);

            UCStatCus cus = Page(new UCStatCus());
            cus.SetRange(day, day);
            cus.LoadList();
            DataRow row = Grid(cus).Rows.Cast<DataRow>().Single();
            Assert.Equal(2L, row["笔数"]);
            Assert.Equal(200m, row["未收"]);
            Assert.Equal("合计：1 条，笔数 2，成交笔数 1，金额 1000，已收 800，未收 200", Ui.Field<Label>(cus, "lblTotal").Text);

            UCStatSale sale = Page(new UCStatSale());
            // The range runs from 2002-03-01 to 2002-03-31, so the records form a single 2002-03
            // row.
            sale.SetRange(day.AddDays(-14), day.AddDays(16));
            sale.LoadList();
            Assert.Equal("2002-03", Grid(sale).Rows.Cast<DataRow>().Single()["月份"]);

            using (FormYYStatic form = new FormYYStatic())
            {
                form.Show();
                UCStatBase page = Ui.Field<UCStatBase>(form, "ucStat");
                page.SetRange(day, day);
                page.LoadList();
                // 负责人 shows 9803, the memberid set by Login.
                Assert.Equal("9803", Grid(page).Rows[0]["负责人"]);
            }

            // Between 2002-03-15 and 03-16, s2002 was added and contacted, and s2003 was contacted
            // with no add date. That gives 1 new customer and 2 contacted.
            Db.Exec("insert into t_service_customer(seeid,custommainname,lxtime,cf_addtime) values('s2002','统计客户','2002-03-16','2002-03-15'),('s2003','乙','2002-03-15',null)");
            UCStatKH kh = Page(new UCStatKH());
            kh.SetRange(day, day.AddDays(1));
            kh.LoadList();
            Assert.EndsWith("新增客户 1，联系客户 2", Ui.Field<Label>(kh, "lblTotal").Text);

            // The flag and seeid together make FormSalerecord fill in customer s2002's name.
            SalerecordService.flag = "toolSeeCustomer_Click";
            SalerecordService.seeid = "s2002";
            using (FormSalerecord form = new FormSalerecord())
            {
                form.Show();
                Assert.Equal("统计客户", Ui.Field<TextBox>(form, "txtCustName").Text);
            }
        }

        [Fact]
        public void Report_links_show_their_item_for_the_range_and_FormStatic_shows_its_control()
        {
            Login("1");
            JXCService service = new JXCService();
            DateTime day = new DateTime(2003, 4, 1);
            // This stores stock-in on the day before, stock-out and a quote on the day, and
            // stock-in on the day after.
            service.SaveBill("入库单", day.AddDays(-1), "", "一号仓", "报表件", "个", 10, 1, "");
            service.SaveBill("出库单", day, "", "一号仓", "报表件", "个", 3, 1, "");
            service.SaveBill("报价单", day, "", "一号仓", "报表件", "个", 99, 1, "");
            service.SaveBill("入库单", day.AddDays(1), "", "一号仓", "报表件", "个", 50, 1, "");

            Func<string, DataTable> report = item =>
            {
                using (FormStaticSale form = new FormStaticSale())
                {
                    form.starttime = form.endtime = "2003-04-01";
                    form.staticitem = item;
                    form.iniselectValue = "rr";
                    form.Show();
                    return Grid(Ui.Field<UCStatBase>(form, "ucStat"));
                }
            };
            DataRow stock = report("form4").Select("品名='报表件'").Single();
            Assert.Equal(0m, stock["入库数量"]);
            Assert.Equal(3m, stock["出库数量"]);
            // For 2003-04-01, form4 shows no stock-in, 3 out, and 10 - 3 = 7 left. The quote and
            // the later stock-in are not counted.
            Assert.Equal(7m, stock["结存数量"]);
            Assert.Equal(2, report("form18").Select("品名='报表件'").Length);
            Assert.Equal(2, report("form17").Select("品名='报表件'").Length);
            Assert.NotNull(report("form6"));

            foreach (var pair in new[] { Tuple.Create("AD3", typeof(UCStatKH)), Tuple.Create("FS", typeof(UCStatSale)) })
            {
                using (FormStatic form = new FormStatic())
                {
                    // uctype chooses the control placed in panel1: AD3 gives UCStatKH and FS gives
                    // UCStatSale.
                    form.uctype = pair.Item1;
                    form.Show();
                    Assert.IsType(pair.Item2, Ui.Field<Panel>(form, "panel1").Controls[0]);
                }
            }
            Db.Exec("create table temp_definename_i8test(tid int, title varchar(20))");
            Db.Exec("insert into temp_definename_i8test values(1,'自定义行')");
            // UCCus lists the rows of the table named in its description.
            Assert.Equal("自定义行", Grid(Page(new UCCus(), "temp_definename_i8test")).Rows[0]["title"]);
        }

        [Fact]
        public void Totals_skip_ids_and_prices_and_treat_empty_as_zero()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("tid", typeof(int));
            dt.Columns.Add("品名");
            dt.Columns.Add("单价", typeof(decimal));
            dt.Columns.Add("数量", typeof(decimal));
            dt.Rows.Add(1, "a", 2.5m, 1.25m);
            dt.Rows.Add(2, "b", 3m, DBNull.Value);
            // tid and 单价 are left out of the total; 数量 adds 1.25, and the empty value counts as 0.
            // The row count is 2.
            Assert.Equal("合计：2 条，数量 1.25", UCStatBase.GetTotal(dt));
            // A null table gives the failure text rather than an exception.
            Assert.Equal("查询失败。", UCStatBase.GetTotal(null));
        }
    }
}
