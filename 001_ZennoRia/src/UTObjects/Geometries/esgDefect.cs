/*
 * Draws an ellipse in screen space that fits inside the box set by its Start and End world points.
 */
using System;
using System.Drawing;

namespace ZennoRia.UTObjects.Geometries
{
    class esgDefect:ESGraphics3.esgEllipse
    {
        public override void Draw(ESGraphics3.RenderBox TheRenderBox, Graphics dc)
        {
            PointF p1 = TheRenderBox.TransWorldToView(this.Start);
            PointF p2 = TheRenderBox.TransWorldToView(this.End);

            PointF Origin = new PointF();

            // The world-to-view transform may swap which corner sits top-left. Taking the smaller
            // X and Y and absolute sizes fixes this: (10,40) and (30,20) give origin (10,20) and
            // size 20×20.
            if (p1.X < p2.X) 
                Origin.X = p1.X;
            else
                Origin.X = p2.X;

            if (p1.Y < p2.Y)
                Origin.Y = p1.Y;
            else
                Origin.Y = p2.Y;

            SizeF Size = new SizeF(Math.Abs(p2.X - p1.X), Math.Abs(p2.Y - p1.Y));

            // The fill is drawn only when a brush is set, and the outline is always drawn.
            if (FillStyle != null)
                dc.FillEllipse(FillStyle, Origin.X, Origin.Y, Size.Width, Size.Height);

            dc.DrawEllipse(LineStyle, Origin.X, Origin.Y, Size.Width, Size.Height);
           

        }
    }
}
