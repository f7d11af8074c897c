/*
 * Builds a one-record bill entry form. On load it fills the type list and three option combos from
 * JXCService. SaveData overrides the FormEditBase hook: it checks goods name, quantity and price,
 * then passes every field to JXCService.SaveBill. A preset billType locks the type combo; an empty
 * one lets the user choose.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Com.App.Receipt.AppCode.JXCSystem;
using Com.KHSYS.Forms.Salerecord;

namespace Com.App.Receipt.Forms.JXCSystem
{
    /// <summary>
    /// 新建单据：类型由单据页给出（进销存页可选），往来单位、仓库、计量单位取自进销存选项；确定保存
    /// </summary>
    public class FormBill : FormEditBase
    {
        /// <summary>
        /// 单据类型；空时在窗体中选择
        /// </summary>
        public string billType = string.Empty;

        public FormBill()
        {
            this.InitializeComponent();
        }

        #region 读取与保存
        void FormBill_Load(object sender, EventArgs e)
        {
            JXCService service = new JXCService();
            this.cboType.Items.AddRange(JXCService.BillTypeNames);
            this.cboType.Text = this.billType.Length > 0 ? this.billType : JXCService.BillTypeNames[0];
            // Only an empty billType leaves the type selectable, so a page fixed to one bill type
            // cannot create another type.
            this.cboType.Enabled = this.billType.Length <= 0;
            this.Text = "新建" + this.cboType.Text;
            // The combos are paired by index with JXCService.OptionTypes: partner takes kind 0,
            // store kind 1 and unit kind 2. That order must match, and OptionTypes needs at least
            // three entries.
            ComboBox[] options = { this.cboPartner, this.cboStore, this.cboUnit };
            for (int k = 0; k < options.Length; k++)
            {
                DataTable dt = service.GetOptions(JXCService.OptionTypes[k]);
                // A null table leaves that combo empty. The combos keep the editable default
                // style, so a name not in the list can still be typed.
                for (int i = 0; dt != null && i < dt.Rows.Count; i++)
                {
                    options[k].Items.Add(dt.Rows[i]["optionname"].ToString());
                }
            }
        }

        protected override bool SaveData()
        {
            // Both numbers are read before validation, and the checks below treat a null from
            // ReadNumber as text that is not a number.
            decimal? qty = ReadNumber(this.txtQty.Text), price = ReadNumber(this.txtPrice.Text);
            if (this.txtGoods.Text.Trim().Length <= 0)
            {
                return ShowMessage("请输入品名。");
            }
            // Quantity must be positive, so "0" or "-2" is rejected. Price only has to be a
            // number, so a zero or negative price passes.
            if (qty == null || qty <= 0)
            {
                return ShowMessage("数量必须是大于 0 的数字。");
            }
            if (price == null)
            {
                return ShowMessage("单价必须是数字。");
            }
            int num = new JXCService().SaveBill(this.cboType.Text, this.dtpDate.Value, this.cboPartner.Text.Trim(), this.cboStore.Text.Trim(),
                this.txtGoods.Text.Trim(), this.cboUnit.Text.Trim(), qty.Value, price.Value, this.txtRemark.Text);
            // A positive row count returns true without a message. Otherwise the failure message
            // is shown and its return value becomes the result, as in the checks above.
            return num > 0 || ShowMessage("保存失败。");
        }
        #endregion

        private void InitializeComponent()
        {
            this.cboType = this.AddRow("单据类型：", new System.Windows.Forms.ComboBox());
            this.dtpDate = this.AddRow("单据日期：", new System.Windows.Forms.DateTimePicker());
            this.cboPartner = this.AddRow("往来单位：", new System.Windows.Forms.ComboBox());
            this.cboStore = this.AddRow("仓库：", new System.Windows.Forms.ComboBox());
            this.txtGoods = this.AddRow("品名：", new System.Windows.Forms.TextBox());
            this.cboUnit = this.AddRow("计量单位：", new System.Windows.Forms.ComboBox());
            this.txtQty = this.AddRow("数量：", new System.Windows.Forms.TextBox());
            this.txtPrice = this.AddRow("单价：", new System.Windows.Forms.TextBox());
            this.txtRemark = this.AddRow("备注：", new System.Windows.Forms.TextBox());
            this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // FormBill
            // 
            this.ClientSize = new System.Drawing.Size(380, 330);
            this.Name = "FormBill";
            this.Text = "新建单据";
            this.Load += new System.EventHandler(this.FormBill_Load);
        }

        private ComboBox cboType;
        private DateTimePicker dtpDate;
        private ComboBox cboPartner;
        private ComboBox cboStore;
        private TextBox txtGoods;
        private ComboBox cboUnit;
        private TextBox txtQty;
        private TextBox txtPrice;
        private TextBox txtRemark;
    }
}
