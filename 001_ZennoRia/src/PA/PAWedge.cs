/*
 * Describes a wedge by its side profile (contact length X plus extension Xt, height Z at X, a face
 * sloped at Angle and an overall Height) and turns it into top, side and front drawings,
 * dimensions, XML attributes and an extruded VRML solid. Side-view geometry starts from
 * PointFrontBottom. In IDOD pin modes that point lies on the piece's OD or ID circle, and
 * otherwise it is (FrontPosition, FrontY). The other points are projected from it along directions
 * built from BaseAngle and Flip, where Flip is 1 or -1 and follows Mirror through its setter.
 * RenderSideView stores its preview flag in shared state, and while the flag is set BaseAngle
 * returns 0 for every later read until the method runs again.
 */
using System;
using System.Drawing;
using System.Xml;

using ESGraphics3;

using iccLibrary;
using ZennoRia.Controls.DropDown.Focus;

namespace ZennoRia.PA
{
  /// <summary>
  /// Class defines characteristics and measurements of an acoustic wedge for
  /// a phased array transducer
  /// </summary>
  public class PAWedge : ZennoRia.UTObjects.Wedge
  {

    /// <summary>
    /// The values are separate bits so callers can combine them, and AddWedgeDimensionsToLayer
    /// tests the Labels bit with a mask.
    /// </summary>
    [Flags]
    public enum WedgeLabelEnum
    {
      Labels = 0x1,
      Measurents = 0x2
    }

    /// <summary>
    /// Backing field for Mirror; AddPartNumberToLayer and AddFrontPositionDimensionsTopView read it
    /// directly instead of going through the property.
    /// </summary>
    private bool mblnMirror = false;
    /// <summary>
    /// Receives values from the BaseAngle and RelativeBaseAngle setters; the BaseAngle getter never
    /// reads it, only RelativeBaseAngle does for non-IDOD pieces.
    /// </summary>
    private float _BaseAngle = 0;
    /// <summary>
    /// Set by every RenderSideView call and left set after it returns; while true, BaseAngle
    /// returns 0, so every point property and the outline stop rotating.
    /// </summary>
    private bool _blnPreviewMode;

    /// <summary>
    /// X/Y Position of furthest extent of wedge from origin
    /// </summary>
    public float FrontPosition = 0;
    ///  <summary>Angle of front face of wedge</summary>
    public float Angle = 36F;
    ///  <summary>Orientation multiplier: 1 normally, -1 when mirrored</summary>
    public int Flip = 1;
    ///  <summary>Height of the wedge</summary>
    public float Height = 43F;
    ///  <summary>X/Y Position of furthest extent of wedge from origin</summary>
    public float FrontY = 0;
    ///  <summary>Length of wedge at mid point of height</summary>
    public float X = 58.6F;
    ///  <summary>Extention of wedge beyond longest point of X</summary>
    public float Xt = 10;
    ///  <summary>Height of the wedge measured at longest point X</summary>
    public float Z = 11F;

    public PAWedge(){}

    public bool Mirror
    {
      get { return mblnMirror; }
      // The setter keeps Flip in step with the flag (true gives -1, false gives 1); assigning Flip
      // directly bypasses this and can leave the two disagreeing.
      set {
        mblnMirror = value;
        if (mblnMirror)
        {
          Flip = -1;
        }
        else {
          Flip = 1;
        }
      }
    }

