// Stand-in for the maker's ICC.Popups.Popup (drop-down window hosting one control), which can't be had:
// a ToolStripDropDown whose only item hosts the content, so the content's Parent is this Popup.
// A closed Popup is left to the garbage collector: disposing it makes Mono's message loop fail on
// the next drop-down it shows (it still holds the closed one as keyboard capture).
using System;
using System.Windows.Forms;

namespace ICC.Popups
{
    public class Popup : ToolStripDropDown
    {
        readonly Control mctlContent;

        public Popup(Control content)
        {
            mctlContent = content;
            AutoSize = false;
            Padding = Padding.Empty;
            Margin = Padding.Empty;
            var host = new ToolStripControlHost(content) { AutoSize = false, Margin = Padding.Empty, Padding = Padding.Empty };
            host.Size = content.Size;
            Size = content.Size;
            Items.Add(host);
        }

        /// <summary>Drops down under the owner control.</summary>
        public void Show(Control owner)
        {
            Show(owner, new System.Drawing.Point(0, owner.Height));
            mctlContent.Focus();
        }
    }
}
