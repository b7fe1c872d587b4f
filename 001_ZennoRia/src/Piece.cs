/*
 * Models one welded test piece, either a flat plate or a cylindrical wall with inner and outer
 * diameters, as a weld bevel polygon plus top and bottom cap shapes. It draws that piece into
 * esgLayer objects for side, top and preview views, for reflection geometry and for VRML
 * extrusion. Everything shares one frame: the top surface lies on y = 0 and the bottom on y =
 * -Thickness, and in wall mode the circle centre sits at (0, -OD/2), so the outer surface touches
 * the origin. The three geometry fields are the shared state: NewPiece builds them, ScaleWeld and
 * AutoSizeCapWidth refit them after Thickness or mode changes, and most render and dimension
 * methods read them. Settings and geometry round-trip through a "Piece" XML element, and an
 * attribute-only layout without geometry children is rebuilt into the bevel polygon on load.
 */
using System;
using System.Collections.Generic;
using ESGraphics3;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using iccLibrary;

namespace ZennoRia
{
    /// <summary>
    /// The fields are public and read directly by the render, scale and XML code. Assigning
    /// Thickness, PieceMode or ID does not refit the weld by itself, so ScaleWeld or
    /// AutoSizeCapWidth has to be called afterwards.
    /// </summary>
    public class Piece : btBase, IVRML
    {
        /// <summary>
        /// X position of the orange index marker and its dimension; a value of exactly zero makes
        /// both methods return without drawing.
        /// </summary>
        public float IndexOffset;
        /// <summary>
        /// Selects the Plate or IDOD branch in nearly every method. It has no initializer, so a new
        /// Piece holds the enum's default value until it is set or loaded from XML.
        /// </summary>
        public PieceTypeEnum PieceMode;
        /// <summary>
        /// Half-extent used by the VRML plate outline and the reflection masks.
        /// RenderSideView(Layer) and RenderTopView use it instead of Length when it is larger.
        /// </summary>
        public float PieceWidth;
        /// <summary>
        /// When true, ReflectiveGeometriesPlate replaces the cap shapes with polylines that run
        /// from the cap ends out to the plate ends.
        /// </summary>
        public bool ReflectCap;
        public bool ShowIndexOffset;
        public bool ShowOffsetDimension;
        public bool ShowWeldAngles;
        /// <summary>
        /// After AutoSizeCapWidth runs, this cap's Start is on the right and its End on the left,
        /// the reverse of the top cap. The dimension, side-view and reflection code relies on that
        /// order.
        /// </summary>
        public esgWeldCap WeldBottomCapGeometry;
        /// <summary>
        /// Bevel polygon whose points run from the top-left corner down the left face, across the
        /// root and up the right face to the top-right corner, as WeldV and the attribute load
        /// build it.
        /// </summary>
        public esgWeldBevel WeldGeometry;

        public esgWeldCap WeldTopCapGeometry;

        #region " Flat Bar Settings "

        /// <summary>
        /// Wall or plate thickness. The bottom surface is drawn at y = -Thickness, and OD is
        /// derived from it.
        /// </summary>
        public float Thickness = 20;
        public bool AutosizeCap = true;
        /// <summary>
        /// A percentage of the weld cap width, not a length; HAZWidth turns it into a distance.
        /// </summary>
        public float HAZ = 25f;

        #endregion

        #region " IDxOD Settings "

        /// <summary>
        /// Inner diameter. OD adds two wall thicknesses, so the defaults give 250 + 2 × 20 = 290.
        /// </summary>
        public float ID = 250;
        /// <summary>
        /// In plate mode this is the half-extent of the plate in the side and reflection geometry,
        /// unless PieceWidth is larger.
        /// </summary>
        public float Length = 100;
        public bool ShowCapDimensions = true;
        public bool ShowCapTop = true;
        public bool ShowCapBottom = true;
        public bool ShowPieceThickness = true;
        /// <summary>
        /// Arc of the wall shown, in degrees. A value of 360 or more draws full circles; anything
        /// less draws arcs built by BuildWall.
        /// </summary>
        public float Sweep = 100f;
        public string MaterialName = "Steel 1020";

        #endregion

        #region " Material Settings "

        public float VelocityLong = 5.89f;
        /// <summary>
        /// Only stored, loaded and saved here; other code reads it to pick between the two
        /// velocities.
        /// </summary>
        public PieceVelocityMode VelocityMode = PieceVelocityMode.Shear;
        public float VelocityShear = 3.24f;
        /// <summary>
        /// Depth of the piece across the side view. It is the Y extent of the top view and the
        /// extrusion depth in BuildVRML.
        /// </summary>
        public float Width = 100f;

        #endregion

        #region " Constructors "

        /// <summary>
        /// NewPiece assigns all three geometry fields, so they are set from construction onward.
        /// </summary>
        public Piece()
        {
            NewPiece();
        }

        #endregion

        #region " Calculated Properties "

        /// <summary>
        /// Scales the cap width by the HAZ percentage: a 20-unit cap with HAZ 25 gives 20 × 25 /
        /// 100 = 5.
        /// </summary>
        public float HAZWidth
        {
            get { return (float) (WeldGeometry.CapWidth*(HAZ/100f)); }
        }

        /// <summary>
        /// These bevel measurements all read WeldGeometry, so they reflect whatever the last scale,
        /// snap or load left in the polygon.
        /// </summary>
        public float LeftCapWidth
        {
            get { return WeldGeometry.LeftCapWidth; }
        }

        public float LeftCapHeight
        {
            get { return WeldGeometry.LeftCapHeight; }
        }

        public float LeftRootWidth
        {
            get { return WeldGeometry.LeftRootWidth; }
        }

        public float LeftRootHeight
        {
            get { return WeldGeometry.LeftRootHeight; }
        }

        public float RightCapWidth
        {
            get { return WeldGeometry.RightCapWidth; }
        }

        public float RightCapHeight
        {
            get { return WeldGeometry.RightCapHeight; }
        }

        public float RightRootWidth
        {
            get { return WeldGeometry.RightRootWidth; }
        }

        public float RightRootHeight
        {
            get { return WeldGeometry.RightRootHeight; }
        }

        public float LeftCapAngle
        {
            get { return WeldGeometry.LeftCapAngle; }
        }

        public float LeftRootAngle
        {
            get { return WeldGeometry.LeftRootAngle; }
        }

        public float RightCapAngle
        {
            get { return WeldGeometry.RightCapAngle; }
        }

        public float RightRootAngle
        {
            get { return WeldGeometry.RightRootAngle; }
        }

        public float NeckWidth
        {
            get { return WeldGeometry.NeckWidth; }
        }

        #endregion

        #region " Conversions "

