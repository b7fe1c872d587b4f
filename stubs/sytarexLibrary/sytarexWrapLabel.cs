// Stand-in for sytarexLibrary.sytarexWrapLabel (the maker's library can't be had):
// a Label that word-wraps its Text and grows its Height to fit it at the current width.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace sytarexLibrary
{
    public class sytarexWrapLabel : Label
    {
        public sytarexWrapLabel()
        {
            AutoSize = false;
        }

        void FitHeight()
        {
            if (Width <= 0) return;
            Size s = TextRenderer.MeasureText(Text, Font, new Size(Width - Padding.Horizontal, int.MaxValue), TextFormatFlags.WordBreak);
            int h = s.Height + Padding.Vertical;
            if (h != Height) Height = h;
        }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); FitHeight(); }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); FitHeight(); }
        protected override void OnResize(EventArgs e) { base.OnResize(e); FitHeight(); }
    }
}
