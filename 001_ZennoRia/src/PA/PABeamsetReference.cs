/*
 * Models a single reference beam fired from one start element at a set refracted angle, and draws
 * it with optional dimensions: surface distance, vee path, beam exit from wedge and from weld, and
 * the weld reflection angle. Every beam is a polyline from the base CalculateBeam, called with a
 * skip count, and each measurement reads fixed indexes of that polyline: points 1 and 3 for
 * surface distance, points 1 to 3 for the vee path drawing, point 1 for the exit dimensions.
 * RenderToLayer drives the drawing: it stores the focus reference line and sets the shared
 * Program.srvBeam.WedgeFace before any beam is calculated, then adds each dimension whose flag is
 * on. BuildXMLNode, ParseXMLNode and Clone each carry the same six fields on top of the base
 * beamset state.
 */
using System;
using System.Drawing;
using System.Xml;
using ESGraphics3;
using ESGraphics3.Lib.utility;
using iccLibrary;

namespace ZennoRia.PA
{
    public class PABeamsetReference:PABeamset
    {
        #region Properties

        /// <summary>
        /// Degrees; AlphaAngle converts it with esgMath.Radians, and every beam in this class is
        /// calculated with it.
        /// </summary>
        public float RefractedAngle = 60.0f;			// initial refracted angle for the beam				
        public bool ShowBeamExitWedgeDim;				// whether to display beam exit on wedge
        public bool ShowBeamExitWeldDim;				// whether to display the beam exit on the weld
        public bool ShowSurfaceDistance;				// whether to display surface distance for this refracted angle 
        public bool ShowVPathDistance;					// whether to display vee path distance
        public bool ShowWeldRefAngle;					// wherther to display the weld reflection and angle

        #endregion

        #region Constructors

        /// <summary>
        /// Sets only the label; no piece or probe is given here, so members that read Piece or
        /// Probe need them set before use.
        /// </summary>
        public PABeamsetReference()
        {
            Label = "Reference";
        }

        public PABeamsetReference(Piece thePiece, PAProbe theProbe)
            : base(thePiece, theProbe)
        {
            Label = "Reference";
            // Aperture and beam count are zeroed; the drawing here traces one beam from
            // StartElement instead.
            ApertureElements = 0;
            NumBeams = 0;
            BeamColorStart = Color.Purple;
        }

        #endregion

        #region Behaviors

        public override Bitmap Glyph
        {
            get { return Properties.Resources.beamReference; }
        }

        /// <summary>
        /// Returns true if all the properties are valid
        /// </summary>
        /// <returns></returns>
        public override bool IsValid()
        {
            // No field is checked, so any configuration reports as valid.
            return true;
        }

        /// <summary>
        /// Returns alpha angle (the refracted angle of the beam when it enters the drawing)
        /// </summary>
        public float AlphaAngle
        {
            get
            {
                // Snell's law solved for the wedge-side angle: sin(alpha) =
                // Vwedge·sin(refracted)/Vpiece. With wedge 2330, piece 3240 and 60°,
                // 2330·0.866/3240 = 0.623, giving about 38.5°. If the ratio goes above 1,
                // Math.Asin returns NaN.
                return esgMath.Degrees((float)Math.Asin(Probe.Wedge.Velocity * (float)Math.Sin(esgMath.Radians(RefractedAngle)) / PieceVelocity));
            }
        }

        /// <summary>
        /// Returns the beam sweep for this beamset when configured as refracted
        /// </summary>
        public float BeamSweep
        {
            get
            {
                // With alpha 38.5° and a 36° wedge, the sweep is 2.5°.
                return AlphaAngle - Probe.Wedge.Angle;
            }
        }

        /// <summary>
        /// Returns the surface distance in mm for the beam
        /// </summary>
        public float SurfaceDistance
        {
            get
            {
                // Two skips give a beam with a return to the surface; CalcSurfaceDistance measures
                // between its points 1 and 3.
                esgPolyline beam = CalculateBeam(StartElement, 2, RefractedAngle, Probe.Wedge.WedgeFace());
                return CalcSurfaceDistance(beam);
            }
        }

