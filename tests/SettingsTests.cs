/*
 * These tests drive the settings screens end to end. Each test opens a real WinForms form, fills
 * its controls by field name and calls its non-public click handlers by name. It then checks the
 * one message each action is expected to produce and confirms the effect somewhere else: a later
 * login, a config value, a database query or another screen. The tests share static state, namely
 * FunctionParam.userEntity, FunctionParam.CurrentUseTable, DefineService.kh_seeid and the
 * database, so some tests set back what they changed before finishing. Open calls Db.Use before
 * showing a form, and ShowList does the same before hosting a list control.
 */
using System.Collections.Generic;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Com.KHSYS.Forms.Params;
using GPZ.AppCommons;
using GPZ.AppCommons.Common;
using GPZ.AppDefine.AppCode;
using GPZ.AppDefine.Forms;
using GPZ.AppDefine.Forms.Column;
using RaldeRa.AppCode.SysParam;
using RaldeRa.Forms.User;
using Xunit;

namespace RaldeRa.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// Returns only the boolean from Ui.Login and drops the list it outputs, since no test here
        /// reads that list.
        /// </summary>
        static bool Login(string name, string pass)
        {
            List<string> shown;
            return Ui.Login(name, pass, out shown);
        }

        /// <summary>Clicks a handler that a base class declares.</summary>
        static object Click<TBase>(object target, string handler)
        {
            // Looks the handler up on the named base type, because reflection on a derived type
            // does not return private methods declared on a base class. Invoke passes the target
            // as sender and EventArgs.Empty, matching an (object, EventArgs) handler. If the name
            // is not found, GetMethod returns null and the call throws, so the test fails.
            return typeof(TBase).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { target, EventArgs.Empty });
        }

        /// <summary>
        /// Db.Use runs before Show, so anything the form does while loading happens after that
        /// call. The form is returned unchanged so it can sit directly in a using statement.
        /// </summary>
        static T Open<T>(T form) where T : Form
        {
            Db.Use();
            form.Show();
            return form;
        }

        [Fact]
        public void Account_added_in_FormUser_logs_in_and_changes_its_password_in_FormMyAcc()
        {
            // Ticks modulo 100000000 leave at most eight digits, so ticks ending in 12345678 give
            // "u12345678". A fresh name each run keeps the first save from hitting the
            // duplicate-name refusal that this test checks later.
            string name = "u" + DateTime.Now.Ticks % 100000000;
            using (FormUser form = Open(new FormUser()))
            {
                Ui.Field<TextBox>(form, "txtUserName").Text = name;
                // Only the user name is filled in, so the save is expected to be refused with
                // exactly one message.
                Assert.Contains("请输入用户名和密码", Ui.Modals(() => Ui.Click(form, "btnSave_Click")).Single());
                Ui.Field<TextBox>(form, "txtPassword").Text = "p1";
                Ui.Field<TextBox>(form, "txtNick").Text = "小王";
                // The role value and the ticked edit box are what the asserts after login read
                // back, as the role text and Righttype "EDIT".
                Ui.Field<ComboBox>(form, "cboRole").SelectedValue = "MANAGER";
                Ui.Field<CheckBox>(form, "chkEdit").Checked = true;
                Assert.Contains("保存成功", Ui.Modals(() => Ui.Click(form, "btnSave_Click")).Single());
                // Saving the same name again, with another password, must be refused as a
                // duplicate, which proves the first save stored the account.
                Ui.Field<TextBox>(form, "txtUserName").Text = name;
                Ui.Field<TextBox>(form, "txtPassword").Text = "x";
                Assert.Contains("用户名已存在", Ui.Modals(() => Ui.Click(form, "btnSave_Click")).Single());
            }
            // The asserts below read FunctionParam.userEntity right after this login, so they rely
            // on it describing the account just created.
            Assert.True(Login(name, "p1"));
            Assert.Equal("管理员", FunctionParam.userEntity.UserRoleText);
            Assert.Equal("EDIT", FunctionParam.userEntity.Righttype);

            using (FormMyAcc form = Open(new FormMyAcc()))
            {
                // FormMyAcc is opened after the login and must show the nickname given in
                // FormUser.
                Assert.Equal("小王", Ui.Field<TextBox>(form, "txtNick").Text);
                Ui.Field<TextBox>(form, "txtOldPass").Text = "bad";
                // The chained assignment gives both the new and the confirm box "p2", so only the
                // wrong old password can cause this refusal.
                Ui.Field<TextBox>(form, "txtNewPass").Text = Ui.Field<TextBox>(form, "txtConfirm").Text = "p2";
                Assert.Contains("原密码错误", Ui.Modals(() => Ui.Click(form, "btnSave_Click")).Single());
                Ui.Field<TextBox>(form, "txtOldPass").Text = "p1";
                // The old password is now correct but the confirm box differs from the new one, so
                // the save must still be refused.
                Ui.Field<TextBox>(form, "txtConfirm").Text = "p3";
                Assert.Contains("不一致", Ui.Modals(() => Ui.Click(form, "btnSave_Click")).Single());
                Ui.Field<TextBox>(form, "txtConfirm").Text = "p2";
                Assert.Contains("保存成功", Ui.Modals(() => Ui.Click(form, "btnSave_Click")).Single());
            }
            // After the change, the old password must no longer work and the new one must.
            Assert.False(Login(name, "p1"));
            Assert.True(Login(name, "p2"));
        }

        [Fact]
        public void Roles_and_departments_saved_give_the_texts_the_main_window_shows()
        {
            using (FormRole form = Open(new FormRole()))
            {
                DataGridView dgv = Ui.Field<DataGridView>(form, "dgvList");
                // The grid is bound to a DataTable, so later steps add, edit and delete rows in dt
                // directly instead of through the grid.
                DataTable dt = (DataTable)dgv.DataSource;
                // 新增 adds a row to the table and opens its code cell; what is typed there is saved.
                Ui.Click(form, "btnAdd_Click");
                // Typing into EditingControl relies on btnAdd_Click having started a cell edit;
                // without one, EditingControl is null and this line throws.
                dgv.EditingControl.Text = "SALE";
                Assert.Contains("请输入岗位编码和岗位名称", Ui.Modals(() => Ui.Click(form, "btnSave_Click")).Single());
                // The row has a code but no name until this line, which is why the save just
                // before it was refused.
                dt.Rows[dt.Rows.Count - 1]["rolename"] = "销售员";
                // "sale" differs from "SALE" only in case, and the save is expected to reject it
                // as a duplicate.
                dt.Rows.Add("sale", "重复");
                Assert.Contains("不能重复", Ui.Modals(() => Ui.Click(form, "btnSave_Click")).Single());
                // Delete marks the duplicate row as removed. The fully blank row added next must
                // not stop the save, since success is expected.
                dt.Rows[dt.Rows.Count - 1].Delete();
                dt.Rows.Add("", "");
                Assert.Contains("保存成功", Ui.Modals(() => Ui.Click(form, "btnSave_Click")).Single());
            }
            using (FormGroup form = Open(new FormGroup()))
            {
                ((DataTable)Ui.Field<DataGridView>(form, "dgvList").DataSource).Rows.Add("G002", "销售部", "G001");
                // FormGroup's save handler is declared on FormRole, so it is reached through
                // Click<FormRole>. Invoke only accepts the FormGroup as target because it is a
                // FormRole.
                Assert.Contains("保存成功", Ui.Modals(() => Click<FormRole>(form, "btnSave_Click")).Single());
            }
            using (FormGroup form = Open(new FormGroup()))
            {
                // A freshly opened form reads the groups back; exactly two rows means the save
                // kept G002 and added nothing else.
                Assert.Equal(2, ((DataTable)Ui.Field<DataGridView>(form, "dgvList").DataSource).Rows.Count);
            }
            // The full name is the parent G001's name and G002's name joined by '/'.
            Assert.Equal("总部/销售部", QDBCommon.GetGroupFullName("G002"));
            // The account is inserted straight into adduser with role SALE and group G002, so the
            // texts after login come from the role and department saved above.
            Db.Exec("insert into adduser(username,userpass,userrole,usergroup) values('role_user','r','SALE','G002')");
            Assert.True(Login("role_user", "r"));
            Assert.Equal("销售员", FunctionParam.userEntity.UserRoleText);
            Assert.Equal("销售部", FunctionParam.userEntity.UserGroupText);
        }

        [Fact]
        public void Parameter_settings_are_saved_to_the_config_and_shown_again()
        {
            using (FormBase form = Open(new FormBase()))
            {
                // The form starts out showing the stored WindowSize config value.
                Assert.Equal(QCommon.GetConfig("WindowSize"), Ui.Field<TextBox>(form, "txtWindowSize").Text);
                Ui.Field<TextBox>(form, "txtWindowSize").Text = "1024";
                // A single number is refused, while the comma-separated pair set next is accepted.
                Assert.Contains("请输入窗口大小", Ui.Modals(() => Ui.Click(form, "btnSave_Click")).Single());
                Ui.Field<TextBox>(form, "txtWindowSize").Text = "1100,800";
                Ui.Field<CheckBox>(form, "chkShowUserLogo").Checked = false;
                Assert.Contains("保存成功", Ui.Modals(() => Ui.Click(form, "btnSave_Click")).Single());
            }
            // The unticked logo box is stored in the config as "N".
            Assert.Equal("N", QCommon.GetConfig("ShowUserLogo"));
            using (FormBase form = Open(new FormBase()))
            {
                Assert.Equal("1100,800", Ui.Field<TextBox>(form, "txtWindowSize").Text);
                Assert.False(Ui.Field<CheckBox>(form, "chkShowUserLogo").Checked);
                // Ticks the box again and saves, so other tests see the logo setting on; the
                // messages from this save are not checked.
                Ui.Field<CheckBox>(form, "chkShowUserLogo").Checked = true;
                Ui.Modals(() => Ui.Click(form, "btnSave_Click"));
            }
        }

        [Fact]
        public void Menu_settings_change_the_module_toolbar()
        {
            using (var form = Open(new Com.KHSYS.Forms.SysParam.FormAddPart { act = "2" }))
            {
                DataTable dt = (DataTable)Ui.Field<DataGridView>(form, "dgvGroups").DataSource;
                // The first group row's isflag check cell must be shown ticked.
                Assert.Equal(true, Ui.Field<DataGridView>(form, "dgvGroups").Rows[0].Cells["isflag"].FormattedValue);
                // Single requires exactly one paramgroup starting with "files,"; none or two would
                // throw.
                DataRow files = dt.Select().Single(r => r["paramgroup"].ToString().StartsWith("files,"));
                // A blank menu name must make the save fail.
                files["paramvalue"] = "";
                Assert.Contains("请输入菜单名称", Ui.Modals(() => Ui.Click(form, "btnSave_Click")).Single());
                files["paramvalue"] = "资料";
                // Unticking this row must hide its button from the module toolbar built below.
                dt.Select().Single(r => r["paramvalue"].ToString() == "自定义表")["isflag"] = false;
                Assert.Contains("保存成功", Ui.Modals(() => Ui.Click(form, "btnSave_Click")).Single());
            }
            ToolStrip strip = new ToolStrip();
            // Builds the main toolbar into a new ToolStrip with empty click handlers, since only
            // the button texts are checked.
            new WNService().Bind_WNGroup_Main(strip, 0, (s, e) => { }, (s, e) => { });
            string[] texts = strip.Items.OfType<ToolStripButton>().Select(b => b.Text).ToArray();
            Assert.Contains("资料", texts);
            Assert.DoesNotContain("自定义表", texts);
            // The first button must be the fixed home page, placed ahead of the configured groups.
            Assert.Equal("首页", texts[0]);
            // Sets the files and custom-table rows back to flag 1 with the names given in the
            // CASE, so later runs start from those values.
            Db.Exec("update common_parameter set flag=1,paramvalue=(case when paramgroup like 'files%' then '共享资料' else '自定义表' end) where paramgroup like 'files%' or paramgroup like '自定义,%'");
        }

        [Fact]
        public void Every_page_of_SelectTabPage_has_a_module_group_and_side_button()
        {
            string[] pages = { "自定义1", "自定义2", "全部客户", "短信中心", "邮件中心", "计划系统", "客户统计", "销售统计", "业绩统计", "销售流程",
                "销售分析", "工作计划", "共享资料", "采购", "销售", "自定义", "进销存", "借出单", "借入单", "样品单", "入库单", "出库单", "报价单",
                "订单", "订单查询", "进货单", "文章管理", "消息中心", "Btabsinglerel001", "temp_definename_typetable002" };
            Db.Use();
            // Each paramgroup value is a comma-separated list of page codes.
            string[] groups = new WNService().Search_WNGroup().Select().Select(r => r["paramgroup"].ToString()).ToArray();
            foreach (string page in pages)
            {
                // Single requires that each page belongs to exactly one group.
                string group = groups.Single(g => g.Split(',').Contains(page));
                // Replace turns the list into quoted SQL items: "a,b" becomes "a','b", which
                // inside ('{1}') gives ('a','b').
                string where = string.Format("sysname='{0}' and wncode in ('{1}')", ParamEnum.Param_Define_SystemName, group.Replace(",", "','"));
                DataTable dt = new SysParamService().GetSysList(where);
                // Each page must have exactly one system entry among its group's codes; the page
                // name is the failure message.
                Assert.True(dt.Select("wncode='" + page + "'").Length == 1, page);
                // A group may list at most ten entries.
                Assert.True(dt.Rows.Count <= 10, group);
            }
            Assert.Contains(groups, g => g.StartsWith("Btab01Customer,") && g.Contains("SeecustomerGroup") && g.Contains("CFGroup"));
        }

        /// <summary>
        /// Sets the rights and the current table before the control is hosted and shown. The host
        /// form is not disposed here, so callers close it through FindForm.
        /// </summary>
        static UCList ShowList(UCList uc, string table, bool manager)
        {
            Db.Use();
            // A non-manager gets Righttype "EDIT", and the chained assignment below turns every
            // view, edit, delete and import/export switch off.
            FunctionParam.userEntity.Righttype = manager ? "MANAGER" : "EDIT";
            FunctionParam.CurrentUseTable = table;
            Form host = new Form();
            uc.define_viewEnable = uc.define_editEnable = uc.define_delEnable = uc.define_impoutEnable = uc.define_expInEnable = manager;
            uc.define_editCode = "EDIT";
            uc.define_delCode = "DEL";
            uc.Dock = DockStyle.Fill;
            host.Controls.Add(uc);
            host.Show();
            return uc;
        }

        [Fact]
        public void Custom_table_rows_added_edited_deleted_exported_and_imported()
        {
            // Emptying the table first keeps row index 0 and the counts below predictable.
            Db.Exec("delete from temp_definename_typetable001");
            UCList uc = ShowList(new UCList(), "temp_definename_typetable001", true);
            DataGridView dgv = Ui.Field<DataGridView>(uc, "dgvList");
            Assert.Equal("名称", dgv.Columns["f1"].HeaderText);
            Ui.Click(uc, "btnAdd_Click");
            dgv.EditingControl.Text = "甲";
            Assert.Contains("保存成功", Ui.Modals(() => Ui.Click(uc, "btnSave_Click")).Single());
            ((DataTable)dgv.DataSource).Rows[0]["f2"] = "内容,\"引号\"";
            Ui.Modals(() => Ui.Click(uc, "btnSave_Click"));
            Assert.Equal("内容,\"引号\"", Db.Scalar("select f2 from temp_definename_typetable001 where f1='甲'"));

            string path = Path.Combine(Path.GetTempPath(), "i9_export.csv");
            // ExportFile returns the number of rows written, which is one here.
            Assert.Equal(1, uc.ExportFile(path));
            // The header line holds the display names, each one wrapped in quotes.
            Assert.Equal("\"名称\",\"内容\"", File.ReadAllLines(path)[0]);
            // Importing the same file adds a second copy. The count query passes the value as @p0,
            // so its quotes need no SQL escaping.
            Assert.Equal(1, uc.ImportFile(path));
            Assert.Equal("2", Db.Scalar("select count(*) from temp_definename_typetable001 where f2=@p0", "内容,\"引号\""));

            dgv.Rows[0].Selected = true;
            // The messages are joined rather than taken with Single, so any one of them may hold
            // the delete confirmation.
            Assert.Contains("确定要删除", string.Join(";", Ui.Modals(() => Ui.Click(uc, "btnDel_Click"))));
            // Of the original and the imported copy, only one row must remain.
            Assert.Equal("1", Db.Scalar("select count(*) from temp_definename_typetable001"));
            uc.FindForm().Close();
        }

        [Fact]
        public void Custom_table_switches_keep_data_from_a_non_manager_and_related_rows_per_customer()
        {
            Db.Exec("insert into temp_definename_singlerel001(kh_seeid,f1) values('S1','一'),('S2','二')");
            UCList uc = ShowList(new UCList(), "temp_definename_singlerel001", false);
            DataGridView dgv = Ui.Field<DataGridView>(uc, "dgvList");
            // A non-manager sees none of the two rows inserted above.
            Assert.Equal(0, ((DataTable)dgv.DataSource).Rows.Count);
            Assert.False(Ui.Field<Button>(uc, "btnDel").Visible);
            Assert.False(Ui.Field<Button>(uc, "btnExport").Visible);
            Assert.True(Ui.Field<Button>(uc, "btnSave").Visible);
            uc.FindForm().Close();

            // The static customer id is set before UCRelaList is shown, and the list then holds
            // only S1's row.
            DefineService.kh_seeid = "S1";
            uc = ShowList(new UCRelaList(), "temp_definename_singlerel001", true);
            dgv = Ui.Field<DataGridView>(uc, "dgvList");
            Assert.Equal("一", ((DataTable)dgv.DataSource).Rows.Cast<DataRow>().Single()["f1"]);
            DataRow row = ((DataTable)dgv.DataSource).NewRow();
            row["f1"] = "三";
            ((DataTable)dgv.DataSource).Rows.Add(row);
            // UCRelaList's save handler is declared on UCList, hence Click<UCList>.
            Ui.Modals(() => Click<UCList>(uc, "btnSave_Click"));
            Assert.Equal("2", Db.Scalar("select count(*) from temp_definename_singlerel001 where kh_seeid='S1'"));
            uc.FindForm().Close();
        }

        [Fact]
        public void Field_settings_change_the_list_columns_and_start_creates_missing_ones()
        {
            // FormColumn gets no table argument, so the current table must be set before it opens.
            FunctionParam.CurrentUseTable = "temp_definename_typetable004";
            using (FormColumn form = Open(new FormColumn()))
            {
                DataTable dt = (DataTable)Ui.Field<DataGridView>(form, "dgvFields").DataSource;
                Assert.Contains("请输入字段名称", Ui.Modals(() => Ui.Click(form, "btnAddField_Click")).Single());
                Ui.Field<TextBox>(form, "txtNewField").Text = "作者";
                // Adding a field gives no message, and the grid's DataSource is read again because
                // the add may rebind it.
                Assert.Empty(Ui.Modals(() => Ui.Click(form, "btnAddField_Click")));
                dt = (DataTable)Ui.Field<DataGridView>(form, "dgvFields").DataSource;
                dt.Select("fieldname='f1'").Single()["fieldtext"] = "";
                // A blank display name must stop OK from closing the form.
                Assert.Contains("显示名称不能为空", Ui.Modals(() => Ui.Click(form, "btnOK_Click")).Single());
                dt.Select("fieldname='f1'").Single()["fieldtext"] = "题目";
                dt.Select("fieldname='f2'").Single()["show"] = false;
                Ui.Click(form, "btnOK_Click");
                // DialogResult becomes OK only once every field setting is accepted.
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            UCList uc = ShowList(new UCList(), "temp_definename_typetable004", true);
            DataGridView dgv = Ui.Field<DataGridView>(uc, "dgvList");
            Assert.Equal("题目", dgv.Columns["f1"].HeaderText);
            Assert.False(dgv.Columns["f2"].Visible);
            // The field added in FormColumn appears as the next column, f3.
            Assert.Equal("作者", dgv.Columns["f3"].HeaderText);
            uc.FindForm().Close();

            // Inserts a field definition for typetable009 straight into the column table, with no
            // matching data change.
            Db.Exec("insert into temp_definename_column001(tablename,fieldname,fieldtext) values('temp_definename_typetable009','f1','名称')");
            using (FormColumnIni ini = new FormColumnIni())
            {
                Ui.Modals(() => ini.ShowDialog());
            }
            // The count query only runs if typetable009 has an f1 column after FormColumnIni, and
            // it must find no row with an empty f1.
            Assert.Equal("0", Db.Scalar("select count(*) from temp_definename_typetable009 where f1=''"));
        }

        [Fact]
        public void Shared_file_added_is_listed_and_kept_in_the_shared_folder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "i9_files");
            using (var form = Open(new Com.APP.FileUpload.Forms.FormAddPart()))
            {
                // Saving with no shared folder must be refused.
                Assert.Contains("请输入共享目录", Ui.Modals(() => Ui.Click(form, "btnSave_Click")).Single());
                Ui.Field<TextBox>(form, "txtFolder").Text = folder;
                Assert.Contains("保存成功", Ui.Modals(() => Ui.Click(form, "btnSave_Click")).Single());
            }
            // The source name has a space and non-ASCII characters, and the listed filename must
            // keep them unchanged.
            string source = Path.Combine(Path.GetTempPath(), "i9 资料.txt");
            File.WriteAllText(source, "共享内容");
            FunctionParam.UserName = "admin";
            Form host = new Form();
            var uc = new Com.APP.FileUpload.Forms.UCFiles();
            host.Controls.Add(uc);
            host.Show();
            // The added file must be listed with a path inside the shared folder, and the file at
            // that path must hold the source's text.
            uc.AddFile(source);
            DataGridView dgv = Ui.Field<DataGridView>(uc, "dgvFiles");
            DataRow row = ((DataRowView)dgv.Rows[0].DataBoundItem).Row;
            Assert.Equal("i9 资料.txt", row["filename"]);
            Assert.StartsWith(folder, row["filepath"].ToString());
            Assert.Equal("共享内容", File.ReadAllText(row["filepath"].ToString()));
            // Only checks that the open handler runs; its messages are discarded before the host
            // closes.
            Ui.Modals(() => Ui.Click(uc, "btnOpen_Click"));
            host.Close();
        }
    }
}
