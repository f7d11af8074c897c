/*
 * Event handlers for a compact customer-list window. Opening a customer from any grid writes its
 * id to static fields on several services and then shows a modal detail form; after that form
 * returns OK, the matching grid is reloaded. Right-clicking a cell records the grid, row and
 * column so the copy menu item can act on them later. A one-shot timer sets status icons on the
 * selected tab's grid. Other handlers keep the window in size and position limits, and on exit may
 * save a backup for Access databases before the application ends.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Configuration;
using RaldeRa.Properties;
using FlatTabControl;
using Com.KHSYS.AppCode.Customer;
using Com.KHSYS.Forms.Customer;
using Com.KHSYS.AppCode.Salerecord;
using Com.KHSYS.AppCode.NewSys;
using GPZ.TService.AppCode.DAO;
using GPZ.AppCommons;
using GPZ.AppCommons.Common;
using GPZ.AppDefine.AppCode;
using SalerecordService = Com.KHSYS.AppCode.Salerecord.SalerecordService;
using WinControl = GPZ.AppCommons.Common.WinControl;
namespace RaldeRa.Forms
{
    public partial class MainMinForm : Form
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnBrowserDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {

                // The ad browser is shown only when its loaded page title contains "dsafe"
                // (case-insensitive) and the IsShowGG flag is false; the banner panel then grows
                // to 50 pixels to make room for it.
                String title = browser.Document.Title;
                if (title.ToLower().Contains("dsafe"))
                {
                    if (!GPZ.AppCommons.Rule.FormDemo.IsShowGG)
                    {
                        browser.Visible = true;
                        bannerPanel.Height = 50;
                    }
                }
        }

        //当表格中有焦点时，回车起到搜索作用
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnEnterKeyPressed(object sender, KeyPressEventArgs e)
        {
                // '\r' is the character the Enter key sends, so only Enter triggers the same
                // search as the search button.
                if (e.KeyChar == '\r')
                {
                    BuildSearchQuery(sender, e);
                }
        }

        //右键显示菜单
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRightClickShowMenu(object sender, MouseEventArgs e)
        {
                if (e.Button == MouseButtons.Right)
                {
                    this.formContextMenu.Visible = true;
                    this.formContextMenu.Show(Control.MousePosition);
                }
        }






        //退出应用菜单项
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnMainFormClosing(object sender, EventArgs e)
        {
            // The shared close flag is set first, so it is already true while the backup runs and
            // while the application exits.
            MainForm.isClose = true;
            // A backup is made only when the database is Access, the "backup" app setting is
            // "true", and ExecuteData.isExecute is set. Application.Exit runs in every case.
            if (ExecuteData.database.ToLower().Trim().Equals("access"))
            {
                string sf = ConfigurationSettings.AppSettings["backup"].Trim().ToLower();
                if (sf.Equals("true")&&ExecuteData.isExecute)
                {
                    GPZ.AppCommons.Common.QCommon.SaveUSBXml();
                    // If the backup step produced an error log in the application folder, it is
                    // opened for the user before exit.
                    string path_out = FunctionParam.AppPath + "\\errorBackup.log.txt";
                    if (File.Exists(path_out))
                    {
                        QCommon.openFile(path_out);
                    }
                }
            }
            Application.Exit();
        }

        //显示程序
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnShowRequested(object sender, EventArgs e)
        {
                this.Show();

        }


        /// <summary>
        /// 查看客户详细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnGridCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
                // A header-row double-click gives RowIndex -1 and is ignored.
                if (e.RowIndex < 0) return;
                DataGridView dvg = (DataGridView)sender;
                CFService cf_service = new CFService();
                string seeid = ((DataRowView)dvg.Rows[e.RowIndex].DataBoundItem).Row["seeid"].ToString();
                // Doubling each quote keeps the id inside the SQL literal; for example, ab'c
                // becomes ab''c.
                DataTable cf_dt = cf_service.GetData("tid", "客户表", string.Format(" seeid='{0}'", seeid.Replace("'", "''")));
                // The row is opened only if the id still exists in the customer table; otherwise
                // nothing happens.
                if (cf_dt != null && cf_dt.Rows.Count > 0)
                {
                    string upid = seeid;
                    // The same id goes to four services' static fields, along with the tid and
                    // customer name. All of them are set before ShowDialog, so they hold this
                    // row's values while the dialog is open.
                    CFService.cf_seeid = upid;
                    SalerecordService.seeid = upid;
                    DefineService.kh_seeid = upid;
                    NewService.seeid = upid;
                    CFService.cf_tid = cf_dt.Rows[0]["tid"].ToString();
                    NewService.mainName = cf_dt.Rows[0]["客户名称"].ToString();
                    FormShow myform = new FormShow();
                    FormShow.act = "查看";
                    if (myform.ShowDialog() == DialogResult.OK)
                    {
                        // Only the today grid (DgvCusInfo) refreshes the today list; every other grid refreshes
                        // the recent list.
                        if (dvg.Name.Equals("DgvCusInfo"))
                        {
                            RefreshTodayGrid();
                        }
                        else
                        {
                            RefreshRecentGrid();
                        }
                    }
                    // The dialog is disposed only on this path, after its result has been checked.
                    myform.Dispose();
                }
                cf_service = null;
        }
        //右键菜单
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCopyCellClick(object sender, EventArgs e)
        {
            // activeGrid, pageIndex and selectedColumnIndex come from the last right-click in
            // OnGridCellMouseDown, so copying works on that cell. With no earlier click, it does
            // nothing.
            if (activeGrid == null) return;
            this.cellContextMenu.Visible = false;
            WinControl.CopyToClipboard(activeGrid, pageIndex, selectedColumnIndex, helpToolTip);
        }




        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnGridCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The grid is stored on every mouse button press. Row, column and menu are updated
            // only for a right-click on a data cell, so a header click (index -1) keeps the
            // previous cell.
            activeGrid = (DataGridView)sender;
            if (activeGrid == null) return;
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && e.Button == MouseButtons.Right)
            {
                DataGridViewColumn dgc = activeGrid.Columns[e.ColumnIndex];
                string ColumnName = dgc.Name;//获得该列的dataName，用于取得选中项的名称
                string Name = Convert.ToString(activeGrid.Rows[e.RowIndex].Cells[ColumnName].Value);//获取该值，也即该节点名称
                this.pageIndex = e.RowIndex;
                this.selectedColumnIndex = e.ColumnIndex;
                this.cellContextMenu.Visible = true;
                this.cellContextMenu.Show(Control.MousePosition);
            }
        }
        //自定义条件查询客户菜单项
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnGradeSearchClick(object sender, EventArgs e)
        {
            FormGradeSearch myForm = new FormGradeSearch();
            if (myForm.ShowDialog() == DialogResult.OK)//查询
            {
                // An empty condition from the dialog leaves the current list as it is. A non-empty
                // one is stored in currentCondition and used to reload the customers.
                if (CFService.condition.Length > 0)
                {
                    this.currentCondition = CFService.condition;
                    LoadCustomers(this.currentCondition);
                }
            }
            myForm.Dispose();
        }

        //访问官网菜单项
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCopyrightClick(object sender, EventArgs e)
        {
            QCommon.openUrl(string.Format("http://www.product-site.example//?copyright={0}", QCommon.GetCopyright()));
        }

        //定时器
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRefreshTimerTick(object sender, EventArgs e)
        {
                // The timer turns itself off before doing any work, so each Enabled=true gives
                // exactly one pass.
                this.refreshTimer.Enabled = false;

                DataGridView dataGridView = null;
                if (this.mainTabs.SelectedTab != null)
                {
                    // The grid is chosen by tab name. Any other tab leaves dataGridView null, and
                    // nothing is changed.
                    if (this.mainTabs.SelectedTab.Name.Equals("tabPage1"))
                    {
                        dataGridView = this.TodayGrid;
                    }
                    else if (this.mainTabs.SelectedTab.Name.Equals("tabPage2"))
                    {
                        dataGridView = this.RecentGrid;
                    }
                    else if (this.mainTabs.SelectedTab.Name.Equals("tabPage3"))
                    {
                        dataGridView = this.SelectionGrid;
                    }
                    if (dataGridView != null && dataGridView.Rows.Count > 0)
                    {
                        for (int i = 0; i < dataGridView.RowCount; i++)
                        {
                            String name = dataGridView.Rows[i].Cells["成效状态"].Value.ToString();
                            // Each row's 成效状态 text decides its icons: a status without 恶意 gets the
                            // star image, and a status without 员留 gets the cw image.
                            if (!name.Contains("恶意"))
                            {
                                dataGridView.Rows[i].Cells["成效状态标识"].Value = Resources.星号2;

                            }

                            if (!name.Contains("员留"))
                            {
                                dataGridView.Rows[i].Cells["客户去留标识"].Value = Resources.cw;
                            }

                        }

                    }
                }
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnWebReportClick(object sender, EventArgs e)
        {
                FormWebReport myForm = new FormWebReport();                
                myForm.Show();
        }




        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnAutoHideTop(object sender, EventArgs e)
        {

                // A window dragged to or past the screen top is pulled up so only AutoHideMargin
                // pixels show. For example, with Height 600 and a margin of 5, Top becomes -595.
                if (this.Top <= 0)
                {
                    this.Top = -this.Height + AutoHideMargin;
                }

        }





        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnKeepTopVisible(object sender, EventArgs e)
        {
                // The opposite step: a window hidden at the top is brought back to Top 1, fully in
                // view.
                if (this.Top <= 0)
                {
                    this.Top = 1;
                }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnBoundsClamp(object sender, EventArgs e)
        {
            // Width is kept within 288–700 and height has a minimum of 600 with no maximum. For
            // example, a width of 800 becomes 700, a width of 200 becomes 288, and a height of 500
            // becomes 600.
            if (this.Width >= 700)
            {
                this.Width = 700;
            }
            else if (this.Width <= 288)
            {
                this.Width = 288;
            }
            if (this.Height <= 600)
            {
                this.Height = 600;
            }
        }



        //进入QQ授权
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnAuthorDialogClick(object sender, EventArgs e)
        {
                GPZ.AppCommons.Rule.FormQQAuthor qqAuthor = new GPZ.AppCommons.Rule.FormQQAuthor();
                qqAuthor.ShowDialog();
                // The notice message is rebuilt after the dialog closes, so it shows any change
                // made in the dialog, and only then is the dialog disposed.
                BuildNoticeMessage();
                qqAuthor.Dispose();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSearchRequested(object sender, EventArgs e)
        {
            BuildSearchQuery(sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnStatusRefresh(object sender, EventArgs e)
        {
            // Copies the static message text from FormTrecord into the status label on each call.
            this.messageLabel.Text = FormTrecord.staticShowMsg;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's components container only during an explicit dispose, not
            // during finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


    }
}
