using System;

using System.Drawing;
using System.Xml;

using iccLibrary;
using ESGraphics3;

using ZennoRia.UTObjects;
using ZennoRia.UTObjects.Traditional;
using ZennoRia.UT;


namespace ZennoRia.TOFD
{
    /// <summary>
    /// Represents a TOFD Probe that is used to scan a probe without a need
    /// to rotate the probe.
    /// </summary>
    public class TOFDProbe : UTProbe
    {
        /// <summary>
        /// The same wedge and transducer are used for the left and right probes.
        /// The right probe is mirrored to be exactly the same for all calculations.
        /// </summary>
        private const bool LEFT = false;
        private const bool RIGHT = true;

        //  Only display the Spatial Resolution Depth cross over if user selects option
        public bool ShowSpatialResolution = false;
        /// <summary>
        /// Probe centre separation in millimetres, measured between the two wedge exit points and
        /// centred on FrontPosition.
        /// </summary>
        public float PCS = 20f;
        public float SpatialResolutionDepth = 20f; // Spatial Resolution Depth
        public bool ShowCoverage = true;
        /// <summary>
        /// Only display the PCS cross over location if user selects option.
        /// TOFD probes always have PCS
        /// </summary>
        public bool ShowCrossoverDim = true;
        public bool ShowDeadZones = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="TOFDProbe"/> class.
        /// </summary>
        public TOFDProbe()
        {
            FrontPosition = 0f;

            base.Wedge = new UTWedge();
            base.Wedge.DefaultTOFD();
            base.Wedge.Angle = 20.63f;

            base.Transducer = new UTTransducer();
            base.Transducer.Wedge = Wedge;
            base.Transducer.Diameter = 6f;
            base.Transducer.Frequency = 10f;
            base.Transducer.DBDrop = -12f;

            // Depends on the wedge, transducer and current piece already being set, since the
            // refracted angle and thickness are read here.
            PCS = CrossoverPCS(66f);

            BeamFillColor = Color.FromArgb((Int32)128, Color.Yellow);
        }

        /// <summary>
        /// Disposes the object.  Does not destroy the object
        /// which can be reused.
        /// </summary>
        public override void Dispose()
        {
            // Breaks the transducer-wedge link first, while Transducer is still non-null.
            Transducer.Wedge = null;
            Wedge = null;
            Transducer = null;
        }

        /// <summary>
        /// Converts the probe center separation from MM to IN
        /// </summary>
        public float PCSIN
        {
            get
            {
                return PCS / 25.4f;
            }
        }

        /// <summary>
        /// Creates and returns a copy of this instance.
        /// </summary>
        /// <returns></returns>
        public TOFDProbe Clone()
        {
            var tmp = new TOFDProbe();
            tmp.Wedge = Wedge.Clone();
            tmp.Transducer = Transducer.Clone();
            tmp.Transducer.Wedge = tmp.Wedge;
            // Copy runs after the clones so this instance's settings overwrite the new object's
            // defaults while keeping its own wedge and transducer.
            tmp.Copy(this);

            return tmp;
        }

        /// <summary>
        /// Copies the specified source.
        /// </summary>
        /// <param name="Source">The source.</param>
        public void Copy(TOFDProbe Source)
        {
            base.Copy(Source);

            ShowSpatialResolution = Source.ShowSpatialResolution;
            SpatialResolutionDepth = Source.SpatialResolutionDepth;
            ShowCoverage = Source.ShowCoverage;
            PCS = Source.PCS;
            ShowCrossoverDim = Source.ShowCrossoverDim;
            ShowDeadZones = Source.ShowDeadZones;
        }

