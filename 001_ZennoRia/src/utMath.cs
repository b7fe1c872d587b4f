/*
 * Static helpers for ultrasonic beam geometry: refraction by Snell's law, degree and radian
 * conversion, near-field and beam-spread formulas, and coverage and spread-boundary drawing on
 * graphics layers. The boundary routines take a traced beam whose first segment runs through the
 * wedge to y = 0 and whose second runs in the piece. They tilt each of those directions to one
 * side, project the wedge part to y = 0, and re-trace the tilted piece ray against the program's
 * reflective geometries.
 */
using System;
using ESGraphics3;
using System.Drawing;

public static class utMath
{
    /// <summary>
    /// Values for the Side argument of the private boundary routine.
    /// </summary>
    public const bool BOTTOM = false;
    public const bool TOP = true;

    public static float RefractedAngle(float Angle1, float Velocity1, float Velocity2)
    {
        double AngleRadians = Radians(Angle1);
        double V2Sin = Velocity2 * Math.Sin(AngleRadians);
        double V2SinV1 = V2Sin / Velocity1; //now asin
        // sin θ2 = V2·sin θ1 / V1. Example: 38.5°, V1 2330, V2 3240 gives 3240·0.6225/2330 ≈
        // 0.866, so about 60°. A ratio above 1 returns NaN.
        double AngleRad2 = Math.Asin(V2SinV1);
        return (float)Degrees(AngleRad2);
    }

    public static float Radians(float Degrees)
    {
        return (float)(Degrees * Math.PI / 180.0);

    }

    public static double Radians(double Degrees)
    {
        return (Degrees * Math.PI / 180.0);

    }

    public static float Degrees(float Radians)
    {
        return (float)(180.0f / Math.PI * Radians);
    }

    public static double Degrees(double Radians)
    {
        return (180.0f / Math.PI * Radians);
    }

    public static float NearFieldRound(float TransducerDiameter, float TransducerFrequency, float PieceVelocity, float WedgeVelocity, float DistanceInWedge)
    {
        // Near field D²f/(4Vp), less the wedge path expressed as piece distance
        // (DistanceInWedge·Vp/Vw), plus the wedge path. Units must agree so that D²f/V is a
        // length. With D 10, f 5, Vp 5.9, Vw 2.33 and wedge distance 10: 21.19 − 25.32 + 10 ≈
        // 5.87.
        float Deriv1 = DistanceInWedge / WedgeVelocity;
        float Deriv2 = PieceVelocity * Deriv1;
        float Deriv3 = (float)(Math.Pow(TransducerDiameter, 2.0) * TransducerFrequency / (4.0f * PieceVelocity));
        float Deriv4 = Deriv3 - Deriv2;
        float NearField = Deriv4 + DistanceInWedge;

        return NearField;
    }

    /// <summary>
    /// Calculate the full beam expansion angle.  
    /// </summary>
    /// <param name="KFactor">The K factor (String expansion factor).  usually 1.08 or greater</param>
    /// <param name="TransducerDiameter">The transducer diameter in mm.</param>
    /// <param name="TransducerFrequency">The transducer frequency in MHz.</param>
    /// <param name="PieceVelocity">The piece velocity in mm/s.</param>
    /// <returns>The full beam expansion angle in degrees.</returns>
    public static float BeamSpread(float KFactor, float TransducerDiameter, float TransducerFrequency, float PieceVelocity)
    {
        // Full angle 2·asin(K·λ/D). With K 1.08, λ = 5.9/5 = 1.18 and D 10: asin(0.1274) ≈ 7.32°,
        // so about 14.64°. K·λ/D above 1 gives NaN.
        return (float)(2.0 * Degrees(Math.Asin(KFactor * (Wavelength(TransducerFrequency, PieceVelocity) / TransducerDiameter))));
    }

    //for now this function can be modified to calcualte different wavelengths
    public static float Wavelength(float TransducerFrequency, float PieceVelocity)
    {
        return PieceVelocity / TransducerFrequency;
    }

