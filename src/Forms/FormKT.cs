/*
 * A fixed-size startup dialog offers three mutually exclusive radio options and a confirm button.
 * On confirm, the demo choice opens a modal demo form and closes this form if that form returns
 * OK. Either of the other two choices opens a modal authorization form instead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GPZ.AppCommons.Rule;
using GPZ.TService;

namespace RaldeRa.Forms
{
    public class FormKT : Form
    { 
        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBoxMode;
        private Button btnConfirm;
        private RadioButton rbOption3;
        private RadioButton rbOption2;
        private RadioButton rbDemo;

        public FormKT()
        {
            InitializeComponent();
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
            groupBoxMode = new GroupBox();
            rbOption3 = new RadioButton();
            rbOption2 = new RadioButton();
            rbDemo = new RadioButton();
            btnConfirm = new Button();
            groupBoxMode.SuspendLayout();
            SuspendLayout();
            groupBoxMode.Controls.Add(rbOption3);
            groupBoxMode.Controls.Add(rbOption2);
            groupBoxMode.Controls.Add(rbDemo);
            groupBoxMode.Location = new Point(34, 20);
            groupBoxMode.Name = StringTable.ProcessMemoryHelper.LoadEmbeddedString(694);
            groupBoxMode.Size = new Size(266, 119);
            groupBoxMode.TabIndex = 0;
            groupBoxMode.TabStop = false;
            groupBoxMode.Text = StringTable.ProcessMemoryHelper.LoadEmbeddedString(716);
            rbOption3.AutoSize = true;
            rbOption3.Location = new Point(34, 85);
            rbOption3.Name = StringTable.ProcessMemoryHelper.LoadEmbeddedString(734);
            rbOption3.Size = new Size(77, 16);
            rbOption3.TabIndex = 5;
            rbOption3.Text = StringTable.ProcessMemoryHelper.LoadEmbeddedString(746);
            rbOption3.UseVisualStyleBackColor = true;
            rbOption2.AutoSize = true;
            rbOption2.Location = new Point(34, 57);
            rbOption2.Name = StringTable.ProcessMemoryHelper.LoadEmbeddedString(762);
            rbOption2.Size = new Size(77, 16);
            rbOption2.TabIndex = 4;
            rbOption2.Text = StringTable.ProcessMemoryHelper.LoadEmbeddedString(774);
            rbOption2.UseVisualStyleBackColor = true;
            rbDemo.AutoSize = true;
            rbDemo.Checked = true;
            rbDemo.Location = new Point(34, 32);
            rbDemo.Name = StringTable.ProcessMemoryHelper.LoadEmbeddedString(790);
            rbDemo.Size = new Size(77, 16);
            rbDemo.TabIndex = 3;
            rbDemo.TabStop = true;
            rbDemo.Text = StringTable.ProcessMemoryHelper.LoadEmbeddedString(802);
            rbDemo.UseVisualStyleBackColor = true;
            btnConfirm.BackColor = Color.CornflowerBlue;
            btnConfirm.Cursor = Cursors.Hand;
            btnConfirm.FlatAppearance.BorderSize = 0;
            btnConfirm.ForeColor = Color.White;
            btnConfirm.Location = new Point(113, 161);
            btnConfirm.Name = StringTable.ProcessMemoryHelper.LoadEmbeddedString(818);
            btnConfirm.Size = new Size(123, 42);
            btnConfirm.TabIndex = 1;
            btnConfirm.Text = StringTable.ProcessMemoryHelper.LoadEmbeddedString(840);
            btnConfirm.UseVisualStyleBackColor = false;
            btnConfirm.Click += new EventHandler(btnConfirm_Click);
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(347, 222);
            Controls.Add(btnConfirm);
            Controls.Add(groupBoxMode);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = StringTable.ProcessMemoryHelper.LoadEmbeddedString(852);
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = StringTable.ProcessMemoryHelper.LoadEmbeddedString(868);
            groupBoxMode.ResumeLayout(false);
            groupBoxMode.PerformLayout();
            ResumeLayout(false);
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // Only the demo option is tested, so the second and third options both take the
            // authorization path.
            if (rbDemo.Checked)
            {
                using (FormDemo2 f = new FormDemo2())
                {
                    // Any result other than OK leaves this form open so another option can be
                    // chosen.
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        Close();
                    }
                }
            }
            else
            {
                using (FormAuthorize f = new FormAuthorize())
                {
                    // The authorization dialog's result is not checked, so this form stays open
                    // after it closes.
                    f.ShowDialog();
                }
            }
        }
    }
}
