/*
 * Lists call records from TrecordService filtered by the public type field, lets the user pick a
 * row or type a number, and dials it through the FunctionParam.callPhone delegate. Set type before
 * the form loads, because the list is read once, in the Load handler.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BaseWinFrom;
using Com.App.Tel.AppCode.Tel;
using GPZ.AppCommons;

namespace Com.App.Tel.Forms.JXCSystem
{
    /// <summary>
    /// 外显电话：通话记录（来电显示）与回拨
    /// </summary>
    public class FormTel : BaseForm
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 通话类型：PD 只列来电，RD 只列其他通话，其余值列出全部
        /// </summary>
        public string type = string.Empty;

        public FormTel()
        {
            this.InitializeComponent();
        }

        #region 记录与拨号
        void FormTel_Load(object sender, EventArgs e)
        {
            // The list is fetched only here, so records added later appear only when the form is
            // opened again.
            dgvTel.DataSource = new TrecordService().GetTelList(type);
        }

        void dgvTel_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvTel.CurrentRow != null)
            {
                // Selecting a row copies its 号码 cell into the text box, so the dial button always
                // uses what the box holds, whether typed or selected.
                txtTel.Text = dgvTel.CurrentRow.Cells["号码"].Value.ToString();
            }
        }

        void btnDial_Click(object sender, EventArgs e)
        {
            string tel = txtTel.Text.Trim();
            if (tel.Length <= 0)
            {
                MessageBox.Show("请输入电话号码", "外显电话", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // callPhone is a delegate; when it is null no dialing handler is set, so the user is
            // warned instead of the call being made.
            if (FunctionParam.callPhone == null)
            {
                MessageBox.Show("设备未正确连接", "外显电话", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The same number is passed as both arguments.
            FunctionParam.callPhone(tel, tel);
        }

        void btnClose_Click(object sender, EventArgs e)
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
            this.dgvTel = new System.Windows.Forms.DataGridView();
            this.lbTel = new System.Windows.Forms.Label();
            this.txtTel = new System.Windows.Forms.TextBox();
            this.btnDial = new Glass.GlassButton();
            this.btnClose = new Glass.GlassButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTel)).BeginInit();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.dgvTel);
            this.contentPanel.Controls.Add(this.lbTel);
            this.contentPanel.Controls.Add(this.txtTel);
            this.contentPanel.Controls.Add(this.btnDial);
            this.contentPanel.Controls.Add(this.btnClose);
            this.contentPanel.Location = new System.Drawing.Point(2, 31);
            this.contentPanel.Size = new System.Drawing.Size(716, 387);
            // 
            // dgvTel
            // 
            this.dgvTel.AllowUserToAddRows = false;
            this.dgvTel.AllowUserToDeleteRows = false;
            this.dgvTel.BackgroundColor = System.Drawing.Color.White;
            this.dgvTel.Location = new System.Drawing.Point(8, 8);
            this.dgvTel.MultiSelect = false;
            this.dgvTel.Name = "dgvTel";
            this.dgvTel.ReadOnly = true;
            this.dgvTel.RowHeadersVisible = false;
            this.dgvTel.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTel.Size = new System.Drawing.Size(700, 330);
            this.dgvTel.SelectionChanged += new System.EventHandler(this.dgvTel_SelectionChanged);
            // 
            // lbTel
            // 
            this.lbTel.Location = new System.Drawing.Point(8, 350);
            this.lbTel.Name = "lbTel";
            this.lbTel.Size = new System.Drawing.Size(70, 21);
            this.lbTel.Text = "电话号码：";
            this.lbTel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTel
            // 
            this.txtTel.Location = new System.Drawing.Point(84, 350);
            this.txtTel.Name = "txtTel";
            this.txtTel.Size = new System.Drawing.Size(200, 21);
            // 
            // btnDial
            // 
            this.btnDial.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnDial.Location = new System.Drawing.Point(556, 348);
            this.btnDial.Name = "btnDial";
            this.btnDial.Size = new System.Drawing.Size(71, 26);
            this.btnDial.Text = "拨号(&D)";
            this.btnDial.Click += new System.EventHandler(this.btnDial_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnClose.Location = new System.Drawing.Point(637, 348);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(71, 26);
            this.btnClose.Text = "关闭(&C)";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FormTel
            // 
            this.ClientSize = new System.Drawing.Size(720, 420);
            this.Name = "FormTel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "外显电话";
            this.Load += new System.EventHandler(this.FormTel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTel)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private DataGridView dgvTel;
        private Label lbTel;
        private TextBox txtTel;
        private Glass.GlassButton btnDial;
        private Glass.GlassButton btnClose;
    }
}