        public float VPathDistance
        {
            get
            {
                // Reflective geometries are refreshed before this three-skip trace, a step
                // SurfaceDistance does not take.
                Piece.UpdateReflectiveGeometries();
                esgPolyline beam = CalculateBeam(StartElement, 3, RefractedAngle, Probe.Wedge.WedgeFace());
                return CalcVPathDistance(beam);
            }
        }

        public float WeldRefAngle
        {
            get
            {
                // Traces the beam with the configured skip count, then intersects each of its
                // segments with a scene that holds only the weld geometry.
                esgPolyline FirstBeam = CalculateBeam(StartElement, NumSkips, RefractedAngle, Probe.Wedge.WedgeFace());

                // perform the trace
                esgRayTrace trace = new esgRayTrace();
                // The scene gets only the weld graphics, each flagged reflective, so the
                // intersection search ignores the rest of the piece.
                esgLayer layer = new esgLayer();
                layer.Add(Program.Piece.WeldGeometry, PolylineAddMode.None);
                foreach (esgGraphic g in layer) g.Reflective = true;
                trace._layerScene = layer;

                // walk through the beamset until we reach the weld, calculate the angle there
                foreach (esgLine line in FirstBeam.Lines())
                {
                    esgGraphic refObj;
                    esgPoint reflPt;
                    esgLine reflLn;
                    // The first segment that meets the weld decides the result: a relative angle
                    // of 125° returns 35°. The sign is kept here, unlike the drawn label. With no
                    // hit, 0 is returned.
                    if (trace.LocateClosestIntersectGeometry(line, out refObj, out reflPt, out reflLn))
                        return (float)(line.RelativeAngle(ref reflLn) - 90.0f);
                }
                return 0;

            }
        }

        public string WeldRefPart
        {
            get
            {
                // Mirror selects the right side. An even skip count selects the cap and an odd one
                // the root, so 2 skips without mirror gives Left Cap and 1 gives Left Root.
                if (Probe.Wedge.Mirror)
                {
                    if (NumSkips % 2 == 0)
                        return Program.srvLocal.GetLocalizedString("$1131 Right Cap");
                    return Program.srvLocal.GetLocalizedString("$1132 Right Root");
                }
                if (NumSkips % 2 == 0)
                    return Program.srvLocal.GetLocalizedString("$1129 Left Cap");
                return Program.srvLocal.GetLocalizedString("$1130 Left Root");
            }
        }

        public float SurfaceDistanceIN
        {
            // 25.4 mm per inch; each read repeats the full beam calculation.
            get { return SurfaceDistance / 25.4f; }
        }

        public float VPathDistanceIN
        {
            // Each read reruns VPathDistance, including its geometry refresh and trace.
            get { return VPathDistance / 25.4f; }
        }

        public void RenderElementUsage(esgLayer Layer)
        {
            // Outlines run from y = 0 down to -h.
            int h = 5;	// height of element outline

            // draw outline of all elements
            esgRectangle r;
            esgText t;
            int n = Probe.Transducer.TotalElements;
            // Element i has its left edge at i·pitch, so element 1 starts one pitch from the
            // origin. The start element is drawn afterwards with the same formula so it covers its
            // grey outline.
            for (int i = 1; i <= n; i++)
            {
                r = new esgRectangle(i * Probe.Transducer.ElementPitch, 0, i * Probe.Transducer.ElementPitch + Probe.Transducer.ElementWidth, -h);
                r.Color = Color.DarkGray;
                r.FillStyle = new SolidBrush(Color.Gainsboro);
                Layer.Add(r);
            }

            // draw outline of start element
            float el = StartElement * Probe.Transducer.ElementPitch;
            r = new esgRectangle(el, 0, el + Probe.Transducer.ElementWidth, -h);
            r.Color = Color.DarkGray;
            r.FillStyle = new SolidBrush(Color.LightSlateGray);
            Layer.Add(r);

            // draw element numbers
            t = new esgText(Color.Black, n * Probe.Transducer.ElementPitch + Probe.Transducer.ElementPitch, 0, n.ToString());
            t.Alignment = TextAlignmentEnum.TopRight;
            t.Scale = 0.3f;
            Layer.Add(t);
            t = new esgText(Color.Black, Probe.Transducer.ElementPitch, 0, "1");
            t.Alignment = TextAlignmentEnum.TopLeft;
            t.Scale = 0.3f;
            Layer.Add(t);
        }

