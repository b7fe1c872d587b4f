// Stand-in for the maker's ICC.Graphite.SpinLabel (numeric value label with spin buttons), which
// can't be had. Value is a float kept within Min..Max (above Max allowed when OverrideMax).
// The user changes it with the spin buttons, the Up/Down keys, the mouse wheel or, when EditBox is
// set, by typing after a click on the number; such an edit first asks Validate, which can cancel it.
// Change is raised when the user really changes Value; a Value set by code is silent (the callers copy
// whole objects into their controls and rely on that).
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace ICC.Graphite
{
    public class SpinLabel : Control
    {
        public delegate void ChangeVaidationHandler(float OldValue, float NewValue, out bool Cancel);
        public enum Styles { Standard, Sliders }

        const int ButtonWidth = 11;
        float mfltValue, mfltMin, mfltMax = 100, mfltIncrement = 1;
        string mstrFormat = "0.0";
        bool mblnShowButtons = true, mblnOverrideMax;
        TextBox mtxtEdit;

        public event EventHandler Change;
        public event EventHandler MaxChanged;
        public event ChangeVaidationHandler Validate;

        public SpinLabel()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw |
                     ControlStyles.UserPaint | ControlStyles.Selectable, true);
            BackColor = SystemColors.Window;
        }

        public bool EditBox { get; set; }
        public bool ShowSlider { get; set; }
        public int SliderWidth { get; set; }
        public Styles Style { get; set; }
        public float Increment { get { return mfltIncrement; } set { mfltIncrement = value; } }

        public string Format
        {
            get { return mstrFormat; }
            set { mstrFormat = value; Invalidate(); }
        }

        public bool ShowButtons
        {
            get { return mblnShowButtons; }
            set { mblnShowButtons = value; Invalidate(); }
        }

        public bool OverrideMax
        {
            get { return mblnOverrideMax; }
            set { mblnOverrideMax = value; Value = mfltValue; }
        }

        public float Min
        {
            get { return mfltMin; }
            set
            {
                if (mfltMin == value) return;
                mfltMin = value;
                if (MaxChanged != null) MaxChanged(this, EventArgs.Empty);
                Value = mfltValue;
            }
        }

        public float Max
        {
            get { return mfltMax; }
            set
            {
                if (mfltMax == value) return;
                mfltMax = value;
                if (MaxChanged != null) MaxChanged(this, EventArgs.Empty);
                Value = mfltValue;
            }
        }

        public float Value
        {
            get { return mfltValue; }
            set
            {
                float v = Clamp(value);
                if (v == mfltValue) return;
                mfltValue = v;
                Invalidate();
            }
        }

        float Clamp(float v)
        {
            if (!mblnOverrideMax && v > mfltMax) v = mfltMax;
            if (v < mfltMin) v = mfltMin;
            return v;
        }

        /// <summary>A change made by the user: Validate may cancel it.</summary>
        void UserSet(float value)
        {
            float v = Clamp(value);
            if (v == mfltValue) return;
            bool cancel = false;
            if (Validate != null) Validate(mfltValue, v, out cancel);
            if (cancel) return;
            Value = v;
            if (Change != null) Change(this, EventArgs.Empty);
        }

        Rectangle UpRect { get { return new Rectangle(Width - ButtonWidth, 0, ButtonWidth, Height / 2); } }
        Rectangle DownRect { get { return new Rectangle(Width - ButtonWidth, Height / 2, ButtonWidth, Height - Height / 2); } }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!Enabled || e.Button != MouseButtons.Left) return;
            Focus();
            if (mblnShowButtons && UpRect.Contains(e.Location)) UserSet(mfltValue + mfltIncrement);
            else if (mblnShowButtons && DownRect.Contains(e.Location)) UserSet(mfltValue - mfltIncrement);
            else if (EditBox) StartEdit();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (Enabled) UserSet(mfltValue + Math.Sign(e.Delta) * mfltIncrement);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return keyData == Keys.Up || keyData == Keys.Down || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Up) UserSet(mfltValue + mfltIncrement);
            else if (e.KeyCode == Keys.Down) UserSet(mfltValue - mfltIncrement);
            else if (e.KeyCode == Keys.Enter && EditBox) StartEdit();
        }

        void StartEdit()
        {
            if (mtxtEdit != null) return;
            mtxtEdit = new TextBox
            {
                Text = mfltValue.ToString(mstrFormat, CultureInfo.CurrentCulture),
                BorderStyle = BorderStyle.None,
                Font = Font,
                Bounds = new Rectangle(1, 1, Width - (mblnShowButtons ? ButtonWidth : 0) - 2, Height - 2),
            };
            mtxtEdit.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter) { EndEdit(true); e.SuppressKeyPress = true; }
                else if (e.KeyCode == Keys.Escape) { EndEdit(false); e.SuppressKeyPress = true; }
            };
            mtxtEdit.LostFocus += (s, e) => EndEdit(true);
            Controls.Add(mtxtEdit);
            mtxtEdit.SelectAll();
            mtxtEdit.Focus();
        }

        void EndEdit(bool keep)
        {
            TextBox box = mtxtEdit;
            if (box == null) return;
            mtxtEdit = null;
            float v;
            bool ok = float.TryParse(box.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out v);
            Controls.Remove(box);
            box.Dispose();
            if (keep && ok) UserSet(v);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
            int textWidth = Width - (mblnShowButtons ? ButtonWidth : 0) - 2;
            TextRenderer.DrawText(g, mfltValue.ToString(mstrFormat, CultureInfo.CurrentCulture), Font,
                new Rectangle(1, 0, textWidth, Height), Enabled ? ForeColor : SystemColors.GrayText,
                TextFormatFlags.Right | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
            if (mblnShowButtons)
            {
                Brush b = Enabled ? Brushes.Black : Brushes.Gray;
                Rectangle u = UpRect, d = DownRect;
                int x = u.Left + 2;
                g.DrawLine(SystemPens.ControlDark, u.Left, 0, u.Left, Height);
                g.FillPolygon(b, new[] { new Point(x, u.Bottom - 2), new Point(x + 6, u.Bottom - 2), new Point(x + 3, u.Bottom - 5) });
                g.FillPolygon(b, new[] { new Point(x, d.Top + 1), new Point(x + 6, d.Top + 1), new Point(x + 3, d.Top + 4) });
            }
            base.OnPaint(e);
        }
    }
}