        /// <summary>
        /// Outer diameter: ID plus twice the wall. ID 250 and Thickness 20 give 290.
        /// </summary>
        public float OD
        {
            get { return (float) (ID + Thickness*2); }
        }

        /// <summary>
        /// The *IN properties divide by 25.4, the number of millimetres per inch, so a stored 25.4
        /// reads back as 1.0.
        /// </summary>
        public float VelocityLongIN
        {
            get { return VelocityLong/25.4f; }
        }

        public float VelocityShearIN
        {
            get { return VelocityShear/25.4f; }
        }

        public float NeckWidthIN
        {
            get { return WeldGeometry.NeckWidth/25.4f; }
        }

        /// <summary>
        /// Built on the derived HAZWidth, so this is a real width: 5 units becomes about 0.197.
        /// </summary>
        public float HAZWidthIN
        {
            get { return HAZWidth/25.4f; }
        }

        public float LeftCapWidthIN
        {
            get { return WeldGeometry.LeftCapWidth/25.4f; }
        }

        public float LeftCapHeightIN
        {
            get { return WeldGeometry.LeftCapHeight/25.4f; }
        }

        public float LeftRootWidthIN
        {
            get { return WeldGeometry.LeftRootWidth/25.4f; }
        }

        public float LeftRootHeightIN
        {
            get { return WeldGeometry.LeftRootHeight/25.4f; }
        }

        public float RightCapWidthIN
        {
            get { return WeldGeometry.RightCapWidth/25.4f; }
        }

        public float RightCapHeightIN
        {
            get { return WeldGeometry.RightCapHeight/25.4f; }
        }

        public float RightRootWidthIN
        {
            get { return WeldGeometry.RightRootWidth/25.4f; }
        }

        public float RightRootHeightIN
        {
            get { return WeldGeometry.RightRootHeight/25.4f; }
        }

        public float ThicknessIN
        {
            get { return Thickness/25.4f; }
        }

        public float ODIN
        {
            get { return OD/25.4f; }
        }

        public float IDIN
        {
            get { return ID/25.4f; }
        }

        public float IndexOffsetIN
        {
            get { return IndexOffset/25.4f; }
        }

        public float HAZIN
        {
            get { return HAZ/25.4f; }
        }

        public float PieceWidthIN
        {
            get { return PieceWidth/25.4f; }
        }

        public float WidthIN
        {
            get { return Width/25.4f; }
        }

        public float LengthIN
        {
            get { return Length/25.4f; }
        }

        #endregion

        #region " Rendering "

        /// <summary>
        /// Plan view. It draws the outline, a weld band between the X positions of the bevel's top
        /// corners, and a dashed centre line at x = 0, each spanning y = 0 to y = Width.
        /// </summary>
        public void RenderTopView(esgLayer Layer)
        {
            if (PieceMode == PieceTypeEnum.Plate)
            {
                var theWidth = Length;
                // Takes the larger of Length and PieceWidth as the half-width. Length 100 and
                // PieceWidth 150 give a rectangle from -150 to 150.
                if (PieceWidth > theWidth) theWidth = PieceWidth;
                var thePlate = new esgRectangle(-theWidth, Width, theWidth, 0f);
                thePlate.LineStyle = new Pen(Color.Black);

                Layer.Add(thePlate);

                var theWeld = new esgRectangle(WeldGeometry.TopLeftPoint.X, Width, WeldGeometry.TopRightPoint.X, 0f);
                theWeld.FillStyle = WeldGeometry.FillStyle;
                Layer.Add(theWeld);

                var theCL = new esgLine(0, Width, 0, 0);
                var theCLPen = new Pen(Color.Gray);
                theCLPen.DashStyle = DashStyle.Dash;
                theCLPen.Width = 3;
                theCL.LineStyle = theCLPen;
                Layer.Add(theCL);

                // Dimension along the rectangle's left edge, covering its full Y extent, at offset
                // -3.
                if (ShowPieceThickness)
                    Common.AddStandardDimension(Layer, thePlate.Start.X, thePlate.Start.Y, thePlate.Start.X,
                                                thePlate.End.Y, -3);
            }
            else if (PieceMode == PieceTypeEnum.IDOD)
            {
                // In wall mode the outline spans the whole outer diameter, from -OD/2 to OD/2.
                float theRadius = OD/2;
                esgRectangle thePlate;
                thePlate = new esgRectangle(-theRadius, Width, theRadius, 0f);
                thePlate.LineStyle = new Pen(Color.Black);
                Layer.Add(thePlate);
                esgRectangle theWeld;
                theWeld = new esgRectangle(WeldGeometry.TopLeftPoint.X, Width, WeldGeometry.TopRightPoint.X, 0f);
                theWeld.FillStyle = WeldGeometry.FillStyle;
                Layer.Add(theWeld);

                var theCL = new esgLine(0, Width, 0, 0);
                var theCLPen = new Pen(Color.Gray);
                theCLPen.DashStyle = DashStyle.Dash;
                theCLPen.Width = 3;
                theCL.LineStyle = theCLPen;
                Layer.Add(theCL);
            }
        }

        /// <summary>
        /// The centre lies half an OD below the origin, so the top of the outer surface falls on y
        /// = 0, the same top surface the plate uses.
        /// </summary>
        public esgPoint IDODCenter
        {
            get
            {
                float theRadius = OD/2;
                return new esgPoint(0, -theRadius);
            }
        }

        /// <summary>
        /// The bounding lines are always drawn. The four dimension groups are added only when
        /// ShowDimensions is set and the mode is Plate or IDOD.
        /// </summary>
        public void RenderPreview(esgLayer Layer, float Length, bool ShowDimensions)
        {
            RenderWeldBoundingLines(Layer);
            if (PieceMode == PieceTypeEnum.Plate || PieceMode == PieceTypeEnum.IDOD)
            {
                if (ShowDimensions)
                {
                    AddCapDimensionsToLayer(Layer);
                    AddGapDimensionsToLayer(Layer);
                    AddWeldOpeningDimenstionsToLayer(Layer);
                    AddWeldAnglesToLayer(Layer);
                }
            }
        }

        /// <summary>
        /// RenderWeldProfile adds its cap, angle and gap dimensions on its own.
        /// </summary>
        public void RenderWeld(esgLayer Layer, bool ShowDimensions)
        {
            RenderWeldProfile(Layer);
        }

