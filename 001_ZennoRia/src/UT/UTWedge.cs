/*
 * Describes a wedge's side, top and front geometry and turns it into esg drawing primitives, XML
 * and VRML. The dimension fields are the inputs, and the Mirror property sets Flip. FrontPosition,
 * BaseAngle and the Point properties combine these with ExitPosition and the current
 * Program.Piece. They place the wedge on a flat surface or wrap it around an IDOD piece's OD or
 * ID. Those properties read Program.Piece on every access, so each outline, line and dimension
 * reflects the piece state at the moment it is built. The Construct methods build shapes from the
 * points, and the Render methods style them and add them to a layer. Copy, Clone and the XML
 * methods carry the dimensions between instances.
 */
using ESGraphics3;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System;

namespace ZennoRia.UT
{

  public class UTWedge : UTObjects.Wedge
  {
    /// <summary>
    /// These defaults equal the values DefaultUT restores; lengths are in millimetres, as the IN
    /// properties divide them by 25.4.
    /// </summary>
    public float Angle = 40.5F;
    public float BackHeight = 6.0F;
    public float ExitPoint = 16.0F;
    public float FrontHeight = 25.0F;
    public float Length = 42.0F;
    
     
    private float _BaseAngle;
    /// <summary>
    /// Position of the exit point along the surface; on an IDOD piece it is treated as arc length,
    /// since angles are derived from it as 360 * s / (2πR).
    /// </summary>
    public float ExitPosition;
    /// <summary>
    /// Sign factor set by Mirror: 1 normally, -1 when mirrored. Until Mirror is assigned it holds
    /// the default 0, which zeroes every Flip-scaled term.
    /// </summary>
    public int Flip;
    /// <summary>
    /// Y of the front-bottom corner on a non-IDOD piece, and the base Y of the front view
    /// rectangle.
    /// </summary>
    public float FrontY;
    private bool mblnMirror;
    /// <summary>
    /// When true, BaseAngle returns 0 before any piece checks, so the outline is drawn untilted.
    /// </summary>
    public bool PreviewMode;
    /// <summary>
    /// Loads the smaller preset; Width is left unchanged by both presets.
    /// </summary>
    public void DefaultTOFD()
    {
      FrontHeight = 12.75F;
      BackHeight = 8.0F;
      Length = 20.95F;
      ExitPoint = 8.4F;
      Angle = 16F;
      Velocity = 2.4F;
    }
    public void DefaultUT()
    {
      FrontHeight = 25.0F;
      BackHeight = 6.0F;
      Length = 42.0F;
      ExitPoint = 16.0F;
      Angle = 40.5F;
      Velocity = 2.4F;
    }

    /// <summary>
    /// Hides the inherited Mirror so that each assignment also sets Flip, which the angle and point
    /// calculations multiply by.
    /// </summary>
    public new bool Mirror
    {
      get { return this.mblnMirror; }
      set
      {
        this.mblnMirror = value;
        if (this.mblnMirror == true)
        {
          this.Flip = -1;
        }
        else
        {
          this.Flip = 1;
        }
      }
    }

