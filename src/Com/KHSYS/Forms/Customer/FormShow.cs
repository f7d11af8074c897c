/*
 * Opens one customer in the edit form. The base constructor first builds the field rows; then the
 * record chosen by the static CFService.cf_tid or cf_seeid is loaded, its tid stored so that
 * saving updates it, and its name kept for the title.
 */
using System;
using System.Data;
using Com.KHSYS.AppCode.Customer;

namespace Com.KHSYS.Forms.Customer
{
    /// <summary>
    /// 客户资料：打开 CFService.cf_tid（为空时 cf_seeid）所指的客户，确定后保存修改
    /// </summary>
    public class FormShow : FormEditCF
    {
        /// <summary>
        /// 打开方式：see、查看为查看，其余为编辑（只影响标题）
        /// </summary>
        public static string act = string.Empty;
        private string customName = string.Empty;

        public FormShow()
        {
            DataTable dt = new CFService().GetCustomer(CFService.cf_tid, CFService.cf_seeid);
            if (dt != null && dt.Rows.Count > 0)
            {
                // If no row is found, tid stays empty and the fields stay blank, so a save goes
                // through the same path as a new customer.
                tid = dt.Rows[0]["tid"].ToString();
                customName = dt.Rows[0]["custommainname"].ToString();
                Fill(dt.Rows[0]);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The static act is read at load time, not at construction, so a caller can still set
            // it after new FormShow() and before ShowDialog.
            this.Text = (act.Equals("see") || act.Equals("查看") ? "查看客户：" : "编辑客户：") + customName;
        }
    }
}