        /// <summary>
        ///     Renders an OD HS with an ID hole through it
        /// </summary>
        /// <param name="Layer"> Layer</param>
        public void RenderIDOD(esgLayer Layer)
        {
            // Both circles share the centre (0, -OD/2), so the inner top sits at -OD/2 + ID/2 =
            // -Thickness. For example, -145 + 125 = -20 with the defaults.
            float theRadius = OD/2;
            var theCenter = new esgPoint(0, -theRadius);
            esgGraphic od, id;
            if (Sweep >= 360)
            {
                od = new esgEllipse(theCenter, ((float) OD)/2);
                id = new esgEllipse(theCenter, ((float) ID)/2);

                od.LineStyle = new Pen(Color.Black, 2);
                id.LineStyle = od.LineStyle;
                od.Reflective = true;
                id.Reflective = true;
                od._Name = "OD";
                id._Name = "ID";

                Layer.Add(od);
                Layer.Add(id);
            }
            else
            {
                esgArc3pt theOD, theID;
                // For a partial sweep each wall is an arc from BuildWall, and two extra lines
                // close the cut faces.
                theOD = BuildWall(theCenter, OD, Sweep);
                theID = BuildWall(theCenter, ID, Sweep);
                theOD.LineStyle = new Pen(Color.Black, 2);
                theID.LineStyle = theOD.LineStyle;
                theOD.Reflective = true;
                theID.Reflective = true;
                theOD._Name = "OD";
                theID._Name = "ID";

                // These lines join the OD and ID arc ends at each side to form the cut faces. They
                // are reflective and marked AbsorbRay.
                var theS = new esgLine(theOD.Start, theID.Start);
                var theE = new esgLine(theOD.End, theID.End);

                theS.LineStyle = new Pen(Color.LightGray, 1);
                theE.LineStyle = theS.LineStyle;
                theS.AbsorbRay = true;
                theE.AbsorbRay = true;
                theS.Reflective = true;
                theE.Reflective = true;

                Layer.Add(theOD);
                Layer.Add(theID);
                Layer.Add(theS);
                Layer.Add(theE);
            }
        }

        /// <summary>
        /// Builds a new graphic on every read, matching the OD that RenderIDOD draws. Each caller
        /// gets its own object.
        /// </summary>
        public esgGraphic ODGeometry
        {
            get
            {
                float theRadius = OD/2;
                var theCenter = new esgPoint(0, -theRadius);
                esgGraphic result;
                if (Sweep >= 360)
                {
                    result = new esgEllipse(theCenter, theRadius);
                }
                else
                {
                    result = BuildWall(theCenter, OD, Sweep);
                }

                result.Reflective = true;
                result._Name = "OD";
                return result;
            }
        }

        /// <summary>
        /// Same as ODGeometry for the inner wall. The circle is still centred at -OD/2, not -ID/2,
        /// which keeps both walls concentric.
        /// </summary>
        public esgGraphic IDGeometry
        {
            get
            {
                float theRadius = OD/2;
                var theCenter = new esgPoint(0, -theRadius);
                esgGraphic result;
                if (Sweep >= 360)
                {
                    result = new esgEllipse(theCenter, ((float) ID)/2);
                }
                else
                {
                    result = BuildWall(theCenter, ID, Sweep);
                }

                result.Reflective = true;
                result._Name = "ID";
                return result;
            }
        }

        /// <summary>
        /// Returns an arc symmetric about the 90° direction from Center. Its endpoints are
        /// projected at 90 ± Sweep/2 on the radius of the given diameter.
        /// </summary>
        private esgArc3pt BuildWall(esgPoint Center, float Diameter, float Sweep)
        {
            float theRadius = Diameter/2;
            // Sweep is a by-value parameter, so halving it here leaves the Sweep field unchanged.
            Sweep /= 2;
            esgPoint ptLeftEnd;
            esgPoint ptRightEnd;
            ptLeftEnd = Center.Project(theRadius, 90 + Sweep);
            ptRightEnd = Center.Project(theRadius, 90 - Sweep);
            var Base = new esgLine(ptLeftEnd, ptRightEnd);
            // r − √(4r² − c²)/2 is the arc's sagitta, its height above the chord. For r 145 and
            // sweep 100, the chord is about 222.1 and the height is r·(1 − cos 50°) ≈ 51.8.
            var theMidRadius = (float) (theRadius - 1/2.0*Math.Sqrt(4*Math.Pow(theRadius, 2) - Math.Pow(Base.Length, 2)));
            // Above 180° of total sweep the arc is the major one, so its height is the diameter
            // minus the minor height. Sweep 240 with r 145 gives 290 − 72.5 = 217.5.
            if (Sweep > 90) theMidRadius = Diameter - theMidRadius;
            // The computed height goes to esgArc3pt as the third argument, alongside the two
            // endpoints.
            var result = new esgArc3pt(ptLeftEnd, ptRightEnd, theMidRadius);
            return result;
        }

        /// <summary>
        /// Alternative builder that defines the arc by centre, radius and the angles 90 ± Sweep/2,
        /// drawn clockwise.
        /// </summary>
        private esgArcCenter BuildWallCenter(esgPoint Center, double Diameter, float Sweep)
        {
            Sweep /= 2;
            var result = new esgArcCenter(Center, Diameter/2, 90 + Sweep, 90 - Sweep, ArcDirections.Clockwise);
            return result;
        }

        public void RenderSideView(esgLayer Layer)
        {
            var theWidth = Length;
            if (PieceWidth > theWidth) theWidth = PieceWidth;

            RenderSideView(Layer, theWidth);
        }

        /// <summary>
        /// A dashed guide at y = 0 from x -20 to 20, plus a copy offset by Thickness, marks the two
        /// surfaces around the weld.
        /// </summary>
        public void RenderWeldBoundingLines(esgLayer Layer)
        {
            var theLeft = new esgLine(Color.Gray, 2, -20, 0, 20, 0);
            theLeft.LineDashStyle = DashStyle.Dash;
            var theRight = theLeft.ParallelLine(Thickness);
            theRight.LineDashStyle = theLeft.LineDashStyle;

            Layer.Add(theLeft, theRight);
        }

        /// <summary>
        /// Close-up of the weld: guides, HAZ band, a bevel copy, caps per the Show flags, the
        /// optional index marker, and then the dimensions regardless of ShowDimensions.
        /// </summary>
        public void RenderWeldProfile(esgLayer Layer)
        {
            RenderWeldBoundingLines(Layer);
            RenderHAZToLayer(Layer);

            // Adds the copy returned by CloneGeometry rather than the stored bevel itself.
            Layer.Add(WeldGeometry.CloneGeometry());
            esgGraphic gCap;

            if (ShowCapTop)
            {
                gCap = WeldTopCapGeometry.Clone();
                gCap.Selected = false;
                Layer.Add(gCap);
            }
            if (ShowCapBottom)
            {
                gCap = WeldBottomCapGeometry.Clone();
                gCap.Selected = false;
                Layer.Add(gCap);
            }

            if (ShowIndexOffset)
            {
                AddIndexOffsetToLayer(Layer);
                AddIdexOffsetDimesionsToLayer(Layer);
            }

            AddCapDimensionsToLayer(Layer);
            AddWeldAnglesToLayer(Layer);
            AddWeldAnglesToLayer(Layer);
            AddGapDimensionsToLayer(Layer);
        }