    /// <summary>
    /// Offsets ExitPosition by ExitPoint toward the front, and on an ID pin the front lies the
    /// other way. Example with ExitPosition 10, ExitPoint 16 and Flip 1: the result is 26 normally
    /// and -6 on the ID.
    /// </summary>
    public float FrontPosition
    {
      get
      {
        if ((Program.Piece.PieceMode == PieceTypeEnum.IDOD & this.PinMode == ProbePinModes.PinID))
        {
          return ExitPosition - ExitPoint * Flip;
        }
        else
        {
          return ExitPosition + ExitPoint * Flip;
        }
      }
    }
    /// <summary>
    /// Tilt in degrees for the side outline. On an OD, CoverAngle equals asin(Length / 2R), half
    /// the angle the wedge's chord spans. PositionAngle converts FrontPosition from arc length to
    /// degrees. Example: OD 200, Length 42, FrontPosition 26 and Flip 1 give R 100, CoverAngle
    /// about 12.12 and PositionAngle about 14.90, so the result is about -2.78. If Length exceeds
    /// the diameter, the Acos argument is above 1 and the result is NaN.
    /// </summary>
    public float BaseAngle
    {
      get
      {
        if (PreviewMode == true)
        {
          return 0f;
        }
        if (Program.Piece.PieceMode == PieceTypeEnum.IDOD)
        {
          if (this.PinMode == ProbePinModes.PinOD)
          {
            float R = Program.Piece.OD / 2;
            float CoverAngle = (float)(90 - ESGraphics3.esgMath.Degrees(Math.Acos(Length / 2 / R)));
            float PositionAngle = (float)(360 * FrontPosition / (2 * Math.PI * R));
            return CoverAngle - PositionAngle * Flip;
          }
          else if (this.PinMode == ProbePinModes.PinID)
          {
            // On the ID the chord term is added to 90 instead; for example, ID 100 and Length 42
            // give R 50 and a CoverAngle of about 155.2.
            float R = Program.Piece.ID / 2;
            float CoverAngle = (float)(90 + ESGraphics3.esgMath.Degrees(Math.Acos(Length / 2 / R)));
            float PositionAngle = (float)(360 * FrontPosition / (2 * Math.PI * R));
            return CoverAngle - PositionAngle * Flip;
          }
          else
          {
            // In beam
            return -OffsetAngle;
          }
        }
        else if (Program.Piece.PieceMode == PieceTypeEnum.Custom)
        {
          // Custom pieces, like IDOD pieces with neither pin, tilt by the negated inherited
          // OffsetAngle; rectangular pieces stay at 0.
          return -OffsetAngle;
        }
        else
        {
          // Rectangular
          return 0.0F;
        }
      }
      set
      {
        this._BaseAngle = value;
      }
    }
    /// <summary>
    /// Each of these converts a millimetre field to inches by dividing by 25.4; for example,
    /// FrontHeight 25.0 gives about 0.984.
    /// </summary>
    public float FrontHeightIN
    {
      get { return FrontHeight / 25.4f; }
    }
    public float BackHeightIN
    {
      get { return BackHeight / 25.4f; }
    }
    public float ExitPointIN
    {
      get { return ExitPoint / 25.4f; }
    }
    public float LengthIN
    {
      get { return Length / 25.4f; }
    }
    /// <summary>
    /// On an IDOD piece the corner lies on the OD or ID circle around IDODCenter, at angle 90 minus
    /// FrontPosition in degrees. Position 0 therefore sits at 90, and larger positions move to
    /// smaller angles. On other pieces the corner is simply (FrontPosition, FrontY).
    /// </summary>
    public esgPoint PointFrontBottom
    {
      get {
        if ((Program.Piece.PieceMode == PieceTypeEnum.IDOD & this.PinMode == ProbePinModes.PinOD))
        {
          esgPoint Origin = Program.Piece.IDODCenter;
          float OD = Program.Piece.OD;
          float R = OD / 2;
          return Origin.Project(OD / 2, 90 - 360 * FrontPosition / (2 * Math.PI * R));
        }
        else if (Program.Piece.PieceMode == PieceTypeEnum.IDOD & this.PinMode == ProbePinModes.PinID)
        {
          esgPoint Origin = Program.Piece.IDODCenter;
          float ID = Program.Piece.ID;
          float R = ID / 2;
          return Origin.Project(R, 90 - 360 * FrontPosition / (2 * Math.PI * R));
        }
        else
        {
          return new esgPoint(FrontPosition, FrontY);
        }
      }
    }
    public esgPoint PointFrontTop
    {
      // Goes FrontHeight out from the base, perpendicular to the tilted base line.
      get { return PointFrontBottom.Project(FrontHeight, BaseAngle * Flip + 90); }
    }
    /// <summary>
    /// The direction BaseAngle * Flip + 90 + 90 * Flip is BaseAngle + 180 for Flip 1 and -BaseAngle
    /// for Flip -1. The back of the wedge therefore runs toward smaller X unless mirrored. This
    /// point ends the flat top CapWidth behind the front top.
    /// </summary>
    public esgPoint PointBackCapTop
    {
      get { return PointFrontTop.Project(CapWidth, BaseAngle * Flip + 90 + 90 * Flip); }
    }
    public esgPoint PointBackBottom
    {
      get { return PointFrontBottom.Project(Length, BaseAngle * Flip + 90 + 90 * Flip); }
    }
    public esgPoint PointBackTop
    {
      get { return PointBackBottom.Project(BackHeight, BaseAngle * Flip + 90); }
    }
    /// <summary>
    /// The exit point lies ExitPoint back along the tilted base from the front-bottom corner.
    /// </summary>
    public esgPoint PointExitBottom
    {
      get { return PointFrontBottom.Project(ExitPoint, BaseAngle * Flip + 90 + 90 * Flip); }
    }

