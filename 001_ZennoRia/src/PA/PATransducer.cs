/*
 * Models a phased-array transducer as a row of elements with a given pitch and count, mounted on a
 * PAWedge. It draws the transducer outline, baseline, part-number label and a dimension into an
 * esgLayer, all positioned from the wedge's top point, angles, mirror and flip settings. Sizes are
 * kept in millimetres, and the IN properties divide by 25.4 to give inches. Element width and
 * pitch depend on each other through their setters, so the order in which they are assigned
 * affects the stored result. The class also adds its own fields to XML save, load and copy on top
 * of the base Transducer fields.
 */
using ESGraphics3;
using System.Drawing;
using System.Drawing.Drawing2D;
using ZennoRia.UTObjects;
using System.Xml;
using iccLibrary;

namespace ZennoRia.PA
{
    public class PATransducer : Transducer
    {
        public float ElementPitch = 0.6F;      //mm
        public float ElementPassiveWidth = 10.0F;     //mm
        public int TotalElements = 64;
        private float _fltElementWidth = 0.5F;

        public PAWedge Wedge;

        #region Constructors
        /// <summary>
        /// The wedge is kept by reference, and every geometry method reads it, so it must be
        /// non-null before anything is drawn.
        /// </summary>
        public PATransducer(PAWedge Wedge)
        {
            this.Wedge = Wedge;
        }

        #endregion

        public float ElementPitchIN { get { return ElementPitch / 25.4F; } }
        public float ElementPassiveWidthIN { get { return ElementPassiveWidth / 25.4F; } }

        public float TotalApertureIN { get { return TotalAperture / 25.4F; } }

        public float ElementWidthIN { get { return _fltElementWidth / 25.4F; } }
        public float ElementGapIN { get { return ElementGap / 25.4F; } }

        /// <summary>
        /// Pitch times element count: 0.6 mm × 64 gives 38.4 mm, which TotalApertureIN turns into
        /// about 1.51 in.
        /// </summary>
        public float TotalAperture
        {
            get { return ElementPitch * TotalElements; }
        }
        public float ElementWidth
        {
            get
            {
                return _fltElementWidth;
            }

            // A width wider than the current pitch is cut to 90% of the pitch: with pitch 0.6,
            // setting 1.0 stores 0.54.
            set
            {
                _fltElementWidth = value;
                if (_fltElementWidth > ElementPitch)
                {
                    _fltElementWidth = (float)(ElementPitch * 0.9F);
                }
            }
        }

        /// <summary>
        /// The gap is derived rather than stored: pitch 0.6 with width 0.5 reads as 0.1.
        /// </summary>
        public float ElementGap
        {

            get
            {
                return ElementPitch - _fltElementWidth;
            }

            // Setting the gap changes the pitch instead: width 0.5 plus gap 0.2 gives pitch 0.7.
            // If the sum is zero or negative, the pitch is left unchanged.
            set
            {
                float TotalElementWidth = ElementWidth + value;
                if (TotalElementWidth > 0)
                {
                    ElementPitch = TotalElementWidth;
                }
            }
        }

        #region Graphical Representation
        public void AddTransducerBaseLineToLayer(esgLayer Layer)
        {
            AddTransducerBodyToLayer(Layer);
        }

        private bool IsValid()
        {
            return true;
        }

        private void AddTransducerBodyToLayer(esgLayer Layer)
        {
            esgPolygon Polygon = TransducerOutline();

            // The red dotted, hatched style is used only when IsValid reports false. Otherwise the
            // transducer's own line and fill colours are used.
            if (!IsValid())
            {
                Polygon.LineStyle = new Pen(Color.Red, 5.0F);
                Polygon.LineStyle.DashStyle = DashStyle.Dot;
                Polygon.FillStyle = new HatchBrush(HatchStyle.OutlinedDiamond, Color.Red, FillColor);
            }
            else
            {
                Polygon.LineStyle = new Pen(this.LineColor);
                Polygon.FillStyle = new SolidBrush(FillColor);
            }

            Polygon._Name = "TransducerOutline";
            Layer.Add(Polygon);
        }

        private esgPolygon TransducerOutline()
        {
            // Mirrored wedges reflect the direction, so 30° becomes 150°.
            float Angle = Wedge.Angle + Wedge.BaseAngle;

            if (Wedge.Mirror) Angle = 180 - Angle;

            esgPoint WedgeTop = Wedge.PointZTop;

            // The outline begins one pitch behind the wedge top, while the baseline begins exactly
            // at the wedge top.
            esgPoint BottomLeft = WedgeTop.Project(ElementPitch, Angle + 180);

            esgPoint BottomRight = WedgeTop.Project(ElementPitch * TotalElements, Angle);

            esgPolygon Polygon = new esgPolygon(BottomLeft);
            // The two top corners are offset perpendicular to the base by 5 plus the wedge's
            // inset. The Flip factor chooses which side of the base they fall on.
            Polygon.AddPoint(BottomLeft.Project(5 + Wedge.TransducerInset , Angle + 90 * Wedge.Flip));
            Polygon.AddPoint(BottomRight.Project(5 + Wedge.TransducerInset, Angle + 90 * Wedge.Flip));
            Polygon.AddPoint(BottomRight);
            // Repeating the first point closes the polygon.
            Polygon.AddPoint(BottomLeft);

            Polygon._Name = "TransducerOutline";

            return Polygon;
        }

