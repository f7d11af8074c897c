/*
 * Exercises customer maintenance end to end: the add and edit dialog, the customer list with key
 * search, advanced search and paging, the public-pool page and its dialog, and the CFService
 * queries used by the home page and auto-assignment. Each test creates rows with unique names, so
 * the shared database can keep data between runs. Several steps depend on static fields:
 * CFService.cf_seeid selects which record a dialog opens, and CFService.pageflag changes the shape
 * that GetCFList returns. The assertions read those fields and the database directly, as well as
 * the controls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Com.KHSYS.AppCode.Customer;
using Com.KHSYS.AppCode.NewSys;
using Com.KHSYS.AppCode.SeeCustomer;
using Com.KHSYS.Forms.Customer;
using Com.KHSYS.Forms.Params;
using Com.KHSYS.Forms.SeeCustomer;
using GPZ.AppCommons;
using Xunit;

namespace RaldeRa.Tests
{
    public class CustomerTests
    {
        /// <summary>
        /// Docks the page in a 900x600 form, shows it and pumps messages once, so the page's Load
        /// handlers have run before the test reads its controls.
        /// </summary>
        static Form Host(Control page)
        {
            Form host = new Form { Size = new System.Drawing.Size(900, 600) };
            page.Dock = DockStyle.Fill;
            host.Controls.Add(page);
            host.Show();
            Application.DoEvents();
            return host;
        }

        /// <summary>
        /// Appends the first 8 hex digits of a new GUID, for example "新客户3f2a9c1b", so names do not
        /// clash with rows from earlier runs.
        /// </summary>
        static string Unique(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        [Fact]
        public void Add_customer_asks_for_required_fields_and_the_list_shows_it()
        {
            Db.Use();
            string name = Unique("新客户");
            using (FormEditCF form = new FormEditCF())
            {
                form.Show();
                TableLayoutPanel fields = Ui.Field<TableLayoutPanel>(form, "tlpFields");
                // Validation happens in order: the customer name is checked first, then the
                // contact details.
                Assert.Contains("请输入客户名称", Ui.Modals(() => Ui.Click(form, "btnOK_Click")).Single());
                fields.Controls["custommainname"].Text = name;
                Assert.Contains("请输入联系方式", Ui.Modals(() => Ui.Click(form, "btnOK_Click")).Single());
                // The contact number is given through the form's iniTel field rather than a text
                // box.
                form.iniTel = "13800000001";
                Assert.Empty(Ui.Modals(() => Ui.Click(form, "btnOK_Click")));
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            UCCustomer page = new UCCustomer();
            using (Form host = Host(page))
            {
                Ui.Field<ToolStripTextBox>(page, "tstKey").Text = name;
                Ui.Click(page, "tsbSearch_Click");
                DataGridView grid = Ui.Field<DataGridView>(page, "dgvCustomer");
                // Single() shows that the key search narrows the list to exactly this customer.
                Assert.Equal(name, grid.Rows.Cast<DataGridViewRow>().Single().Cells["custommainname"].Value);
                Assert.Equal("13800000001", grid.Rows[0].Cells["contactway"].Value);
            }
        }

        [Fact]
        public void Customer_list_pages_narrows_by_advanced_search_and_saves_edits_of_an_opened_row()
        {
            Db.Use();
            string tag = Unique("分页");
            // This inserts 25 customers whose seeid is tag+i and whose name is tag-i, for example
            // tag0 and tag-0, all sharing one contact time.
            for (int i = 0; i < 25; i++)
            {
                Db.Exec("insert into t_service_customer(seeid,custommainname,contactway,lxtime,cf_addtime) values(@p0,@p1,'1','2026-01-02 03:04:00',now())", tag + i, tag + "-" + i);
            }
            UCCustomer page = new UCCustomer("Btab01Customer,CFGroup");
            using (Form host = Host(page))
            {
                DataGridView grid = Ui.Field<DataGridView>(page, "dgvCustomer");
                // Filling custommainname with the tag in the advanced-search dialog and pressing
                // OK limits the list to the 25 rows inserted above.
                Ui.Modals(() => page.TsBtnAdvSearchClick(null, EventArgs.Empty), DialogResult.OK, f =>
                {
                    Ui.Field<TableLayoutPanel>(f, "tlpFields").Controls["custommainname"].Text = tag;
                    Ui.Click(f, "btnOK_Click");
                });
                // At 20 rows per page, 25 matches give 2 pages: 20 rows on the first and 5 on the
                // second.
                Assert.Equal("1/2页 共25条", Ui.Field<ToolStripLabel>(page, "tslPage").Text);
                Assert.Equal(20, grid.Rows.Count);
                Ui.Call(page, "tsbPage_Click", Ui.Field<ToolStripButton>(page, "tsbNext"), EventArgs.Empty);
                Assert.Equal(5, grid.Rows.Count);
                Assert.Equal(tag + "-4", grid.Rows[0].Cells["custommainname"].Value);

                Ui.Modals(() => Ui.Call(page, "dgvCustomer_CellDoubleClick", grid, new DataGridViewCellEventArgs(0, 0)), DialogResult.OK, f =>
                {
                    Assert.Equal("编辑客户：" + tag + "-4", f.Text);
                    Ui.Field<TableLayoutPanel>(f, "tlpFields").Controls["contactway"].Text = "020-1234";
                    Ui.Field<Button>(f, "btnOK").PerformClick();
                });
                // Opening a row leaves that row's seeid (tag+"4") in the static
                // CFService.cf_seeid.
                Assert.Equal(tag + "4", CFService.cf_seeid);
            }
            // Only the contact changed; lxtime keeps the inserted 2026-01-02 03:04, so saving an
            // edit leaves the contact time as it was.
            Assert.Equal("020-1234 2026-01-02 03:04", Db.Scalar("select concat(contactway,' ',date_format(lxtime,'%Y-%m-%d %H:%i')) from t_service_customer where seeid=@p0", tag + "4"));
        }

        [Fact]
        public void Public_pool_lists_records_and_the_dialog_saves_a_new_or_the_named_one()
        {
            Db.Use();
            string name = Unique("公海");
            UCSee page = new UCSee();
            using (Form host = Host(page))
            {
                // Showing UCSee sets the shared FunctionParam.CurrentUseTable to seecustomer.
                Assert.Equal("seecustomer", FunctionParam.CurrentUseTable);
                List<string> shown = Ui.Modals(() => Ui.Click(page, "tsbAdd_Click"), DialogResult.OK, f =>
                {
                    Ui.Field<TextBox>(f, "txtName").Text = name;
                    Ui.Field<TextBox>(f, "txtTel").Text = "555";
                    Ui.Click(f, "btnOK_Click");
                });
                Assert.Equal("FormSeeCustomer|新增公海客户|", shown.Single());
                DataGridView grid = Ui.Field<DataGridView>(page, "dgvSee");
                Assert.Equal(name, grid.Rows[0].Cells["name"].Value);
                // 打开一条再取消后，快捷栏的公海客户窗口仍为新增
                Assert.Contains("FormSeeCustomer|公海客户：", Ui.Modals(() => Ui.Call(page, "dgvSee_CellDoubleClick", null, new DataGridViewCellEventArgs(0, 0)), DialogResult.Cancel).Single());
                // After the cancelled edit, cf_seeid is back to empty, so the next FormSeeCustomer
                // opens as a new record.
                Assert.Equal("", CFService.cf_seeid);
            }
            string code = Db.Scalar("select code from seecustomer where name=@p0", name);
            // cf_seeid has to be set before the form is constructed, so that the form loads this
            // record for editing.
            CFService.cf_seeid = code;
            using (FormSeeCustomer form = new FormSeeCustomer())
            {
                form.Show();
                Assert.Equal("555", Ui.Field<TextBox>(form, "txtTel").Text);
                Ui.Field<TextBox>(form, "txtName").Text = "";
                Assert.Contains("请输入客户名称", Ui.Modals(() => Ui.Click(form, "btnOK_Click")).Single());
                Ui.Field<TextBox>(form, "txtName").Text = name + "改";
                Ui.Click(form, "btnOK_Click");
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            Assert.Equal(name + "改", Db.Scalar("select name from seecustomer where code=@p0", code));
            // A count of 1 shows that the save updated the row instead of inserting a second one.
            Assert.Equal("1", Db.Scalar("select count(*) from seecustomer where name like @p0", name + "%"));
        }

        [Fact]
        public void Home_page_counts_and_lists_take_each_callers_shape()
        {
            Db.Use();
            string seeid = Unique("KH");
            Db.Exec("insert into t_service_customer(seeid,custommainname,name,contactway,email,seetime,lxtime,cf_addtime) values(@p0,@p1,'张三','139','a@b.cn',now(),now(),now())", seeid, seeid + "公司");
            CFService service = new CFService();
            string today = DateTime.Today.ToString("yyyy-MM-dd"), tomorrow = DateTime.Today.AddDays(1).ToString("yyyy-MM-dd");
            // GetCounts accepts two condition shapes, one with the cf. alias and one starting with
            // AND. Both must count the same customers seen today.
            int seen = int.Parse(service.GetCounts("cf.cf_new=0 and cf.seetime>='" + today + "' and cf.seetime<'" + tomorrow + "'"));
            Assert.True(seen >= 1);
            Assert.Equal(seen.ToString(), service.GetCounts("AND seetime > '" + today + "' AND seetime < '" + tomorrow + "'"));

            DataTable home = service.GetCFList("cf.tid,name,contactway,seewhere,seetime,custommemo,cf.seeid,custommainname,customstatus", " cf.seeid='" + seeid + "'");
            Assert.Equal(seeid, home.Rows[0]["cf_seeid"]);
            Assert.Equal(seeid + "公司", home.Rows[0]["custommainname"]);

            // Setting pageflag to 1 before GetCFList("0", ...) gives the compact column set.
            // GetRecordCount then resets pageflag to 0.
            CFService.pageflag = 1;
            DataTable compact = service.GetCFList("0", " and cf.seeid='" + seeid + "'");
            Assert.Equal(1, service.GetRecordCount("5", service.cfcondtion));
            Assert.Equal(0, CFService.pageflag);
            DataRow row = compact.Rows[0];
            Assert.Equal(new object[] { seeid + "公司", seeid, "139", "a@b.cn" }, new[] { row["ed_cf_tname"], row["ed_cf_seeid"], row["cf_tel_phone_number"], row["cf_email"] });

            // Passing "客户表" makes GetData return Chinese column headings such as 客户名称.
            DataTable byName = service.GetData("tid", "客户表", " seeid='" + seeid + "'");
            Assert.Equal(seeid + "公司", byName.Rows[0]["客户名称"]);
            Assert.Equal("admin", new NewService().GetData("username", "adduser", "USERNAME='admin'").Rows[0][0]);
            // An empty table name gives null rather than an empty table.
            Assert.Null(service.GetTable(""));
        }

        [Fact]
        public void Auto_assignment_settings_are_saved_shown_again_and_assign_new_customers()
        {
            Db.Use();
            string u1 = Unique("u"), u2 = Unique("u");
            Db.Exec("insert into adduser(username,nick) values(@p0,'甲'),(@p1,'乙')", u1, u2);
            // u1 already owns one customer, and the assertion below shows that the new customer
            // goes to u2.
            Db.Exec("insert into t_service_customer(seeid,custommainname,sales) values('x','x',@p0)", u1);
            using (FormCustomer form = new FormCustomer())
            {
                CheckedListBox users = Ui.Field<CheckedListBox>(form, "clbUsers");
                users.SetItemChecked(users.Items.IndexOf(u1 + " 甲"), true);
                users.SetItemChecked(users.Items.IndexOf(u2 + " 乙"), true);
                Ui.Click(form, "btnOK_Click");
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            using (FormCustomer form = new FormCustomer())
            {
                Assert.Equal(new[] { u1 + " 甲", u2 + " 乙" }, Ui.Field<CheckedListBox>(form, "clbUsers").CheckedItems.Cast<string>());
            }
            string seeid = Unique("KH");
            // SaveCustomer returns 1 for the inserted row. The empty sales value is what leaves
            // the choice of owner to auto-assignment.
            Assert.Equal(1, new CFService().SaveCustomer("", new Dictionary<string, object> { { "custommainname", seeid }, { "sales", "" } }));
            Assert.Equal(u2, Db.Scalar("select sales from t_service_customer where custommainname=@p0", seeid));
            // This clears the cusautoassign setting so that other tests do not auto-assign
            // customers.
            Db.Exec("update common_parameter set paramvalue='' where paramgroup='cusautoassign'");
        }
    }
}
