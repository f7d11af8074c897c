/*
 * Drives the compact main window end to end against the database. It logs in, seeds three tagged
 * customers with contact data only on the third, and shrinks the shared page size to two. It also
 * switches module groups off so the window's Load succeeds, then checks paging, the search dialog,
 * tick-gated SMS and mail sending, and right-clicks on the grid. Every shared setting it changes
 * is put back in the finally block, which also disposes the forms it opened.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Com.App.Sms.Forms;
using Com.KHSYS.Forms.Email;
using GPZ.AppCommons.Common;
using GPZ.TService.AppCode.Rule;
using RaldeRa.Forms;
using Xunit;

namespace RaldeRa.Tests
{
    public class CompactWindowTests
    {
        [Fact]
        public void Compact_window_pages_searches_and_sends_sms_and_email_to_ticked_customers()
        {
            List<string> shown;
            Assert.True(Ui.Login("admin", "admin", out shown));
            // Ticks make the tag unique per run, so the search and the count of three match only
            // these rows whatever earlier runs left behind.
            string tag = "MM" + DateTime.Now.Ticks;
            for (int i = 0; i < 3; i++)
            {
                // Only index 2 gets a mobile and a mail, so each sending form must list exactly
                // one recipient even with two rows ticked; empty contacts are left out.
                Db.Exec("insert into t_service_customer(seeid,custommainname,contactway,email,cf_addtime) values(@p0,@p1,@p2,@p3,now())",
                    tag + i, tag + "-" + i, i == 2 ? "13900000002" : "", i == 2 ? "mm@example.cn" : "");
            }
            // Saved so the finally block can restore the global page size that other tests read.
            int pageSize = BusinessRule.PAGESIZE;
            // Two per page with three matches gives two pages, since ceil(3 / 2) = 2, and the
            // second page holds one row.
            BusinessRule.PAGESIZE = 2;
            // page is static and outlives a test, so it is reset to start paging from the first
            // page.
            WinControl.page = 1;
            // The module groups are read under a hidden (empty) column name, which throws in the
            // window's Load (MainMinForm.BuildCustomTabList): they are switched off meanwhile.
            Db.Exec("update common_parameter set flag=2 where paramkey='param_group' and flag=1");
            MainMinForm form = new MainMinForm();
            // Its FormClosed ends the program: a test never lets it run.
            form.FormClosed -= (FormClosedEventHandler)Delegate.CreateDelegate(typeof(FormClosedEventHandler), form, "OnFormClosed");
            try
            {
                Ui.Modals(() => form.Show());
                DataGridView grid = Ui.Field<DataGridView>(form, "SelectionGrid");
                Ui.Field<TabControl>(form, "mainTabs").SelectedTab = Ui.Field<TabPage>(form, "detailTabPage");
                Assert.Equal(2, grid.Rows.Count);
                DataGridView today = Ui.Field<DataGridView>(form, "TodayGrid");
                Assert.True(today.Rows.Count >= 3);
                // The star column of today's grid keeps its image: painting it does not throw.
                today.DrawToBitmap(new System.Drawing.Bitmap(today.Width, today.Height), today.ClientRectangle);
                // The click must set CFService.cf_tid to the newest customer id, so row 0 of
                // today's grid is the latest insert.
                Ui.Call(form, "OnCustomerGridCellClick", today, new DataGridViewCellEventArgs(0, 0));
                Assert.Equal(Db.Scalar("select max(tid) from t_service_customer"), Com.KHSYS.AppCode.Customer.CFService.cf_tid);

                // 高级搜索 by customer name narrows the list to the three, two a page.
                Ui.Modals(() => Ui.Field<ToolStripButton>(form, "toolNextButton").PerformClick(), DialogResult.OK, f => f.BeginInvoke(new Action(() =>
                {
                    f.Controls.Find("custommainname", true).Single().Text = tag;
                    Ui.Click(f, "btnOK_Click");
                })));
                Assert.Equal("1/2页 共3条", Ui.Field<ToolStripLabel>(form, "navPositionLabel").Text);
                // Moves to the second page, which holds the one remaining match.
                Ui.Field<ToolStripButton>(form, "navDeleteButton").PerformClick();
                Assert.Equal(1, grid.Rows.Count);
                Ui.Field<ToolStripButton>(form, "firstPageButton").PerformClick();
                Assert.Equal(2, grid.Rows.Count);

                // With nothing ticked, sending refuses with a message instead of opening the SMS
                // form.
                Assert.Contains("至少选择一个客户", Ui.Modals(() => Ui.Field<ToolStripButton>(form, "toolUndoButton").PerformClick()).Single());
                // ed_cf_is_sel is the tick column the send buttons read.
                grid.Rows[0].Cells["ed_cf_is_sel"].Value = true;
                grid.Rows[1].Cells["ed_cf_is_sel"].Value = true;
                string mobiles = null, mails = null;
                // The callback reads the recipient list from the opened FormSms and closes it so
                // the modal call returns.
                Ui.Modals(() => Ui.Field<ToolStripButton>(form, "toolUndoButton").PerformClick(), DialogResult.OK, f => { mobiles = ((FormSms)f).sMobileList; f.Close(); });
                Assert.Equal("13900000002;", mobiles);
                Ui.Modals(() => Ui.Field<ToolStripButton>(form, "toolPasteButton").PerformClick(), DialogResult.OK, f => { mails = ((FormEmail)f).sSendObject; f.Close(); });
                Assert.Equal(";<mm@example.cn>;", mails);

                // A right-click on a row header (column -1) or on an image cell (no value) does not throw.
                foreach (int column in new[] { -1, grid.Columns["icon"].Index })
                {
                    Ui.Call(form, "OnGridCellMouseDown", grid, new DataGridViewCellMouseEventArgs(column, 0, 0, 0, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0)));
                }
            }
            finally
            {
                // Restored before disposing so a failure in disposal still leaves the page size
                // right.
                BusinessRule.PAGESIZE = pageSize;
                Db.Exec("update common_parameter set flag=1 where paramkey='param_group' and flag=2");
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f is FormTrecord || f == form).ToList())
                {
                    open.Dispose();
                }
            }
        }
    }
}
