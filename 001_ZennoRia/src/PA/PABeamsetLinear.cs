/*
 * Models a linear phased-array beamset, in which every beam has the same refracted angle and the
 * active aperture shifts along the array by ElementStep elements from one beam to the next. The
 * geometry properties turn StartElement, NumBeams, ElementStep and ApertureElements into 1-based
 * element indices and fractional beam centres. MakeBeamsetFitTransducer and IsValid keep those
 * indices within the transducer. RenderToLayer sets up the shared beam service, traces each beam,
 * then transfers the graphics to the caller's layer with the chosen colouring. The XML routines
 * round-trip the two linear-specific fields, and BuildVRML extrudes whatever RenderToLayer draws.
 */
using System;
using System.Drawing;
using System.Xml;


using ESGraphics3;
using ZennoRia.PA;
using iccLibrary;

namespace ZennoRia.PA
{
    public class PABeamsetLinear : PABeamset
    {
        /// <summary>
        /// Number of elements the aperture moves between consecutive beams.
        /// </summary>
        public int ElementStep = 1;
        public float RefractedAngle = 60;

        #region Constructors

        public PABeamsetLinear()
        {
            Label = "Linear";
        }

        public PABeamsetLinear(Piece thePiece, PAProbe theProbe)
            : base(thePiece, theProbe)
        {
            Label = "Linear";
            ApertureElements = 8;
            NumBeams = 1;
        }

        #endregion Constructors

        public override PABeamset Clone()
        {
            // The Piece/Probe constructor sets default aperture and beam count; the
            // linear-specific fields are then assigned explicitly after Copy.
            PABeamsetLinear NewBeam = new PABeamsetLinear(Piece, Probe);

            NewBeam.Copy(this);
            NewBeam.RefractedAngle = this.RefractedAngle;
            NewBeam.ElementStep = this.ElementStep;
            return NewBeam;
        }

        public override Bitmap Glyph
        {
            get
            {
                return Properties.Resources.beamLinear;
            }
        }

        public override bool IsValid()
        {

            // Element numbers are 1-based, so a last element equal to TotalElements still fits.
            if (LastElementUsed > Probe.Transducer.TotalElements)
                return false;

            return true;

        }

        /// <summary>
        /// Trims beams first, stopping at 2, then the aperture, also stopping at 2, and returns as
        /// soon as LastElementUsed fits. If both reach 2 and it still does not fit, the beamset is
        /// left as is and IsValid reports false.
        /// </summary>
        public override void MakeBeamsetFitTransducer()
        {
            #region Check Last element and adjust

            int TotalElements = Probe.Transducer.TotalElements;

            if (LastElementUsed <= TotalElements)
                return;

            //attempt to reduce the number of beams
            while (NumBeams > 2)
            {
                NumBeams--;
                if (LastElementUsed <= TotalElements)
                    return;
            }

            //if still too many elements, reduce aperture
            while (ApertureElements > 2)
            {
                ApertureElements--;
                if (LastElementUsed <= TotalElements)
                    return;

            }
            #endregion

        }


        #region Beam geometry parameters

        public float AlphaAngle
        {
            get
            {
                // Snell's law solved for the incident angle in the wedge: sin(alpha) =
                // Vwedge·sin(refracted)/Vpiece. For example, 2330 and 3240 at 60° give
                // 2330·0.866/3240 ≈ 0.623, so alpha ≈ 38.5°. A ratio above 1 makes Asin return
                // NaN.
                return esgMath.Degrees((float)(Math.Asin(Probe.Wedge.Velocity * (float)Math.Sin(esgMath.Radians(RefractedAngle)) / PieceVelocity)));
            }
        }

        /// <summary>
        /// The total sweep from first to last beam.  
        /// </summary>
        public float BeamSweep
        {
            get
            {

                // Difference between the incident angle needed for RefractedAngle and the wedge's
                // own angle.
                return AlphaAngle - Probe.Wedge.Angle;
            }
        }

        public override int LastElementUsed
        {
            get
            {
                // Evaluated in float, then truncated. StartElement 1, 3 beams, step 2 and aperture
                // 8 give 1 + 4 + 8 − 1 = 12.
                return (int)(StartElement + (NumBeams - 1) * ElementStep + ApertureElements - 1.0f);
            }
        }
        #endregion

        public float FirstBeamCenter
        {
            get
            {
                // Fractional centre of the first aperture: StartElement 1 with aperture 8 gives
                // 4.5.
                return StartElement + ((float)ApertureElements - 1.0f) / 2.0f;
            }
        }

        public float LasttBeamCenter
        {
            get
            {
                // Centre of the last aperture. With the same example, 1 + 2·2 + 3.5 = 8.5.
                return StartElement + (NumBeams - 1.0f) * ElementStep + ((float)ApertureElements - 1.0f) / 2.0f;
            }
        }

