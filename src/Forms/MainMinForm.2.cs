/*
 * Shows a paged customer list in a grid, decorates each row, handles clicks on it, moves between
 * pages, builds a colored notice list, and reloads content when a tab is picked. LoadCustomers is
 * the hub: the paging handlers change the static WinControl.page and then call it, and every
 * dialog that returns OK calls it again with currentCondition so the active filter is kept. Row
 * clicks copy the chosen customer's identifiers into static fields on CFService,
 * SalerecordService, DefineService and NewService before any edit dialog opens. Those statics are
 * shared across the program, so the copy must come before the dialog is shown.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using Com.KHSYS.AppCode.Customer;
using Com.KHSYS.AppCode.NewSys;
using Com.KHSYS.AppCode.Notice;
using Com.KHSYS.AppCode.Salerecord;
using Com.KHSYS.Forms.Customer;
using Com.KHSYS.Forms.SeeCustomer;
using GPZ.AppCommons;
using GPZ.AppCommons.Common;
using GPZ.AppDefine.AppCode;
using GPZ.TService.AppCode.DAO;

namespace RaldeRa.Forms
{
    public partial class MainMinForm : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadCustomers(string condition)
        {
            // The static CFService.pageflag is set to 1 before the service instance is created and
            // queried.
            CFService.pageflag = 1;
            CFService obj = new CFService();
            SelectionGrid.DataSource = obj.GetCFList("0", condition);
            // The count uses obj.cfcondtion read from the same instance after GetCFList has run,
            // so the two calls must stay on one object and in this order.
            GPZ.TService.AppCode.Rule.BusinessRule.RecordCount = obj.GetRecordCount("5", obj.cfcondtion);
            obj = null;
            // Once the grid is bound, the columns are cleared and auto-generation is turned off,
            // so only the columns added below appear.
            SelectionGrid.Columns.Clear();
            SelectionGrid.AutoGenerateColumns = false;
            GPZ.AppCommons.Common.WinControl.recordCount = GPZ.TService.AppCode.Rule.BusinessRule.RecordCount;
            // page is filled in by getPageContent_Min through ref, alongside the label text it
            // returns.
            double page = 0d;
            navPositionLabel.Text = GPZ.AppCommons.Common.WinControl.getPageContent_Min(GPZ.AppCommons.Common.WinControl.recordCount, ref page);
            // If the value written back is 1 or less, the save, delete, first and last buttons are
            // all disabled. For example, 1 disables all four and 3 enables all four.
            if (page <= 1d)
            {
                navSaveButton.Enabled = false;
                navDeleteButton.Enabled = false;
                firstPageButton.Enabled = false;
                lastPageButton.Enabled = false;
            }
            else
            {
                navSaveButton.Enabled = true;
                navDeleteButton.Enabled = true;
                firstPageButton.Enabled = true;
                lastPageButton.Enabled = true;
            }

            WinControl.SetDataGridViewStyle_nosort(SelectionGrid);
            SelectionGrid.ColumnHeadersVisible = false;
            // The fourth argument of each Add call is the grid column name that FormatCustomerRows
            // and the click handlers look up, such as custom, sales, email, hear, cfseeid and
            // weburl. The first argument names the bound data field.
            WinControl.AddCheckBoxColumn("ed_cf_is_sel", SelectionGrid, "是否选中", "", 25, true, true);
            WinControl.AddImageColumn("cf_icon", SelectionGrid, "", "icon", RaldeRa.Properties.Resources.vip, 25, true, true);
            WinControl.AddImageColumn("cf_hear", SelectionGrid, "", "hear", RaldeRa.Properties.Resources.PNG44, 25, true, true);
            WinControl.AddTextBoxColumn("ed_cf_tname", SelectionGrid, "客户", "custom", 100, true, DataGridViewAutoSizeColumnMode.Fill, DataGridViewContentAlignment.MiddleLeft);
            WinControl.AddTextBoxColumn("cf_tid", SelectionGrid, "cftid", "cftid", 0, false, DataGridViewAutoSizeColumnMode.None);
            WinControl.AddTextBoxColumn("ed_cf_seeid", SelectionGrid, "cfseeid", "cfseeid", 0, false, DataGridViewAutoSizeColumnMode.None);
            WinControl.AddTextBoxColumn("listsales", SelectionGrid, "销售员", "sales", 0, false, DataGridViewAutoSizeColumnMode.None);
            WinControl.AddTextBoxColumn("listemail", SelectionGrid, "email", "email", 0, false, DataGridViewAutoSizeColumnMode.None);
            WinControl.AddTextBoxColumn("listweburl", SelectionGrid, "weburl", "weburl", 0, false, DataGridViewAutoSizeColumnMode.None);
            WinControl.AddTextBoxColumn("url", SelectionGrid, "url", "url", 0, false, DataGridViewAutoSizeColumnMode.None);
            WinControl.AddTextBoxColumn("listtel", SelectionGrid, "电话", "tel", 0, false, DataGridViewAutoSizeColumnMode.None);
            // Sort mode is set only after all columns exist, so it covers every column added
            // above.
            WinControl.SetDataGridViewColumnSortMode(SelectionGrid);
            // This must run after the columns are added, because it reads cells by grid column
            // name.
            FormatCustomerRows();

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FormatCustomerRows()
        {
            // Rewrites the display text and status icon of every bound row in place. It relies on
            // being called once after a fresh bind, because a second pass would wrap the already
            // formatted text again.
            if (SelectionGrid != null && SelectionGrid.RowCount > 0)
            {
                for (int row = 0; row < SelectionGrid.RowCount; row++)
                {
                    string name = SelectionGrid.Rows[row].Cells["custom"].Value.ToString();
                    string sales = SelectionGrid.Rows[row].Cells["sales"].Value.ToString();
                    string tel = SelectionGrid.Rows[row].Cells["tel"].Value.ToString();
                    string email = SelectionGrid.Rows[row].Cells["email"].Value.ToString();
                    // The text comes from the Res.dgvcustomName template. A non-empty sales value
                    // gets a leading space and a non-empty email gets a leading "(". For example,
                    // sales "A" becomes " A", while an empty email stays empty.
                    SelectionGrid.Rows[row].Cells["custom"].Value = string.Format(Res.dgvcustomName, name, sales.Length > 0 ? " " + sales : sales, email.Length > 0 ? "(" + email : email);
                    // A missing email swaps the default hear icon for emailimg.
                    if (email.Length <= 0)
                    {
                        SelectionGrid.Rows[row].Cells["hear"].Value = RaldeRa.Properties.Resources.emailimg;
                    }
                    // This check runs after the email check, so a row missing both sales and email
                    // ends up showing errorsales.
                    if (sales.Length <= 0)
                    {
                        SelectionGrid.Rows[row].Cells["hear"].Value = RaldeRa.Properties.Resources.errorsales;
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CustomerGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 comes from the header row and is ignored.
            if (e.RowIndex >= 0)
            {
                DataGridView dataGridView1 = (DataGridView)sender;
                // Values come from the DataRowView behind the row, so the grid must be bound to
                // DataTable rows. The keys here are data field names, not the grid column names.
                string value = ((System.Data.DataRowView)dataGridView1.Rows[e.RowIndex].DataBoundItem).Row["ed_cf_seeid"].ToString();
                CFService.cf_seeid = value;
                SalerecordService.seeid = value;
                GPZ.AppDefine.AppCode.DefineService.kh_seeid = value;
                NewService.seeid = value;
                CFService.cf_tid = ((System.Data.DataRowView)dataGridView1.Rows[e.RowIndex].DataBoundItem).Row["cf_tid"].ToString();
                NewService.mainName = ((System.Data.DataRowView)dataGridView1.Rows[e.RowIndex].DataBoundItem).Row["ed_cf_tname"].ToString();
                // Only a click in the cfseeid column opens the editor. Clicks anywhere else in the
                // row just publish the selection.
                if ((e.RowIndex >= 0) && (dataGridView1.Columns["cfseeid"] != null) && (e.ColumnIndex == dataGridView1.Columns["cfseeid"].Index))
                {
                    string condition = CFService.condition;
                    CFService.cf_tid = ((System.Data.DataRowView)dataGridView1.Rows[e.RowIndex].DataBoundItem).Row["cf_tid"].ToString();
                    CFService.cf_seeid = ((System.Data.DataRowView)dataGridView1.Rows[e.RowIndex].DataBoundItem).Row["ed_cf_seeid"].ToString();

                    Com.KHSYS.Forms.Customer.FormShow formShow = new Com.KHSYS.Forms.Customer.FormShow();
                    // act is static and is set before ShowDialog, so the dialog opens in
                    // "editbase" mode.
                    Com.KHSYS.Forms.Customer.FormShow.act = "editbase";
                    // On OK the list is reloaded with currentCondition, which keeps the active
                    // filter and page.
                    if (formShow.ShowDialog() == DialogResult.OK)
                    {
                        LoadCustomers(currentCondition);
                    }
                    formShow.Dispose();
                }
                else if ((e.RowIndex >= 0) && dataGridView1.Columns["weburl"] != null && e.ColumnIndex == dataGridView1.Columns["weburl"].Index)
                {
                    // The link is read from the listweburl field of the bound row.
                    string link = ((System.Data.DataRowView)dataGridView1.Rows[e.RowIndex].DataBoundItem).Row["listweburl"].ToString();
                    if (link.Length > 0)
                    {
                        QCommon.openUrl(string.Format("http://{0}", link));
                    }
                }
                else if ((e.RowIndex >= 0) && dataGridView1.Columns["ed_cf_is_sel"] != null && e.ColumnIndex == dataGridView1.Columns["ed_cf_is_sel"].Index)
                {
                    // A click in the selection checkbox column calls the FunctionParam.dgvform
                    // delegate, but only when one has been assigned.
                    if (FunctionParam.dgvform != null)
                    {
                        FunctionParam.dgvform();
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CustomerGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Works like the cfseeid branch of the single-click handler, but a double-click on any
            // cell of a data row opens the editor.
            if (e.RowIndex >= 0)
            {
                DataGridView dataGridView1 = (DataGridView)sender;
                string value = ((System.Data.DataRowView)dataGridView1.Rows[e.RowIndex].DataBoundItem).Row["ed_cf_seeid"].ToString();
                CFService.cf_seeid = value;
                SalerecordService.seeid = value;
                GPZ.AppDefine.AppCode.DefineService.kh_seeid = value;
                NewService.seeid = value;
                CFService.cf_tid = ((System.Data.DataRowView)dataGridView1.Rows[e.RowIndex].DataBoundItem).Row["cf_tid"].ToString();
                NewService.mainName = ((System.Data.DataRowView)dataGridView1.Rows[e.RowIndex].DataBoundItem).Row["ed_cf_tname"].ToString();
                string condition = CFService.condition;
                CFService.cf_tid = ((System.Data.DataRowView)dataGridView1.Rows[e.RowIndex].DataBoundItem).Row["cf_tid"].ToString();
                CFService.cf_seeid = ((System.Data.DataRowView)dataGridView1.Rows[e.RowIndex].DataBoundItem).Row["ed_cf_seeid"].ToString();

                Com.KHSYS.Forms.Customer.FormShow formShow = new Com.KHSYS.Forms.Customer.FormShow();
                Com.KHSYS.Forms.Customer.FormShow.act = "editbase";
                if (formShow.ShowDialog() == DialogResult.OK)
                {
                    LoadCustomers(currentCondition);
                }
                formShow.Dispose();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void NextPage_Click(object sender, EventArgs e)
        {
            // Moves forward only while page is at most pageCount - 1. With pageCount 5, page 4
            // becomes 5, and at 5 nothing happens.
            if (WinControl.page <= (FunctionParam.pageCount - 1d))
            {

                WinControl.page += 1;
                LoadCustomers(currentCondition);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void PrevPage_Click(object sender, EventArgs e)
        {
            // At page 1 or below, nothing happens and no reload takes place.
            if (WinControl.page <= 1)
            {
                return;
            }
            else
            {
                WinControl.page -= 1;
                LoadCustomers(currentCondition);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void FirstPage_Click(object sender, EventArgs e)
        {
            // Reloads only when not already on page 1, so clicking it on page 1 causes no query.
            if (WinControl.page > 1)
            {
                WinControl.page = 1;
                LoadCustomers(currentCondition);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void LastPage_Click(object sender, EventArgs e)
        {
            // Uses the same guard as next page, then jumps to pageCount cast to int. A pageCount
            // of 3.0 gives page 3, and any fractional part is dropped.
            if (WinControl.page <= (FunctionParam.pageCount - 1d))
            {
                WinControl.page = (int)FunctionParam.pageCount;
                LoadCustomers(currentCondition);
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadNotices()
        {
            // This placeholder text stays in place when the query returns no rows or a null table.
            inputTextBox.Text = "暂无消息";
            NoticeService svc = new NoticeService();
            string sqlstring = "";
            // The database setting picks the SQL dialect. MSSQL uses TOP 10 and the other branch
            // uses LIMIT 0,10. Both keep rows dated today or later with isShow 'Y', newest first.
            if (ExecuteData.database.ToLower().Trim().Equals("mssql"))
            {
                sqlstring = "select top 10 TYPE,Content,datecreated from Notice where datecreated>='" + DateTime.Now.ToString("yyyy-MM-dd") + "' and isShow = 'Y' order by datecreated desc";
            }
            else
            {
                sqlstring = "select TYPE,Content,datecreated from Notice where datecreated>='" + DateTime.Now.ToString("yyyy-MM-dd") + "' and isShow = 'Y' order by datecreated desc limit 0,10";
            }
            System.Data.DataTable dt = svc.GetNoticeList(sqlstring);
            if (dt != null && dt.Rows.Count > 0)
            {
                StringBuilder builder = new StringBuilder();
                int i0 = 0, i1 = 0, i2 = 0, i3 = 0, i4 = 0, i5 = 0, i6 = 0, i7 = 0;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // The 1-based row number is padded to two digits: 1 becomes "01" and 10 stays
                    // "10".
                    string str = (i + 1).ToString();
                    if (str.Length == 1)
                    {
                        str = "0" + str;
                    }
                    string color = "#000000";
                    string type = dt.Rows[i]["TYPE"].ToString();
                    string content = dt.Rows[i]["Content"].ToString();
                    // The notice TYPE sets the color inserted into the template. System messages,
                    // types 7 and 99, and every unmatched type all share #ff0080.
                    switch (type)
                    {
                        case "系统消息":
                            i4 = i4 + 1;
                            color = "#ff0080";
                            break;
                        case "1":
                            i5 = i5 + 1;
                            color = "#FF0000";
                            break;
                        case "2":
                            i0 = i0 + 1;
                            color = "#008000";
                            break;
                        case "3":
                            i7 = i7 + 1;
                            color = "#000080";
                            break;
                        case "5":
                            i1 = i1 + 1;
                            color = "#804040";
                            break;
                        case "4":
                            i6 = i6 + 1;
                            color = "#008080";
                            break;
                        case "6":
                            i2 = i2 + 1;
                            color = "#004040";
                            break;
                        case "99":
                            i1 = i1 + 1;
                            color = "#ff0080";
                            break;
                        case "7":
                            i1 = i1 + 1;
                            color = "#ff0080";
                            break;
                        default:
                            // Types containing "系统" and all other unmatched types get the same
                            // color; only the counter that is incremented differs.
                            if (type.ToLower().IndexOf("系统") >= 0)
                            {
                                i1 = i1 + 1;
                                color = "#ff0080";
                            }
                            else
                            {
                                i3 = i3 + 1;
                                color = "#ff0080";
                            }
                            break;

                    }
                    // Res.noticeText receives the padded number, the color and the content, in
                    // that order, and each result is appended.
                    string msg = string.Format(Res.noticeText, str, color, content);
                    builder.Append(msg);
                }
                // "<hr>" is placed before the concatenated entries. It replaces the placeholder
                // only when at least one row was read.
                inputTextBox.Text = "<hr>" + builder.ToString();
                builder = null;
                dt.Dispose();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MainTabs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every tab is reset to LightCyan and then the selected tab is set to SkyBlue, so only
            // one tab is highlighted at a time.
            if (mainTabs.SelectedTab != null)
            {
                if (mainTabs.TabPages != null && mainTabs.TabPages.Count > 0)
                {
                    for (int i = 0; i < mainTabs.TabPages.Count; i++)
                    {
                        mainTabs.TabPages[i].BackColor = Color.LightCyan;
                    }

                }
                mainTabs.SelectedTab.BackColor = Color.SkyBlue;
                string selname = mainTabs.SelectedTab.Name;
                // The tab's Name decides which content is refreshed. Names not listed here change
                // only the colors.
                switch (selname)
                {
                    case "tabCusInfo":
                        LoadCustomers(currentCondition);
                        break;
                    case "Tab_CusCall":
                        LoadNotices();
                        break;
                    case "tabPage1":
                        LoadConfigText();
                        break;
                    case "tabNotClick":
                        RefreshTodayGrid();
                        break;
                    case "Tab_EmalList":
                        RefreshRecentGrid();
                        break;

                    default:
                        break;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenGradeSearch(object sender, EventArgs e)
        {
            FormGradeSearch fg = new FormGradeSearch();
            if (fg.ShowDialog() == DialogResult.OK)
            {
                // Even after OK, the filter and grid stay as they were if the dialog left
                // CFService.condition empty.
                if (CFService.condition.Length > 0)
                {
                    // The new filter is kept in currentCondition, so later paging and dialog
                    // reloads reuse it.
                    currentCondition = CFService.condition;
                    LoadCustomers(currentCondition);
                }
            }
            fg.Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenEditCustomer(object sender, EventArgs e)
        {
            FormEditCF form = new FormEditCF();
            if (form.ShowDialog() == DialogResult.OK)
            {
                // Reloads with the current filter only when the edit dialog returns OK.
                LoadCustomers(currentCondition);
            }
            form.Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenSeeCustomer(object sender, EventArgs e)
        {
            FormSeeCustomer friend = new FormSeeCustomer();
            // The dialog result is ignored, so closing it never reloads the customer list.
            friend.ShowDialog();
            friend.Dispose();
        }
    }

}
