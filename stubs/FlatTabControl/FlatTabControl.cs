// Stand-in for the third-party flat tab control FlatTabControl.FlatTabControl.
// The designer code (MainMinForm) sets and reads only what TabControl already has
// (ItemSize, SizeMode, ShowToolTips, SelectedIndex, SelectedTab, TabPages,
// SelectedIndexChanged), so it adds no member.
using System.Windows.Forms;

namespace FlatTabControl
{
    public class FlatTabControl : TabControl
    {
    }
}
