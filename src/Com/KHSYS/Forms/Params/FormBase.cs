/*
 * Dialog that edits four settings through QCommon: a window size string and three Y/N flags. Each
 * check box's Tag holds its config key, so load and save walk the same three boxes and read or
 * write the key named by the tag. Save proceeds only when the size is two digit groups joined by a
 * comma. On load, any stored flag other than "Y" leaves its box unchecked.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BaseWinFrom;
using GPZ.AppCommons.Common;

namespace Com.KHSYS.Forms.Params
{
    /// <summary>
    /// 参数设置：程序配置文件中的窗口大小、用户图标、简洁窗口切换、启动时字段初始化
    /// </summary>
    public class FormBase : BaseForm
    {
        private System.ComponentModel.IContainer components = null;

        public FormBase()
        {
            this.InitializeComponent();
        }

        #region 参数
        void FormBase_Load(object sender, EventArgs e)
        {
            txtWindowSize.Text = QCommon.GetConfig("WindowSize");
            // Every box in this array needs its Tag set, as InitializeComponent does, because the
            // tag is the config key.
            foreach (CheckBox chk in new[] { chkShowUserLogo, chkShowSwitchLayout, chkBindToolBar })
            {
                chk.Checked = QCommon.GetConfig(chk.Tag.ToString()).Equals("Y");
            }
        }

        void btnSave_Click(object sender, EventArgs e)
        {
            // "1024,768" passes, while "1024, 768" (inner space) and "1024x768" fail; Trim removes
            // only outer spaces.
            if (!Regex.IsMatch(txtWindowSize.Text.Trim(), @"^\d+,\d+$"))
            {
                MessageBox.Show("请输入窗口大小，如 1024,768。", "参数设置", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Nothing is written until the size passes, and the size is stored trimmed.
            QCommon.SetConfig("WindowSize", txtWindowSize.Text.Trim());
            foreach (CheckBox chk in new[] { chkShowUserLogo, chkShowSwitchLayout, chkBindToolBar })
            {
                // Flags are written back as "Y" or "N", matching the "Y" test used on load.
                QCommon.SetConfig(chk.Tag.ToString(), chk.Checked ? "Y" : "N");
            }
            MessageBox.Show("保存成功。", "参数设置", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            // On a modal dialog this closes the form after the confirmation message.
            this.DialogResult = DialogResult.OK;
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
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
            this.lbWindowSize = new System.Windows.Forms.Label();
            this.txtWindowSize = new System.Windows.Forms.TextBox();
            this.chkShowUserLogo = new System.Windows.Forms.CheckBox();
            this.chkShowSwitchLayout = new System.Windows.Forms.CheckBox();
            this.chkBindToolBar = new System.Windows.Forms.CheckBox();
            this.btnSave = new Glass.GlassButton();
            this.btnCancel = new Glass.GlassButton();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.lbWindowSize);
            this.contentPanel.Controls.Add(this.txtWindowSize);
            this.contentPanel.Controls.Add(this.chkShowUserLogo);
            this.contentPanel.Controls.Add(this.chkShowSwitchLayout);
            this.contentPanel.Controls.Add(this.chkBindToolBar);
            this.contentPanel.Controls.Add(this.btnSave);
            this.contentPanel.Controls.Add(this.btnCancel);
            this.contentPanel.Location = new System.Drawing.Point(2, 31);
            this.contentPanel.Size = new System.Drawing.Size(336, 207);
            // 
            // lbWindowSize
            // 
            this.lbWindowSize.Location = new System.Drawing.Point(20, 20);
            this.lbWindowSize.Name = "lbWindowSize";
            this.lbWindowSize.Size = new System.Drawing.Size(100, 21);
            this.lbWindowSize.Text = "窗口大小(宽,高)：";
            this.lbWindowSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtWindowSize
            // 
            this.txtWindowSize.Location = new System.Drawing.Point(126, 20);
            this.txtWindowSize.Name = "txtWindowSize";
            this.txtWindowSize.Size = new System.Drawing.Size(120, 21);
            // 
            // chkShowUserLogo
            // 
            this.chkShowUserLogo.Location = new System.Drawing.Point(126, 56);
            this.chkShowUserLogo.Name = "chkShowUserLogo";
            this.chkShowUserLogo.Size = new System.Drawing.Size(190, 21);
            this.chkShowUserLogo.Tag = "ShowUserLogo";
            this.chkShowUserLogo.Text = "显示用户图标";
            // 
            // chkShowSwitchLayout
            // 
            this.chkShowSwitchLayout.Location = new System.Drawing.Point(126, 86);
            this.chkShowSwitchLayout.Name = "chkShowSwitchLayout";
            this.chkShowSwitchLayout.Size = new System.Drawing.Size(190, 21);
            this.chkShowSwitchLayout.Tag = "ShowSwitchLayout";
            this.chkShowSwitchLayout.Text = "显示简洁窗口切换";
            // 
            // chkBindToolBar
            // 
            this.chkBindToolBar.Location = new System.Drawing.Point(126, 116);
            this.chkBindToolBar.Name = "chkBindToolBar";
            this.chkBindToolBar.Size = new System.Drawing.Size(190, 21);
            this.chkBindToolBar.Tag = "BindToolBar";
            this.chkBindToolBar.Text = "启动时初始化字段";
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnSave.Location = new System.Drawing.Point(174, 166);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(71, 26);
            this.btnSave.Text = "保存(&S)";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnCancel.Location = new System.Drawing.Point(255, 166);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(71, 26);
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormBase
            // 
            this.ClientSize = new System.Drawing.Size(340, 240);
            this.Name = "FormBase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "参数设置";
            this.Load += new System.EventHandler(this.FormBase_Load);
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private Label lbWindowSize;
        private TextBox txtWindowSize;
        private CheckBox chkShowUserLogo;
        private CheckBox chkShowSwitchLayout;
        private CheckBox chkBindToolBar;
        private Glass.GlassButton btnSave;
        private Glass.GlassButton btnCancel;
    }
}
