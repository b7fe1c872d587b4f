/*
 * Models a symmetric weld bevel cross-section as a closed polygon whose last point repeats the
 * first. Points run from the top-left corner down the left face to the bottom-left corner, then
 * from the bottom-right corner up the right face to the top-right corner. Index i mirrors index
 * Count - i - 2, with the left half kept at X ≤ 0 and the right half at X ≥ 0 by handle drags. The
 * index properties derive each named corner from the point count, and the dimension and angle
 * properties read or rewrite those points in place. Handle drags keep both halves mirrored, and
 * the snap, profile and clip methods fit a face onto the pipe walls and onto clipping shapes.
 */
using System;
using ESGraphics3;
using System.Drawing;
using System.Windows.Forms;

namespace ZennoRia
{
    public class esgWeldBevel : esgPolygon
    {
        /// <summary>
        /// This is the upper-left root point, and the other three root indices follow from it and
        /// the point count. With 9 points (8 corners plus the closing copy), indices 1 and 2 mirror
        /// to 6 and 5.
        /// </summary>
        int _intRootLeftTopIndex = 1;
        /// <summary>
        /// When true, each handle drag also writes the mirrored point with its X negated.
        /// </summary>
        public bool Mirror = true;
        /// <summary>
        /// This is the lowest Y a dragged inner point may take, as -PieceThickness. ScaleHeight
        /// overwrites it.
        /// </summary>
        public double PieceThickness = 18;

