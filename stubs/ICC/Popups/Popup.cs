// Stand-in for the maker's ICC.Popups.Popup (drop-down window hosting one control), which can't be had:
// a ToolStripDropDown whose only item hosts the content, so the content's Parent is this Popup.
// Callers build a new Popup (and content) for every drop-down, so a closed Popup disposes itself
// (and its content) once the events in progress are done.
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

        protected override void OnClosed(ToolStripDropDownClosedEventArgs e)
        {
            base.OnClosed(e);
            EventHandler idle = null;
            idle = (s, a) => { Application.Idle -= idle; Dispose(); };
            Application.Idle += idle;
        }
    }
}