    /// <summary>
    /// The flat top left after the slope's horizontal run. Defaults: (25 - 6) / tan(40.5°) ≈ 22.25,
    /// so the result is 42 - 22.25 ≈ 19.75. With Angle 0 the tangent is 0 and the result is
    /// infinite, which is why callers test Angle == 0 first.
    /// </summary>
    public float CapWidth
    {
      get { return (float)(Length - (FrontHeight - BackHeight) / System.Math.Tan(esgMath.Radians(Angle))); }
    }

    public esgPolygon ConstructSideOutline()
    {
      return WedgeOutline();
    }

    /// <summary>
    /// The outline is built untilted, rotated about its first point by BaseAngle, then flipped
    /// about that same point when mirrored. Validity only changes the styling, never the shape.
    /// </summary>
    private esgPolygon WedgeOutline()
    {
      // Build the raw outline
      esgPolygon Temp = RawWedgeOutline();

      // Rotate it by the angle
      if (BaseAngle != 0)
        Temp.Rotate(Temp.FirstPoint, BaseAngle);

      // If mirrored, flip it
      if (Mirror == true)
        Temp.FlipH(Temp.FirstPoint);

      // Set the colors
      if (IsValid(Temp, Mirror) == false)
      {
        // Invalid outlines are drawn with a 5-wide dotted red pen and a red diamond hatch over the
        // fill colour.
        Temp.LineStyle = new Pen(System.Drawing.Color.Red, 5);
        Temp.LineStyle.DashStyle = DashStyle.Dot;
        Temp.FillStyle = new HatchBrush(HatchStyle.OutlinedDiamond, Color.Red, FillColor);
      }
      else
      {
        Temp.LineStyle = new Pen(LineColor);
        Temp.FillStyle = new SolidBrush(FillColor);
      }

      // Add a name and return
      Temp._Name = "WedgeOutline";
      return Temp;
    }

    /// <summary>
    /// Starts untilted at the front-bottom corner and adds the back bottom (Length in direction
    /// 180), then the back top (BackHeight up). A wedge then adds the end of the flat top, CapWidth
    /// behind the front top, and finally the front top. With Angle 0 it is a four-point rectangle
    /// of height BackHeight, and FrontHeight is ignored.
    /// </summary>
    private esgPolygon RawWedgeOutline()
    {
      esgPoint pointFrontBottom = PointFrontBottom;
      esgPoint pointBackBottom = pointFrontBottom.Project(Length, 180);
      esgPoint pointBackTop = pointBackBottom.Project(BackHeight, 90);
      esgPolygon temp = new esgPolygon(pointFrontBottom);
      temp.AddPoint(pointBackBottom);
      temp.AddPoint(pointBackTop);
      esgPoint pt3;
      if (Angle == 0)
        pt3 = pointFrontBottom.Project(BackHeight, 90);
      else
      {
        pt3 = pointFrontBottom.Project(FrontHeight, 90);
        esgPoint pt4 = pt3.Project(CapWidth, 180);
        temp.AddPoint(pt4);
      }

      temp.AddPoint(pt3);
      temp.ClosePolygon();
      return temp;
    }

    /// <summary>
    /// Only the cap width is checked. A negative cap means the slope's run, (FrontHeight -
    /// BackHeight) / tan(Angle), is longer than Length.
    /// </summary>
    private bool IsValid(esgPolygon Outline, bool Mirror)
    {
      if (Angle == 0)
        return true;
      else
        return CapWidth > 0;
    }

    /// <summary>
    /// The sloped face, running from the back top to where the flat top ends.
    /// </summary>
    public esgLine ConstructWedgeSlope()
    {
      return new esgLine(PointBackTop, PointBackCapTop);
    }

    public esgLine ConstructSideExitLine()
    {
      esgPoint pt = PointExitBottom;
      if (Angle == 0)
      {
        // Rectangular			
        return new esgLine(pt, pt.Project(BackHeight, 90 + (BaseAngle + Angle) * Flip));
      }
      else
      {
        // Wedge
        esgLine outlineSlope = ConstructWedgeSlope();
        // Casts a segment twice FrontHeight long from the exit point, at Angle from the base
        // normal. Intersect writes the hit with the slope into End through the ref argument. The
        // result is then shortened by TransducerInset.
        esgLine exitLine = new esgLine(pt, pt.Project(FrontHeight * 2, 90 + (BaseAngle + Angle) * Flip));
        exitLine.Intersect(ref outlineSlope, ref exitLine.End);
        return exitLine.ClipToLength(exitLine.Length - TransducerInset);
      }
    }

