/*
 * An empty, titled 340×220 form on the shared BaseForm frame, with no controls or handlers beyond
 * its designer layout and disposal of its components container.
 */
using System.Windows.Forms;
using BaseWinFrom;

namespace RaldeRa.Forms.User
{
    /// <summary>
    /// 注册窗体（启动时创建，不显示）
    /// </summary>
    public class FormReg : BaseForm
    {
        private System.ComponentModel.IContainer components = null;

        public FormReg()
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
            this.SuspendLayout();
            // 
            // FormReg
            // 
            this.ClientSize = new System.Drawing.Size(340, 220);
            this.Name = "FormReg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "注册";
            this.ResumeLayout(false);
        }
    }
}
