// Stand-in for the third-party owner-drawn tab control CSharpWin.TabControlEx.
// It paints itself: background in BackColor (TabControl ignores a set BackColor, so it
// keeps its own), tab headers outlined in ArrowColor, the selected header filled with
// ArrowColor (UCBasePage sets both colours).
using System.Drawing;
using System.Windows.Forms;

namespace CSharpWin
{
    public class TabControlEx : TabControl
    {
        private Color arrowColor = SystemColors.ControlDark;
        private Color backColor = SystemColors.Control;

        public TabControlEx()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// 标签头的边框和选中标签的颜色
        /// </summary>
        public Color ArrowColor
        {
            get { return arrowColor; }
            set { arrowColor = value; Invalidate(); }
        }

        /// <summary>
        /// 背景色
        /// </summary>
        public override Color BackColor
        {
            get { return backColor; }
            set { backColor = value; OnBackColorChanged(System.EventArgs.Empty); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (SolidBrush back = new SolidBrush(BackColor))
            using (SolidBrush arrow = new SolidBrush(arrowColor))
            using (Pen border = new Pen(arrowColor))
            {
                e.Graphics.FillRectangle(back, ClientRectangle);
                for (int i = 0; i < TabCount; i++)
                {
                    Rectangle rect = GetTabRect(i);
                    bool selected = i == SelectedIndex;
                    if (selected)
                    {
                        e.Graphics.FillRectangle(arrow, rect);
                    }
                    e.Graphics.DrawRectangle(border, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
                    TextRenderer.DrawText(e.Graphics, TabPages[i].Text, Font, rect,
                        selected ? BackColor : arrowColor,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                }
            }
        }
    }
}