    public float BaseAngle
    {
      get
      {
        // Preview drawings, and anything computed while the preview flag is still set, use an
        // untilted wedge.
        if (_blnPreviewMode) return 0;
        if (Program.Piece.PieceMode == PieceTypeEnum.IDOD)
        {
          if (PinMode == ProbePinModes.PinOD)
          {
            float R = Program.Piece.OD / 2;
            // acos(Length/2/R) is the angle between the wedge's chord and the radius at its end,
            // so a is half the angle the chord subtends at the centre, and ab turns FrontPosition
            // from an arc length into degrees. Example: OD 200, Length 68.6 gives 0.343, acos ≈
            // 69.94, a ≈ 20.06; FrontPosition 10 gives ab ≈ 5.73, so 14.33 when Flip is 1. A
            // Length above the diameter makes the ratio exceed 1 and Math.Acos returns NaN.
            float a = Convert.ToSingle(90 - esgMath.Degrees(Math.Acos(Convert.ToDouble(Length / 2F / R))));
            float ab = Convert.ToSingle(360F * FrontPosition / (Math.PI * 2 * R));
            return a - ab * Flip;
          }
          else if (PinMode == ProbePinModes.PinID)
          {
            float R = Program.Piece.ID / 2;
            // The inside surface uses 90 plus the acos term, so the same 100 radius and 68.6
            // length give about 159.94 before ab is subtracted.
            float a = Convert.ToSingle(90 + esgMath.Degrees(Math.Acos(Convert.ToDouble(Length / 2F / R))));
            float ab = Convert.ToSingle(360F * FrontPosition / (Math.PI * 2 * R));
            return a - ab * Flip;
          }
          else
          {
            // Other pin modes, like Custom pieces below, take the negated OffsetAngle inherited
            // from the base class.
            return -OffsetAngle;
          }
        }
        else if (Program.Piece.PieceMode == PieceTypeEnum.Custom)
        {
          return -OffsetAngle;
        }

        // Every other piece mode draws the wedge untilted.
        return 0F;
      }
      set
      {
        _BaseAngle = value;
      }
    }

    /// <summary>
    /// Creates an identical copy of a wedge object
    /// </summary>
    /// <returns>Identical wedge object</returns>
    public PAWedge Clone()
    {
      PAWedge NewWedge = new PAWedge();
      // Clone relies entirely on Copy, so a value Copy does not assign keeps its default in the
      // new wedge.
      NewWedge.Copy(this);
      return NewWedge;
    }
    /// <summary>
    /// Copy all properties of a wedge to this wedge
    /// </summary>
    /// <param name="Source">Wedge containing the properties to be copied</param>
    public void Copy(PAWedge Source)
    {
      // Base properties are copied first, and the profile values below are then assigned on top of
      // them.
      base.Copy(Source);
      X = Source.X;
      Xt = Source.Xt;
      Z = Source.Z;
      Height = Source.Height;
      Angle = Source.Angle;
      Velocity = Source.Velocity;
    }

    /// <summary>
    /// Overall length of wedge
    /// </summary>
    public float Length
    {
      // With the defaults, 58.6 + 10 gives 68.6.
      get { return X + Xt; }
    }


    /// <summary>
    /// Gets the back position of the wedge
    /// </summary>
    public float BackPosition
    {
      // Example: FrontPosition 20 with the default length puts the back at -48.6, or at 88.6 when
      // mirrored.
      get { return FrontPosition - Length * this.Flip; }
    }

    //IN properties
    public float HeightIN { get { return Height / 25.4F; } }
    /// <summary>
    /// Each conversion divides millimetres by 25.4 per inch, so the default Z of 11 becomes about
    /// 0.433.
    /// </summary>
    public float ZIN { get { return Z / 25.4F; } }
    public float XIN { get { return X / 25.4F; } }
    public float XtIN { get { return Xt / 25.4F; } }
    public float LengthIN { get { return Length / 25.4F; } }

    #region RenderingMethods

    public void RenderTopView(esgLayer Layer)
    {
      // Spans from FrontPosition back by Length on the Flip side, and by Width centred on
      // SidePosition.
      esgRectangle r = new esgRectangle(FrontPosition, SidePosition + Width / 2, FrontPosition - Length * Flip, SidePosition - Width / 2);
      r.Color = LineColor;
      r.FillStyle = new SolidBrush(FillColor);
      Layer.Add(r);
    }

