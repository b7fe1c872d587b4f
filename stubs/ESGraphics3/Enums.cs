// Stand-in for the enums of ESGraphics3 (the maker's ESGraphics3 library, which can't be had).
// Names the callers spell several ways are aliases with equal values.
namespace ESGraphics3
{
    public enum ArcDirections { Clockwise, CCW }

    /// <summary>RenderBox.ActiveTool.</summary>
    public enum esgTools { None, Normal, Pivot }

    public enum FitAlignment { Center }

    public enum LineExtensions { Start, End, Both }

    public enum PolylineAddMode { None }

    public enum ScaleUnits { Millimeter, Inch }

    public enum TextAlignmentEnum
    {
        TopLeft, TopCenter, TopRight,
        MiddleLeft, MiddleCenter, MiddleRight,
        BottomLeft, BottomCenter, BottomRight,
        LeftCenter = MiddleLeft, LEFTMIDDLE = MiddleLeft, taMiddleLeft = MiddleLeft, Left = MiddleLeft,
        RightCenter = MiddleRight, RIGHTMIDDLE = MiddleRight, taMiddleRight = MiddleRight,
        Center = MiddleCenter, wtCentered = MiddleCenter,
        CenterBottom = BottomCenter,
        RightBottom = BottomRight,
    }
}
