/*
 * Main window of the client. It sizes itself from a configured minimum, builds the top module
 * toolbar and a left column of up to ten tab buttons from database settings, and swaps one page at
 * a time into the central panel. Control runs from a module button (TsBtnWNGroup_Click, or TsBtn
 * when called from code) to BindGlassTab, which fills the tab buttons, and then to SelectTabPage,
 * which maps a tab name or code to the page it shows. Many branches also set the shared
 * FunctionParam.CurrentUseTable, which the pages read. Load sets menu permissions and starts a
 * background thread that polls the user's login code, a timer that runs startup reminders once,
 * and a lock-key timer when a stored code exists. Closing asks for confirmation; if the user
 * declines, chkMSGTimer hides the window to the tray instead.
 */
using System;
using System.Windows.Forms;
using System.Threading;

using Com.KHSYS.Forms.Notice;
using Com.KHSYS.Forms.Message;
using GPZ.AppDefine.Forms.Column;
using GPZ.AppCommons;
using GPZ.TService.AppCode.Common;
using GPZ.TService.AppCode.DAO;
using GPZ.AppCommons.Common;
using GPZ.AppDefine.AppCode;
using Com.KHSYS.Forms.SysParam;
using Com.App.Receipt.Forms.JXCSystem;
using Com.App.Receipt.Forms.ReportPrint;
using Com.KHSYS.Forms.Salerecord;
using Com.KHSYS.AppCode.Customer;
using RaldeRa.Forms.User;
using Com.KHSYS.Forms.Params;
using Com.App.Sms.Forms;
using Com.KHSYS.Forms.Email;
using Com.KHSYS.Forms.SeeCustomer;
using Com.KHSYS.AppCode.SysParam;
using System.Data;
using Com.KHSYS.AppCode.Notice;
using Com.App.Tel.Forms.JXCSystem;
using Com.KHSYS.AppCode.Salerecord;
using RaldeRa.Forms.Index;
using GPZ.TService.AppCode.Rule;
using Com.KHSYS.Forms.Static;
using Com.KHSYS.Forms.Customer;
using Com.KHSYS.AppCode.NewSys;
using Com.APP.WorkPlan.Forms.NewSys;
using Com.APP.FileUpload.Forms;
using RaldeRa.AppCode.SysParam;
using RaldeRa.Forms.notice;
using System.Drawing;

namespace RaldeRa.Forms
{
    /// <summary>
    /// 主窗体
    /// </summary>
    public class MainForm : Form
    {
        private Label lblShowInfo;
        private Panel panelShowInfo;
        private NotifyIcon niUserIcon;
        private System.Windows.Forms.Timer chkMSGTimer;
        private Panel panelTitle;
        private Glass.GlassButton glassMain001;
        private Glass.GlassButton glassMain002;
        private Glass.GlassButton glassMain003;
        private Glass.GlassButton glassMain004;
        private Glass.GlassButton glassMain005;
        private Glass.GlassButton glassMain006;
        private Glass.GlassButton glassMain007;
        private Glass.GlassButton glassMain008;
        private Glass.GlassButton glassMain009;
        private Glass.GlassButton glassMain010;
        private Panel panelGlassMain;
        private Panel panelMessageInfo;
        private Panel panelMain;
        private ToolStripStatusLabel lblNotice;
        private ToolStripStatusLabel lblHelp;
        private ToolStripStatusLabel lblCopyRight;
        private ToolStripStatusLabel lblTrecord;
        private ToolStripStatusLabel lblSpace;
        private ToolStripStatusLabel lblUserOnline;
        private StatusStrip statusMain;
        private System.Windows.Forms.Timer ChkMsgBirthdayTimer;
        private ToolStrip panelBtnMValue;
        private ToolStripButton tsbAddCustomer;
        private ToolStripButton tsbAdvSearch;
        private ToolStripButton tsbSeeCustomer;
        private ToolStripButton tsbNotice;
        private ToolStripButton tsbEmail;
        private ToolStripButton tsbSms;
        private ToolStripButton tsbSmsPay;
        private ToolStripButton tsbSalerecord;
        private ToolStripButton tsbExplorer;
        private ToolStripButton tsbColumn;
        private ToolStripButton tsbWorkPlan;
        private ToolStripStatusLabel lblLoginNotice;
        private System.Windows.Forms.Timer chkTrecordTimer;
        private ToolStrip qMainToolBar;
        private ToolStripButton tsbSystem;
        private ToolStripDropDownButton toolSystemMenu;
        private ToolStripMenuItem toolUserSetting;
        private ToolStripMenuItem toolUserAutoRoles;
        private ToolStripMenuItem toolAddPart;
        private ToolStripMenuItem toolUserFormSet;
        private ToolStripMenuItem toolColumnFrmSet;
        private ToolStripMenuItem toolFileSet;
        private ToolStripSeparator toolSeparator1;
        private ToolStripMenuItem toolMyInfos;
        private ToolStripMenuItem toolUserPosRoles;
        private ToolStripMenuItem toolUserGPosRoles;
        private ToolStripMenuItem toolUserRoles;
        private ToolStripSeparator toolSeparator2;
        private ToolStripMenuItem toolYYStatic;
        private ToolStripMenuItem toolPrintTemplate;
        private ToolStripMenuItem toolUserSmsRoles;
        private ToolStripMenuItem toolUserMailRoles;
        private ToolStripMenuItem toolAbout;
        private ToolStripLabel lblShowToday;
        private ToolStripButton tsbClose;
        private ToolStripButton tsbWeb;
        private Label lblLogo;
        private Panel panelUser;
        private Panel panelUserLogo;
        private PictureBox picUserLogo;
        private Label niUserDesc;
        private Panel panelTop;
        private Panel panelTopLeft;
        private System.Windows.Forms.Timer chkUserAuthorizateTimer;
        private PictureBox pictureLogo01;

        /// <summary>
        /// Minimum window width. SetFormSize may replace it from the WindowSize setting, and the
        /// Resize handler added at the end of Load keeps the form from getting any narrower.
        /// </summary>
        private int maxWidth = 976;
        /// <summary>
        /// Minimum window height, set and enforced in the same way as maxWidth.
        /// </summary>
        private int maxHeight = 727;
        /// <summary>
        /// Set once the user confirms exit. While it is true, the closing handler skips its prompt.
        /// It is public and static, so code outside this form can set it.
        /// </summary>
        public static bool isClose = false;
        /// <summary>
        /// Taken in Load from the stored USB check code (Win32Management.USBCode). It must be
        /// non-empty for the periodic key check to start.
        /// </summary>
        public static string usbcode = string.Empty;
        /// <summary>
        /// Window state saved just before the form hides to the tray. SChangedOut restores it when
        /// isOut is false.
        /// </summary>
        private FormWindowState windowState = FormWindowState.Maximized;
        /// <summary>
        /// Background thread started by StartMsgCheckThread. ThreadMsgCheckReg aborts it when a
        /// check throws.
        /// </summary>
        private Thread thMsgCheck=null;
        /// <summary>
        /// Read by the chkMSGTimer tick: true hides the form to the tray, false restores the saved
        /// window state. It becomes true when the user declines to exit and false when the tray
        /// icon is double-clicked.
        /// </summary>
        private bool isOut = false;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 隐藏到托盘与还原时设置。只记下该值、不改窗体的同名属性：改它会重建窗口句柄，
        /// Mono 重建时总把窗口显示出来，并再次引发窗体和其中各页面的 Load。
        /// 隐藏的窗口本就不在任务栏上
        /// </summary>
        private new bool ShowInTaskbar { get; set; } = true;


        /// <summary>
        /// 构造函数
        /// </summary>
        public MainForm()
        {
            // The designer sets a ClientSize of 1155x671. SetFormSize runs afterwards, so the
            // configured or default minimum size replaces it.
            InitializeComponent();
            SetFormSize();
        }

        /// <summary>
        /// 重绘
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SChangedWindowsChangedEvents(object sender, EventArgs e)
        {
            // Resize handler attached at the end of Load. It only raises a dimension back up to
            // the minimum. For example, dragging the width to 800 with maxWidth 976 snaps it back
            // to 976, while larger sizes are left alone.
            if (this.Width < maxWidth) { this.Width = maxWidth; }
            if (this.Height < maxHeight) { this.Height = maxHeight; }
        }

        /// <summary>
        /// Reads "width,height" from the WindowSize setting. Each part replaces its default only if
        /// it parses as an int, and any number of parts other than two keeps both defaults. For
        /// example, "1200,800" gives 1200x800, "abc,800" gives 976x800, and "1200" alone gives
        /// 976x727.
        /// </summary>
        private void SetFormSize()
        {
            string sz = QCommon.GetConfig("WindowSize");
            string[] szs = sz.Split(',');
            if (szs.Length == 2)
            {
                int intVal;
                string w = szs[0].ToString();
                string h = szs[1].ToString();
                if (int.TryParse(w, out intVal))
                {
                    maxWidth = int.Parse(w);
                }
                if (int.TryParse(h, out intVal))
                {
                    maxHeight = int.Parse(h);
                }
            }

            // The starting size equals the minimum, so the form opens at the smallest size the
            // Resize clamp allows.
            this.Width = maxWidth;
            this.Height = maxHeight;
        }

        #region 系统托盘

        /// <summary>
        /// Double-clicking the tray icon restores the form. Setting isOut to false makes the next
        /// chkMSGTimer tick restore the saved windowState instead of hiding again. The panel that
        /// SChangedMessageOut hid is shown again.
        /// </summary>
        private void SChangedFormIconNotifyIcon(object sender, MouseEventArgs e)
        {
            isOut = false;
            // The form is shown minimized first. The timer tick enabled below then sets
            // WindowState back to the state saved before hiding.
            this.WindowState = FormWindowState.Minimized;
            base.Show();
            this.niUserIcon.Visible = false;
            this.ShowInTaskbar = true;
            this.panelMain.Visible = true;

            this.chkMSGTimer.Enabled = true;
        }

        #endregion

        #region 消息显示

        #region 下线

        /// <summary>
        /// Delegate type used to hand ShowBackup to the UI thread through Control.Invoke.
        /// </summary>
        private delegate void ShowBackupAction();

        /// <summary>
        /// 启动登录检查线程
        /// </summary>
        private void StartMsgCheckThread()
        {
            thMsgCheck = new Thread(new ThreadStart(ThreadMsgCheckReg));
            // A background thread does not keep the process running once the main form has exited.
            thMsgCheck.IsBackground = true;
            thMsgCheck.Start();
        }

        /// <summary>
        /// 在界面线程中弹出重新登录提示
        /// </summary>
        private void InvokeShowBackup()
        {
            ShowBackupAction showChangedMsg = new ShowBackupAction(ShowBackup);
            // Invoke is synchronous. Because ShowBackup opens a modal dialog, the polling thread
            // waits here until that dialog closes, so no further checks run while the prompt is
            // open.
            this.Invoke(showChangedMsg);
        }

        /// <summary>
        /// 检查当前是否该台电脑登录
        /// </summary>
        private void ThreadMsgCheckReg()
        {
            // Every ten seconds it reads the usercode stored for the logged-in user's name and
            // compares it with FunctionParam.userCode; a difference raises the re-login prompt on
            // the UI thread. When no row comes back, nothing happens. Any exception goes to the
            // catch block.
            while (true)
            {
                try
                {
                    NewService service = new NewService();
                    // A null name becomes empty. Single quotes are doubled so the name stays
                    // inside the quoted filter literal, for example a'b becomes a''b.
                    string userName = (FunctionParam.userEntity.UserName ?? string.Empty).Replace("'", "''");
                    DataTable dt = service.GetData("usercode", "adduser", string.Format("USERNAME='{0}'", userName));
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        string userCode = dt.Rows[0]["usercode"].ToString();
                        if (!FunctionParam.userCode.Equals(userCode))
                        {//表示不一致，弹出重新登录提示
                            InvokeShowBackup();
                        }
                    }
                    service = null;

                    // The sleep runs only after a check completes. An exception skips it and goes
                    // straight to the catch block.
                    System.Threading.Thread.Sleep(10000);
                }
                catch
                {
                    // Aborting its own thread ends the loop, so polling stops after the first
                    // failed check.
                    thMsgCheck.Abort();
                }
            }
        }

        /// <summary>
        /// 显示强制登录提示
        /// </summary>
        protected void ShowBackup()
        {
            // A form shown with ShowDialog is hidden on close rather than disposed, which is why
            // Dispose is called afterwards. The same pattern is used for the dialogs throughout
            // this form.
            FormExit frmExit = new FormExit();
            frmExit.ShowDialog();
            frmExit.Dispose();
        }

        #endregion

        #region 功能模块显示

        /// <summary>
        /// 显示客户布局
        /// </summary>
        /// <param name="uc"></param>
        /// <param name="strTabelName"></param>

        private void ShowUserControl(UserControl uc, string strTabelName)
        {
            // Clearing the panel leaves only one page in panelMain at a time.
            panelMain.Dock = DockStyle.Fill;
            panelMain.Controls.Clear();

            // The key from SelectTabPage is carried on the page's AccessibleDescription. For
            // example, "CFGroup" is used for the full customer list.
            uc.AccessibleDescription = strTabelName;
            uc.Dock = DockStyle.Fill;
            panelMain.Controls.Add(uc);
        }