    public void RenderSideView(esgLayer Layer, bool Preview)
    {
      // The flag stays set after this call returns and governs BaseAngle for all later reads.
      this._blnPreviewMode = Preview;
      esgPolygon wpath = this.WedgeOutline();
      esgPolyline tmp = (esgPolyline)wpath.Clone();
      // Dropping the first point from the clone makes the stroked polyline start at the second
      // outline point, so the edge leaving front-bottom is drawn only by the polygon's own pen.
      tmp.Points.RemoveAt(0);
      // Profiles that fail the shape check are drawn with a thick red dotted stroke over a hatched
      // fill instead of the normal colours.
      if (!this.IsWedgeValid())
      {
        tmp.LineStyle = new Pen(Color.Red, 5);
        tmp.LineStyle.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
        wpath.FillStyle =
            new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.OutlinedDiamond,
            Color.Red, FillColor);
      }
      else
      {
        tmp.LineStyle = new Pen(LineColor);
        wpath.FillStyle = new SolidBrush(FillColor);
        wpath.LineStyle = new Pen(Color.White);
      }
      Layer.Add(wpath);
      Layer.Add(tmp);
    }

    public void RenderFrontView(esgLayer Layer)
    {
      // Spans x from 10 to 10 + Width and y from FrontY to FrontY + Height, and its bottom edge
      // gets the width dimension.
      esgRectangle r = new esgRectangle(LineColor, 1, 10, Height + FrontY, 10 + Width, FrontY);
      r.FillStyle = new SolidBrush(FillColor);
      Common.AddStandardDimension(Layer, r.BottomRight, r.BottomLeft, 3, .5F);
      Layer.Add(r);
    }

    /// <summary>Creates a vector drawn image of the contact surface of the wedge</summary>
    private esgPolygon WedgeOutline2()
    {
      float BaseAngle = this.BaseAngle * this.Flip;
      
      esgPoint ptFrontBottom = PointFrontBottom;
      esgPoint ptFrontTop = PointFrontTop;
      esgPoint ptcap = ptFrontTop.Project(WedgeCapLenth(), BaseAngle + 90f - 90 * Flip);

      
      esgPolygon tmp = new esgPolygon(ptFrontBottom);
      tmp.AddPoint(PointBackBottom);
      tmp.AddPoint(PointBackTop);
      if (Angle == 0)
      {
        tmp.AddPoint(ptFrontTop);
        tmp.ClosePolygon();
      }
      else
      {
        tmp.AddPoint(ptcap);
        tmp.AddPoint(ptFrontTop);
        tmp.ClosePolygon();
      }

      tmp._Name = "WedgeOutline";
      return tmp;
    }

    /// <summary>Creates a vector drawn image of the contact surface of the wedge</summary>
    private esgPolygon WedgeOutline()
    {
      // The raw profile is built untilted and unmirrored. Rotation and then mirroring both pivot
      // on the first point, front-bottom, so that point stays fixed; flipping after rotating
      // reverses the rotation's sense for mirrored wedges.
      esgPolygon wpath = this.RawWedgeOutline();
      if (this.BaseAngle != 0)
      {
        wpath.Rotate(wpath.FirstPoint, this.BaseAngle);
      }
      if (Mirror)
      {
        wpath.FlipH(wpath.FirstPoint);
      }
      wpath._Name = "WedgeOutline";
      return wpath;
    }