        /// <summary>
        /// Renders SideView using the specified ESGraphics3.esgLayer
        /// 
        /// Note that the probe is ALWAYS straight up and down in the side view and
        /// down from the transducer to the surface of the piece.
        /// </summary>
        /// <param name="Layer">The layer.</param>
        public override void RenderSideView(esgLayer Layer)
        {
            if (!DisplayOnDrawing)
                return;

            // One wedge object is reused for both probes, so Mirror and ExitPosition must be set
            // before every construction; outlines and PointFrontTop reflect whichever side was set
            // last.
            float wXLeft = FrontPosition - PCS / 2;
            float wXRight = FrontPosition + PCS / 2;

            // Draw the top left wedge
            Wedge.Mirror = LEFT;
            Wedge.ExitPosition = wXLeft;
            esgPolygon lPoly = Wedge.ConstructSideOutline();

            // Draw the top left probe
            esgPolygon VtPoly = Transducer.ConstructTransducerOutline();

            // Add wedge/probe to drawing
            Layer.Add(lPoly);
            Layer.Add(VtPoly);

            // Captured now because the next block repositions the shared wedge to the right side.
            esgPoint wWedgeTopLeft = Wedge.PointFrontTop;
            // Check if user wants to display wedge label
            if (ShowWedgePartNumber == true)
            {
                Wedge.RenderSidePartLabel(Layer, LEFT, wXLeft);
            }

            // Check if user wants to display probe label
            if (ShowTransducerPartNumber == true)
            {
                Transducer.RenderSidePartLabel(Layer, LEFT, wXLeft);
            }

            // Draw the top right wedge
            Wedge.Mirror = RIGHT;
            Wedge.ExitPosition = wXRight;
            esgPolygon rPoly = Wedge.ConstructSideOutline();

            // Draw the top right probe
            esgPolygon VbPoly = Transducer.ConstructTransducerOutline();

            // Add wedge to drawing
            Layer.Add(rPoly);
            Layer.Add(VbPoly);

            // Read before any later rendering moves the wedge again.
            esgPoint wWedgeTopRight = Wedge.PointFrontTop;
            // Check if user wants to display wedge label
            if (ShowWedgePartNumber)
            {
                Wedge.RenderSidePartLabel(Layer, RIGHT, wXRight);
            }
            // Check if user wants to display probe label
            if (ShowTransducerPartNumber)
            {
                Transducer.RenderSidePartLabel(Layer, RIGHT, wXRight);
            }

            // If user wants to display wedge dimensions, render them
            if (ShowDimsWedge == true)
            {
                Wedge.RenderSideOutlineDimensions(Layer, false, lPoly);
                Wedge.RenderSideOutlineDimensions(Layer, true, rPoly);
            }

            // If user wants to display probe spread dimensions, render them
            if (ShowDimPosition == true)
            {
                // Spread from left to origin (0)
                esgDimension dim = Common.AddStandardDimension(Layer, new esgPoint(wXLeft, 0), new esgPoint(0, 0), 3d, 0.5f);

                // Change the label, because its a reversed value
                // We don't want to change this magically, because there are dependicies elsewhere in the 
                // object.  We must display the propert label.
                dim.NegativeValue = true;
                Common.AddStandardDimension(Layer, new esgPoint(0, 0), new esgPoint(wXRight, 0), 3d, 0.5f);

                // Spread from left to right (PCS)
                dim = Common.AddStandardDimension(Layer, new esgPoint(wXLeft, 0), new esgPoint(wXRight, 0), 8d, 0.5f);
                dim.Text = "PCS\n";
            }


            // If user wants to display probe label, render it
            if (ShowProbeLabel)
            {
                RenderSideProbeLabel(Layer, Name, LEFT, wWedgeTopLeft);
                RenderSideProbeLabel(Layer, Name, RIGHT, wWedgeTopRight);
            }
        }

        /// <summary>
        /// Renders TopView using the specified ESGraphics3.esgLayer
        /// </summary>
        /// <param name="Layer">The layer.</param>
        public override void RenderTopView(esgLayer Layer)
        {
            if (!DisplayOnDrawing)
                return;

            // Render the wedge
            Wedge.SidePosition = SidePosition;

            float wXLeft = FrontPosition - PCS / 2;
            float wXRight = FrontPosition + PCS / 2;

            Wedge.RenderTopView(Layer, LEFT, wXLeft, false);
            Wedge.RenderTopView(Layer, RIGHT, wXRight, false);

            // If user wants to show probe spread dimensions, render them
            if (ShowDimPosition)
            {
                float wYSep = SidePosition;
                // Spread from left to center
                esgDimension dim = Common.AddStandardDimension(Layer, new esgPoint(wXLeft, wYSep - 4), new esgPoint(FrontPosition, wYSep - 4), 4d, 0.5f);
                dim.NegativeValue = true;

                // Spread from center to right
                Common.AddStandardDimension(Layer, new esgPoint(FrontPosition, wYSep - 4), new esgPoint(wXRight, wYSep - 4), 4d, 0.5f);

                // Spread from left to right (PCS)
                dim = Common.AddStandardDimension(Layer, new esgPoint(wXLeft, wYSep + 3), new esgPoint(wXRight, wYSep + 3), 0d, 0.5f);
                dim.Text = "PCS\n";
            }

            // If user wants to show probe name, render it
            if (ShowProbeLabel)
            {
                RenderTopProbeLabel(Layer, Name, LEFT, wXLeft);
                RenderTopProbeLabel(Layer, Name, RIGHT, wXRight);
            }
        }