        /// <summary>
        /// 功能模块方法
        /// </summary>
        /// <param name="tableName">(必填)新表名称</param>
        /// <param name="IsSeeEnable">(必选)新表数据是否允许查看：true允许,false不允许(不显示数据)</param>
        /// <param name="IsAddEnable">(必选)新表数据是否允许增加:true允许,false不允许</param>
        /// <param name="IsEditEnable">(必选)新表数据是否允许编辑:true允许,false不允许</param>
        /// <param name="IsDeleteEnable">(必选)新表数据是否允许删除:true允许,false不允许</param>
        /// <param name="IsImportEnable">(必选)新表中的数据是否允许导入:true允许,false不允许</param>
        /// <param name="IsOutputEnable">(必选)新表中的数据是否允许导出:true允许,false不允许</param>
        /// <param name="IsPrinterEnable">(必选)新表中的数据是否允许打印:true允许,false不允许</param>
        /// <param name="IsInitLoadImageEnable">(必选)新表是否允许设置:true允许,false不允许</param>
        /// <param name="editCode">(可选)数据编辑权限[数据权限码]</param>
        /// <param name="delCode">(可选)数据删除权限[数据权限码]</param>
        /// <param name="IsSetListEnable">(必选)新表中的列表显示控制:true允许,false不允许</param>
        private void CreateUserControl(string tableName,
            bool IsSeeEnable,
            bool IsAddEnable,
            bool IsEditEnable,
            bool IsDeleteEnable,
            bool IsImportEnable,
            bool IsOutputEnable,
            bool IsPrinterEnable,
            bool IsInitLoadImageEnable,
            string editCode,
            string delCode,
            bool IsSetListEnable)
        {
            //防止重复创建UC控件
            panelMain.Controls.Clear();

            // Set before the list control is built and added, so anything it reads of the shared
            // current table during construction or loading already holds tableName.
            FunctionParam.CurrentUseTable = tableName;
            GPZ.AppDefine.Forms.UCList uc = new GPZ.AppDefine.Forms.UCList();
            // Each permission argument is copied to the matching define_ property. IsImportEnable
            // goes to define_impoutEnable and IsOutputEnable to define_expInEnable.
            uc.define_viewEnable = IsSeeEnable;
            uc.define_addEnable = IsAddEnable;
            uc.define_editEnable = IsEditEnable;
            uc.define_delEnable = IsDeleteEnable;
            uc.define_impoutEnable = IsImportEnable;
            uc.define_expInEnable = IsOutputEnable;
            uc.define_printEnable = IsPrinterEnable;
            uc.define_setupEnable = IsInitLoadImageEnable;
            uc.define_editCode = editCode;
            uc.define_delCode = delCode;
            uc.define_setupListEnable = IsSetListEnable;

            uc.Dock = DockStyle.Fill;
            panelMain.Controls.Add(uc);
        }

        /// <summary>
        /// Same as CreateUserControl, but it builds a UCRelaList. LoadDefaultTable picks this
        /// variant for table names that contain "singlerel".
        /// </summary>
        private void CreateUserControlRela(string tableName,
            bool IsSeeEnable,
            bool IsAddEnable,
            bool IsEditEnable,
            bool IsDeleteEnable,
            bool IsImportEnable,
            bool IsOutputEnable,
            bool IsPrinterEnable,
            bool IsInitLoadImageEnable,
            string editCode,
            string delCode,
            bool IsSetListEnable)
        {
            //防止重复创建UC控件
            panelMain.Controls.Clear();

            FunctionParam.CurrentUseTable = tableName;
            GPZ.AppDefine.Forms.UCRelaList uc = new GPZ.AppDefine.Forms.UCRelaList();
            uc.define_viewEnable = IsSeeEnable;
            uc.define_addEnable = IsAddEnable;
            uc.define_editEnable = IsEditEnable;
            uc.define_delEnable = IsDeleteEnable;
            uc.define_impoutEnable = IsImportEnable;
            uc.define_expInEnable = IsOutputEnable;
            uc.define_printEnable = IsPrinterEnable;
            uc.define_setupEnable = IsInitLoadImageEnable;
            uc.define_editCode = editCode;
            uc.define_delCode = delCode;
            uc.define_setupListEnable = IsSetListEnable;

            uc.Dock = DockStyle.Fill;
            panelMain.Controls.Add(uc);
        }

        #endregion

        #endregion

        #region 客户管理事件
        private void SChangedBindTsbToolBar()
        {
            // Appends the module-group buttons to qMainToolBar for group 1. Button clicks go to
            // TsBtnWNGroup_Click, and the second handler opens the phone dialog. Load relies on
            // this running before it reads Items[6].
            WNService ser = new WNService();
            ser.Bind_WNGroup_Main(qMainToolBar, 1, new EventHandler(TsBtnWNGroup_Click), new EventHandler(SChangedToolBarItemSelectedEvents));

            ser = null;
        }

        /// <summary>
        /// 工具栏选项弹出电话窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SChangedToolBarItemSelectedEvents(object sender, EventArgs e)
        {
            FormTel frmTel = new FormTel();
            // The phone dialog gets type "2" while the current table is "seecustomer", and "1" for
            // any other table.
            frmTel.type = FunctionParam.CurrentUseTable.Equals("seecustomer") ? "2" : "1";
            frmTel.ShowDialog();
            frmTel.Dispose();
        }

        /// <summary>
        /// Handler for a module-group button. Its Tag holds comma-separated tab codes, and buttons
        /// with an empty Tag do nothing. It puts the button text in the heading, rebuilds the left
        /// tabs with BindGlassTab, and then opens the first tab. When glassMain001 has no Tag
        /// because BindGlassTab found no rows, the whole Tag string goes to SelectTabPage, whose
        /// default branch handles it.
        /// </summary>
        public void TsBtnWNGroup_Click(object sender, EventArgs e)
        {
            ToolStripButton tsMain = (ToolStripButton)sender;
            if (tsMain.Tag != null && tsMain.Tag.ToString().Length > 0)
            {
                // For example, the text "A^B" becomes "A  B  >>  " in the heading.
                lblShowInfo.Text = tsMain.Text.ToString() + "  >>  ";
                lblShowInfo.Text = lblShowInfo.Text.Replace("^", "  ");
                string strCDescription = tsMain.Tag.ToString();
                string strCCapital = tsMain.Name.ToString();
                bool isExpress = true;
                if (isExpress)
                {
                    BindGlassTab(strCDescription);

                    // AddGlassButton fills slot 0 first, so glassMain001 always holds the first
                    // tab of the group just bound.
                    Glass.GlassButton glassBtn = (Glass.GlassButton)glassMain001;
                    if (glassBtn != null && glassBtn.Tag != null)
                    {
                        // For customer tabs the ImageKey holds the group's full comma-separated
                        // code list, which SelectTabPage passes on to the all-customer page.
                        SelectTabPage(glassBtn.Tag.ToString(), glassBtn.ImageKey.ToString());
                    }
                    else
                    {
                        SelectTabPage(strCDescription, strCDescription);
                    }
                }
            }
        }