        public void RenderSideView(esgLayer Layer, float theWidth)
        {
            if (PieceMode == PieceTypeEnum.IDOD)
            {
                // The wall is drawn into its own layer and appended last, after the profiles and
                // caps are already in Layer.
                var theWallLayer = new esgLayer();
                RenderIDOD(theWallLayer);

                // This clone receives the bevel's fill and line styles but is not added to the
                // layer.
                var theWeld = (esgPolygon) WeldGeometry.CloneGeometry();
                theWeld.FillStyle = WeldGeometry.FillStyle;
                theWeld.LineStyle = WeldGeometry.LineStyle;
                var theWeldLeft = WeldGeometry.ProfileLeft();
                var theWeldRight = WeldGeometry.ProfileRight();

                // Snaps the left and right profile polylines onto the curved walls before the caps
                // are attached to their ends.
                WeldGeometry.SnapProfileGeometry(this, theWeldLeft);
                WeldGeometry.SnapProfileGeometry(this, theWeldRight);

                //top
                if (ShowCapTop)
                {
                    // The top cap spans the two profiles' first points. The bottom cap below spans
                    // their last points, with Start on the right profile, as AutoSizeCapWidth also
                    // leaves it.
                    esgGraphic gCap;
                    gCap = WeldTopCapGeometry.Clone();
                    gCap.Selected = false;
                    ((esgWeldCap) gCap).Start = theWeldLeft.Start;
                    ((esgWeldCap) gCap).End = theWeldRight.Start;
                    Layer.Add(gCap);
                }
                //bottom
                if (ShowCapBottom)
                {
                    esgGraphic gCap;
                    gCap = WeldBottomCapGeometry.Clone();
                    gCap.Selected = false;
                    ((esgWeldCap) gCap).End = theWeldLeft.LastPoint;
                    ((esgWeldCap) gCap).Start = theWeldRight.LastPoint;
                    Layer.Add(gCap);
                }

                Layer.Add(theWeldLeft);
                Layer.Add(theWeldRight);

                Layer.Append(theWallLayer);
            }
            else
            {
                // Plate branch: draws the HAZ band first, then the surface lines, the dashed end
                // edges at ±theWidth, the bevel copy and the caps.
                RenderHAZToLayer(Layer);
                // The top surface runs from the left end to the top cap's Start X and resumes at
                // its End X, leaving the cap region open.
                var theTopEdge = new esgLine(Color.Black, 3, -theWidth, 0, WeldTopCapGeometry.Start.X, 0);
                theTopEdge.Reflective = true;
                Layer.Add(theTopEdge);
                theTopEdge = new esgLine(Color.SlateGray, 3, -theWidth, -Thickness, WeldTopCapGeometry.End.X, -Thickness);
                theTopEdge.Reflective = true;
                Layer.Add(theTopEdge);

                theTopEdge = new esgLine(Color.Black, 3, WeldTopCapGeometry.End.X, 0, theWidth, 0);
                theTopEdge.Reflective = true;
                Layer.Add(theTopEdge);
                theTopEdge = new esgLine(Color.SlateGray, 3, WeldTopCapGeometry.Start.X, -Thickness, theWidth, -Thickness);
                theTopEdge.Reflective = true;
                Layer.Add(theTopEdge);

                var RightEdge = new esgLine(-theWidth, 0, -theWidth, -Thickness);
                RightEdge.LineStyle = new Pen(Color.SlateGray);
                RightEdge.LineStyle.DashStyle = DashStyle.Dash;
                RightEdge.Reflective = true;
                Layer.Add(RightEdge);
                var LeftEdge = new esgLine(theWidth, 0, theWidth, -Thickness);
                LeftEdge.LineStyle = RightEdge.LineStyle;
                LeftEdge.Reflective = true;
                Layer.Add(LeftEdge);

                Layer.Add(WeldGeometry.CloneGeometry());

                esgGraphic gCap;

                if (ShowCapTop)
                {
                    gCap = WeldTopCapGeometry.Clone();
                    gCap.Selected = false;
                    Layer.Add(gCap);
                }
                if (ShowCapBottom)
                {
                    gCap = WeldBottomCapGeometry.Clone();
                    gCap.Selected = false;
                    Layer.Add(gCap);
                }

                if (ShowIndexOffset)
                {
                    AddIndexOffsetToLayer(Layer);
                    AddIdexOffsetDimesionsToLayer(Layer);
                }
            }
            // These overlays are added in both modes, after the branch.
            if (ShowPieceThickness)
                AddPieceThicknessToLayer(Layer, theWidth);
            if (ShowCapDimensions) AddCapDimensionsToLayer(Layer);
            if (ShowWeldAngles) AddWeldAnglesToLayer(Layer);
        }

        /// <summary>
        ///     Sets pgm reflections to pcs width
        /// </summary>
        public void UpdateReflectiveGeometries()
        {
            // Replaces the program-wide Program.ReflectiveGeometries with a newly built layer.
            // Call it again after changing the mode, Thickness, Length, the caps or ReflectCap.
            Program.ReflectiveGeometries = ReflectiveGeometry();
        }

        #endregion

        #region Adding Dims and Text

        /// <summary>
        /// Caps spanning 7 units or less get no dimension. The bottom cap is measured End to Start,
        /// left to right, on the opposite side at offset -10.
        /// </summary>
        private void AddCapDimensionsToLayer(esgLayer Layer)
        {
            if (ShowCapTop && WeldTopCapGeometry.Start.Distance(WeldTopCapGeometry.End) > 7)
                Common.AddStandardDimension(Layer, WeldTopCapGeometry.Start, WeldTopCapGeometry.End, 10);
            if (ShowCapBottom && WeldBottomCapGeometry.Start.Distance(WeldBottomCapGeometry.End) > 7)
                Common.AddStandardDimension(Layer, WeldBottomCapGeometry.End, WeldBottomCapGeometry.Start, -10);
        }

        /// <summary>
        /// Dimensions the horizontal gaps between matching points on the left and right bevel
        /// faces, with both handles hidden.
        /// </summary>
        private void AddGapDimensionsToLayer(esgLayer Layer)
        {
            //dims on each edge going in
            var theCount = (WeldGeometry.Points.Count - 5)/2;
            // The count uses integer division. A polygon with fewer than 7 points gives 0 or less,
            // and no dimension is added.
            for (var i = 0; i < theCount; i++)
            {
                // Pairs point 1+i with the point 3+i from the end. With nine points the count is
                // (9 − 5) / 2 = 2, giving the pairs 1↔6 and 2↔5, which are WeldV's mirrored neck
                // points.
                var theDim = Common.AddStandardDimension(Layer, WeldGeometry.Points[1 + i],
                                                         WeldGeometry.Points[WeldGeometry.Points.Count - 3 - i], 0);
                theDim.HideEndHandle = true;
                theDim.HideStartHandle = true;
            }
        }