        /// <summary>
        /// Renders TopProbeLabel using the specified ESGraphics3.esgLayer[ Label].
        /// ExitPointX is passed in instead of calculated because the user may want to 
        /// see an offset probe with its own separation.
        /// </summary>
        /// <param name="Layer">The layer.</param>
        /// <param name="Label">The label.</param>
        public void RenderTopProbeLabel(esgLayer Layer, string Label, bool Mirror, float ExitPointX)
        {
            if (Mirror == LEFT)
            {
                esgText txt = new esgText(Program.Options.LabelTextColor, ExitPointX + Wedge.ExitPoint, Wedge.SidePosition, Label, TextAlignmentEnum.MiddleRight);
                Layer.Add(txt);
            }
            else
            {
                esgText txt = new esgText(Program.Options.LabelTextColor, ExitPointX - Wedge.ExitPoint, Wedge.SidePosition, Label, TextAlignmentEnum.MiddleLeft);
                Layer.Add(txt);
            }
        }

        #region Formulas

        private float PieceThickness
        {
            get
            {
                Piece wPiece = Program.Piece;
                if (wPiece.PieceMode == PieceTypeEnum.Plate)
                {
                    return wPiece.Thickness;
                }
                else
                {
                    esgPoint wTestPoint = new esgPoint(FrontPosition, FrontY - .5f);
                    esgLine hBotLine;
                    esgPoint hBotPosition;
                    esgGraphic hBotGeom;
                    esgLine seg;

                    srvRayTrace._layerScene = Program.ReflectiveGeometries;
                    if (srvRayTrace.LocateClosestIntersectGeometry(wTestPoint, 270, out hBotLine, out hBotGeom, out hBotPosition, out seg) == true)
                        return (float)wTestPoint.Distance(ref hBotPosition);
                    else
                        return 1;
                }
            }
        }


        /// <summary>
        /// Gets the piece velocity.
        /// </summary>
        /// <value>The piece velocity.</value>
        public override float PieceVelocity
        {
            get
            {
                return Program.Piece.VelocityLong;
            }
        }


        /// <summary>
        /// Spatial resolution Max depth where adjacent
        /// flaw can be individually evaluated.  I think
        /// this is the -6dB beam width.  6dB where the signal
        /// drops to about 1/2 of the max signal.
        /// </summary>
        public float SpatialResolution
        {
            get
            {
                // Path length solved from time: for pitch-catch at half-separation s = PCS/2,
                // depth d satisfies d^2 = (v*t/2)^2 - s^2, so this is the depth reached after the
                // tip echo plus one ring time, minus the starting depth. If the root argument goes
                // negative the result is NaN.
                return (float)(Math.Sqrt(Math.Pow(PieceVelocity, 2) * Math.Pow(RingTime + FlawTipEchoTime, 2) / 4 - Math.Pow(PCS / 2, 2)) - SpatialResolutionDepth);
            }
        }

        /// <summary>
        /// Flaw tip echo for surface transmit receivers will have a path
        /// which is twice (because of two angles) the hypotenuse of a triangle
        /// with base PCS/2 and height SpatialResolution Depth in the material.
        /// </summary>
        public float FlawTipEcho
        {
            get
            {
                return (float)(2 * Math.Sqrt(Math.Pow(SpatialResolutionDepth, 2) + Math.Pow(PCS / 2, 2)));
            }
        }

        /// <summary>
        /// Time is path / velocity of sound in the material
        /// </summary>
        public float FlawTipEchoTime
        {
            get
            {
                return FlawTipEcho / PieceVelocity;
            }
        }

