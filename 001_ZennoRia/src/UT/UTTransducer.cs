/*
 * Models a transducer mounted on a wedge and builds its drawing geometry from that wedge.
 * TransducerBaseline places the footprint across the end of the wedge's side exit line.
 * ConstructTransducerOutline grows it into a closed rectangle, which the preview and VRML
 * extrusion both use. The class also writes its dimensions to XML and reads them back, and copies
 * them from another transducer. All geometry methods need Wedge to be set.
 */
using System.Xml;

using System.Drawing;
using ESGraphics3;


namespace ZennoRia.UT
{
    public class UTTransducer : UTObjects.Transducer
    {
        /// <summary>
        /// For Round shapes, Diameter replaces Length as the footprint length along the baseline.
        /// </summary>
        public UTTransducerType ShapeType;

        public float Diameter = 10.0F;						//	Diameter for round shapes.
        public float Width = 10.0F;							//	Transverse dimension along the transducer axis
        public float Height = 8.0F;							//	height of the transducer
        public float Length = 10.0F;						//	Length along the axis.

        public float KFactor = 0.93F;						//	The beamspread factor for this shape.
        public float DBDrop = -12.0F;						//	Beamspread factor for a specific dbdrop.

        /// <summary>
        /// Wedge is not copied by Copy or Clone, so a cloned transducer needs its Wedge assigned
        /// before any geometry method is called.
        /// </summary>
        public UTWedge Wedge;

        /// <summary>
        /// The baseline runs at right angles to the exit line (exit angle minus 90) and is centred
        /// on the exit line's end. For Length 10 it reaches 5 units to each side of that point.
        /// </summary>
        public override esgLine TransducerBaseline()
        {
            float L = Length;
            if (ShapeType == UTTransducerType.Round)
                L = Diameter;
            float A = Wedge.Angle * Wedge.Flip;
            esgLine exitLine = Wedge.ConstructSideExitLine();
            A = exitLine.Angle - 90.0F;
            return new esgLine(exitLine.End.Project(-L / 2.0, A), exitLine.End.Project(L / 2.0, A));
        }

        /// <summary>
        /// From the baseline's last point the outline goes Height at right angles, then L back
        /// parallel to the baseline, then closes. Length 10 and Height 8 give a 10 by 8 rectangle
        /// sitting on the baseline.
        /// </summary>
        public esgPolygon ConstructTransducerOutline()
        {
            float L = Length;

            if (ShapeType == UTTransducerType.Round)
                L = Diameter;

            esgLine trcLine = TransducerBaseline();
            double A = trcLine.Angle;
            esgPolygon _Polygon = new esgPolygon(trcLine);
            _Polygon.AddPoint(_Polygon.LastPoint.Project(Height, A + 90.0D));
            _Polygon.AddPoint(_Polygon.LastPoint.Project(L, A + 180.0D));
            _Polygon.ClosePolygon();
            _Polygon.LineStyle = new Pen(LineColor);
            _Polygon.FillStyle = new SolidBrush(FillColor);
            return _Polygon;
        }

        public void PreviewToLayer(esgLayer Layer)
        {
            Layer.Add(ConstructTransducerOutline());
        }

        /// <summary>
        /// The part number is centred on the baseline, rotated to its angle, and drawn in the label
        /// colour.
        /// </summary>
        public void RenderSidePartLabel(esgLayer Layer, bool Mirror, float ExitPointX)
        {
            esgLine transLine = TransducerBaseline();
            esgText _text = new esgText(Program.Options.LabelTextColor, transLine.Center.X, transLine.Center.Y, this.PartNumber, ESGraphics3.TextAlignmentEnum.wtCentered, transLine.Angle, 0.4F);
            Layer.Add(_text);
        }

        #region Readonly Quantities
        /// <summary>
        /// The dimensions are treated as millimetres, so dividing by 25.4 gives inches; a Width of
        /// 10 gives about 0.394.
        /// </summary>
        public float WidthIN
        {
            get { return Width / 25.4F; }
        }

        public float HeightIN
        {
            get { return Height / 25.4F; }
        }

        public float LengthIN
        {
            get { return Length / 25.4F; }
        }
        public float DiameterIN
        {
            get { return Diameter / 25.4F; }
        }

        #endregion
        #region XML
        public override XmlElement BuildXMLNode(XmlDocument doc)
        {
            XmlElement node = doc.CreateElement("UTTransducer");
            PopulateXMLNode(node);
            return node;
        }

        /// <summary>
        /// Base attributes are written first. ShapeType is stored as its integer value so that
        /// ParseXMLNode can cast it back.
        /// </summary>
        protected override void PopulateXMLNode(XmlElement node)
        {
            if (node == null) return;

            base.PopulateXMLNode(node);
            iccLibrary.iccXML.AddAttribute(node, "Frequency", Frequency);
            iccLibrary.iccXML.AddAttribute(node, "DBDrop", DBDrop);
            iccLibrary.iccXML.AddAttribute(node, "KFactor", KFactor);
            iccLibrary.iccXML.AddAttribute(node, "ShapeType", (int)ShapeType);
            iccLibrary.iccXML.AddAttribute(node, "Length", Length);
            iccLibrary.iccXML.AddAttribute(node, "Width", Width);
            iccLibrary.iccXML.AddAttribute(node, "Height", Height);

            iccLibrary.iccXML.AddAttribute(node, "Diameter", Diameter);
        }

        public override void ParseXMLNode(XmlElement node)
        {
            if (node == null) return;
            base.ParseXMLNode(node);

            // A missing ShapeType attribute reads as 0.
            this.ShapeType = (UTTransducerType)iccLibrary.iccXML.GetAttributeInt(node, "ShapeType", 0);
            this.Length = iccLibrary.iccXML.GetAttributeFloat(node, "Length");
            this.Frequency = iccLibrary.iccXML.GetAttributeFloat(node, "Frequency");
            this.DBDrop = iccLibrary.iccXML.GetAttributeFloat(node, "DBDrop");
            this.KFactor = iccLibrary.iccXML.GetAttributeFloat(node, "KFactor");
            this.Width = iccLibrary.iccXML.GetAttributeFloat(node, "Width");
            this.Height = iccLibrary.iccXML.GetAttributeFloat(node, "Height");
            this.Diameter = iccLibrary.iccXML.GetAttributeFloat(node, "Diameter");
        }
        #endregion

        #region Implimentation Methods
        /// <summary>
        /// Returns a copy of this UTTransducer object.
        /// </summary>
        public UTTransducer Clone()
        {
            UTTransducer copy = new UTTransducer();
            copy.Copy(this);
            return copy;
        }

        /// <summary>
        /// copies all elements of the source transducer to this transducer.
        /// </summary>
        public void Copy(UTTransducer Source)
        {
            base.Copy(Source);
            this.ShapeType = Source.ShapeType;
            this.Diameter = Source.Diameter;
            this.Height = Source.Height;
            this.Width = Source.Width;
            this.Length = Source.Length;
            this.Frequency = Source.Frequency;
            this.DBDrop = Source.DBDrop;
            this.KFactor = Source.KFactor;
        }
        #endregion

        #region VRML Routines
        /// <summary>
        /// The outline is extruded by Width, and the wedge's Mirror setting sets the side of the
        /// extrusion.
        /// </summary>
        public override string BuildVRML()
        {
            esgLayer _layer = new esgLayer();
            _layer.Add(ConstructTransducerOutline());
            _layer.LabelGraphics("UT Transducer");
            return VRML.ExtrudeLayer(_layer, Width, Wedge.Mirror);
        }
        #endregion
    }
}
