/*
 * Shows a borderless About window over a background image. Because the window has no title bar,
 * pressing the mouse anywhere on the form sends Win32 messages that start a window move. On load
 * it fills the labels from software and system parameters and from one lookup row. If that row
 * marks the software as unauthorised, a red notice appears with its limit and expiry. The links
 * open the vendor site, an authorisation dialog or FormKT, and the count label is re-read after
 * FormKT closes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RaldeRa.Properties;

namespace RaldeRa.Forms.User
{
    /// <summary>
    /// 关于窗体
    /// </summary>
    public class FormAbout : Form
    {
        public const int WM_SYSCOMMAND = 0x0112;//定义windows系统消息  
        public const int SC_MOVE = 0xF010;//系统消息里定义的SC_MOVE常量,将这个值作用于WM_SYSCOMMAND会让系统认为在标题栏(Captain)上按下了鼠标?
        public const int HTCAPTION = 0X0002;//鼠标落下的位置值，表示标题栏?

        //释放鼠标捕获  告诉windows取消鼠标捕获  
        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        public static extern bool ReleaseCapture();
        //将一个应用程序定义的值发送到指定窗口或窗口  
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);
        private System.Windows.Forms.Label lblClose;
        private System.Windows.Forms.Label lblCopyright;
        private System.Windows.Forms.Label lblAuthority;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Label lblUpdateVersion;
        private System.Windows.Forms.LinkLabel linkLabel3;
        /// <summary>
        /// Starts with no text and zero width; it is filled only in FormAbout_Load when the lookup
        /// row reports no authorisation.
        /// </summary>
        private Label lblBlock;
        private System.ComponentModel.IContainer components = null;
        public FormAbout()
        {
            this.InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.lblClose = new System.Windows.Forms.Label();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.lblAuthority = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.lblUpdateVersion = new System.Windows.Forms.Label();
            this.linkLabel3 = new System.Windows.Forms.LinkLabel();
            this.lblBlock = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblClose
            // 
            this.lblClose.BackColor = System.Drawing.Color.Transparent;
            this.lblClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblClose.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblClose.Location = new System.Drawing.Point(588, 11);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(36, 20);
            this.lblClose.TabIndex = 9;
            this.lblClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblClose.Click += new System.EventHandler(this.LblClose_Click);
            // 
            // lblCopyright
            // 
            this.lblCopyright.AutoSize = true;
            this.lblCopyright.BackColor = System.Drawing.Color.White;
            this.lblCopyright.Location = new System.Drawing.Point(108, 326);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(83, 12);
            this.lblCopyright.TabIndex = 10;
            this.lblCopyright.Text = "（暂未授权注册）";
            // 
            // lblAuthority
            // 
            this.lblAuthority.AutoSize = true;
            this.lblAuthority.BackColor = System.Drawing.Color.White;
            this.lblAuthority.Location = new System.Drawing.Point(108, 352);
            this.lblAuthority.Name = "lblAuthority";
            this.lblAuthority.Size = new System.Drawing.Size(203, 12);
            this.lblAuthority.TabIndex = 11;
            this.lblAuthority.Text = "";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(375, 352);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(125, 12);
            this.linkLabel1.TabIndex = 12;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "http://www.vendor.example";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabel1_LinkClicked);
            // 
            // lblUpdateVersion
            // 
            this.lblUpdateVersion.AutoSize = true;
            this.lblUpdateVersion.BackColor = System.Drawing.Color.White;
            this.lblUpdateVersion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblUpdateVersion.Location = new System.Drawing.Point(375, 326);
            this.lblUpdateVersion.Name = "lblUpdateVersion";
            this.lblUpdateVersion.Size = new System.Drawing.Size(149, 12);
            this.lblUpdateVersion.TabIndex = 13;
            this.lblUpdateVersion.Text = "未授权用户：（0家)";
            this.lblUpdateVersion.Click += new System.EventHandler(this.LblUpdateVersion_Click);
            // 
            // linkLabel3
            // 
            this.linkLabel3.AutoSize = true;
            this.linkLabel3.Location = new System.Drawing.Point(547, 326);
            this.linkLabel3.Name = "linkLabel3";
            this.linkLabel3.Size = new System.Drawing.Size(53, 12);
            this.linkLabel3.TabIndex = 14;
            this.linkLabel3.TabStop = true;
            this.linkLabel3.Text = " 授权管理";
            this.linkLabel3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabel3_LinkClicked);
            // 
            // lblBlock
            // 
            this.lblBlock.AutoSize = true;
            this.lblBlock.BackColor = System.Drawing.Color.White;
            this.lblBlock.ForeColor = System.Drawing.Color.Red;
            this.lblBlock.Location = new System.Drawing.Point(108, 383);
            this.lblBlock.Name = "lblBlock";
            this.lblBlock.Size = new System.Drawing.Size(0, 12);
            this.lblBlock.TabIndex = 15;
            // 
            // FormAbout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::RaldeRa.Properties.Resources.img_about_bg;
            this.ClientSize = new System.Drawing.Size(627, 426);
            this.Controls.Add(this.lblBlock);
            this.Controls.Add(this.linkLabel3);
            this.Controls.Add(this.lblUpdateVersion);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.lblAuthority);
            this.Controls.Add(this.lblCopyright);
            this.Controls.Add(this.lblClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAbout";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "关于管瓶子财税云";
            this.Load += new System.EventHandler(this.FormAbout_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormLogin_MouseDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        protected void FormLogin_MouseDown(object sender, MouseEventArgs e)
        {
            ReleaseCapture();//释放鼠标，在MouvDown的时候调用windows的另一个api函数  (必须加，如果没有这句话，表示我窗口上的控件在鼠标点击过程中依然能把持住鼠标)  
            // wParam is 0xF010 + 0x0002 = 0xF012, which makes Windows begin a mouse-driven move as
            // if the caption were grabbed; this is the only way to drag the window, since
            // FormBorderStyle is None.
            SendMessage(this.Handle, WM_SYSCOMMAND, SC_MOVE + HTCAPTION, 0);//发送一个Capture消息(表示我条点击了窗口的标题栏[Captain])给windows系统.  
        }
        /// <summary>
        /// 关闭当前窗体触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void LblClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 超链接跳转打开自己软件服务商
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LinkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The label's own text is used as the address, so editing the displayed text changes
            // where the link goes.
            GPZ.AppCommons.Common.QCommon.openUrl(this.linkLabel1.Text);
        }

        private void FormAbout_Load(object sender, EventArgs e)
        {
            // Shown only when the mode, compared case-insensitively through ToLower, is "cloud" or
            // "saas" and cusTabShow contains the marker text. For example, "Cloud" qualifies, but
            // only if the marker is also present.
            this.linkLabel3.Visible = (GPZ.TService.AppCode.Common.Authorizate.AuthorizateMode.ToLower().Equals("cloud") || GPZ.TService.AppCode.Common.Authorizate.AuthorizateMode.ToLower().Equals("saas"))
                && GPZ.AppCommons.FunctionParam.cusTabShow.Contains("<授权管理>"
                );
            this.lblUpdateVersion.Text = string.Format("未授权用户：（{0}家)", Com.KHSYS.AppCode.SysParam.SysParamService.usernum);
            // Joins SoftName, a fixed version string and the GetCopyright text, replacing the
            // designer's placeholder.
            this.lblCopyright.Text = GPZ.AppCommons.FunctionParam.SoftName + "，版本：1.0.5588" + GPZ.AppCommons.Common.QCommon.GetCopyright();
            Com.KHSYS.AppCode.SysParam.SysParamService bll = new Com.KHSYS.AppCode.SysParam.SysParamService();
            // Only the first returned row is used; with no rows or a null table, lblBlock stays
            // empty.
            DataTable dt = bll.GetSysTBList(" and sysid=1 and dataType='TIPS' and Name='__判断是否已授权__'");
            if (dt != null && dt.Rows.Count > 0)
            {
                string value = dt.Rows[0]["firstPath"].ToString();
                string date = dt.Rows[0]["password"].ToString();
                // For example, firstPath "0,5" splits into {"0","5"}, so the notice shows limit 5
                // and the password column's text as the expiry. When the first part is "0", a
                // second part must exist, because split[1] is read.
                string[] split = value.Split(',');
                if (split[0].ToString().Equals("0"))
                {
                    //表示未授权
                    this.lblBlock.Visible = true;
                    this.lblBlock.Text = string.Format("此软件使用限制：{0}，授权过期时间：{1}", split[1].ToString(), date.ToString());
                }
            }
        }

        private void LblUpdateVersion_Click(object sender, EventArgs e)
        {
            GPZ.TService.FormAuthorize frmOrg1 = new GPZ.TService.FormAuthorize();
            frmOrg1.ShowDialog();
            // ShowDialog blocks until the dialog closes. A form shown modally is not disposed on
            // close, so it is disposed explicitly here.
            frmOrg1.Dispose();
        }

        private void LinkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FormKT frmOrg1 = new FormKT();
            frmOrg1.ShowDialog();
            frmOrg1.Dispose();
            // Re-reads the static usernum after the dialog closes, so the label shows any change
            // made while it was open.
            this.lblUpdateVersion.Text = string.Format("未授权用户：（{0}家)", Com.KHSYS.AppCode.SysParam.SysParamService.usernum);
        }
    }
}
