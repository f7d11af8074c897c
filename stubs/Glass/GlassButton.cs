// Stand-in for the third-party glass-style button Glass.GlassButton.
// The designer code (MainForm, DBForm) sets and reads only what Button already has
// (Text, Tag, ImageKey, Visible, BackColor, ForeColor, Click), so it adds no member.
using System.Windows.Forms;

namespace Glass
{
    public class GlassButton : Button
    {
    }
}
