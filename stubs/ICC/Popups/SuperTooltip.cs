// Stand-in for the maker's ICC.Popups.SuperTooltip (rich tooltip component), which can't be had:
// keeps a text and an optional image per target; Control targets show them through an owner-drawn
// WinForms ToolTip (image under the text), ToolStripItem targets show the text as their ToolTipText.
// ICC.iccLocalization rewrites the texts.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ICC.Popups
{
    public class SuperTooltip : Component
    {
        readonly ToolTip mTip = new ToolTip();
        readonly Dictionary<object, string> mTexts = new Dictionary<object, string>();
        readonly Dictionary<object, Image> mImages = new Dictionary<object, Image>();

        public SuperTooltip()
        {
            mTip.OwnerDraw = true;
            mTip.ShowAlways = true;
            mTip.Popup += (s, e) =>
            {
                Size size = TextRenderer.MeasureText(GetToolTip(e.AssociatedControl), SystemFonts.StatusFont);
                Image img;
                if (e.AssociatedControl != null && mImages.TryGetValue(e.AssociatedControl, out img))
                    size = new Size(System.Math.Max(size.Width, img.Width), size.Height + img.Height + 4);
                e.ToolTipSize = new Size(size.Width + 8, size.Height + 8);
            };
            mTip.Draw += (s, e) =>
            {
                e.DrawBackground();
                e.DrawBorder();
                Size text = TextRenderer.MeasureText(e.ToolTipText, SystemFonts.StatusFont);
                TextRenderer.DrawText(e.Graphics, e.ToolTipText, SystemFonts.StatusFont, new Point(e.Bounds.X + 4, e.Bounds.Y + 4), SystemColors.InfoText);
                Image img;
                if (e.AssociatedControl != null && mImages.TryGetValue(e.AssociatedControl, out img))
                    e.Graphics.DrawImage(img, e.Bounds.X + 4, e.Bounds.Y + 8 + text.Height, img.Width, img.Height);
            };
        }

        public SuperTooltip(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public int InitialDelay { get { return mTip.InitialDelay; } set { mTip.InitialDelay = value; } }
        /// <summary>How long a tip stays up (ms).</summary>
        public int ShowDelay { get { return mTip.AutoPopDelay; } set { mTip.AutoPopDelay = value; } }

        /// <summary>target is a Control or a ToolStripItem.</summary>
        public void SetToolTip(object target, string text)
        {
            if (target == null) return;
            mTexts[target] = text;
            if (target is Control) mTip.SetToolTip((Control)target, text);
            else if (target is ToolStripItem) ((ToolStripItem)target).ToolTipText = text;
        }

        public string GetToolTip(object target)
        {
            string s;
            return target != null && mTexts.TryGetValue(target, out s) ? s : "";
        }

        public void SetToolTipImage(object target, Image image)
        {
            if (target == null) return;
            if (image == null) mImages.Remove(target); else mImages[target] = image;
        }

        /// <summary>The targets that have a text.</summary>
        public IEnumerable<object> Targets { get { return new List<object>(mTexts.Keys); } }

        protected override void Dispose(bool disposing)
        {
            if (disposing) mTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
