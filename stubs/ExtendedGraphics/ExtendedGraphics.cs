// Stand-in for the public "ExtendedGraphics" rounded-rectangle helper (System.Drawing.Extended),
// which is not served as a package: fills a rectangle whose corners are quarter circles of the given radius.
using System.Drawing.Drawing2D;

namespace System.Drawing.Extended
{
    public class ExtendedGraphics
    {
        readonly Graphics mGraphics;

        public ExtendedGraphics(Graphics graphics)
        {
            mGraphics = graphics;
        }

        public void FillRoundRectangle(Brush brush, float x, float y, float width, float height, float radius)
        {
            float d = Math.Min(2 * radius, Math.Min(width, height));
            if (d <= 0)
            {
                mGraphics.FillRectangle(brush, x, y, width, height);
                return;
            }
            using (var path = new GraphicsPath())
            {
                path.AddArc(x, y, d, d, 180, 90);
                path.AddArc(x + width - d, y, d, d, 270, 90);
                path.AddArc(x + width - d, y + height - d, d, d, 0, 90);
                path.AddArc(x, y + height - d, d, d, 90, 90);
                path.CloseFigure();
                mGraphics.FillPath(brush, path);
            }
        }
    }
}
