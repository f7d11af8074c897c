/*
 * Base page for sent-record lists, with a title, a send button and a read-only grid. A subclass
 * passes the title, the button text and the column specs to the protected constructor. It
 * overrides GetList to return the records and CreateSendForm to build the send dialog. The list
 * loads once during construction and again whenever the send dialog returns OK.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace RaldeRa.Forms
{
    /// <summary>
    /// 已发送记录页（短信中心、邮件中心）：标题、发送按钮与记录列表
    /// </summary>
    public class UCSentList : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        /// <param name="columns">每列“字段|列名|宽度”，宽度 0 为填满</param>
        protected UCSentList(string title, string sendText, params string[] columns)
        {
            this.InitializeComponent();
            lbTitle.Text = title;
            btnSend.Text = sendText;
            foreach (string column in columns)
            {
                // A spec such as "name|Name|120" gives a 120-pixel column bound to name, and a
                // width of "0" fills the remaining space. A spec with fewer than three parts fails
                // at c[2], and a non-numeric width fails in int.Parse.
                string[] c = column.Split('|');
                DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                col.DataPropertyName = c[0];
                col.HeaderText = c[1];
                if (c[2] == "0")
                {
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
                else
                {
                    col.Width = int.Parse(c[2]);
                }
                dgvSent.Columns.Add(col);
            }
            // The virtual GetList runs here, inside the base constructor and before the subclass
            // constructor body, so an override must not rely on state that the subclass
            // constructor sets.
            this.LoadList();
        }

        #region 列表与发送
        /// <summary>
        /// 已发送的记录
        /// </summary>
        protected virtual DataTable GetList()
        {
            // The base returns null, which leaves the grid empty.
            return null;
        }

        /// <summary>
        /// 发送窗体
        /// </summary>
        protected virtual Form CreateSendForm()
        {
            return null;
        }

        private void LoadList()
        {
            dgvSent.DataSource = this.GetList();
        }

        void btnSend_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog after it closes; the override must return a
            // form, because ShowDialog is called on it directly.
            using (Form frm = this.CreateSendForm())
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    this.LoadList();
                }
            }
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
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lbTitle = new System.Windows.Forms.Label();
            this.btnSend = new Glass.GlassButton();
            this.dgvSent = new System.Windows.Forms.DataGridView();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSent)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnSend);
            this.pnlTop.Controls.Add(this.lbTitle);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(800, 40);
            // 
            // lbTitle
            // 
            this.lbTitle.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold);
            this.lbTitle.Location = new System.Drawing.Point(10, 8);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(120, 24);
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnSend
            // 
            this.btnSend.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnSend.Location = new System.Drawing.Point(140, 7);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(80, 26);
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // dgvSent
            // 
            this.dgvSent.AllowUserToAddRows = false;
            this.dgvSent.AllowUserToDeleteRows = false;
            this.dgvSent.AutoGenerateColumns = false;
            this.dgvSent.BackgroundColor = System.Drawing.Color.White;
            this.dgvSent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSent.Name = "dgvSent";
            this.dgvSent.ReadOnly = true;
            this.dgvSent.RowHeadersVisible = false;
            this.dgvSent.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // UCSentList
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.dgvSent);
            this.Controls.Add(this.pnlTop);
            this.Name = "UCSentList";
            this.Size = new System.Drawing.Size(800, 500);
            this.pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSent)).EndInit();
            this.ResumeLayout(false);
        }

        private Panel pnlTop;
        private Label lbTitle;
        private Glass.GlassButton btnSend;
        private DataGridView dgvSent;
    }
}