        public override void RenderToLayer(esgLayer Layer)
        {
            // Hidden beamsets add nothing; BuildVRML checks the same flag.
            if (!DisplayOnDrawing) return;

            // set the reference point for focus length as 0,0
            _lineFocusReference = Probe.Wedge.ConstructFocusReferenceLine(FocusType, FocusLength);

            // calculate and draw first beam
            Program.srvBeam.WedgeFace = Probe.Wedge.WedgeFace();
            esgPolyline FirstBeam = CalculateBeam(StartElement, NumSkips, RefractedAngle);
            FirstBeam.Color = BeamColorStart;
            FirstBeam.Weight = 2.0f;
            if (FirstBeam != null) Layer.Add(FirstBeam);

            // draw any gate on this beam
            esgPolyline Gate = AddGateMarkerToBeam(Layer);
            if (Gate != null)
            {
                Gate.LineStyle.StartCap = System.Drawing.Drawing2D.LineCap.DiamondAnchor;
                Gate.LineStyle.EndCap = System.Drawing.Drawing2D.LineCap.DiamondAnchor;
            }

            AddFocusDepthMarkerToBeam(Layer, FirstBeam);

            // catches
            if (ShowCatch)
                Program.srvBeam.CatchBeam(FirstBeam, Layer);

            // surface distance
            if (ShowSurfaceDistance)
                AddDimSurfaceDistance(Layer, CalculateBeam(StartElement, 2, RefractedAngle));

            // V path distance
            if (ShowVPathDistance)
                AddDimVPathDistance(Layer, CalculateBeam(StartElement, 2, RefractedAngle));

            // Reference angle
            if (ShowWeldRefAngle)
                RenderWeldRefAngle(Layer, FirstBeam);

            if (ShowBeamExitWedgeDim)
                AddDimBeamExitWedge(Layer, CalculateBeam(StartElement, 0, RefractedAngle));

            if (ShowBeamExitWeldDim)
                AddDimBeamExitWeld(Layer, CalculateBeam(StartElement, 0, RefractedAngle));
        }

        /// <summary>
        /// Adds the weld reflected angle division using passed beamset
        /// </summary>
        private void RenderWeldRefAngle(esgLayer Layer, esgPolyline RefLine)
        {
            // Recalculates the beam with the configured skip count and an explicit wedge face
            // instead of reading RefLine.
            esgPolyline FirstBeam = CalculateBeam(StartElement, NumSkips, RefractedAngle, Probe.Wedge.WedgeFace());

            // perform the trace
            esgRayTrace trace = new esgRayTrace();
            esgLayer layer = new esgLayer();
            layer.Add(Program.Piece.WeldGeometry, PolylineAddMode.None);
            foreach (esgGraphic g in layer) g.Reflective = true;
            trace._layerScene = layer;

            // walk through the beam, drawing the reflected angle when we reach the weld
            foreach (esgLine line in FirstBeam.Lines())
            {
                esgGraphic refObj;
                esgPoint reflPt;
                esgLine reflLn;
                // Only the first segment that meets the weld is drawn; the loop breaks after it.
                if (trace.LocateClosestIntersectGeometry(line, out refObj, out reflPt, out reflLn))
                {
                    // draw angle
                    esgText t = new esgText(Program.Options.DimensionTextColor, reflPt.X, reflPt.Y,
                        Math.Abs(line.RelativeAngle(ref reflLn) - 90.0f).ToString("0.0°"), TextAlignmentEnum.BottomRight);
                    t.Scale = 0.8f;
                    Layer.Add(t);

                    // draw line
                    Common.AddStandardDimension(Layer, FirstBeam.Points[1].X, FirstBeam.Points[1].Y, reflPt.X, FirstBeam.Points[1].Y, 5);
                    break;
                }
            }
        }