    private esgPolygon RawWedgeOutline()
    {
      // Projecting at 180 degrees moves toward the back, matching PointBackBottom when Flip is 1
      // and BaseAngle is 0, and 90 degrees moves up from the contact surface.
      esgPoint ptFrontBottom = this.PointFrontBottom;
      esgPoint ptZTop = ptFrontBottom.Project(X, 180);
      // ptZTop lies on the contact surface X behind the front, and ptZBottom sits Z above it; the
      // names are used as they stand.
      esgPoint ptZBottom = ptZTop.Project(Z, 90); ;
      // The sloped face starts TransducerInset along the direction Angle + 90 from the top of the
      // Z height.
      esgPoint ptANGLE = ptZBottom.Project(TransducerInset, Angle + 90);
      esgPoint ptFrontTop = ptFrontBottom.Project(Height, 90);
      // The slope reaches the front-top level after a horizontal run equal to the vertical gap
      // divided by tan(Angle); for example, a gap of 20 at 36 degrees gives about 27.5.
      esgPoint ptTopZBottom = new esgPoint((ptANGLE.X + (Math.Abs(ptFrontTop.Y - ptANGLE.Y) / Math.Tan(utMath.Radians(Angle)))), ptFrontTop.Y);      
      esgPoint ptBackBottom = ptFrontBottom.Project(Length, 180);      
      // Extends the slope back to the back edge, dropping by the horizontal distance times
      // tan(Angle); a distance of 10 at 36 degrees gives about 7.27.
      esgPoint ptBackTop = new esgPoint(ptBackBottom.X, ptANGLE.Y - System.Math.Abs(ptBackBottom.X - ptANGLE.X) * System.Math.Tan(utMath.Radians(Angle)));      
      esgPolygon wpath = new esgPolygon(ptFrontBottom);
      wpath.AddPoint(ptBackBottom);
      if (Angle == 0)
      {
        // A zero angle gives a plain rectangle Z high with four points, and both Height and the
        // slope points are ignored.
        ptFrontTop = new esgPoint(ptFrontBottom.X, ptZBottom.Y);
        ptBackTop = new esgPoint(ptBackBottom.X, ptFrontTop.Y);
        wpath.AddPoint(ptBackTop);
      }
      else
      {
        // With a slope the order is FrontBottom, BackBottom, BackTop, TopZBottom, FrontTop, and
        // IsWedgeValid indexes these positions.
        wpath.AddPoint(ptBackTop);
        wpath.AddPoint(ptTopZBottom);
      }
      wpath.AddPoint(ptFrontTop);
      wpath.ClosePolygon();

      return wpath;
    }

    public esgLine WedgeFace()
    {
      return new esgLine(PointFrontBottom, PointFrontTop);
    }

    public void AddProbeLabelTopView(esgLayer Layer, string Label)
    {
      // Centred halfway along the wedge at FrontPosition - Length/2*Flip.
      Layer.Add(new esgText(Program.Options.LabelTextColor, FrontPosition - Length / 2 * Flip, SidePosition, Label, TextAlignmentEnum.MiddleCenter));
    }

    public void AddProbeLabelToLayer(esgLayer Layer, string Label)
    {
      TextAlignmentEnum ta = TextAlignmentEnum.BottomRight;
      // Anchored at the front-top corner and rotated by BaseAngle*Flip to follow the tilted wedge;
      // the alignment corner swaps when mirrored.
      if (Mirror) ta = TextAlignmentEnum.BottomLeft;
      esgPoint p = PointFrontTop;
      esgText t = new esgText(Program.Options.LabelTextColor, p.X, p.Y, Label, ta, BaseAngle * Flip);
      Layer.Add(t);
    }

    public void AddPartNumberToLayer(esgLayer Layer)
    {
      TextAlignmentEnum ta = TextAlignmentEnum.TopLeft;
      if (mblnMirror) ta = TextAlignmentEnum.BottomLeft;
      esgPoint p = PointFrontTop;
      // Turned 90 degrees from the probe label, so the part number runs along the front face.
      esgText t = new esgText(Program.Options.LabelTextColor, p.X, p.Y, PartNumber, ta, BaseAngle * Flip - 90, 1);
      Layer.Add(t);
    }

    public void AddFrontPositionDimensionsTopView(esgLayer Layer)
    {
      esgDimension d = Common.AddStandardDimension(Layer, new esgPoint(0, SidePosition), new esgPoint(FrontPosition, SidePosition), 0, .5F);
      // Measures from x = 0 to FrontPosition along SidePosition, and the value is flagged negative
      // when the wedge is not mirrored.
      d.NegativeValue = !mblnMirror;
    }

