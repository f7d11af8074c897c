/*
 * Shows a report page in a form filled by a single WebBrowser control. When the form loads, the
 * browser navigates to the Report.aspx page under the application's Web folder.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace RaldeRa.Forms
{
    /// <summary>
    /// 用于展示报表、图表窗体
    /// </summary>
    public class FormWebReport : Form
    {
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.ComponentModel.IContainer components = null;
        public FormWebReport()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// 释放
        /// </summary>
        /// <param name="disposing"></param>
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
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(592, 432);
            this.webBrowser1.TabIndex = 0;
            // 
            // FormWebReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 432);
            this.Controls.Add(this.webBrowser1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormWebReport";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TELVATRA Report";
            this.Load += new System.EventHandler(this.FormWebReport_Load);
            this.ResumeLayout(false);
        }
        /// <summary>
        /// form窗体加载触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void FormWebReport_Load(object sender, EventArgs e)
        {
            // For example, an AppPath of C:\Tool gives C:\Tool\Web\Report.aspx. If AppPath already
            // ends with a backslash, the path gets a doubled separator.
            webBrowser1.Navigate(string.Format("{0}\\Web\\Report.aspx", GPZ.AppCommons.FunctionParam.AppPath));
        }
    }
}
