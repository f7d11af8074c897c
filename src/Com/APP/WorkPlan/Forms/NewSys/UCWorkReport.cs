/*
 * Shows all work plans in a read-only grid. It opens FormWorkPlan modally to add a plan, or to
 * edit one that the user double-clicks. Whenever the dialog returns OK, the grid is rebuilt from
 * WorkPlanService, so the list reflects the save.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Com.APP.WorkPlan.AppCode;
using GPZ.AppCommons.Common;

namespace Com.APP.WorkPlan.Forms.NewSys
{
    /// <summary>
    /// 工作计划列表，双击打开一条
    /// </summary>
    public class UCWorkReport : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        public UCWorkReport()
        {
            this.InitializeComponent();
        }

        #region 列表
        void LoadWorkPlan()
        {
            // Columns are cleared first, because this method runs again after every save and would
            // otherwise add a second set.
            dgvPlan.Columns.Clear();
            // Auto-generation is turned off before binding, so the table's own fields add no
            // columns beyond the four defined below.
            dgvPlan.AutoGenerateColumns = false;
            dgvPlan.DataSource = new WorkPlanService().GetWorkPlanList(string.Empty);
            WinControl.SetDataGridViewStyle(dgvPlan);
            WinControl.AddTextBoxColumn("plandate", dgvPlan, "计划日期", "plandate", 100, true);
            WinControl.AddTextBoxColumn("title", dgvPlan, "计划标题", "title", 200, true);
            // The content column fills the remaining width and is left-aligned.
            WinControl.AddTextBoxColumn("content", dgvPlan, "计划内容", "content", 300, true, DataGridViewAutoSizeColumnMode.Fill, DataGridViewContentAlignment.MiddleLeft);
            WinControl.AddTextBoxColumn("username", dgvPlan, "制定人", "username", 80, true);
            WinControl.SetDataGridViewColumnSortMode(dgvPlan);
        }

        void UCWorkReport_Load(object sender, EventArgs e)
        {
            LoadWorkPlan();
        }

        void tsbAdd_Click(object sender, EventArgs e)
        {
            OpenWorkPlan("1", string.Empty);
        }

        void dgvPlan_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                // The id is read from the bound row rather than from a grid column, and the form
                // opens in edit mode "2".
                OpenWorkPlan("2", ((DataRowView)dgvPlan.Rows[e.RowIndex].DataBoundItem).Row["id"].ToString());
            }
        }

        /// <summary>
        /// 打开工作计划，保存后刷新
        /// </summary>
        private void OpenWorkPlan(string act, string tid)
        {
            FormWorkPlan frmPlan = new FormWorkPlan();
            frmPlan.act = act;
            frmPlan.tid = tid;
            // The list reloads only when the dialog ends with OK; Cancel or the close label leaves
            // it unchanged. The form is disposed in every case.
            if (frmPlan.ShowDialog() == DialogResult.OK)
            {
                LoadWorkPlan();
            }
            frmPlan.Dispose();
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
            this.tsPlan = new System.Windows.Forms.ToolStrip();
            this.tsbAdd = new System.Windows.Forms.ToolStripButton();
            this.dgvPlan = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPlan)).BeginInit();
            this.tsPlan.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsPlan
            // 
            this.tsPlan.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsbAdd });
            this.tsPlan.Name = "tsPlan";
            // 
            // tsbAdd
            // 
            this.tsbAdd.Name = "tsbAdd";
            this.tsbAdd.Text = "新建工作计划";
            this.tsbAdd.Click += new System.EventHandler(this.tsbAdd_Click);
            // 
            // dgvPlan
            // 
            this.dgvPlan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPlan.Name = "dgvPlan";
            this.dgvPlan.ReadOnly = true;
            this.dgvPlan.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPlan_CellDoubleClick);
            // 
            // UCWorkReport
            // 
            this.Controls.Add(this.dgvPlan);
            this.Controls.Add(this.tsPlan);
            this.Name = "UCWorkReport";
            this.Size = new System.Drawing.Size(800, 500);
            this.Load += new System.EventHandler(this.UCWorkReport_Load);
            this.tsPlan.ResumeLayout(false);
            this.tsPlan.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPlan)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ToolStrip tsPlan;
        private ToolStripButton tsbAdd;
        private DataGridView dgvPlan;
    }
}
