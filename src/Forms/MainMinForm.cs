/*
 * Runs a narrow borderless main window pinned to the top-right of the primary screen, drawing its
 * own title bar and letting the user resize it from its edges and drag it from any point. On load
 * it fills in the notice text, the user panel, the search categories and the customer tab list, in
 * that order. It then decides whether to start the popup timer. The tab list and category data are
 * shared with other forms through static members: FunctionParam.cusTabShow and ShowOrHide,
 * UCCustomer.table_items, UCCHomePage.mainminfrm and MainForm.isClose. LoadUserInfo must run
 * before any code that reads cusTabShow, because BuildCustomTabList is what rebuilds it. The
 * search bar shows a date range, a value list or a single keyword box, depending on the category
 * chosen.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Timers;
using System.Drawing;
using System.Runtime.InteropServices;
using RaldeRa.AppCode.SysParam;
using GPZ.AppCommons.Common;
using System.Data;
using Com.KHSYS.AppCode.Customer;
using System.IO;
using System.Configuration;
using Com.KHSYS.Forms.Customer;
using GPZ.TService.AppCode.DAO;
using GPZ.AppCommons;

namespace RaldeRa.Forms
{
    public partial class MainMinForm : Form
    {
        /// <summary>
        /// Holds 10, which is returned as the hit-test result for the left border in WndProc; the
        /// other Hit constants use the standard WM_NCHITTEST border codes 11 to 17.
        /// </summary>
        private const int AutoHideMargin = 10;
        private const int HitRight = 11;
        private const int HitTop = 12;
        private const int HitTopLeft = 13;
        private const int HitTopRight = 14;
        private const int HitBottom = 15;
        private const int HitBottomLeft = 16;
        private const int HitBottomRight = 17;

        //窗口拖动定位的常量
        public const int WM_SYSCOMMAND = 0x0112;//Windows消息
        /// <summary>
        /// SC_MOVE combined with HTCAPTION (0xF010 + 2 = 0xF012) is the command that
        /// MainFormMouseDown sends to start a system move.
        /// </summary>
        public const int SC_MOVE = 0xF010;	//移动窗体的消息
        public const int HTCAPTION = 0x0002;	//标题栏的消息

        private ToolTip helpToolTip;
        private NotifyIcon trayIcon;
        private System.Windows.Forms.Timer hideTimer;
        private ContextMenuStrip formContextMenu;
        private ToolStripMenuItem trayOpenItem;
        private ToolStripMenuItem trayExitItem;
        private ContextMenuStrip cellContextMenu;
        private ToolStripMenuItem tabCloseItem;
        private System.Windows.Forms.Timer refreshTimer;
        private Panel titleBarPanel;
        private Label appTitleLabel;
        private Panel closeButtonPanel;
        private Label closeIdleLabel;
        private Label minIdleLabel;
        private Label closeHoverLabel;
        private Label closeLabel;
        private Label minLabel;
        private Label minHoverLabel;
        private Label restoreLabel;
        private Panel contentPanel;
        private FlatTabControl.FlatTabControl mainTabs;
        private TabPage gridTabPage;
        private DataGridView TodayGrid;
        private TabPage detailTabPage;
        private Panel detailPanel;
        private DataGridView SelectionGrid;
        private BindingNavigator gridNavigator;
        private ToolStripButton navDeleteButton;
        private ToolStripButton navSaveButton;
        private ToolStripButton lastPageButton;
        private ToolStripLabel navPositionLabel;
        private ToolStripButton SelectAllButton;
        private TabPage inputTabPage;
        private TextBox inputTextBox;
        private TabPage noteTabPage;
        private TextBox configTextBox;
        private TabPage reportTabPage;
        private DataGridView RecentGrid;
        private Panel footerPanel;
        private BindingNavigator footerNavigator;
        private ToolStripDropDownButton columnsDropDown;
        private ToolStripMenuItem EmailMenu;
        private ToolStripMenuItem CustomerMenu;
        private ToolStripMenuItem ReportMenu;
        private ToolStripMenuItem SupplierMenu;
        private ToolStripMenuItem PartMenu;
        private ToolStripMenuItem SmsMenu;
        private ToolStripSeparator columnsSeparatorOne;
        private ToolStripMenuItem exportCsvItem;
        private ToolStripMenuItem ParamsMenu;
        private ToolStripMenuItem SystemMenu;
        private ToolStripSeparator exportSeparator;
        private ToolStripMenuItem helpAboutItem;
        private ToolStripMenuItem MyAccountMenu;
        private ToolStripMenuItem UserMenu;
        private ToolStripMenuItem RoleMenu;
        private ToolStripMenuItem helpLicenseItem;
        private ToolStripButton toolFirstButton;
        private ToolStripButton toolPrevButton;
        private ToolStripButton toolNextButton;
        private ToolStripButton toolLastButton;
        private ToolStripButton toolFindButton;
        private ToolStripButton toolCopyButton;
        private ToolStripButton toolPasteButton;
        private ToolStripButton toolUndoButton;
        private ToolStripButton toolRedoButton;
        private ToolStripButton toolHelpButton;
        private Panel searchPanel;
        private BindingNavigator searchNavigator;
        private ToolStripComboBox categoryCombo;
        private ToolStripLabel categoryLabel;
        private ToolStripComboBox searchCategoryCombo;
        private ToolStripTextBox SearchBox;
        private ToolStripLabel dateSeparatorLabel;
        private ToolStripTextBox endDateBox;
        private ToolStripTextBox keywordBox;
        private ToolStripButton searchButton;
        private Panel statusPanel;
        private Panel sidePanel;
        private Panel avatarPanel;
        private Label userInfoLabel;
        private Label userNameLabel;
        private Label roleLabel;
        private Label dateLabel;
        private Panel bottomPanel;
        private Panel bannerPanel;
        private WebBrowser browser;
        private Panel loadingPanel;
        private Label messageLabel;
        private System.Windows.Forms.Timer popupTimer;
        private Label noticeLabel;

        /// <summary>
        /// ReleaseCapture and SendMessage are used together to hand a mouse press over to the
        /// system move loop.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        [DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        /// <summary>
        /// Custom message handling that gives the borderless form resizable edges and lets it be
        /// dragged from its client area.
        /// </summary>
        protected override void WndProc(ref Message m)
        {

            switch (m.Msg)
            {
                // 0x0084 is WM_NCHITTEST; base handling runs first, so points away from the edges
                // keep the default result.
                case 0x0084:
                    base.WndProc(ref m);
                    // LParam packs the screen point: low 16 bits are X, the next 16 are Y, each
                    // signed. It is turned into client coordinates before the edge tests.
                    Point vPoint = new Point((short)((int)m.LParam & 0xFFFF),
                        (short)((int)m.LParam >> 16 & 0xFFFF));
                    // Worked example with ClientSize 290x400: the point (288, 200) has X >= 285
                    // and Y between 5 and 395, so the result is HitRight (11). The point (2, 398)
                    // falls in the left column and bottom row, so the result is 16, the
                    // bottom-left code.
                    vPoint = PointToClient(vPoint);
                    // The edge band is 5 pixels wide on every side; the left column is tested
                    // first, then the right column, then the top and bottom of the middle.
                    if (vPoint.X <= 5)
                    {
                        // A left-edge point between the corners gets AutoHideMargin (10) as its
                        // hit code, the left-border value.
                        if (vPoint.Y <= 5)
                            m.Result = (IntPtr)HitTopLeft;
                        else if (vPoint.Y >= ClientSize.Height - 5)
                            m.Result = (IntPtr)16;
                        else
                            m.Result = (IntPtr)AutoHideMargin;
                    }
                    else if (vPoint.X >= ClientSize.Width - 5)
                    {
                        if (vPoint.Y <= 5)
                            m.Result = (IntPtr)HitTopRight;
                        else if (vPoint.Y >= ClientSize.Height - 5)
                            m.Result = (IntPtr)HitBottomRight;
                        else
                            m.Result = (IntPtr)HitRight;
                    }
                    else
                    {
                        // A middle point that is not near the top or bottom edge keeps whatever
                        // the base handler returned.
                        if (vPoint.Y <= 5)
                            m.Result = (IntPtr)HitTop;
                        else if (vPoint.Y >= ClientSize.Height - 5)
                            m.Result = (IntPtr)HitBottom;
                    }
                    break;
                // 0x0201 is WM_LBUTTONDOWN. It is rewritten as WM_NCLBUTTONDOWN (0x00A1) on the
                // caption, so a press anywhere in the client area starts a window drag.
                case 0x0201:
                    m.Msg = 0x00A1;
                    // The caption hit code travels in WParam; LParam is cleared.
                    m.LParam = IntPtr.Zero;
                    m.WParam = new IntPtr(HTCAPTION);
                    base.WndProc(ref m);
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        /// <summary>
        /// Both strings start with embedded defaults; LoadSearchValues overwrites searchMode each
        /// time a category is applied.
        /// </summary>
        private string currentCondition = StringTable.ProcessMemoryHelper.LoadEmbeddedString(11812);
        private string searchMode = StringTable.ProcessMemoryHelper.LoadEmbeddedString(11822);
        bool closingToTray = false;
        private int pageIndex = 0;
        private int selectedColumnIndex = 0;
        private DataGridView activeGrid = null;
        /// <summary>
        /// Designer container for components created in InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public MainMinForm()
        {
            InitializeComponent();
            this.Text = GPZ.AppCommons.FunctionParam.SoftName;
            // Publishes this instance through a static field so the home page control can reach
            // this form.
            UCCHomePage.mainminfrm = this;
            browser.Visible = false;
        }

        /// <summary>
        /// Exits the whole application after a Yes/No confirmation; choosing No leaves everything
        /// unchanged.
        /// </summary>
        protected void LblCloseClick(object sender, EventArgs e)
        {
            if (DialogResult.Yes == MessageBox.Show(StringTable.ProcessMemoryHelper.LoadEmbeddedString(11828), GPZ.AppCommons.FunctionParam.SoftName, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                // The static flag is raised before Application.Exit so other forms can tell that
                // the exit was requested on purpose.
                MainForm.isClose = true;
                // The extra shutdown step runs only for one database type and only when an app
                // setting matches and ExecuteData.isExecute is true. In that case the USB XML is
                // saved and a file under AppPath is opened if it exists.
                if (GPZ.TService.AppCode.DAO.ExecuteData.database.ToLower().Trim().Equals(StringTable.ProcessMemoryHelper.LoadEmbeddedString(11854)))
                {
                    string isOrDer = ConfigurationSettings.AppSettings[StringTable.ProcessMemoryHelper.LoadEmbeddedString(11880)].Trim().ToLower();
                    if(isOrDer.Equals(StringTable.ProcessMemoryHelper.LoadEmbeddedString(11908))&&ExecuteData.isExecute)
                    {
                        QCommon.SaveUSBXml();
                        string path = GPZ.AppCommons.FunctionParam.AppPath + StringTable.ProcessMemoryHelper.LoadEmbeddedString(11918);
                        if (System.IO.File.Exists(path))
                        {
                            QCommon.openFile(path);
                        }
                    }
                }
              
                Application.Exit();
            }
        }
       
        

        protected void LblCloseMouseMove(object sender, MouseEventArgs e)
        {
            // The hover image is copied from a separate label that acts as an image store; the
            // handler for the mouse leaving restores the idle image the same way.
            this.closeLabel.Image = this.closeHoverLabel.Image;
        }

        protected void LblCloseMouseLeave(object sender, EventArgs e)
        {
            this.closeLabel.Image = this.closeIdleLabel.Image;
        }

        protected void LblMinMouseMove(object sender, MouseEventArgs e)
        {
            this.minLabel.Image = this.minHoverLabel.Image;
        }

        protected void LblMinMouseLeave(object sender, EventArgs e)
        {
            this.minLabel.Image = this.minIdleLabel.Image;
        }

        /// <summary>
        /// Closes this form.
        /// </summary>
        protected void LblMinClick(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Sizes the window to 290 pixels wide, places its right edge on the working area's right
        /// edge, and places it one pixel below the top.
        /// </summary>
        private void MainMinFormLoad(object sender, EventArgs e)
        {
            this.Width = 290;
            this.Left = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - this.Width;
            this.Top = 1;
            this.noticeLabel.Text = BuildNoticeMessage();
            this.appTitleLabel.Text = GPZ.AppCommons.FunctionParam.SoftName;
            // Must come before the cusTabShow test below, because BuildCustomTabList inside it
            // rebuilds cusTabShow from the database.
            LoadUserInfo();//加载个人信息
            ApplyMenuPermissions();
            RefreshTodayGrid();
            ((TabControl)mainTabs).SelectedTab.BackColor = System.Drawing.Color.SkyBlue;
            if (GPZ.AppCommons.FunctionParam.cusTabShow.Contains(StringTable.ProcessMemoryHelper.LoadEmbeddedString(11946)))
            {
                // The record form is created only when its static message is empty; the popup
                // timer is started either way once the tab marker is present.
                if (FormTrecord.staticShowMsg.Length <= 0)
                {
                    FormTrecord trecord = new FormTrecord();
                    trecord.Show();
                }
                popupTimer.Enabled = true;
                // Sets the interval to 1000 ms, so the timer ticks once a second.
                popupTimer.Interval = 1000;
            }
            LoadHomePage();
        }

        /// <summary>
        /// Drags the window on mouse down. The mouse capture held by the clicked control is
        /// released first, then WM_SYSCOMMAND with 0xF012 (SC_MOVE plus HTCAPTION) starts the
        /// system move loop.
        /// </summary>
        protected void MainFormMouseDown(object sender, MouseEventArgs e)
        {
            ReleaseCapture();//释放鼠标捕获
            SendMessage(this.Handle, 0x0112, 0xF012, 0);
        }

        /// <summary>
        /// Fills the user panel: an optional avatar image, the nickname, and the group and role
        /// text. It then reloads the search categories and the customer tab list.
        /// </summary>
        private void LoadUserInfo()
        {
            //获取头像图片
            string urlpath = string.Format(StringTable.ProcessMemoryHelper.LoadEmbeddedString(11976), GPZ.AppCommons.FunctionParam.AppPath);
            // The avatar path is an embedded template formatted with AppPath; a missing file
            // leaves the panel's current background.
            if (System.IO.File.Exists(urlpath))
            {
                this.avatarPanel.BackgroundImage = new Bitmap(urlpath);
            }
            this.userNameLabel.Text = GPZ.AppCommons.FunctionParam.userEntity.Nick;
            this.userInfoLabel.Text = string.Format(StringTable.ProcessMemoryHelper.LoadEmbeddedString(12018), GPZ.AppCommons.Common.QDBCommon.GetGroupFullName(GPZ.AppCommons.FunctionParam.userEntity.UserGroup), GPZ.AppCommons.FunctionParam.userEntity.UserRoleText);

            //加载客服类别设置
            LoadCategories();
            // Runs after LoadCategories and must run before MainMinFormLoad checks cusTabShow.
            BuildCustomTabList();
        }

        /// <summary>
        /// Returns the notice text and hides the notice label while doing so. The text is empty
        /// unless the first row's count value is below 7: a value of 3 gives the formatted message
        /// with 3, while 7 or more gives an empty string.
        /// </summary>
        private string BuildNoticeMessage()
        {
            this.noticeLabel.Visible = false;
            string message = string.Empty;

            //加载系统通知
            CFService cfservice = new CFService();
            DataTable dt = cfservice.GetTable(StringTable.ProcessMemoryHelper.LoadEmbeddedString(12038));
            string opnumber = StringTable.ProcessMemoryHelper.LoadEmbeddedString(12188);
            // With no table or no rows, the result stays empty and no number is parsed.
            if (dt != null && dt.Rows.Count > 0)
            {
                opnumber = dt.Rows[0][StringTable.ProcessMemoryHelper.LoadEmbeddedString(12194)].ToString();
                // int.Parse throws FormatException if the column value is not an integer.
                if (int.Parse(opnumber) < 7)
                {
                    message = string.Format(StringTable.ProcessMemoryHelper.LoadEmbeddedString(12218), opnumber);  
                }
            }

            return message;
        }


        /// <summary>
        /// Binds the category combo to a table and primes the search inputs for the first category.
        /// </summary>
        private void LoadCategories()
        {
            // The handler is detached first because assigning DataSource raises
            // SelectedIndexChanged. Reattaching at the end keeps exactly one subscription even
            // when this method is called again.
            this.categoryCombo.ComboBox.SelectedIndexChanged -= new System.EventHandler(OnSearchTypeSelected);//注销加载数据
            CFService cfservice = new CFService();
            DataTable dt = cfservice.GetTable(StringTable.ProcessMemoryHelper.LoadEmbeddedString(12230));
            this.categoryCombo.ComboBox.DataSource = dt;
            categoryCombo.ComboBox.DisplayMember = StringTable.ProcessMemoryHelper.LoadEmbeddedString(12800);
            categoryCombo.ComboBox.ValueMember = StringTable.ProcessMemoryHelper.LoadEmbeddedString(12824);
            // The first row's value is applied directly, since the selection event is not attached
            // while binding.
            if (dt != null && dt.Rows.Count > 0)
            {
                LoadSearchValues(dt.Rows[0][StringTable.ProcessMemoryHelper.LoadEmbeddedString(12844)].ToString());
            }
            this.categoryCombo.ComboBox.SelectedIndexChanged += new System.EventHandler(OnSearchTypeSelected);//重新加载数据
        }

        /// <summary>
        /// Rebuilds the shared customer tab list and the column list that UCCustomer reads from
        /// table_items.
        /// </summary>
        private void BuildCustomTabList()
        {
            WNService service = new WNService();
            DataTable dt = service.Search_WNGroup();
            if (dt != null && dt.Rows.Count > 0)
            {
                StringBuilder tssstr = new StringBuilder();
                // Rows are walked from last to first, so the rows A, B, C produce "C", separator,
                // "B", separator, "A". The separator is added only before the second and later
                // items.
                for (int i = dt.Rows.Count - 1; i >= 0; i--)
                {
                    string str = dt.Rows[i][StringTable.ProcessMemoryHelper.LoadEmbeddedString(12868)].ToString();
                    if (tssstr.Length > 0)
                    {
                        tssstr.Append(StringTable.ProcessMemoryHelper.LoadEmbeddedString(12892) + str);
                    }
                    else
                    {
                        tssstr.Append(str);
                    }
                }
                // The joined list is written to both cusTabShow and ShowOrHide. When the query
                // returns no rows, both keep their previous values.
                GPZ.AppCommons.FunctionParam.cusTabShow = GPZ.AppCommons.FunctionParam.ShowOrHide = tssstr.ToString();
                dt.Dispose();
            }
            // Starts from a base column string; each of the ten checks below appends a fixed
            // fragment when cusTabShow contains the matching marker.
            string strString = StringTable.ProcessMemoryHelper.LoadEmbeddedString(12898);
            if (GPZ.AppCommons.FunctionParam.cusTabShow.Contains(StringTable.ProcessMemoryHelper.LoadEmbeddedString(12916)))
            {
                strString += StringTable.ProcessMemoryHelper.LoadEmbeddedString(12950);
            }
            if (GPZ.AppCommons.FunctionParam.cusTabShow.Contains(StringTable.ProcessMemoryHelper.LoadEmbeddedString(12986)))
            {
                strString += StringTable.ProcessMemoryHelper.LoadEmbeddedString(13012);
            }
            if (GPZ.AppCommons.FunctionParam.cusTabShow.Contains(StringTable.ProcessMemoryHelper.LoadEmbeddedString(13040)))
            {
                strString += StringTable.ProcessMemoryHelper.LoadEmbeddedString(13076);
            }
            if (GPZ.AppCommons.FunctionParam.cusTabShow.Contains(StringTable.ProcessMemoryHelper.LoadEmbeddedString(13114)))
            {
                strString += StringTable.ProcessMemoryHelper.LoadEmbeddedString(13144);
            }
            if (GPZ.AppCommons.FunctionParam.cusTabShow.Contains(StringTable.ProcessMemoryHelper.LoadEmbeddedString(13176)))
            {
                strString += StringTable.ProcessMemoryHelper.LoadEmbeddedString(13200);
            }
            if (GPZ.AppCommons.FunctionParam.cusTabShow.Contains(StringTable.ProcessMemoryHelper.LoadEmbeddedString(13226)))
            {
                strString += StringTable.ProcessMemoryHelper.LoadEmbeddedString(13246); 
            }
            if (GPZ.AppCommons.FunctionParam.cusTabShow.Contains(StringTable.ProcessMemoryHelper.LoadEmbeddedString(13268)))
            {
                strString += StringTable.ProcessMemoryHelper.LoadEmbeddedString(13302); 
            }
            if (GPZ.AppCommons.FunctionParam.cusTabShow.Contains(StringTable.ProcessMemoryHelper.LoadEmbeddedString(13338)))
            {
                strString += StringTable.ProcessMemoryHelper.LoadEmbeddedString(13362);
            }
            if (GPZ.AppCommons.FunctionParam.cusTabShow.Contains(StringTable.ProcessMemoryHelper.LoadEmbeddedString(13388)))
            {
                strString += StringTable.ProcessMemoryHelper.LoadEmbeddedString(13412);
            }
            if (GPZ.AppCommons.FunctionParam.cusTabShow.Contains(StringTable.ProcessMemoryHelper.LoadEmbeddedString(13438)))
            {
                strString += StringTable.ProcessMemoryHelper.LoadEmbeddedString(13462);
            }

            // Each comma-separated tab name is added to the result with a separator. This happens
            // when the name contains the marker, or else when the fixed name list contains it. An
            // empty element passes the second test, because every string contains the empty
            // string.
            string[] strs = GPZ.AppCommons.FunctionParam.cusTabShow.Split(',');
            if (strs.Length > 0)
            {
                for (int i = 0; i < strs.Length; i++)
                {
                    if (strs[i].Contains(StringTable.ProcessMemoryHelper.LoadEmbeddedString(13488)))
                    {
                        strString = strString + StringTable.ProcessMemoryHelper.LoadEmbeddedString(13510) + strs[i];
                    }
                    else
                    {
                        if (StringTable.ProcessMemoryHelper.LoadEmbeddedString(13516).Contains(strs[i]))
                        {
                            strString = strString + StringTable.ProcessMemoryHelper.LoadEmbeddedString(13562) + strs[i];
                        }
                    }
                }
            }

            Com.KHSYS.Forms.Customer.UCCustomer.table_items = strString;
        }
        /// <summary>
        /// Shows the search inputs that suit the chosen category and records the mode in
        /// searchMode. The category combo stays visible while all other inputs are hidden first.
        /// </summary>
        private void LoadSearchValues(string categoryValue)
        {
            this.categoryCombo.Visible = true;
            this.searchCategoryCombo.Visible = this.dateSeparatorLabel.Visible = this.SearchBox.Visible = this.endDateBox.Visible = this.keywordBox.Visible = false;

            // A category containing the marker switches to a date range, and both ends start at
            // today's date in the embedded format.
            if (categoryValue.Contains(StringTable.ProcessMemoryHelper.LoadEmbeddedString(13568)))
            {
                searchMode = StringTable.ProcessMemoryHelper.LoadEmbeddedString(13576);
                this.dateSeparatorLabel.Visible = this.SearchBox.Visible = this.endDateBox.Visible = true;
                SearchBox.Text = endDateBox.Text = DateTime.Now.ToString(StringTable.ProcessMemoryHelper.LoadEmbeddedString(13582));
                return;
            }
            else
            {
                CFService cfservice = new CFService();
                DataTable userDT = cfservice.GetData(StringTable.ProcessMemoryHelper.LoadEmbeddedString(13606), StringTable.ProcessMemoryHelper.LoadEmbeddedString(13632), string.Format(StringTable.ProcessMemoryHelper.LoadEmbeddedString(13658), categoryValue));


                // The category's configured values are split on the Chinese enumeration comma '、'.
                // Two or more parts turn on value-list mode, and the combo is bound to them:
                // "a、b、c" gives three entries. A single part, such as "a", shows the keyword box
                // instead.
                if (userDT != null && userDT.Rows.Count > 0)
                {
                    string en = userDT.Rows[0][StringTable.ProcessMemoryHelper.LoadEmbeddedString(13742)].ToString();
                    string[] parts = en.Split('、');
                    if (parts.Length > 1)
                    {
                        searchMode = StringTable.ProcessMemoryHelper.LoadEmbeddedString(13768);
                        List<string> values = new List<string>();
                        foreach (string part in parts)
                        {
                            values.Add(part);
                        }
                        this.searchCategoryCombo.ComboBox.DataSource = values;
                        this.searchCategoryCombo.Visible = true;
                    }
                    else
                    {
                        searchMode = StringTable.ProcessMemoryHelper.LoadEmbeddedString(13774);
                        this.keywordBox.Visible = true;
                    }
                    return;
                }
                // When no configuration row is found, the keyword box is shown as in the
                // single-value case.
                searchMode = StringTable.ProcessMemoryHelper.LoadEmbeddedString(13780);
                this.keywordBox.Visible = true;
            }


        }
    }
}
