/*
 * Turns drawing layers into VRML97 node text by joining strings. ExtrudeLayer walks a layer and
 * emits one shape per polyline. A polyline with no fill becomes a single-colored IndexedLineSet,
 * and a filled one becomes an Extrusion whose appearance is built from the fill brush. The smaller
 * helpers format the colors, materials, coordinate lists and booleans those nodes need. The
 * drawing's X,Y plane is mapped onto VRML's X,Z plane, and extrusions run symmetrically along Y.
 * InvertLayer builds a new layer holding the inverted form of each polyline.
 */
using System.Globalization;
using System.Text;
using System.Drawing;
using ESGraphics3;
using System.Windows.Forms;


namespace ZennoRia
{
    /// <summary>
    /// Builds VRML97 scene text from drawing layers; numbers are written with the invariant
    /// culture, as VRML reads a comma as a separator.
    /// </summary>
    public static class VRML
    {
        /// <summary>
        /// Scales each 0-255 channel to the 0-1 range VRML uses, and alpha is dropped. For example,
        /// RGB (255, 128, 0) gives 1, about 0.502, and 0.
        /// </summary>
        public static string VRMLColor(Color theColor)
        {
            float r, g, b;
            r = 1.0f / 255.0f * theColor.R;
            g = 1.0f / 255.0f * theColor.G;
            b = 1.0f / 255.0f * theColor.B;
            return string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", r, g, b);
        }
        /// <summary>
        /// Returns Value as a fraction of Max. ExtrudeLayer calls it with Max 255 to turn a brush
        /// alpha into 0-1. A Max of zero yields infinity or NaN under float division.
        /// </summary>
        public static float Factor(float Max, float Value)
        {
            return 1.0f / Max * Value;
        }
        /// <summary>
        /// Uses an ambientIntensity of 0.5.
        /// </summary>
        public static string Appearance(float Transparancy, Color diffuseColor)
        {
            return Appearance(Transparancy, diffuseColor, 0.5f);
        }
        /// <summary>
        /// Transparancy acts as an opacity, because VRML transparency is written as 1 minus it. So
        /// 1 gives a fully opaque material and 0.25 gives transparency 0.75. The result is one
        /// material line meant to sit inside an Appearance node.
        /// </summary>
        public static string Appearance(float Transparancy, Color diffuseColor, float ambientIntensity)
        {
            StringBuilder strAppearance = new StringBuilder();
            strAppearance.Append("      material Material {transparency " + (1.0f - Transparancy).ToString(CultureInfo.InvariantCulture));
            strAppearance.Append(" diffuseColor " + VRMLColor(diffuseColor));
            strAppearance.AppendLine(" ambientIntensity " + ambientIntensity.ToString(CultureInfo.InvariantCulture) + "}");
            return strAppearance.ToString();
        }
        public static string ExtrudeGeometry(float Transparancy, Color diffuseColor, float Thickness, string VRMLPoints, bool CounterClockWise)
        {
            return ExtrudeGeometry(Appearance(Transparancy, diffuseColor), Thickness, VRMLPoints, CounterClockWise);
        }
        /// <summary>
        /// Appearance here is raw material text such as Appearance() returns. The Extrusion sweeps
        /// the cross-section along a straight spine on the Y axis.
        /// </summary>
        public static string ExtrudeGeometry(string Appearance, float Thickness, string VRMLPoints, bool CounterClockWise)
        {
            // Halving centres the extrusion on Y = 0. A Thickness of 10 gives a spine from (0, -5,
            // 0) to (0, 5, 0).
            Thickness /= 2;
            StringBuilder strExtrude = new StringBuilder();
            strExtrude.AppendLine("Transform");
            strExtrude.AppendLine("  {");
            strExtrude.AppendLine("  children Shape");
            strExtrude.AppendLine("    { ");
            strExtrude.AppendLine("    appearance Appearance");
            strExtrude.AppendLine("      { ");
            strExtrude.AppendLine("      " + Appearance);
            strExtrude.AppendLine("      }");
            strExtrude.AppendLine("    geometry Extrusion");
            // The ccw field receives the negation of CounterClockWise.
            strExtrude.AppendLine("      { ccw " + VRMLBool(!CounterClockWise));
            strExtrude.AppendLine("      solid TRUE ");
            // VRMLPoints is inserted verbatim, so it must already be a bracketed crossSection
            // list.
            strExtrude.AppendLine("      crossSection " + VRMLPoints);
            strExtrude.AppendLine(string.Format(CultureInfo.InvariantCulture, "      spine [0 {0} 0 , 0 {1} 0 ]", -Thickness, Thickness));
            strExtrude.AppendLine("      }");
            strExtrude.AppendLine("    }");
            strExtrude.AppendLine("  }");
            return strExtrude.ToString();
        }
        /// <summary>
        /// Draws the polyline as one unfilled line strip in a single color.
        /// </summary>
        public static string IndexedLineSet(esgPolyline Polyline, Color LineColor)
        {
            StringBuilder strIndexedLineSet = new StringBuilder();
            strIndexedLineSet.AppendLine("Transform");
            strIndexedLineSet.AppendLine("  {");
            strIndexedLineSet.AppendLine("  children Shape");
            strIndexedLineSet.AppendLine("    { ");
            strIndexedLineSet.AppendLine("    geometry IndexedLineSet");
            strIndexedLineSet.AppendLine("      {");
            strIndexedLineSet.AppendLine("      coord Coordinate {point " + VRMLPolyline(Polyline) + "}");
            strIndexedLineSet.Append("      coordIndex [");
            // Indices run 0..n-1 in point order, so three points give "[0, 1, 2]". Consecutive
            // points are joined, and no closing index is added.
            for (int intIndex = 0; intIndex < Polyline.Points.Count; intIndex++)
            {
                if (intIndex > 0)
                {
                    strIndexedLineSet.Append(", ");
                }
                strIndexedLineSet.Append(intIndex);
            }
            strIndexedLineSet.AppendLine("]");
            // With colorPerVertex FALSE, colors apply per polyline, and colorIndex [0] gives the
            // only polyline color entry 0.
            strIndexedLineSet.AppendLine("      colorPerVertex FALSE ");
            strIndexedLineSet.AppendLine("      color Color");
            strIndexedLineSet.AppendLine("        {");
            strIndexedLineSet.AppendLine("        color [ " + VRMLColor(LineColor) + "]");
            strIndexedLineSet.AppendLine("        }");
            strIndexedLineSet.AppendLine("      colorIndex [ 0 ]");
            strIndexedLineSet.AppendLine("      }");
            strIndexedLineSet.AppendLine("    }");
            strIndexedLineSet.AppendLine("  }");
            return strIndexedLineSet.ToString();
        }
        /// <summary>
        /// Each 2D point (X, Y) is written as the 3D point (X, 0, Y), which places the drawing in
        /// the X-Z plane. For example, (3, 4) becomes "3 0 4".
        /// </summary>
        public static string VRMLPolyline(esgPolyline Polyline)
        {
            StringBuilder strVRMLPolyline = new StringBuilder();
            for (int intIndex = 0; intIndex < Polyline.Points.Count; intIndex++)
            {
                // The separator goes only between entries, so an empty polyline yields " [  ] ".
                if (strVRMLPolyline.Length > 0)
                {
                    strVRMLPolyline.Append(", ");
                }
                strVRMLPolyline.Append(string.Format(CultureInfo.InvariantCulture, "{0} 0 {1}", Polyline.Points[intIndex].X, Polyline.Points[intIndex].Y));
            }
            return " [ " + strVRMLPolyline + " ] ";
        }
        /// <summary>
        /// Only esgPolyline graphics, including derived types, produce output, and other graphics
        /// are skipped. Each shape is preceded by a VRML "#" comment line carrying the graphic's
        /// name.
        /// </summary>
        public static string ExtrudeLayer(esgLayer Layer, float Thickness, bool CounterClockWise)
        {
            StringBuilder strExtrudeLayer = new StringBuilder();
            foreach (esgGraphic Graphic in Layer)
            {
                if (Graphic is esgPolyline)
                {
                    strExtrudeLayer.AppendLine("#esgPolyline " + Graphic._Name);
                    esgPolyline Polyline = (esgPolyline)Graphic;
                    // Without a fill style the outline is drawn as a line set in Graphic.Color.
                    if (Graphic.FillStyle == null)
                    {
                        strExtrudeLayer.Append(IndexedLineSet(Polyline, Graphic.Color));
                    }
                    else
                    {
                        // The fill must be a SolidBrush, or the cast throws InvalidCastException.
                        // Its alpha becomes the opacity: alpha 255 gives transparency 0, and alpha
                        // 191 gives about 0.25.
                        SolidBrush Brush = (SolidBrush)Graphic.FillStyle;
                        strExtrudeLayer.Append(ExtrudeGeometry(Appearance(Factor(255, Brush.Color.A), Brush.Color, 0.5f), Thickness, Polyline.VRML(), CounterClockWise));
                    }
                }
            }
            return strExtrudeLayer.ToString();
        }
        private static string VRMLBool(bool Value)
        {
            if (Value)
            {
                return "TRUE";
            }
            return "FALSE";
        }
        /// <summary>
        /// The foreach casts every element to esgPolyline, so any other graphic in Layer throws
        /// InvalidCastException. Results go into a new layer, and this method does not add to or
        /// remove from Layer.
        /// </summary>
        public static esgLayer InvertLayer(esgLayer Layer)
        {
            esgLayer newLayer = new esgLayer();
            foreach (esgPolyline Polyline in Layer)
            {
                newLayer.Add(Polyline.Invert());
            }
            return newLayer;
        }
    }
}
