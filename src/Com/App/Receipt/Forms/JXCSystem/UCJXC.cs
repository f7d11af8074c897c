/*
 * A bill list page built on UCStatBase. The constructor adds a keyword box and New, Delete and
 * Print buttons, and sets the query to JXCService.GetBillList filtered by billType, keyword and
 * date range. billType comes from AccessibleDescription in OnLoad, before base.OnLoad runs. New
 * opens FormBill with that type. Print shows the selected row's text from GetPrintText in a print
 * preview.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Com.App.Receipt.AppCode.JXCSystem;
using Com.KHSYS.Forms.Static;

namespace Com.App.Receipt.Forms.JXCSystem
{
    /// <summary>
    /// 进销存单据页：AccessibleDescription 指明单据类型（进销存为全部，订单查询只查不建），
    /// 列表（关键字、单据日期）、新建、删除，按该类型的模板打印
    /// </summary>
    public class UCJXC : UCStatBase
    {
        /// <summary>
        /// 本页单据类型；空为全部
        /// </summary>
        protected string billType = string.Empty;
        protected TextBox txtKey;
        protected Button btnNew;
        protected Button btnDel;
        protected Button btnPrint;
        private string printText = string.Empty;

        public UCJXC()
        {
            this.txtKey = this.AddTextBox("关键字");
            this.btnNew = this.AddButton("新建", this.btnNew_Click);
            this.btnDel = this.AddButton("删除", this.btnDel_Click);
            this.btnPrint = this.AddButton("打印", this.btnPrint_Click);
            // The lambda reads billType and the keyword each time it runs, so it sees the type set
            // in OnLoad and the current keyword text.
            this.query = (start, end) => new JXCService().GetBillList(this.billType, this.txtKey.Text.Trim(), start, end);
        }

        protected override void OnLoad(EventArgs e)
        {
            // AccessibleDescription is assigned after construction, so it is read here, not in the
            // constructor. base.OnLoad comes after, so whatever it triggers already sees the type.
            this.billType = JXCService.GetBillType(this.AccessibleDescription);
            // Only the exact text "订单查询" hides New; that page lists bills without creating them.
            this.btnNew.Visible = !"订单查询".Equals(this.AccessibleDescription);
            base.OnLoad(e);
        }

        #region 新建、删除、打印
        void btnNew_Click(object sender, EventArgs e)
        {
            FormBill frm = new FormBill();
            // An empty billType, as on the all-types page, leaves the type combo in FormBill
            // selectable.
            frm.billType = this.billType;
            this.ShowEdit(frm);
        }

        void btnDel_Click(object sender, EventArgs e)
        {
            this.DeleteSelected(new JXCService().DeleteBill);
        }

        void btnPrint_Click(object sender, EventArgs e)
        {
            if (this.dgvList.CurrentRow == null)
            {
                MessageBox.Show("请选择一张单据。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // The bound item is cast to DataRowView, which holds while the grid is bound to a
            // DataTable or DataView.
            this.printText = new JXCService().GetPrintText(((DataRowView)this.dgvList.CurrentRow.DataBoundItem).Row);
            PrintDocument doc = new PrintDocument();
            // The text is kept in a field so this handler can read it when printing. The whole
            // text is drawn into the page's margin rectangle on one page, since HasMorePages is
            // never set.
            doc.PrintPage += (s, pe) => pe.Graphics.DrawString(this.printText, this.Font, Brushes.Black, pe.MarginBounds);
            PrintPreviewDialog dlg = new PrintPreviewDialog();
            dlg.Document = doc;
            dlg.ShowDialog();
            dlg.Dispose();
            doc.Dispose();
        }
        #endregion
    }
}
