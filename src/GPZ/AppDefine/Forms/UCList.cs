/*
 * Edits the rows of one user-defined table in a grid. On load the table name is taken from
 * FunctionParam.CurrentUseTable and also written into DefineService.define_table, and the toolbar
 * buttons are shown according to the public switches and the user's rights. BindList rebuilds the
 * columns from the field catalogue and reloads the data. Every change, whether typed, added,
 * deleted or imported, stays in dtList until SaveChanges writes it through SaveRow and reloads.
 * Subclasses can override SeeId to limit the list to one customer and stamp that customer on new
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GPZ.AppCommons;
using GPZ.AppCommons.Common;
using GPZ.AppDefine.AppCode;
using GPZ.AppDefine.Forms.Column;

namespace GPZ.AppDefine.Forms
{
    /// <summary>
    /// 自定义表列表：表为 FunctionParam.CurrentUseTable，在表格中新增、修改后保存，按开关允许删除、导入、导出、字段设置
    /// </summary>
    public class UCList : UserControl
    {
        #region 开关
        /// <summary>
        /// Switches set by the host before the control loads; most are read once in UCList_Load,
        /// while view and edit are checked again on each rebind and cell edit.
        /// </summary>
        public bool define_viewEnable = true;
        public bool define_addEnable = true;
        public bool define_editEnable = true;
        public bool define_delEnable = true;
        /// <summary>
        /// Controls whether the import button is visible.
        /// </summary>
        public bool define_impoutEnable = true;
        /// <summary>
        /// Controls whether the export button is visible.
        /// </summary>
        public bool define_expInEnable = true;
        public bool define_printEnable = false;
        public bool define_setupEnable = true;
        /// <summary>
        /// 数据编辑权限码：用户权限含此码时也可编辑
        /// </summary>
        public string define_editCode = string.Empty;
        /// <summary>
        /// 数据删除权限码：用户权限含此码时也可删除
        /// </summary>
        public string define_delCode = string.Empty;
        /// <summary>
        /// 列表显示控制：允许拖动列的顺序
        /// </summary>
        public bool define_setupListEnable = false;
        #endregion

        /// <summary>
        /// The table this control works on, fixed when it loads.
        /// </summary>
        private string table = string.Empty;
        /// <summary>
        /// The grid's data source, which holds pending changes until SaveChanges.
        /// </summary>
        private DataTable dtList;
        /// <summary>
        /// Catalogued field names in order, refilled by BindList and used to detect blank rows, to
        /// choose what SaveRow writes and to match import headers.
        /// </summary>
        private List<string> fields = new List<string>();
        private System.ComponentModel.IContainer components = null;

        public UCList()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 关联的客户编号；为 null 时列出全表
        /// </summary>
        protected virtual string SeeId
        {
            // Null here, so the base control lists every row and saves new rows with an empty
            // kh_seeid.
            get { return null; }
        }

        #region 列表
        void UCList_Load(object sender, EventArgs e)
        {
            // The local field and the shared static both receive the current table.
            table = DefineService.define_table = FunctionParam.CurrentUseTable;
            btnAdd.Visible = define_addEnable;
            // Save appears when adding is on or editing is allowed by switch or right code.
            btnSave.Visible = define_addEnable || Allowed(define_editEnable, define_editCode);
            btnDel.Visible = Allowed(define_delEnable, define_delCode);
            btnImport.Visible = define_impoutEnable;
            btnExport.Visible = define_expInEnable;
            btnSetup.Visible = define_setupEnable;
            dgvList.AllowUserToOrderColumns = define_setupListEnable;
            BindList();
        }

        bool Allowed(bool enable, string code)
        {
            // An empty code never grants; with enable false and code "D1", the result is true only
            // if the user's Righttype contains "D1".
            return enable || (code.Length > 0 && FunctionParam.userEntity.Righttype.Contains(code));
        }

        /// <summary>
        /// 按字段设置建列并取数据；不允许查看时不显示已有数据
        /// </summary>
        void BindList()
        {
            DefineService service = new DefineService();
            DataTable dtFields = service.GetFields(table);
            // Unbinding first lets the columns be cleared and rebuilt while the grid is not bound
            // to the old table.
            dgvList.DataSource = null;
            dgvList.Columns.Clear();
            fields.Clear();
            WinControl.AddTextBoxColumn("tid", dgvList, "编号", "tid", 60, false);
            foreach (DataRow row in dtFields == null ? new DataRow[0] : dtFields.Select())
            {
                string name = row["fieldname"].ToString();
                fields.Add(name);
                // Only an isshow of "1" passes true in the flag argument; 0, empty or any other
                // value passes false.
                WinControl.AddTextBoxColumn(name, dgvList, row["fieldtext"].ToString(), name, 150, row["isshow"].ToString().Equals("1"));
                // Made editable here; edits on saved rows are then gated in dgvList_CellBeginEdit.
                dgvList.Columns[name].ReadOnly = false;
            }
            // A failed query yields an empty table instead of null, so binding and counting still
            // work.
            dtList = service.GetList(table, SeeId) ?? new DataTable();
            // Adds any catalogued field, tid or kh_seeid missing from the result; an empty table
            // from a failed query gets all of them, so cells can bind and SaveChanges can set
            // kh_seeid.
            foreach (string name in fields.Concat(new[] { "tid", "kh_seeid" }).Where(name => !dtList.Columns.Contains(name)))
            {
                dtList.Columns.Add(name);
            }
            if (!define_viewEnable)
            {
                // Without view permission only the schema is bound, but new rows can still be
                // added and saved.
                dtList.Clear();
            }
            dgvList.DataSource = dtList;
            lblCount.Text = string.Format("共{0}条", dtList.Rows.Count) + (SeeId == null ? "" : "  关联客户：" + SeeId);
        }

        /// <summary>
        /// 已保存的行只有可编辑时才能改
        /// </summary>
        void dgvList_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataRowView view = dgvList.Rows[e.RowIndex].DataBoundItem as DataRowView;
            // Rows added but not yet saved stay editable whatever the rights; only rows loaded
            // from the database need the edit right.
            e.Cancel = view != null && view.Row.RowState != DataRowState.Added && view.Row.RowState != DataRowState.Detached
                && !Allowed(define_editEnable, define_editCode);
        }

        /// <summary>
        /// 保存新增（空白行除外）、修改、删除的行；返回失败的行数
        /// </summary>
        int SaveChanges()
        {
            // Pushes the pending cell and row edits into dtList before the changes are collected.
            dgvList.EndEdit();
            this.BindingContext[dtList].EndCurrentEdit();
            // GetChanges returns null when nothing changed, which the loop below treats as no
            // rows.
            DataTable changes = dtList.GetChanges();
            int failed = 0;
            DefineService service = new DefineService();
            // Takes added, modified and deleted rows from the change copy, with empty filter and
            // sort.
            foreach (DataRow row in changes == null ? new DataRow[0] : changes.Select("", "", DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Deleted))
            {
                if (row.RowState == DataRowState.Added)
                {
                    // 表格的空白新行不保存
                    if (fields.All(f => row[f].ToString().Length == 0))
                    {
                        continue;
                    }
                    // New rows are stamped with the current customer, or with an empty string when
                    // SeeId is null.
                    row["kh_seeid"] = SeeId ?? string.Empty;
                }
                // Deleted rows pass null because SaveRow returns before reading fields; a result
                // of 0 rows affected also counts as a failure.
                if (service.SaveRow(table, row, row.RowState == DataRowState.Deleted ? null : fields.Concat(new[] { "kh_seeid" }).ToArray()) <= 0)
                {
                    failed++;
                }
            }
            // Reloading replaces dtList, so saved rows show their database tid and rows whose save
            // failed no longer appear.
            BindList();
            return failed;
        }

        void btnAdd_Click(object sender, EventArgs e)
        {
            // The row enters dtList as Added at once but is written only on save, and skipped then
            // if every field is still blank.
            dtList.Rows.Add(dtList.NewRow());
            // Focus goes to the first visible column, in collection order, of the last row.
            DataGridViewColumn col = dgvList.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Visible);
            if (col != null)
            {
                dgvList.CurrentCell = dgvList.Rows[dgvList.Rows.Count - 1].Cells[col.Index];
                dgvList.BeginEdit(true);
            }
        }

        void btnSave_Click(object sender, EventArgs e)
        {
            if (SaveChanges() > 0)
            {
                MessageBox.Show("有记录保存失败。", "保存", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                MessageBox.Show("保存成功。", "保存", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        void btnDel_Click(object sender, EventArgs e)
        {
            // Only selected rows count; with FullRowSelect, clicking a cell selects its row.
            List<DataRowView> rows = dgvList.SelectedRows.Cast<DataGridViewRow>().Select(r => r.DataBoundItem as DataRowView).Where(r => r != null).ToList();
            if (rows.Count <= 0)
            {
                MessageBox.Show("请选择要删除的记录。", "删除", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (MessageBox.Show("确定要删除选中的记录吗？", "删除", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // Rows are marked deleted in dtList and saved at once, along with any other
                // pending edits.
                rows.ForEach(r => r.Row.Delete());
                SaveChanges();
            }
        }

        void btnRefresh_Click(object sender, EventArgs e)
        {
            BindList();
        }

        void btnSetup_Click(object sender, EventArgs e)
        {
            // FormColumn reads the shared CurrentUseTable, so it is reset to this control's table
            // first in case another view changed it.
            FunctionParam.CurrentUseTable = table;
            FormColumn frmCol = new FormColumn();
            if (frmCol.ShowDialog() == DialogResult.OK)
            {
                // Rebinding picks up new fields and changed names, visibility or order.
                BindList();
            }
            frmCol.Dispose();
        }
        #endregion

        #region 导入导出
        void btnExport_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "CSV 文件|*.csv";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                MessageBox.Show(string.Format("已导出{0}条。", ExportFile(dialog.FileName)), "导出", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            dialog.Dispose();
        }

        void btnImport_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "CSV 文件|*.csv";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                int count = ImportFile(dialog.FileName);
                // A negative count means no header matched a field.
                MessageBox.Show(count < 0 ? "文件中没有可导入的字段。" : string.Format("已导入{0}条。", count), "导入", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            dialog.Dispose();
        }

        /// <summary>
        /// 把列表中显示的列导出为 CSV（首行为列标题）；返回导出的行数
        /// </summary>
        public int ExportFile(string path)
        {
            // Visible columns in on-screen order, so a column order changed by dragging is kept.
            List<DataGridViewColumn> cols = dgvList.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            List<string> lines = new List<string> { string.Join(",", cols.Select(c => Csv(c.HeaderText))) };
            foreach (DataGridViewRow row in dgvList.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow))
            {
                lines.Add(string.Join(",", cols.Select(c => Csv(Convert.ToString(row.Cells[c.Index].Value)))));
            }
            // UTF8Encoding(true) writes a byte order mark at the start of the file.
            File.WriteAllLines(path, lines, new UTF8Encoding(true));
            // The header line is not counted.
            return lines.Count - 1;
        }

        /// <summary>
        /// 导入 CSV：首行的列标题（显示名称或字段名）对应字段，其余各行作为新记录保存；
        /// 返回导入的行数，没有对应的字段时返回 -1
        /// </summary>
        public int ImportFile(string path)
        {
            // Lines are read whole, so a quoted value spanning lines is not rejoined; export
            // replaces line breaks with spaces, so its files keep one row per line.
            string[] lines = File.ReadAllLines(path, Encoding.UTF8);
            string[] heads = lines.Length > 0 ? SplitCsv(lines[0]) : new string[0];
            // Each header maps to the first field column whose display name or field name equals
            // it, otherwise null; tid and kh_seeid never match because they are not in fields.
            // Headers "编号,X" where X is the display name of f1 give [null, "f1"].
            string[] names = heads.Select(h => dgvList.Columns.Cast<DataGridViewColumn>().Where(c => fields.Contains(c.Name) && (c.HeaderText == h || c.Name == h)).Select(c => c.Name).FirstOrDefault()).ToArray();
            // Also true for an empty file, because heads is then empty and All over an empty
            // sequence is true.
            if (names.All(n => n == null))
            {
                return -1;
            }
            int count = 0;
            // Blank lines are skipped; cells past the last header are ignored, and a short row
            // leaves its trailing fields empty.
            foreach (string line in lines.Skip(1).Where(l => l.Trim().Length > 0))
            {
                string[] cells = SplitCsv(line);
                DataRow row = dtList.NewRow();
                for (int i = 0; i < names.Length && i < cells.Length; i++)
                {
                    if (names[i] != null)
                    {
                        row[names[i]] = cells[i];
                    }
                }
                dtList.Rows.Add(row);
                count++;
            }
            // Returns added rows minus failed saves; a row whose mapped cells are all empty is
            // skipped by SaveChanges without counting as a failure, and other pending grid edits
            // are saved as well.
            return count - SaveChanges();
        }

        static string Csv(string value)
        {
            // Every value is quoted, inner quotes doubled and line breaks turned into spaces: a"b
            // becomes "a""b".
            return "\"" + value.Replace("\"", "\"\"").Replace("\r", " ").Replace("\n", " ") + "\"";
        }

        static string[] SplitCsv(string line)
        {
            List<string> cells = new List<string>();
            StringBuilder sb = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                // Inside quotes, a doubled quote yields one literal quote and skips the second.
                if (quoted && c == '"' && i + 1 < line.Length && line[i + 1] == '"')
                {
                    sb.Append(c);
                    i++;
                }
                else if (c == '"')
                {
                    // Any other quote toggles quoted mode and is dropped, so "a,b",c splits into
                    // a,b and c.
                    quoted = !quoted;
                }
                else if (c == ',' && !quoted)
                {
                    cells.Add(sb.ToString());
                    sb.Length = 0;
                }
                else
                {
                    sb.Append(c);
                }
            }
            // The last cell is always added, so an empty line gives one empty cell and "a," gives
            // two cells.
            cells.Add(sb.ToString());
            return cells.ToArray();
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
            this.panelTool = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnSetup = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.lblCount = new System.Windows.Forms.Label();
            this.dgvList = new System.Windows.Forms.DataGridView();
            this.panelTool.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            this.SuspendLayout();
            // 
            // panelTool
            // 
            this.panelTool.Controls.Add(this.btnAdd);
            this.panelTool.Controls.Add(this.btnSave);
            this.panelTool.Controls.Add(this.btnDel);
            this.panelTool.Controls.Add(this.btnImport);
            this.panelTool.Controls.Add(this.btnExport);
            this.panelTool.Controls.Add(this.btnSetup);
            this.panelTool.Controls.Add(this.btnRefresh);
            this.panelTool.Controls.Add(this.lblCount);
            this.panelTool.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTool.Name = "panelTool";
            this.panelTool.Size = new System.Drawing.Size(700, 32);
            // 
            // btnAdd
            // 
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 24);
            this.btnAdd.Text = "新增";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnSave
            // 
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 24);
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDel
            // 
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(75, 24);
            this.btnDel.Text = "删除";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnImport
            // 
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(75, 24);
            this.btnImport.Text = "导入";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnExport
            // 
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 24);
            this.btnExport.Text = "导出";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnSetup
            // 
            this.btnSetup.Name = "btnSetup";
            this.btnSetup.Size = new System.Drawing.Size(75, 24);
            this.btnSetup.Text = "字段设置";
            this.btnSetup.Click += new System.EventHandler(this.btnSetup_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 24);
            this.btnRefresh.Text = "刷新";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // lblCount
            // 
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(200, 24);
            this.lblCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dgvList
            // 
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.AutoGenerateColumns = false;
            this.dgvList.BackgroundColor = System.Drawing.Color.White;
            this.dgvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvList.Name = "dgvList";
            this.dgvList.RowHeadersWidth = 24;
            this.dgvList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvList.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvList_CellBeginEdit);
            // 
            // UCList
            // 
            this.Controls.Add(this.dgvList);
            this.Controls.Add(this.panelTool);
            this.Name = "UCList";
            this.Size = new System.Drawing.Size(700, 450);
            this.Load += new System.EventHandler(this.UCList_Load);
            this.panelTool.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.ResumeLayout(false);
        }

        private FlowLayoutPanel panelTool;
        private Button btnAdd;
        private Button btnSave;
        private Button btnDel;
        private Button btnImport;
        private Button btnExport;
        private Button btnSetup;
        private Button btnRefresh;
        private Label lblCount;
        private DataGridView dgvList;
    }
}