        /// <summary>
        /// Dimensions the top opening between the top corners and the bottom opening between the
        /// bottom corners. Each is added only when its cap spans more than 4 units.
        /// </summary>
        private void AddWeldOpeningDimenstionsToLayer(esgLayer Layer)
        {
            if (WeldTopCapGeometry.Start.Distance(WeldTopCapGeometry.End) > 4)
                Common.AddStandardDimension(Layer, WeldGeometry.TopLeftPoint, WeldGeometry.TopRightPoint, 5);
            if (WeldBottomCapGeometry.Start.Distance(WeldBottomCapGeometry.End) > 4)
                Common.AddStandardDimension(Layer, WeldGeometry.BottomRightPoint, WeldGeometry.BottomLeftPoint, 5);
        }

        /// <summary>
        /// Labels the four bevel angles at the polygon's corners, and the leader direction is
        /// derived from the angle itself. LeftCapAngle 30 gives a leader at 120 and the label
        /// "30.0°". A pair is skipped when its cap spans 7 units or less.
        /// </summary>
        public void AddWeldAnglesToLayer(esgLayer Layer)
        {
            //top
            if (WeldTopCapGeometry.Start.Distance(WeldTopCapGeometry.End) > 7)
            {
                AddAngleToLayer(Layer, WeldGeometry.TopLeftPoint, LeftCapAngle + 90,
                                LeftCapAngle.ToString("##0.0") + "°", TextAlignmentEnum.MiddleRight);
                AddAngleToLayer(Layer, WeldGeometry.TopRightPoint, 90 - RightCapAngle,
                                RightCapAngle.ToString("##0.0") + "°", TextAlignmentEnum.MiddleLeft);
            }
            //bottom
            if (WeldBottomCapGeometry.Start.Distance(WeldBottomCapGeometry.End) > 7)
            {
                AddAngleToLayer(Layer, WeldGeometry.BottomLeftPoint, 270 - LeftRootAngle,
                                LeftRootAngle.ToString("##0.0") + "°", TextAlignmentEnum.BottomRight);
                AddAngleToLayer(Layer, WeldGeometry.BottomRightPoint, RightRootAngle + 270,
                                RightRootAngle.ToString("##0.0") + "°", TextAlignmentEnum.BottomLeft);
            }
        }

        /// <summary>
        /// Draws a short leader along Angle and places the label at its far end, using the given
        /// alignment, size 0.8 and the dimension colours from Program.Options.
        /// </summary>
        private void AddAngleToLayer(esgLayer Layer, esgPoint StartPoint, float Angle, string Text,
                                     TextAlignmentEnum Alignment)
        {
            // Reassigns the local parameter to a point 1.5 units out. The leader therefore starts
            // clear of the corner and, being 5 long, ends 6.5 from it.
            StartPoint = StartPoint.Project(1.5f, Angle);
            var LeadLine = new esgLine(StartPoint, StartPoint.Project(5, Angle));
            LeadLine.Color = Program.Options.DimensionLineColor;
            Layer.Add(LeadLine);

            var theText = new esgText(Program.Options.DimensionTextColor, LeadLine.End.X, LeadLine.End.Y, Text,
                                      Alignment, 0, 0.8F);
            Layer.Add(theText);
        }

        /// <summary>
        /// Vertical orange line at x = IndexOffset, running from y = 12 down to 10 below the bottom
        /// surface.
        /// </summary>
        public void AddIndexOffsetToLayer(esgLayer Layer)
        {
            if (IndexOffset == 0) return;

            Layer.Add(new esgLine(Color.Orange, 3, new esgPoint(IndexOffset, 12), new esgPoint(IndexOffset, -Thickness - 10)));
        }

        /// <summary>
        /// Horizontal dimension along the bottom surface from the index line back to x = 0, with
        /// text from Common.FormatMeasurement.
        /// </summary>
        public void AddIdexOffsetDimesionsToLayer(esgLayer Layer)
        {
            if (IndexOffset == 0) return;

            Layer.AddDimenstion(Common.FormatMeasurement(IndexOffset), new esgPoint(IndexOffset, -Thickness),
                                new esgPoint(0, -Thickness), 9, 3, TextAlignmentEnum.BottomCenter,
                                Program.Options.DimensionTextColor, Program.Options.DimensionLineColor, 0.8F);
        }

        #endregion

        #region " Overlays "

        /// <summary>
        /// The Length parameter is the side view's half-width and hides the Length field inside
        /// this method.
        /// </summary>
        private void AddPieceThicknessToLayer(esgLayer Layer, float Length)
        {
            if (PieceMode == PieceTypeEnum.Plate)
            {
                // Places the plate dimension just inside the left end, at -Length + HAZ width.
                // Half-width 100, cap 20 and HAZ 25 give x = -95.
                var theHAZWidth = WeldGeometry.CapWidth*(HAZ/100);
                Common.AddStandardDimension(Layer, -Length + theHAZWidth, 0, -Length + theHAZWidth, -Thickness, 0);
            }
            else
            {
                // For a partial sweep the dimension runs across the cut face, from the OD arc
                // start to the ID arc start. For a full circle it runs at x = 0 from 0 to
                // -Thickness, which matches the wall tops drawn by RenderIDOD.
                var theOD = ODGeometry;
                if (theOD is esgArc3pt)
                {
                    var theID = (esgArc3pt) IDGeometry;
                    Common.AddStandardDimension(Layer, ((esgArc3pt) theOD).Start, theID.Start, 0);
                }
                else
                {
                    Common.AddStandardDimension(Layer, 0, 0, 0, -Thickness, 0);
                }
            }
        }

        /// <summary>
        /// Builds the HAZ band by offsetting the bevel outward. Points before HalfPointsCount move
        /// left by the HAZ width, the rest move right, and Y values stay the same.
        /// </summary>
        private void RenderHAZToLayer(esgLayer Layer)
        {
            var theHAZWidth = WeldGeometry.CapWidth*(HAZ/100);
            var theCenter = WeldGeometry.HalfPointsCount;
            var theLeftHAZ = new esgPolygon();
            theLeftHAZ._Name = "HAZ";
            // Stops at Count − 1, so the last bevel point is not copied; ClosePolygon then closes
            // the band.
            for (var i = 0; i < WeldGeometry.Points.Count - 1; i++)
            {
                if (i < theCenter)
                {
                    theLeftHAZ.Points.Add(new esgPoint(WeldGeometry.Points[i].X - theHAZWidth, WeldGeometry.Points[i].Y));
                }
                else
                {
                    theLeftHAZ.Points.Add(new esgPoint(WeldGeometry.Points[i].X + theHAZWidth, WeldGeometry.Points[i].Y));
                }
            }
            theLeftHAZ.ClosePolygon();

            // Alpha 20 keeps the band translucent over whatever is drawn beneath it.
            theLeftHAZ.FillStyle = new SolidBrush(Color.FromArgb(20, Color.BlueViolet));
            theLeftHAZ.Color = Color.White;

            Layer.Add(theLeftHAZ);
        }