        /// <summary>
        /// Draws the surface distance dimension (2 path)
        /// </summary>
        /// <param name="Layer"></param>
        /// <param name="FirstBeam"></param>
        protected void AddDimSurfaceDistance(esgLayer Layer, esgPolyline FirstBeam)
        {
            // Fewer than four points means the beam did not produce a return to the surface, so
            // no dimension is drawn.
            if (FirstBeam.Points.Count < 4) return;
            // On a pipe with the probe pinned on the OD, an arc about IDODCenter spans points 1 to
            // 3, with its handle at -6 and its text below. The ID case flips both. Mirrored probes
            // draw counter-clockwise.
            if ((Piece.PieceMode == PieceTypeEnum.IDOD) && (Probe.PinMode == ProbePinModes.PinOD))
            {
                esgArcDimension ad = new esgArcDimension(new Pen(Program.Options.DimensionLineColor), Piece.IDODCenter, FirstBeam.Points[1], FirstBeam.Points[3]);
                if (Probe.Mirrored) ad.Direction = ArcDirections.CCW;
                ad.HandleHeight = -6;
                ad.Alignment = TextAlignmentEnum.BottomCenter;
                Layer.Add(ad);
            }
            else if ((Piece.PieceMode == PieceTypeEnum.IDOD) && (Probe.PinMode == ProbePinModes.PinID))
            {
                esgArcDimension ad = new esgArcDimension(new Pen(Program.Options.DimensionLineColor), Piece.IDODCenter, FirstBeam.Points[1], FirstBeam.Points[3]);
                if (Probe.Mirrored) ad.Direction = ArcDirections.CCW;
                ad.HandleHeight = 6;
                ad.Alignment = TextAlignmentEnum.TopCenter;
                Layer.Add(ad);
            }
            else
            {
                // A flat piece gets a straight dimension whose text is the chord length from
                // CalcSurfaceDistance.
                esgLine ln = new esgLine(FirstBeam.Points[1], FirstBeam.Points[3]);
                Layer.AddDimenstion(
                    "Surface Distance = " + Common.FormatMeasurement(CalcSurfaceDistance(FirstBeam)),
                    ln.Start, ln.End, 6, 3, TextAlignmentEnum.TopCenter,
                    Program.Options.DimensionTextColor, Program.Options.DimensionLineColor);
            }
        }

        /// <summary>
        /// Draws the vee path dimension (3 path)
        /// </summary>
        /// <param name="Layer"></param>
        /// <param name="FirstBeam"></param>
        protected void AddDimVPathDistance(esgLayer Layer, esgPolyline FirstBeam)
        {
            // draw the line
            esgPolyline dim = new esgPolyline(FirstBeam.Points[1]);
            dim.AddPoint(FirstBeam.Points[1].X, FirstBeam.Points[1].Y - 5);
            dim.AddPoint(FirstBeam.Points[2].X, FirstBeam.Points[2].Y - 5);
            dim.AddPoint(FirstBeam.Points[3].X, FirstBeam.Points[3].Y - 5);
            dim.AddPoint(FirstBeam.Points[3].X, FirstBeam.Points[3].Y);
            dim.Color = Program.Options.DimensionLineColor;
            dim.Weight = 1.0f;
            Layer.Add(dim);

            // draw the dimension text below the line
            string s = "Vpath Distance = " + Common.FormatMeasurement(CalcVPathDistance(FirstBeam));
            // The text is centred under point 2 at the bracket's height.
            Layer.Add(new esgText(Program.Options.DimensionTextColor, FirstBeam.Points[2].X, FirstBeam.Points[2].Y - 5, s, TextAlignmentEnum.BottomCenter, 0.0f, 0.8f));
        }

