/*
 * Builds a customer entry form at run time: for every field that CFService.GetAllFields reports
 * with a caption, a label and an input control are added to a two-column table, with a date picker
 * for date types and a text box otherwise. Each input's Name is the column name, and that name is
 * the link used to fill it from a row (Fill), read it back on save, and check it against the
 * required list. FormShow reuses this form for editing by setting tid and calling Fill;
 * FormGradeSearch borrows AddRow and NewPicker.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using BaseWinFrom;
using Com.KHSYS.AppCode.Customer;

namespace Com.KHSYS.Forms.Customer
{
    /// <summary>
    /// 新增客户：客户表中带说明的字段各占一行，确定后保存
    /// </summary>
    public class FormEditCF : BaseForm
    {
        /// <summary>
        /// Only a subclass setting it changes what SaveCustomer receives, so an empty value here
        /// sends an empty tid on save.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 必填字段
        /// </summary>
        private static readonly string[] required = { "custommainname", "contactway" };
        /// <summary>
        /// 所编辑客户的 tid，空为新增
        /// </summary>
        protected string tid = string.Empty;

        public FormEditCF()
        {
            this.InitializeComponent();
            // A field needs a non-empty caption to get a row, and cf_addtime is left out, so it
            // can't be edited here.
            DataTable dt = new CFService().GetAllFields();
            for (int i = 0; dt != null && i < dt.Rows.Count; i++)
            {
                string name = dt.Rows[i]["name"].ToString(), text = dt.Rows[i]["text"].ToString();
                if (text.Length > 0 && !name.Equals("cf_addtime"))
                {
                    Control box = dt.Rows[i]["type"].ToString().Contains("date") ? NewPicker("yyyy-MM-dd HH:mm") : (Control)new TextBox();
                    box.Name = name;
                    // Required fields get a leading "*" on their label. AddRow strips it again
                    // before storing the caption in Tag, which is used in the warning message.
                    AddRow(tlpFields, (Array.IndexOf(required, name) >= 0 ? "*" : "") + text, box);
                }
            }
        }

        /// <summary>
        /// 来电号码：未登记的号码来电时预填联系方式
        /// </summary>
        public string iniTel
        {
            // This needs a field named contactway to have been added by the constructor; otherwise
            // the lookup returns no control.
            get { return tlpFields.Controls["contactway"].Text; }
            set { tlpFields.Controls["contactway"].Text = value; }
        }

        #region 字段行
        /// <summary>
        /// 加一行：说明标签与输入控件（说明存入控件的 Tag）
        /// </summary>
        internal static void AddRow(TableLayoutPanel panel, string text, Control box)
        {
            Label label = new Label();
            label.Text = text + "：";
            label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            label.Width = 90;
            box.Tag = text.TrimStart('*');
            box.Width = 240;
            // Adding the label first and then the input in a two-column panel keeps each pair on
            // one row.
            panel.Controls.Add(label);
            panel.Controls.Add(box);
        }

        /// <summary>
        /// 可不选的日期框（未勾选为空）
        /// </summary>
        internal static DateTimePicker NewPicker(string format)
        {
            DateTimePicker picker = new DateTimePicker();
            picker.Format = DateTimePickerFormat.Custom;
            picker.CustomFormat = format;
            picker.ShowCheckBox = true;
            // Starting unchecked makes an untouched picker save as null, not as the current time.
            picker.Checked = false;
            return picker;
        }

        /// <summary>
        /// 用客户记录填写各字段
        /// </summary>
        protected void Fill(DataRow row)
        {
            // Every non-label control's Name must be a column of row, because it is used directly
            // as the column index.
            foreach (Control box in tlpFields.Controls)
            {
                DateTimePicker picker = box as DateTimePicker;
                if (picker != null)
                {
                    // A null date still needs some Value, so the picker shows now but stays
                    // unchecked, and it will save as null unless the user ticks it.
                    picker.Value = row[box.Name] == DBNull.Value ? DateTime.Now : (DateTime)row[box.Name];
                    picker.Checked = row[box.Name] != DBNull.Value;
                }
                else if (!(box is Label))
                {
                    box.Text = row[box.Name].ToString();
                }
            }
        }
        #endregion

        #region 保存
        void btnOK_Click(object sender, EventArgs e)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            // Controls are visited in the order they were added, so if several required fields are
            // empty, the first one in the form is reported and focused, and nothing is saved.
            foreach (Control box in tlpFields.Controls)
            {
                DateTimePicker picker = box as DateTimePicker;
                if (picker != null)
                {
                    // An unchecked picker stores null, so its column is saved as empty, not as the
                    // displayed date.
                    values[box.Name] = picker.Checked ? (object)picker.Value : null;
                }
                else if (!(box is Label))
                {
                    values[box.Name] = box.Text.Trim();
                    if (box.Text.Trim().Length <= 0 && Array.IndexOf(required, box.Name) >= 0)
                    {
                        MessageBox.Show("请输入" + box.Tag + "。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        box.Focus();
                        return;
                    }
                }
            }
            // A result of zero or less is treated as a failed save; the dialog then stays open
            // with its entries intact.
            if (new CFService().SaveCustomer(tid, values) <= 0)
            {
                MessageBox.Show("保存失败。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Setting DialogResult closes the modal form, and the caller reloads its list only on
            // OK.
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
            this.tlpFields = new System.Windows.Forms.TableLayoutPanel();
            this.btnOK = new Glass.GlassButton();
            this.btnCancel = new Glass.GlassButton();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.btnCancel);
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Controls.Add(this.tlpFields);
            this.contentPanel.Location = new System.Drawing.Point(2, 31);
            this.contentPanel.Size = new System.Drawing.Size(396, 357);
            // 
            // tlpFields
            // 
            this.tlpFields.AutoScroll = true;
            this.tlpFields.ColumnCount = 2;
            this.tlpFields.Location = new System.Drawing.Point(10, 10);
            this.tlpFields.Name = "tlpFields";
            this.tlpFields.Size = new System.Drawing.Size(376, 300);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnOK.Location = new System.Drawing.Point(224, 318);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(71, 26);
            this.btnOK.Text = "保存(&S)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnCancel.Location = new System.Drawing.Point(305, 318);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(71, 26);
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormEditCF
            // 
            this.ClientSize = new System.Drawing.Size(400, 390);
            this.Name = "FormEditCF";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "新增客户";
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Protected so that derived forms share the same generated field rows.
        /// </summary>
        protected TableLayoutPanel tlpFields;
        private Glass.GlassButton btnOK;
        private Glass.GlassButton btnCancel;
    }
}