    public esgLine ConstructFocusReferenceLine(FocusTypes FocusType, float FocusLength)
    {
      // Only Depth and Projection build a line; any other focus type returns null, so callers must
      // check for it.
      esgLine rtn = null;
      if ((FocusType == FocusTypes.Depth))
      {
        rtn = new esgLine(PointFrontBottom, PointBackBottom);
        // The depth reference runs parallel to the contact surface at FocusLength, with its offset
        // side set by -Flip, and is then lengthened by 100 at both ends.
        rtn = rtn.ParallelLine(-FocusLength * Flip);
        rtn.Extend(100, LineExtensions.Both);
      }
      else if ((FocusType == FocusTypes.Projection))
      {
        rtn = new esgLine(PointFrontBottom, PointFrontTop);
        // The projection reference runs parallel to the front face at FocusLength, offset toward
        // the +Flip side.
        rtn = rtn.ParallelLine(FocusLength * Flip);
        rtn.Extend(100, LineExtensions.Both);
      }
      return rtn;
    }

    public void AddFrontPositionDimensionsToLayer(esgLayer Layer)
    {
      Color DimColor = Program.Options.DimensionLineColor;
      Color TextColor = Program.Options.DimensionTextColor;

      if ((Program.Piece.PieceMode == PieceTypeEnum.IDOD) && (PinMode == ProbePinModes.PinOD))
      {
        float R = Program.Piece.OD / 2;
        esgPoint ptWearCenter = Program.Piece.IDODCenter;
        esgPoint ptFrontBottom = this.PointFrontBottom;
        esgLine ReferenceLine;
        if (FrontPosition < 0)
        {
          // Arc on the OD circle between the origin and the circle point in the direction of
          // front-bottom; the endpoint order swaps with the sign of FrontPosition.
          ReferenceLine = new esgLine(ptWearCenter.Project(R, ptWearCenter.Angle(ptFrontBottom)), new esgPoint(0, 0));
        }
        else
        {
          ReferenceLine = new esgLine(new esgPoint(0, 0), ptWearCenter.Project(R, ptWearCenter.Angle(ptFrontBottom)));
        }

        esgArcDimension d = new esgArcDimension(new System.Drawing.Pen(DimColor),
          ptWearCenter, ReferenceLine.Start, ReferenceLine.End);
        d.Radius = R;
        d.Alignment = TextAlignmentEnum.BottomCenter;
        d.NegativeValue = FrontPosition < 0f;
        // The OD arc uses a positive handle height and bottom-centred text, and the ID branch
        // below uses -6 and top-centred text.
        d.HandleHeight = 6;
        d.TextColor = TextColor;
        d.LineStyle.Color = DimColor;
        Layer.Add(d);
      }
      else if ((Program.Piece.PieceMode == PieceTypeEnum.IDOD) && (PinMode == ProbePinModes.PinID))
      {
        float R = Program.Piece.ID / 2;
        esgPoint ptWearCenter = Program.Piece.IDODCenter;
        esgPoint ptFrontBottom = PointFrontBottom;
        esgLine ReferenceLine;
        if (FrontPosition < 0)
        {
          // Unlike the OD branch, the ID arc measures from the top of the ID circle (angle 90)
          // rather than from the origin.
          ReferenceLine = new esgLine(ptWearCenter.Project(R, ptWearCenter.Angle(ptFrontBottom)), ptWearCenter.Project(R, 90));
        }
        else
        {
          ReferenceLine = new esgLine(ptWearCenter.Project(R, 90), ptWearCenter.Project(R, ptWearCenter.Angle(ptFrontBottom)));
        }

        esgArcDimension d = new esgArcDimension(new System.Drawing.Pen(DimColor),
          ptWearCenter, ReferenceLine.Start, ReferenceLine.End);
        d.Radius = R;
        d.Alignment = TextAlignmentEnum.TopCenter;
        d.NegativeValue = FrontPosition < 0f;
        d.HandleHeight = -6;
        d.TextColor = TextColor;
        d.LineStyle.Color = DimColor;
        Layer.Add(d);
      }
      else
      {
        float IndexOffset = Program.Piece.IndexOffset;
        // Flat pieces get a straight arrowed dimension at y 16 from 0 to FrontPosition. FPos is
        // the distance past IndexOffset; for example, FrontPosition 30 and offset 10 give 20,
        // labelled at 20, halfway between them.
        float FPos = FrontPosition - IndexOffset;
        Layer.Add(new esgLine(DimColor, 1, 0, 1, 0, 20));
        esgLine Line = new esgLine(0, 16, FrontPosition, 16);
        Line.LineStyle = new Pen(DimColor, 1);
        Line.LineStyle.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
        Line.LineStyle.StartCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
        Layer.Add(Line);
        Layer.Add(new esgText(TextColor, FrontPosition / 2, 16, Common.FormatMeasurement(FrontPosition), TextAlignmentEnum.TopCenter, 0, .8f));
        if (IndexOffset != 0 && Program.Piece.ShowOffsetDimension)
        {
          Layer.Add(new esgLine(Line.LineStyle, IndexOffset, 8, FrontPosition, 8));
          Layer.Add(new esgText(TextColor, FrontPosition - FPos / 2, 8, Common.FormatMeasurement(FPos), TextAlignmentEnum.TopCenter, 0, .8f));
        }
        else
        {
          // Without the offset dimension, a shorter tick is drawn instead.
          Layer.Add(new esgLine(DimColor, 1, 0, 1, 0, 12));
        }
      }
    }

