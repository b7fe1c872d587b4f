/*
 * Models an ultrasonic probe as a wedge paired with a transducer: it draws the probe in side, top
 * and preview views, works out its acoustic figures, and saves it to XML and VRML. The constructor
 * links the transducer to its wedge, and Clone relinks the copied pair so a clone does not point
 * back at the original's wedge. The render methods write the probe's settings (Mirror,
 * FrontPosition, SidePosition, pin mode) into the wedge before asking it for geometry, so the
 * wedge keeps whatever the last render call set. AddBeamsetsToDrawing feeds the wedge and piece
 * velocities into Program.srvBeam to trace the beam and its spread.
 */
#region using

using System;
using System.Text;
using ESGraphics3;
using System.Drawing;
using System.Drawing.Drawing2D;
using ZennoRia.UT;
using ZennoRia.UTObjects.Base;

using iccLibrary;
#endregion


namespace ZennoRia.UTObjects.Traditional
{
	public class UTProbe: Probe
	{
		/// <summary>
		/// Taken from Program.srvBeam when the probe is built; AddBeamsetsToDrawing sets every beam
		/// input it relies on before each ProjectBeam call.
		/// </summary>
		protected UTBeam srvBeam = Program.srvBeam;
		protected esgRayTrace srvRayTrace = new esgRayTrace();


		public PieceVelocityMode VelocityMode = PieceVelocityMode.Shear;		

		public BeamRenderStyle BeamStyle;
		public bool Mirror;		
		/// <summary>
		/// Passed to srvBeam.Skips and saved in XML under the attribute name "HalfSkips".
		/// </summary>
		public int Skips = 2;
		public bool ShowNearField;
		public bool ShowBeamSpread = true;

		
		
		
		/// <summary>
		/// The default comes from Program.Options when the probe is created; later option changes
		/// do not reach existing probes.
		/// </summary>
		public Color BeamFillColor = Program.Options.BeamSpreadColor;
		public Color BeamLineColor = Color.Red;
		/// <summary>
		/// Used as the alpha argument of Color.FromArgb, so it must stay within 0 to 255 or filling
		/// the beam spread throws.
		/// </summary>
		public int BeamFillAlpha = 100;



		public UTTransducer Transducer;
		public UTWedge Wedge;
		
		#region constructors
		
		public UTProbe()
		{			
			Wedge = new UTWedge();
			// Starts the probe one wedge length behind the origin; a wedge of length 30 gives a
			// FrontPosition of -30.
			FrontPosition = -Wedge.Length;
			Transducer = new UTTransducer();
			Transducer.Wedge = Wedge;
		}

		/// <summary>
		/// Clears the transducer's wedge link before dropping the transducer itself; any later
		/// render or property call on this probe will then fail on a null reference.
		/// </summary>
		public override void Dispose()
		{
			Transducer.Wedge = null;
			Wedge = null;
			Transducer = null;
		}
		
		/// <summary>
		/// Copy does not copy Wedge or Transducer, so they are cloned here first and the cloned
		/// transducer is pointed at the cloned wedge.
		/// </summary>
		public virtual UTProbe Clone()
		{
			UTProbe p = new UTProbe();
			p.Wedge = Wedge.Clone();
			p.Transducer = Transducer.Clone();
			p.Transducer.Wedge = p.Wedge;
			p.Copy(this);
			return p;
		}

		public virtual void Copy(UTProbe Source)
		{
			base.Copy(Source);

			FrontPosition = Source.FrontPosition;
			SidePosition = Source.SidePosition;
			Skips = Source.Skips;
			Mirror = Source.Mirror;
			BeamLineColor = Source.BeamLineColor;
			BeamFillColor = Source.BeamFillColor;
			BeamFillAlpha = Source.BeamFillAlpha;
			VelocityMode = Source.VelocityMode;
			BeamStyle = Source.BeamStyle;
			ShowNearField = Source.ShowNearField;
			ShowBeamSpread = Source.ShowBeamSpread;
		}
		
		#endregion 

		/// <summary>
		/// Any mode other than Shear falls through to the longitudinal velocity of the shared
		/// Program.Piece.
		/// </summary>
		public virtual float PieceVelocity
		{
			get
			{
				if (VelocityMode == PieceVelocityMode.Shear)
					return Program.Piece.VelocityShear;
				else//longitudinal
                    return Program.Piece.VelocityLong;
			}
		}		
		