        /// <summary>
        /// 1.5 full waves as seen by the receiver.  We are assuming
        /// the pulse is long compared ot the rise time.
        /// </summary>
        public float RingTime
        {
            get
            {
                // With Frequency in MHz and velocity in mm/us the result is in us; 10 MHz gives
                // 0.15 us. Frequency of zero yields infinity.
                return (float)((1 / Transducer.Frequency) * 1.5);
            }
        }

        /// <summary>
        /// The breakdown is:
        /// 1) You need to add the radius of the ellipse, which is RingTime
        /// 2) You need to add the time of the RT (pitch/catch) for TOFD
        /// reference the back wall reflection which is the distance below the ID,
        /// therefore:
        /// 
        /// Velocity is a given that velocity=distance/time, so rearranging the equation get
        /// distance=velocity*time.
        /// 
        /// Therefore, the distance the waves travel is velocity*time
        /// Velocity is know.  You need to now calculate time.
        /// 
        /// Step 1)  Calculate Time: 
        ///     time=distance transmitter to BW to receiver/velocity + RinTime.
        /// Step 2) Calculate Distance:
        ///     distance = velocity*time
        /// Step 3) Calculate depth below the surface of the back wall reflec
        ///         You will need to subtract the thickness
        /// </summary>
        public float BackWall
        {
            get
            {
                float wTLD = PieceThickness;

                // Transmitter-to-back-wall-to-receiver path: two equal legs, each the hypotenuse
                // of thickness and PCS/2. With thickness 20 and PCS 30 the path is 2*sqrt(400+225)
                // = 50.
                float RTpath = (float)(2 * Math.Sqrt(Math.Pow(wTLD, 2) + Math.Pow(PCS / 2, 2)));

                float RTtime = RTpath / PieceVelocity;
                // Add Ring time because its time x 2
                float wDistance = (float)(Math.Sqrt(Math.Pow(PieceVelocity, 2) * Math.Pow(RingTime + RTtime, 2) / 4 - Math.Pow(PCS / 2, 2)));
                // Subtract Thickness because this is depth
                float wDepth = wDistance - wTLD;
                return wDepth;
            }
        }


        /// <summary>
        /// Lateral wave ring position as measured from the top surface.
        /// </summary>
        public float LateralWaveRing
        {
            get
            {
                Piece wPiece = Program.Piece;

                // Expanding ((v*(t_lw + ring)/2)^2 - s^2) with t_lw = PCS/v for the direct lateral
                // wave leaves (v*ring)^2/4 + s*v*ring, so this is the depth hidden under the
                // lateral wave ring; no thickness enters.
                return (float)(Math.Sqrt(Math.Pow(PieceVelocity, 2) * Math.Pow(RingTime, 2) / 4 + (PCS / 2) * PieceVelocity * RingTime));
            }

        }

        #endregion

        #region Geometry

        /// <summary>
        /// Returns the crossover PCS for the entered crossover percentage. For a 10-degree wedge
        /// a valid crossover percentage is 20%. For a 20-degree wedge, a valid crossover 
        /// percentage is 66%.
        /// </summary>
        /// <param name="CrossoverPercent">Crossover percentage.
        /// </param>
        public float CrossoverPCS(float CrossoverPercent)
        {
            float wMaterialThickness = PieceThickness;
            float wCrossoverDepth = wMaterialThickness * (CrossoverPercent / 100f);
            float wRefAngle = RefractedAngle(false);

            // Each beam reaches the crossover depth at tan(refracted angle) * depth from the
            // centre, so PCS is twice that. Example: thickness 20, 66 percent, 60 degrees gives 2
            // * 1.732 * 13.2 = 45.7.
            float wCrossoverDistanceFromCenter = (float)(Math.Tan(esgMath.Radians(wRefAngle)) * wCrossoverDepth);

            float wPcco = wCrossoverDistanceFromCenter * 2;

            return wPcco;
        }

