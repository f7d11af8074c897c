/*
 * Grid editor for a small code table. It loads the whole table through UserService.GetTable, lets
 * the user add and remove rows in the bound DataTable, and on Save passes every non-blank row to
 * SaveTable. The parameterless constructor targets userrole with code and name columns; subclasses
 * such as FormGroup pass another table, title, column list and headers. Grid columns are built at
 * Load from columns and headers, which are read in parallel, so they need equal length and at
 * least two entries.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BaseWinFrom;
using Com.KHSYS.AppCode.Login;
using GPZ.AppCommons.Common;

namespace Com.KHSYS.Forms.Params
{
    /// <summary>
    /// 岗位权限设置：岗位编码与名称（userrole），在表格中增改删，保存后替换原有内容。
    /// 新行由"新增"加入所绑定的表（Mono 的表格从末尾的新行提交一行时会出错）
    /// </summary>
    public class FormRole : BaseForm
    {
        /// <summary>
        /// Table name handed to both GetTable and SaveTable.
        /// </summary>
        private readonly string table;
        /// <summary>
        /// DataTable column names; index 0 is the code and index 1 the name, and headers holds
        /// their captions at the same indexes.
        /// </summary>
        private readonly string[] columns;
        private readonly string[] headers;
        /// <summary>
        /// Bound to the grid; btnAdd and btnDel change it, and btnSave validates and saves its
        /// rows.
        /// </summary>
        private DataTable dtList;
        private System.ComponentModel.IContainer components = null;

        public FormRole() : this("userrole", "岗位权限设置", new[] { "rolecode", "rolename" }, new[] { "岗位编码", "岗位名称" })
        {
        }

        /// <summary>
        /// 编辑 table 的 columns 列；前两列（编码、名称）必填，编码不可重复
        /// </summary>
        protected FormRole(string table, string title, string[] columns, string[] headers)
        {
            this.InitializeComponent();
            this.table = table;
            this.columns = columns;
            this.headers = headers;
            this.Text = title;
        }

        #region 编辑
        void FormRole_Load(object sender, EventArgs e)
        {
            WinControl.SetDataGridViewStyle_nosort(dgvList);
            dgvList.AllowUserToAddRows = false;
            for (int i = 0; i < columns.Length; i++)
            {
                WinControl.AddTextBoxColumn(columns[i], dgvList, headers[i], columns[i], 150, true);
                // ReadOnly is cleared after each column is added so every listed column can be
                // edited.
                dgvList.Columns[columns[i]].ReadOnly = false;
            }
            dtList = new UserService().GetTable(table);
            dgvList.DataSource = dtList;
        }

        void btnAdd_Click(object sender, EventArgs e)
        {
            dtList.Rows.Add();
            // Moves to the code cell of the last grid row, where the added row is expected, and
            // opens it for typing.
            dgvList.CurrentCell = dgvList.Rows[dgvList.Rows.Count - 1].Cells[columns[0]];
            dgvList.Focus();
            dgvList.BeginEdit(true);
        }

        void btnDel_Click(object sender, EventArgs e)
        {
            // The selection is copied to a list first because removing rows changes SelectedRows
            // during the loop.
            foreach (DataGridViewRow row in dgvList.SelectedRows.Cast<DataGridViewRow>().ToList())
            {
                dgvList.Rows.Remove(row);
            }
        }

        void btnSave_Click(object sender, EventArgs e)
        {
            dgvList.EndEdit();
            // Commits the cell being edited and the current bound row, so values not yet confirmed
            // reach dtList before validation.
            this.BindingContext[dtList].EndCurrentEdit();
            // 空行（点了新增而未填的行）不算
            DataRow[] rows = dtList.Select().Where(r => columns.Any(c => r[c].ToString().Trim().Length > 0)).ToArray();
            // Only code and name are required after trimming; further columns such as a parent
            // code may stay empty.
            if (rows.Any(r => r[columns[0]].ToString().Trim().Length <= 0 || r[columns[1]].ToString().Trim().Length <= 0))
            {
                MessageBox.Show(string.Format("请输入{0}和{1}。", headers[0], headers[1]), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Codes are compared trimmed and lower-cased, so "A01" and " a01" count as duplicates.
            if (rows.Select(r => r[columns[0]].ToString().Trim().ToLower()).Distinct().Count() < rows.Length)
            {
                MessageBox.Show(headers[0] + "不能重复。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Only a negative result means failure; zero counts as success, for example when every
            // row was deleted and rows is empty.
            if (new UserService().SaveTable(table, columns, rows) < 0)
            {
                MessageBox.Show("保存失败。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            MessageBox.Show("保存成功。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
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
            this.dgvList = new System.Windows.Forms.DataGridView();
            this.btnAdd = new Glass.GlassButton();
            this.btnDel = new Glass.GlassButton();
            this.btnSave = new Glass.GlassButton();
            this.btnCancel = new Glass.GlassButton();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.dgvList);
            this.contentPanel.Controls.Add(this.btnAdd);
            this.contentPanel.Controls.Add(this.btnDel);
            this.contentPanel.Controls.Add(this.btnSave);
            this.contentPanel.Controls.Add(this.btnCancel);
            this.contentPanel.Location = new System.Drawing.Point(2, 31);
            this.contentPanel.Size = new System.Drawing.Size(496, 317);
            // 
            // dgvList
            // 
            this.dgvList.AutoGenerateColumns = false;
            this.dgvList.Location = new System.Drawing.Point(12, 12);
            this.dgvList.Name = "dgvList";
            this.dgvList.Size = new System.Drawing.Size(472, 256);
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnAdd.Location = new System.Drawing.Point(12, 280);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(71, 26);
            this.btnAdd.Text = "新增(&A)";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDel
            // 
            this.btnDel.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnDel.Location = new System.Drawing.Point(93, 280);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(71, 26);
            this.btnDel.Text = "删除(&D)";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnSave.Location = new System.Drawing.Point(332, 280);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(71, 26);
            this.btnSave.Text = "保存(&S)";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnCancel.Location = new System.Drawing.Point(413, 280);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(71, 26);
            this.btnCancel.Text = "关闭(&X)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormRole
            // 
            this.ClientSize = new System.Drawing.Size(500, 350);
            this.Name = "FormRole";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.FormRole_Load);
            this.contentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.ResumeLayout(false);
        }

        private DataGridView dgvList;
        private Glass.GlassButton btnAdd;
        private Glass.GlassButton btnDel;
        private Glass.GlassButton btnSave;
        private Glass.GlassButton btnCancel;
    }
}
