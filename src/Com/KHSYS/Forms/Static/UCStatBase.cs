/*
 * Base page for the statistics views: a date-range bar, a result grid and a totals line.
 * Subclasses assign the query delegate in their constructors, which run after this base
 * constructor, so OnLoad loads only once a delegate exists. LoadList formats the picker dates,
 * calls query, binds the result, hides any tid column and writes GetTotal's summary. Protected
 * helpers let subclasses add buttons or text boxes to the bar, open edit dialogs and delete the
 * selected row, each followed by a reload.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace Com.KHSYS.Forms.Static
{
    /// <summary>
    /// 列表页：日期范围、查询、列表与合计。query 按起止日期（结束日期次日，不含）取数据
    /// </summary>
    public class UCStatBase : UserControl
    {
        /// <summary>
        /// 取数据：参数为开始日期与结束日期的次日（yyyy-MM-dd）
        /// </summary>
        public Func<string, string, DataTable> query;
        private System.ComponentModel.IContainer components = null;

        public UCStatBase()
        {
            this.InitializeComponent();
            // The default range runs from one month back to today, since dtpEnd keeps the picker's
            // default of the current date.
            this.dtpStart.Value = DateTime.Today.AddMonths(-1);
        }

        #region 查询
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // LoadList requires query to be set, and this guard is the only place that checks it.
            if (this.query != null)
            {
                this.LoadList();
            }
        }

        /// <summary>
        /// 设置日期范围（含两端）
        /// </summary>
        public void SetRange(DateTime start, DateTime end)
        {
            // The values are only stored; the list is not reloaded until LoadList runs.
            this.dtpStart.Value = start;
            this.dtpEnd.Value = end;
        }

        public void LoadList()
        {
            // The end date is moved one day later so the query can use an exclusive upper bound
            // while still covering the whole end day; picking the same day in both pickers sends
            // that day and the next, which covers exactly one day.
            DataTable dt = this.query(this.dtpStart.Value.ToString("yyyy-MM-dd"), this.dtpEnd.Value.AddDays(1).ToString("yyyy-MM-dd"));
            this.dgvList.DataSource = dt;
            // Columns are generated from the table, so tid appears only when the query returns it;
            // it stays in the grid, hidden, so DeleteSelected can still read it.
            if (this.dgvList.Columns["tid"] != null)
            {
                this.dgvList.Columns["tid"].Visible = false;
            }
            this.lblTotal.Text = GetTotal(dt);
        }

        /// <summary>
        /// 合计：条数及各数值列之和（tid 与单价列除外）
        /// </summary>
        public static string GetTotal(DataTable dt)
        {
            // A null table is reported as a failed query rather than as zero rows.
            if (dt == null)
            {
                return "查询失败。";
            }
            StringBuilder total = new StringBuilder("合计：" + dt.Rows.Count + " 条");
            foreach (DataColumn col in dt.Columns)
            {
                // Only decimal, long, int and double columns are summed; other numeric types such
                // as float or short are skipped, as are text columns.
                if (col.ColumnName != "tid" && !col.ColumnName.EndsWith("价") && (col.DataType == typeof(decimal) || col.DataType == typeof(long) || col.DataType == typeof(int) || col.DataType == typeof(double)))
                {
                    decimal sum = 0;
                    foreach (DataRow row in dt.Rows)
                    {
                        // DBNull cells count as zero. For example, the values 10, null and 2.5
                        // total 12.5, which the 0.## format prints with at most two decimals.
                        sum += row.IsNull(col) ? 0 : Convert.ToDecimal(row[col]);
                    }
                    total.AppendFormat("，{0} {1:0.##}", col.ColumnName, sum);
                }
            }
            return total.ToString();
        }

        /// <summary>
        /// 在查询条件栏加一个按钮
        /// </summary>
        protected Button AddButton(string text, EventHandler click)
        {
            Button btn = new Glass.GlassButton();
            btn.BackColor = System.Drawing.Color.LightSkyBlue;
            btn.Size = new System.Drawing.Size(60, 24);
            btn.Text = text;
            btn.Click += click;
            // The flow panel appends the button after the existing controls, to the right of the
            // query button.
            this.panelTop.Controls.Add(btn);
            return btn;
        }

        /// <summary>
        /// 在查询条件栏最前加一个带标题的输入框
        /// </summary>
        protected TextBox AddTextBox(string caption)
        {
            Label lbl = new Label { Text = caption, AutoSize = true, Padding = new Padding(0, 6, 0, 0) };
            TextBox txt = new TextBox { Width = 120 };
            this.panelTop.Controls.Add(lbl);
            // Child indexes 0 and 1 place the label and box ahead of the date controls, so each
            // call puts its new pair before any pairs added earlier.
            this.panelTop.Controls.SetChildIndex(lbl, 0);
            this.panelTop.Controls.Add(txt);
            this.panelTop.Controls.SetChildIndex(txt, 1);
            return txt;
        }

        /// <summary>
        /// 模态打开编辑窗体，确定后重新查询
        /// </summary>
        protected void ShowEdit(Form frm)
        {
            if (frm.ShowDialog() == DialogResult.OK)
            {
                this.LoadList();
            }
            // The form is disposed after ShowDialog returns, whatever the result.
            frm.Dispose();
        }

        /// <summary>
        /// 确认后按选中行的 tid 删除并重新查询
        /// </summary>
        protected void DeleteSelected(Func<string, int> delete)
        {
            // CurrentRow is null when the grid has no rows.
            if (this.dgvList.CurrentRow == null)
            {
                MessageBox.Show("请选择一条记录。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (MessageBox.Show("确定删除选中的记录？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // This requires the query to return a tid column. The callback's return value is
                // not used, and the list is reloaded either way.
                delete(this.dgvList.CurrentRow.Cells["tid"].Value.ToString());
                this.LoadList();
            }
        }

        void btnQuery_Click(object sender, EventArgs e)
        {
            this.LoadList();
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
            this.panelTop = new System.Windows.Forms.FlowLayoutPanel();
            this.lblStart = new System.Windows.Forms.Label();
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.lblEnd = new System.Windows.Forms.Label();
            this.dtpEnd = new System.Windows.Forms.DateTimePicker();
            this.btnQuery = new Glass.GlassButton();
            this.dgvList = new System.Windows.Forms.DataGridView();
            this.lblTotal = new System.Windows.Forms.Label();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.lblStart);
            this.panelTop.Controls.Add(this.dtpStart);
            this.panelTop.Controls.Add(this.lblEnd);
            this.panelTop.Controls.Add(this.dtpEnd);
            this.panelTop.Controls.Add(this.btnQuery);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Name = "panelTop";
            this.panelTop.Padding = new System.Windows.Forms.Padding(4);
            this.panelTop.Size = new System.Drawing.Size(760, 36);
            // 
            // lblStart
            // 
            this.lblStart.AutoSize = true;
            this.lblStart.Name = "lblStart";
            this.lblStart.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.lblStart.Text = "日期";
            // 
            // dtpStart
            // 
            this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(100, 21);
            // 
            // lblEnd
            // 
            this.lblEnd.AutoSize = true;
            this.lblEnd.Name = "lblEnd";
            this.lblEnd.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.lblEnd.Text = "至";
            // 
            // dtpEnd
            // 
            this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(100, 21);
            // 
            // btnQuery
            // 
            this.btnQuery.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(60, 24);
            this.btnQuery.Text = "查询";
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // dgvList
            // 
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.AllowUserToDeleteRows = false;
            this.dgvList.BackgroundColor = System.Drawing.Color.White;
            this.dgvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvList.Name = "dgvList";
            this.dgvList.ReadOnly = true;
            this.dgvList.RowHeadersVisible = false;
            this.dgvList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // lblTotal
            // 
            this.lblTotal.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(760, 24);
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // UCStatBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvList);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.panelTop);
            this.Name = "UCStatBase";
            this.Size = new System.Drawing.Size(760, 460);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.ResumeLayout(false);
        }

        protected FlowLayoutPanel panelTop;
        private Label lblStart;
        protected DateTimePicker dtpStart;
        private Label lblEnd;
        protected DateTimePicker dtpEnd;
        private Glass.GlassButton btnQuery;
        protected DataGridView dgvList;
        protected Label lblTotal;
    }
}