        /// <summary>
        /// Runs from the wedge top along the full aperture, using the same angle and end point as
        /// the bottom-right corner of the outline.
        /// </summary>
        public override esgLine TransducerBaseline()
        {
            float Angle = Wedge.Angle + Wedge.BaseAngle;

            if (Wedge.Mirror) Angle = 180 - Angle;

            esgPoint WedgeTop = Wedge.PointZTop;

            esgPoint P2 = WedgeTop.Project(ElementPitch * TotalElements, Angle);

            return new esgLine(WedgeTop, P2);
        }

        public void AddPartNumberToLayer(esgLayer Layer)
        {
            // Mirrored wedges anchor the label at its right end and negate the rotation, so the
            // text runs along the mirrored base.
            if (Wedge.Mirror)
            {
                esgPoint P_WedgeTop = Wedge.PointZTop;

                esgText Text = new esgText(Program.Options.LabelTextColor, P_WedgeTop.X, P_WedgeTop.Y, PartNumber, TextAlignmentEnum.RIGHTMIDDLE, -Wedge.Angle - Wedge.BaseAngle, 1.0F);
                Layer.Add(Text);
            }
            else
            {
                esgPoint P_WedgeTop = Wedge.PointZTop;
                esgText Text = new esgText(Program.Options.LabelTextColor, P_WedgeTop.X, P_WedgeTop.Y, PartNumber, TextAlignmentEnum.LEFTMIDDLE, Wedge.BaseAngle + Wedge.Angle, 1.0F);
                Layer.Add(Text);
            }
        }

        public void AddSideViewDimensions(esgLayer Layer)
        {
            esgLine TransducerBase = TransducerBaseline();

            // The dimension goes from the centre of the baseline straight to Y 0 at the same X.
            esgDimension TransPitch = Common.AddStandardDimension(Layer, TransducerBase.Center.X, TransducerBase.Center.Y,
                TransducerBase.Center.X, 0, 0);

            Layer.Add(TransPitch);
        }

        #endregion

        #region XML Functions
        public override XmlElement BuildXMLNode(XmlDocument doc)
        {
            XmlElement TNode = doc.CreateElement("Transducer");

            PopulateXMLNode(TNode);

            return TNode;
        }

        /// <summary>
        /// Base attributes are written first, then the array geometry.
        /// </summary>
        protected override void PopulateXMLNode(XmlElement node)
        {
            base.PopulateXMLNode(node);

            iccXML.AddAttribute(node, "TotalElements", TotalElements);
            iccXML.AddAttribute(node, "ElementPitch", ElementPitch);
            iccXML.AddAttribute(node, "ElementWidth", ElementWidth);
            iccXML.AddAttribute(node, "ElementPassiveWidth", ElementPassiveWidth);
        }

        public override void ParseXMLNode(XmlElement node)
        {
            base.ParseXMLNode(node);

            TotalElements = iccXML.GetAttributeInt(node, "TotalElements");
            // Pitch is read before width, so the width clamp checks against the loaded pitch. If
            // ElementWidth is missing it defaults to 1.0, which becomes 0.54 when the pitch is
            // 0.6.
            ElementPitch = iccXML.GetAttributeFloat(node, "ElementPitch");
            ElementWidth = iccXML.GetAttributeFloat(node, "ElementWidth", 1.0F);
            ElementPassiveWidth = iccXML.GetAttributeFloat(node, "ElementPassiveWidth", 10.0F);
        }

        #endregion

        #region Cloning and Copying
        /// <summary>
        /// The clone shares the same Wedge object as the source.
        /// </summary>
        public PATransducer Clone()
        {
            PATransducer PT = new PATransducer(Wedge);
            PT.Copy(this);

            return PT;
        }

        public void Copy(PATransducer Source)
        {
            base.Copy(Source);

            TotalElements = Source.TotalElements;
            // Pitch is copied before width for the same reason as in parsing: the width setter
            // clamps against the current pitch.
            ElementPitch = Source.ElementPitch;
            ElementPassiveWidth = Source.ElementPassiveWidth;
            ElementWidth = Source.ElementWidth;
        }

        #endregion

        /// <summary>
        /// The outline is drawn into a new layer and extruded 5 units deep, with the wedge's mirror
        /// flag passed to VRML.ExtrudeLayer.
        /// </summary>
        public override string BuildVRML()
        {
            const float Width = 5.0F;

            esgLayer Layer = new esgLayer();

            AddTransducerBodyToLayer(Layer);

            Layer.LabelGraphics("Transducer");

            return VRML.ExtrudeLayer(Layer, Width, Wedge.Mirror);
        }
    }
}
