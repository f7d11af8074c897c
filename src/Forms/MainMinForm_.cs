/*
 * Handles the compact main window's actions: sending SMS or e-mail to the checked customers in
 * SelectionGrid, toggling every row's check box, opening the sales-record and notice dialogs, and
 * filling the today and recent grids. Both send handlers follow the same steps. They scan the
 * ed_cf_is_sel check boxes and join the ids and addresses into delimited strings. They store the
 * ids on CFService, then open a modal form and dispose it. Grid refreshes set SeeService.condition
 * and go through LoadGridData, which binds the data, rebuilds the columns and then calls
 * FormatRowLabels, which needs those columns to exist.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GPZ.AppCommons.Common;
using RaldeRa.Properties;
using Com.KHSYS.AppCode.Notice;
using Com.KHSYS.AppCode.SeeCustomer;
using GPZ.AppCommons;
using Com.KHSYS.AppCode.Customer;
using Com.KHSYS.AppCode.Salerecord;
using Com.App.Sms.Forms;
using Com.KHSYS.Forms.Email;
using Com.KHSYS.Forms.Salerecord;
using Com.KHSYS.Forms.Notice;
namespace RaldeRa.Forms
{
    /// <summary> 
    /// 窗体缩小模式
    /// </summary> 
    public partial class MainMinForm : Form
    {
        #region 事件
        //发送短信
        private void OnSendSmsClick(object sender, EventArgs e)
        {
            // b records whether any row was checked, even one with no phone number, and decides
            // which of the two warnings appears. An empty grid makes the handler do nothing.
            bool b = false;
            if (SelectionGrid.Rows.Count > 0)//至少有1个记录
            {
                string cf_ids = "";
                string cf_seeids = "";
                string cf_id = "";
                string cf_seeid = "";
                string mobile = "";
                string sList = "";

                SearchBox.Focus();

                for (int i = 0; i < SelectionGrid.Rows.Count; i++)
                {
                    DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)SelectionGrid.Rows[i].Cells["ed_cf_is_sel"];
                    // Cells that were never set hold null or an empty value and count as
                    // unchecked, so Convert.ToBoolean only sees non-empty values.
                    if (!(cell.Value == null || cell.Value.ToString().Length <= 0))
                    {
                        bool flag = Convert.ToBoolean(cell.Value);
                        if (flag == true)
                        {
                            b = true;
                            mobile = ((DataRowView)SelectionGrid.Rows[i].DataBoundItem).Row["cf_tel_phone_number"].ToString().Trim();
                            cf_id = ((DataRowView)SelectionGrid.Rows[i].DataBoundItem).Row["cf_ids"].ToString();
                            cf_seeid = ((DataRowView)SelectionGrid.Rows[i].DataBoundItem).Row["cf_seeids"].ToString();
                            // A checked row without a number still counts as selected but adds
                            // neither ids nor a number. Each kept row brings its own separators,
                            // so ids 5 and 7 give ",5,,7," and numbers A and B give ";A;;B;".
                            if (mobile.Length > 0)
                            {
                                cf_ids = cf_ids + "," + cf_id + ",";
                                cf_seeids = cf_seeids + "," + cf_seeid + ",";
                                sList = sList + ";" + mobile + ";";
                            }
                        }
                    }
                }
                // These values are overwritten on every click, with empty strings when no checked
                // row had a number.
                CFService.cf_tid = cf_ids;
                CFService.cf_seeids = cf_seeids;
                if (b)
                {
                    // A list no longer than AutoHideMargin counts as having no contacts.
                    if (sList.Length > AutoHideMargin)
                    {
                        // Tracing ";A;;B;": collapsing ";;" gives ";A;B;". Prefixing ";" gives
                        // ";;A;B;", and the next Replace strips that leading pair, so the dialog
                        // receives "A;B;".
                        sList = sList.Replace("undefined", "").Replace(";;", ";");
                        FormSms frmSms = new FormSms();
                        frmSms.regflag = 1;
                        frmSms.sMobileList = (";" + sList).Replace(";;", "");
                        frmSms.ShowDialog();
                        // ShowDialog does not dispose a form when it closes, so it is disposed
                        // here.
                        frmSms.Dispose();
                    }
                    else
                    {
                        MessageBox.Show("短信通讯录中没有联系人!", "祝报", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    MessageBox.Show("至少选择一个客户!", "祝报", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        //发送邮件
        private void OnSendEmailClick(object sender, EventArgs e)
        {
            // Same selection logic as the SMS handler, but it keys on cf_email and wraps each
            // address as <address>;.
            bool b = false;
            if (SelectionGrid.Rows.Count > 0)//至少有1个记录
            {
                string cf_ids = "";
                string cf_seeids = "";
                string cf_id = "";
                string cf_seeid = "";
                string email = "";
                string sList = "";

                SearchBox.Focus();

                for (int i = 0; i < SelectionGrid.Rows.Count; i++)
                {
                    DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)SelectionGrid.Rows[i].Cells["ed_cf_is_sel"];
                    //如果当前的行是被选定的才设置
                    if (!(cell.Value == null || cell.Value.ToString().Length <= 0))
                    {
                        bool flag = Convert.ToBoolean(cell.Value);
                        //如果当前的行是被选定的才设置
                        if (flag == true)
                        {
                            b = true;
                            email = ((DataRowView)SelectionGrid.Rows[i].DataBoundItem).Row["cf_email"].ToString().Trim();
                            cf_id = ((DataRowView)SelectionGrid.Rows[i].DataBoundItem).Row["cf_ids"].ToString();
                            cf_seeid = ((DataRowView)SelectionGrid.Rows[i].DataBoundItem).Row["cf_seeids"].ToString();
                            if (email.Length > 0)
                            {
                                cf_ids = cf_ids + "," + cf_id + ",";
                                cf_seeids = cf_seeids + "," + cf_seeid + ",";
                                // Addresses A and B build "<A>;<B>;". The ";;" replacements below
                                // leave it as is, and the dialog receives ";<A>;<B>;".
                                sList = sList + "<" + email + ">;";
                            }
                        }
                    }
                }

                CFService.cf_tid = cf_ids;
                CFService.cf_seeids = cf_seeids;
                if (b)
                {
                    if (sList.Length > AutoHideMargin)
                    {
                        sList = sList.Replace("undefined", "").Replace(";;", ";");
                        FormEmail frmEmail = new FormEmail();
                        frmEmail.regflag = 1;
                        frmEmail.sSendObject = (";" + sList).Replace(";;", "").Replace(";", ";");
                        frmEmail.ShowDialog();
                        frmEmail.Dispose();
                    }
                    else
                    {
                        MessageBox.Show("电子邮件地址不存在!", "祝报", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    MessageBox.Show("至少选择一个客户!", "祝报", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

        }


        private void OnSalerecordClick(object sender, EventArgs e)
        {
            // The flag is set before FormSalerecord is constructed. The dialog result is not acted
            // on, and the form is disposed once it closes.
            SalerecordService.flag = "toolSeeCustomer_Click";
            FormSalerecord frmSale_client = new FormSalerecord();
            if (frmSale_client.ShowDialog() == DialogResult.OK)
            {
            }
            frmSale_client.Dispose();
        }
        private void OnNoticeClick(object sender, EventArgs e)
        {
            FormNotice frmNotice= new FormNotice();
            // flag is assigned after construction and before ShowDialog.
            frmNotice.flag = "notice_notice";
            if (frmNotice.ShowDialog() == DialogResult.OK)
            {
               
            }
            frmNotice.Dispose();
        }
        //全选
        private void OnSelectAllToggled(object sender, EventArgs e)
        {
            // The toggle state lives in the Tag of the image currently on the button. "true" means
            // the last click checked every row, so this click clears them all. A missing or other
            // tag checks all rows, which is what the first click does.
            if (SelectAllButton.Image.Tag != null && SelectAllButton.Image.Tag.Equals("true"))
            {
                // The tag is marked on the outgoing image, and the replacement carries no "true"
                // marker, so the next click takes the select-all branch.
                SelectAllButton.Image.Tag = "false";
                this.SelectAllButton.Image = global::RaldeRa.Properties.Resources.queding1;
                for (int j = 0; j < SelectionGrid.Rows.Count; j++)
                {
                    DataGridViewCheckBoxCell cell1 = (DataGridViewCheckBoxCell)SelectionGrid.Rows[j].Cells["ed_cf_is_sel"];
                    cell1.Value = false;
                }
            }
            else
            {
                this.SelectAllButton.Image = global::RaldeRa.Properties.Resources.fanxuan;
                // The image is replaced before the tag is set, so the marker sits on the image now
                // shown and is found on the next click.
                this.SelectAllButton.Image.Tag = "true";
                for (int j = 0; j < SelectionGrid.Rows.Count; j++)
                {
                    DataGridViewCheckBoxCell cell1 = (DataGridViewCheckBoxCell)SelectionGrid.Rows[j].Cells["ed_cf_is_sel"];
                    cell1.Value = true;
                }
            }
        }
        private void RefreshTodayGrid()
        {
            // Flag "new" takes LoadGridData's default branch and makes the level column a star
            // image instead of text.
            SeeService.condition = " and cf_seeids in () ";
            LoadGridData(TodayGrid, SeeService.condition, "new");
        }
        //切换到今天新增客户视图
        private void RefreshRecentGrid()
        {
            // Matches rows whose cf_addtime, formatted as yyyy-MM-dd, equals today's local date.
            // Flag "new_cf" gives a text level column filled by FormatRowLabels.
            SeeService.condition = string.Format("  and date_format( cf_addtime , '%Y-%m-%d') =  '{0}' ", DateTime.Now.ToString("yyyy-MM-dd"));
            LoadGridData(RecentGrid, SeeService.condition, "new_cf");
        }
        #endregion

        #region 方法     

        //初始化数据加载
        private void LoadGridData(DataGridView dg, string condition, string flag)
        {

            // Columns are cleared and auto-generation is turned off, so only the columns added
            // below appear. The grid is unbound before the new source is assigned.
            dg.Columns.Clear();
            dg.AutoGenerateColumns = false;
            dg.DataSource = null;
            switch (flag)
            {
                // Only "notice" queries today's reminders for the current user. Every other flag
                // takes the default branch.
                case "notice"://日提醒
                    NoticeService ntse = new NoticeService();
                    dg.DataSource = ntse.GetNotice_TodaySee(condition, FunctionParam.UserName, DateTime.Now.ToString("yyyy-MM-dd"), "100");
                    ntse = null;
                    break;
                default:
                    CFService gcfl = new CFService();
                    // The range runs from 'yyyy-MM-dd' to 'yyyy-MM-dd 23:59:59' for today and is
                    // built here, not from the condition argument.
                    dg.DataSource = gcfl.GetCFList("-1", string.Format(" and date_format( cf_addtime , '%Y-%m-%d') BETWEEN  '{0}' AND  '{1}' ", DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59"));
                    gcfl = null;
                    break;
            }
            WinControl.SetDataGridViewStyle_(dg);
            dg.ColumnHeadersVisible = false;

            WinControl.AddImageColumn("dtgNotice_col_seeimg", dg, "", "", global::RaldeRa.Properties.Resources.seel, 25, true, true);
            WinControl.AddImageColumn("dtgNotice_col_seeimg_b", dg, "", "", global::RaldeRa.Properties.Resources.markseed, 25, true, true);

            // FormatRowLabels checks this column's type to decide whether to write a text label
            // into it.
            if (flag.Equals("new"))
            {
                WinControl.AddImageColumn("dtgNotice_col_level", dg, "", "", global::RaldeRa.Properties.Resources.star_num, 35, true);
            }
            else
            {
                WinControl.AddTextBoxColumn("dtgNotice_col_level", dg, "Customer_HeadRow8", "", 67, true, DataGridViewAutoSizeColumnMode.NotSet);
            }
            // FormatRowLabels finds the level, star, org, role, image and cname cells by these
            // exact names, so a rename here must be matched there.
            WinControl.AddTextBoxColumn("dtgNotice_col_cf_ids", dg, "dtgNotice_col_cf_ids", "", 0, false, DataGridViewAutoSizeColumnMode.NotSet);
            WinControl.AddTextBoxColumn("dtgNotice_col_cname", dg, "dtgNotice_col_cname", "", 100, true, DataGridViewAutoSizeColumnMode.Fill, System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);
            WinControl.AddTextBoxColumn("dtgNotice_col_phone", dg, "dtgNotice_col_phone", "", 100, false, DataGridViewAutoSizeColumnMode.NotSet, System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);
            WinControl.AddTextBoxColumn("dtgNotice_col_mobile", dg, "dtgNotice_col_mobile", "", 100, false, DataGridViewAutoSizeColumnMode.NotSet, System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);
            WinControl.AddTextBoxColumn("dtgNotice_col_star", dg, "dtgNotice_col_star", "", 0, false);
            WinControl.AddTextBoxColumn("dtgNotice_col_cf_orgname", dg, "dtgNotice_col_cf_orgname", "", 0, false);
            WinControl.AddTextBoxColumn("dtgNotice_col_cf_role", dg, "dtgNotice_col_cf_role", "", 0, false);

            WinControl.SetDataGridViewColumnSortMode(dg);
            // Must run after every column above is added, because it addresses cells by name.
            FormatRowLabels(dg);
        }
        //更新列显示的内容
        private void FormatRowLabels(DataGridView dgS)
        {
            // A null grid or one without rows is left unchanged.
            if (dgS != null && dgS.RowCount > 0)
            {
                for (int iRowIndex = 0; iRowIndex < dgS.RowCount; iRowIndex++)
                {
                    string cf_zcyear = (dgS.Rows[iRowIndex].Cells["dtgNotice_col_cf_role"]).Value.ToString();
                    string cf_orgid = (dgS.Rows[iRowIndex].Cells["dtgNotice_col_cf_orgname"]).Value.ToString();
                    string qq = (dgS.Rows[iRowIndex].Cells["dtgNotice_col_star"]).Value.ToString();
                    // Empty parts add no separator. Role "A", org "B" and an empty star value give
                    // "A B". The "new" view's level column holds the star image, not text.
                    if (!(dgS.Columns["dtgNotice_col_level"] is DataGridViewImageColumn))
                    {
                        dgS.Rows[iRowIndex].Cells["dtgNotice_col_level"].Value =
                              String.Format("{0}{1}{2}", cf_zcyear, cf_orgid.Length > 0 ? " " + cf_orgid : cf_orgid, qq.Length > 0 ? " " + qq : qq);
                    }
                    // An empty org value switches the first image cell to frame, and an empty star
                    // value switches the second to xkong. Otherwise the cells keep what
                    // LoadGridData set up.
                    if (cf_orgid.Length <= 0)
                    {
                        dgS.Rows[iRowIndex].Cells["dtgNotice_col_seeimg"].Value = global::RaldeRa.Properties.Resources.frame;
                    }
                    if (qq.Length <= 0)
                    {
                        dgS.Rows[iRowIndex].Cells["dtgNotice_col_seeimg_b"].Value = global::RaldeRa.Properties.Resources.xkong;
                    }
                    // Only a grid whose Name is dtgToday has its cname text shortened to a time
                    // label.
                    if (dgS.Name.Equals("dtgToday"))
                    {
                        string sDate = dgS.Rows[iRowIndex].Cells["dtgNotice_col_cname"].Value.ToString();
                        if (sDate.Length > 0)
                        {
                            // Keeps the text from the last space, space included, then its first
                            // six characters plus 分, so "X 09:30:00" becomes " 09:30分".
                            int iFind = sDate.LastIndexOf(' ');
                            sDate = sDate.Substring(iFind);
                            sDate = sDate.Substring(0, 6) + "分";
                            dgS.Rows[iRowIndex].Cells["dtgNotice_col_cname"].Value = sDate;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