    public void AddWedgeDimensionsTopView(esgLayer Layer, WedgeLabelEnum Options)
    {
      // One dimension covers the length along an edge and the other the width across the back,
      // with offsets of 3*Flip that change sides with the mirror.
      Common.AddStandardDimension(Layer, new esgPoint(BackPosition, SidePosition + Width / 2), new esgPoint(FrontPosition, SidePosition + Width / 2), 3 * Flip, .5F);
      Common.AddStandardDimension(Layer, new esgPoint(BackPosition, SidePosition + Width / 2), new esgPoint(BackPosition, SidePosition - Width / 2), -3 * Flip, .5F);
    }

    public void AddWedgeDimensionsToLayer(esgLayer Layer, WedgeLabelEnum Options)
    {
      // Z is measured upward at PointZBottom, and Xt and X along the base from it, all following
      // the tilt through the point properties.
      esgDimension d = Common.AddStandardDimension(Layer, PointZTop, PointZBottom, 3 * Flip);
      // When the Labels bit is set, the dimension's text is replaced by the parameter name and a
      // newline.
      if ((Options & WedgeLabelEnum.Labels) == WedgeLabelEnum.Labels) d.Text = "Z\n";

      d = Common.AddStandardDimension(Layer, PointBackBottom, PointZBottom, -3 * Flip);
      if ((Options & WedgeLabelEnum.Labels) == WedgeLabelEnum.Labels) d.Text = "Xt\n";

      d = Common.AddStandardDimension(Layer, PointZBottom, PointFrontBottom, -3 * Flip);
      if ((Options & WedgeLabelEnum.Labels) == WedgeLabelEnum.Labels) d.Text = "X\n";

      // The Height dimension is shown only for sloped wedges.
      if (Angle > 0)
      {
        d = Common.AddStandardDimension(Layer, PointFrontTop, PointFrontBottom, 3 * Flip);
        if ((Options & WedgeLabelEnum.Labels) == WedgeLabelEnum.Labels) d.Text = "Height\n";
      }
    }

    #endregion

    #region PropertyMethods