        /// <summary>
        /// Calcs the dv.
        /// </summary>
        /// <returns></returns>
        public float dv()
        {
            float wProjRefAngle = RefractedAngle(WedgeSides.Left);
            float wProjWedAngle = IncidentAngle(WedgeSides.Left);

            // Projected element height: diameter scaled by cos(refracted)/cos(incident), with
            // angles converted from degrees to radians.
            return (float)(Transducer.Diameter * Math.Cos((wProjRefAngle * Math.PI) / 180) / Math.Cos((wProjWedAngle * Math.PI) / 180));
        }

        #endregion

        #region Rendering

        /// <summary>
        /// Adds the beamsets to drawing.
        /// </summary>
        /// <param name="Layer">The layer.</param>
        public void AddBeamsetsToDrawing(esgLayer Layer)
        {
            esgPolyline BeamLeft, BeamRight;

            float wXLeft = FrontPosition - PCS / 2;
            float wXRight = FrontPosition + PCS / 2;

            // Get the starting point for the line/beams
            // Left beam

            Wedge.Mirror = LEFT;
            Wedge.ExitPosition = wXLeft;

            esgLine wXExitLineLeft = Wedge.ConstructSideExitLine();

            // Position is where the incident wave exits the wedge
            esgPolyline hBeam = srvRayTrace.ProjectRay(wXExitLineLeft.Start, 270 + RefractedAngle(LEFT), 1, Program.ReflectiveGeometries);

            // Insert exit point to complete line
            hBeam.Points.Insert(0, wXExitLineLeft.End);

            // Perform other functions on line. The pen set here is reused by the right beam
            BeamLeft = hBeam;
            hBeam.LineStyle = new System.Drawing.Pen(new System.Drawing.SolidBrush(BeamLineColor), 3);
            hBeam.LineStyle.LineJoin = System.Drawing.Drawing2D.LineJoin.MiterClipped;
            hBeam.Color = BeamLineColor;

            // Right beam
            Wedge.Mirror = RIGHT;
            Wedge.ExitPosition = wXRight;

            esgLine wXExitLineRight = Wedge.ConstructSideExitLine();

            hBeam = srvRayTrace.ProjectRay(wXExitLineRight.Start, 270 + RefractedAngle(RIGHT), 1, Program.ReflectiveGeometries);


            // Insert exit point to complete line
            hBeam.Points.Insert(0, wXExitLineRight.End);

            // Perform other functions on line
            BeamRight = hBeam;
            // Both beams share one Pen instance; changing one's style changes the other.
            hBeam.LineStyle = BeamLeft.LineStyle;

            if (ShowCoverage)
            {
                esgPolyline BeamUL, BeamLL, BeamUR, BeamLR;

                RenderInspectionVolumn(ref srvRayTrace, ref BeamLeft, out BeamUL, out BeamLL);
                RenderInspectionVolumn(ref srvRayTrace, ref BeamRight, out BeamUR, out BeamLR);

                // Merging trims the upper edges where they cross; the lower right edge is inverted
                // before appending so the outline runs continuously around and can be closed as
                // one polygon.
                MergePolylines(ref BeamUL, ref BeamUR);
                BeamUL.Append(BeamUR.Invert());

                MergePolylines(ref BeamLL, ref BeamLR);
                BeamLL.Append(BeamLR.Invert());

                BeamUL.Append(BeamLL.Invert());

                var poly = new esgPolygon();
                poly.Points = BeamUL.Points;
                poly.ClosePolygon();
                poly.FillStyle = new SolidBrush(Color.FromArgb(BeamFillAlpha, BeamFillColor));
                poly.LineStyle = Pens.White;
                Layer.Add(poly);
            }

            // Must run before the equality test below: only when the two second segments intersect
            // are both ends set to the same point, which is then the crossover.
            MergePolylines(ref BeamLeft, ref BeamRight);

            // Exact point equality holds only when merging trimmed both beams to the shared
            // intersection.
            if (ShowCrossoverDim && BeamLeft.LastPoint == BeamRight.LastPoint)
            {
                RenderCrossOverDimensions(Layer, BeamLeft.LastPoint);
            }

            if (ShowSpatialResolution)
            {
                RenderSpatialResolution(Layer);
            }

            Layer.Add(BeamLeft);
            Layer.Add(BeamRight);

            if (ShowDeadZones)
            {
                RenderDeadZones(Layer);
            }
        }