        /// <summary>
        /// 工具栏方法
        /// </summary>
        /// <param name="tsbName"></param>
        /// <param name="glassName"></param>
        public void TsBtn(string tsbName, string glassName)
        {
            foreach (ToolStripItem obj in this.qMainToolBar.Items)
            {
                // This is an exact type test, so drop-down buttons and other item kinds on the
                // toolbar are skipped.
                if (obj.GetType() == typeof(ToolStripButton))
                {
                    ToolStripButton tsbBtn = (ToolStripButton)obj;
                    if (tsbBtn.Tag != null && tsbBtn.Tag.ToString().Contains(tsbName))
                    {
                        if (tsbBtn.Tag != null && tsbBtn.Tag.ToString().Length > 0)
                        {
                            lblShowInfo.Text = tsbBtn.Text.ToString() + "  >>  ";
                            lblShowInfo.Text = lblShowInfo.Text.Replace("^", "  ");
                            string strCDescription = tsbBtn.Tag.ToString();
                            string strCCapital = tsbBtn.Name.ToString();
                            bool isExpress = true;
                            if (isExpress)
                            {
                                BindGlassTab(strCDescription);

                                // The typed foreach relies on panelGlassMain holding only
                                // GlassButtons. The designer added them from glassMain010 down to
                                // glassMain001, so Controls lists glassMain010 first, and when
                                // several tags match, the one lowest in the column is chosen.
                                foreach (Glass.GlassButton obj1 in this.panelGlassMain.Controls)
                                {
                                    if (obj1.Tag != null && obj1.Tag.ToString().Contains(glassName))
                                    {
                                        SelectTabPage(obj1.Tag.ToString(), obj1.ImageKey.ToString());
                                        break;
                                    }
                                }
                               
                            }
                        }
                        // The search stops at the first matching toolbar button.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 选择标签
        /// </summary>
        /// <param name="dbname"></param>

        public void SelectTabPage(string dbname,string grouptables)
        {
            switch (dbname.ToLower())
            {
                case "自定义1":
                    {
                        // Both custom pages use UCBasePage and differ only in uctype, "sys" here
                        // and "pos" in the next case.
                        UCBasePage ucRCord = new UCBasePage();
                        ucRCord.uctype = "sys";
                        ShowUserControl(ucRCord, "自定义1");
                        break;
                    }
                case "自定义2":
                    {
                        UCBasePage ucRCord = new UCBasePage();
                        ucRCord.uctype = "pos";
                        ShowUserControl(ucRCord, "自定义2");
                        break;
                    }
                case "客户布局":
                    {
                        this.ShowUserControl(new UCKHBasePage(), "Btab01Customer");
                        break;
                    }
                case "全部客户":
                    {
                        string sql = Com.KHSYS.AppCode.Customer.CFService.condition;
                        this.ShowUserControl(new UCCustomer(grouptables), "CFGroup");
                        break;
                    }
                case "公海客户":
                    {
                        this.ShowUserControl(new UCSee(), "SeecustomerGroup");
                        break;
                    }
                case "短信中心":
                    {
                        this.ShowUserControl(new UCSms(), "Btab11CallH");
                        break;
                    }
                case "邮件中心":
                    {
                        this.ShowUserControl(new UCEmail(), "Internet");
                        break;
                    }
                case "计划系统":
                    {
                        this.ShowUserControl(new UCNotice_(), "Btab20Plan");
                        break;
                    }
                case "客户统计":
                    {
                        this.ShowUserControl(new UCStatKH(), "");
                        break;
                    }
                case "销售统计":
                    {
                        this.ShowUserControl(new UCStatCus(), "");
                        break;
                    }
                case "业绩统计":
                    {
                        // Performance statistics opens as a modal dialog instead of replacing the
                        // page, so the current page stays in panelMain.
                        FormYYStatic sttstc = new FormYYStatic();
                        sttstc.ShowDialog();
                        break;
                    }
                case "销售流程":
                    {
                        this.ShowUserControl(new UCSalerecord(), "tab0Saleflow");
                        break;
                    }
                case "销售分析":
                    {
                        this.ShowUserControl(new UCStatSale(), "");
                        break;
                    }
                case "工作计划":
                    {
                        this.ShowUserControl(new UCWorkReport(), "workreport");
                        break;
                    }
                case "共享资料":
                    {
                        this.ShowUserControl(new UCFiles(), "");
                        break;
                    }
                case "采购":
                case "销售":
                    {
                        // Purchase and sales share this branch. The lower-cased tab name serves as
                        // both the table and the page key.
                        FunctionParam.CurrentUseTable = dbname.ToLower();
                        this.ShowUserControl(new UCStore(), dbname.ToLower());
                        break;
                    }
                case "自定义":
                    {
                        LoadDefaultTable("temp_definename_typetable001");
                        break;
                    }
                case "进销存":
                    {
                        this.ShowUserControl(new UCJXC(), "Btab21JXCStore");
                        break;
                    }
                case "借出单":
                    {
                        FunctionParam.CurrentUseTable = "lendout";
                        this.ShowUserControl(new UCJXC(), "lendout");
                        break;
                    }
                case "借入单":
                    {
                        FunctionParam.CurrentUseTable = "lendin";
                        this.ShowUserControl(new UCJXC(), "lendin");
                        break;
                    }
                case "样品单":
                    {
                        FunctionParam.CurrentUseTable = "Sample";
                        this.ShowUserControl(new UCJXC(), "sample");
                        break;
                    }
                case "入库单":
                    {
                        // This branch and the other fixed-key JXC branches without an assignment
                        // leave FunctionParam.CurrentUseTable as it was.
                        this.ShowUserControl(new UCJXC(), "Btab22JXCStore");
                        break;
                    }
                case "出库单":
                    {
                        this.ShowUserControl(new UCJXC(), "Btab22JXCFetch");
                        break;
                    }
                case "报价单":
                    {
                        this.ShowUserControl(new UCJXC(), "Btab22JXCQuote");
                        break;
                    }
                case "订单":
                    {
                        this.ShowUserControl(new UCJXC(), "Btab23BillSale");
                        break;
                    }
                case "订单查询":
                case "进货单":
                    {
                        this.ShowUserControl(new UCJXC(), dbname.ToLower());
                        break;
                    }
                case "文章管理":
                    {
                        LoadDefaultTable("temp_definename_typetable004");
                        break;
                    }
                case "消息中心":
                    {
                        ShowUserControl(new UCMessage(), "ApplyMessage");
                        break;
                    }
                default:
                    {
                        // Codes already in table form, for example "temp_definename_xyz", open the
                        // generic UCCus page for that table.
                        if (dbname.ToLower().Contains("temp_definename_"))
                        {
                            FunctionParam.CurrentUseTable = dbname.ToLower();
                            this.ShowUserControl(new Com.App.Define.Forms.JXCSystem.UCCus(), FunctionParam.CurrentUseTable);
                        }
                        else
                        {
                            // A code is turned into a table name. For example, " Btab05 " becomes
                            // "btab05" and then "temp_definename_05".
                            LoadDefaultTable(dbname.ToLower().Trim().Replace("btab", "temp_definename_"));
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Five of the flags (view, edit, delete, import, export) share one test: the role equals
        /// "MANAGER" or Righttype contains it. Add and setup are always on, while print and list
        /// setup are always off, and the data codes are "EDIT" and "DEL". Table names containing
        /// "singlerel" get the relational list.
        /// </summary>
        private void LoadDefaultTable(string tablename)
        {
            bool viewEnable = FunctionParam.userEntity.UserRole.Equals("MANAGER") || FunctionParam.userEntity.Righttype.Contains("MANAGER");
            bool updateEnable = FunctionParam.userEntity.UserRole.Equals("MANAGER") || FunctionParam.userEntity.Righttype.Contains("MANAGER");
            bool DelEnable = FunctionParam.userEntity.UserRole.Equals("MANAGER") || FunctionParam.userEntity.Righttype.Contains("MANAGER");

            bool impEnable = FunctionParam.userEntity.UserRole.Equals("MANAGER") || FunctionParam.userEntity.Righttype.Contains("MANAGER");
            bool expEnable = FunctionParam.userEntity.UserRole.Equals("MANAGER") || FunctionParam.userEntity.Righttype.Contains("MANAGER");

            bool printEnable = false;

            bool initLoadEnable = true;
            bool listsetupEnable = false;

            if (tablename.Contains("singlerel"))
            {
                this.CreateUserControlRela(tablename, viewEnable, true, updateEnable, DelEnable, impEnable, expEnable, printEnable, initLoadEnable, "EDIT", "DEL", listsetupEnable);
            }
            else
            {
                this.CreateUserControl(tablename, viewEnable, true, updateEnable, DelEnable, impEnable, expEnable, printEnable, initLoadEnable, "EDIT", "DEL", listsetupEnable);
            }
        }

        /// <summary>
        /// 绑定左侧标签按钮
        /// </summary>
        /// <param name="strTags"></param>
        private void BindGlassTab(string strTags)
        {
            // The code list becomes a SQL IN list. For example, "A,B" gives wncode in ('A','B'),
            // filtered to rows of the configured system name.
            string where = string.Format("sysname='{0}' and wncode in ('{1}')", ParamEnum.Param_Define_SystemName, strTags.Replace(",", "','"));
            GPZ.AppDefine.AppCode.SysParamService service = new GPZ.AppDefine.AppCode.SysParamService();
            DataTable dt = service.GetSysList(where);
            service = null;

            // With rows, the codes are walked in their original order, so button order follows the
            // Tag and not the query. Without rows, or when the code list is empty, the else branch
            // runs.
            if (dt != null && dt.Rows.Count > 0 && strTags.Length > 0)
            {
                string[] tags = strTags.Split(',');
                int count = 0;
                for (int i = 0; i < tags.Length; i++)
                {
                    string tag = tags[i].ToString();
                    // This is a substring test against a fixed string. It matches the two customer
                    // codes, and also any shorter piece of that string, such as "Customer". Such
                    // pieces get the label 全部客户 in the final else branch. No database row is
                    // needed for any of these.
                    if ("Btab01Customer,SeecustomerGroup".Contains(tag))
                    {
                        string strTag = tag;
                        string strText = string.Empty;
                        if (tag.Equals("Btab01Customer"))
                        {
                            strText = "客户布局";
                        }
                        else if (tag.Equals("SeecustomerGroup"))
                        {
                            strText = "公海客户";
                        }
                        else
                        {
                            strText = "全部客户";
                        }
                        // count is passed both as the index and by ref, so the slot is chosen
                        // before the increment and the next call uses the next slot. The label
                        // doubles as the Tag, and the ImageKey gets the whole code list.
                        AddGlassButton(count, strText, strText, strTags, ref count, new EventHandler(GlassTab_Click));
                    }
                    else
                    {
                        // Each remaining code must have a matching row of its own. Codes without a
                        // row, or whose row code is "0", produce no button and do not advance
                        // count.
                        DataRow[] rows = dt.Select("wncode='" + tag + "'");
                        if (rows != null && rows.Length > 0)
                        {
                            string strName = rows[0]["wnname"].ToString().Trim();
                            string strCode = rows[0]["wncode"].ToString().Trim();
                            string strImage = rows[0]["wnimage"].ToString().Trim();
                            if (strCode.Equals("0"))
                            {
                                continue;
                            }
                            // For database tabs the button shows wnname, and the Tag carries
                            // wncode for SelectTabPage.
                            AddGlassButton(count, strName, strCode, strTags, ref count, new EventHandler(GlassTab_Click));
                        }
                    }
                }

                // count can exceed ten. AddGlassButton ignores the extra slots, and
                // SetGlassVisible then hides nothing.
                SetGlassVisible(count);
                // A single tab hides the whole left column, so the page takes the full width.
                panelMessageInfo.Visible = count > 1;
                dt.Dispose();
            }
            else
            {
                // Clearing the first Tag makes TsBtnWNGroup_Click fall back to passing the whole
                // code list. Other buttons keep the text and tags they had before.
                glassMain001.Tag = null;
                panelMessageInfo.Visible = false;
            }
        }

        private void GlassTab_Click(object sender, EventArgs e)
        {
            // The Tag is either a customer label or a wncode. The ImageKey is the group's code
            // list.
            Glass.GlassButton glassBtn = (Glass.GlassButton)sender;
            SelectTabPage(glassBtn.Tag.ToString(), glassBtn.ImageKey.ToString());
        }

        private Glass.GlassButton[] GetGlassButtons()
        {
            // Index 0 to 9 maps to glassMain001 to glassMain010, which also runs top to bottom in
            // the designer layout.
            return new Glass.GlassButton[] { glassMain001, glassMain002, glassMain003, glassMain004, glassMain005,
                glassMain006, glassMain007, glassMain008, glassMain009, glassMain010 };
        }

        /// <summary>
        /// 设置标签按钮
        /// </summary>
        private void AddGlassButton(int index, string text, string tag, string imageKey, ref int count, EventHandler handler)
        {
            // count rises even when the index is outside the ten slots, so it counts the tabs
            // requested rather than the buttons filled.
            count = count + 1;
            Glass.GlassButton[] glassBtns = GetGlassButtons();
            if (index >= 0 && index < glassBtns.Length)
            {
                glassBtns[index].Text = text;
                glassBtns[index].Tag = tag;
                glassBtns[index].ImageKey = imageKey;
            }
        }

        /// <summary>
        /// 隐藏多余的标签按钮
        /// </summary>
        private void SetGlassVisible(int count)
        {
            // Shows every button first, then hides from the bottom up. For example, count 3 gives
            // hideCount 7 and hides glassMain010 down to glassMain004; count 0 hides all ten.
            Glass.GlassButton[] glassBtns = GetGlassButtons();
            foreach (Glass.GlassButton glassBtn in glassBtns)
            {
                glassBtn.Visible = true;
            }

            int hideCount = 10 - count;
            for (int i = 0; i < hideCount; i++)
            {
                glassBtns[glassBtns.Length - 1 - i].Visible = false;
            }
        }

        /// <summary>
        /// 快捷工具栏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SClickQuickToolBar(object sender, EventArgs e)
        {
            // Dispatches on the button Name. Each button opens a modal form, and on OK several of
            // them open the related module and tab through TsBtn, some after asking the user
            // first. Names not listed do nothing.
            ToolStripButton tsbBtn = (ToolStripButton)sender;
            switch (tsbBtn.Name)
            {
                case "tsbAddCustomer":
                    {
                        FormEditCF frmEdit = new FormEditCF();
                        if (frmEdit.ShowDialog() == DialogResult.OK)
                        {
                            // After a customer is saved, the customer module opens on the 全部客户
                            // tab.
                            TsBtn("Btab01Customer", "全部客户");
                        }
                        frmEdit.Dispose();
                        break;
                    }
                case "tsbAdvSearch":
                    {
                        // The chained assignment sets both statics to "CFGroup". The page is
                        // placed in panelMain before its advanced search is triggered.
                        FunctionParam.CurrentUseTable = DefineService.define_table = "CFGroup";
                        UCCustomer ucCustomer = new UCCustomer();
                        ShowUserControl(ucCustomer, FunctionParam.CurrentUseTable);
                        ucCustomer.TsBtnAdvSearchClick(sender, e);
                        break;
                    }
                case "tsbSeeCustomer":
                    {
                        FormSeeCustomer frmSee = new FormSeeCustomer();
                        if (frmSee.ShowDialog() == DialogResult.OK)
                        {
                            if (MessageBox.Show("是否打开公海客户列表？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                            {
                                TsBtn("SeecustomerGroup", "公海客户");
                            }
                        }
                        frmSee.Dispose();
                        break;
                    }
                case "tsbNotice":
                    {
                        FormNotice frmNotice = new FormNotice();
                        // The form is switched to add mode before it is shown.
                        frmNotice.flag = "add";
                        if (frmNotice.ShowDialog() == DialogResult.OK)
                        {
                            TsBtn("Btab20Plan", "计划系统");
                        }
                        frmNotice.Dispose();
                        break;
                    }
                case "tsbEmail":
                    {
                        Com.KHSYS.Forms.Email.FormEmail frmEmail = new Com.KHSYS.Forms.Email.FormEmail();
                        if (frmEmail.ShowDialog() == DialogResult.OK)
                        {
                            if (MessageBox.Show("是否打开邮件中心？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                            {
                                TsBtn("Internet", "邮件中心");
                            }
                        }
                        frmEmail.Dispose();
                        break;
                    }
                case "tsbSms":
                    {
                        FormSms frmSms = new FormSms();
                        if (frmSms.ShowDialog() == DialogResult.OK)
                        {
                            TsBtn("Btab11CallH", "短信中心");
                        }
                        frmSms.Dispose();
                        break;
                    }
                case "tsbSmsPay":
                    {
                        FormPay frmPay = new FormPay();
                        if (frmPay.ShowDialog() == DialogResult.OK)
                        {
                        }
                        frmPay.Dispose();
                        break;
                    }
                case "tsbSalerecord":
                    {
                        // The static flag is set before the form is built, so the form opens in
                        // add mode.
                        SalerecordService.flag = "add";
                        FormSalerecord frmSale = new FormSalerecord();
                        if (frmSale.ShowDialog() == DialogResult.OK)
                        {
                            if (MessageBox.Show("是否打开销售流程？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                            {
                                TsBtn("tab0Saleflow", "销售流程");
                            }
                        }
                        frmSale.Dispose();
                        break;
                    }
                case "tsbExplorer":
                    {
                        FormExplorer frmExplorer = new FormExplorer();
                        frmExplorer.ShowDialog();
                        frmExplorer = null;
                        break;
                    }
                case "tsbColumn":
                    {
                        // Field setup always works on this fixed column table.
                        FunctionParam.CurrentUseTable = "temp_definename_column001";
                        FormColumn frmCol = new FormColumn();
                        if (frmCol.ShowDialog() == DialogResult.OK)
                        {
                        }
                        frmCol.Dispose();
                        break;
                    }
                case "tsbWorkPlan":
                    {
                        FormWorkPlan frmPlan = new FormWorkPlan();
                        frmPlan.act = "1";
                        if (frmPlan.ShowDialog() == DialogResult.OK)
                        {
                            TsBtn("workreport", "工作计划");
                        }
                        frmPlan.Dispose();
                        break;
                    }
            }
        }

        /// <summary>
        /// 快捷按钮显示
        /// </summary>
        private void SetQuickToolBar()
        {
            // Visibility follows substring tests on cusTabShow. Three buttons depend on CFGroup,
            // and SMS and top-up share Btab11CallH. Field setup needs the role to be exactly
            // "MANAGER"; Righttype is not checked for it.
            tsbAddCustomer.Visible = tsbAdvSearch.Visible = tsbExplorer.Visible = FunctionParam.cusTabShow.Contains("CFGroup");
            tsbSeeCustomer.Visible = FunctionParam.cusTabShow.Contains("SeecustomerGroup");
            tsbNotice.Visible = FunctionParam.cusTabShow.Contains("Btab20Plan");
            tsbEmail.Visible = FunctionParam.cusTabShow.Contains("Internet");
            tsbSms.Visible = tsbSmsPay.Visible = FunctionParam.cusTabShow.Contains("Btab11CallH");
            tsbSalerecord.Visible = FunctionParam.cusTabShow.Contains("tab0Saleflow");
            tsbColumn.Visible = FunctionParam.userEntity.UserRole.Equals("MANAGER");
            tsbWorkPlan.Visible = FunctionParam.cusTabShow.Contains("workreport");
        }
        #endregion

        #region 地址栏

        /// <summary>
        /// 打开选项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SClickOptionMainTS(object sender, EventArgs e)
        {
            FormBase userOptions = new FormBase();
            userOptions.ShowDialog();
            userOptions.Dispose();

            // The options dialog can change the logo settings, so visibility is read again right
            // away.
            SetPictureVisible();
        }

        private void SClickCusRoleMainTS(object sender, EventArgs e)
        {
            FormCustomer cusRoles = new FormCustomer();
            cusRoles.ShowDialog();
            cusRoles.Dispose();
        }

        private void SClickMsgRoleMainTS(object sender, EventArgs e)
        {
            FormSmsSet frmSmsS = new FormSmsSet();
            frmSmsS.ShowDialog();
            frmSmsS.Dispose();
        }

        private void SClickMailRoleMainTS(object sender, EventArgs e)
        {
            Com.KHSYS.Forms.Params.FormEmail frmMail = new Com.KHSYS.Forms.Params.FormEmail();
            frmMail.ShowDialog();
            frmMail.Dispose();
        }

        private void SClickRolesMainTS(object sender, EventArgs e)
        {
            FormRole frmRole = new FormRole();
            frmRole.ShowDialog();
            frmRole.Dispose();
        }

        private void SClickGroupRolesMainTS(object sender, EventArgs e)
        {
            FormGroup frmGroup = new FormGroup();
            frmGroup.ShowDialog();
            frmGroup.Dispose();
        }

        /// <summary>
        /// 增加客户(进销存系统)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SClickAddNewPartBtn(object sender, EventArgs e)
        {
            // Three imported namespaces each contain a FormAddPart, so every use names its
            // namespace in full.
            Com.App.Receipt.Forms.JXCSystem.FormAddPart frmAddPart = new Com.App.Receipt.Forms.JXCSystem.FormAddPart();
            frmAddPart.act = "1";
            frmAddPart.ShowDialog();
            frmAddPart.Dispose();
        }

        /// <summary>
        /// 字段设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SClickExportBtn(object sender, EventArgs e)
        {
            FunctionParam.CurrentUseTable = "temp_definename_column001";
            FormColumn frmCol = new FormColumn();
            if (frmCol.ShowDialog() == DialogResult.OK)
            {
                // On OK the cached column table is emptied and sqldata_long reset before
                // GetAllFields runs, so the cached column data is rebuilt after a change.
                if (CFService.dtColumn != null)
                {
                    CFService.dtColumn.Clear();
                }

                CFService selService = new CFService();
                CFService.sqldata_long = "";
                selService.GetAllFields();
                selService = null;
            }
            frmCol.Dispose();
        }

        /// <summary>
        /// 快速打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SClickTemplateMainTS(object sender, EventArgs eb)
        {
            string strType = ParamEnum.ParamType_CusTable;
            // A substring test against a fixed list. For example, "cftype_customer" is kept and
            // then becomes "csmcustomer" below, "rs001" stays "rs001", and any other table falls
            // back to ParamEnum.ParamType_CusTable.
            if ("cftype_customer,rs001,rs002,rs003".Contains(FunctionParam.CurrentUseTable))
            {
                strType = FunctionParam.CurrentUseTable;
            }

            strType = strType.ToLower().Replace("cftype_", "csm");
            FormPrintTemplete frmTemp = new FormPrintTemplete();
            frmTemp.cur_tabindex = 0;
            frmTemp.cur_receipt = strType;
            if (frmTemp.ShowDialog() == DialogResult.OK)
            {

            }
            frmTemp.Dispose();
        }

        /// <summary>
        /// 个人信息设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SChangedMyInfos(object sender, EventArgs e)
        {
            FormMyAcc myinfos = new FormMyAcc();
            myinfos.ShowDialog();
            myinfos.Dispose();
        }

        #endregion

        #region 快捷方式

        #region 左侧

        /// <summary>
        /// 用户设置(左侧快捷方式)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SChangedUserInfosTool(object sender, EventArgs e)
        {
            FormUser usetset = new FormUser();
            usetset.ShowDialog();
            usetset.Dispose();
        }

        /// <summary>
        /// 关于
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SClickHelpMainTS(object sender, EventArgs e)
        {
            FormAbout frmad = new FormAbout();
            frmad.ShowDialog();
            frmad.Dispose();
        }

        #endregion

        #region 记录
        /// <summary>
        /// Tick of ChkMsgBirthdayTimer, which Load enables at 500 ms. Disabling the timer first
        /// makes this startup work run only once. It runs the reminders, optionally opens the
        /// record window and the one-second status refresh, and optionally runs the BindToolBar
        /// sequence.
        /// </summary>
        private void SChangedRecordGo1(object sender, EventArgs e)
        {
            ChkMsgBirthdayTimer.Enabled = false;
            InitSetting();//初始化参数

            #region 操作记录检索初始化
            if (FunctionParam.cusTabShow.Contains("BTEMP_DEFINE_TRECORD001"))
            {
                // FormTrecord is opened only while its static message is still empty.
                if (FormTrecord.staticShowMsg.Length <= 0)
                {
                    FormTrecord frmRecordHis = new FormTrecord();
                    frmRecordHis.Show();
                }
                this.chkTrecordTimer.Enabled = true;
                this.chkTrecordTimer.Interval = 1000;
            }
            #endregion

            //加载动态生成工具菜单
            if (QCommon.GetConfig("BindToolBar").Equals("Y"))
            {
                // With BindToolBar set to "Y", a modal setup dialog runs first. Then every toolbar
                // button whose Tag contains "btab" (in any case) is clicked in turn.
                FormColumnIni colIni = new FormColumnIni();
                colIni.ShowDialog();
                foreach (ToolStripItem sbtn in this.qMainToolBar.Items)
                {
                    if (sbtn.GetType() == typeof(ToolStripButton))
                    {
                        ToolStripButton t1 = (ToolStripButton)sbtn;
                        // Each simulated click rebuilds the tabs and replaces the page, so the
                        // last matching button's module is the one left on screen.
                        if (t1.Tag != null && t1.Tag.ToString().ToLower().Contains("btab"))
                        {
                            TsBtnWNGroup_Click(t1, e);
                        }
                    }
                }
            }

            OnStartupComplete();
        }

        /// <summary>
        /// 初始化默认参数
        /// </summary>
        private void InitSetting()
        {
            #region 预警
            //系统预警
            AlarmService alarm = new AlarmService();
            alarm.CreateAlertNotice();//联系到次数预警通知
            alarm.CreateBirthDayNotice();//生日提醒通知
            alarm.UpdateCusStatus();//更新跟进状态

            //启动系统提醒功能
            Com.KHSYS.AppCode.SysParam.SysParamService service = new Com.KHSYS.AppCode.SysParam.SysParamService();
            DataTable dtAlarm = service.GetSysList("TEMP_DEFINENAME_SYSPARAM003");
            if (dtAlarm != null && dtAlarm.Rows.Count > 0)
            {
                if (dtAlarm.Rows[0]["isalarm"].ToString().Equals(ParamEnum.AlarmClick))
                {
                    string wherestr = string.Empty;
                    if (ExecuteData.database.ToLower().Trim().Equals("cflist1"))//授权版
                    {
                        // This filter carries a second select joined by union, so the list also
                        // takes today's public-sea customers. A SQL union needs both selects to
                        // return the same number of columns.
                        wherestr = "establishdate='" + DateTime.Now.ToString("yyyy-MM-dd") + "' union select code,name,tel,email,seesee,remarks from seecustomer where seeestablishdate=curdate()";
                    }
                    else//试用版本
                    {
                        // The date is formatted yyyy-MM-dd to compare against establishdate. Rows
                        // marked ISSTOP are left out.
                        wherestr = "establishdate='" + DateTime.Now.ToString("yyyy-MM-dd") + "' and ISSTOP=0";
                    }

                    //绑定信息
                    NoticeService ser = new NoticeService();
                    DataTable dt = ser.GetNoticeList(wherestr);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // The list is replaced only when the query returns rows. With no rows,
                        // whatever lstAlarm already holds decides whether FormAlarm opens.
                        AlarmService.lstAlarm.Clear();
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // A "{tel}" placeholder in the name is replaced by that row's tel. For
                            // example, "Call {tel}" with tel 123 gives "Call 123".
                            AlarmService.lstAlarm.Add(dt.Rows[i]["name"].ToString().Replace("{tel}", dt.Rows[i]["tel"].ToString()));
                        }
                    }

                    //弹出提醒框
                    if (AlarmService.lstAlarm.Count > 0)
                    {
                        FormAlarm frmAlarm = new FormAlarm();
                        frmAlarm.Show();
                    }
                }
            }
            service = null;
            #endregion

        }

        /// <summary>
        /// 系统帮助
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SChangedHelpBG(object sender, EventArgs e)
        {
            QCommon.openUrl("http://help.crmclient.example/");
        }

        private void SChangedCloseOut1(object sender, EventArgs e)
        {
            // Close goes through SChangedMainFormClosing, so the user is still asked to confirm.
            this.Close();
        }
        #endregion

        #region 公告
        private void SChangeMsgNotice(object sender, EventArgs e)
        {
            // Opens tool\notice.txt under the startup folder.
            QCommon.openFile(string.Format("{0}\\tool\\notice.txt", System.Windows.Forms.Application.StartupPath));
        }

        private void SClickLoginNotice(object sender, EventArgs e)
        {
            FormLoginNotice frmNotice = new FormLoginNotice();
            frmNotice.ShowDialog();
            frmNotice.Dispose();
        }
        #endregion

        #region 参数设置

        /// <summary>
        /// 菜单设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SClickToolBtnSets(object sender, EventArgs e)
        {
            Com.KHSYS.Forms.SysParam.FormAddPart frmAddPart = new Com.KHSYS.Forms.SysParam.FormAddPart();
            // This is the SysParam variant of FormAddPart, opened with act "2". The JXC variant
            // used by the add-part menu item gets act "1".
            frmAddPart.act = "2";
            frmAddPart.ShowDialog();
            frmAddPart.Dispose();
        }

        /// <summary>
        /// 共享资料设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SClickFileSets(object sender, EventArgs e)
        {
            Com.APP.FileUpload.Forms.FormAddPart frmAddPart = new Com.APP.FileUpload.Forms.FormAddPart();
            if (frmAddPart.ShowDialog() == DialogResult.OK)
            {
            }
            frmAddPart.Dispose();
        }

        /// <summary>
        /// 业绩统计
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SClickYYStatic(object sender, EventArgs e)
        {
            FormYYStatic sttstc = new FormYYStatic();
            sttstc.ShowDialog();
            sttstc.Dispose();
        }

        private void SClickWeb(object sender, EventArgs e)
        {
            FormWeb frmWeb = new FormWeb();
            frmWeb.ShowDialog();
            frmWeb.Dispose();
        }

        /// <summary>
        /// Clicking the user logo opens the same web form as the toolbar button.
        /// </summary>
        private void SClickLogoWeb(object sender, EventArgs e)
        {
            FormWeb frmWeb = new FormWeb();
            frmWeb.ShowDialog();
            frmWeb.Dispose();
        }
        #endregion

        #endregion

        #region 加载与销毁

        //配置启动参数
        private void SetStartupParam()
        {
            Com.KHSYS.AppCode.SysParam.SysParamService service = new Com.KHSYS.AppCode.SysParam.SysParamService();
            DataTable dt = service.Search_Syn();
            if (dt != null && dt.Rows.Count > 0)
            {
                string isSyn = dt.Rows[0]["SYNCHRO"].ToString();
                string strParam = dt.Rows[0]["SERVERPARAM"].ToString();

                int intSyn = 0;
                int.TryParse(isSyn, out intSyn);

                string[] args = strParam.Split(',');
                if (intSyn > 0 && args[0].Equals("127.0.0.1"))
                {
                    ExecuteData.isOpenSync = true;
                    ExecuteData.SyncRootPath = args[1].ToString();
                }
            }
            service = null;
        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void MainFormLoad(object sender, System.EventArgs e)
        {
            UCCHomePage.mainfrm = this;
            SetStartupParam();
            Com.KHSYS.AppCode.SysParam.SysParamService sysP = new Com.KHSYS.AppCode.SysParam.SysParamService();
            string title = sysP.GetParamInfo("CF001", FieldsParam.Beizhu);

            // The title is the software name, the CF001 remark, and then 版.
            this.Text = string.Format("{0}{1}版", FunctionParam.SoftName, title);

            string pagesize = sysP.GetParamInfo(ParamEnum.Param_Define_SystemName, "pagesize");
            // Both page-size settings get 20 first and change only when the stored value is
            // numeric. For example, "50" gives 50, and an empty value keeps 20.
            FunctionParam.pageSize = BusinessRule.PAGESIZE = 20;//设置默认分页记录数为20条
            if (QCommon.IsNumeric(pagesize))
            {
                FunctionParam.pageSize = BusinessRule.PAGESIZE = int.Parse(pagesize);
            }
            sysP = null;

            //初始
            this.lblCopyRight.Text = "版权所有 " + QCommon.GetCopyright();
            // Shows today's date, the weekday and the week number.
            this.lblShowToday.Text = string.Format("{0}(星期{1}) (第{2}周)", QCommon.GetNowDate(), QCommon.GetWeeks(), QCommon.GetWeekOfNow());

            this.niUserDesc.Text = string.Format("{0}('{1}'岗位) {2}", QDBCommon.GetGroupFullName(FunctionParam.userEntity.UserGroup),
                                        FunctionParam.userEntity.UserRoleText, FunctionParam.userEntity.Nick);

            // Shows the licence countdown, which is empty while more than seven days remain.
            this.lblUserOnline.Text = GetMsgRemindBirthday();

            //绑定按钮到ToolStrip
            SChangedBindTsbToolBar();

            //初始化系统菜单
            panelMessageInfo.Visible = false;
            // The designer puts five items on qMainToolBar (indices 0–4). Index 6 exists only
            // after SChangedBindTsbToolBar has appended a separator and a button, so this call must
            // stay after that binding step and is skipped when no module group was bound. The item
            // must also be a ToolStripButton, because TsBtnWNGroup_Click casts sender to that type.
            if (this.qMainToolBar.Items.Count > 6)
                this.TsBtnWNGroup_Click(this.qMainToolBar.Items[6], e);

            //权限设置
            toolUserGPosRoles.Visible = toolUserPosRoles.Visible =
                FunctionParam.userEntity.UserRole.Equals("MANAGER") || FunctionParam.userEntity.Righttype.Contains("MANAGER");

            // Account management follows the same manager test as the role menus.
            toolUserRoles.Visible =
                FunctionParam.userEntity.UserRole.Equals("MANAGER") || FunctionParam.userEntity.Righttype.Contains("MANAGER");

            toolUserMailRoles.Visible =
                toolUserFormSet.Visible = toolUserSetting.Visible = toolUserAutoRoles.Visible = toolColumnFrmSet.Visible =
                toolPrintTemplate.Visible = toolUserSmsRoles.Visible =
                FunctionParam.userEntity.UserRole.Equals("MANAGER") || FunctionParam.userEntity.Righttype.Contains("MANAGER");

            // toolPrintTemplate is assigned three times, and the last assignment that runs wins.
            // It takes jxcEnable here, and when cusTabShow contains "files" it takes the plain
            // manager test below, regardless of the JXC tab.
            bool jxcEnable = FunctionParam.cusTabShow.Contains("Btab21JXCStore") &&
                (FunctionParam.userEntity.UserRole.Equals("MANAGER") || FunctionParam.userEntity.Righttype.Contains("MANAGER"));
            toolPrintTemplate.Visible = toolAddPart.Visible = jxcEnable;

            bool fileEnable = false;
            if (FunctionParam.cusTabShow.Contains("files"))
            {
                fileEnable = toolPrintTemplate.Visible =
                    FunctionParam.userEntity.UserRole.Equals("MANAGER") || FunctionParam.userEntity.Righttype.Contains("MANAGER");
            }
            toolFileSet.Visible = fileEnable;

            // These checks only hide items, so they never show anything the role tests turned off.
            if (!FunctionParam.cusTabShow.Contains("CFGroup"))
            {
                toolUserAutoRoles.Visible = toolUserFormSet.Visible = false;
            }
            if (!FunctionParam.cusTabShow.Contains("Btab11CallH"))
            {
                toolUserSmsRoles.Visible = false;
            }
            if (!FunctionParam.cusTabShow.Contains("Internet"))
            {
                toolUserMailRoles.Visible = false;
            }

            //使用
            SetQuickToolBar();
            // Sets softType and shows either the quick toolbar or the logo label.
            // SetPictureVisible below reads softType.
            ChangedGroupFunctions();
            ChangedToolBarImage();
            SetPictureVisible();

            #region 启动所有线程
            StartMsgCheckThread();

            // Fires once about half a second later; its handler disables the timer before doing
            // the startup work.
            this.ChkMsgBirthdayTimer.Enabled = true;
            this.ChkMsgBirthdayTimer.Interval = 500;

            //判断机器码
            usbcode = Win32Management.USBCode;
            // The lock-key check runs every three seconds, but only when a stored code exists.
            if (usbcode.Length > 0)
            {
                chkUserAuthorizateTimer.Enabled = true;
                chkUserAuthorizateTimer.Interval = 3000;
            }
            #endregion

            #region 其它操作
            Resize += new EventHandler(SChangedWindowsChangedEvents);
            #endregion

        }

        /// <summary>
        /// 图像 
        /// </summary>
        private void ChangedToolBarImage()
        {
            //图像
            string strLogo = string.Format("{0}\\picLogo.png", FunctionParam.AppPath);
            if (System.IO.File.Exists(strLogo))
            {
                picUserLogo.Image = System.Drawing.Image.FromFile(strLogo);
            }

            string strLogo1 = string.Format("{0}\\picLogo1.png", FunctionParam.AppPath);
            if (System.IO.File.Exists(strLogo1))
            {
                lblLogo.Image = System.Drawing.Image.FromFile(strLogo1);
            }
        }

        /// <summary>
        /// 业务版本
        /// </summary>
        private void ChangedGroupFunctions()
        {
            CFService service = new CFService();
            DataTable ret1 = service.GetTable(string.Format("select syscode,sysname from temp_definename_sysparam003 "));
            if (ret1 != null && ret1.Rows.Count > 0)
            {
                if (ret1.Rows[0]["syscode"].ToString().ToLower().Equals("1"))
                {
                    FunctionParam.softType = "jxc";
                    this.panelBtnMValue.Visible = true;
                }
                else
                {
                    FunctionParam.softType = "crm";
                    this.lblLogo.Visible = true;
                }
            }
            else
            {
                FunctionParam.softType = "jxc";
                this.panelBtnMValue.Visible = true;
            }
        }

        /// <summary>
        /// 提醒信息
        /// </summary>
        /// <returns></returns>
        private string GetMsgRemindBirthday()
        {
            string msg = string.Empty;
            CFService service = new CFService();
            // datediff(enddate, now()) gives the whole days left on the licence.
            DataTable dt = service.GetTable("select datediff(enddate,now()) as remaindays from temp_definename_sysparam003");
            string days = "0";
            if (dt != null && dt.Rows.Count > 0)
            {
                days = dt.Rows[0]["remaindays"].ToString();
                // A message appears only at seven days or fewer, including negative values. For
                // example, 5 gives 授权剩余5天, -2 gives 授权剩余-2天, and 30 gives an empty string.
                if (int.Parse(days) <= 7)
                {
                    msg = string.Format("授权剩余{0}天", days);
                }
            }
            return msg;
        }

        /// <summary>
        /// 图片显示设置
        /// </summary>
        private void SetPictureVisible()
        {
            // The layout-switch picture needs both ShowSwitchLayout set to "Y" and the crm
            // edition.
            picUserLogo.Visible = QCommon.GetConfig("ShowUserLogo").Equals("Y");
            pictureLogo01.Visible = QCommon.GetConfig("ShowSwitchLayout").Equals("Y") && FunctionParam.softType.Equals("crm");
        }

        /// <summary>
        /// 启动完成
        /// </summary>
        protected void OnStartupComplete()
        {
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SChangedMainFormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Application.Exit ends the message loop for every open form, including a hidden
            // compact window.
            Application.Exit();
        }

        /// <summary>
        /// 关闭前确认，并保存同步信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SChangedMainFormClosing(object sender, FormClosingEventArgs e)
        {
            // Only closes started by the user are intercepted, matched on the lower-cased
            // CloseReason name. Other close reasons pass through unchanged, as does a second close
            // once isClose is set.
            if (e.CloseReason.ToString().ToLower().Contains("userclosing"))
            {
                if (!MainForm.isClose)
                {
                    if (System.Windows.Forms.DialogResult.Yes == MessageBox.Show("关闭窗体会终止当前系统运行！确定要退出系统吗？", FunctionParam.SoftName, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        isClose = true;

                        // On Yes, the cflist1 database in "play" mode with ExecuteData.isExecute
                        // set saves the USB sync file and launches UsbSync.exe when present. The
                        // close then goes ahead.
                        if (ExecuteData.database.ToLower().Trim().Equals("cflist1"))
                        {
                            //检测到与本机同步,保存同步信息
                            string sdtype = System.Configuration.ConfigurationSettings.AppSettings["SDType"].Trim().ToLower();
                            if (sdtype.Equals("play") && ExecuteData.isExecute)
                            {
                                QCommon.SaveUSBXml();
                                string syncFile = FunctionParam.AppPath + "\\UsbSync.exe";
                                if (System.IO.File.Exists(syncFile))
                                {
                                    QCommon.openFile(syncFile);
                                }
                            }
                        }
                    }
                    else
                    {
                        // On No, the close is cancelled and isOut is set. The timer then fires
                        // after 100 ms, and SChangedOut hides the form to the tray.
                        e.Cancel = isOut = true;
                        this.chkMSGTimer.Interval = 100;
                        this.chkMSGTimer.Enabled = true;
                    }
                }
            }
        }
        #endregion

        #region 任务栏弹出消息窗口
        /// <summary>
        /// 最小化到托盘并弹出消息
        /// </summary>
        private void SChangedMessageOut()
        {
            this.panelMain.Visible = false;
            this.Hide();
            this.niUserIcon.Visible = true;
            this.ShowInTaskbar = false;
            this.niUserIcon.ShowBalloonTip(300, FunctionParam.SoftName, string.Format("   {0}您好！{1} --- {2}", FunctionParam.userEntity.Nick,
                FunctionParam.userEntity.UserGroupText, FunctionParam.userEntity.UserRoleText), ToolTipIcon.Info);
        }

        /// <summary>
        /// 任务栏闪烁提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SChangedOut(object sender, EventArgs e)
        {
            // The timer is stopped first, so each enable produces a single tick. For example, a
            // maximized form that declines exit saves Maximized and hides; after a tray
            // double-click, the next tick sets Maximized again.
            chkMSGTimer.Enabled = false;
            if (isOut)
            {
                windowState = this.WindowState;
                this.WindowState = FormWindowState.Minimized;

                SChangedMessageOut();
            }
            else
            {
                this.WindowState = windowState;
            }
        }

        #endregion

        #region 图片显示

        /// <summary>
        /// Hovering swaps the user logo to picLogo1.png from the startup folder. The old image is
        /// disposed only after the new one is assigned, so the PictureBox never holds a disposed
        /// image.
        /// </summary>
        private void SChangedLogoEnter(object sender, EventArgs e)
        {
            string strLogo = string.Format("{0}\\picLogo1.png", System.Windows.Forms.Application.StartupPath);
            if (System.IO.File.Exists(strLogo))
            {
                System.Drawing.Image old = picUserLogo.Image;
                picUserLogo.Image = System.Drawing.Image.FromFile(strLogo);
                if (old != null) old.Dispose();
            }
        }

        /// <summary>
        /// Leaving the logo swaps back to picLogo.png in the same way.
        /// </summary>
        private void SChangedLogoLeave(object sender, EventArgs e)
        {
            string strLogo = string.Format("{0}\\picLogo.png", System.Windows.Forms.Application.StartupPath);
            if (System.IO.File.Exists(strLogo))
            {
                System.Drawing.Image old = picUserLogo.Image;
                picUserLogo.Image = System.Drawing.Image.FromFile(strLogo);
                if (old != null) old.Dispose();
            }
        }

        /// <summary>
        /// 用户Logo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SChangedUserLogo1Event(object sender, EventArgs e)
        {
            // Hover images for the layout-switch picture come from embedded resources rather than
            // files.
            this.pictureLogo01.Image = (System.Drawing.Image)(RaldeRa.Properties.Resources.btn_dh_3_on);
        }

        private void SChangedUserLogo2Event(object sender, EventArgs e)
        {
            this.pictureLogo01.Image = (System.Drawing.Image)(RaldeRa.Properties.Resources.btn_dh_3_off);
        }

        /// <summary>
        /// 切换布局
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SChangedMinForm(object sender, EventArgs e)
        {
            this.Hide();
            if (UCCHomePage.mainminfrm != null)
            {
                UCCHomePage.mainminfrm.Show();
            }
            else
            {
                new MainMinForm().Show();
            }
        }

        #endregion

        #region 定时器

        private void SChangedTrecordTimer(object sender, EventArgs e)
        {
            // Copies FormTrecord's static message into the status bar every second.
            lblTrecord.Text = FormTrecord.staticShowMsg;
        }

        #endregion

        #region 智慧锁
        private void SChangedUsbTimer(object sender, EventArgs e)
        {
            // Stopping the timer during the check keeps ticks from re-entering while the message
            // box's modal loop runs.
            chkUserAuthorizateTimer.Enabled = false;
            CheckUsbCode();
            chkUserAuthorizateTimer.Enabled = true;
        }

        /// <summary>
        /// 检查加密锁
        /// </summary>
        private void CheckUsbCode()
        {
            // Compares the key code read now with the one stored at Load. A box with only an OK
            // button returns OK however it is closed, so the prompt and the check repeat until the
            // codes match.
            string code = Win32Management.GetAuthorizateCode("USBKey");
            if (!usbcode.Equals(code))
            {
                if (MessageBox.Show("请插入授权加密锁！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation) == DialogResult.OK)
                {
                    CheckUsbCode();
                }
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Disposing the container releases the timers and the tray icon, which the designer
            // created with this.components.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计

        /// <summary>
        /// Designer layout. qMainToolBar starts with five items, and the glass buttons are added
        /// from glassMain010 down, which sets their order in Controls. All ten glass buttons share
        /// GlassTab_Click and every quick button shares SClickQuickToolBar. Load, FormClosing and
        /// FormClosed are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.panelBtnMValue = new System.Windows.Forms.ToolStrip();
            this.tsbAddCustomer = new System.Windows.Forms.ToolStripButton();
            this.tsbAdvSearch = new System.Windows.Forms.ToolStripButton();
            this.tsbSeeCustomer = new System.Windows.Forms.ToolStripButton();
            this.tsbNotice = new System.Windows.Forms.ToolStripButton();
            this.tsbEmail = new System.Windows.Forms.ToolStripButton();
            this.tsbSms = new System.Windows.Forms.ToolStripButton();
            this.tsbSmsPay = new System.Windows.Forms.ToolStripButton();
            this.tsbSalerecord = new System.Windows.Forms.ToolStripButton();
            this.tsbExplorer = new System.Windows.Forms.ToolStripButton();
            this.tsbColumn = new System.Windows.Forms.ToolStripButton();
            this.tsbWorkPlan = new System.Windows.Forms.ToolStripButton();
            this.statusMain = new System.Windows.Forms.StatusStrip();
            this.lblCopyRight = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblUserOnline = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblSpace = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblTrecord = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblHelp = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblNotice = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblLoginNotice = new System.Windows.Forms.ToolStripStatusLabel();
            this.panelMessageInfo = new System.Windows.Forms.Panel();
            this.panelGlassMain = new System.Windows.Forms.Panel();
            this.glassMain010 = new Glass.GlassButton();
            this.glassMain009 = new Glass.GlassButton();
            this.glassMain008 = new Glass.GlassButton();
            this.glassMain007 = new Glass.GlassButton();
            this.glassMain006 = new Glass.GlassButton();
            this.glassMain005 = new Glass.GlassButton();
            this.glassMain004 = new Glass.GlassButton();
            this.glassMain003 = new Glass.GlassButton();
            this.glassMain002 = new Glass.GlassButton();
            this.glassMain001 = new Glass.GlassButton();
            this.panelTitle = new System.Windows.Forms.Panel();
            this.panelShowInfo = new System.Windows.Forms.Panel();
            this.lblShowInfo = new System.Windows.Forms.Label();
            this.panelMain = new System.Windows.Forms.Panel();
            this.chkMSGTimer = new System.Windows.Forms.Timer(this.components);
            this.niUserIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.ChkMsgBirthdayTimer = new System.Windows.Forms.Timer(this.components);
            this.chkTrecordTimer = new System.Windows.Forms.Timer(this.components);
            this.qMainToolBar = new System.Windows.Forms.ToolStrip();
            this.tsbSystem = new System.Windows.Forms.ToolStripButton();
            this.toolSystemMenu = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolUserSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolUserAutoRoles = new System.Windows.Forms.ToolStripMenuItem();
            this.toolAddPart = new System.Windows.Forms.ToolStripMenuItem();
            this.toolUserFormSet = new System.Windows.Forms.ToolStripMenuItem();
            this.toolColumnFrmSet = new System.Windows.Forms.ToolStripMenuItem();
            this.toolFileSet = new System.Windows.Forms.ToolStripMenuItem();
            this.toolSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolMyInfos = new System.Windows.Forms.ToolStripMenuItem();
            this.toolUserPosRoles = new System.Windows.Forms.ToolStripMenuItem();
            this.toolUserGPosRoles = new System.Windows.Forms.ToolStripMenuItem();
            this.toolUserRoles = new System.Windows.Forms.ToolStripMenuItem();
            this.toolSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolYYStatic = new System.Windows.Forms.ToolStripMenuItem();
            this.toolPrintTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolUserSmsRoles = new System.Windows.Forms.ToolStripMenuItem();
            this.toolUserMailRoles = new System.Windows.Forms.ToolStripMenuItem();
            this.toolAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.lblShowToday = new System.Windows.Forms.ToolStripLabel();
            this.tsbClose = new System.Windows.Forms.ToolStripButton();
            this.tsbWeb = new System.Windows.Forms.ToolStripButton();
            this.lblLogo = new System.Windows.Forms.Label();
            this.panelUser = new System.Windows.Forms.Panel();
            this.panelUserLogo = new System.Windows.Forms.Panel();
            this.picUserLogo = new System.Windows.Forms.PictureBox();
            this.niUserDesc = new System.Windows.Forms.Label();
            this.panelTop = new System.Windows.Forms.Panel();
            this.panelTopLeft = new System.Windows.Forms.Panel();
            this.chkUserAuthorizateTimer = new System.Windows.Forms.Timer(this.components);
            this.pictureLogo01 = new System.Windows.Forms.PictureBox();
            this.panelBtnMValue.SuspendLayout();
            this.statusMain.SuspendLayout();
            this.panelMessageInfo.SuspendLayout();
            this.panelGlassMain.SuspendLayout();
            this.panelTitle.SuspendLayout();
            this.panelShowInfo.SuspendLayout();
            this.qMainToolBar.SuspendLayout();
            this.panelUser.SuspendLayout();
            this.panelUserLogo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picUserLogo)).BeginInit();
            this.panelTop.SuspendLayout();
            this.panelTopLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogo01)).BeginInit();
            this.SuspendLayout();
            // 
            // panelBtnMValue
            // 
            this.panelBtnMValue.BackColor = System.Drawing.Color.Transparent;
            this.panelBtnMValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBtnMValue.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.panelBtnMValue.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.panelBtnMValue.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAddCustomer,
            this.tsbAdvSearch,
            this.tsbSeeCustomer,
            this.tsbNotice,
            this.tsbEmail,
            this.tsbSms,
            this.tsbSmsPay,
            this.tsbSalerecord,
            this.tsbExplorer,
            this.tsbColumn,
            this.tsbWorkPlan});
            this.panelBtnMValue.Location = new System.Drawing.Point(414, 0);
            this.panelBtnMValue.Name = "panelBtnMValue";
            this.panelBtnMValue.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.panelBtnMValue.Size = new System.Drawing.Size(474, 66);
            this.panelBtnMValue.TabIndex = 33;
            this.panelBtnMValue.Text = "panelBtnMValue";
            this.panelBtnMValue.Visible = false;
            // 
            // tsbAddCustomer
            // 
            this.tsbAddCustomer.BackColor = System.Drawing.Color.Transparent;
            this.tsbAddCustomer.ForeColor = System.Drawing.Color.Black;
            this.tsbAddCustomer.Image = ((System.Drawing.Image)(RaldeRa.Properties.Resources.add_cus));
            this.tsbAddCustomer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddCustomer.Name = "tsbAddCustomer";
            this.tsbAddCustomer.Size = new System.Drawing.Size(59, 63);
            this.tsbAddCustomer.Text = "客户资料";
            this.tsbAddCustomer.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbAddCustomer.Click += new System.EventHandler(this.SClickQuickToolBar);
            // 
            // tsbAdvSearch
            // 
            this.tsbAdvSearch.ForeColor = System.Drawing.Color.Black;
            this.tsbAdvSearch.Image = ((System.Drawing.Image)(RaldeRa.Properties.Resources.summary));
            this.tsbAdvSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAdvSearch.Name = "tsbAdvSearch";
            this.tsbAdvSearch.Size = new System.Drawing.Size(59, 63);
            this.tsbAdvSearch.Text = "高级检索";
            this.tsbAdvSearch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbAdvSearch.Click += new System.EventHandler(this.SClickQuickToolBar);
            // 
            // tsbSeeCustomer
            // 
            this.tsbSeeCustomer.ForeColor = System.Drawing.Color.Black;
            this.tsbSeeCustomer.Image = ((System.Drawing.Image)(RaldeRa.Properties.Resources.mycustomer));
            this.tsbSeeCustomer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSeeCustomer.Name = "tsbSeeCustomer";
            this.tsbSeeCustomer.Size = new System.Drawing.Size(59, 63);
            this.tsbSeeCustomer.Text = "公海客户";
            this.tsbSeeCustomer.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbSeeCustomer.Click += new System.EventHandler(this.SClickQuickToolBar);
            // 
            // tsbNotice
            // 
            this.tsbNotice.ForeColor = System.Drawing.Color.Black;
            this.tsbNotice.Image = ((System.Drawing.Image)(RaldeRa.Properties.Resources.mssage02));
            this.tsbNotice.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNotice.Name = "tsbNotice";
            this.tsbNotice.Size = new System.Drawing.Size(59, 63);
            this.tsbNotice.Text = "通知中心";
            this.tsbNotice.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbNotice.Click += new System.EventHandler(this.SClickQuickToolBar);
            // 
            // tsbEmail
            // 
            this.tsbEmail.ForeColor = System.Drawing.Color.Black;
            this.tsbEmail.Image = ((System.Drawing.Image)(RaldeRa.Properties.Resources.mssage052));
            this.tsbEmail.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEmail.Name = "tsbEmail";
            this.tsbEmail.Size = new System.Drawing.Size(59, 63);
            this.tsbEmail.Text = "邮件管理";
            this.tsbEmail.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbEmail.Click += new System.EventHandler(this.SClickQuickToolBar);
            // 
            // tsbSms
            // 
            this.tsbSms.ForeColor = System.Drawing.Color.Black;
            this.tsbSms.Image = ((System.Drawing.Image)(RaldeRa.Properties.Resources.msssock));
            this.tsbSms.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSms.Name = "tsbSms";
            this.tsbSms.Size = new System.Drawing.Size(59, 63);
            this.tsbSms.Text = "短信中心";
            this.tsbSms.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbSms.Click += new System.EventHandler(this.SClickQuickToolBar);
            // 
            // tsbSmsPay
            // 
            this.tsbSmsPay.ForeColor = System.Drawing.Color.Black;
            this.tsbSmsPay.Image = ((System.Drawing.Image)(RaldeRa.Properties.Resources.cart));
            this.tsbSmsPay.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSmsPay.Name = "tsbSmsPay";
            this.tsbSmsPay.Size = new System.Drawing.Size(59, 63);
            this.tsbSmsPay.Text = "短信充值";
            this.tsbSmsPay.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbSmsPay.Click += new System.EventHandler(this.SClickQuickToolBar);
            // 
            // tsbSalerecord
            // 
            this.tsbSalerecord.ForeColor = System.Drawing.Color.Black;
            this.tsbSalerecord.Image = ((System.Drawing.Image)(RaldeRa.Properties.Resources._20160412XSLC));
            this.tsbSalerecord.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSalerecord.Name = "tsbSalerecord";
            this.tsbSalerecord.Size = new System.Drawing.Size(59, 49);
            this.tsbSalerecord.Text = "销售流程";
            this.tsbSalerecord.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbSalerecord.Click += new System.EventHandler(this.SClickQuickToolBar);
            // 
            // tsbExplorer
            // 
            this.tsbExplorer.ForeColor = System.Drawing.Color.Black;
            this.tsbExplorer.Image = ((System.Drawing.Image)(RaldeRa.Properties.Resources.map));
            this.tsbExplorer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExplorer.Name = "tsbExplorer";
            this.tsbExplorer.Size = new System.Drawing.Size(59, 49);
            this.tsbExplorer.Text = "客户浏览";
            this.tsbExplorer.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbExplorer.Click += new System.EventHandler(this.SClickQuickToolBar);
            // 
            // tsbColumn
            // 
            this.tsbColumn.ForeColor = System.Drawing.Color.Black;
            this.tsbColumn.Image = ((System.Drawing.Image)(RaldeRa.Properties.Resources.set));
            this.tsbColumn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbColumn.Name = "tsbColumn";
            this.tsbColumn.Size = new System.Drawing.Size(59, 49);
            this.tsbColumn.Text = "字段设置";
            this.tsbColumn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbColumn.Click += new System.EventHandler(this.SClickQuickToolBar);
            // 
            // tsbWorkPlan
            // 
            this.tsbWorkPlan.ForeColor = System.Drawing.Color.Black;
            this.tsbWorkPlan.Image = ((System.Drawing.Image)(RaldeRa.Properties.Resources.reports));
            this.tsbWorkPlan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbWorkPlan.Name = "tsbWorkPlan";
            this.tsbWorkPlan.Size = new System.Drawing.Size(59, 49);
            this.tsbWorkPlan.Text = "工作计划";
            this.tsbWorkPlan.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbWorkPlan.Click += new System.EventHandler(this.SClickQuickToolBar);
            // 
            // statusMain
            // 
            this.statusMain.BackColor = System.Drawing.SystemColors.Control;
            this.statusMain.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.statusMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblCopyRight,
            this.lblUserOnline,
            this.lblSpace,
            this.lblTrecord,
            this.lblHelp,
            this.lblNotice,
            this.lblLoginNotice});
            this.statusMain.Location = new System.Drawing.Point(0, 642);
            this.statusMain.Name = "statusMain";
            this.statusMain.Size = new System.Drawing.Size(1155, 29);
            this.statusMain.TabIndex = 5;
            this.statusMain.Text = "statusMain";
            // 
            // lblCopyRight
            // 
            this.lblCopyRight.BackColor = System.Drawing.Color.Transparent;
            this.lblCopyRight.ForeColor = System.Drawing.Color.Black;
            this.lblCopyRight.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lblCopyRight.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            this.lblCopyRight.Name = "lblCopyRight";
            this.lblCopyRight.Size = new System.Drawing.Size(66, 24);
            this.lblCopyRight.Text = "版权所有";
            this.lblCopyRight.ToolTipText = "版权所有";
            // 
            // lblUserOnline
            // 
            this.lblUserOnline.ForeColor = System.Drawing.Color.Red;
            this.lblUserOnline.Name = "lblUserOnline";
            this.lblUserOnline.Size = new System.Drawing.Size(16, 24);
            this.lblUserOnline.Text = "生日提醒：";
            // 
            // lblSpace
            // 
            this.lblSpace.Name = "lblSpace";
            this.lblSpace.Size = new System.Drawing.Size(0, 24);
            // 
            // lblTrecord
            // 
            this.lblTrecord.Enabled = false;
            this.lblTrecord.Name = "lblTrecord";
            this.lblTrecord.Size = new System.Drawing.Size(877, 24);
            this.lblTrecord.Spring = true;
            // 
            // lblHelp
            // 
            this.lblHelp.BackColor = System.Drawing.Color.Transparent;
            this.lblHelp.ForeColor = System.Drawing.Color.Blue;
            this.lblHelp.IsLink = true;
            this.lblHelp.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lblHelp.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            this.lblHelp.Name = "lblHelp";
            this.lblHelp.Size = new System.Drawing.Size(55, 24);
            this.lblHelp.Text = "系统帮助";
            this.lblHelp.ToolTipText = "系统帮助";
            this.lblHelp.Click += new System.EventHandler(this.SChangedHelpBG);
            // 
            // lblNotice
            // 
            this.lblNotice.BackColor = System.Drawing.Color.Transparent;
            this.lblNotice.ForeColor = System.Drawing.Color.Black;
            this.lblNotice.Image = ((System.Drawing.Image)(RaldeRa.Properties.Resources.more));
            this.lblNotice.LinkColor = System.Drawing.Color.Blue;
            this.lblNotice.Name = "lblNotice";
            this.lblNotice.Size = new System.Drawing.Size(55, 24);
            this.lblNotice.Text = "公告";
            this.lblNotice.ToolTipText = "系统公告";
            this.lblNotice.Click += new System.EventHandler(this.SChangeMsgNotice);
            // 
            // lblLoginNotice
            // 
            this.lblLoginNotice.BackColor = System.Drawing.Color.Transparent;
            this.lblLoginNotice.ForeColor = System.Drawing.Color.Black;
            this.lblLoginNotice.Image = ((System.Drawing.Image)(RaldeRa.Properties.Resources.help));
            this.lblLoginNotice.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.lblLoginNotice.LinkColor = System.Drawing.Color.Blue;
            this.lblLoginNotice.Name = "lblLoginNotice";
            this.lblLoginNotice.Size = new System.Drawing.Size(71, 24);
            this.lblLoginNotice.Text = "通知中心";
            this.lblLoginNotice.ToolTipText = "通知中心";
            this.lblLoginNotice.Click += new System.EventHandler(this.SClickLoginNotice);
            // 
            // panelMessageInfo
            // 
            this.panelMessageInfo.BackColor = System.Drawing.Color.LightBlue;
            this.panelMessageInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelMessageInfo.BackgroundImage")));
            this.panelMessageInfo.Controls.Add(this.panelGlassMain);
            this.panelMessageInfo.Controls.Add(this.panelTitle);
            this.panelMessageInfo.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelMessageInfo.Location = new System.Drawing.Point(0, 92);
            this.panelMessageInfo.Name = "panelMessageInfo";
            this.panelMessageInfo.Size = new System.Drawing.Size(200, 550);
            this.panelMessageInfo.TabIndex = 6;
            // 
            // panelGlassMain
            // 
            this.panelGlassMain.BackColor = System.Drawing.Color.Transparent;
            this.panelGlassMain.Controls.Add(this.glassMain010);
            this.panelGlassMain.Controls.Add(this.glassMain009);
            this.panelGlassMain.Controls.Add(this.glassMain008);
            this.panelGlassMain.Controls.Add(this.glassMain007);
            this.panelGlassMain.Controls.Add(this.glassMain006);
            this.panelGlassMain.Controls.Add(this.glassMain005);
            this.panelGlassMain.Controls.Add(this.glassMain004);
            this.panelGlassMain.Controls.Add(this.glassMain003);
            this.panelGlassMain.Controls.Add(this.glassMain002);
            this.panelGlassMain.Controls.Add(this.glassMain001);
            this.panelGlassMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGlassMain.Location = new System.Drawing.Point(0, 30);
            this.panelGlassMain.Name = "panelGlassMain";
            this.panelGlassMain.Size = new System.Drawing.Size(200, 444);
            this.panelGlassMain.TabIndex = 3;
            // 
            // glassMain010
            // 
            this.glassMain010.Location = new System.Drawing.Point(21, 344);
            this.glassMain010.Name = "glassMain010";
            this.glassMain010.Size = new System.Drawing.Size(160, 31);
            this.glassMain010.TabIndex = 13;
            this.glassMain010.Text = "glassMain010";
            this.glassMain010.Click += new System.EventHandler(this.GlassTab_Click);
            // 
            // glassMain009
            // 
            this.glassMain009.Location = new System.Drawing.Point(21, 307);
            this.glassMain009.Name = "glassMain009";
            this.glassMain009.Size = new System.Drawing.Size(160, 31);
            this.glassMain009.TabIndex = 12;
            this.glassMain009.Text = "glassMain009";
            this.glassMain009.Click += new System.EventHandler(this.GlassTab_Click);
            // 
            // glassMain008
            // 
            this.glassMain008.Location = new System.Drawing.Point(21, 270);
            this.glassMain008.Name = "glassMain008";
            this.glassMain008.Size = new System.Drawing.Size(160, 31);
            this.glassMain008.TabIndex = 11;
            this.glassMain008.Text = "glassMain008";
            this.glassMain008.Click += new System.EventHandler(this.GlassTab_Click);
            // 
            // glassMain007
            // 
            this.glassMain007.Location = new System.Drawing.Point(21, 233);
            this.glassMain007.Name = "glassMain007";
            this.glassMain007.Size = new System.Drawing.Size(160, 31);
            this.glassMain007.TabIndex = 10;
            this.glassMain007.Text = "glassMain007";
            this.glassMain007.Click += new System.EventHandler(this.GlassTab_Click);
            // 
            // glassMain006
            // 
            this.glassMain006.Location = new System.Drawing.Point(21, 196);
            this.glassMain006.Name = "glassMain006";
            this.glassMain006.Size = new System.Drawing.Size(160, 31);
            this.glassMain006.TabIndex = 9;
            this.glassMain006.Text = "glassMain006";
            this.glassMain006.Click += new System.EventHandler(this.GlassTab_Click);
            // 
            // glassMain005
            // 
            this.glassMain005.Location = new System.Drawing.Point(21, 159);
            this.glassMain005.Name = "glassMain005";
            this.glassMain005.Size = new System.Drawing.Size(160, 31);
            this.glassMain005.TabIndex = 8;
            this.glassMain005.Text = "glassMain005";
            this.glassMain005.Click += new System.EventHandler(this.GlassTab_Click);
            // 
            // glassMain004
            // 
            this.glassMain004.Location = new System.Drawing.Point(21, 122);
            this.glassMain004.Name = "glassMain004";
            this.glassMain004.Size = new System.Drawing.Size(160, 31);
            this.glassMain004.TabIndex = 7;
            this.glassMain004.Text = "glassMain004";
            this.glassMain004.Click += new System.EventHandler(this.GlassTab_Click);
            // 
            // glassMain003
            // 
            this.glassMain003.Location = new System.Drawing.Point(21, 85);
            this.glassMain003.Name = "glassMain003";
            this.glassMain003.Size = new System.Drawing.Size(160, 31);
            this.glassMain003.TabIndex = 6;
            this.glassMain003.Text = "glassMain003";
            this.glassMain003.Click += new System.EventHandler(this.GlassTab_Click);
            // 
            // glassMain002
            // 
            this.glassMain002.Location = new System.Drawing.Point(21, 48);
            this.glassMain002.Name = "glassMain002";
            this.glassMain002.Size = new System.Drawing.Size(160, 31);
            this.glassMain002.TabIndex = 5;
            this.glassMain002.Text = "glassMain002";
            this.glassMain002.Click += new System.EventHandler(this.GlassTab_Click);
            // 
            // glassMain001
            // 
            this.glassMain001.Location = new System.Drawing.Point(21, 11);
            this.glassMain001.Name = "glassMain001";
            this.glassMain001.Size = new System.Drawing.Size(160, 31);
            this.glassMain001.TabIndex = 4;
            this.glassMain001.Text = "glassMain001";
            this.glassMain001.Click += new System.EventHandler(this.GlassTab_Click);
            // 
            // panelTitle
            // 
            this.panelTitle.BackColor = System.Drawing.Color.Transparent;
            this.panelTitle.Controls.Add(this.panelShowInfo);
            this.panelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTitle.Location = new System.Drawing.Point(0, 0);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new System.Drawing.Size(200, 30);
            this.panelTitle.TabIndex = 1;
            // 
            // panelShowInfo
            // 
            this.panelShowInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelShowInfo.BackgroundImage")));
            this.panelShowInfo.Controls.Add(this.lblShowInfo);
            this.panelShowInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelShowInfo.Location = new System.Drawing.Point(0, 0);
            this.panelShowInfo.Name = "panelShowInfo";
            this.panelShowInfo.Size = new System.Drawing.Size(200, 29);
            this.panelShowInfo.TabIndex = 4;
            // 
            // lblShowInfo
            // 
            this.lblShowInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblShowInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblShowInfo.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblShowInfo.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblShowInfo.Location = new System.Drawing.Point(0, 0);
            this.lblShowInfo.Name = "lblShowInfo";
            this.lblShowInfo.Size = new System.Drawing.Size(200, 29);
            this.lblShowInfo.TabIndex = 1;
            this.lblShowInfo.Text = "客户管理";
            this.lblShowInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelMain
            // 
            this.panelMain.BackColor = System.Drawing.Color.White;
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(200, 92);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(955, 550);
            this.panelMain.TabIndex = 7;
            // 
            // chkMSGTimer
            // 
            this.chkMSGTimer.Tick += new System.EventHandler(this.SChangedOut);
            // 
            // niUserIcon
            // 
            this.niUserIcon.Icon = RaldeRa.Properties.Resources.icon;
            this.niUserIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.SChangedFormIconNotifyIcon);
            // 
            // ChkMsgBirthdayTimer
            // 
            this.ChkMsgBirthdayTimer.Tick += new System.EventHandler(this.SChangedRecordGo1);
            // 
            // chkTrecordTimer
            // 
            this.chkTrecordTimer.Tick += new System.EventHandler(this.SChangedTrecordTimer);
            // 
            // qMainToolBar
            // 
            this.qMainToolBar.BackColor = System.Drawing.Color.SteelBlue;
            this.qMainToolBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.qMainToolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.qMainToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSystem,
            this.toolSystemMenu,
            this.lblShowToday,
            this.tsbClose,
            this.tsbWeb});
            this.qMainToolBar.Location = new System.Drawing.Point(0, 66);
            this.qMainToolBar.Name = "qMainToolBar";
            this.qMainToolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.qMainToolBar.Size = new System.Drawing.Size(1155, 26);
            this.qMainToolBar.TabIndex = 0;
            this.qMainToolBar.Text = "qMainToolBar";
            // 
            // tsbSystem
            // 
            this.tsbSystem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbSystem.ForeColor = System.Drawing.Color.LightCyan;
            this.tsbSystem.Image = ((System.Drawing.Image)(resources.GetObject("tsbSystem.Image")));
            this.tsbSystem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSystem.Name = "tsbSystem";
            this.tsbSystem.Size = new System.Drawing.Size(23, 23);
            this.tsbSystem.Text = "|";
            // 
            // toolSystemMenu
            // 
            this.toolSystemMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolSystemMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolUserSetting,
            this.toolUserAutoRoles,
            this.toolAddPart,
            this.toolUserFormSet,
            this.toolColumnFrmSet,
            this.toolFileSet,
            this.toolSeparator1,
            this.toolMyInfos,
            this.toolUserPosRoles,
            this.toolUserGPosRoles,
            this.toolUserRoles,
            this.toolSeparator2,
            this.toolYYStatic,
            this.toolPrintTemplate,
            this.toolUserSmsRoles,
            this.toolUserMailRoles,
            this.toolAbout});
            this.toolSystemMenu.ForeColor = System.Drawing.Color.LightCyan;
            this.toolSystemMenu.Image = ((System.Drawing.Image)(resources.GetObject("toolSystemMenu.Image")));
            this.toolSystemMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolSystemMenu.Name = "toolSystemMenu";
            this.toolSystemMenu.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.toolSystemMenu.Size = new System.Drawing.Size(56, 23);
            this.toolSystemMenu.Text = "系统选项";
            this.toolSystemMenu.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolUserSetting
            // 
            this.toolUserSetting.Image = ((System.Drawing.Image)(RaldeRa.Properties.Resources.built));
            this.toolUserSetting.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolUserSetting.Name = "toolUserSetting";
            this.toolUserSetting.Size = new System.Drawing.Size(146, 22);
            this.toolUserSetting.Text = "参数设置";
            this.toolUserSetting.Click += new System.EventHandler(this.SClickOptionMainTS);
            // 
            // toolUserAutoRoles
            // 
            this.toolUserAutoRoles.Image = ((System.Drawing.Image)(RaldeRa.Properties.Resources.addUsers));
            this.toolUserAutoRoles.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolUserAutoRoles.Name = "toolUserAutoRoles";
            this.toolUserAutoRoles.Size = new System.Drawing.Size(146, 22);
            this.toolUserAutoRoles.Text = "客户自动分配";
            this.toolUserAutoRoles.Click += new System.EventHandler(this.SClickCusRoleMainTS);
            // 
            // toolAddPart
            // 
            this.toolAddPart.Image = ((System.Drawing.Image)(RaldeRa.Properties.Resources.build11));
            this.toolAddPart.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolAddPart.Name = "toolAddPart";
            this.toolAddPart.Size = new System.Drawing.Size(146, 22);
            this.toolAddPart.Text = "进销存选项";
            this.toolAddPart.Visible = false;
            this.toolAddPart.Click += new System.EventHandler(this.SClickAddNewPartBtn);
            // 
            // toolUserFormSet
            // 
            this.toolUserFormSet.Image = ((System.Drawing.Image)(RaldeRa.Properties.Resources.open11));
            this.toolUserFormSet.Name = "toolUserFormSet";
            this.toolUserFormSet.Size = new System.Drawing.Size(146, 22);
            this.toolUserFormSet.Text = "菜单设置";
            this.toolUserFormSet.Click += new System.EventHandler(this.SClickToolBtnSets);
            // 
            // toolColumnFrmSet
            // 
            this.toolColumnFrmSet.Image = ((System.Drawing.Image)(RaldeRa.Properties.Resources.employ));
            this.toolColumnFrmSet.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolColumnFrmSet.Name = "toolColumnFrmSet";
            this.toolColumnFrmSet.Size = new System.Drawing.Size(146, 22);
            this.toolColumnFrmSet.Text = "字段设置";
            this.toolColumnFrmSet.Click += new System.EventHandler(this.SClickExportBtn);
            // 
            // toolFileSet
            // 
            this.toolFileSet.Image = ((System.Drawing.Image)(RaldeRa.Properties.Resources.renovation));
            this.toolFileSet.Name = "toolFileSet";
            this.toolFileSet.Size = new System.Drawing.Size(146, 22);
            this.toolFileSet.Text = "共享资料设置";
            this.toolFileSet.Click += new System.EventHandler(this.SClickFileSets);
            // 
            // toolSeparator1
            // 
            this.toolSeparator1.Name = "toolSeparator1";
            this.toolSeparator1.Size = new System.Drawing.Size(143, 6);
            // 
            // toolMyInfos
            // 
            this.toolMyInfos.Image = ((System.Drawing.Image)(RaldeRa.Properties.Resources.priviate));
            this.toolMyInfos.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolMyInfos.Name = "toolMyInfos";
            this.toolMyInfos.Size = new System.Drawing.Size(146, 22);
            this.toolMyInfos.Text = "我的账户";
            this.toolMyInfos.Click += new System.EventHandler(this.SChangedMyInfos);
            // 
            // toolUserPosRoles
            // 
            this.toolUserPosRoles.Image = ((System.Drawing.Image)(RaldeRa.Properties.Resources.rolesetting));
            this.toolUserPosRoles.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolUserPosRoles.Name = "toolUserPosRoles";
            this.toolUserPosRoles.Size = new System.Drawing.Size(146, 22);
            this.toolUserPosRoles.Text = "岗位权限设置";
            this.toolUserPosRoles.Click += new System.EventHandler(this.SClickRolesMainTS);
            // 
            // toolUserGPosRoles
            // 
            this.toolUserGPosRoles.Image = ((System.Drawing.Image)(RaldeRa.Properties.Resources.povne));
            this.toolUserGPosRoles.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolUserGPosRoles.Name = "toolUserGPosRoles";
            this.toolUserGPosRoles.Size = new System.Drawing.Size(146, 22);
            this.toolUserGPosRoles.Text = "部门权限设置";
            this.toolUserGPosRoles.Click += new System.EventHandler(this.SClickGroupRolesMainTS);
            // 
            // toolUserRoles
            // 
            this.toolUserRoles.Image = ((System.Drawing.Image)(RaldeRa.Properties.Resources.opensqwa02));
            this.toolUserRoles.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolUserRoles.Name = "toolUserRoles";
            this.toolUserRoles.Size = new System.Drawing.Size(146, 22);
            this.toolUserRoles.Text = "账户管理";
            this.toolUserRoles.Click += new System.EventHandler(this.SChangedUserInfosTool);
            // 
            // toolSeparator2
            // 
            this.toolSeparator2.Name = "toolSeparator2";
            this.toolSeparator2.Size = new System.Drawing.Size(143, 6);
            // 
            // toolYYStatic
            // 
            this.toolYYStatic.Name = "toolYYStatic";
            this.toolYYStatic.Size = new System.Drawing.Size(146, 22);
            this.toolYYStatic.Text = "业绩统计";
            this.toolYYStatic.Visible = false;
            this.toolYYStatic.Click += new System.EventHandler(this.SClickYYStatic);
            // 
            // toolPrintTemplate
            // 
            this.toolPrintTemplate.Image = ((System.Drawing.Image)(RaldeRa.Properties.Resources.renovation));
            this.toolPrintTemplate.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolPrintTemplate.Name = "toolPrintTemplate";
            this.toolPrintTemplate.Size = new System.Drawing.Size(146, 22);
            this.toolPrintTemplate.Text = "快速打印";
            this.toolPrintTemplate.Click += new System.EventHandler(this.SClickTemplateMainTS);
            // 
            // toolUserSmsRoles
            // 
            this.toolUserSmsRoles.Image = ((System.Drawing.Image)(RaldeRa.Properties.Resources.mssage052));
            this.toolUserSmsRoles.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolUserSmsRoles.Name = "toolUserSmsRoles";
            this.toolUserSmsRoles.Size = new System.Drawing.Size(146, 22);
            this.toolUserSmsRoles.Text = "短信模板设置";
            this.toolUserSmsRoles.Click += new System.EventHandler(this.SClickMsgRoleMainTS);
            // 
            // toolUserMailRoles
            // 
            this.toolUserMailRoles.Image = ((System.Drawing.Image)(RaldeRa.Properties.Resources.email_bg_picture));
            this.toolUserMailRoles.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolUserMailRoles.Name = "toolUserMailRoles";
            this.toolUserMailRoles.Size = new System.Drawing.Size(146, 22);
            this.toolUserMailRoles.Text = "邮箱配置";
            this.toolUserMailRoles.Click += new System.EventHandler(this.SClickMailRoleMainTS);
            // 
            // toolAbout
            // 
            this.toolAbout.Name = "toolAbout";
            this.toolAbout.Size = new System.Drawing.Size(146, 22);
            this.toolAbout.Text = "关于系统";
            this.toolAbout.Click += new System.EventHandler(this.SClickHelpMainTS);
            // 
            // lblShowToday
            // 
            this.lblShowToday.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblShowToday.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblShowToday.Name = "lblShowToday";
            this.lblShowToday.Size = new System.Drawing.Size(13, 23);
            this.lblShowToday.Text = "今天";
            // 
            // tsbClose
            // 
            this.tsbClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbClose.ForeColor = System.Drawing.Color.AliceBlue;
            this.tsbClose.Image = ((System.Drawing.Image)(resources.GetObject("tsbClose.Image")));
            this.tsbClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbClose.Name = "tsbClose";
            this.tsbClose.Size = new System.Drawing.Size(43, 23);
            this.tsbClose.Text = "退出系统";
            this.tsbClose.Click += new System.EventHandler(this.SChangedCloseOut1);
            // 
            // tsbWeb
            // 
            this.tsbWeb.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbWeb.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbWeb.ForeColor = System.Drawing.Color.AliceBlue;
            this.tsbWeb.Image = ((System.Drawing.Image)(resources.GetObject("tsbWeb.Image")));
            this.tsbWeb.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbWeb.Name = "tsbWeb";
            this.tsbWeb.Size = new System.Drawing.Size(43, 23);
            this.tsbWeb.Text = "在线服务";
            this.tsbWeb.Click += new System.EventHandler(this.SClickWeb);
            // 
            // lblLogo
            // 
            this.lblLogo.BackColor = System.Drawing.Color.Transparent;
            this.lblLogo.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblLogo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLogo.Location = new System.Drawing.Point(0, 0);
            this.lblLogo.Name = "lblLogo";
            this.lblLogo.Size = new System.Drawing.Size(414, 66);
            this.lblLogo.TabIndex = 35;
            this.lblLogo.Tag = "";
            this.lblLogo.Visible = false;
            // 
            // panelUser
            // 
            this.panelUser.BackColor = System.Drawing.Color.Transparent;
            this.panelUser.Controls.Add(this.panelUserLogo);
            this.panelUser.Controls.Add(this.niUserDesc);
            this.panelUser.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelUser.Location = new System.Drawing.Point(888, 0);
            this.panelUser.Name = "panelUser";
            this.panelUser.Size = new System.Drawing.Size(267, 66);
            this.panelUser.TabIndex = 7;
            // 
            // panelUserLogo
            // 
            this.panelUserLogo.Controls.Add(this.picUserLogo);
            this.panelUserLogo.Controls.Add(this.pictureLogo01);
            this.panelUserLogo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelUserLogo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelUserLogo.Location = new System.Drawing.Point(0, 27);
            this.panelUserLogo.Name = "panelUserLogo";
            this.panelUserLogo.Size = new System.Drawing.Size(267, 39);
            this.panelUserLogo.TabIndex = 1;
            // 
            // picUserLogo
            // 
            this.picUserLogo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picUserLogo.Location = new System.Drawing.Point(0, 0);
            this.picUserLogo.Name = "picUserLogo";
            this.picUserLogo.Size = new System.Drawing.Size(162, 39);
            this.picUserLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picUserLogo.TabIndex = 2;
            this.picUserLogo.TabStop = false;
            this.picUserLogo.MouseLeave += new System.EventHandler(this.SChangedLogoLeave);
            this.picUserLogo.Click += new System.EventHandler(this.SClickLogoWeb);
            this.picUserLogo.MouseEnter += new System.EventHandler(this.SChangedLogoEnter);
            // 
            // niUserDesc
            // 
            this.niUserDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.niUserDesc.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.niUserDesc.Location = new System.Drawing.Point(0, 0);
            this.niUserDesc.Name = "niUserDesc";
            this.niUserDesc.Size = new System.Drawing.Size(267, 27);
            this.niUserDesc.TabIndex = 0;
            this.niUserDesc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelTop
            // 
            this.panelTop.BackgroundImage = ((System.Drawing.Image)(RaldeRa.Properties.Resources.dtbg));
            this.panelTop.Controls.Add(this.panelTopLeft);
            this.panelTop.Controls.Add(this.panelUser);
            this.panelTop.Controls.Add(this.qMainToolBar);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(1155, 92);
            this.panelTop.TabIndex = 0;
            // 
            // panelTopLeft
            // 
            this.panelTopLeft.BackColor = System.Drawing.Color.Transparent;
            this.panelTopLeft.Controls.Add(this.panelBtnMValue);
            this.panelTopLeft.Controls.Add(this.lblLogo);
            this.panelTopLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTopLeft.Location = new System.Drawing.Point(0, 0);
            this.panelTopLeft.Name = "panelTopLeft";
            this.panelTopLeft.Size = new System.Drawing.Size(888, 66);
            this.panelTopLeft.TabIndex = 9;
            // 
            // chkUserAuthorizateTimer
            // 
            this.chkUserAuthorizateTimer.Tick += new System.EventHandler(this.SChangedUsbTimer);
            // 
            // pictureLogo01
            // 
            this.pictureLogo01.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureLogo01.Image = ((System.Drawing.Image)(RaldeRa.Properties.Resources.btn_dh_3_off));
            this.pictureLogo01.Location = new System.Drawing.Point(162, 0);
            this.pictureLogo01.Name = "pictureLogo01";
            this.pictureLogo01.Size = new System.Drawing.Size(105, 39);
            this.pictureLogo01.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureLogo01.TabIndex = 1;
            this.pictureLogo01.TabStop = false;
            this.pictureLogo01.MouseLeave += new System.EventHandler(this.SChangedUserLogo2Event);
            this.pictureLogo01.Click += new System.EventHandler(this.SChangedMinForm);
            this.pictureLogo01.MouseEnter += new System.EventHandler(this.SChangedUserLogo1Event);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1155, 671);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelMessageInfo);
            this.Controls.Add(this.statusMain);
            this.Controls.Add(this.panelTop);
            this.Icon = RaldeRa.Properties.Resources.icon;
            this.Name = "MainForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "主菜单";
            this.Load += new System.EventHandler(this.MainFormLoad);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SChangedMainFormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SChangedMainFormClosing);
            this.panelBtnMValue.ResumeLayout(false);
            this.panelBtnMValue.PerformLayout();
            this.statusMain.ResumeLayout(false);
            this.statusMain.PerformLayout();
            this.panelMessageInfo.ResumeLayout(false);
            this.panelGlassMain.ResumeLayout(false);
            this.panelTitle.ResumeLayout(false);
            this.panelShowInfo.ResumeLayout(false);
            this.qMainToolBar.ResumeLayout(false);
            this.qMainToolBar.PerformLayout();
            this.panelUser.ResumeLayout(false);
            this.panelUserLogo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picUserLogo)).EndInit();
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelTopLeft.ResumeLayout(false);
            this.panelTopLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogo01)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