        public esgWeldBevel()
        {
            _Name = "esgWeldBevel";
        }
        public esgWeldBevel(esgPoint StartPoint)
            : base(StartPoint)
        {
            _Name = "esgWeldBevel";
        }
        public override esgGraphic Clone()
        {
            esgWeldBevel newWeldBevel = new esgWeldBevel();
            newWeldBevel.Copy((esgPolyline)this);
            return newWeldBevel;
        }
        #region properties
        public int RootLeftTopIndex
        {
            get { return _intRootLeftTopIndex; }
            set { _intRootLeftTopIndex = value; }
        }
        public int RootLeftBottomIndex
        {
            get { return _intRootLeftTopIndex + 1; }
        }
        public int RootRightTopIndex
        {
            // TopRightIndex - i equals Count - i - 2, which is the mirror of the left root index.
            get { return TopRightIndex - _intRootLeftTopIndex; }
        }
        public int RootRightBottomIndex
        {
            get { return RootRightTopIndex - 1; }
        }
        public esgPoint RootLeftTopPoint
        {
            get { return Points[RootLeftTopIndex]; }
        }
        public esgPoint RootLeftBottomPoint
        {
            get { return Points[RootLeftBottomIndex]; }
        }
        public esgPoint RootRightTopPoint
        {
            get { return Points[RootRightTopIndex]; }
        }
        public esgPoint RootRightBottomPoint
        {
            get { return Points[RootRightBottomIndex]; }
        }
        /// <summary>
        /// The gap is kept symmetric about X = 0, and each point keeps its Y. Setting 4 puts the
        /// left root points at X = -2 and the right ones at X = 2.
        /// </summary>
        public float RootGapWidth
        {
            get
            {
                esgPoint LeftPoint = RootLeftTopPoint;
                return (float)Math.Abs(LeftPoint.X - RootRightTopPoint.X);
            }
            set
            {
                // With 7 or fewer points, only the top root pair is moved.
                if (Points.Count > 7)
                {
                    Points[RootRightBottomIndex] = new esgPoint(value / 2, RootRightBottomPoint.Y);
                    Points[RootLeftBottomIndex] = new esgPoint(-value / 2, RootLeftBottomPoint.Y);
                }

                Points[RootRightTopIndex] = new esgPoint(value / 2, RootRightTopPoint.Y);
                Points[RootLeftTopIndex] = new esgPoint(-value / 2, RootLeftTopPoint.Y);
            }
        }
        /// <summary>
        /// With 7 or fewer points, the height reads as 0 and setting it does nothing. Otherwise,
        /// setting it drops both bottom root points to their top point's Y minus the value.
        /// </summary>
        public float RootGapHeight
        {
            get
            {
                if (Points.Count > 7)
                {
                    esgPoint Point = RootLeftTopPoint;
                    return (float)Math.Abs(Point.Y - RootLeftBottomPoint.Y);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (Points.Count > 7)
                {
                    Points[RootLeftBottomIndex] = new esgPoint(RootLeftTopPoint.X, RootLeftTopPoint.Y - value);
                    Points[RootRightBottomIndex] = new esgPoint(RootRightTopPoint.X, RootRightTopPoint.Y - value);
                }
            }
        }
        /// <summary>
        /// This is the horizontal span from the first point to the top-right corner.
        /// </summary>
        public float CapWidth
        {
            get
            {
                esgPoint TopRight = TopRightPoint;
                return (float)Math.Abs(TopRight.X - Points[0].X);
            }
        }
        /// <summary>
        /// This is measured between BottomLeftPoint and BottomRightPoint.
        /// </summary>
        public float TopWidth
        {
            get
            {
                esgPoint Right = BottomRightPoint;
                return (float)Math.Abs(Right.X - BottomLeftPoint.X);
            }
        }
        public esgPoint TopLeftPoint
        {
            get { return Points[0]; }
            set { FirstPoint = value; }
        }
        public esgPoint TopRightPoint
        {
            // The index is Count - 2 because the last entry is the closing copy of Points[0].
            get { return Points[Points.Count - 2]; }
            set { Points[Points.Count - 2] = value; }
        }
        public esgPoint GapLeftPoint
        {
            get { return Points[1]; }
        }
        public esgPoint GapRightPoint
        {
            // This is the mirror partner of GapLeftPoint, since index 1 maps to Count - 3.
            get { return Points[Points.Count - 3]; }
        }
        public esgPoint BottomRightPoint
        {
            get { return Points[BottomRightIndex]; }
            set { Points[BottomRightIndex] = value; }
        }
        public esgPoint BottomLeftPoint
        {
            get { return Points[BottomLeftIndex]; }
            set { Points[BottomLeftIndex] = value; }
        }
        public int HalfPointsCount
        {
            // This is the number of points on each half, so 9 points give 4.
            get { return (Points.Count - 1) / 2; }
        }
        public int TopLeftIndex
        {
            get { return 0; }
        }
        public int TopRightIndex
        {
            get { return Points.Count - 2; }
        }
        public int BottomLeftIndex
        {
            // This is the last point of the left half, so 9 points give index 3. BottomRightIndex,
            // 4, is its mirror.
            get { return (Points.Count - 1) / 2 - 1; }
        }
        public int BottomRightIndex
        {
            get { return (Points.Count - 1) / 2; }
        }
        /// <summary>
        /// Widths are X distances from X = 0, so left-side values negate the stored X. A top-left
        /// point at X = -6 reads as 6.
        /// </summary>
        public float LeftCapWidth
        {
            get { return (float)(-Points[0].X); }
            set { Points[0] = new esgPoint(-value, Points[0].Y); }
        }
        public float LeftCapHeight
        {
            // Cap heights are depths stored as negative Y, so Y = -4 reads as 4.
            get { return (float)(-Points[1].Y); }
            set
            {
                esgPoint Point = Points[1];
                Point.Y = -value;
                Points[1] = Point;
            }
        }
        public float LeftRootWidth
        {
            get { return (float)(-Points[BottomLeftIndex].X); }
            set
            {
                esgPoint Point = Points[BottomLeftIndex];
                Point.X = -value;
                Points[BottomLeftIndex] = Point;
            }
        }
        public float LeftRootHeight
        {
            get
            {
                esgPoint Point = Points[BottomLeftIndex];
                return (float)Math.Abs(Point.Y - Points[BottomLeftIndex - 1].Y);
            }
            // This moves the point before the bottom-left corner, not the corner itself, to the
            // corner's Y plus value.
            set
            {
                esgPoint Point = Points[BottomLeftIndex - 1];
                Point.Y = Points[BottomLeftIndex].Y + value;
                Points[BottomLeftIndex - 1] = Point;
            }
        }
        public float RightCapWidth
        {
            get { return (float)TopRightPoint.X; }
            set
            {
                esgPoint Point = Points[TopRightIndex];
                Point.X = value;
                Points[TopRightIndex] = Point;
            }
        }
        public float RightCapHeight
        {
            get { return (float)(-Points[TopRightIndex - 1].Y); }
            set
            {
                esgPoint Point = Points[TopRightIndex - 1];
                Point.Y = -value;
                Points[TopRightIndex - 1] = Point;
            }
        }
        public float RightRootWidth
        {
            get { return (float)BottomRightPoint.X; }
            set
            {
                esgPoint Point = Points[BottomRightIndex];
                Point.X = value;
                Points[BottomRightIndex] = Point;
            }
        }
        public float RightRootHeight
        {
            get
            {
                esgPoint Point = Points[BottomRightIndex];
                return (float)Math.Abs(Point.Y - Points[BottomRightIndex + 1].Y);
            }
            // This moves the point after the bottom-right corner to that corner's Y plus value.
            set
            {
                esgPoint Point = Points[BottomRightIndex + 1];
                Point.Y = Points[BottomRightIndex].Y + value;
                Points[BottomRightIndex + 1] = Point;
            }
        }
        public float LeftCapAngle
        {
            get
            {
                esgPoint Point = Points[0];
                return (float)(Points[1].Angle(ref Point) - 90);
            }
            // This slides Points[0] sideways so that X0 = X1 - tan(value) * LeftCapHeight. A value
            // of 45 with cap height 3 puts it 3 units left of Points[1], and 0 puts it directly
            // above.
            set
            {
                esgPoint Point = Points[0];
                Point.X = Points[1].X - (float)(Math.Tan(esgMath.Radians(value)) * LeftCapHeight);
                Points[0] = Point;
            }
        }
        public float LeftRootAngle
        {
            get
            {
                esgPoint Point = Points[BottomLeftIndex];
                return (float)(270 - Points[BottomLeftIndex - 1].Angle(ref Point));
            }
            // This shifts the bottom-left corner from the point before it by tan(value) times
            // LeftRootHeight, in the same way as LeftCapAngle.
            set
            {
                esgPoint Point = Points[BottomLeftIndex];
                Point.X = Points[BottomLeftIndex - 1].X - (float)(Math.Tan(esgMath.Radians(value)) * LeftRootHeight);
                Points[BottomLeftIndex] = Point;
            }
        }
        public float RightCapAngle
        {
            get
            {
                esgPoint Point = Points[TopRightIndex];
                return (float)(90 - Points[TopRightIndex - 1].Angle(ref Point));
            }
            // The right side adds the offset, so positive angles lean toward +X and mirror the
            // left.
            set
            {
                esgPoint Point = Points[TopRightIndex];
                Point.X = Points[TopRightIndex - 1].X + (float)(Math.Tan(esgMath.Radians(value)) * RightCapHeight);
                Points[TopRightIndex] = Point;
            }
        }
        public float RightRootAngle
        {
            get
            {
                esgPoint Point = Points[BottomRightIndex + 1];
                return (float)(Points[BottomRightIndex].Angle(ref Point) - 90.0);
            }
            // This moves the bottom-right corner relative to the point after it.
            set
            {
                esgPoint Point = Points[BottomRightIndex];
                Point.X = Points[BottomRightIndex + 1].X + (float)(Math.Tan(esgMath.Radians(value)) * RightRootHeight);
                Points[BottomRightIndex] = Point;
            }
        }
        /// <summary>
        /// This is the horizontal distance between mirrored points 1 and TopRightIndex - 1.
        /// </summary>
        public float NeckWidth
        {
            get
            {
                esgPoint Neck = Points[1];
                return (float)Math.Abs(Neck.X - Points[TopRightIndex - 1].X);
            }
        }
        /// <summary>
        /// Returns the smallest distance between each mirrored pair i and Count - i - 2 for i below
        /// HalfPointsCount. Pairs 10, 4 and 6 apart give 4. The starting bound of 10000 is returned
        /// when no pair is closer, which includes every count below 3 because there are then no
        /// pairs.
        /// </summary>
        public float RootWidth
        {
            get
            {
                double Max = 10000;
                double Value;
                esgLine Line = new esgLine();
                for (int intIndex = 0; intIndex < HalfPointsCount; intIndex++)
                {
                    Line.Start = Points[intIndex];
                    Line.End = Points[Points.Count - intIndex - 2];
                    Value = Line.Length;
                    if (Value < Max)
                    {
                        Max = Value;
                    }
                }
                return (float)Max;
            }
        }
        public esgLine LineLeftCap()
        {
            return null;
        }

        public override void Move(double deltaX, double deltaY)
        {
        }
        #endregion properties

        /// <summary>
        /// Handle numbers are 1-based, and after the decrement they are point indices. The four
        /// corners move only horizontally (SizeWE), handle number -1 shows the arrow, and all other
        /// handles move freely.
        /// </summary>
        public override Cursor GetHandleCursor(int handleNumber)
        {
            handleNumber--;
            if (handleNumber == 0 || handleNumber == Points.Count - 2
                || handleNumber == HalfPointsCount
                || handleNumber == HalfPointsCount - 1)
            {
                return Cursors.SizeWE;
            }
            else if (handleNumber == -2)
            {
                return Cursors.Arrow;
            }
            else
            {
                return Cursors.SizeAll;
            }
        }
        /// <summary>
        /// Uses the same 1-based handle numbering as GetHandleCursor.
        /// </summary>
        public override void MoveHandleTo(esgPoint point, int handleNumber)
        {
            handleNumber--;
            int intIndexCount = (Points.Count - 1) / 2;
            // Indices from HalfPointsCount on belong to the right half and are held at X ≥ 0,
            // while left-half points are held at X ≤ 0. With 9 points, index 4 onward is on the
            // right.
            if (handleNumber > intIndexCount - 1)
            {
                if (point.X < 0) { point.X = 0; }
            }
            else
            {
                if (point.X > 0) { point.X = 0; }
            }
            Piece Piece = Program.Piece;
            // Corner handles take only the new X and keep their Y.
            if (handleNumber == 0 || handleNumber == Points.Count - 2 || handleNumber == intIndexCount || handleNumber == intIndexCount - 1)
            {
                Points[handleNumber] = new esgPoint(point.X, Points[handleNumber].Y);
                // Index 0 is copied to the last entry so the polygon stays closed.
                if (handleNumber == 0) { Points[Points.Count - 1] = Points[0]; }
            }
            else
            {
                // Inner points stay within Y from -PieceThickness to 0. With thickness 18, a drag
                // to Y = -25 stops at -18.
                if (point.Y > 0) { point.Y = 0; }
                if (point.Y < -PieceThickness) { point.Y = -PieceThickness; }
                Points[handleNumber] = point;
            }
            if (Mirror)
            {
                // This writes the partner at Count - index - 2 with X negated. Dragging index 1 to
                // (-3, -5) sets index Count - 3 to (3, -5).
                Points[Points.Count - handleNumber - 2] = new esgPoint(-Points[handleNumber].X, Points[handleNumber].Y);
                // Dragging the top-right corner mirrors onto index 0, so the closing copy is
                // refreshed here as well.
                if (handleNumber == Points.Count - 2) { Points[Points.Count - 1] = Points[0]; }
            }
            Invalidate();
        }

        /// <summary>
        /// Scales depths so the bottom-left corner lands at -NewHeight, using the factor NewHeight
        /// / -BottomLeftPoint.Y. A bottom at -18 and NewHeight 24 give 1.333, which moves a point
        /// at -9 to -12. Indices 0, Count - 2 and Count - 1 keep their Y. A BottomLeftPoint.Y of 0
        /// makes the factor infinite or NaN.
        /// </summary>
        public void ScaleHeight(double NewHeight)
        {
            double deltaY = NewHeight / -BottomLeftPoint.Y;
            for (int intIndex = 1; intIndex < Points.Count - 2; intIndex++)
            {
                Points[intIndex] = new esgPoint(Points[intIndex].X, Points[intIndex].Y * deltaY);
            }
            PieceThickness = NewHeight;
        }

        /// <summary>
        /// Moves the top corners radially onto the outer (OD) wall and the bottom corners onto the
        /// inner (ID) wall of the pipe, keeping the closing point on the first point.
        /// </summary>
        public void SnapIDODWalls(Piece Piece)
        {
            esgPoint Center = Piece.IDODCenter;
            TopLeftPoint = Center.Project(Piece.OD / 2, Center.Angle(TopLeftPoint));
            TopRightPoint = Center.Project(Piece.OD / 2, Center.Angle(TopRightPoint));
            BottomLeftPoint = Center.Project(Piece.ID / 2, Center.Angle(BottomLeftPoint));
            BottomRightPoint = Center.Project(Piece.ID / 2, Center.Angle(BottomRightPoint));
            Points[Points.Count - 1] = Points[0];
        }
        /// <summary>
        /// Collects the left face in point order from top-left to bottom-left. With 9 points, this
        /// is indices 0 to 3.
        /// </summary>
        public esgPolyline ProfileLeft()
        {
            var Profile = new esgPolyline();
            for (int intIndex = 0; intIndex <= BottomLeftIndex; intIndex++)
            {
                Profile.Append(Points[intIndex]);
            }
            return Profile;
        }
        /// <summary>
        /// Walks the right face backwards from top-right to bottom-right, so both profiles start at
        /// the top corner. With 9 points, this is indices 7, 6, 5, 4.
        /// </summary>
        public esgPolyline ProfileRight()
        {
            var Profile = new esgPolyline();
            for (int intIndex = TopRightIndex; intIndex >= BottomRightIndex; intIndex--)
            {
                Profile.Append(Points[intIndex]);
            }
            return Profile;
        }

        /// <summary>
        /// Changes only the given profile and leaves this bevel alone. Its first point goes onto
        /// the OD radius and its last onto the ID radius, each keeping its own angle about
        /// IDODCenter.
        /// </summary>
        public void SnapProfileGeometry(Piece Piece, esgPolyline Profile)
        {
            esgPoint Center = Piece.IDODCenter;
            Profile.Start = Center.Project(Piece.OD / 2, Center.Angle(Profile.Start));
            Profile.LastPoint = Center.Project(Piece.ID / 2, Center.Angle(Profile.LastPoint));
        }
        /// <summary>
        /// One ray tracer serves both ends, with its scene swapped from the top clip shape to the
        /// bottom one.
        /// </summary>
        public void ClipProfileGeometry(Piece Piece, esgPolyline Profile, esgGraphic ClipGeometryTop, esgGraphic ClipGeometryBottom)
        {
            esgPoint Point;
            esgRayTrace RayTrace = new esgRayTrace();
            RayTrace._layerScene = new esgLayer(ClipGeometryTop);
            esgGraphic Geometry;
            esgLine Line;
            // The first segment, inverted, is traced against ClipGeometryTop, and the nearest hit
            // replaces the first point.
            esgLine Ray = Profile.FirstSegment().Invert();
            if (RayTrace.LocateClosestIntersectGeometry(Ray, out Geometry, out Point, out Line))
            {
                Profile.Points[0] = (esgPoint)Point;
            }
            RayTrace._layerScene = new esgLayer(ClipGeometryBottom);
            Ray = Profile.LastSegment();
            // The last segment is lengthened by 500 before tracing against ClipGeometryBottom. A
            // hit is appended as a new end point rather than replacing the old one. Without a hit,
            // that end is left unchanged.
            Ray.Extend(500);
            if (RayTrace.LocateClosestIntersectGeometry(Ray, out Geometry, out Point, out Line))
            {
                Profile.Append(Point);
            }
        }
    }
}
