/*
 * An editable weld cap arc with four drag handles: the start, the crown, the end and a midpoint
 * grip. The end handles and the grip move only horizontally. The crown handle sets the arc height
 * from its distance to the chord midpoint, never below 0.01. Each handle move invalidates the
 * shape.
 */
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml.Serialization;
using ESGraphics3;

namespace ZennoRia {
	public class esgWeldCap : esgArc3pt {
		public esgWeldCap(double StartX, double StartY, double EndX, double EndY, double Height) :base (StartX, StartY, EndX, EndY, Height) { }
		/// <summary>
		/// Only Middle.Y is used, as the height passed to the base constructor.
		/// </summary>
		public esgWeldCap(esgPoint Start, esgPoint Middle, esgPoint End):base(Start, End, Middle.Y) { 
		}

		public override int HandleCount {
			get {
				return 4;
			}
		}

		/// <summary>
		/// Midpoint of the chord, used both as the drag grip and as the reference for the height.
		/// </summary>
		public esgPoint PointMove {
			get {
				esgLine theLine = new esgLine(this.Start, this.End);
				return theLine.Center;
			}
		}

		public override void Move(double deltaX, double deltaY) {

		}

		public override esgPoint GetHandle(int handleNumber) {
			if (handleNumber == 1) {
				return this.Start;
			} else if (handleNumber == 2) {
				esgLine theLine = new esgLine(this.Start, this.End);
				double ProjectAngle = 90;
				// Reversing the endpoints switches the projection to 270 degrees so the crown
				// handle stays on the cap side of the chord.
				if (this.Start.X > this.End.X) {
					ProjectAngle = 270;
				}
				return theLine.Center.Project(this.Height, ProjectAngle);
			} else if (handleNumber == 3) {
				return this.End;
			} else {
				return this.PointMove;
			}
		}

		public override Cursor GetHandleCursor(int handleNumber) {
			// Each cursor matches the axis its handle moves along.
			if (handleNumber == 1 || handleNumber == 3) {
				return Cursors.SizeWE;
			} else if (handleNumber == 2) {
				return Cursors.SizeNS;
			} else {
				return Cursors.SizeWE;
			}
		}

		public override void MoveHandleTo(esgPoint point, int handleNumber) {
			if (handleNumber == 1) {
				this.Start.X = point.X;
			} else if (handleNumber == 2) {
				this.Height = point.Distance(this.PointMove);
				if (this.Height < 0.01) {
					this.Height = 0.01f;
				}
			} else if (handleNumber == 3) {
				this.End.X = point.X;
			} else if (handleNumber == 4) {
				// Move the whole guy around...
				double DeltaX = point.X - this.PointMove.X;
				this.Start.X += DeltaX;
				this.End.X += DeltaX;
			}
			base.Invalidate();
		}
	}
}
