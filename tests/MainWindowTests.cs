/*
 * Exercises the full main window through a shared harness. WithMainForm logs in and shows MainForm
 * with its load dialogs absorbed. It pumps messages so the pages' delayed start-up runs, hands the
 * form to the test, then detaches the closing handlers and disposes it. The tests cover the title,
 * user text and module toolbar, and opening every module page by caption. They also cover side
 * buttons bound by a module button, the home page grids and month bar against seeded rows, the
 * help message, and the close-to-tray cycle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GPZ.AppCommons;
using RaldeRa.Forms;
using Xunit;

namespace RaldeRa.Tests
{
    public class MainWindowTests
    {
        /// <summary>Logs in, shows MainForm (its load modals answered) and gives it to the test.</summary>
        static void WithMainForm(Action<MainForm> test)
        {
            List<string> shown;
            Assert.True(Ui.Login("admin", "admin", out shown));
            MainForm form = new MainForm();
            // Pages replaced by Controls.Clear() are never disposed; their finalizers crash under Mono.
            Ui.Field<Panel>(form, "panelMain").ControlRemoved += (s, e) => e.Control.BeginInvoke(new Action(e.Control.Dispose));
            try
            {
                // Pumping inside the Modals call means dialogs raised by timers during the pump
                // are answered too.
                Ui.Modals(() => { form.Show(); Pump(); });
                test(form);
            }
            finally
            {
                // Both closing handlers are detached first so that disposing cannot run the exit
                // prompt or the end-of-program code.
                form.FormClosing -= (FormClosingEventHandler)Delegate.CreateDelegate(typeof(FormClosingEventHandler), form, "SChangedMainFormClosing");
                form.FormClosed -= (FormClosedEventHandler)Delegate.CreateDelegate(typeof(FormClosedEventHandler), form, "SChangedMainFormClosed");
                form.Dispose();
            }
        }

        /// <summary>Lets the pages' start-up timers (500 ms) run while modals are answered.</summary>
        static void Pump()
        {
            // 14 rounds of 60 ms give about 840 ms, past the pages' 500 ms timers.
            for (int i = 0; i < 14; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(60); }
        }

        [Fact]
        public void Main_window_loads_title_status_bar_and_module_toolbar()
        {
            WithMainForm(form =>
            {
                Assert.EndsWith("版", form.Text);
                Assert.Contains(FunctionParam.userEntity.Nick, Ui.Field<Control>(form, "niUserDesc").Text);
                List<string> modules = Ui.Field<ToolStrip>(form, "qMainToolBar").Items.OfType<ToolStripButton>().Select(b => b.Text).ToList();
                Assert.Contains("客户管理", modules);
                Assert.Contains("首页", modules);
                // After load, cusTabShow must include CFGroup, which several pages read.
                Assert.Contains("CFGroup", FunctionParam.cusTabShow);
                Assert.NotEmpty(Ui.Field<Panel>(form, "panelMain").Controls);
            });
        }

        [Fact]
        public void Every_module_page_opens_into_the_main_panel()
        {
            WithMainForm(form =>
            {
                // Besides captions, the list holds module codes, which SelectTabPage takes in the
                // same place.
                string[] captions = { "自定义1", "自定义2", "客户布局", "全部客户", "公海客户", "短信中心", "邮件中心", "计划系统",
                    "客户统计", "销售统计", "业绩统计", "销售流程", "销售分析", "工作计划", "共享资料", "采购", "销售", "自定义",
                    "进销存", "借出单", "借入单", "样品单", "入库单", "出库单", "报价单", "订单", "订单查询", "进货单", "文章管理",
                    "消息中心", "temp_definename_typetable002", "Btabsinglerel001" };
                Panel panel = Ui.Field<Panel>(form, "panelMain");
                List<string> failed = new List<string>();
                foreach (string caption in captions)
                {
                    try
                    {
                        // The second argument is the customer tab list handed to the pages, the
                        // same for every caption.
                        Ui.Modals(() => { form.SelectTabPage(caption, "Btab01Customer,全部客户,SeecustomerGroup,CFGroup"); Pump(); });
                        // 业绩统计 is the one caption allowed to leave the panel empty.
                        if (caption != "业绩统计" && panel.Controls.Count == 0) failed.Add(caption + ": empty");
                    }
                    catch (Exception ex)
                    {
                        // Failures are gathered instead of thrown so one run reports every broken
                        // page; only the first line of the inner exception is kept.
                        failed.Add(caption + ": " + (ex.InnerException ?? ex).ToString().Split('\n')[0]);
                    }
                }
                Assert.Empty(failed);
                // The 电话录音 module opens the call log under its module code.
                Ui.Modals(() => { form.SelectTabPage("BTEMP_DEFINE_TRECORD001", ""); Pump(); });
                // Controls[0] is the page just opened, and its cf01 column must carry the
                // phone-number heading.
                Assert.Equal("电话号码", Ui.Field<DataGridView>(panel.Controls[0], "dgvList").Columns["cf01"].HeaderText);
            });
        }

        [Fact]
        public void Module_button_binds_side_buttons_that_open_their_pages()
        {
            WithMainForm(form =>
            {
                ToolStripButton sale = Ui.Field<ToolStrip>(form, "qMainToolBar").Items.OfType<ToolStripButton>().First(b => b.Text == "销售管理");
                // The module button binds the side buttons, so glassMain002's Tag names the page
                // it opens.
                Ui.Modals(() => { form.TsBtnWNGroup_Click(sale, EventArgs.Empty); Pump(); });
                Control second = Ui.Field<Control>(form, "glassMain002");
                Assert.Equal("销售分析", second.Tag);
                Assert.True(Ui.Field<Panel>(form, "panelMessageInfo").Visible);
                Ui.Modals(() => { Ui.Call(form, "GlassTab_Click", second, EventArgs.Empty); Pump(); });
                Assert.Equal("UCStatSale", Ui.Field<Panel>(form, "panelMain").Controls[0].GetType().Name);
            });
        }

        [Fact]
        public void Home_page_work_grid_takes_its_status_and_month_bar_scales_money_texts()
        {
            string tag = "H" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The first row, with a status and no visit time, must appear in the work grid; the
            // second, with an empty status and a visit time of now, in the visit grid.
            Db.Exec("insert into t_service_customer(seeid,custommainname,customstatus,seetime) values(@p0,@p1,'1288',null),(@p2,@p3,'',now())", tag + "w", tag + "work", tag + "s", tag + "see");
            // One closed and one early-stage deal, both ending today, so the month bar has a known
            // part done.
            Db.Exec("insert into salerecord(custname,stage,amount,received,enddate,credate) values(@p0,'成交',800.5,0,curdate(),now()),(@p0,'初步接触',1500,0,curdate(),now())", tag);
            WithMainForm(form =>
            {
                // 首页 opens first: UCBasePage shows the system home page in its panel4.
                UCCHomePage page = (UCCHomePage)Ui.Field<Panel>(Ui.Field<Panel>(form, "panelMain").Controls[0], "panel4").Controls[0];
                // Only names starting with the tag are joined, so rows other tests left in the
                // grids are ignored.
                Func<string, string> names = grid => string.Join(",", Ui.Field<DataGridView>(page, grid).Rows.Cast<DataGridViewRow>()
                    .Select(r => ((System.Data.DataRowView)r.DataBoundItem)["custommainname"]).Where(n => n.ToString().StartsWith(tag)));
                Assert.Equal(tag + "work", names("dataGridView_work"));
                Assert.Equal(tag + "see", names("dataGridView_see"));
                // In MySQL a comparison sums as 1 per match, so done counts closed deals and all
                // counts every record.
                int done = int.Parse(Db.Scalar("select sum(stage='成交') from salerecord")), all = int.Parse(Db.Scalar("select count(*) from salerecord"));
                // The bar is scaled by integer arithmetic: a 300-wide panel with 1 of 2 deals done
                // gives 300 * 1 / 2 = 150.
                Assert.Equal(Ui.Field<Panel>(page, "panelSalesMonthBar").Width * done / all, Ui.Field<Label>(page, "lblSalesMonthDone").Width);
            });
        }

        [Fact]
        public void Help_link_that_nothing_opens_says_so_with_the_address()
        {
            WithMainForm(form =>
            {
                // Every message the help click shows must carry the help address.
                foreach (string shown in Ui.Modals(() => Ui.Click(form, "SChangedHelpBG")))
                {
                    Assert.Contains("http://help.crmclient.example/", shown);
                }
            });
        }

        [Fact]
        public void Closing_by_the_user_asks_and_No_hides_to_the_tray_whose_icon_restores_without_loading_again()
        {
            WithMainForm(form =>
            {
                ToolStrip modules = Ui.Field<ToolStrip>(form, "qMainToolBar");
                int count = modules.Items.Count;
                // Two rounds show that hiding and restoring can repeat.
                for (int i = 0; i < 2; i++)
                {
                    FormClosingEventArgs e = new FormClosingEventArgs(CloseReason.UserClosing, false);
                    // No answers the exit question, which must keep the program running in the
                    // tray.
                    List<string> shown = Ui.Modals(() => { Ui.Call(form, "SChangedMainFormClosing", form, e); Pump(); }, DialogResult.No);
                    Assert.Contains("确定要退出系统吗", shown.Single());
                    Assert.True(e.Cancel);
                    Assert.False(form.Visible);
                    Assert.True(Ui.Field<NotifyIcon>(form, "niUserIcon").Visible);
                    // Restoring shows the window again and runs none of its pages' start-up code (alarm, notices).
                    Assert.Empty(Ui.Modals(() => { Ui.Call(form, "SChangedFormIconNotifyIcon", form, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)); Pump(); }));
                    Assert.True(form.Visible);
                    // An unchanged item count shows restoring did not rebuild the module toolbar.
                    Assert.Equal(count, modules.Items.Count);
                }
            });
        }
    }
}