    public static void AddCoverageToLayer(esgLayer Layer, esgPolyline Beam1, esgPolyline Beam2, Color FillColor, Color LineColor)
    {
        esgPolygon Poly;

        // Builds a quad between corresponding point pairs of the two beams, stepping through
        // Beam2's points, so Beam1 needs at least as many. Each segment of both beams is then
        // redrawn in LineColor over the white-edged fill.
        for (int i = 1; i < Beam2.Points.Count; i++)
        {
            Poly = new esgPolygon(Beam1.Points[i - 1], Beam1.Points[i], Beam2.Points[i], Beam2.Points[i - 1], Beam1.Points[i - 1]);
            Poly.FillStyle = new SolidBrush(FillColor);
            Poly.Color = Color.White;
            Layer.Add(Poly);

            Layer.Add(new esgLine(LineColor, 1, Beam1.Points[i - 1], Beam1.Points[i]));
            Layer.Add(new esgLine(LineColor, 1, Beam2.Points[i - 1], Beam2.Points[i]));
        }
    }

    public static void CalcBeamSpreadBoundary(esgRayTrace RayTrace, esgPolyline BeamRay, int Skips, float BeamSpreadWedge, float BeamSpreadPiece, out esgPolyline SpreadTop, out esgPolyline SpreadBottom)
    {
        // The full spread angles are halved, so each side tilts by half of them; Abs makes their
        // sign irrelevant.
        BeamSpreadWedge = Math.Abs(BeamSpreadWedge) / 2.0f;
        BeamSpreadPiece = Math.Abs(BeamSpreadPiece) / 2.0f;

        SpreadTop = CalcBeamSpreadBoundary(RayTrace, BeamRay, Skips, BeamSpreadWedge, BeamSpreadPiece, TOP);
        SpreadBottom = CalcBeamSpreadBoundary(RayTrace, BeamRay, Skips, BeamSpreadWedge, BeamSpreadPiece, BOTTOM);
    }

    public static esgPolyline CalcBeamSpreadBoundary(esgRayTrace RayTrace, esgPolyline BeamRay, int Skips, float BeamSpreadWedge, float BeamSpreadPiece)
    {
        esgPolyline Poly1 = CalcBeamSpreadBoundary(RayTrace, BeamRay, Skips, BeamSpreadWedge, BeamSpreadPiece, TOP);
        esgPolyline Poly2 = CalcBeamSpreadBoundary(RayTrace, BeamRay, Skips, BeamSpreadWedge, BeamSpreadPiece, BOTTOM);

        // Unlike the out overload, the spreads are used as given, not halved. The top boundary
        // goes through Invert and the bottom is appended, so both sides form one polyline.
        return Poly1.Invert().Append(Poly2);

    }

    static esgPolyline CalcBeamSpreadBoundary(esgRayTrace RayTrace, esgPolyline BeamRay, int Skips, float BeamSpreadWedge, float BeamSpreadPiece, bool Side)
    {
        esgPolyline Spread = new esgPolyline(BeamRay.FirstPoint);
        // A beam with no segments comes back as a copy of itself.
        if (BeamRay.NumSegments == 0)
            return BeamRay.CloneGeometry();
        float Angle = BeamRay.Segment(0).Angle;
        int Flip = 1;

        // First-segment angles above 270° set Flip to −1, which reverses the sign of the tilt
        // applied for each side.
        if (Angle > 270.0f)
            Flip = -1;

        if (Side == TOP)
            Angle += -BeamSpreadWedge * Flip;
        else
            Angle += BeamSpreadWedge * Flip;

        // Extends the tilted wedge ray from the beam's first point to y = 0, with x offset
        // tan(Angle − 270°)·FirstPoint.Y; for example Angle 300 and Y 10 give tan 30°·10 ≈ 5.77.
        float t = (float)(Math.Tan(esgMath.Radians(Angle - 270.0f)) * BeamRay.FirstPoint.Y);
        Spread.AddPoint(BeamRay.FirstPoint.X + t, 0);

        // Uses the beam's second segment as the piece direction, so the beam needs at least two
        // segments.
        Angle = BeamRay.Segment(1).Angle;
        if (Side == TOP)
            Angle += -BeamSpreadPiece * Flip;
        else
            Angle += BeamSpreadPiece * Flip;


        // Re-traces the tilted piece ray from the surface point with the same Skips against
        // Program.ReflectiveGeometries.
        esgPolyline B2 = RayTrace.ProjectRay(Spread.LastPoint, Angle, Skips, ZennoRia.Program.ReflectiveGeometries, null);

        // Spread already ends at the start point passed to ProjectRay, so the traced ray's first
        // point is dropped before appending.
        B2.Points.RemoveAt(0);
        Spread.Append(B2);

        return Spread;
    }
}
