/*
 * Covers reminders and notices: the plan dialog and the lists that show plans, the startup alarm
 * list, the login-notice and message-centre lists, work plans, the check that logs out a session
 * taken over elsewhere, and the NoticeService queries used by the home page and mini form. Rows
 * are inserted with unique names and found through the grids' bound data, so data left by other
 * tests does not matter. AlarmService.lstAlarm and FunctionParam.userCode are static and shared by
 * all the forms, so the tests set them before use and check them afterwards.
 */
using System.Collections.Generic;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Com.APP.WorkPlan.Forms.NewSys;
using Com.KHSYS.AppCode.Notice;
using Com.KHSYS.Forms.Message;
using Com.KHSYS.Forms.Notice;
using GPZ.AppCommons;
using RaldeRa.Forms.notice;
using RaldeRa.Forms.User;
using Xunit;

namespace RaldeRa.Tests
{
    public class NoticeTests
    {
        static string Unique(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>
        /// Content repeats the name, and establishdate is today plus days (0 is today, -1
        /// yesterday). stop becomes ISSTOP.
        /// </summary>
        static void AddNotice(string name, string tel, int days, int stop)
        {
            Db.Exec("insert into notice(name,tel,TYPE,Content,establishdate,ISSTOP,datecreated) values(@p0,@p1,'日常',@p0,date_add(curdate(),interval @p2 day),@p3,now())", name, tel, days, stop);
        }

        /// <summary>Shows a page in a host form and returns its grid's cell values.</summary>
        static string[] GridText(Control page, string grid)
        {
            // A Form is shown as it is; any other control is first placed in a new host form. The
            // formatted value of every cell is returned in one flat array, so Contains matches any
            // column.
            Form host = page as Form ?? new Form();
            if (host != page)
            {
                host.Controls.Add(page);
            }
            host.Show();
            DataGridView dgv = Ui.Field<DataGridView>(page, grid);
            return dgv.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Select(c => Convert.ToString(c.FormattedValue)).ToArray();
        }

        static int RowOf(Control page, string grid, string column, string value)
        {
            DataGridView dgv = Ui.Field<DataGridView>(page, grid);
            // Matches on the bound DataRow, so hidden columns can be used. First() throws if no
            // row has the value.
            return dgv.Rows.Cast<DataGridViewRow>().First(r => ((DataRowView)r.DataBoundItem).Row[column].ToString() == value).Index;
        }

        [Fact]
        public void New_plan_needs_title_and_date_and_is_listed_and_due_in_login_notices()
        {
            Db.Use();
            // The plan is saved under the current user name, as the final check of username
            // 'admin' shows.
            FunctionParam.UserName = "admin";
            string title = Unique("回访计划");
            using (FormNotice form = new FormNotice { flag = "add" })
            {
                form.Show();
                Assert.Contains("请输入标题", Ui.Modals(() => Ui.Click(form, "btnOK_Click")).Single());
                Ui.Field<TextBox>(form, "txtName").Text = title;
                DateTimePicker date = Ui.Field<DateTimePicker>(form, "dtpDate");
                // Unchecking the date picker counts as no date and brings up the date prompt.
                date.Checked = false;
                Assert.Contains("请选择提醒日期", Ui.Modals(() => Ui.Click(form, "btnOK_Click")).Single());
                date.Checked = true;
                date.Value = DateTime.Today;
                Assert.Empty(Ui.Modals(() => Ui.Click(form, "btnOK_Click")));
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            using (UCNotice_ page = new UCNotice_())
            {
                Assert.Contains(title, GridText(page, "dgvNotice"));
            }
            using (FormLoginNotice form = new FormLoginNotice())
            {
                // A plan due today also appears in the login-notice list.
                Assert.Contains(title, GridText(form, "dgvNotice"));
            }
            Assert.Equal("admin", Db.Scalar("select username from notice where name=@p0", title));
        }

        [Fact]
        public void Startup_alarm_lists_notices_due_today_with_the_number()
        {
            Db.Use();
            // The {tel} placeholder in a notice name is replaced with that notice's tel, as the
            // loop below does.
            string today = Unique("回电 {tel} "), tomorrow = Unique("明天"), stopped = Unique("已停");
            // There are three notices: due today and active, due tomorrow, and due today but
            // stopped. Only the first should reach the alarm list.
            AddNotice(today, "13800001111", 0, 0);
            AddNotice(tomorrow, "1", 1, 0);
            AddNotice(stopped, "2", 0, 1);
            // As MainForm.InitSetting does with isalarm on.
            DataTable dt = new NoticeService().GetNoticeList("establishdate='" + DateTime.Now.ToString("yyyy-MM-dd") + "' and ISSTOP=0");
            // lstAlarm is static, so entries from earlier tests are cleared before this run's
            // entries are added.
            AlarmService.lstAlarm.Clear();
            foreach (DataRow row in dt.Rows)
            {
                AlarmService.lstAlarm.Add(row["name"].ToString().Replace("{tel}", row["tel"].ToString()));
            }
            using (FormAlarm form = new FormAlarm())
            {
                form.Show();
                string[] items = Ui.Field<ListBox>(form, "lstAlarm").Items.Cast<string>().ToArray();
                Assert.Contains(today.Replace("{tel}", "13800001111"), items);
                Assert.DoesNotContain(items, s => s.Contains(tomorrow) || s.Contains(stopped));
                // FormAlarm is shown modeless, so startup carries on behind it.
                Assert.False(form.Modal);
            }
        }

        [Fact]
        public void Login_notices_and_message_centre_open_a_row()
        {
            Db.Use();
            string name = Unique("消息");
            // A notice dated yesterday is still listed among the login notices.
            AddNotice(name, "139", -1, 0);
            using (FormLoginNotice form = new FormLoginNotice())
            {
                GridText(form, "dgvNotice");
                int row = RowOf(form, "dgvNotice", "name", name);
                string shown = null;
                // The double-click opens an editor showing the notice. The callback reads its
                // title and closes it, so the modal call returns.
                Ui.Modals(() => Ui.Call(form, "dgvNotice_CellDoubleClick", form, new DataGridViewCellEventArgs(0, row)), DialogResult.Cancel,
                    f => { shown = Ui.Field<TextBox>(f, "txtName").Text; f.Close(); });
                Assert.Equal(name, shown);
            }
            using (UCMessage page = new UCMessage())
            {
                Assert.Contains(name, GridText(page, "dgvMessage"));
                int row = RowOf(page, "dgvMessage", "name", name);
                // In the message centre, a double-click shows one dialog whose text includes the
                // notice name.
                Assert.Contains(name, Ui.Modals(() => Ui.Call(page, "dgvMessage_CellDoubleClick", page, new DataGridViewCellEventArgs(0, row))).Single());
            }
        }

        [Fact]
        public void New_work_plan_needs_a_title_and_is_listed()
        {
            Db.Use();
            string title = Unique("周计划");
            // With act "1" the form opens as a new work plan.
            using (FormWorkPlan form = new FormWorkPlan { act = "1" })
            {
                form.Show();
                Assert.Contains("请输入计划标题", Ui.Modals(() => Ui.Click(form, "btnOK_Click")).Single());
                Ui.Field<TextBox>(form, "txtTitle").Text = title;
                Assert.Empty(Ui.Modals(() => Ui.Click(form, "btnOK_Click")));
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            using (UCWorkReport page = new UCWorkReport())
            {
                Assert.Contains(title, GridText(page, "dgvPlan"));
            }
        }

        [Fact]
        public void Login_elsewhere_changes_the_usercode_and_logging_in_again_takes_it_back()
        {
            Db.Use();
            Action<Form> login = f =>
            {
                Ui.Field<TextBox>(f, "txtUserName").Text = "admin";
                Ui.Field<TextBox>(f, "txtPassword").Text = "admin";
                Ui.Click(f, "btnLogin_Click");
            };
            List<string> shown;
            // Logging in gives this client a usercode and stores it in adduser.
            Assert.True(Ui.Login("admin", "admin", out shown));
            string mine = FunctionParam.userCode;
            // Writing a different usercode has the same effect as a login from another client.
            new Com.KHSYS.AppCode.Login.LoginService().UpdateUserCode("admin", "other-client");
            // MainForm's watcher compares the stored usercode with this client's.
            Assert.NotEqual(mine, Db.Scalar("select usercode from adduser where username='admin'"));
            using (FormExit form = new FormExit())
            {
                form.Show();
                // FormExit's login button opens the login dialog. A successful login there writes
                // this client's code back, and FormExit closes with OK.
                Ui.Modals(() => Ui.Click(form, "btnLogin_Click"), DialogResult.Cancel, login);
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            Assert.Equal(FunctionParam.userCode, Db.Scalar("select usercode from adduser where username='admin'"));
        }

        [Fact]
        public void Customer_layout_more_notices_lists_each_released_notice_under_its_type_and_a_double_click_leaves_the_list()
        {
            Db.Use();
            // The first two characters of each name, 日常 and 库存, are used as the notice TYPE.
            string daily = Unique("日常"), stock = Unique("库存");
            foreach (string name in new[] { daily, stock })
            {
                // The notices are released a minute ago, so a list filtered on ReleaseDate up to
                // now includes them.
                Db.Exec("insert into notice(name,TYPE,Content,IsRelease,ReleaseDate,isShow,datecreated) values(@p0,@p1,@p0,1,now() - interval 1 minute,'Y',now())", name, name.Substring(0, 2));
            }
            using (Form host = new Form())
            {
                RaldeRa.Forms.Index.UCKHBasePage page = new RaldeRa.Forms.Index.UCKHBasePage();
                host.Controls.Add(page);
                // Messages are pumped for about half a second inside Ui.Modals, so any dialog the
                // page opens while loading is captured instead of blocking the test.
                Ui.Modals(() => { host.Show(); for (int i = 0; i < 10; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); } });
                Ui.Click(page, "label_NoticeMore_Click");
                DataGridView dgv = Ui.Field<DataGridView>(page, "dgvSeeNow");
                // Finds the grid row whose dh equals the notice id and returns its bt text, which
                // shows the type inside 【】.
                Func<string, string> tag = name => dgv.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["dh"].Value.ToString() == Db.Scalar("select id from notice where name=@p0", name)).Cells["bt"].Value.ToString();
                Assert.Equal("【日常】", tag(daily));
                Assert.Equal("【库存】", tag(stock));
                Assert.Equal(60, dgv.Columns["dh"].Width);
                // A double-click on a notice opens nothing, and the list stays.
                Assert.Empty(Ui.Modals(() => Ui.Call(dgv, "OnCellDoubleClick", new DataGridViewCellEventArgs(1, 0))));
                // The list still holds the same rows after the double-click.
                Assert.Equal("【日常】", tag(daily));
            }
        }

        [Fact]
        public void Rules_notice_list_serves_each_caller_shape_and_status_update()
        {
            Db.Use();
            string name = Unique("公告");
            Db.Exec("insert into notice(name,TYPE,Content,IsRelease,ReleaseDate,isShow,datecreated) values(@p0,'公告',@p0,1,now() - interval 1 minute,'Y',now())", name);
            NoticeService service = new NoticeService();
            // UCKHBasePage: an AND clause, reading dh, bt and lx.
            DataRow row = service.GetNoticeList(" AND IsRelease = 1 AND ReleaseDate<='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "' ").Select("bt='" + name + "'").Single();
            // lx holds the notice TYPE.
            Assert.Equal("公告", row["lx"]);
            // MainMinForm.2: a whole select on Notice.
            DataTable dt = service.GetNoticeList("select TYPE,Content,datecreated from Notice where datecreated>='" + DateTime.Now.ToString("yyyy-MM-dd") + "' and isShow = 'Y' order by datecreated desc limit 0,10");
            // A full select statement is run as given, so only its three columns come back.
            Assert.Equal(3, dt.Columns.Count);
            // MainMinForm.3: the status update.
            string id = row["dh"].ToString();
            // UpdateNoticeStat returns the affected row count, 1 for this one id.
            Assert.Equal(1, service.UpdateNoticeStat("mysqlcrud", string.Format("update notice set cmain='2' where id={0} ", id)));
            Assert.Equal("2", Db.Scalar("select cmain from notice where id=@p0", id));
        }
    }
}