        /// <summary>
        /// Renders InspectionVolumn using the specified utrayTrace[ ref ESGraphics3.esgRayTrace RayTrace], ESGraphics3.esgPolyline[ ref ESGraphics3.esgPolyline Beam] and  ESGraphics3.esgPolyline[ out ESGraphics3.esgPolyline Top] and ESGraphics3.esgPolyline[ out ESGraphics3.esgPolyline Bottom].
        /// </summary>
        /// <param name="RayTrace">The ray trace.</param>
        /// <param name="Beam">The beam.</param>
        /// <param name="Top">The top.</param>
        /// <param name="Bottom">The bottom.</param>
        private void RenderInspectionVolumn(ref esgRayTrace RayTrace, ref esgPolyline Beam, out esgPolyline Top, out esgPolyline Bottom)
        {
            esgLine wFirstRay = Beam.FirstSegment();

            Top = new esgPolyline(wFirstRay);
            Bottom = new esgPolyline(wFirstRay);

            // The wedge spread is split evenly above and below the central ray;
            // RenderInspectionSpread halves it.
            RenderInspectionSpread(ref RayTrace, ref Top, BeamSpreadWedge);
            RenderInspectionSpread(ref RayTrace, ref Bottom, -BeamSpreadWedge);
        }


        /// <summary>
        /// Renders InspectionSpread using the specified utrayTrace[ ref utrayTrace RayTrace], ESGraphics3.esgPolyline[ ref ESGraphics3.esgPolyline Beam] and Single[ Spread].
        /// 
        /// Recalculates a new RefractedAngle by adding the spread to the transmitted angle
        /// </summary>
        /// <param name="RayTrace">The ray trace.</param>
        /// <param name="Beam">The beam.</param>
        /// <param name="Spread">The spread.</param>
        private void RenderInspectionSpread(ref esgRayTrace RayTrace, ref esgPolyline Beam, float Spread)
        {
            Spread /= 2;
            esgLine wFirstRay = Beam.Segment(0);

            float wIncidentAngle = wFirstRay.Angle;

            // Angles above 270 point one way from vertical and below point the other, so the sign
            // decides whether adding widens the beam outward for that side.
            if (wIncidentAngle > 270)
            {
                wIncidentAngle += Spread;
            }
            else
            {
                wIncidentAngle -= Spread;
            }

            // Calculate the incident angle location
            float wIncidentDistance = (float)(Math.Tan(esgMath.Radians(wIncidentAngle - 270)) * wFirstRay.Start.Y);

            wFirstRay.End.X = wFirstRay.Start.X + wIncidentDistance;

            // Calculate the refracted angle
            wIncidentAngle -= 270;
            // Snell refraction from wedge velocity into the piece's longitudinal velocity, then
            // back to the 270-based drawing convention.
            float wRefractedAngle = (float)(utMath.RefractedAngle(wIncidentAngle, Wedge.Velocity, PieceVelocity) + 270);

            // Project the ray using the wRefractedAngle
            esgPolyline hBeam = RayTrace.ProjectRay(wFirstRay.End, wRefractedAngle, 1, Program.ReflectiveGeometries);

            // Insert exit point to complete line

            hBeam.Points.Insert(0, Beam.FirstPoint);

            Beam = hBeam;
        }

        /// <summary>
        /// Renders the spatial resolution.
        /// </summary>
        /// <param name="Layer">The layer.</param>
        private void RenderSpatialResolution(esgLayer Layer)
        {
            float wSRD = SpatialResolutionDepth;
            // Bottom line sits at the resolved depth below the chosen start depth; Y is negated
            // because depth is drawn downward from zero.
            float wSRDBottom = SpatialResolution + wSRD;

            float wXLeft = FrontPosition - PCS / 2;
            float wXRight = FrontPosition + PCS / 2;

            System.Drawing.Pen hdimlinestyle = new System.Drawing.Pen(Program.Options.SpatialResolutionColor, 2);

            // Dimension tic marks are mm
            esgLine dim = new esgLine(wXLeft - Wedge.ExitPoint, -wSRD, wXRight + Wedge.ExitPoint, -wSRD);
            dim.LineStyle = hdimlinestyle;
            Layer.Add(dim);

            dim = new esgLine(wXLeft - Wedge.ExitPoint, -wSRDBottom, wXRight + Wedge.ExitPoint, -wSRDBottom);
            dim.LineStyle = hdimlinestyle;
            Layer.Add(dim);
        }

