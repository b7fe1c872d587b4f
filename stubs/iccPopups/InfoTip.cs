// Stand-in for the maker's iccPopups.InfoTip (hover "i" icon showing an HTML note), which can't be had.
// On hover it raises PopupOpening (the handler fills InfoHTML), then drops down a box of InfoSize
// showing InfoHTML as plain text (tags dropped, line breaks kept, entities decoded) until the
// pointer leaves the icon.
using System;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace iccPopups.InfoTip
{
    public class InfoTip : Control
    {
        ToolStripDropDown mPopup;

        public event EventHandler PopupOpening;

        public InfoTip()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint |
                     ControlStyles.SupportsTransparentBackColor, true);
            Size = new Size(16, 16);
        }

        public string InfoHTML { get; set; } = "";
        public Size InfoSize { get; set; } = new Size(250, 100);

        static string ToPlainText(string html)
        {
            string s = Regex.Replace(html ?? "", @"\s+", " ");
            s = Regex.Replace(s, @"<\s*(br|/p|/h\d|/tr|/li|/div|/table)\b[^>]*>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<\s*/t[dh]\s*>", "\t", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<(script|style)\b.*?</\1\s*>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            s = Regex.Replace(s, @"<[^>]*>", "");
            return WebUtility.HtmlDecode(s).Trim();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            if (mPopup != null) return;
            if (PopupOpening != null) PopupOpening(this, EventArgs.Empty);
            var text = new Label
            {
                Text = ToPlainText(InfoHTML),
                Size = InfoSize,
                BackColor = SystemColors.Info,
                ForeColor = SystemColors.InfoText,
                Padding = new Padding(4),
            };
            mPopup = new ToolStripDropDown { AutoSize = false, Padding = Padding.Empty, Size = InfoSize };
            mPopup.Items.Add(new ToolStripControlHost(text) { AutoSize = false, Size = InfoSize, Margin = Padding.Empty });
            // Not disposed here: Mono's message loop still holds a closed drop-down and fails on a
            // disposed one at the next click.
            mPopup.Closed += (s, a) => { mPopup = null; };
            mPopup.Show(this, new Point(Width, Height));
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (mPopup != null) mPopup.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && mPopup != null) mPopup.Dispose();
            base.Dispose(disposing);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.FillEllipse(Brushes.SteelBlue, 1, 1, Width - 3, Height - 3);
            using (var f = new Font("Georgia", Height * 0.5f, FontStyle.Bold, GraphicsUnit.Pixel))
                TextRenderer.DrawText(g, "i", f, ClientRectangle, Color.White,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
            base.OnPaint(e);
        }
    }
}
