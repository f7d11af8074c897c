/*
 * Shows the page at FunctionParam.ServiceUrl in an embedded WebBrowser and offers a link that
 * opens the same address in the system browser through QCommon.openUrl. On load, a non-empty
 * address shows the link and navigates to it. An empty address shows only the notice label and
 * leaves the browser blank.
 */
using System;
using System.Windows.Forms;
using BaseWinFrom;
using GPZ.AppCommons;
using GPZ.AppCommons.Common;

namespace RaldeRa.Forms.User
{
    /// <summary>
    /// 在线服务：显示服务地址（FunctionParam.ServiceUrl）的页面，也可在浏览器中打开
    /// </summary>
    public class FormWeb : BaseForm
    {
        private System.ComponentModel.IContainer components = null;

        public FormWeb()
        {
            this.InitializeComponent();
        }

        #region 在线服务
        void FormWeb_Load(object sender, EventArgs e)
        {
            // The link and the notice label are both docked to the top and are never visible
            // together, so exactly one line sits above the browser.
            lnkOpen.Visible = FunctionParam.ServiceUrl.Length > 0;
            lnkOpen.Text = FunctionParam.ServiceUrl.Length > 0 ? "在浏览器中打开 " + FunctionParam.ServiceUrl : string.Empty;
            lblInfo.Visible = !lnkOpen.Visible;
            if (lnkOpen.Visible)
            {
                browser.Navigate(FunctionParam.ServiceUrl);
            }
        }

        void lnkOpen_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            QCommon.openUrl(FunctionParam.ServiceUrl);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lnkOpen = new System.Windows.Forms.LinkLabel();
            this.lblInfo = new System.Windows.Forms.Label();
            this.browser = new System.Windows.Forms.WebBrowser();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.browser);
            this.contentPanel.Controls.Add(this.lblInfo);
            this.contentPanel.Controls.Add(this.lnkOpen);
            this.contentPanel.Location = new System.Drawing.Point(2, 31);
            this.contentPanel.Size = new System.Drawing.Size(796, 517);
            // 
            // lnkOpen
            // 
            this.lnkOpen.Dock = System.Windows.Forms.DockStyle.Top;
            this.lnkOpen.Name = "lnkOpen";
            this.lnkOpen.Size = new System.Drawing.Size(796, 24);
            this.lnkOpen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkOpen.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkOpen_LinkClicked);
            // 
            // lblInfo
            // 
            this.lblInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(796, 24);
            this.lblInfo.Text = "未设置在线服务地址。";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // browser
            // 
            this.browser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browser.Name = "browser";
            // 
            // FormWeb
            // 
            this.ClientSize = new System.Drawing.Size(800, 550);
            this.Name = "FormWeb";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "在线服务";
            this.Load += new System.EventHandler(this.FormWeb_Load);
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private LinkLabel lnkOpen;
        private Label lblInfo;
        private WebBrowser browser;
    }
}
