/*
 * Edits the weld profile of a piece in two views. pnlEdit is drawn here, with the bevel, the cap
 * arcs and square handles in a fitted, Y-up transform. Preview is a RenderBox, rebuilt from the
 * piece's own weld rendering. A mouse-down picks the nearest handle and freezes the transform;
 * each mouse move sends the cursor's world position to that handle's MoveHandleTo. Mouse-up
 * resizes the caps if needed and rebuilds both views. The Mirror check box, MirrorWeld and the
 * weld's Mirror flag are kept equal. Preset choices arrive through OnWeldProfileChanged, which
 * fits the new outline and refreshes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ESGraphics3;
using ICC.Popups;
using ZennoRia.Controls.DropDown;

namespace ZennoRia
{
	/// <summary>
	/// Weld profile editor: picks a bevel preset (WeldTypePicker), drags the bevel and cap handles
	/// of thePiece, and previews the profile with its dimensions. Edits go straight into thePiece.
	/// </summary>
	public class frmWeldEditor : System.Windows.Forms.Form
	{
		/// <summary>
		/// The piece whose WeldGeometry and caps are edited in place; Program.Piece unless set
		/// before the form is shown.
		/// </summary>
		public Piece thePiece;
		/// <summary>
		/// True when the profile is symmetric, so a handle drag moves its mirror point too.
		/// </summary>
		public bool MirrorWeld = true;

		private ICC.Plastic.ToolButton cmdWeldType;
		private CheckBox chkMirror;
		private Button cmdClose;
		private Panel pnlEdit;
		private ESGraphics3.RenderBox Preview;

		// Handle being dragged: the graphic, its 1-based handle number, and the view transform
		// frozen at mouse-down so the drawing does not rescale under the cursor.
		private esgGraphic _DragGraphic;
		/// <summary>
		/// Meaningful only while _DragGraphic is not null.
		/// </summary>
		private int _DragHandle;
		/// <summary>
		/// _Scale is pixels per world unit. _MinX and _MaxY are the world X and Y that map to the
		/// left and top margins.
		/// </summary>
		private double _Scale, _MinX, _MaxY;
		private const int MARGIN = 20;

		public frmWeldEditor()
		{
			InitializeComponent();
			// Set after the controls are built; a caller may replace thePiece before showing the
			// form, because frmWeldEditor_Load is the first place that reads it.
			thePiece = Program.Piece;
		}

		private void InitializeComponent()
		{
			this.cmdWeldType = new ICC.Plastic.ToolButton();
			this.chkMirror = new CheckBox();
			this.cmdClose = new Button();
			this.pnlEdit = new Panel();
			this.Preview = new ESGraphics3.RenderBox();
			this.SuspendLayout();
			// 
			// cmdWeldType
			// 
			this.cmdWeldType.ButtonType = ICC.Plastic.ToolButton.ToolButtonType.Normal;
			this.cmdWeldType.Image = global::ZennoRia.Properties.Resources.WeldTypeV;
			this.cmdWeldType.Location = new Point(6, 6);
			this.cmdWeldType.Name = "cmdWeldType";
			this.cmdWeldType.ShowArrow = true;
			this.cmdWeldType.Size = new Size(42, 22);
			this.cmdWeldType.Text = "Weld Type";
			this.cmdWeldType.Click += new EventHandler(this.cmdWeldType_Click);
			// 
			// chkMirror
			// 
			this.chkMirror.AutoSize = true;
			this.chkMirror.Location = new Point(60, 9);
			this.chkMirror.Name = "chkMirror";
			this.chkMirror.Text = "Mirror";
			this.chkMirror.CheckedChanged += new EventHandler(this.chkMirror_CheckedChanged);
			// 
			// cmdClose
			// 
			this.cmdClose.DialogResult = DialogResult.OK;
			this.cmdClose.Location = new Point(684, 5);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new Size(75, 23);
			this.cmdClose.Text = "Close";
			// 
			// pnlEdit
			// 
			this.pnlEdit.BackColor = Color.White;
			this.pnlEdit.BorderStyle = BorderStyle.FixedSingle;
			this.pnlEdit.Location = new Point(6, 34);
			this.pnlEdit.Name = "pnlEdit";
			this.pnlEdit.Size = new Size(372, 400);
			this.pnlEdit.Paint += new PaintEventHandler(this.pnlEdit_Paint);
			this.pnlEdit.MouseDown += new MouseEventHandler(this.pnlEdit_MouseDown);
			this.pnlEdit.MouseMove += new MouseEventHandler(this.pnlEdit_MouseMove);
			this.pnlEdit.MouseUp += new MouseEventHandler(this.pnlEdit_MouseUp);
			// 
			// Preview
			// 
			this.Preview.BackColor = Color.White;
			this.Preview.DrawBorder = false;
			this.Preview.Location = new Point(384, 34);
			this.Preview.Name = "Preview";
			this.Preview.Size = new Size(375, 400);
			this.Preview.FormatDimension += new ESGraphics3.RenderBox.FormatDimensionArgs(this.render_FormatDimension);
			// 
			// frmWeldEditor
			// 
			this.AcceptButton = this.cmdClose;
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new Size(765, 440);
			this.Controls.Add(this.Preview);
			this.Controls.Add(this.pnlEdit);
			this.Controls.Add(this.cmdClose);
			this.Controls.Add(this.chkMirror);
			this.Controls.Add(this.cmdWeldType);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmWeldEditor";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Weld Profile";
			this.Load += new EventHandler(this.frmWeldEditor_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void frmWeldEditor_Load(object sender, EventArgs e)
		{
			// The piece's stored mirror setting seeds both the field and the check box.
			MirrorWeld = thePiece.WeldGeometry.Mirror;
			chkMirror.Checked = MirrorWeld;
			RefreshDrawing();
		}

		/// <summary>
		/// Called by WeldTypePicker once a preset outline has replaced the piece's weld: the outline
		/// is fitted to the piece thickness (and pipe walls), the caps follow, and the drawings are
		/// rebuilt.
		/// </summary>
		public void OnWeldProfileChanged()
		{
			// The mirror choice is written before ScaleWeld, so the fitting runs with the form's
			// setting.
			thePiece.WeldGeometry.Mirror = MirrorWeld;
			thePiece.ScaleWeld();
			if (thePiece.AutosizeCap)
				thePiece.AutoSizeCapWidth();
			chkMirror.Checked = MirrorWeld;
			RefreshDrawing();
		}

		private void RefreshDrawing()
		{
			// Reflective geometries are refreshed only when the edited piece is the program's
			// current one.
			if (Program.Piece == thePiece)
				thePiece.UpdateReflectiveGeometries();
			try
			{
				// If rendering throws, the error is swallowed and the preview keeps whatever was
				// added after this clear. The edit panel still repaints.
				Preview.Layers.Clear();
				esgLayer layer = new esgLayer();
				thePiece.RenderWeldProfile(layer);
				Preview.Layers.Add(layer);
				Preview.Fit();
			}
			catch
			{
			}
			pnlEdit.Invalidate();
		}

		private void cmdWeldType_Click(object sender, EventArgs e)
		{
			// The picker is handed this form so that it can call OnWeldProfileChanged after
			// replacing the outline.
			Popup popup = new Popup(new WeldTypePicker(this));
			popup.Show(cmdWeldType);
		}

		private void chkMirror_CheckedChanged(object sender, EventArgs e)
		{
			// Only the flag changes here; the effect shows on the next handle drag.
			MirrorWeld = chkMirror.Checked;
			thePiece.WeldGeometry.Mirror = MirrorWeld;
		}

		private string render_FormatDimension(object sender, float Measurement)
		{
			return Common.FormatMeasurement(Measurement);
		}

		#region Handle editing
		/// <summary>
		/// Fits the bevel and both caps into the panel, Y up.
		/// </summary>
		private void UpdateTransform()
		{
			double minX = double.MaxValue, maxX = double.MinValue, minY = double.MaxValue, maxY = double.MinValue;
			foreach (esgPoint p in AllOutlinePoints())
			{
				minX = Math.Min(minX, p.X); maxX = Math.Max(maxX, p.X);
				minY = Math.Min(minY, p.Y); maxY = Math.Max(maxY, p.Y);
			}
			// Sizes of at least 1 avoid dividing by zero for a flat outline. For example, with a
			// 330 x 358 px usable area and a 10 x 20 outline, the scale is min(33, 17.9) = 17.9.
			// _MinX then sits (330/17.9 - 10)/2 ≈ 4.2 units left of minX, centring the outline
			// horizontally while its top stays at the top margin.
			double w = Math.Max(maxX - minX, 1), h = Math.Max(maxY - minY, 1);
			_Scale = Math.Min((pnlEdit.ClientSize.Width - 2 * MARGIN) / w, (pnlEdit.ClientSize.Height - 2 * MARGIN) / h);
			_MinX = minX - ((pnlEdit.ClientSize.Width - 2 * MARGIN) / _Scale - w) / 2;
			_MaxY = maxY;
		}

		private System.Collections.Generic.List<esgPoint> AllOutlinePoints()
		{
			var list = new System.Collections.Generic.List<esgPoint>(thePiece.WeldGeometry.Points);
			list.AddRange(thePiece.WeldTopCapGeometry.Polyline().Points);
			list.AddRange(thePiece.WeldBottomCapGeometry.Polyline().Points);
			return list;
		}

		private PointF ToScreen(esgPoint p)
		{
			// Screen Y grows downward, so world Y is measured down from _MaxY.
			return new PointF((float)(MARGIN + (p.X - _MinX) * _Scale), (float)(MARGIN + (_MaxY - p.Y) * _Scale));
		}

		private esgPoint ToWorld(Point p)
		{
			return new esgPoint(_MinX + (p.X - MARGIN) / _Scale, _MaxY - (p.Y - MARGIN) / _Scale);
		}

		private PointF[] ToScreen(System.Collections.Generic.IList<esgPoint> Points)
		{
			PointF[] result = new PointF[Points.Count];
			for (int i = 0; i < Points.Count; i++)
				result[i] = ToScreen(Points[i]);
			return result;
		}

		/// <summary>
		/// Handle positions by graphic and 1-based handle number: the bevel's corners (its closing
		/// point excluded) and each cap's handles.
		/// </summary>
		private System.Collections.Generic.List<Tuple<esgGraphic, int, esgPoint>> Handles()
		{
			var list = new System.Collections.Generic.List<Tuple<esgGraphic, int, esgPoint>>();
			esgWeldBevel weld = thePiece.WeldGeometry;
			// The last point closes the outline and repeats the first, so it gets no handle; bevel
			// handles are numbered 1 to Count - 1.
			for (int i = 0; i < weld.Points.Count - 1; i++)
				list.Add(Tuple.Create((esgGraphic)weld, i + 1, weld.Points[i]));
			foreach (esgWeldCap cap in new esgWeldCap[] { thePiece.WeldTopCapGeometry, thePiece.WeldBottomCapGeometry })
				for (int n = 1; n <= cap.HandleCount; n++)
					list.Add(Tuple.Create((esgGraphic)cap, n, cap.GetHandle(n)));
			return list;
		}

		private void pnlEdit_Paint(object sender, PaintEventArgs e)
		{
			if (thePiece == null)
				return;
			// During a drag the transform frozen at mouse-down is reused, so the drawing does not
			// rescale as handles move.
			if (_DragGraphic == null)
				UpdateTransform();
			Graphics g = e.Graphics;
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			PointF[] weld = ToScreen(thePiece.WeldGeometry.Points);
			// A polygon needs at least three points; shorter outlines are skipped.
			if (weld.Length > 2)
			{
				g.FillPolygon(new SolidBrush(Color.FromArgb(60, Color.Gray)), weld);
				g.DrawPolygon(Pens.Black, weld);
			}
			foreach (esgWeldCap cap in new esgWeldCap[] { thePiece.WeldTopCapGeometry, thePiece.WeldBottomCapGeometry })
			{
				PointF[] arc = ToScreen(cap.Polyline().Points);
				if (arc.Length > 1)
					g.DrawLines(Pens.SaddleBrown, arc);
			}
			foreach (var h in Handles())
			{
				PointF p = ToScreen(h.Item3);
				g.FillRectangle(h.Item1 is esgWeldCap ? Brushes.Orange : Brushes.RoyalBlue, p.X - 3, p.Y - 3, 6, 6);
			}
		}

		private void pnlEdit_MouseDown(object sender, MouseEventArgs e)
		{
			UpdateTransform();
			_DragGraphic = null;
			// Only handles within 7 px can be picked, and the nearest one wins. Because the
			// comparison is strict, a tie goes to the handle listed first (bevel before caps).
			double best = 7;
			foreach (var h in Handles())
			{
				PointF p = ToScreen(h.Item3);
				double d = Math.Sqrt(Math.Pow(p.X - e.X, 2) + Math.Pow(p.Y - e.Y, 2));
				if (d < best)
				{
					best = d;
					_DragGraphic = h.Item1;
					_DragHandle = h.Item2;
				}
			}
			if (_DragGraphic != null)
				pnlEdit.Cursor = _DragGraphic.GetHandleCursor(_DragHandle);
		}

		private void pnlEdit_MouseMove(object sender, MouseEventArgs e)
		{
			if (_DragGraphic == null)
				return;
			// The mirror flag is reapplied before every move, so the handle moves under the
			// current check-box setting.
			thePiece.WeldGeometry.Mirror = MirrorWeld;
			// Only the edit panel is redrawn while dragging; the preview is rebuilt once, on
			// mouse-up.
			_DragGraphic.MoveHandleTo(ToWorld(e.Location), _DragHandle);
			pnlEdit.Invalidate();
		}

		private void pnlEdit_MouseUp(object sender, MouseEventArgs e)
		{
			if (_DragGraphic == null)
				return;
			bool bevel = _DragGraphic is esgWeldBevel;
			_DragGraphic = null;
			pnlEdit.Cursor = Cursors.Default;
			// Cap widths are refitted only after a bevel drag, so a cap the user has just resized
			// is left as placed.
			if (bevel && thePiece.AutosizeCap)
				thePiece.AutoSizeCapWidth();
			RefreshDrawing();
		}
		#endregion
	}
}