        public float BeamSpreadPiece
        {
            get
            {
                // Evaluates the base spread method at this beamset's fixed refracted angle.
                return base.BeamSpreadPiece(RefractedAngle);
            }
        }

        #region Near Field Properties

        public float NearFieldMin
        {
            get
            {
                // The near zone is evaluated at the exit distances of the first and last beam
                // centres only. The smaller of the two is returned.
                float NearField1 = (float)NearZoneCorrected(BeamExitDistance(FirstBeamCenter, RefractedAngle));
                float NearField2 = (float)NearZoneCorrected(BeamExitDistance(LasttBeamCenter, RefractedAngle));

                if (NearField1 < NearField2)
                    return NearField1;
                return NearField2;
            }
        }

        public float NearFieldMax
        {
            get
            {
                // Same two evaluations as NearFieldMin, returning the larger.
                float NearField1 = (float)NearZoneCorrected(BeamExitDistance(FirstBeamCenter, RefractedAngle));
                float NearField2 = (float)NearZoneCorrected(BeamExitDistance(LasttBeamCenter, RefractedAngle));

                if (NearField1 > NearField2)
                    return NearField1;
                return NearField2;
            }
        }

        public float NearFieldMinIN
        {
            get
            {
                // Dividing by 25.4 converts millimetres to inches.
                return NearFieldMin / 25.4f;
            }
        }

        public float NearFieldMaxIN
        {
            get
            {
                return NearFieldMax / 25.4f;
            }
        }



        #endregion

        public void RenderElementUsage(esgLayer Layer)
        {
            // Height of each element rectangle, drawn downward from y = 0.
            int yestimate = 5;
            esgRectangle r;
            esgText t;

            int Total = Probe.Transducer.TotalElements;
            bool[] Used = new Boolean[Total];

            for (int i = 0; i < this.NumBeams; i++)
            {
                for (int j = 0; j < this.ApertureElements; j++)
                {
                    // Maps the 1-based StartElement onto the 0-based array. This needs
                    // LastElementUsed <= TotalElements, or the index runs past Used.
                    Used[(int)(StartElement - 1 + i * this.ElementStep + j)] = true;
                }
            }

            for (int i = 0; i < Total; i++)
            {
                // Each element sits at index·pitch and is ElementWidth wide. Used elements are
                // filled darker than unused ones.
                r = new esgRectangle(i * Probe.Transducer.ElementPitch, 0, i * Probe.Transducer.ElementPitch + Probe.Transducer.ElementWidth, -yestimate);
                r.Color = System.Drawing.Color.DarkGray;
                if (Used[i])
                    r.FillStyle = new System.Drawing.SolidBrush(System.Drawing.Color.LightSlateGray);
                else
                    r.FillStyle = new System.Drawing.SolidBrush(System.Drawing.Color.Gainsboro);


                Layer.Add(r);
            }


            // Labels the array ends with "1" at the left and the total count at the right.
            t = new esgText(Color.Black, (Total) * Probe.Transducer.ElementPitch, 0, Total.ToString());
            t.Alignment = TextAlignmentEnum.BottomCenter;
            t.Scale = 0.3f;
            Layer.Add(t);

            t = new esgText(Color.Black, 0, 0, "1");
            t.Alignment = TextAlignmentEnum.BottomRight;
            t.Scale = 0.3f;
            Layer.Add(t);


        }


