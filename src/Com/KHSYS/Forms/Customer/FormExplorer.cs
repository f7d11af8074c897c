/*
 * A window that hosts the UCCustomer control, docked to fill the content area. All browsing,
 * searching and opening of customers happens inside that control.
 */
using System.Windows.Forms;
using BaseWinFrom;

namespace Com.KHSYS.Forms.Customer
{
    /// <summary>
    /// 客户浏览：在窗口中浏览、搜索与打开客户（全部客户列表）
    /// </summary>
    public class FormExplorer : BaseForm
    {
        private System.ComponentModel.IContainer components = null;

        public FormExplorer()
        {
            this.InitializeComponent();
        }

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
            this.ucCustomer = new Com.KHSYS.Forms.Customer.UCCustomer();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.ucCustomer);
            this.contentPanel.Location = new System.Drawing.Point(2, 31);
            this.contentPanel.Size = new System.Drawing.Size(896, 567);
            // 
            // ucCustomer
            // 
            this.ucCustomer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucCustomer.Name = "ucCustomer";
            // 
            // FormExplorer
            // 
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Name = "FormExplorer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "客户浏览";
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private UCCustomer ucCustomer;
    }
}
