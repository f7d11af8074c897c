/*
 * Borderless, screen-centred splash window that shows FunctionParam.SoftName as its title and a
 * one-line status. The status changes only through PreLoad.
 */
using System;
using System.Windows.Forms;
using GPZ.AppCommons;

namespace RaldeRa.Forms
{
    /// <summary>
    /// 启动画面
    /// </summary>
    public class UIForm : Form
    {
        private System.ComponentModel.IContainer components = null;

        public UIForm()
        {
            this.InitializeComponent();
            this.lbTitle.Text = FunctionParam.SoftName;
        }

        /// <summary>
        /// 权限参数已读，接着读取数据库设置：更新提示并立即重绘
        /// </summary>
        public void PreLoad()
        {
            this.lbState.Text = "正在读取数据库设置...";
            // Refresh repaints at once. Without it, the new text would not appear until the
            // message loop runs again, which may be after the slow work that follows.
            this.Refresh();
        }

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
            this.lbTitle = new System.Windows.Forms.Label();
            this.lbState = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Font = new System.Drawing.Font("SimSun", 18F, System.Drawing.FontStyle.Bold);
            this.lbTitle.ForeColor = System.Drawing.Color.White;
            this.lbTitle.Location = new System.Drawing.Point(20, 60);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(360, 40);
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbState
            // 
            this.lbState.ForeColor = System.Drawing.Color.White;
            this.lbState.Location = new System.Drawing.Point(20, 150);
            this.lbState.Name = "lbState";
            this.lbState.Size = new System.Drawing.Size(360, 23);
            this.lbState.Text = "正在启动...";
            this.lbState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // UIForm
            // 
            this.BackColor = System.Drawing.Color.SteelBlue;
            this.ClientSize = new System.Drawing.Size(400, 200);
            this.Controls.Add(this.lbState);
            this.Controls.Add(this.lbTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "UIForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        private Label lbTitle;
        private Label lbState;
    }
}