        public override void RenderToLayer(esgLayer Layer)
        {
            if (!DisplayOnDrawing)
                return;

            esgLayer TempLayer = new esgLayer();

            // The focus reference line is stored in a field and rebuilt on each render from the
            // current focus settings.
            _lineFocusReference = Probe.Wedge.ConstructFocusReferenceLine(FocusType, FocusLength);

            // The wedge face is set on the shared beam service before any CalculateBeam call in
            // this method.
            Program.srvBeam.WedgeFace = Probe.Wedge.WedgeFace();

            try
            {

                // If either edge beam cannot be traced, the method returns before anything is
                // added to Layer.
                esgPolyline BeamRay = CalculateBeam(FirstBeamCenter, NumSkips, RefractedAngle);

                if (BeamRay == null)
                    return;

                esgPolyline BeamRayL = CalculateBeam(LasttBeamCenter, NumSkips, RefractedAngle);

                if (BeamRayL == null)
                    return;



                if (ShowBeamSpread)
                {
                    // The upper boundary is offset negatively from the first beam and the lower
                    // one positively from the last. Multiplying by Flip mirrors both for a flipped
                    // wedge.
                    esgPolyline SpreadTop = Program.srvBeam.BeamSpreadOffset(ref BeamRay, -BeamSpreadWedge * Probe.Wedge.Flip, -base.BeamSpreadPiece(RefractedAngle) * Probe.Wedge.Flip);
                    esgPolyline SpreadBottom = Program.srvBeam.BeamSpreadOffset(ref BeamRayL, BeamSpreadWedge * Probe.Wedge.Flip, base.BeamSpreadPiece(RefractedAngle) * Probe.Wedge.Flip);

                    TempLayer.Add(SpreadTop);
                    TempLayer.Add(SpreadBottom);

                    // Maps BufferLevel 0–100 onto an alpha of 0–55. For example, 50 gives
                    // (int)27.5 = 27.
                    int Alpha = (int)((float)(255 - 200) * (BufferLevel / 100.0f));

                    Program.srvBeam.FillBeamBounrary(Layer, SpreadTop, SpreadBottom, Alpha);
                }



                Color[] Colors = ColorSpectrum.BlendColors(BeamColorStart, BeamColorEnd, NumBeams);
                float BeamEleNum;

                esgPolyline[] Beams = new esgPolyline[this.NumBeams];

                for (int i = 0; i < NumBeams; i++)
                {
                    // Same centre formula as FirstBeamCenter, stepped by i·ElementStep.
                    BeamEleNum = StartElement + i * ElementStep + ((float)ApertureElements - 1.0f) / 2.0f;
                    Beams[i] = CalculateBeam(BeamEleNum, NumSkips, RefractedAngle);

                    if (Beams[i] != null)
                    {
                        Beams[i].Color = Colors[i];
                        TempLayer.Add(Beams[i]);

                        if (ShowNearField)
                            TempLayer.Add(Program.srvBeam.NearFieldBeam(ref Beams[i], NearZoneCorrected(Beams[i].FirstSegment().Length)));

                        if (ShowCatch)
                            Program.srvBeam.CatchBeam(Beams[i], Layer);
                    }

                    // Called once per beam iteration, whether or not that beam was traced.
                    AddGateMarkerToBeam(Layer);

                }

                // The buffer is bounded by beams traced from StartElement and LastElementUsed
                // themselves, which are the aperture edges rather than the beam centres.
                AddLinearBufferToLayer(Layer, CalculateBeam(StartElement, NumSkips, RefractedAngle), CalculateBeam(LastElementUsed, NumSkips, RefractedAngle));

                // Beams were gathered in TempLayer so that the chosen colouring can be applied
                // while copying them to Layer. Focus markers are added straight to Layer
                // afterwards, so they stay uncoloured.
                if (this.RenderStyle == BeamRenderStyle.GradientBeam)
                {
                    GradientBeamColorer(TempLayer, Layer, this.BeamColorStart, this.BeamColorEnd);
                }
                else if (this.RenderStyle == BeamRenderStyle.ColorList)
                {
                    ColorListBeamColorer(TempLayer, Layer, this.BeamColorStart, this.BeamColorEnd);
                }
                else
                {
                    TempLayer.CopyGraphicsToLayer(Layer);
                }

                for (int i = 0; i < NumBeams; i++)
                    if (Beams[i] != null)
                        AddFocusDepthMarkerToBeam(Layer, Beams[i]);

            }
            catch (Exception)
            {

            }



        }

        #region File / Structure Routines

        public override XmlElement BuildXMLNode(XmlDocument doc)
        {
            XmlElement Node = BuildXMLBaseNode(doc);

            // Type tag that ParseXMLNode checks before reading anything.
            iccXML.AddAttribute(Node, "BeamsetType", "utBeamsetLinear");
            iccXML.AddAttribute(Node, "RefractedAngle", RefractedAngle);
            iccXML.AddAttribute(Node, "ElementStep", ElementStep);

            return Node;
        }

        public override void ParseXMLNode(XmlElement node)
        {
            // A node with a different tag is ignored, leaving this object unchanged.
            if (String.Compare(iccXML.GetAttribute(node, "BeamsetType"), "utBeamsetLinear") != 0)
                return;

            ParseXMLBaseNode(node);

            RefractedAngle = iccXML.GetAttributeFloat(node, "RefractedAngle");
            ElementStep = iccXML.GetAttributeInt(node, "ElementStep");


        }


        #region VRML

        public override string BuildVRML()
        {

            //if not displayed, exit
            if (!this.DisplayOnDrawing)
                return "";


            //create a layer containin the beams
            esgLayer Layer = new esgLayer();

            RenderToLayer(Layer);
            // The same drawing used for the 2D view is extruded into VRML, so anything
            // RenderToLayer skips is also absent here.
            return VRML.ExtrudeLayer(Layer, 1.0f, false);
        }
        #endregion VRML


        #endregion




    }
}
