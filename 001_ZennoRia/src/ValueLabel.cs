/*
 * Displays one labelled number in a row: a caption painted right-aligned against a SpinLabel
 * child, the spin itself, and a unit string painted in a fixed-width column at the right edge. The
 * spin holds the number in display units, and Value multiplies or divides by a scale factor that
 * UnitMode picks from the application's preferred units, so callers read and write base units.
 * Resize places the spin, Paint draws the text around it, and the spin's events are re-raised as
 * Changed and Validate.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using ICC.Graphite;

namespace ZennoRia {
    [DefaultEvent("Changed")]
    public partial class ValueLabel : UserControl
    {

        #region "  Declarations  "

        /// <summary>
        /// Gap in pixels between the spin and the unit column; the caption ends three of these to
        /// the left of the spin.
        /// </summary>
        private const int PAD = 2;

        /// <summary>
        /// The display value times this factor gives the base-unit value; it is 1 unless UnitMode
        /// selects inches, where it is 25.4.
        /// </summary>
        private float _fltScaleFactor = 1;
        private int _intSpinWidth = 60;
        private int _intUnitWidth = 45;
        private UnitModes _UnitMode = UnitModes.Custom;

        private string mstrText = "";
        private string mstrUnits = "";
		
		#endregion
		#region "  Events  & Delegates  "
		
		/// <summary>
		/// Handlers receive the spin's old and new values in display units, not multiplied by the
		/// scale factor, and set Cancel to reject the change.
		/// </summary>
		public delegate void ChangeVaidationHandler(float OldValue, float NewValue, out bool Cancel);
		public event ChangeVaidationHandler Validate;
        public event EventHandler Changed;

        #endregion

		#region "  Constructors  "

		public ValueLabel() {
			InitializeComponent();
		}

		#endregion
		#region "  Properties  "

		public SpinLabel.Styles Style {
			get { return Spin.Style; }
			set { Spin.Style = value; }
		}

        public new ContextMenuStrip ContextMenuStrip {
            get { return Spin.ContextMenuStrip; }
            set { Spin.ContextMenuStrip = value; }
        }

		/// <summary>
		/// Example in inches: setting 50.8 stores 2 on the spin, shown as "2.00"; reading it back
		/// gives 2 × 25.4 = 50.8.
		/// </summary>
		public float Value {
			get { return Spin.Value * _fltScaleFactor; }
			set { Spin.Value = value / _fltScaleFactor; }
		}

		public bool OverrideMax {
			get { return Spin.OverrideMax; }
			set { Spin.OverrideMax = value; }
		}

		/// <summary>
		/// Bounds act on the spin's display units directly, with no scale factor; a value below the
		/// new minimum is pulled up to it.
		/// </summary>
		public float Min {
			get { return Spin.Min; }
			set {
				Spin.Min = value;
				if (Spin.Value < Spin.Min) {
					Spin.Value = Spin.Min;
				}
			}
		}
		
		public float Max {
			get { return Spin.Max; }
			set {
				Spin.Max = value;
				if (Spin.Value > Spin.Max) {
					Spin.Value = Spin.Max;
				}
			}
		}

        public string UnitLabel {
            get { return mstrUnits; }
            set
            {
                mstrUnits = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Re-runs the layout handler at once, which ignores its arguments, so the spin moves
        /// before the repaint.
        /// </summary>
        public int UnitWidth
        {
            get { return _intUnitWidth; }
            set
            {
                _intUnitWidth = value;
                ValueLabel_Resize(null, null);
                Invalidate();
            }
        }

        public int SpinWidth
        {
            get { return _intSpinWidth; }
            set
            {
                _intSpinWidth = value;
                ValueLabel_Resize(null, null);
                Invalidate();
            }
        }

        public bool ShowButtons
        {
            get { return Spin.ShowButtons; }
            set { Spin.ShowButtons = value; }
        }

        public bool EditBox
        {
            get { return Spin.EditBox; }
            set { Spin.EditBox = value; }
        }

        /// <summary>
        /// Kept in a private field rather than base Text, so it appears only where Paint draws it.
        /// </summary>
        [Description("The caption that will appear on the tool button."), Category("Appearance"), Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return mstrText; }
            set
            {
                mstrText = value;
                Invalidate();
            }
        }

        public string Format {
			get { return Spin.Format; }
			set { Spin.Format = value; }
		}
		
		/// <summary>
		/// Stores the mode, then sets the scale factor, number format, step and unit text, which
		/// for distance and velocity also depend on the preferred unit; Custom and any other mode
		/// leave them unchanged. If reading the preferred unit throws, the catch swallows it, the
		/// earlier settings remain and the new mode stays stored.
		/// </summary>
		public UnitModes UnitMode {
			get { return _UnitMode; }
			set {
				_UnitMode = value;

				try {
					ValueScaleUnit ePreferredUnit = Program.Options.PreferedUnits();
					if (_UnitMode == UnitModes.Distance) {
						if (ePreferredUnit == ValueScaleUnit.IN) {
							//So... this isn't set by the user, this is just to maintain resolution across the UOMs.
							_fltScaleFactor = 25.4F;
							Spin.Format = "0.00";
							Spin.Increment = 0.1F;
							mstrUnits = "IN";
						} else {
							_fltScaleFactor = 1;
							Spin.Format = "0.0";
							Spin.Increment = 1;
							mstrUnits = "mm";
						}
					} else if (_UnitMode == UnitModes.Velocity) {
						if (ePreferredUnit == ValueScaleUnit.IN) {
							_fltScaleFactor = 25.4F;
							Spin.Format = "0.000";
							Spin.Increment = 0.1F;
							mstrUnits = "IN/µs";
						} else {
							_fltScaleFactor = 1;
							Spin.Format = "0.000";
							Spin.Increment = 0.1F;
							mstrUnits = "mm/µs";
						}
					} else if (_UnitMode == UnitModes.Quantity) {
						_fltScaleFactor = 1;
						Spin.Format = "0";
						Spin.Increment = 1;
						mstrUnits = "";

					} else if (_UnitMode == UnitModes.Angle) {
						_fltScaleFactor = 1;
						Spin.Format = "0.00";
						Spin.Increment = 0.1F;
						mstrUnits = "°";

					} else if (_UnitMode == UnitModes.Frequency) {
						_fltScaleFactor = 1;
						Spin.Format = "0.00";
						Spin.Increment = 0.1F;
						mstrUnits = "MHz";

					}
				} catch { }

			}
		}

        #endregion
        #region "  Event Handlers  "

        private void ValueLabel_Paint(System.Object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            // The caption's right edge sits PAD*3 px left of the spin: with the spin at 347, a 40
            // px caption starts at 347 - 6 - 40 = 301.
            g.DrawString(mstrText, this.Font, Brushes.Black, Spin.Left - (PAD * 3) - g.MeasureString(mstrText, this.Font).Width, 0);
            g.DrawString(mstrUnits, this.Font, Brushes.Black, this.Width - _intUnitWidth, 0);
        }

        private void ValueLabel_Load(System.Object sender, EventArgs e)
        {
            ValueLabel_Resize(sender, e);
        }

        private void Spin_Change(System.Object sender, EventArgs e)
        {
            if (Changed != null) {
                Changed.Invoke(sender, e);
            }
        }

        private void Spin_Validate(float OldValue, float NewValue, out bool Cancel)
        {
            // Defaults to accepting the change when no handler is attached.
            Cancel = false;
            if (Validate != null) {
                Validate(OldValue, NewValue, out Cancel);
            }
        }

        /// <summary>
        /// Right-aligns the spin in front of the unit column: width 454, unit 45 and spin 60 give
        /// Left = 454 - 45 - 60 - 2 = 347.
        /// </summary>
        private void ValueLabel_Resize(System.Object sender, EventArgs e)
        {
            Spin.Width = _intSpinWidth;
            Spin.Left = this.Width - _intUnitWidth - _intSpinWidth - PAD;
        }

        #endregion

    }

}