    /// <summary>
    /// A line across the full Width at the given X, centred on SidePosition.
    /// </summary>
    public esgLine ConstructTopExitLine(float ExitPointX)
    {
      return new esgLine(ExitPointX, SidePosition + Width / 2.0F, ExitPointX, SidePosition - Width / 2.0F);
    }

    /// <summary>
    /// Uses the Mirror argument, not the property. With a factor of 1, ExitPointX 30, ExitPoint 16
    /// and Length 42, the rectangle spans X 14 to 56.
    /// </summary>
    public esgRectangle ConstructTopOutline(bool Mirror, float ExitPointX)
    {
      int MirrorFactor = esgMath.BoolFactor(Mirror);
      float Start = ExitPointX - this.ExitPoint * MirrorFactor;
      return new esgRectangle(Start, SidePosition + Width / 2.0f, Start + Length * MirrorFactor, SidePosition - Width / 2.0f);
    }


    /// <summary>
    /// Adds the top outline and exit line. When requested, it also adds three dimensions: the
    /// outline's X extent at its starting Y (offset 8), front to exit point, and the width.
    /// </summary>
    public void RenderTopView(esgLayer Layer, bool Mirror, float ExitPointX, bool ShowDimensions)
    {
      int MirrorFactor = esgMath.BoolFactor(Mirror);
      // Start with the outline of the wedge
      esgRectangle WedgeOutline = ConstructTopOutline(Mirror, ExitPointX);
      WedgeOutline.LineStyle = new Pen(LineColor);
      WedgeOutline.FillStyle = new SolidBrush(FillColor);
      Layer.Add(WedgeOutline);

      // Add the exit line
      esgLine TopExitLine = ConstructTopExitLine(ExitPointX);
      // Shares the outline's pen, so both lines use LineColor.
      TopExitLine.LineStyle = WedgeOutline.LineStyle;
      Layer.Add(TopExitLine);

      // Add in dimensions
      if (ShowDimensions)
      {
        // Width
        Common.AddStandardDimension(Layer, WedgeOutline.Start, new esgPoint(WedgeOutline.End.X, WedgeOutline.Start.Y), 8 * MirrorFactor);
        // Front -> exit point
        Common.AddStandardDimension(Layer, new esgPoint(WedgeOutline.Start.X, WedgeOutline.Start.Y),  new esgPoint(ExitPointX, WedgeOutline.Start.Y), 3 * MirrorFactor);
        // This X equals Start + Length * factor, the rectangle's far end, so the width dimension
        // sits on the back face.
        Common.AddStandardDimension(Layer, new esgPoint(ExitPointX + (Length - ExitPoint) * MirrorFactor, SidePosition + Width / 2), new esgPoint(ExitPointX + (Length - ExitPoint) * MirrorFactor, SidePosition - Width / 2), 3 * MirrorFactor);

      }
        

    }

    public void RenderSideOutlineDimensions(esgLayer Layer, bool Mirror, esgPolygon WedgeOutline)
    {
      int MirrorFactor = esgMath.BoolFactor(Mirror);
      // Only wedge outlines get these dimensions; a rectangle has fewer points than the indices
      // read below.
      if (Angle == 0)
        return;

      // Indices follow the order RawWedgeOutline adds points (1 back bottom, 2 back top, 4 front
      // top), so any change to that order must be matched here.
      esgPoint p1 = ((esgPolyline)WedgeOutline).Points[1];
      esgPoint p2 = PointExitBottom;
      esgPoint p3 = ((esgPolyline)WedgeOutline).Points[2];
      esgPoint p4 = ((esgPolyline)WedgeOutline).Points[5];
      esgPoint p5 = ((esgPolyline)WedgeOutline).Points[4];
      Common.AddStandardDimension(Layer, p1, p4, 8 * MirrorFactor);
      Common.AddStandardDimension(Layer, p2, p4, 3 * MirrorFactor);
      Common.AddStandardDimension(Layer, p3, p1, 3 * MirrorFactor);
      Common.AddStandardDimension(Layer, p4, p5, 3 * MirrorFactor);
    }