        /// <summary>
        /// Renders the CrossOverDimensions.
        /// </summary>
        /// <param name="Layer">The layer.</param>
        /// <param name="CrossOver"></param>
        private void RenderCrossOverDimensions(esgLayer Layer, esgPoint CrossOver)
        {
            float wXLeft = FrontPosition - PCS / 2;
            float wXRight = FrontPosition + PCS / 2;

            // Draw a line to there
            esgLine xDim = new esgLine(wXLeft - Wedge.Length + Wedge.ExitPoint, CrossOver.Y, wXRight + Wedge.Length - Wedge.ExitPoint, CrossOver.Y);
            xDim.LineStyle = new System.Drawing.Pen(Program.Options.DimensionLineColor);
            xDim.LineStyle.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

            esgDimension dim = Common.AddStandardDimension(Layer, new esgPoint(xDim.Start.X, 0), xDim.Start, 2d, 0.5f);
            // Crossover depth as percent of thickness, e.g. depth 13.2 in 20 gives "66.0%".
            dim.Text = ((100f / PieceThickness) * Math.Abs(CrossOver.Y)).ToString("0.0") + "%\n";

            Layer.Add(xDim);
        }

        /// <summary>
        /// Renders DeadZones using the specified ESGraphics3.esgLayer.
        /// 
        /// Render lateral wave first, because it the lateral wave always comes first.  Use earliest
        /// contributing ring.
        /// 
        /// Earliest contributing ring is the lateral wave because it comes before the backwall reflection
        /// </summary>
        /// <param name="Layer">The layer.</param>
        private void RenderDeadZones(esgLayer Layer)
        {
            float wXLeft = FrontPosition - PCS / 2;
            float wXRight = FrontPosition + PCS / 2;

            Piece wPiece = Program.Piece;

            float wBW = BackWall;
            float wLW = LateralWaveRing;
            float wPT = PieceThickness;


            // Dimension Lines
            // Draw line below the deadzone
            esgLine dim = new esgLine((wXLeft - Wedge.ExitPoint), -wPT + wBW, wXRight + Wedge.ExitPoint, -wPT + wBW);

            // Make a dash line.
            dim.LineStyle = new System.Drawing.Pen(Program.Options.DimensionLineColor, 2);

            // Should be a dashed line.
            dim.LineStyle.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            Layer.Add(dim);

            // Draw text at the end of the line
            // Dim is the line, without the tics.
            esgText dimval = new esgText(Program.Options.DimensionTextColor, dim.End.X, dim.End.Y, Common.FormatMeasurement(wBW), TextAlignmentEnum.MiddleLeft, 0f, 0.4f);
            Layer.Add(dimval);

            // Draw probe line
            // Make a clone and move it to the lateral wave ring position.

            // Lateral wave  ring position
            esgLine dimlw = (esgLine)dim.CloneGeometry();
            // Lateral wave dead zone is measured down from the top surface.
            dimlw.Start.Y = -wLW;
            dimlw.End.Y = dimlw.Start.Y;
            dimlw.LineStyle = new System.Drawing.Pen(Program.Options.DimensionLineColor, 2);

            dimlw.LineStyle.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

            Layer.Add(dimlw);

            dimval = new esgText(Program.Options.DimensionTextColor, dimlw.End.X, dimlw.End.Y, Common.FormatMeasurement(wLW), TextAlignmentEnum.MiddleLeft, 0f, 0.4f);
            Layer.Add(dimval);
        }

