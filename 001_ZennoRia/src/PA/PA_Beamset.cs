/*
 * Models a phased-array probe's beamset on a test piece and draws it. It computes refraction
 * (Snell's law through the wedge), aperture, wavelength, beam spread and near-field length from
 * the Piece and PAProbe, then builds beam polylines through the shared Program.srvBeam service.
 * CalculateBeam loads origin, angle and velocities into that service before projecting, so gate
 * markers read the service's last projected beam. PABeamset also reads and writes the shared XML
 * attributes and copies the shared settings. PABeamsetSpread is a linear sweep: NumBeams apertures
 * step by ElementStep, with refracted angle interpolated from AngleMin to AngleMax.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using ESGraphics3;
using ZennoRia.Controls.DropDown.Focus;
using ZennoRia.Properties;
using iccLibrary;

namespace ZennoRia.PA {
	/// <summary>
	/// Subclasses supply rendering, validation, XML type-specific attributes, cloning and VRML;
	/// Piece and Probe must be set before any geometry or acoustic member is used.
	/// </summary>
	public abstract class PABeamset : IVRML {
		#region Fields
		public int ApertureElements = 16;
		public Color BeamColorEnd = Color.FromArgb(0xFF, Color.Blue);
		public Color BeamColorStart = Color.FromArgb(0xFF, Color.Blue);
		public int BufferLevel;
		public int DBDrop =-6;
		public bool DisplayOnDrawing = true;
		public Color FillColor = Color.FromArgb(50, Color.Yellow);
		public float FocusLength = 5;
		public FocusTypes FocusType;
		public float GateStart = 5;
		public float GateLength = 5;
		protected esgLine _lineFocusReference;
		public bool GateShow;
		public string Label = "";
		public int NumBeams = 4;
		public int NumSkips = 2;
		public Piece Piece;
		public PAProbe Probe;
		public BeamRenderStyle RenderStyle;
		public bool ShowCatch;
		public bool ShowNearField;
		public bool ShowBeamSpread;
		public float StartElement = 1;
		public PieceVelocityMode VelocityMode = PieceVelocityMode.Shear;
		#endregion

		public PABeamset() { }

		public PABeamset(Piece thePiece, PAProbe theProbe) {
			Piece = thePiece;
			Probe = theProbe;
		}

		/// <summary>
		/// Picks the wave velocity that every wavelength, refraction and near-field calculation
		/// uses.
		/// </summary>
		public float PieceVelocity {
			get {
				if (VelocityMode == PieceVelocityMode.Shear)
					return Piece.VelocityShear;
				else
					return Piece.VelocityLong;
			}
		}

		/// <summary>
		/// Snell's law inverted: returns the incident angle in the wedge for a refracted angle in
		/// the piece. Example: wedge 2330, piece 3240, refracted 45° gives sin α = 2330·0.7071/3240
		/// ≈ 0.5085, so α ≈ 30.6°. If the ratio exceeds 1, Asin yields NaN.
		/// </summary>
		float AlphaAngle(float RefractedAngle) {
			return esgMath.Degrees((float)Math.Asin(Probe.Wedge.Velocity * (float)Math.Sin(esgMath.Radians(RefractedAngle)) / PieceVelocity));
		}

		/// <summary>
		/// Projects the used aperture into the piece by the ratio cos(refracted)/cos(incident), so
		/// the result shrinks as the refracted angle grows relative to the incident angle.
		/// </summary>
		float EffectiveAperture(float RefractedAngle) {
			return (float)((double)UsedAperture * Math.Cos(utMath.Radians(RefractedAngle)) / Math.Cos(utMath.Radians(AlphaAngle(RefractedAngle))));
		}

		/// <summary>
		/// Offsets the point (0, Wedge.Z) by (BeamNum−1) pitches along the wedge angle, then
		/// divides its Y by cos(incident angle) to get the slanted path length to the exit.
		/// </summary>
		public float BeamExitDistance(float BeamNum, float RefractedAngle) {
			esgPoint E = new esgPoint(0, Probe.Wedge.Z).Project((BeamNum - 1) * Probe.Transducer.ElementPitch, Probe.Wedge.Angle);
			return (float)(E.Y / Math.Cos(utMath.Radians(AlphaAngle(RefractedAngle))));
		}

		/// <summary>
		/// BeamNum is 1-based and may be fractional (an aperture centre), so 4.5 sits halfway
		/// between elements 4 and 5 after the decrement. A mirrored wedge measures the element row
		/// angle from the other side (180 minus the angles).
		/// </summary>
		protected esgPoint BeamOrigin(float BeamNum) {
			BeamNum--;
			float angle = Probe.Wedge.BaseAngle + Probe.Wedge.Angle;
			if (Probe.Wedge.Mirror) angle = 180 - Probe.Wedge.Angle - Probe.Wedge.BaseAngle;
			return Probe.Wedge.PointZTop.Project(BeamNum * Probe.Transducer.ElementPitch, angle);
		}

		/// <summary>
		/// Sets the wedge face on the shared beam service first; the overload below leaves the face
		/// from any earlier call unchanged.
		/// </summary>
		protected esgPolyline CalculateBeam(float BeamNum, int Skips, float RefractedAngle, esgLine WedgeFace) {
			Program.srvBeam.WedgeFace = WedgeFace;			
			return CalculateBeam(BeamNum, Skips, RefractedAngle);
		}

		/// <summary>
		/// All inputs live on the shared Program.srvBeam, so these assignments must finish before
		/// ProjectBeam, and later readers of srvBeam.Beam see this beam. Flip mirrors the in-wedge
		/// angle sum about the 270° base direction.
		/// </summary>
		protected esgPolyline CalculateBeam(float BeamNum, int Skips, float RefractedAngle) {
			Program.srvBeam.Origin = BeamOrigin(BeamNum);
			Program.srvBeam.ProjectionAngle = 270 + (AlphaAngle(RefractedAngle) + Probe.Wedge.BaseAngle) * Probe.Wedge.Flip;
			Program.srvBeam.VelocityWedge = Probe.Wedge.Velocity;
			Program.srvBeam.VelocityPiece = PieceVelocity;
			Program.srvBeam.Skips = Skips;
			return Program.srvBeam.ProjectBeam();
		}
		
		public float Wavelength {
			get {
				return PieceVelocity / Probe.Transducer.Frequency;
			}
		}

		public float WavelengthWedge {
			get {
				return Probe.Wedge.Velocity / Probe.Transducer.Frequency;
			}
		}

		/// <summary>
		/// Full divergence angle in the piece: 2·asin(k·λ/D_eff), with k taken from a table for the
		/// DBDrop level. A ratio above 1 gives NaN.
		/// </summary>
		public float BeamSpreadPiece(float RefractedAngle) {
            float k = Program.srvTableLookup.GetKFactor(DBDrop);
			return (float)utMath.Degrees(Math.Asin(k * Wavelength / EffectiveAperture(RefractedAngle)))*2;
		}

		/// <summary>
		/// Same formula in the wedge, using the wedge wavelength and the unprojected aperture.
		/// </summary>
		public float BeamSpreadWedge {
			get {
                float k = Program.srvTableLookup.GetKFactor(DBDrop);
				return (float)utMath.Degrees(Math.Asin(k * WavelengthWedge / UsedAperture)) * 2;
			}
		}

		/// <summary>
		/// 114.59155902616465 equals 2·180/π, so this is the doubled asin in degrees, with the
		/// aperture scaled by 1.75 in place of the refraction-based effective aperture.
		/// </summary>
		public float BeamSpreadPieceEstimate {
			get {
                float k = Program.srvTableLookup.GetKFactor(DBDrop);
				return (float)(114.59155902616465 * Math.Asin(k * Wavelength / (UsedAperture * 1.75f)));
			}
		}

		/// <summary>
		/// The first point is dropped so the first segment starts past the beam origin. For Depth
		/// and Projection, that segment is extended 500 units back and intersected with
		/// _lineFocusReference, which RenderToLayer must build first.
		/// </summary>
		protected void AddFocusDepthMarkerToBeam(esgLayer Layer, esgPolyline Beam) {
			if (FocusType == FocusTypes.None)
				return;

			esgPoint P = new esgPoint();
			esgPolyline B;
			B = Beam.CloneGeometry();
			B.Points.RemoveAt(0);
			esgLine L = B.FirstSegment();
			if (L == null)
				return;
			L.Extend(500, LineExtensions.Start);
			Color C = Program.Options.FocalPointColor;
			if (FocusType == FocusTypes.Depth || FocusType == FocusTypes.Projection) {
				if (_lineFocusReference.Intersect(ref L, ref P)) {
					if (L.OnSegment(ref P)) {
						// The marker is placed at the intersection's distance from the extended
						// segment's start, measured along the clipped beam.
						P = B.PointAlongLine(L.Start.Distance(P));
						Layer.Add(ConstructMarker(P, C, 0.9f));
					}
				}
			} else if (FocusType == FocusTypes.HalfPath) {
				// HalfPath measures FocusLength along the clipped beam and adds a marker once for
				// each segment that reports holding the point.
				P = B.PointAlongLine(FocusLength);
				if (P.IsValid) {
					foreach (esgLine S in B.Segments) {
						if (S.OnSegment(ref P)) {
							Layer.Add(ConstructMarker(P, C, 0.9f));
						}
					}
				}
			}
		}

		/// <summary>
		/// Works on Program.srvBeam.Beam, the beam most recently projected, not on a passed beam.
		/// Returns null when gates are hidden or the beam is shorter than GateStart.
		/// </summary>
		protected esgPolyline AddGateMarkerToBeam(esgLayer Layer) {
			if (!GateShow)
				return null;

			esgPolyline B, P1, P2;
			B = Program.srvBeam.Beam.CloneGeometry();
			B.Points.RemoveAt(0);
			B.BreakAtDistance(GateStart, out P1, out P2);
			if (P2 == null)
				return null;
			// The remainder past GateStart is split again at GateLength; the first piece is the
			// gate. If the beam ends inside the gate, the piece is shorter and gets no end cap.
			P2.BreakAtDistance(GateLength, out P1,out P2);
			P1.LineStyle.Width = 4;
			P1.LineStyle.Color = Program.Options.GateColor;
			P1.LineStyle.StartCap = LineCap.DiamondAnchor;
			if (P1.Length >= GateLength - 0.1)
				P1.LineStyle.EndCap = LineCap.DiamondAnchor;
			Layer.Add(P1);
			return P1;
		}

		/// <summary>
		/// Filled circle with a transparent outline, so only the fill shows.
		/// </summary>
		esgGraphic ConstructMarker(esgPoint Center, Color Color, Single Size) {
			esgEllipse E = new esgEllipse(Center, Size);
			E.FillStyle = new SolidBrush(Color);
			E.Color = Color.Transparent;
			return E;
		}

		/// <summary>
		/// Colours each segment by its index through the options' per-segment palette, so every
		/// beam's first leg shares one colour, its second leg another, and so on.
		/// </summary>
		protected void ColorListBeamColorer(esgLayer SourceLayer, esgLayer DestinationLayer, Color Color1, Color Color2) {
			Int32 I, C;
			C = 0;
			foreach (esgPolyline P in SourceLayer) {
				if (P.Points.Count > C)
					C = P.Points.Count;
			}

			foreach (esgPolyline P in SourceLayer) {
				for (I = 0; I < P.NumSegments; I++) {
					DestinationLayer.Add(new esgLine(new Pen(Program.Options.BeamSegmentColor(I)), P.Segment(I).Start, P.Segment(I).End));
				}
			}
		}

		/// <summary>
		/// Blends one colour per point of the longest polyline. A polyline has one fewer segment
		/// than points, so CA[I] stays in range for every segment index.
		/// </summary>
		protected void GradientBeamColorer(esgLayer SourceLayer, esgLayer DestinationLayer, Color Color1, Color Color2) {
			Int32 I, C;
			C = 0;
			foreach (esgPolyline P in SourceLayer) {
				if (P.Points.Count > C)
					C = P.Points.Count;
			}

			Color[] CA = ColorSpectrum.BlendColors(BeamColorStart, BeamColorEnd, C);
			foreach (esgPolyline P in SourceLayer) {
				for (I = 0; I < P.NumSegments; I++) {
					DestinationLayer.Add(new esgLine(new Pen(CA[I]), P.Segment(I).Start, P.Segment(I).End));
				}
			}
		}

        #region -= Public Properties =-
		/// <summary>
		/// Divides by 25.4 to convert millimetres to inches; the other IN properties below do the
		/// same.
		/// </summary>
		public float GateStartIN {
			get {
				return GateStart / 25.4f;
			}
		}

		public float GateLengthIN {
			get {
				return GateLength / 25.4f;
			}
		}

		public float FocusLengthIN {
			get {
				return FocusLength / 25.4f;
			}
		}

		public float UsedApertureIN {
			get {
				return UsedAperture / 25.4f;
			}
		}

		public float VirtualDiameterIN {
			get {
				return VirtualDiameter / 25.4f;
			}
		}

		/// <summary>
		/// Distance from the first element's edge to the last element's far edge: 16 elements,
		/// pitch 0.6, width 0.5 give 15·0.6 + 0.5 = 9.5.
		/// </summary>
		public float UsedAperture {
			get {
				return (ApertureElements - 1) * Probe.Transducer.ElementPitch + Probe.Transducer.ElementWidth;
			}
		}

		/// <summary>
		/// Returns the incident angle in degrees for the refracted angle, minus the wedge angle.
		/// </summary>
		protected float BeamSweep(float RefractedAngle) {
			float AlphaRad = esgMath.Degrees((float)Math.Asin(Probe.Wedge.Velocity * (float)Math.Sin(esgMath.Radians(RefractedAngle)) / PieceVelocity));
			return AlphaRad - Probe.Wedge.Angle;
		}

		public float VirtualDiameter {
			get {
				return (UsedAperture + Probe.Transducer.ElementWidth) * Probe.Transducer.ElementPassiveWidth * 0.25f;
			}
		}

		/// <summary>
		/// Active aperture area: used length times the element's passive-direction width.
		/// </summary>
		public float AperatureArea {
			get { return UsedAperture * Probe.Transducer.ElementPassiveWidth; }
		}

		public double NearZone {
			get { return NearZoneCorrected(0); }
		}

		/// <summary>
		/// Near field in the piece is N = A/(π·λ). With a wedge path d &gt; 0, the wedge length is
		/// converted to piece-equivalent length d·Vw/Vp and subtracted. Example: N = 50, d = 10,
		/// Vw/Vp = 0.72 gives 50 − 7.2 + 10 = 52.8 from the wedge entry.
		/// </summary>
		public double NearZoneCorrected(double WedgeDistance) {
            
			//calculate near field distance in piece

			double iWavelength = Probe.Transducer.Frequency / PieceVelocity;
			iWavelength = PieceVelocity/Probe.Transducer.Frequency;
			double fResult = (AperatureArea) / (Math.PI * iWavelength);
			
            if (WedgeDistance > 0) {

              double wtime = WedgeDistance / Probe.Wedge.Velocity;
              double ptime = PieceVelocity;
              double l2 = fResult - (WedgeDistance * (Probe.Wedge.Velocity / (double)PieceVelocity));
              
              return WedgeDistance+l2;
			}
			else
            { 
                return Math.Abs(fResult);
            }
		}

        #endregion

		/// <summary>
		/// Writes the shared settings as attributes on a new Beamset element; subclasses append
		/// their own attributes and the BeamsetType tag.
		/// </summary>
		protected XmlElement BuildXMLBaseNode(XmlDocument doc) {
			
            XmlElement BeamsetNode = doc.CreateElement("Beamset");
			iccXML.AddAttribute(BeamsetNode,"Label", Label);
			iccXML.AddAttribute(BeamsetNode,"StartElement", StartElement);
			iccXML.AddAttribute(BeamsetNode, "ApertureElements", ApertureElements);
			iccXML.AddAttribute(BeamsetNode, "NumBeams", NumBeams);
			iccXML.AddAttribute(BeamsetNode, "NumSkips", NumSkips);
			iccXML.AddAttribute(BeamsetNode, "RenderStyle", (int) RenderStyle);
			iccXML.AddAttribute(BeamsetNode, "BeamColor", BeamColorStart);
			iccXML.AddAttribute(BeamsetNode, "BeamColorEnd", BeamColorEnd);
			iccXML.AddAttribute(BeamsetNode, "FillColor", FillColor);
			iccXML.AddAttribute(BeamsetNode, "BufferLevel", BufferLevel);
			iccXML.AddAttribute(BeamsetNode, "DisplayOnDrawing", DisplayOnDrawing);
			iccXML.AddAttribute(BeamsetNode, "VelocityMode", (int)VelocityMode);
			iccXML.AddAttribute(BeamsetNode, "FocusType", (int)FocusType);
			iccXML.AddAttribute(BeamsetNode, "FocusLength", FocusLength);
			iccXML.AddAttribute(BeamsetNode, "GateShow", GateShow);
			iccXML.AddAttribute(BeamsetNode, "GateStart", GateStart);
			iccXML.AddAttribute(BeamsetNode, "GateLength", GateLength);
			iccXML.AddAttribute(BeamsetNode, "ShowNearField", ShowNearField);
			iccXML.AddAttribute(BeamsetNode, "ShowBeamSpread", ShowBeamSpread);
			iccXML.AddAttribute(BeamsetNode, "DBDrop", DBDrop);
			iccXML.AddAttribute(BeamsetNode, "ShowCatch", ShowCatch);
			return BeamsetNode;
		}

		public abstract XmlElement BuildXMLNode(XmlDocument doc);

		/// <summary>
		/// A null node leaves every field unchanged. Optional FillAlpha replaces only the fill
		/// colour's alpha. Optional Frequency writes into the probe's transducer, which any other
		/// holder of that probe also sees.
		/// </summary>
		protected void ParseXMLBaseNode(XmlElement node) {
			if (node == null)
				return;
			StartElement = iccXML.GetAttributeFloat(node, "StartElement");
			ApertureElements = iccXML.GetAttributeInt(node, "ApertureElements");
			NumBeams = iccXML.GetAttributeInt(node, "NumBeams");
			NumSkips = iccXML.GetAttributeInt(node, "NumSkips");
			BeamColorStart = iccXML.GetAttributeColor(node, "BeamColor");
			BeamColorEnd = iccXML.GetAttributeColor(node, "BeamColorEnd", BeamColorStart);
			FillColor = iccXML.GetAttributeColor(node, "FillColor", FillColor);
			int T = iccXML.GetAttributeInt(node, "FillAlpha", -1);
			if (T > -1)
				FillColor = Color.FromArgb(T, FillColor);
			BufferLevel = iccXML.GetAttributeInt(node, "BufferLevel", BufferLevel);
			float f = iccXML.GetAttributeFloat(node, "Frequency", -1);
			if (f > -1)
				Probe.Transducer.Frequency = f;
			RenderStyle = (BeamRenderStyle)iccXML.GetAttributeInt(node, "RenderStyle", 0);
			DisplayOnDrawing = iccXML.GetAttributeBool(node, "DisplayOnDrawing",true);
			Label = iccXML.GetAttribute(node, "Label", Label);
			VelocityMode = (PieceVelocityMode)iccXML.GetAttributeInt(node, "VelocityMode", 1);
			FocusType = (FocusTypes)iccXML.GetAttributeInt(node, "FocusType", 0);
			FocusLength = iccXML.GetAttributeFloat(node, "FocusLength",5f);
			GateShow = iccXML.GetAttributeBool(node, "GateShow", false);
			GateStart = iccXML.GetAttributeFloat(node, "GateStart", 5f);
			GateLength = iccXML.GetAttributeFloat(node, "GateLength", 5f);
			ShowNearField = iccXML.GetAttributeBool(node, "ShowNearField", false);
			ShowBeamSpread = iccXML.GetAttributeBool(node, "ShowBeamSpread", false);
			DBDrop = iccXML.GetAttributeInt(node, "DBDrop",5);
			ShowCatch = iccXML.GetAttributeBool(node, "ShowCatch", false);
		}

		public abstract void ParseXMLNode(XmlElement node);

		public void Copy(PABeamset Source) {
			StartElement = Source.StartElement;
			ApertureElements = Source.ApertureElements;
			NumBeams = Source.NumBeams;
			NumSkips = Source.NumSkips;
			BeamColorStart = Source.BeamColorStart;
			BeamColorEnd = Source.BeamColorEnd;
			FillColor = Source.FillColor;
			BufferLevel = Source.BufferLevel;
			RenderStyle = Source.RenderStyle;
			Label = Source.Label;
			DisplayOnDrawing = Source.DisplayOnDrawing;
			VelocityMode = Source.VelocityMode;
			FocusType = Source.FocusType;
			FocusLength = Source.FocusLength;
			GateShow = Source.GateShow;
			GateStart = Source.GateStart;
			GateLength = Source.GateLength;
			ShowNearField = Source.ShowNearField;
			ShowBeamSpread = Source.ShowBeamSpread;
			DBDrop = Source.DBDrop;
		}

		public abstract System.Drawing.Bitmap Glyph { get; }
		public abstract Boolean IsValid();
		public abstract void RenderToLayer(esgLayer Layer);
		public abstract PABeamset Clone();

		public abstract string BuildVRML();

		/// <summary>
		/// Highest 1-based element a beamset touches; the base reports 0 and subclasses override
		/// it.
		/// </summary>
		public virtual int LastElementUsed {
			get {
				return 0;
			}
		}

		public virtual void MakeBeamsetFitTransducer() { } //supress the beamset to partitian within the number of elements available

		/// <summary>
		/// Builds one transparent quadrilateral per pair of consecutive points. Beam1 must have at
		/// least as many points as Beam2.
		/// </summary>
		protected void AddCoverageBufferToLayer(esgLayer Layer, esgPolyline Beam1, esgPolyline Beam2) {
			int I;
			esgPolygon P;
			for (I = 1; I < Beam2.Points.Count; I++) {
				P = new esgPolygon(new esgPoint[] { Beam1.Points[I-1],Beam1.Points[I],Beam2.Points[I],Beam2.Points[I-1],Beam1.Points[I-1] });
				P.Color = Color.Transparent;
				P._Name = "Coverage";
				Layer.Add(P);
			}
		}

		/// <summary>
		/// Draws only the first segment of each boundary beam, dashed 15 on / 5 off, in the start
		/// colour at alpha 100.
		/// </summary>
		protected void AddLinearBufferToLayer(esgLayer Layer, esgPolyline Beam1, esgPolyline Beam2) {
			Pen P = new Pen(Color.FromArgb(100, BeamColorStart));
			float[] DashPattern = new float[] { 15f, 5f };
			P.DashStyle = DashStyle.Custom;
			P.DashPattern = DashPattern;
			esgLine L;
			L = Beam1.FirstSegment();
			if (L != null) {
				L.LineStyle = P;
				Layer.Add(L);
			}
			L = Beam2.FirstSegment();
			if (L != null) {
				L.LineStyle = P;
				Layer.Add(L);
			}

		}
	}

	public class PABeamsetSpread : PABeamset {
		public float AngleMax = 60;
		public float AngleMin = 60;
		public int ElementStep = 1;

		public PABeamsetSpread() {
			Label = "Linear Spread";
		}

		public PABeamsetSpread(Piece thePiece, PAProbe theProbe)
			: base(thePiece, theProbe) {
			Label = "Linear Spread";
			ApertureElements = 8;
			NumBeams = 1;
		}

		public override Bitmap Glyph {
			get {
				return Resources.beamLinearSpread;
			}
		}

		/// <summary>
		/// Example: start 1, aperture 8, 10 beams, step 1 gives 0 + 7 + 10 = 17, which is invalid
		/// on a 16-element transducer.
		/// </summary>
		public override Boolean IsValid() {
			return !(StartElement - 1 + ApertureElements - 1 + (NumBeams * ElementStep) > Probe.Transducer.TotalElements);
		}

        /// <summary>
        /// Shrinks the beam count first, never below 2, and returns as soon as the beamset fits.
        /// Only then does it shrink the aperture, also not below 2, so a beamset may still exceed
        /// the transducer afterwards.
        /// </summary>
        public override void MakeBeamsetFitTransducer()
        {
            int lastElement = Probe.Transducer.TotalElements;

            if (this.LastElementUsed > lastElement)
            {
                while (this.NumBeams > 2)
                {
                    this.NumBeams--;
                    if (this.LastElementUsed <= lastElement) return;
                }

                while (this.ApertureElements > 2)
                {
                    this.ApertureElements--;
                    if (this.LastElementUsed <= lastElement) break;
                }
            }
        }

		/// <summary>
		/// Example: start 1, 10 beams, step 1, aperture 8 gives 1 + 9 + 7 = 17.
		/// </summary>
		public override int LastElementUsed {
			get {
				return (int)(StartElement + (NumBeams - 1) * ElementStep + ApertureElements - 1);
			}
		}

		/// <summary>
		/// Centre of the first aperture as a fractional element number: start 1 with 8 elements
		/// gives 4.5.
		/// </summary>
		public float FirstBeamCenter {
			get {
				return StartElement + (ApertureElements - 1) / 2f;
			}
		}

		public float LasttBeamCenter {
			get {
				return StartElement + (NumBeams - 1) * ElementStep + (ApertureElements - 1) / 2f;
			}
		}

		public float BeamDeviation {
			// With one beam there is no step between beams, so the deviation is zero.
			get { return NumBeams > 1 ? (AngleMax - AngleMin) / (NumBeams - 1) : 0; }
		}

		/// <summary>
		/// Evaluates the near field only at the two extreme beams (first at AngleMin, last at
		/// AngleMax), each with its exit distance as the wedge path, and keeps the smaller.
		/// NearFieldMax keeps the larger.
		/// </summary>
		public float NearFieldMin {
			get {
				double f1 = NearZoneCorrected(BeamExitDistance(FirstBeamCenter, AngleMin));
				double f2 = NearZoneCorrected(BeamExitDistance(LasttBeamCenter, AngleMax));
				return (float)(f1 < f2 ? f1 : f2);
			}
		}

		public float NearFieldMax {
			get {
				double f1 = NearZoneCorrected(BeamExitDistance(FirstBeamCenter, AngleMin));
				double f2 = NearZoneCorrected(BeamExitDistance(LasttBeamCenter, AngleMax));
				return (float)(f1 > f2 ? f1 : f2);
			}
		}

		public float NearFieldMinIN {
			get {
				return NearFieldMin / 25.4f;
			}
		}

		public float NearFieldMaxIN {
			get {
				return NearFieldMax / 25.4f;
			}
		}

		public float BeamSpreadPieceMin {
			get {
				return BeamSpreadPiece(AngleMin);
			}
		}

		public float BeamSpreadPieceMax {
			get {
				return BeamSpreadPiece(AngleMax);
			}
		}

		/// <summary>
		/// Marks every element covered by any beam's aperture, then draws one rectangle per element
		/// below the zero line. LastElementUsed must not exceed TotalElements, or the marking index
		/// runs past the array.
		/// </summary>
		public void RenderElementUsage(esgLayer Layer) {
			Int32 Height = 5;
			esgRectangle ER;
			esgText T;
			Int32 NumElements = Probe.Transducer.TotalElements;
			bool[] EA = new bool[NumElements];

			for (Int32 X = 0; X < NumBeams; X++) {
				for (Int32 Y = 0; Y < ApertureElements; Y++) {
					EA[(int)(StartElement - 1 + X * ElementStep + Y)] = true;
				}
			}

			for (Int32 I = 0; I < NumElements; I++) {
				ER = new esgRectangle(I * Probe.Transducer.ElementPitch, 0, I * Probe.Transducer.ElementPitch + Probe.Transducer.ElementWidth, -Height);
				ER.Color = Color.DarkGray;
				if (EA[I])
					ER.FillStyle = new SolidBrush(Color.LightSlateGray);
				else
					ER.FillStyle = new SolidBrush(Color.Gainsboro);
				Layer.Add(ER);
			}

			T = new esgText(Color.Black, NumElements * Probe.Transducer.ElementPitch, 0, NumElements.ToString());
			T.Alignment = TextAlignmentEnum.BottomRight;
			T.Scale = 0.3f;
			Layer.Add(T);

			T = new esgText(Color.Black, 0, 0, "1");
			T.Alignment = TextAlignmentEnum.MiddleLeft;
			T.Scale = 0.3f;
			Layer.Add(T);
		}

		/// <summary>
		/// Order matters. The wedge face and focus reference line are set first because
		/// CalculateBeam and the focus markers read them. If either extreme beam fails to project,
		/// nothing is drawn.
		/// </summary>
		public override void RenderToLayer(esgLayer Layer) {
			if (!DisplayOnDrawing)
				return;
			esgPolyline BF1, BL1, T1;
			esgLayer SL = new esgLayer();
			
			Program.srvBeam.WedgeFace = Probe.Wedge.WedgeFace();
			_lineFocusReference = Probe.Wedge.ConstructFocusReferenceLine(FocusType, FocusLength);
			
			
			BF1 = CalculateBeam(FirstBeamCenter, NumSkips, AngleMin);
			if (BF1 == null)
				return;
			BL1 = CalculateBeam(LasttBeamCenter, NumSkips, AngleMax);
			if (BL1 == null)
				return;

			if (ShowBeamSpread) {
				// The first beam is offset by negative spread and the last by positive, so the
				// envelope opens outward. Flip keeps that direction on mirrored wedges.
				var P1 = Program.srvBeam.BeamSpreadOffset(ref BF1, -BeamSpreadWedge * Probe.Wedge.Flip, -BeamSpreadPiece(AngleMin) * Probe.Wedge.Flip);
				var P2 = Program.srvBeam.BeamSpreadOffset(ref BL1, BeamSpreadWedge * Probe.Wedge.Flip, BeamSpreadPiece(AngleMax) * Probe.Wedge.Flip);
				SL.Add(P1);
				SL.Add(P2);
				// BufferLevel is a percentage scaled to 0–55, so 50 gives 27.
				Int32 C1 = (Int32)(55 * (BufferLevel / 100f));
				Program.srvBeam.FillBeamBounrary(Layer, P1, P2, C1);
			}
						

			float Deg = BeamDeviation;
			float D1;
			Color[] CA = ColorSpectrum.BlendColors(BeamColorStart, BeamColorEnd, NumBeams);
			esgPolyline[] BA = new esgPolyline[NumBeams];

			for (int API = 0; API < NumBeams; API++) {
				// Angles step evenly: AngleMin 40, AngleMax 70, 4 beams give 10° steps (40, 50,
				// 60, 70).
				D1 = AngleMin + Deg * API;

				BA[API] = CalculateBeam(StartElement + (API * ElementStep) + (ApertureElements - 1) / 2f, NumSkips, D1);
				if (BA[API] != null) {
					BA[API].Color = CA[API];
					SL.Add(BA[API]);
					if (ShowNearField) {
						// The beam's first segment length, its path inside the wedge, is passed as
						// the wedge distance for the near-field correction.
						T1 = Program.srvBeam.NearFieldBeam(ref BA[API],NearZoneCorrected(BA[API].FirstSegment().Length));
						SL.Add(T1);
					}
				}
				// Reads srvBeam.Beam, so it marks the beam just calculated in this iteration.
				AddGateMarkerToBeam(Layer);
			}

			// The boundary beams use element numbers StartElement and LastElementUsed, the outer
			// edges of the covered elements, not aperture centres.
			AddLinearBufferToLayer(Layer, CalculateBeam(StartElement, NumSkips, AngleMin), CalculateBeam(LastElementUsed, NumSkips, AngleMax));
			
			// Beams are collected in SL and reach Layer only through one colouring path. Focus
			// markers are added after, so they draw on top.
			if (RenderStyle == BeamRenderStyle.GradientBeam)
				GradientBeamColorer(SL, Layer, BeamColorStart, BeamColorEnd);
			else if (RenderStyle == BeamRenderStyle.ColorList)
				ColorListBeamColorer(SL, Layer, BeamColorStart, BeamColorEnd);
			else
				SL.CopyGraphicsToLayer(Layer);

			for (int API = 0; API < NumBeams; API++) {
				if (BA[API] != null)
					AddFocusDepthMarkerToBeam(Layer, BA[API]);
			}
		}

		public override XmlElement BuildXMLNode(XmlDocument doc) {
			XmlElement BeamsetNode = BuildXMLBaseNode(doc);
			iccXML.AddAttribute(BeamsetNode, "BeamsetType", "utBeamsetSpread");
			iccXML.AddAttribute(BeamsetNode, "AngleMin", AngleMin);
			iccXML.AddAttribute(BeamsetNode, "AngleMax", AngleMax);
			iccXML.AddAttribute(BeamsetNode, "ElementStep", ElementStep);
			return BeamsetNode;
		}

		/// <summary>
		/// A node whose BeamsetType differs is ignored entirely, leaving this object unchanged.
		/// </summary>
		public override void ParseXMLNode(XmlElement node) {
			if (String.Compare(iccXML.GetAttribute(node, "BeamsetType"), "utBeamsetSpread") != 0) 
				return;

			ParseXMLBaseNode(node);
			AngleMin = iccXML.GetAttributeFloat(node, "AngleMin");
			AngleMax = iccXML.GetAttributeFloat(node, "AngleMax");
			ElementStep = iccXML.GetAttributeInt(node, "ElementStep");
		}

		/// <summary>
		/// The constructor sets this type's defaults; Copy then overwrites the shared settings, and
		/// the three spread fields are copied here.
		/// </summary>
		public override PABeamset Clone() {
			PABeamsetSpread Node = new PABeamsetSpread(Piece, Probe);
			Node.Copy(this);
			Node.AngleMin = AngleMin;
			Node.AngleMax = AngleMax;
			Node.ElementStep = ElementStep;
			return Node;
			
		}

		/// <summary>
		/// Renders into a fresh layer and extrudes it by 1 unit. A hidden beamset yields an empty
		/// string.
		/// </summary>
		public override string BuildVRML() {
			if (!DisplayOnDrawing)
				return "";
			esgLayer L = new esgLayer();
			RenderToLayer(L);
			return VRML.ExtrudeLayer(L, 1f, false);
		}

	}

}