    /// <summary>
    /// Draws the front face as a rectangle Width wide starting at X 7, from FrontY up to FrontY +
    /// FrontHeight, then dimensions its bottom edge to show the width.
    /// </summary>
    public void RenderFrontView(esgLayer Layer)
    {
      //// OUTER RECTANGLE
      esgRectangle outline = new esgRectangle(this.LineColor, 1.0F, 7, FrontHeight + this.FrontY, (double)(7.0f + Width), (double)FrontY);
      outline.FillStyle = new SolidBrush(FillColor);
      Layer.Add(outline);
      //// DIMENSIONS
      Common.AddStandardDimension(Layer, outline.BottomRight, outline.BottomLeft, 3);
    }

    /// <summary>
    /// Dimensions where the exit point sits. On an IDOD piece, an arc dimension runs along the
    /// pinned circle to the circle point in the exit bottom's direction. Its endpoints swap with
    /// the sign of FrontPosition, and NegativeValue is set to match, while the label shows
    /// ExitPosition. On other pieces, a linear dimension runs from (ExitPointX, 0) to the origin.
    /// </summary>
    public void RenderSideOffsetDimension(esgLayer Layer, float ExitPointX)
    {
      Color ArcLineColor = Program.Options.DimensionLineColor;
      Color ArcTextColor = Program.Options.DimensionTextColor;
      float R;
      esgPoint ptExitBottom = PointExitBottom;
      esgPoint Origin = Program.Piece.IDODCenter;
      esgLine NewLine;
      if (Program.Piece.PieceMode == PieceTypeEnum.IDOD & PinMode == ProbePinModes.PinOD)
      {
        R = Program.Piece.OD / 2.0F;
        // The OD reference end is the point (0, 0); the ID branch below uses the top of the ID
        // circle, at angle 90, instead.
        if (FrontPosition < 0)
          NewLine = new esgLine(Origin.Project(R, Origin.Angle(ptExitBottom)), new esgPoint(0, 0));
        else
          NewLine = new esgLine(new esgPoint(0, 0), Origin.Project(R, Origin.Angle(ptExitBottom)));
        esgArcDimension ArcDim = new esgArcDimension(new Pen(ArcLineColor), Origin, NewLine.Start, NewLine.End);
        ArcDim.Radius = R;
        ArcDim.Alignment = TextAlignmentEnum.Center;
        ArcDim.NegativeValue = FrontPosition < 0;
        // OD arcs are centred with handle height 6, while ID arcs use left alignment and -6.
        ArcDim.HandleHeight = 6;
        ArcDim.TextColor = ArcTextColor;
        ArcDim.LineStyle.Color = ArcLineColor;
        ArcDim.OverrideLabel = Common.FormatMeasurement(ExitPosition);
        Layer.Add(ArcDim);
      }
      else if (Program.Piece.PieceMode == PieceTypeEnum.IDOD & PinMode == ProbePinModes.PinID)
      {
        R = Program.Piece.ID / 2.0F;
        if (FrontPosition < 0)
          NewLine = new esgLine(Origin.Project(R, Origin.Angle(ptExitBottom)), Origin.Project(R, 90));
        else
          NewLine = new esgLine(Origin.Project(R, 90), Origin.Project(R, Origin.Angle(ptExitBottom)));
        esgArcDimension ArcDim = new esgArcDimension(new Pen(ArcLineColor), Origin, NewLine.Start, NewLine.End);
        ArcDim.Radius = R;
        ArcDim.Alignment = TextAlignmentEnum.Left;
        ArcDim.NegativeValue = FrontPosition < 0;
        ArcDim.HandleHeight = -6;
        ArcDim.TextColor = ArcTextColor;
        ArcDim.LineStyle.Color = ArcLineColor;
        ArcDim.OverrideLabel = Common.FormatMeasurement(ExitPosition);
        Layer.Add(ArcDim);
      }
      else
      {
        esgDimension Dim;
        // The offset sign follows the side: ExitPointX -12 gives offset 3 with NegativeValue true,
        // and 12 gives -3 with false.
        if (ExitPointX < 0)
          Dim = Common.AddStandardDimension(Layer, new esgPoint(ExitPointX, 0), new esgPoint(0, 0), 3);
        else
          Dim = Common.AddStandardDimension(Layer, new esgPoint(ExitPointX, 0), new esgPoint(0, 0), -3);

        Dim.NegativeValue = ExitPointX < 0;
      }
    }