        /// <summary>
        /// In this context, where there are segments with no overlap ,
        /// then the polylines should be connected because they are 
        /// providing a range of coverage. Where the second segments of the
        /// polylines intersect, both polylines are ended at that point.
        /// </summary>
        /// <param name="Polyline1"></param>
        /// <param name="Polyline2"></param>
        private esgPolyline MergePolylines(ref esgPolyline Polyline1, ref esgPolyline Polyline2)
        {
            esgPoint wPoint;
            wPoint = new esgPoint();

            // Since this is TOFD, we know that the first lines 0 never overlap because
            // they are split for transmission and reception. We do need line 1 because
            // those may overlap, since T and R are subset of B
            esgLine P2S1Seg = Polyline2.Segment(1);

            if (P2S1Seg != null)
            {
                if (Polyline1.Segment(1).Intersect(ref P2S1Seg, ref wPoint) == true)
                {
                    // Exclusive test skips touching at an endpoint so only a true crossing trims
                    // the beams.
                    if (P2S1Seg.OnSegmentExclusive(ref wPoint) == true)
                    {
                        Polyline1.LastPoint = wPoint;
                        Polyline2.LastPoint = wPoint;
                    }
                }
            }

            // Callers use the ref parameters; the returned polyline is always empty.
            return new esgPolyline();
        }


        private esgPolyline CalcBeamspreadOffset(bool Mirror, esgPoint Start, float WedgeAngle, float RefractedAngle)
        {
            esgLine YOrig;
            esgPolyline pline;
            float XSub;

            YOrig = new esgLine(Start.X, Start.Y, Start.X, 0);
            // Horizontal shift of the start point projected to the surface along the wedge angle;
            // mirrored probes shift the other way.
            XSub = (float)(Math.Tan(esgMath.Radians(-WedgeAngle)) * Start.Y);
            if (Mirror == true)
            {
                XSub = XSub * -1;
            }
            YOrig.End.X -= XSub;
            pline = srvRayTrace.ProjectRay(YOrig.End, 270 + RefractedAngle, 1, Program.ReflectiveGeometries);

            pline.Points.Insert(0, Start);
            return pline;
        }

        #endregion

        #region Data functions

        /// <summary>
        /// Builds the VRML.
        /// </summary>
        /// <returns></returns>
        public override string BuildVRML()
        {
            return "";
        }

        /// <summary>
        /// Build an XML <typeparamref name="XmlElement"/> for this object.
        /// </summary>
        /// <param name="doc">The XML document to use to create the node.</param>
        /// <returns></returns>
        public override System.Xml.XmlElement BuildXMLNode(XmlDocument doc)
        {
            XmlElement node = base.BuildXMLNode(doc);
            iccXML.AddAttribute(node, "Type", "TOFD");

            PopulateXMLNode(node);
            // Wedge and transducer are written as child elements after this node's own attributes.
            node.AppendChild(Wedge.BuildXMLNode(doc));
            node.AppendChild(Transducer.BuildXMLNode(doc));
            return node;
        }

        /// <summary>
        /// Populates the XML node.
        /// </summary>
        /// <param name="node">The node.</param>
        protected override void PopulateXMLNode(XmlElement node)
        {
            base.PopulateXMLNode(node);
            iccXML.AddAttribute(node, "PCS", PCS);
            iccXML.AddAttribute(node, "SpatialResolutionDepth", SpatialResolutionDepth);
            iccXML.AddAttribute(node, "ShowCrossoverDim", ShowCrossoverDim);
            iccXML.AddAttribute(node, "ShowDeadZones", ShowDeadZones);
            iccXML.AddAttribute(node, "ShowSpatialResolution", ShowSpatialResolution);
            iccXML.AddAttribute(node, "ShowCoverage", ShowCoverage);
        }

        /// <summary>
        /// Parses an XML formatted <typeparamref name="XmlElement"/>
        /// </summary>
        /// <param name="node">The node.</param>
        public override void ParseXMLNode(System.Xml.XmlElement node)
        {
            base.ParseXMLNode(node);

            // Parse component specific items
            PCS = iccXML.GetAttributeFloat(node, "PCS");
            // Missing attributes fall back to depth 10 and resolution lines shown, unlike the
            // field defaults of 20 and hidden.
            SpatialResolutionDepth = iccXML.GetAttributeFloat(node, "SpatialResolutionDepth", 10);
            ShowCrossoverDim = iccXML.GetAttributeBool(node, "ShowCrossoverDim");
            ShowDeadZones = iccXML.GetAttributeBool(node, "ShowDeadZones");
            ShowSpatialResolution = iccXML.GetAttributeBool(node, "ShowSpatialResolution", true);
            ShowCoverage = iccXML.GetAttributeBool(node, "ShowCoverage", true);
        }
        #endregion
    }
}
