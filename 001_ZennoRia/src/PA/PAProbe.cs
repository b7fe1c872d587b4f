/*
 * A phased-array probe that owns a wedge, a transducer bound to that wedge, and a list of beam
 * buttons whose beamsets it fits, exports and serializes. Each render method first pushes the
 * probe's position, mirroring and, in side view, pin mode and offset angle into the wedge, then
 * asks the wedge and transducer to draw. So the wedge keeps whatever state the last rendered view
 * gave it. XML output holds the base attributes, a Type="PA" marker, then wedge, transducer and
 * beamset child elements; parsing reads back the Wedge and Transducer children.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Xml;
using ZennoRia.PA;
using ZennoRia.UTObjects;
using ESGraphics3;
using iccLibrary;

namespace ZennoRia.PA
{
    public class PAProbe:Probe
    {
        /// <summary>
        /// Each button wraps one beamset (BeamsetPA); list order sets the "#Beamset n" index in
        /// VRML and the order of beamset elements in XML.
        /// </summary>
        public List<BeamButton> Beamsets = new List<BeamButton>();
        /// <summary>
        /// Copied to Wedge.Mirror when drawing; the side view inverts it when the pin mode is
        /// PinID.
        /// </summary>
        public bool Mirrored = false;
        /// <summary>
        /// The `new` modifier hides the base Transducer and Wedge fields, so code holding a Probe
        /// reference reads the base fields, not these.
        /// </summary>
        public new PATransducer Transducer;
        public new PAWedge Wedge;
        /// <summary>
        /// The wedge is created first because the transducer takes it in its constructor. The fill
        /// alpha of 20 out of 255 draws both parts nearly transparent.
        /// </summary>
        public PAProbe()
        {
            Wedge = new PAWedge();
            Transducer = new PATransducer(Wedge);
            Wedge.FillColor = Color.FromArgb(20, Color.Blue);
            Transducer.FillColor = Color.FromArgb(20, Color.Blue);
            if (Program.Piece.PieceMode == PieceTypeEnum.IDOD)
                PinMode = ProbePinModes.PinOD;

        }
		/// <summary>
		/// After each beamset is refitted, the button reloads its parameters so the values it shows
		/// match the changed beamset.
		/// </summary>
		public void MakeBeamsetFitTransducer()
		{
			foreach (BeamButton beam in Beamsets)
			{
				beam.BeamsetPA.MakeBeamsetFitTransducer();
				beam.ReloadParametersFromObjects();
			}
		}
        /// <summary>
        /// Returns an empty string when hidden. Otherwise it returns wedge, transducer and beamset
        /// VRML in that order, each beamset preceded by a zero-based marker such as "#Beamset 0".
        /// </summary>
        public override string BuildVRML()
        {
            if (!DisplayOnDrawing)
                return "";

            StringBuilder strBuilder = new StringBuilder();
            strBuilder.AppendLine("# Probe " + Name);
            strBuilder.Append(Wedge.BuildVRML());
            strBuilder.Append(Transducer.BuildVRML());

            for (int ibCount = 0; ibCount < Beamsets.Count; ibCount++)
            {
                BeamButton btn = Beamsets[ibCount];
                strBuilder.AppendLine("#Beamset " + ibCount);
                strBuilder.AppendLine(btn.BeamsetPA.BuildVRML());
            }
            return strBuilder.ToString();
        }
        /// <summary>
        /// Clears only the wedge and transducer references; the Beamsets list is left as it is.
        /// </summary>
        public override void Dispose()
        {
            Wedge = null;
            Transducer = null;
        }
        public virtual new PAProbe Clone()
        {
            PAProbe p = new PAProbe();
            p.Wedge = Wedge.Clone();
            p.Transducer = Transducer.Clone();
            // Rebinds the cloned transducer to the cloned wedge, so the clone does not draw
            // against the source probe's wedge.
            p.Transducer.Wedge = p.Wedge;

            p.Copy(this);

            return p;
        }
        /// <summary>
        /// The base Copy handles name and display flags; this adds the mirroring and the front and
        /// side positions.
        /// </summary>
        public virtual void Copy(PAProbe Source)
        {
            base.Copy(Source);
            Mirrored = Source.Mirrored;

            FrontPosition = Source.FrontPosition;
            SidePosition = Source.SidePosition;
        }

        public override void SaveProbeSet(string FileName)
        {
            XmlDocument xml = new XmlDocument();
            xml.AppendChild(BuildXMLNode(xml));
            xml.Save(FileName);
        }

        public override void LoadProbeSet(string FileName)
        {

        }

        public override XmlElement BuildXMLNode(XmlDocument doc)
        {
            XmlElement node = doc.CreateElement("Probe");
            PopulateXMLNode(node);
            return node;
        }
        /// <summary>
        /// The base attributes go on first, then the "PA" type marker, then the child elements in
        /// the order wedge, transducer, beamsets.
        /// </summary>
        protected override void PopulateXMLNode(XmlElement node)
        {
            base.PopulateXMLNode(node);
            iccXML.AddAttribute(node, "Type", "PA");
            iccXML.AddAttribute(node, "Mirrored", Mirrored);
			node.AppendChild(Wedge.BuildXMLNode(node.OwnerDocument));
			node.AppendChild(Transducer.BuildXMLNode(node.OwnerDocument));
			foreach (var item in Beamsets)
			{
				var nd = item.BeamsetPA.BuildXMLNode(node.OwnerDocument);
				node.AppendChild(nd);
			}
        }
        public override void ParseXMLNode(XmlElement node)
        {
            // A failure in the base parse is swallowed so that Mirrored, wedge and transducer are
            // still read.
            try { base.ParseXMLNode(node); } catch { }
            
            Mirrored = iccXML.GetAttributeBool(node, "Mirrored");
			Wedge.ParseXMLNode(iccXML.FindNode(node, "Wedge"));
			Transducer.ParseXMLNode(iccXML.FindNode(node, "Transducer"));
		}
        /// <summary>
        /// Resets mirroring, offset angle and both front positions to zero, so the preview draws an
        /// unmirrored wedge at the origin. This also overwrites the probe's own FrontPosition.
        /// </summary>
        public override void RenderPreview(esgLayer Layer)
        {
            Wedge.Mirror = false;
            Wedge.OffsetAngle = 0;
            FrontPosition = 0;
            Wedge.FrontPosition = 0;
            Wedge.RenderSideView(Layer, true);
            Wedge.RenderFrontView(Layer);
            Transducer.AddTransducerBaseLineToLayer(Layer);
            Wedge.AddWedgeDimensionsToLayer(Layer,PAWedge.WedgeLabelEnum.Measurents);
        }
        public override void RenderSideView(esgLayer Layer)
        {
            if (!DisplayOnDrawing)
                return;
			
			Wedge.PinMode = PinMode;
			Wedge.FrontPosition = FrontPosition;
            Wedge.SidePosition = SidePosition;
            Wedge.FrontY = FrontY;
            Wedge.Mirror = Mirrored;
            Wedge.OffsetAngle = _fltOffsetAngle;
			
			// PinID flips the mirroring: with Mirrored false and pin mode PinID, the wedge draws
			// mirrored.
			if (PinMode == ProbePinModes.PinID)
                Wedge.Mirror = !Mirrored;

            Wedge.RenderSideView(Layer,false);
            Transducer.AddTransducerBaseLineToLayer(Layer);

            if (ShowTransducerPartNumber)
                Transducer.AddPartNumberToLayer(Layer);

            if (ShowProbeLabel)
                Wedge.AddProbeLabelToLayer(Layer, Name);

            if (ShowDimPosition)
                Wedge.AddFrontPositionDimensionsToLayer(Layer);

            if (ShowDimsWedge)
                Wedge.AddWedgeDimensionsToLayer(Layer, PAWedge.WedgeLabelEnum.Measurents);

            if (ShowWedgePartNumber)
                Wedge.AddPartNumberToLayer(Layer);
        }
        /// <summary>
        /// Only the front position, side position and mirroring are set here. The wedge's pin mode,
        /// FrontY and offset angle keep the values from earlier calls, such as a previous side
        /// view.
        /// </summary>
        public override void RenderTopView(esgLayer Layer)
        {
            if (!DisplayOnDrawing)
                return;



            Wedge.FrontPosition = FrontPosition;
            Wedge.SidePosition = SidePosition;
            Wedge.Mirror = Mirrored;
            

            Wedge.RenderTopView(Layer);

            if (ShowProbeLabel)
                Wedge.AddProbeLabelTopView(Layer, Name);

            if (ShowDimPosition)
                Wedge.AddFrontPositionDimensionsTopView(Layer);

            if (ShowDimsWedge)
                Wedge.AddWedgeDimensionsTopView(Layer, PAWedge.WedgeLabelEnum.Measurents);
                
        }

    }
}
