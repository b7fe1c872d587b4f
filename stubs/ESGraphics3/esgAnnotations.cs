// Stand-in for ESGraphics3.esgText, esgDimension and esgArcDimension (the maker's ESGraphics3
// library, which can't be had): drawing data for captions and dimensions.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;

namespace ESGraphics3
{
    public class esgText : esgGraphic
    {
        internal esgPoint Position;
        internal string Text;
        internal double AngleDeg;

        public TextAlignmentEnum Alignment { get; set; }
        public float Scale { get; set; } = 1f;

        public esgText(Color color, double x, double y, string text) : this(color, x, y, text, TextAlignmentEnum.BottomLeft) { }
        public esgText(Color color, double x, double y, string text, TextAlignmentEnum alignment) : this(color, x, y, text, alignment, 0) { }
        public esgText(Color color, double x, double y, string text, TextAlignmentEnum alignment, double angleDeg) : this(color, x, y, text, alignment, angleDeg, 1f) { }
        public esgText(Color color, double x, double y, string text, TextAlignmentEnum alignment, double angleDeg, float scale)
        {
            LineStyle = MakePen(color, 1f);
            Position = new esgPoint(x, y);
            Text = text;
            Alignment = alignment;
            AngleDeg = angleDeg;
            Scale = scale;
        }

        public override void Move(double deltaX, double deltaY) { Position = new esgPoint(Position.X + deltaX, Position.Y + deltaY); }

        protected internal override List<esgPoint> Handles() { return new List<esgPoint> { Position }; }

        public override void Draw(RenderBox renderBox, Graphics dc)
        {
            renderBox.DrawText(dc, Text, Position, Alignment, AngleDeg, Scale, LineStyle.Color);
        }
    }

    /// <summary>Linear dimension between two points; the bar sits Height to the left of P1->P2.</summary>
    public class esgDimension : esgGraphic
    {
        internal esgPoint P1;
        internal esgPoint P2;

        public double Height { get; set; }
        public bool HideStartHandle { get; set; }
        public bool HideEndHandle { get; set; }
        public bool NegativeValue { get; set; }
        /// <summary>Caption prefix placed before the measured value.</summary>
        public string Text { get; set; } = "";
        public Color TextColor { get; set; } = Color.Black;
        public float TextScale { get; set; } = 1f;
        internal string FixedText;
        internal TextAlignmentEnum Alignment = TextAlignmentEnum.BottomCenter;

        public esgDimension(esgPoint p1, esgPoint p2) { P1 = p1; P2 = p2; }

        internal double Measurement { get { return P1.Distance(P2) * (NegativeValue ? -1 : 1); } }

        internal esgLine Bar
        {
            get
            {
                double a = P1.Angle(P2) + 90;
                return new esgLine(P1.Project(Height, a), P2.Project(Height, a));
            }
        }

        public override void Move(double deltaX, double deltaY)
        {
            P1 = new esgPoint(P1.X + deltaX, P1.Y + deltaY);
            P2 = new esgPoint(P2.X + deltaX, P2.Y + deltaY);
        }

        protected internal override List<esgPoint> Handles() { var b = Bar; return new List<esgPoint> { P1, b.Start, b.End, P2 }; }

        public override void Draw(RenderBox renderBox, Graphics dc)
        {
            base.Draw(renderBox, dc);
            string text = FixedText ?? ((Text ?? "") + renderBox.FormatMeasurement((float)Measurement));
            renderBox.DrawText(dc, text, Bar.Center, Alignment, 0, TextScale, TextColor);
        }
    }

    /// <summary>Angular dimension about a centre between the directions to P1 and P2.</summary>
    public class esgArcDimension : esgGraphic
    {
        internal esgPoint CenterPoint;
        internal esgPoint P1;
        internal esgPoint P2;

        public TextAlignmentEnum Alignment { get; set; }
        public ArcDirections Direction { get; set; } = ArcDirections.Clockwise;
        public double HandleHeight { get; set; }
        public bool NegativeValue { get; set; }
        /// <summary>Replaces the measured text when set.</summary>
        public string OverrideLabel { get; set; }
        public double Radius { get; set; }
        public Color TextColor { get; set; } = Color.Black;

        public esgArcDimension(Pen pen, esgPoint center, esgPoint p1, esgPoint p2)
        {
            LineStyle = pen;
            CenterPoint = center; P1 = p1; P2 = p2;
            Radius = center.Distance(p1);
        }

        internal esgArcCenter Arc
        {
            get { return new esgArcCenter(CenterPoint, Radius, CenterPoint.Angle(P1), CenterPoint.Angle(P2), Direction); }
        }

        public override void Move(double deltaX, double deltaY)
        {
            CenterPoint = new esgPoint(CenterPoint.X + deltaX, CenterPoint.Y + deltaY);
            P1 = new esgPoint(P1.X + deltaX, P1.Y + deltaY);
            P2 = new esgPoint(P2.X + deltaX, P2.Y + deltaY);
        }

        protected internal override List<esgPoint> Handles() { return new List<esgPoint> { CenterPoint, P1, P2 }; }
        protected internal override List<esgPoint> Outline() { return Arc.Outline(); }

        public override void Draw(RenderBox renderBox, Graphics dc)
        {
            base.Draw(renderBox, dc);
            var arc = Arc;
            double angle = Math.Abs(arc.Sweep) * (NegativeValue ? -1 : 1);
            string text = OverrideLabel ?? angle.ToString("0.0") + "°";
            var mid = CenterPoint.Project(Radius, arc.StartAngle + arc.Sweep / 2);
            renderBox.DrawText(dc, text, mid, Alignment, 0, 1f, TextColor);
        }
    }
}