        /// <summary>
        /// Draws the beam exit distance dimension for a lonitudinal wave
        /// </summary>
        /// <param name="Layer"></param>
        /// <param name="FirstBeam"></param>
        protected void AddDimBeamExitWedge(esgLayer Layer, esgPolyline FirstBeam)
        {
            esgPoint center = Piece.IDODCenter;
            esgPoint frontTop = FirstBeam.Points[1];   // top of 2nd segment of the beam
            // The wedge front X taken at the height of beam point 1.
            esgPoint frontBottom = new esgPoint(Probe.Wedge.FrontPosition, frontTop.Y);

            if ((Piece.PieceMode == PieceTypeEnum.IDOD) && (Probe.PinMode == ProbePinModes.PinOD))
            {
                // draw the arc
                esgArcDimension ad = new esgArcDimension(new Pen(Program.Options.DimensionLineColor), center, frontTop, Probe.Wedge.PointFrontBottom);
                if (Probe.Mirrored) ad.Direction = ArcDirections.CCW;
                ad.HandleHeight = 6;
                ad.Alignment = TextAlignmentEnum.TopCenter;
                Layer.Add(ad);
            }
            else if ((Piece.PieceMode == PieceTypeEnum.IDOD) && (Probe.PinMode == ProbePinModes.PinID))
            {
                // draw the arc
                esgArcDimension ad = new esgArcDimension(new Pen(Program.Options.DimensionLineColor), Piece.IDODCenter, FirstBeam.Points[1], Probe.Wedge.PointFrontBottom);
                if (Probe.Mirrored) ad.Direction = ArcDirections.CCW;
                ad.HandleHeight = -6;
                ad.Alignment = TextAlignmentEnum.BottomCenter;
                Layer.Add(ad);
            }
            else
            {
                // Negative on purpose: front 20 and beam at 12 display as -8.
                double length = -Math.Abs(frontTop.X - frontBottom.X);

                // draw the line
                Layer.Add(new esgLine(Program.Options.DimensionLineColor, 1, frontTop, new esgPoint(frontTop.X, 9)));
                frontTop.Y += 6;
                frontBottom.Y += 6;
                esgLine l = new esgLine(frontTop, frontBottom);
                l.LineStyle = new Pen(Program.Options.DimensionLineColor, 1);
                l.LineStyle.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                l.LineStyle.StartCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                Layer.Add(l);

                // draw the dimension text below the line
                frontTop = l.Center;
                esgText t = new esgText(Program.Options.DimensionTextColor, frontTop.X, frontTop.Y, Common.FormatMeasurement(length), TextAlignmentEnum.BottomCenter);
                t.Scale = 0.8f;
                Layer.Add(t);
            }
        }

        /// <summary>
        /// Draws the beam exit distance dimension for a lonitudinal wave
        /// </summary>
        /// <param name="Layer"></param>
        /// <param name="FirstBeam"></param>
        protected void AddDimBeamExitWeld(esgLayer Layer, esgPolyline FirstBeam)
        {
            esgPoint wPos = FirstBeam.Points[1];    // weld position determined on first segment of the beam
            // The weld datum lies on y = 0 at the piece's index offset.
            esgPoint weldDatum = new esgPoint(Program.Piece.IndexOffset, 0);
            esgPoint center = Piece.IDODCenter;

            if ((Piece.PieceMode == PieceTypeEnum.IDOD) && (Probe.PinMode == ProbePinModes.PinOD))
            {
                // For the OD, the arc runs from beam point 1 to the point at the OD radius and 90°
                // from the center. The ID branch uses the ID radius with the handle and text
                // flipped.
                float r = Program.Piece.OD / 2.0f;
                esgArcDimension ad = new esgArcDimension(new Pen(Program.Options.DimensionLineColor), center, FirstBeam.Points[1], center.Project(r, 90));
                if (Probe.Mirrored) ad.Direction = ArcDirections.CCW;
                ad.HandleHeight = -6;
                ad.Alignment = TextAlignmentEnum.BottomCenter;
                Layer.Add(ad);
            }
            else if ((Piece.PieceMode == PieceTypeEnum.IDOD) && (Probe.PinMode == ProbePinModes.PinID))
            {
                float r = Program.Piece.ID / 2.0f;
                esgArcDimension ad = new esgArcDimension(new Pen(Program.Options.DimensionLineColor), Piece.IDODCenter, FirstBeam.Points[1], center.Project(r, 90d));
                if (Probe.Mirrored) ad.Direction = ArcDirections.CCW;
                ad.HandleHeight = 6;
                ad.Alignment = TextAlignmentEnum.TopCenter;
                Layer.Add(ad);
            }
            else
            {
                // A flat piece gets a plain dimension from beam point 1 to the weld datum, offset
                // 10.
                Common.AddStandardDimension(Layer, wPos, weldDatum, 10);
            }
        }