        #endregion

        #region " Reflections "

        /// <summary>
        /// Wall mode returns the wall outlines; otherwise it returns the plate surfaces, with
        /// Length as the half-width.
        /// </summary>
        public esgLayer ReflectiveGeometry()
        {
            if (PieceMode == PieceTypeEnum.IDOD) return ReflectiveGeometriesIDOD(Length);

            return ReflectiveGeometriesPlate(Length);
        }

        /// <summary>
        /// The reflecting set for wall mode is exactly what RenderIDOD draws: OD and ID, plus the
        /// cut faces when the sweep is partial.
        /// </summary>
        private esgLayer ReflectiveGeometriesIDOD(float Width)
        {
            var theLayer = new esgLayer();

            RenderIDOD(theLayer);

            return theLayer;
        }

        /// <summary>
        /// Builds reflective plate geometry: a cap-dependent part, then the plate outline from
        /// -Width to Width and from 0 to -Thickness. Lines() splits each polyline into separate
        /// segments before they are added.
        /// </summary>
        private esgLayer ReflectiveGeometriesPlate(float Width)
        {
            var Layer = new esgLayer();

            //bottom weld
            esgPolyline theRef;

            //if no reflection cap, than the reflective cap must be different
            if (ReflectCap)
            {
                //proj angle to edge
                theRef = new esgPolyline(WeldTopCapGeometry.Start);
                // Runs from the top cap's Start out to the left plate end, down, and back in to
                // the bottom cap's End, which sits on the left.
                theRef.Points.Add(new esgPoint(-Width, 0));
                theRef.Points.Add(new esgPoint(-Width, -Thickness));
                theRef.Points.Add(WeldBottomCapGeometry.End);
                theRef.Reflective = true;

                Layer.AddRange(theRef.Lines());

                // Mirror of the left polyline: from the top cap's End to the right end, down, and
                // back to the bottom cap's Start.
                theRef = new esgPolyline(WeldTopCapGeometry.End);
                theRef.Points.Add(new esgPoint(Width, 0));
                theRef.Points.Add(new esgPoint(Width, -Thickness));
                theRef.Points.Add(WeldBottomCapGeometry.Start);
                theRef.Reflective = true;

                Layer.AddRange(theRef.Lines());
            }
            else
            {
                // Adds the cap shape itself when it is shown, and only its LineGeometry otherwise.
                // The bottom cap likewise becomes its polyline or a straight chord.
                if (ShowCapTop)
                {
                    Layer.Add(WeldTopCapGeometry);
                }
                else
                {
                    Layer.Add(WeldTopCapGeometry.LineGeometry);
                }

                if (ShowCapBottom)
                {
                    theRef = WeldBottomCapGeometry.Polyline();
                }
                else
                {
                    theRef = new esgPolyline(WeldBottomCapGeometry.Start, WeldBottomCapGeometry.End);
                }

                theRef.Reflective = true;
                Layer.AddRange(theRef.Lines());
            }

            // The plate outline is added in both branches, after the cap part.
            theRef = new esgPolyline(new esgPoint(-Width, 0));
            theRef.Points.Add(new esgPoint(-Width, -Thickness));
            theRef.Points.Add(new esgPoint(Width, -Thickness));
            theRef.Points.Add(new esgPoint(Width, 0));
            theRef.ClosePolygon();
            theRef.Reflective = true;
            Layer.AddRange(theRef.Lines());

            return Layer;
        }

        /// <summary>
        /// White masks at ±PieceWidth spanning y = 0 to -Thickness, sharing one brush and pen and
        /// marked FitIgnore.
        /// </summary>
        public void RenderReflectionExtensionMask(esgLayer Layer)
        {
            var leftMask = new esgRectangle(-PieceWidth, 0, -PieceWidth, -Thickness);
            leftMask.FillStyle = new SolidBrush(Color.White);
            leftMask.LineStyle = new Pen(Color.White, 2);
            leftMask.FitIgnore = true;
            var rightMask = new esgRectangle(PieceWidth, 0, PieceWidth, -Thickness);
            rightMask.FillStyle = leftMask.FillStyle;
            rightMask.LineStyle = leftMask.LineStyle;
            rightMask.FitIgnore = true;
            Layer.Add(leftMask);
            Layer.Add(rightMask);
        }

        #endregion

        #region " Scaling "

        /// <summary>
        /// Refits the weld to the current Thickness. In plate mode it also pins the bottom cap to
        /// -Thickness but leaves the cap X positions to AutoSizeCapWidth. In wall mode it scales,
        /// snaps to the walls and resizes the caps.
        /// </summary>
        public void ScaleWeld()
        {
            if (PieceMode == PieceTypeEnum.Plate)
            {
                WeldGeometry.ScaleHeight(Thickness);
                WeldBottomCapGeometry.Start.Y = -Thickness;
                WeldBottomCapGeometry.End.Y = WeldBottomCapGeometry.Start.Y;
            }
            if (PieceMode == PieceTypeEnum.IDOD)
            {
                float X = LeftCapAngle;
                X = RightCapAngle;
                X = LeftRootAngle;
                X = RightRootAngle;
                WeldGeometry.ScaleHeight(Thickness);
                WeldGeometry.SnapIDODWalls(this);
                AutoSizeCapWidth();
            }
        }

        /// <summary>
        /// Runs the same steps as the IDOD branch of ScaleWeld, whatever the mode.
        /// </summary>
        public void ScaleWeldIDOD(float OldThickness)
        {
            WeldGeometry.ScaleHeight(Thickness);
            WeldGeometry.SnapIDODWalls(this);
            AutoSizeCapWidth();
        }

        #endregion

        #region " Build Default Weld "

