/*
 * Shared static helpers: int and bool conversion, a sign factor from a bool, measurement text
 * built from the unit options, the catalog database path beside the executable, side-by-side
 * control placement, and creation of dimension graphics. The AddStandardDimension overloads chain
 * down to the five-argument form, which builds the dimension, styles it from Program.Options and
 * adds it to the layer.
 */
using System;
using System.Text;
using System.Windows.Forms;
using ESGraphics3;
using System.Drawing;
using iccLibrary;

namespace ZennoRia {
	public static class Common {
		public const float SCALE_DIMENSTION = 0.80F;

		/// <summary>
		/// Any nonzero value maps to true, so -3 gives true as well as 1.
		/// </summary>
		public static bool Convert(int Value) {
			if (Value==0) {
				return false;
			} else {
				return true;
			}
		}

		public static int Convert(bool Value) {
			if (Value) {
				return 1;
			} else {
				return 0;
			}
		}

		// Boolean that indicates direction (up or down)
		public static int BoolToFactor(bool Value) {
			// Multiplying a step by the result flips its sign: true gives +1 and false gives -1.
			if (Value) {
				return 1;
			} else {
				return -1;
			}
		}

		public static string FormatMeasurement(float Value) {
			return FormatMeasurement((double) Value);
		}

		/// <summary>
		/// Value is in millimetres. When both units are on, the mm line comes first and the inch
		/// line follows after CRLF, e.g. 25.4 gives 25.40mm then 1.000". When neither unit is on,
		/// the result is an empty string.
		/// </summary>
		public static string FormatMeasurement(double Value) {
			System.Text.StringBuilder Buffer = new System.Text.StringBuilder();
			if (Program.Options.UnitMM) {
				// Millimeters first
				Buffer.Append(Value.ToString("0.00") + "mm");
			}
			if (Program.Options.UnitInch) {
				if (Buffer.Length > 0) {
					Buffer.Append("\r\n");
				}
				// Then inches
				Buffer.Append((Value / 25.4).ToString("0.000") + "\"");
			}
			return Buffer.ToString();
		}

		public static string CatalogFileSpec() {
			// The catalog database is looked for in the folder of the running executable.
			return iccFileSpec.ExtractPath(Application.ExecutablePath) + "Catalog.mdb";
		}

		public static void InitValueScale(Control Parent) {
		}

		public static void AlignControl(Control theControl, Control Relative) {
			// Only the horizontal position changes, leaving an 8-pixel gap right of Relative.
			theControl.Left = Relative.Right + 8;
		}

		public static esgDimension AddStandardDimension(esgLayer Layer, double Point1X, double Point1Y, double Point2X, double Point2Y, double BarOffset) {
			return AddStandardDimension(Layer, new esgPoint(Point1X, Point1Y), new esgPoint(Point2X, Point2Y), BarOffset);
		}

		public static esgDimension AddStandardDimension(esgLayer Layer, esgPoint Point1, esgPoint Point2, double BarOffset) {
			return AddStandardDimension(Layer, Point1, Point2, BarOffset, Common.SCALE_DIMENSTION);
		}

		/// <summary>
		/// A non-positive BarOffset swaps the endpoints so the bar is drawn on the other side,
		/// while Height stays positive through Math.Abs, e.g. -5 swaps the points and gives Height
		/// 5.
		/// </summary>
		public static esgDimension AddStandardDimension(esgLayer Layer, esgPoint Point1, esgPoint Point2, double BarOffset, float Scale) {
			esgDimension theMeasurement;
			if (BarOffset > 0) {
				theMeasurement = new esgDimension(Point1, Point2);
			} else {
				theMeasurement = new esgDimension(Point2, Point1);
			}
			theMeasurement.TextScale = Scale;
			theMeasurement.Height = Math.Abs(BarOffset);
			theMeasurement.Color = Program.Options.DimensionLineColor;
			theMeasurement.TextColor = Program.Options.DimensionTextColor;
			theMeasurement.FillStyle = null;
			Layer.Add(theMeasurement);
			return theMeasurement;
		}
	}
}