		#region Drawing stuff
		public override void RenderSideView(esgLayer Layer)
		{
			if (!DisplayOnDrawing)
				return;
			// These assignments must come before ConstructSideOutline, because the outline is
			// built from the wedge's current state.
			Wedge.Mirror = Mirror;
			Wedge.PinMode = PinMode;
			Wedge.ExitPosition = FrontPosition;
			Wedge.PreviewMode = false;
			Wedge.OffsetAngle = _fltOffsetAngle;
			Wedge.FrontY = FrontY;
			esgPolygon pgWedge = Wedge.ConstructSideOutline();
			Layer.Add(pgWedge);
			if (ShowDimsWedge)
				Wedge.RenderSideOutlineDimensions(Layer, Mirror, pgWedge);
			if (ShowDimPosition)
				Wedge.RenderSideOffsetDimension(Layer, FrontPosition);

			if (ShowWedgePartNumber)
				Wedge.RenderSidePartLabel(Layer, Mirror, FrontPosition);
			
			Layer.Add(Transducer.ConstructTransducerOutline());
			if (ShowTransducerPartNumber)
				Transducer.RenderSidePartLabel(Layer, Mirror, FrontPosition);
			
			if (ShowProbeLabel)
				RenderSideProbeLabel(Layer, Name, Mirror);
		}

		public override void RenderTopView(esgLayer Layer)
		{			
			if (!DisplayOnDrawing)
				return;

			Wedge.SidePosition = SidePosition;
			Wedge.RenderTopView(Layer, Mirror, FrontPosition, ShowDimsWedge);

			if (ShowProbeLabel)
				RenderTopProbeLabel(Layer, Name, Mirror, FrontPosition);
		}

		/// <summary>
		/// Leaves the wedge unmirrored and in preview mode; RenderSideView resets Mirror,
		/// ExitPosition and PreviewMode on its next call, but PinMode, OffsetAngle and FrontY stay
		/// at whatever the last side render set.
		/// </summary>
		public override void RenderPreview(esgLayer Layer)
		{
			Wedge.Mirror = false;
			Wedge.ExitPosition = -Wedge.ExitPoint;
			Wedge.PreviewMode = true;
			esgPolygon pg = Wedge.ConstructSideOutline();
			Layer.Add(pg);
			Wedge.RenderFrontView(Layer);
			Wedge.RenderSideOutlineDimensions(Layer, false, pg);
			Layer.Add(Transducer.ConstructTransducerOutline());
			Layer.Add(Wedge.ConstructSideExitLine());
		}

		#region Label and dimension rendering
		public void RenderSideProbeLabel(esgLayer Layer, string Label, bool Mirror)
		{
			esgPoint ptLabel = Wedge.PointFrontTop;
			RenderSideProbeLabel(Layer, Label, Mirror, ptLabel);
		}

		public void RenderSideProbeLabel(esgLayer Layer, string Label, bool Mirror, esgPoint ptLabel)
		{
			// Centred above the wedge's front top point normally, and right-aligned when mirrored.
			TextAlignmentEnum Alignment = TextAlignmentEnum.CenterBottom;
			if (Mirror)
				Alignment = TextAlignmentEnum.RightBottom;

			// The text is rotated by the wedge base angle times Flip, so it follows the sloping
			// wedge top.
			Layer.Add(new esgText(Program.Options.LabelTextColor, ptLabel.X, ptLabel.Y, Label, Alignment, Wedge.BaseAngle * Wedge.Flip));
		}

		public void RenderTopProbeLabel(esgLayer Layer, string Label, bool Mirror, float ExitPointX)
		{
			// The label sits one ExitPoint distance past the given X, to the right normally and to
			// the left when mirrored.
			if (!Mirror)
				Layer.Add(new esgText(Program.Options.LabelTextColor, ExitPointX + Wedge.ExitPoint, Wedge.SidePosition, Label, TextAlignmentEnum.LeftCenter));
			else
				Layer.Add(new esgText(Program.Options.LabelTextColor, ExitPointX - Wedge.ExitPoint, Wedge.SidePosition, Label, TextAlignmentEnum.RightCenter));
		}
	
		#endregion 
		#endregion 


