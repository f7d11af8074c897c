/*
 * A modal dialog that collects whether a call counted (有效 or 无效) and a free-text result; after it
 * closes with OK, the caller reads isYX and thResult.
 */
using System;
using System.Windows.Forms;
using BaseWinFrom;

namespace Com.App.Tel.Forms.JXCSystem
{
    /// <summary>
    /// 录音结束后填写通话是否有效与通话结果，确定后由录音窗体记入通话记录
    /// </summary>
    public class FormXG : BaseForm
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 是否有效（有效、无效）
        /// </summary>
        public string isYX = string.Empty;
        /// <summary>
        /// 通话结果
        /// </summary>
        public string thResult = string.Empty;

        public FormXG()
        {
            this.InitializeComponent();
            // Index 0 makes 有效 the default, and with a DropDownList style the text is always one
            // of the two items, so isYX is never empty after OK.
            this.cbbYX.SelectedIndex = 0;
        }

        #region 确定与取消
        void btnOK_Click(object sender, EventArgs e)
        {
            isYX = cbbYX.Text;
            thResult = txtResult.Text.Trim();
            // Setting DialogResult closes a form shown with ShowDialog and hands OK to the caller;
            // the fields are filled first so they are ready when it reads them.
            this.DialogResult = DialogResult.OK;
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel leaves isYX and thResult untouched: empty, unless an earlier OK on this
            // instance set them.
            this.DialogResult = DialogResult.Cancel;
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
            this.lbYX = new System.Windows.Forms.Label();
            this.cbbYX = new System.Windows.Forms.ComboBox();
            this.lbResult = new System.Windows.Forms.Label();
            this.txtResult = new System.Windows.Forms.TextBox();
            this.btnOK = new Glass.GlassButton();
            this.btnCancel = new Glass.GlassButton();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.lbYX);
            this.contentPanel.Controls.Add(this.cbbYX);
            this.contentPanel.Controls.Add(this.lbResult);
            this.contentPanel.Controls.Add(this.txtResult);
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Controls.Add(this.btnCancel);
            this.contentPanel.Location = new System.Drawing.Point(2, 31);
            this.contentPanel.Size = new System.Drawing.Size(356, 167);
            // 
            // lbYX
            // 
            this.lbYX.Location = new System.Drawing.Point(12, 20);
            this.lbYX.Name = "lbYX";
            this.lbYX.Size = new System.Drawing.Size(70, 21);
            this.lbYX.Text = "是否有效：";
            this.lbYX.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbbYX
            // 
            this.cbbYX.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbYX.Items.AddRange(new object[] { "有效", "无效" });
            this.cbbYX.Location = new System.Drawing.Point(88, 20);
            this.cbbYX.Name = "cbbYX";
            this.cbbYX.Size = new System.Drawing.Size(100, 20);
            // 
            // lbResult
            // 
            this.lbResult.Location = new System.Drawing.Point(12, 52);
            this.lbResult.Name = "lbResult";
            this.lbResult.Size = new System.Drawing.Size(70, 21);
            this.lbResult.Text = "通话结果：";
            this.lbResult.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtResult
            // 
            this.txtResult.Location = new System.Drawing.Point(88, 52);
            this.txtResult.Multiline = true;
            this.txtResult.Name = "txtResult";
            this.txtResult.Size = new System.Drawing.Size(250, 60);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnOK.Location = new System.Drawing.Point(186, 127);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(71, 26);
            this.btnOK.Text = "确定(&O)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnCancel.Location = new System.Drawing.Point(267, 127);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(71, 26);
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormXG
            // 
            this.ClientSize = new System.Drawing.Size(360, 200);
            this.Name = "FormXG";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "通话结果";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private Label lbYX;
        private ComboBox cbbYX;
        private Label lbResult;
        private TextBox txtResult;
        private Glass.GlassButton btnOK;
        private Glass.GlassButton btnCancel;
    }
}
