/*
 * Lists the notices returned by NoticeService.GetDueNotice in a read-only grid and opens one in
 * FormNotice on double-click. LoadNotice rebuilds the columns each time, so it can run again after
 * an edit without doubling them. The reload happens only when FormNotice returns DialogResult.OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BaseWinFrom;
using Com.KHSYS.AppCode.Notice;
using Com.KHSYS.Forms.Notice;
using GPZ.AppCommons.Common;

namespace RaldeRa.Forms.notice
{
    /// <summary>
    /// 通知中心：提醒日期已到且未停止的计划与通知，双击打开一条
    /// </summary>
    public class FormLoginNotice : BaseForm
    {
        private System.ComponentModel.IContainer components = null;

        public FormLoginNotice()
        {
            this.InitializeComponent();
        }

        #region 列表
        void LoadNotice()
        {
            // Clearing the columns and turning off AutoGenerateColumns keep the grid to the three
            // explicit columns. Their data properties must match the fields establishdate, TYPE
            // and title.
            dgvNotice.Columns.Clear();
            dgvNotice.AutoGenerateColumns = false;
            dgvNotice.DataSource = new NoticeService().GetDueNotice();
            WinControl.SetDataGridViewStyle(dgvNotice);
            WinControl.AddTextBoxColumn("establishdate", dgvNotice, "提醒日期", "establishdate", 90, true);
            WinControl.AddTextBoxColumn("TYPE", dgvNotice, "类型", "TYPE", 70, true);
            WinControl.AddTextBoxColumn("title", dgvNotice, "标题", "title", 200, true, DataGridViewAutoSizeColumnMode.Fill, DataGridViewContentAlignment.MiddleLeft);
        }

        void FormLoginNotice_Load(object sender, EventArgs e)
        {
            LoadNotice();
        }

        /// <summary>
        /// 打开所点的一条（可停止提醒），保存后刷新
        /// </summary>
        void dgvNotice_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the header row gives RowIndex -1, which has no bound record.
            if (e.RowIndex < 0)
            {
                return;
            }
            FormNotice frmNotice = new FormNotice();
            frmNotice.flag = "edit";
            // The cast requires DataRowView items, so the data source must be a DataTable or
            // DataView. Its id column becomes FormNotice's tid.
            frmNotice.tid = ((DataRowView)dgvNotice.Rows[e.RowIndex].DataBoundItem).Row["id"].ToString();
            if (frmNotice.ShowDialog() == DialogResult.OK)
            {
                LoadNotice();
            }
            frmNotice.Dispose();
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
            this.dgvNotice = new System.Windows.Forms.DataGridView();
            this.btnClose = new Glass.GlassButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNotice)).BeginInit();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.btnClose);
            this.contentPanel.Controls.Add(this.dgvNotice);
            this.contentPanel.Location = new System.Drawing.Point(2, 31);
            this.contentPanel.Size = new System.Drawing.Size(476, 307);
            // 
            // dgvNotice
            // 
            this.dgvNotice.Location = new System.Drawing.Point(10, 10);
            this.dgvNotice.Name = "dgvNotice";
            this.dgvNotice.ReadOnly = true;
            this.dgvNotice.Size = new System.Drawing.Size(456, 250);
            this.dgvNotice.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvNotice_CellDoubleClick);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnClose.Location = new System.Drawing.Point(395, 270);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(71, 26);
            this.btnClose.Text = "关闭(&C)";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FormLoginNotice
            // 
            this.ClientSize = new System.Drawing.Size(480, 340);
            this.Name = "FormLoginNotice";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "通知中心";
            this.Load += new System.EventHandler(this.FormLoginNotice_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvNotice)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DataGridView dgvNotice;
        private Glass.GlassButton btnClose;
    }
}
