// Stand-in for the maker's ICC.Graphite.Slider (horizontal value slider), which can't be had.
// The user drags (or clicks, or uses the arrow keys) to pick a Value within Min..Max. Change is raised
// whenever the user really changes Value (a Value set by code is silent), Changed when the
// user's edit is finished (mouse released / key pressed). A Value set by code is kept as given, even
// outside Min..Max (ValueSpinSlider lets its spin pass Max with OverrideMax); the thumb then sits at the end.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ICC.Graphite
{
    public class Slider : Control
    {
        const int Thumb = 8;
        float mfltMin, mfltMax = 100, mfltValue;
        bool mblnDragging;

        public event EventHandler Change;
        public event EventHandler Changed;

        public Slider()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw |
                     ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.Selectable, true);
        }

        public float Min { get { return mfltMin; } set { mfltMin = value; Invalidate(); } }
        public float Max { get { return mfltMax; } set { mfltMax = value; Invalidate(); } }

        public float Value
        {
            get { return mfltValue; }
            set
            {
                if (value == mfltValue) return;
                mfltValue = value;
                Invalidate();
            }
        }

        float Clamp(float v) { return Math.Max(mfltMin, Math.Min(mfltMax, v)); }

        int Track { get { return Math.Max(1, Width - Thumb); } }

        int ThumbX
        {
            get { return mfltMax > mfltMin ? (int)Math.Round((Clamp(mfltValue) - mfltMin) / (mfltMax - mfltMin) * Track) : 0; }
        }

        void SetFromMouse(int x)
        {
            UserSet(Clamp(mfltMin + (float)(x - Thumb / 2) / Track * (mfltMax - mfltMin)));
        }

        void UserSet(float v)
        {
            if (v == mfltValue) return;
            Value = v;
            if (Change != null) Change(this, EventArgs.Empty);
        }

        void EndEdit()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!Enabled || e.Button != MouseButtons.Left) return;
            Focus();
            mblnDragging = true;
            SetFromMouse(e.X);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (mblnDragging) SetFromMouse(e.X);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!mblnDragging) return;
            mblnDragging = false;
            EndEdit();
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return keyData == Keys.Left || keyData == Keys.Right || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            float step = (mfltMax - mfltMin) / 100f;
            if (e.KeyCode == Keys.Left) UserSet(Clamp(mfltValue - step));
            else if (e.KeyCode == Keys.Right) UserSet(Clamp(mfltValue + step));
            else return;
            EndEdit();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            int mid = Height / 2;
            g.DrawLine(SystemPens.ControlDark, Thumb / 2, mid, Width - Thumb / 2, mid);
            g.DrawLine(SystemPens.ControlLightLight, Thumb / 2, mid + 1, Width - Thumb / 2, mid + 1);
            Rectangle t = new Rectangle(ThumbX, 0, Thumb, Height - 1);
            g.FillRectangle(Enabled ? SystemBrushes.ControlDarkDark : SystemBrushes.ControlDark, t);
            base.OnPaint(e);
        }
    }
}