        /// <summary>
        /// Returns the surface distance for this beamset configuration
        /// </summary>
        /// <param name="FirstBeam"></param>
        /// <returns></returns>
        protected float CalcSurfaceDistance(esgPolyline FirstBeam)
        {
            // Straight chord length between points 1 and 3, even on a curved piece.
            esgLine l = new esgLine(FirstBeam.Points[1], FirstBeam.Points[3]);
            return (float)l.Length;
        }

        /// <summary>
        /// Returns the Vpath Distance for this beamset configuration
        /// </summary>
        /// <param name="FirstBeam"></param>
        /// <returns></returns>
        protected float CalcVPathDistance(esgPolyline FirstBeam)
        {
            try
            {
                int seg = 1;

                // Adds the segments Segment indexes as 1 and 2, for example 40 + 40 = 80. Fewer
                // than two segments, or any exception, returns 0.
                if (FirstBeam.NumSegments < 2) return 0;
                return (float)(FirstBeam.Segment(seg).Length + FirstBeam.Segment(seg + 1).Length);
            }
            catch (Exception)
            {
                return 0;
            }
        }
        #endregion

        public override XmlElement BuildXMLNode(XmlDocument doc)
        {
            XmlElement node = BuildXMLBaseNode(doc);

            // This tag must match the one ParseXMLNode checks before it reads anything.
            iccXML.AddAttribute(node, "BeamsetType", "utBeamsetReference");
            iccXML.AddAttribute(node, "RefractedAngle", RefractedAngle);
            iccXML.AddAttribute(node, "ShowWeldRefAngle", ShowWeldRefAngle);
            iccXML.AddAttribute(node, "ShowSurfaceDistance", ShowSurfaceDistance);
            iccXML.AddAttribute(node, "ShowVPathDistance", ShowVPathDistance);
            iccXML.AddAttribute(node, "ShowBeamExitWedgeDim", ShowBeamExitWedgeDim);
            iccXML.AddAttribute(node, "ShowBeamExitWeldDim", ShowBeamExitWeldDim);

            return node;
        }

        public override void ParseXMLNode(XmlElement node)
        {
            // A node of another beamset type leaves every field, base state included, untouched.
            if (string.Compare(iccXML.GetAttribute(node, "BeamsetType"), "utBeamsetReference") != 0) return;

            ParseXMLBaseNode(node);
            RefractedAngle = iccXML.GetAttributeFloat(node, "RefractedAngle");
            // The four display flags below fall back to false when missing. RefractedAngle and
            // ShowWeldRefAngle use the overloads without a default.
            ShowWeldRefAngle = iccXML.GetAttributeBool(node, "ShowWeldRefAngle");
            ShowSurfaceDistance = iccXML.GetAttributeBool(node, "ShowSurfaceDistance", false);
            ShowVPathDistance = iccXML.GetAttributeBool(node, "ShowVPathDistance", false);
            ShowBeamExitWedgeDim = iccXML.GetAttributeBool(node, "ShowBeamExitWedgeDim", false);
            ShowBeamExitWeldDim = iccXML.GetAttributeBool(node, "ShowBeamExitWeldDim", false);
        }

        public override PABeamset Clone()
        {
            // The copy shares this piece and probe. Copy brings the base state, then the six
            // fields of this class follow.
            PABeamsetReference bsp = new PABeamsetReference(Piece, Probe);
            bsp.Copy(this);
            bsp.RefractedAngle = RefractedAngle;
            bsp.ShowWeldRefAngle = ShowWeldRefAngle;
            bsp.ShowSurfaceDistance = ShowSurfaceDistance;
            bsp.ShowVPathDistance = ShowVPathDistance;
            bsp.ShowBeamExitWedgeDim = ShowBeamExitWedgeDim;
            bsp.ShowBeamExitWeldDim = ShowBeamExitWeldDim;
            return bsp;
        }

        public override string BuildVRML()
        {
            // Renders into a fresh layer and extrudes it; a hidden beamset yields an empty string.
            if (!DisplayOnDrawing) return "";
            esgLayer Layer = new esgLayer();
            RenderToLayer(Layer);
            return VRML.ExtrudeLayer(Layer, 1, false);
        }
    }
}
