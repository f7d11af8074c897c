/*
 * Base dialog for simple edit forms. Subclasses add rows of label plus input with AddRow and
 * override SaveData. OK closes the dialog with DialogResult.OK only when SaveData returns true.
 * ReadNumber and ShowMessage are helpers for validating inside SaveData.
 */
using System;
using System.Windows.Forms;
using BaseWinFrom;

namespace Com.KHSYS.Forms.Salerecord
{
    /// <summary>
    /// 编辑窗体：一行一项（标题 + 输入框），确定时 SaveData 成功则返回 OK
    /// </summary>
    public class FormEditBase : BaseForm
    {
        private System.ComponentModel.IContainer components = null;

        public FormEditBase()
        {
            this.InitializeComponent();
        }

        #region 编辑
        /// <summary>
        /// 加一行：标题与输入框
        /// </summary>
        protected T AddRow<T>(string caption, T ctl) where T : Control
        {
            // The label and the control fill the two columns of one table row, so the order of
            // AddRow calls sets the order of the rows.
            ctl.Dock = DockStyle.Fill;
            this.tableFields.Controls.Add(new Label { Text = caption, Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleRight });
            this.tableFields.Controls.Add(ctl);
            return ctl;
        }

        /// <summary>
        /// 保存；不成功时返回 false（窗体不关闭）
        /// </summary>
        protected virtual bool SaveData()
        {
            // With no override, OK always closes the dialog as successful.
            return true;
        }

        /// <summary>
        /// 提示后返回 false
        /// </summary>
        protected static bool ShowMessage(string message)
        {
            MessageBox.Show(message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
        }

        /// <summary>
        /// 读金额/数量：空为 0，不是数字时为 null
        /// </summary>
        protected static decimal? ReadNumber(string text)
        {
            decimal value;
            // Blank or whitespace-only input gives 0, "12.5" gives 12.5, and "abc" gives null.
            // Parsing uses the current culture.
            if (text.Trim().Length <= 0)
            {
                return 0;
            }
            return decimal.TryParse(text.Trim(), out value) ? value : (decimal?)null;
        }

        protected void btnOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modal form. When SaveData returns false, the form
            // stays open with the input kept.
            if (this.SaveData())
            {
                this.DialogResult = DialogResult.OK;
            }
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

        /// <summary>
        /// The first column is fixed at 90 pixels for labels, and the second takes the rest of the
        /// width.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableFields = new System.Windows.Forms.TableLayoutPanel();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.btnOK = new Glass.GlassButton();
            this.btnCancel = new Glass.GlassButton();
            this.contentPanel.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.contentPanel.Controls.Add(this.tableFields);
            this.contentPanel.Controls.Add(this.panelButtons);
            // 
            // tableFields
            // 
            this.tableFields.AutoSize = true;
            this.tableFields.ColumnCount = 2;
            this.tableFields.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableFields.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableFields.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableFields.Name = "tableFields";
            this.tableFields.Padding = new System.Windows.Forms.Padding(10, 10, 20, 0);
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnOK);
            this.panelButtons.Controls.Add(this.btnCancel);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(300, 44);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnOK.Location = new System.Drawing.Point(138, 8);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(71, 26);
            this.btnOK.Text = "确定(&O)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnCancel.Location = new System.Drawing.Point(219, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(71, 26);
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormEditBase
            // 
            this.Name = "FormEditBase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.contentPanel.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private TableLayoutPanel tableFields;
        private Panel panelButtons;
        private Glass.GlassButton btnOK;
        private Glass.GlassButton btnCancel;
    }
}