		/// <summary>
		/// Near-field length along the beam, with the wedge path converted to the piece's velocity.
		/// Example with a round crystal: diameter 10, frequency 5 and piece velocity 3.2 give a
		/// wavelength of 0.64 and a crystal near field of 100 / 2.56 = 39.06; with a wedge path of
		/// 10 and wedge velocity 2.33, nf = 39.06 - 7.28 = 31.78, and the result is 41.78.
		/// </summary>
		public double NearField
		{
			get
			{
				double wedgeLength = Wedge.ConstructSideExitLine().Length;
				float velPiece = PieceVelocity;
				double wavelength = velPiece / Transducer.Frequency;
				double crystalNearField = 0;
				if (Transducer.ShapeType == UTTransducerType.Round)
				{
					crystalNearField = Math.Pow(Transducer.Diameter, 2) / (4 * wavelength);
				}
				else//rectangular
				{
					// A rectangular crystal uses width times length over pi times the wavelength
					// in place of the round D²/(4λ) formula.
					double area = Transducer.Width * Transducer.Length;
					crystalNearField = area / (Math.PI * wavelength);
				}
				// The wedge path, scaled by the wedge-to-piece velocity ratio, is the part of the
				// near field already used up inside the wedge.
				double nf = crystalNearField - wedgeLength * (Wedge.Velocity / PieceVelocity);
				return wedgeLength + nf;
			}
		}

		
		public float Wavelength
		{
			get
			{
				return PieceVelocity / Transducer.Frequency;
			}
		}

		public float WavelengthWedge
		{
			get{return Wedge.Velocity / Transducer.Frequency;}
		}
		
		
		public float BeamAngle
		{
			get{return utMath.RefractedAngle(Wedge.Angle, Wedge.Velocity, PieceVelocity);}				
		}	
		
		public float BeamSpreadPiece
		{
			// Full spread angle in degrees, 2·asin(Kλ/D); with K = 1, λ = 0.64 and D = 10 this
			// gives about 7.33°. Math.Asin returns NaN when Kλ/D exceeds 1.
			get{return (float)(2 * Math.Asin(this.Transducer.KFactor * this.Wavelength / (this.Transducer.Diameter))*(180 / Math.PI));}
		}
		
		public float BeamSpreadWedge
		{
			get{return (float)(2 * Math.Asin(Transducer.KFactor * WavelengthWedge / (Transducer.Diameter))*(180 / Math.PI));}
		}
		
		public float theta_p
		{
			// Uses the same formula as BeamSpreadPiece.
			get{return (float)(2 * Math.Asin(Transducer.KFactor * Wavelength / (Transducer.Diameter))*(180 / Math.PI));}
		}
		
		public esgPoint BeamOriginPoint//where the beam contacts the wedge interface			
		{get{return Wedge.ConstructSideExitLine().End;}}
		
		
		
		public float RefractedAngle()
		{return utMath.RefractedAngle(Wedge.Angle, Wedge.Velocity, PieceVelocity);}

		/// <summary>
		/// Sign convention: left-side wedges keep the positive angle and any other side gets it
		/// negated.
		/// </summary>
		public float RefractedAngle(WedgeSides WedgeSide, float WedgeAngle)
		{
			float phi2 = utMath.RefractedAngle(WedgeAngle, Wedge.Velocity, PieceVelocity);
			if (WedgeSide == WedgeSides.Left)
				return phi2;
			else
				return -phi2;
		}
		
		public float IncidentAngle(WedgeSides WedgeSide)
		{
			float angIn = Wedge.Angle;
			if (WedgeSide == WedgeSides.Left)
				return angIn;
			else
				return -angIn;
		}

		public float RefractedAngle(WedgeSides WedgeSide)
		{
			float phi2 = utMath.RefractedAngle(Wedge.Angle, Wedge.Velocity, PieceVelocity);
			if (WedgeSide == WedgeSides.Left)
				return phi2;
			else
				return -phi2;
		}

		/// <summary>
		/// An unmirrored probe gives the positive refracted angle, and a mirrored one gives the
		/// negative.
		/// </summary>
		public float RefractedAngle(bool Mirror)
		{
			float phi2 = utMath.RefractedAngle(Wedge.Angle, Wedge.Velocity, PieceVelocity);
			if (!Mirror) 
				return phi2;
			else//right wedge
				return -phi2;
		}

		public void AddBeamsetsToDrawing(esgLayer Layer)
		{
			// The beam axis is taken from the inverted wedge exit line, and its start and angle
			// set where and in which direction the beam is projected.
			esgLine axis = Wedge.ConstructSideExitLine().Invert();			
			srvBeam.VelocityWedge = Wedge.Velocity;
			srvBeam.VelocityPiece = PieceVelocity;
			srvBeam.Origin = axis.Start;
			srvBeam.ProjectionAngle = axis.Angle;
			srvBeam.Skips = Skips;
			srvBeam.WedgeFace = null;
			esgPolyline beam = srvBeam.ProjectBeam();
			beam.LineStyle = new Pen(new SolidBrush(BeamLineColor), 1);
			beam.LineStyle.LineJoin = LineJoin.MiterClipped;
			beam.Color = BeamLineColor;
			if (ShowBeamSpread)
			{
				esgPolyline upper, lower;
				// beam is passed by ref, so this call may replace the polyline that is added to
				// the layer at the end.
				srvBeam.BeamSpreadBoundaries(ref beam, this.BeamSpreadWedge, BeamSpreadPiece, out upper, out lower);
				// The fill and both boundary lines are drawn only when both boundaries were
				// produced.
				if ((upper != null) && (lower != null))
				{
                    srvBeam.FillBeamBounrary(Layer, upper, lower, Color.FromArgb(BeamFillAlpha, BeamFillColor));
					Layer.Add(upper);
					Layer.Add(lower);	
				}
			}
			if (ShowNearField)
			{
				try
				{
					// If NearField or NearFieldBeam throws, the marker is left out and the main
					// beam is still added below.
					Layer.Add(srvBeam.NearFieldBeam(ref beam, NearField));
				}
				catch
				{
				}
			}
			Layer.Add(beam);
		}
		