    /// <summary>
    /// Bottom back point of wedge measured at lowest point of wedge (Z)
    /// </summary>
    public esgPoint PointBackBottom
    {
      // The direction BaseAngle*Flip + 90 + 90*Flip is BaseAngle + 180 when Flip is 1 and
      // -BaseAngle when it is -1; BaseAngle 20 gives 200 or -20.
      get { return PointFrontBottom.Project(Length, BaseAngle * Flip + 90 + 90 * Flip); }
    }
    /// <summary>
    /// Top back point of wedge measured at height
    /// </summary>
    public esgPoint PointBackTop
    {
      // Rises BackHeight at right angles to the base direction, for either Flip.
      get { return PointBackBottom.Project(BackHeight, BaseAngle * Flip + 90); }
    }
    /// <summary>
    /// Bottom front point of wedge contact surface
    /// </summary>
    public esgPoint PointFrontBottom
    {
      get
      {
        if ((Program.Piece.PieceMode == PieceTypeEnum.IDOD) && (PinMode == ProbePinModes.PinOD))
        {
          esgPoint ptcenter = Program.Piece.IDODCenter;
          float R = Program.Piece.OD;
          float r = R / 2;
          // R holds the full OD and r the radius; FrontPosition is an arc length measured from the
          // top (90 degrees) without Flip. OD 200 and FrontPosition 10 give 90 - 5.73 = 84.27
          // degrees.
          return ptcenter.Project(r, 90 - 360 * FrontPosition / (Math.PI * 2 * r));
        }
        else if ((Program.Piece.PieceMode == PieceTypeEnum.IDOD) & (PinMode == ProbePinModes.PinID))
        {
          esgPoint ptcenter = Program.Piece.IDODCenter;
          float R = Program.Piece.ID;
          float r = R / 2;
          float a = Convert.ToSingle(90 - 360 * FrontPosition / (Math.PI * 2 * r));
          return ptcenter.Project(r, a);
        }

        // Flat pieces place the front-bottom point at (FrontPosition, FrontY).
        return new esgPoint(FrontPosition, FrontY);
      }
    }
    /// <summary>
    /// Top front point of wedge contact surface
    /// </summary>
    public esgPoint PointFrontTop
    {
      get
      {
        // With zero slope, BackHeight equals Z because tan(0) is 0, which matches the rectangle in
        // RawWedgeOutline.
        if (Angle == 0)
        {
          esgPoint p = PointFrontBottom;
          return p.Project(BackHeight, BaseAngle * Flip + 90);
        }
        else
        {
          return PointFrontBottom.Project(Height, BaseAngle * Flip + 90);
        }
      }
    }
    public esgPoint PointZBottom
    {
      // Uses the same back-facing direction as PointBackBottom, but only X long.
      get { return PointFrontBottom.Project(X, BaseAngle * Flip + 90 + 90 * Flip); }
    }
    /// <summary>
    /// Gets the top most point of the wedge
    /// </summary>
    public esgPoint PointZTop
    {
      get { return PointZBottom.Project(Z, BaseAngle * Flip + 90); }
    }
    /// <summary>
    /// Height of wedge measured at BackPosition
    /// </summary>
    public float BackHeight
    {
      // 0 - X - Xt - -X reduces to -Xt, so the result is Z - Xt*tan(Angle). The defaults give 11 -
      // 10*0.7265 ≈ 3.73, and the value turns negative once Xt*tan(Angle) exceeds Z.
      get { return Convert.ToSingle((0 - X - Xt - -X) * Math.Tan(esgMath.Radians(Angle)) + Z); }
    }
    /// <summary>
    /// The relative angle of the wedge to the weld axis
    /// </summary>
    public float RelativeBaseAngle
    {
      get
      {
        // IDOD pieces always get the OD half-chord angle, even when pinned to the ID, and ignore
        // both FrontPosition and the stored value.
        if (Program.Piece.PieceMode == PieceTypeEnum.IDOD)
        {
          float R = Program.Piece.OD / 2;
          float a = Convert.ToSingle(90 - esgMath.Degrees(Math.Acos(Convert.ToDouble(Length / 2F / R))));
          return a;
        }
      
        // Other pieces return whatever the setters or ParseXMLNode stored.
        return _BaseAngle;
      }
      set
      {
        _BaseAngle = value;
      }
    }

    #endregion