        /// <summary>
        /// The order matters. The caps must exist first, because ScaleWeld moves the bottom cap and
        /// AutoSizeCapWidth reads both. The bevel is then built, scaled to Thickness, and the caps
        /// are sized around it.
        /// </summary>
        private void NewPiece()
        {
            // The top cap starts from (-10, 0) to (10, 0) with height 2. The bottom cap's y of -18
            // is moved to -Thickness by ScaleWeld in plate mode.
            WeldTopCapGeometry = new esgWeldCap(-10, 0, 10, 0, 2);
            WeldTopCapGeometry.FillStyle = new SolidBrush(Color.FromArgb(20, 30, 35, 40));
            WeldTopCapGeometry.LineStyle = new Pen(Color.FromArgb(255, Color.Wheat));
            WeldTopCapGeometry.Locked = true;
            WeldTopCapGeometry.Reflective = true;

            WeldBottomCapGeometry = new esgWeldCap(-10, -18, 10, -18, 2);
            // The bottom cap takes the same brush and pen objects as the top cap rather than
            // copies.
            WeldBottomCapGeometry.FillStyle = WeldTopCapGeometry.FillStyle;
            WeldBottomCapGeometry.LineStyle = WeldTopCapGeometry.LineStyle;
            WeldBottomCapGeometry.Locked = true;
            WeldBottomCapGeometry.Reflective = true;

            WeldGeometry = WeldV();
            WeldGeometry.Selected = true;
            WeldGeometry.FillStyle = new SolidBrush(Color.FromArgb(30, Color.Gray));
            WeldGeometry.Locked = true;

            ScaleWeld();
            AutoSizeCapWidth();
        }

        /// <summary>
        /// In plate mode the caps reach past the bevel corners by a quarter of HAZWidth, with
        /// height reset to 2 and Y set to the surfaces. In wall mode the cap ends are set to the
        /// bevel corners themselves.
        /// </summary>
        public void AutoSizeCapWidth()
        {
            if (PieceMode == PieceTypeEnum.Plate)
            {
                // Cap 20 and HAZ 25 give HAZWidth 5 and a gap of 1.25, so a top-left corner at x
                // -10 puts the cap Start at -11.25.
                var theGap = HAZWidth*0.25f;
                WeldTopCapGeometry.Start.X = WeldGeometry.TopLeftPoint.X - theGap;
                WeldTopCapGeometry.End.X = WeldGeometry.TopRightPoint.X + theGap;
                WeldTopCapGeometry.Height = 2;
                WeldTopCapGeometry.Start.Y = 0;
                WeldTopCapGeometry.End.Y = 0;

                // The bottom cap's End is on the left and its Start on the right, reversing the
                // top cap's direction.
                WeldBottomCapGeometry.End.X = WeldGeometry.BottomLeftPoint.X - theGap;
                WeldBottomCapGeometry.Start.X = WeldGeometry.BottomRightPoint.X + theGap;
                WeldBottomCapGeometry.Height = 2;
                WeldBottomCapGeometry.Start.Y = -Thickness;
                WeldBottomCapGeometry.End.Y = -Thickness;
            }
            if (PieceMode == PieceTypeEnum.IDOD)
            {
                WeldTopCapGeometry.Start = WeldGeometry.TopLeftPoint;
                WeldTopCapGeometry.End = WeldGeometry.TopRightPoint;

                WeldBottomCapGeometry.Start = WeldGeometry.BottomRightPoint;
                WeldBottomCapGeometry.End = WeldGeometry.BottomLeftPoint;
            }
        }

        /// <summary>
        /// Default symmetric V: a 20-wide opening at y 0 narrows to a 10-wide neck between y -5 and
        /// -10 and widens back to 20 at y -15. ScaleWeld then stretches its height to Thickness.
        /// </summary>
        private esgWeldBevel WeldV()
        {
            var Result = new esgWeldBevel();
            Result.Points.Clear();
            Result.AddPoint(-10, 0);
            Result.AddPoint(-5, -5);
            Result.AddPoint(-5, -10);
            Result.AddPoint(-10, -15);
            Result.AddPoint(10, -15);
            Result.AddPoint(5, -10);
            Result.AddPoint(5, -5);
            Result.AddPoint(10, 0);
            Result.ClosePolygon();

            return Result;
        }

        #endregion

        #region " File I/O "

        /// <summary>
        /// XmlDocument.Load throws on a missing or malformed file. A null "Piece" node leaves the
        /// piece unchanged, since ParseXMLNode returns at once.
        /// </summary>
        public void XMLFileLoad(string FileSpec)
        {
            var theTempXMLDoc = new XmlDocument();
            theTempXMLDoc.Load(FileSpec);
            var theNode = iccXML.FindNode(theTempXMLDoc, "Piece");
            ParseXMLNode(theNode);
        }

