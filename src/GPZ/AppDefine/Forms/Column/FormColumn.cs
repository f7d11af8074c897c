/*
 * A dialog for editing the field catalogue of one user-defined table. Load builds the grid
 * columns, fills the table list from GetTables and selects FunctionParam.CurrentUseTable,
 * inserting it first if it has no fields yet. Each selection change reloads that table's fields
 * into dtFields. A new field is saved at once and the grid reloaded, while names, visibility and
 * order edited in the grid are written only when OK is pressed, which then returns
 * DialogResult.OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BaseWinFrom;
using GPZ.AppCommons;
using GPZ.AppCommons.Common;
using GPZ.AppDefine.AppCode;

namespace GPZ.AppDefine.Forms.Column
{
    /// <summary>
    /// 字段设置：表（默认 FunctionParam.CurrentUseTable）的字段名称、是否显示、顺序，及新增字段；确定保存
    /// </summary>
    public class FormColumn : BaseForm
    {
        /// <summary>
        /// The selected table's fields plus a bool "show" column, bound to the grid and replaced on
        /// every table change.
        /// </summary>
        private DataTable dtFields;
        private System.ComponentModel.IContainer components = null;

        public FormColumn()
        {
            this.InitializeComponent();
        }

        #region 字段
        void FormColumn_Load(object sender, EventArgs e)
        {
            WinControl.SetDataGridViewStyle_nosort(dgvFields);
            WinControl.AddTextBoxColumn("fieldname", dgvFields, "字段", "fieldname", 80, true);
            WinControl.AddTextBoxColumn("fieldtext", dgvFields, "显示名称", "fieldtext", 160, true);
            WinControl.AddCheckBoxColumn("show", dgvFields, "显示", "show", 50, true, false);
            WinControl.AddTextBoxColumn("sortid", dgvFields, "顺序", "sortid", 60, true);
            // Overrides the read-only setting so that display name and order can be typed into.
            dgvFields.Columns["fieldtext"].ReadOnly = dgvFields.Columns["sortid"].ReadOnly = false;

            DataTable dt = new DefineService().GetTables();
            foreach (DataRow row in dt == null ? new DataRow[0] : dt.Select())
            {
                cboTable.Items.Add(row["tablename"].ToString());
            }
            // Inserting at index 0 lets a table with no catalogued fields still be selected and
            // given its first field.
            if (!cboTable.Items.Contains(FunctionParam.CurrentUseTable))
            {
                cboTable.Items.Insert(0, FunctionParam.CurrentUseTable);
            }
            // Setting the selection raises SelectedIndexChanged, which loads the fields.
            cboTable.SelectedItem = FunctionParam.CurrentUseTable;
        }

        void cboTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            dtFields = new DefineService().GetFields(cboTable.Text);
            // The grid's checkbox binds to "show", which btnOK_Click later casts to bool when
            // saving.
            WinControl.AddBoolColumn(dtFields, "show", "isshow");
            dgvFields.DataSource = dtFields;
        }

        void btnAddField_Click(object sender, EventArgs e)
        {
            if (txtNewField.Text.Trim().Length <= 0)
            {
                MessageBox.Show("请输入字段名称。", "新增字段", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // AddField returns -1 on failure and 1 on success.
            if (new DefineService().AddField(cboTable.Text, txtNewField.Text.Trim()) <= 0)
            {
                MessageBox.Show("新增字段失败。", "新增字段", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            txtNewField.Text = string.Empty;
            // Reloading replaces dtFields, so edits not yet saved with OK are dropped.
            cboTable_SelectedIndexChanged(sender, e);
        }

        void btnOK_Click(object sender, EventArgs e)
        {
            // Commits the cell and row still being edited so their values reach dtFields before it
            // is read.
            dgvFields.EndEdit();
            this.BindingContext[dtFields].EndCurrentEdit();
            foreach (DataRow row in dtFields.Rows)
            {
                // Every row is checked first, so a single empty name stops the save before any row
                // is written.
                if (row["fieldtext"].ToString().Trim().Length <= 0)
                {
                    MessageBox.Show("显示名称不能为空。", "字段设置", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            DefineService service = new DefineService();
            foreach (DataRow row in dtFields.Rows)
            {
                int sortid;
                // Order text that is not a number leaves sortid at 0.
                int.TryParse(row["sortid"].ToString(), out sortid);
                service.SaveField(row["tid"], row["fieldtext"].ToString().Trim(), (bool)row["show"], sortid);
            }
            // Setting DialogResult on a modal form closes it.
            this.DialogResult = DialogResult.OK;
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing a modal dialog this way returns DialogResult.Cancel to the caller.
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
            this.lbTable = new System.Windows.Forms.Label();
            this.cboTable = new System.Windows.Forms.ComboBox();
            this.dgvFields = new System.Windows.Forms.DataGridView();
            this.txtNewField = new System.Windows.Forms.TextBox();
            this.btnAddField = new Glass.GlassButton();
            this.btnOK = new Glass.GlassButton();
            this.btnCancel = new Glass.GlassButton();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFields)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.lbTable);
            this.contentPanel.Controls.Add(this.cboTable);
            this.contentPanel.Controls.Add(this.dgvFields);
            this.contentPanel.Controls.Add(this.txtNewField);
            this.contentPanel.Controls.Add(this.btnAddField);
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Controls.Add(this.btnCancel);
            this.contentPanel.Location = new System.Drawing.Point(2, 31);
            this.contentPanel.Size = new System.Drawing.Size(416, 387);
            // 
            // lbTable
            // 
            this.lbTable.Location = new System.Drawing.Point(12, 12);
            this.lbTable.Name = "lbTable";
            this.lbTable.Size = new System.Drawing.Size(50, 21);
            this.lbTable.Text = "表：";
            this.lbTable.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboTable
            // 
            this.cboTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTable.Location = new System.Drawing.Point(68, 12);
            this.cboTable.Name = "cboTable";
            this.cboTable.Size = new System.Drawing.Size(330, 21);
            this.cboTable.SelectedIndexChanged += new System.EventHandler(this.cboTable_SelectedIndexChanged);
            // 
            // dgvFields
            // 
            this.dgvFields.AutoGenerateColumns = false;
            this.dgvFields.Location = new System.Drawing.Point(12, 44);
            this.dgvFields.Name = "dgvFields";
            this.dgvFields.Size = new System.Drawing.Size(386, 260);
            // 
            // txtNewField
            // 
            this.txtNewField.Location = new System.Drawing.Point(12, 314);
            this.txtNewField.Name = "txtNewField";
            this.txtNewField.Size = new System.Drawing.Size(200, 21);
            // 
            // btnAddField
            // 
            this.btnAddField.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnAddField.Location = new System.Drawing.Point(222, 312);
            this.btnAddField.Name = "btnAddField";
            this.btnAddField.Size = new System.Drawing.Size(80, 26);
            this.btnAddField.Text = "新增字段";
            this.btnAddField.Click += new System.EventHandler(this.btnAddField_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnOK.Location = new System.Drawing.Point(246, 350);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(71, 26);
            this.btnOK.Text = "确定(&O)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnCancel.Location = new System.Drawing.Point(327, 350);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(71, 26);
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormColumn
            // 
            this.ClientSize = new System.Drawing.Size(420, 420);
            this.Name = "FormColumn";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "字段设置";
            this.Load += new System.EventHandler(this.FormColumn_Load);
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFields)).EndInit();
            this.ResumeLayout(false);
        }

        private Label lbTable;
        private ComboBox cboTable;
        private DataGridView dgvFields;
        private TextBox txtNewField;
        private Glass.GlassButton btnAddField;
        private Glass.GlassButton btnOK;
        private Glass.GlassButton btnCancel;
    }
}