    #region RegionMethods

    public void ProjectHeight()
    {
      if (Angle == 0)
      {
        Height = Z;
      }
      else
      {
        // Height becomes tan(Angle)*Length + BackHeight - 0.1; the defaults give about 49.84 +
        // 3.73 - 0.1 ≈ 53.48.
        Height = Convert.ToSingle(Math.Tan(esgMath.Radians(Angle)) * Length + BackHeight + -0.1F);
      }
    }

    private float WedgeBottomY()
    {
      return Convert.ToSingle((0 - X - Xt - -X) * Math.Tan(esgMath.Radians(Angle)) + Z);
    }

    private float WedgeTopX(float FrontPosition)
    {
      float a = Convert.ToSingle((Height - Z) / Math.Tan(esgMath.Radians(Angle)) - X) * Flip;
      return a + FrontPosition;
    }

    private float WedgeCapLenth()
    {
      float a = Convert.ToSingle((Height - Z) / Math.Tan(esgMath.Radians(Angle)) - X);
      return a;
    }

    public bool IsWedgeValid()
    {
      bool rtnFlag = true;
      // Checks the raw, untilted profile, and only sloped wedges are tested.
      esgPolygon wpath = this.RawWedgeOutline();
      if (Angle > 0)
      {
        esgPoint p = wpath.Points[3];
        // Index 3 (TopZBottom) past index 4 (FrontTop) means the slope crosses the front face
        // before reaching Height.
        if (p.X > wpath.Points[4].X) return false;
        p = wpath.Points[2];
        // Index 2 (BackTop) below index 1 (BackBottom) means the slope drops under the contact
        // surface at the back.
        if (p.Y < wpath.Points[1].Y) return false;
      }
      return rtnFlag;
    }

    #endregion

    #region "XML Methods"

    public override XmlElement BuildXMLNode(XmlDocument doc)
    {
      XmlElement node = doc.CreateElement("Wedge");
      this.PopulateXMLNode(node);
      return node;
    }

    protected override void PopulateXMLNode(XmlElement node)
    {
      // Base attributes are written first, then the profile values.
      base.PopulateXMLNode(node);
      iccXML.AddAttribute(node, "X", X);
      iccXML.AddAttribute(node, "Xt", Xt);
      iccXML.AddAttribute(node, "Z", Z);
      iccXML.AddAttribute(node, "Height", Height);
      iccXML.AddAttribute(node, "Width", Width);
      iccXML.AddAttribute(node, "Angle", Angle);
      // Writes the computed BaseAngle getter value, which is 0 while the preview flag is set, not
      // the stored field.
      iccXML.AddAttribute(node, "BaseAngle", BaseAngle);
    }

    public override void ParseXMLNode(XmlElement node)
    {
      // A null node returns before base parsing, leaving every value unchanged.
      if (node == null) return; base.ParseXMLNode(node);
      X = iccXML.GetAttributeFloat(node, "X");
      Xt = iccXML.GetAttributeFloat(node, "Xt");
      Z = iccXML.GetAttributeFloat(node, "Z");
      Height = iccXML.GetAttributeFloat(node, "Height");
      Width = iccXML.GetAttributeFloat(node, "Width");
      Angle = iccXML.GetAttributeFloat(node, "Angle");
      // Defaults to 0 when the attribute is missing; the setter fills only the stored field, so
      // the value comes back through RelativeBaseAngle, not BaseAngle.
      BaseAngle = iccXML.GetAttributeFloat(node, "BaseAngle", 0);
    }
    #endregion

    public override string BuildVRML()
    {
      esgLayer Layer = new esgLayer();
      // Preview mode makes BaseAngle 0 so the profile is extruded untilted; the flag then stays
      // set for later reads.
      RenderSideView(Layer, true);
      Layer.LabelGraphics("Wedge");
      // The flat profile is extruded by Width, with Mirror passed through to the extrusion.
      return VRML.ExtrudeLayer(Layer, Width, Mirror);
    }
  }
}