    /// <summary>
    /// Places PartNumber at the front-top corner, rotated to BaseAngle * Flip - 90. It is anchored
    /// bottom-left, or bottom-right when the Mirror argument is set.
    /// </summary>
    public void RenderSidePartLabel(esgLayer Layer, bool Mirror, float ExitPointX)
    {
      esgPoint pt = PointFrontTop;
      if (!Mirror)
        Layer.Add(new esgText(Program.Options.LabelTextColor, pt.X, pt.Y, PartNumber, TextAlignmentEnum.BottomLeft, BaseAngle * Flip - 90));
      else
        Layer.Add(new esgText(Program.Options.LabelTextColor, pt.X, pt.Y, PartNumber, TextAlignmentEnum.BottomRight, BaseAngle * Flip - 90));
    }

    #region XML
      
    public override XmlElement BuildXMLNode(XmlDocument doc)
    {
      XmlElement node = doc.CreateElement("UTWedge");
      PopulateXMLNode(node);
      return node;
    }

    protected override void PopulateXMLNode(XmlElement node)
    {
      // Base attributes are written first. BaseAngle is saved as the getter's computed value, so
      // it depends on the piece state and PreviewMode at save time.
      base.PopulateXMLNode(node);
      iccLibrary.iccXML.AddAttribute(node, "Length", Length);
      iccLibrary.iccXML.AddAttribute(node, "ExitPoint", ExitPoint);
      iccLibrary.iccXML.AddAttribute(node, "Width", Width);
      iccLibrary.iccXML.AddAttribute(node, "FrontHeight", FrontHeight);
      iccLibrary.iccXML.AddAttribute(node, "BackHeight", BackHeight);
      iccLibrary.iccXML.AddAttribute(node, "Angle", Angle);
      iccLibrary.iccXML.AddAttribute(node, "BaseAngle", BaseAngle);
    }

    public override void ParseXMLNode(XmlElement node)
    {
      // A null node leaves the wedge unchanged.
      if ((node == null))
        return;
      base.ParseXMLNode(node);

      Length = iccLibrary.iccXML.GetAttributeFloat(node, "Length");
      ExitPoint = iccLibrary.iccXML.GetAttributeFloat(node, "ExitPoint");
      Width = iccLibrary.iccXML.GetAttributeFloat(node, "Width");
      FrontHeight = iccLibrary.iccXML.GetAttributeFloat(node, "FrontHeight");
      BackHeight = iccLibrary.iccXML.GetAttributeFloat(node, "BackHeight");
      Angle = iccLibrary.iccXML.GetAttributeFloat(node, "Angle");
      // BaseAngle alone is read with an explicit 0 default.
      BaseAngle = iccLibrary.iccXML.GetAttributeFloat(node, "BaseAngle", 0f);
      
    }
    #endregion


    public UTWedge Clone()
    {
      // Copies through Copy, so the clone gets exactly the fields Copy transfers.
      UTWedge NewRW = new UTWedge();
      NewRW.Copy(this);
      return NewRW;
    }


    public void Copy(UTWedge Source)
    {
      // Copies the base state first, then the dimensions and Velocity; ExitPosition, FrontY, Flip
      // and PreviewMode are not copied by this method.
      base.Copy(Source);
      this.FrontHeight = Source.FrontHeight;
      this.BackHeight = Source.BackHeight;
      this.Length = Source.Length;
      this.ExitPoint = Source.ExitPoint;
      this.Angle = Source.Angle;
      this.Width = Source.Width;
      this.Velocity = Source.Velocity;
    }

    public override string BuildVRML()
    {
      // Extrudes the current side outline by Width, so the VRML reflects the wedge's tilt and
      // mirroring at call time.
      esgLayer Layer = new esgLayer();
      Layer.Add(ConstructSideOutline());
      Layer.LabelGraphics("Wedge");
      return VRML.ExtrudeLayer(Layer, this.Width, Mirror);
    }

    // --------------------
    //   Validation rules
    // --------------------
    public bool IsWedgeValid()
    {
      // Returns true unconditionally; the red invalid styling in WedgeOutline comes from IsValid.
      return true;
    }


  }

}