		/// <summary>
		/// A probe hidden from the drawing adds nothing to the VRML scene.
		/// </summary>
		public override string BuildVRML()
		{
			if (!DisplayOnDrawing)
				return "";
			
			StringBuilder sb = new StringBuilder();

			sb.AppendLine("# Probe " + Name);

			// add wedge
			sb.Append(((IVRML)Wedge).BuildVRML());

			// add tranducer
			sb.Append(((IVRML)Transducer).BuildVRML());
			// add beamset
			esgLayer layer = new esgLayer();
			// The beam is traced into a temporary layer so it can be extruded to a thickness of
			// 0.1 without touching any on-screen layer.
			AddBeamsetsToDrawing(layer);
			sb.Append(VRML.ExtrudeLayer(layer, 0.1f, false));

			return sb.ToString();
		}


        #region data persistence

        #region XML data persistence

        public override System.Xml.XmlElement BuildXMLNode(System.Xml.XmlDocument doc)
        {
            System.Xml.XmlElement node = base.BuildXMLNode(doc);
            // The "Type" attribute is set to "UT"; the wedge and transducer follow as child
            // elements.
            iccXML.AddAttribute(node, "Type", "UT");
            PopulateXMLNode(node);
            node.AppendChild(Wedge.BuildXMLNode(doc));
            node.AppendChild(Transducer.BuildXMLNode(doc));

            return node;
        }

		protected override void PopulateXMLNode(System.Xml.XmlElement node)
		{
			base.PopulateXMLNode(node);
            iccXML.AddAttribute(node, "HalfSkips", Skips);
            iccXML.AddAttribute(node, "Mirror", Mirror);
            // Enums are saved as their integer values and cast back when parsed.
            iccXML.AddAttribute(node, "VelocityMode", (int)VelocityMode);
            iccXML.AddAttribute(node, "BeamFillColor", BeamFillColor);
            iccXML.AddAttribute(node, "BeamLineColor", BeamLineColor);
            iccXML.AddAttribute(node, "BeamStyle", (int)BeamStyle);
            iccXML.AddAttribute(node, "BeamFillAlpha", BeamFillAlpha);
            iccXML.AddAttribute(node, "ShowNearField", ShowNearField);
            iccXML.AddAttribute(node, "ShowBeamSpread", ShowBeamSpread);
		}


        public override void ParseXMLNode(System.Xml.XmlElement node)
        {            
            // An exception from the base parse is swallowed, so the wedge, transducer and probe
            // fields below still load.
            try { base.ParseXMLNode(node); }
            catch { }
            Wedge.ParseXMLNode((System.Xml.XmlElement)iccXML.FindNode(node, "UTWedge"));
            Transducer.ParseXMLNode((System.Xml.XmlElement)iccXML.FindNode(node, "UTTransducer"));
            Skips = iccXML.GetAttributeInt(node, "HalfSkips");
            Mirror = iccXML.GetAttributeBool(node, "Mirror");
            // A missing VelocityMode attribute falls back to 1, and a missing BeamStyle to 0.
            VelocityMode = (PieceVelocityMode)(iccXML.GetAttributeInt(node, "VelocityMode", 1));
            BeamFillAlpha = (iccXML.GetAttributeInt(node, "BeamFillAlpha"));
            BeamFillColor = (iccXML.GetAttributeColor(node, "BeamFillColor"));
            BeamLineColor = (iccXML.GetAttributeColor(node, "BeamLineColor"));
            BeamStyle = (BeamRenderStyle)(iccXML.GetAttributeInt(node, "BeamStyle", 0));
            ShowNearField = (iccXML.GetAttributeBool(node, "ShowNearField"));
            ShowBeamSpread = (iccXML.GetAttributeBool(node, "ShowBeamSpread"));
        }
        #endregion

        #endregion 
	}
}
