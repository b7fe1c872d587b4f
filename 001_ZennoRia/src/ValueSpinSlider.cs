/*
 * Edits one number through a SpinLabel and a Slider that show the same value, with a caption or
 * glyph on the left and a unit string at the right. The control keeps the value and range in base
 * units in its own fields; UpdateMin, UpdateMax and UpdateValue divide them by the scale factor
 * chosen by UnitMode and push the results to both children. A user change in either child is read
 * back, converted to base units, offered to Validate for cancellation, written back to both
 * children and reported through Changed. EditComplete follows each spin change and the slider's
 * Changed event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ICC.Graphite;

namespace ZennoRia
{
    [DefaultEvent("Changed")]
    public partial class ValueSpinSlider : UserControl
    {

        #region "  Declarations  "

        private const int PAD = 2;
        /// <summary>
        /// Fixed width of the unit column at the right edge; the spin is placed just left of it.
        /// </summary>
        private const int UNIT_WIDTH = 45;

        private float _fltScaleFactor = 1;
        private bool _blnFillVisivle = false;
        /// <summary>
        /// Width reserved for the caption when Text is non-empty; Resize starts the slider after
        /// it.
        /// </summary>
        private int _intCaptionWidth = 100;
        private UnitModes _UnitMode = UnitModes.Custom;

        /// <summary>
        /// Range and value are kept in base units; the children hold these divided by
        /// _fltScaleFactor.
        /// </summary>
        private float mfltMin;
        private float mfltMax = 100;
        /// <summary>
        /// Value before the latest user change, restored when a Validate handler cancels.
        /// </summary>
        private float mfltOldValue;
        private float mfltValue;

        private string mstrText = "";
        private string mstrUnits = "";

        #endregion
        #region "  Events  "

        public event EventHandler Changed;
        /// <summary>
        /// Handlers get no old or new value; during the call Value already returns the new one.
        /// </summary>
        public event System.ComponentModel.CancelEventHandler Validate;
        public event EventHandler EditComplete;

        #endregion
        #region "  Constructors  "

        public ValueSpinSlider()
        {
            InitializeComponent();
        }

        #endregion
        #region "  Properties  "

        public bool OverrideMax
        {
            get { return Spin.OverrideMax; }
            set { Spin.OverrideMax = value; }
        }

        public int CaptionWidth
        {
            get { return _intCaptionWidth; }
            set
            {
                _intCaptionWidth = value;
                ValueSpinSlider_Resize(null, null);
            }
        }

        /// <summary>
        /// Clamps the stored value into the new range, then pushes the bound, scaled to display
        /// units, to both children.
        /// </summary>
        public float Min {
			get { return mfltMin; }
			set {
				mfltMin = value;
				if (mfltValue < mfltMin) {
					mfltValue = mfltMin;
				}
				UpdateMin();
			}
		}

		public float Max {
			get { return mfltMax; }
			set {
				mfltMax = value;
				if (mfltValue > mfltMax) {
					mfltValue = mfltMax;
				}
				UpdateMax();
			}
		}
		
		/// <summary>
		/// Widens the range instead of clamping: with Max 100, setting 150 raises Max to 150 before
		/// the children are updated.
		/// </summary>
		public float Value {
			get { return mfltValue; }
			set {
				mfltValue = value;
				if (value > Max) {
					Max = value;
					UpdateMax();
				}
				if (value < Min) {
					Min = value;
					UpdateMin();
				}
                UpdateValue();
            }
        }

        public float Increment {
            get { return Spin.Increment; }
            set { Spin.Increment = value; }
        }

        public string UnitLabel {
            get { return mstrUnits; }
            set {
                mstrUnits = value;
                Invalidate();
            }
        }

        public bool FillVisible {
            get { return _blnFillVisivle; }
            set { _blnFillVisivle = value; }
        }

        [Description("The caption that will appear on the tool button."), Category("Appearance"), Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return mstrText; }
            set
            {
                mstrText = value;
                ValueSpinSlider_Resize(null, null);
                Invalidate();
            }
        }

        public string Format {
            get { return Spin.Format; }
            set { Spin.Format = value; }
        }

        /// <summary>
        /// Both children get the same display range, so the slider position matches the spin's
        /// number.
        /// </summary>
        private void UpdateMin()
        {
            Spin.Min = mfltMin / _fltScaleFactor;
            Slider.Min = mfltMin / _fltScaleFactor;
        }

        private void UpdateMax()
        {
            Spin.Max = mfltMax / _fltScaleFactor;
            Slider.Max = mfltMax / _fltScaleFactor;
        }

        //Changes how the spin control and slider adjust to the current UOM
        public UnitModes UnitMode
        {
            get { return _UnitMode; }
            set
            {
                // Stores the mode, then picks the scale factor, format, step and unit text; Custom
                // or any other mode leaves them as they are, and so does an exception from reading
                // the preferred unit, which the catch swallows.
                _UnitMode = value;
                try {
                    ValueScaleUnit ePrefferedUnit = Program.Options.PreferedUnits();
                    if (_UnitMode == UnitModes.Distance) {
                        if (ePrefferedUnit == ValueScaleUnit.IN)  //So... this isn't set by the user, this is need to maintain resolution across the UOMs.
                        {
                            _fltScaleFactor = 25.4F;
                            Spin.Format = "0.00";
                            Spin.Increment = 0.1F;
                            mstrUnits = "IN";
                        } else {
                            _fltScaleFactor = 1;
                            Spin.Format = "0.00";
                            Spin.Increment = 1;
                            mstrUnits = "mm";
                        }
                    } else if (_UnitMode == UnitModes.Velocity) {
                        if (ePrefferedUnit == ValueScaleUnit.IN) {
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
                        Spin.Increment = 1;
                        mstrUnits = "°";

                    } else if (_UnitMode == UnitModes.Frequency) {
                        _fltScaleFactor = 1;
                        Spin.Format = "0.00";
                        Spin.Increment = 0.1F;
                        mstrUnits = "MHz";

                    }
                } catch { }

                // Re-expresses the stored base-unit range and value in the new display scale: a
                // 254 mm maximum becomes 10 on both children after switching to inches.
                UpdateMin();
                UpdateMax();
                UpdateValue();
            }
        }

        private Bitmap _bmpImage;
        public Bitmap Glyph
        {
            get { return _bmpImage; }
            set { _bmpImage = value; }
        }

        #endregion
        #region "  Event Handlers  "

        /// <summary>
        /// Runs as the slider moves: converts its position to base units, lets Validate veto it,
        /// then rewrites both children so the spin follows the slider. EditComplete is not raised
        /// here; the slider's Changed event calls ValueEditComplete instead.
        /// </summary>
        private void Slider_Change(System.Object sender, EventArgs e)
        {
            mfltOldValue = mfltValue;
            mfltValue = ConvertValueToBaseUnit(Slider.Value);

            // An exception from a handler is swallowed and the new value is kept.
            try {
                if (Validate != null) {
                    System.ComponentModel.CancelEventArgs args = new System.ComponentModel.CancelEventArgs();
                    Validate(this, args);

                    if (args.Cancel == true) {
                        mfltValue = mfltOldValue;
                    }
                }
            } catch { }

            UpdateValue();

            if (Changed != null) {
                Changed.Invoke(sender, e);
            }
        }

        /// <summary>
        /// Display units to base units: 2 inches with a factor of 25.4 gives 50.8.
        /// </summary>
        private float ConvertValueToBaseUnit(float theValue)
        {
            return (theValue * _fltScaleFactor);
        }

        /// <summary>
        /// Same sequence as Slider_Change, except every spin change also counts as a finished edit
        /// and raises EditComplete.
        /// </summary>
        private void Spin_Changed(System.Object sender, EventArgs e)
        {
            mfltOldValue = mfltValue;
            mfltValue = ConvertValueToBaseUnit(Spin.Value);

            try {
                if (Validate != null) {
                    System.ComponentModel.CancelEventArgs args = new System.ComponentModel.CancelEventArgs();
                    Validate(this, args);

                    if (args.Cancel == true) {
                        mfltValue = mfltOldValue;
                    }
                }
            } catch { }

            UpdateValue();

            if (Changed != null) {
                Changed.Invoke(sender, e);
            }

            ValueEditComplete(this, e);

        }

        /// <summary>
        /// Writing both children keeps them in step, so a change from either one also shows in the
        /// other.
        /// </summary>
        private void UpdateValue()
        {
            Spin.Value = mfltValue / _fltScaleFactor;
            Slider.Value = mfltValue / _fltScaleFactor;
        }

        /// <summary>
        /// Example: width 404 and spin 61 give Spin.Left = 404 - 45 - 61 - 2 = 296; a caption (100
        /// + 2) and a 16 px glyph (16 + 2) start the slider at 120, making it 296 - 120 - 2 = 174
        /// wide.
        /// </summary>
        private void ValueSpinSlider_Resize(System.Object sender, EventArgs e)
        {
            Spin.Left = this.Width - UNIT_WIDTH - Spin.Width - PAD;

            int intOffset = 0;
            if (mstrText.Length > 0) {
                intOffset += _intCaptionWidth + PAD;
            }

            if (Glyph != null) {
                intOffset += Glyph.Width + PAD;
            }

            Slider.Left = intOffset;
            Slider.Width = Spin.Left - intOffset - PAD;
        }

        /// <summary>
        /// Keeps the slider's range equal to the spin's when the spin reports a new maximum.
        /// </summary>
        private void Spin_MaxChanged(System.Object sender, EventArgs e)
        {
            Slider.Max = Spin.Max;
            Slider.Min = Spin.Min;
        }

        /// <summary>
        /// Caption and glyph are both drawn from the top-left corner; when disabled, text is
        /// painted in DimGray and the glyph greyed.
        /// </summary>
        private void ValueSpinSlider_Paint(System.Object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            if (this.Enabled) {
                g.DrawString(mstrText, this.Font, Brushes.Black, 0.0F, 0);
                g.DrawString(mstrUnits, this.Font, Brushes.Black, this.Width - UNIT_WIDTH, 0);
            } else {
                g.DrawString(mstrText, this.Font, Brushes.DimGray, 0.0F, 0);
                g.DrawString(mstrUnits, this.Font, Brushes.DimGray, this.Width - UNIT_WIDTH, 0);
            }


            if (Glyph != null) {
                if (this.Enabled) {
                    g.DrawImage(Glyph, 0, 0);
                } else {
                    ControlPaint.DrawImageDisabled(g, Glyph, 0, 0, Color.Gray);
                }
            }
        }

        /// <summary>
        /// Sets the spin width that Resize subtracts when placing the spin and sizing the slider.
        /// </summary>
        private void ValueSpinSlider_Load(System.Object sender, EventArgs e)
        {
            Spin.Width = 61;
        }

        /// <summary>
        /// Raised with this control as sender, whichever child triggered it.
        /// </summary>
        private void ValueEditComplete(System.Object sender, EventArgs e) {
            if (EditComplete != null) {
                EditComplete(this, e);
            }
        }

        #endregion

    }
}
