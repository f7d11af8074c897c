/*
 * Small topmost window that copies AlarmService.lstAlarm into its list box on load and moves to
 * the bottom-right corner of the primary screen's working area.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BaseWinFrom;
using Com.KHSYS.AppCode.Notice;

namespace Com.KHSYS.Forms.Notice
{
    /// <summary>
    /// 今日提醒：在屏幕右下角列出 AlarmService.lstAlarm
    /// </summary>
    public class FormAlarm : BaseForm
    {
        private System.ComponentModel.IContainer components = null;

        public FormAlarm()
        {
            this.InitializeComponent();
        }

        #region 事件
        void FormAlarm_Load(object sender, EventArgs e)
        {
            // Entries are copied once at load; items added to the shared list later do not show
            // here.
            lstAlarm.Items.AddRange(AlarmService.lstAlarm.ToArray());
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            // WorkingArea leaves out the taskbar; StartPosition is Manual, so this location is
            // kept.
            this.Location = new Point(area.Right - this.Width, area.Bottom - this.Height);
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
            this.lstAlarm = new System.Windows.Forms.ListBox();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.lstAlarm);
            this.contentPanel.Location = new System.Drawing.Point(2, 31);
            this.contentPanel.Size = new System.Drawing.Size(296, 187);
            // 
            // lstAlarm
            // 
            this.lstAlarm.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstAlarm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstAlarm.HorizontalScrollbar = true;
            this.lstAlarm.Name = "lstAlarm";
            // 
            // FormAlarm
            // 
            this.ClientSize = new System.Drawing.Size(300, 220);
            this.Name = "FormAlarm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "今日提醒";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormAlarm_Load);
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private ListBox lstAlarm;
    }
}
