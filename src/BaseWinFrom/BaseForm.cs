/*
 * Base for borderless forms that draws its own title bar. The top 31 pixels are painted with the
 * caption, and a close label stays pinned near the right edge. Left-dragging inside that strip
 * moves the window. Derived forms put their controls in the protected contentPanel, which starts
 * just below the strip.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BaseWinFrom
{
    /// <summary>
    /// 无边框窗体基类：顶部31像素为标题栏（标题、关闭按钮、可拖动），下方为 contentPanel
    /// </summary>
    public class BaseForm : Form
    {
        /// <summary>
        /// Client-relative point of the last mouse-down. Each move shifts the window by the
        /// cursor's offset from it, so the grabbed point stays under the cursor.
        /// </summary>
        private Point dragStart;
        private System.ComponentModel.IContainer components = null;

        public BaseForm()
        {
            this.InitializeComponent();
        }

        #region 标题栏
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.FillRectangle(Brushes.SteelBlue, 0, 0, this.Width, 31);
            TextRenderer.DrawText(e.Graphics, this.Text, this.Font, new Rectangle(8, 0, this.Width - 40, 31), Color.White, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Only the title strip is repainted, because the caption is drawn there by OnPaint
            // rather than by a control.
            this.Invalidate(new Rectangle(0, 0, this.Width, 31));
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Keeps the close label 4 pixels from the right edge; client width 300 and label width
            // 20 give Left 276.
            this.lbClose.Left = this.ClientSize.Width - this.lbClose.Width - 4;
        }

        private void BaseForm_MouseDown(object sender, MouseEventArgs e)
        {
            dragStart = e.Location;
        }

        private void BaseForm_MouseMove(object sender, MouseEventArgs e)
        {
            // Dragging only starts inside the painted 31-pixel strip.
            if (e.Button == MouseButtons.Left && e.Y < 31)
            {
                this.Location = new Point(this.Left + e.X - dragStart.X, this.Top + e.Y - dragStart.Y);
            }
        }

        private void lbClose_Click(object sender, EventArgs e)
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
            this.contentPanel = new System.Windows.Forms.Panel();
            this.lbClose = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.BackColor = System.Drawing.Color.White;
            this.contentPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.contentPanel.Location = new System.Drawing.Point(0, 31);
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Size = new System.Drawing.Size(300, 269);
            this.contentPanel.TabIndex = 0;
            // 
            // lbClose
            // 
            this.lbClose.BackColor = System.Drawing.Color.Transparent;
            this.lbClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbClose.ForeColor = System.Drawing.Color.White;
            this.lbClose.Location = new System.Drawing.Point(272, 6);
            this.lbClose.Name = "lbClose";
            this.lbClose.Size = new System.Drawing.Size(20, 20);
            this.lbClose.Text = "×";
            this.lbClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbClose.Click += new System.EventHandler(this.lbClose_Click);
            // 
            // BaseForm
            // 
            this.BackColor = System.Drawing.Color.SteelBlue;
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.lbClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "BaseForm";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BaseForm_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BaseForm_MouseMove);
            this.ResumeLayout(false);
        }

        protected Panel contentPanel;
        private Label lbClose;
    }
}