        public override void ParseXMLNode(XmlElement node)
        {
            if (node == null) return;

            // Attributes left out of the file get the iccXML default, or the value given here.
            // PieceMode is read first, since rebuilding the weld below depends on it.
            PieceMode = (PieceTypeEnum) iccXML.GetAttributeInt(node, "PieceMode", 0);
            Thickness = iccXML.GetAttributeFloat(node, "Thickness");
            Length = iccXML.GetAttributeFloat(node, "Length", 100);
            Width = iccXML.GetAttributeFloat(node, "Width", 100);
            HAZ = iccXML.GetAttributeFloat(node, "HAZ");
            IndexOffset = iccXML.GetAttributeFloat(node, "IndexOffset");
            VelocityLong = iccXML.GetAttributeFloat(node, "Velocity");
            // Defaults to the Velocity value just read, so this line must stay after VelocityLong.
            VelocityShear = iccXML.GetAttributeFloat(node, "VelocityShear", VelocityLong);
            VelocityMode = (PieceVelocityMode) iccXML.GetAttributeInt(node, "VelocityMode", 0);
            MaterialName = iccXML.GetAttribute(node, "MaterialName");
            ShowPieceThickness = iccXML.GetAttributeBool(node, "ShowPieceThickness");
            ShowIndexOffset = iccXML.GetAttributeBool(node, "ShowIndexOffset");
            ShowWeldAngles = iccXML.GetAttributeBool(node, "ShowWeldAngles");
            ShowCapDimensions = iccXML.GetAttributeBool(node, "ShowCapDimensions");
            ShowCapTop = iccXML.GetAttributeBool(node, "ShowCapTop", true);
            ShowCapBottom = iccXML.GetAttributeBool(node, "ShowCapBottom", true);
            ReflectCap = iccXML.GetAttributeBool(node, "ReflectCap");
            AutosizeCap = iccXML.GetAttributeBool(node, "AutosizeCap", true);
            // A file without an ID attribute gets 290, not the field initializer's 250.
            ID = iccXML.GetAttributeFloat(node, "ID", 290f);
            Sweep = iccXML.GetAttributeFloat(node, "Sweep", 100);
            // The old points are cleared before either branch, and both branches refill the
            // polygon.
            WeldGeometry.Points.Clear();


            var theWeldNode = iccXML.FindNode(node, "WeldGeometry");

            // No WeldGeometry child means the attribute-only layout. NewPiece first rebuilds every
            // shape using the Thickness and mode just read. The bevel is then replaced by eight
            // points mirrored about x = 0: for example, LeftCapWidth 10, NeckWidth 5 and
            // LeftCapHeight 5 give (-10, 0) and (-5, -5).
            if (theWeldNode == null)
            {
                NewPiece();
                WeldGeometry.Points.Clear();

                WeldGeometry.AddPoint(new esgPoint(-iccXML.GetAttributeFloat(node, "LeftCapWidth"), 0));
                WeldGeometry.AddPoint(new esgPoint(-iccXML.GetAttributeFloat(node, "NeckWidth"),
                                                   -iccXML.GetAttributeFloat(node, "LeftCapHeight")));
                // Root heights are measured up from the bottom surface: Thickness 20 and
                // LeftRootHeight 5 give y = -15.
                WeldGeometry.AddPoint(new esgPoint(-iccXML.GetAttributeFloat(node, "NeckWidth"),
                                                   -Thickness + iccXML.GetAttributeFloat(node, "LeftRootHeight")));
                WeldGeometry.AddPoint(new esgPoint(-iccXML.GetAttributeFloat(node, "LeftRootWidth"), -Thickness));
                WeldGeometry.AddPoint(new esgPoint(iccXML.GetAttributeFloat(node, "RightRootWidth"), -Thickness));
                WeldGeometry.AddPoint(new esgPoint(iccXML.GetAttributeFloat(node, "NeckWidth"),
                                                   -Thickness + iccXML.GetAttributeFloat(node, "RightRootHeight")));
                WeldGeometry.AddPoint(new esgPoint(iccXML.GetAttributeFloat(node, "NeckWidth"),
                                                   -iccXML.GetAttributeFloat(node, "RightCapHeight")));
                WeldGeometry.AddPoint(new esgPoint(iccXML.GetAttributeFloat(node, "RightCapWidth"), 0));
                WeldGeometry.ClosePolygon();
                // Resizes the caps around the rebuilt corners.
                AutoSizeCapWidth();
            }
            else
            {
                // The bevel and both caps are restored from their own child elements, and
                // AutoSizeCapWidth is not run on them.
                WeldGeometry.XMLNodeLoad(theWeldNode);
                theWeldNode = iccXML.FindNode(node, "WeldTopCapGeometry");
                WeldTopCapGeometry.XMLNodeLoad(theWeldNode);
                theWeldNode = iccXML.FindNode(node, "WeldBottomCapGeometry");
                WeldBottomCapGeometry.XMLNodeLoad(theWeldNode);
            }
        }

        /// <summary>
        /// Builds a new document whose root is the Piece element and saves it to FileSpec.
        /// </summary>
        public void XMLFileSave(string FileSpec)
        {
            var doc = new XmlDocument();

            doc.AppendChild(BuildXMLNode(doc));

            doc.Save(FileSpec);
        }

        public override XmlElement BuildXMLNode(XmlDocument doc)
        {
            var xnav = doc.CreateElement("Piece");
            PopulateXMLNode(xnav);
            return xnav;
        }

        /// <summary>
        /// Attribute names mirror ParseXMLNode, with VelocityLong written as "Velocity". The three
        /// geometry children written at the end are what ParseXMLNode looks for to skip its
        /// attribute-only rebuild.
        /// </summary>
        protected override void PopulateXMLNode(XmlElement xnav)
        {
            var doc = xnav.OwnerDocument;
            iccXML.AddAttribute(xnav, "Thickness", Thickness);
            iccXML.AddAttribute(xnav, "Length", Length);
            iccXML.AddAttribute(xnav, "Width", Width);
            iccXML.AddAttribute(xnav, "IndexOffset", IndexOffset);
            iccXML.AddAttribute(xnav, "HAZ", HAZ);
            iccXML.AddAttribute(xnav, "MaterialName", MaterialName);

            iccXML.AddAttribute(xnav, "Velocity", VelocityLong);
            iccXML.AddAttribute(xnav, "VelocityShear", VelocityShear);
            iccXML.AddAttribute(xnav, "VelocityMode", (int) VelocityMode);
            iccXML.AddAttribute(xnav, "ShowPieceThickness", ShowPieceThickness);
            iccXML.AddAttribute(xnav, "ShowIndexOffset", ShowIndexOffset);
            iccXML.AddAttribute(xnav, "ShowWeldAngles", ShowWeldAngles);
            iccXML.AddAttribute(xnav, "ShowCapDimensions", ShowCapDimensions);
            iccXML.AddAttribute(xnav, "ShowCapTop", ShowCapTop);
            iccXML.AddAttribute(xnav, "ShowCapBottom", ShowCapBottom);
            iccXML.AddAttribute(xnav, "ReflectCap", ReflectCap);
            iccXML.AddAttribute(xnav, "AutosizeCap", AutosizeCap);
            iccXML.AddAttribute(xnav, "PieceMode", (int) PieceMode);
            iccXML.AddAttribute(xnav, "ID", ID);
            iccXML.AddAttribute(xnav, "Sweep", Sweep);

            var theWeldGeoNavigator = doc.CreateElement("WeldGeometry");
            WeldGeometry.XMLNodeSave(theWeldGeoNavigator);
            xnav.AppendChild(theWeldGeoNavigator);

            var theWeldTopCapGeoNavigator = doc.CreateElement("WeldTopCapGeometry");
            WeldTopCapGeometry.XMLNodeSave(theWeldTopCapGeoNavigator);
            xnav.AppendChild(theWeldTopCapGeoNavigator);

            var theWeldBottomCapGeoNavigator = doc.CreateElement("WeldBottomCapGeometry");
            WeldBottomCapGeometry.XMLNodeSave(theWeldBottomCapGeoNavigator);
            xnav.AppendChild(theWeldBottomCapGeoNavigator);
        }

        public void LoadXML(string XML)
        {
        }

        /// <summary>
        /// Renames WeldGeometry itself to "Weld", since no copy is taken. It adds a plate rectangle
        /// from -PieceWidth to PieceWidth and from 0 to -Thickness as a polyline, then has
        /// VRML.ExtrudeLayer extrude the layer through Width.
        /// </summary>
        public string BuildVRML()
        {
            var Layer = new esgLayer();
            var theWeld = WeldGeometry;
            theWeld._Name = "Weld";
            Layer.Add(theWeld);

            //plate is full width of weld hairline
            var thePlate = new esgRectangle(-PieceWidth, 0, PieceWidth, -Thickness);
            thePlate.FillStyle = new SolidBrush(Color.FromArgb(50, Color.SlateGray));
            Layer.Add(thePlate.Polyline());

            return VRML.ExtrudeLayer(Layer, Width, false);
        }

        #endregion
    }
}
