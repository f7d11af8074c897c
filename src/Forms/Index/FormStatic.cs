/*
 * A fixed-size statistics window that, when it loads, places one statistics user control in a
 * panel filling the whole window. The control is chosen from the public uctype field, so callers
 * must set uctype before the form is shown.
 */
using System;
using System.Windows.Forms;
using Com.KHSYS.Forms.Static;

namespace RaldeRa.Forms.Index
{
    public class FormStatic : Form
    {
        private System.Windows.Forms.Panel panel1;
        public string uctype = "FS";
        private System.ComponentModel.IContainer components = null;

        public FormStatic()
        {
            InitializeComponent();
        }

        private void FormStatic_Load(object sender, EventArgs e)
        {
            // uctype defaults to "FS", so the sales analysis control loads unless a caller
            // sets "AD3" before the form shows. Any other value leaves the panel empty.
            if (uctype.Equals("AD3"))
            {
                UCStatKH ucnew = new UCStatKH();
                ucnew.Dock = DockStyle.Fill;
                this.panel1.Controls.Add(ucnew);
            }
            else if (uctype.Equals("FS"))
            {
                UCStatSale ucnew = new UCStatSale();
                ucnew.Dock = DockStyle.Fill;
                this.panel1.Controls.Add(ucnew);
            }
        }

        /// <summary>
        /// Disposes the designer component container before the base form releases its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the single panel that fills the window and hooks the Load handler that adds the
        /// statistics control.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1027, 570);
            this.panel1.TabIndex = 0;
            // 
            // FormStatic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1027, 570);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormStatic";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "统计";
            this.Load += new System.EventHandler(this.FormStatic_Load);
            this.ResumeLayout(false);
        }
    }
}
