// Stand-in for ESGraphics3.esgRayTrace (the maker's ESGraphics3 library, which can't be had):
// a 2-D ray tracer over the Reflective graphics of a scene layer (hits, mirror reflection, Snell refraction).
using System;
using System.Collections.Generic;

namespace ESGraphics3
{
    public class esgRayTrace
    {
        /// <summary>Length of the rays cast by Beam (world units).</summary>
        const double RayLength = 100000;
        /// <summary>Hits closer than this to the ray's start are ignored (the surface it starts on).</summary>
        const double MinDistance = 1e-6;

        /// <summary>Scene searched by LocateClosestIntersectGeometry; only Reflective graphics count.</summary>
        public esgLayer _layerScene;

        /// <summary>A long ray from origin in the given direction.</summary>
        public esgLine Beam(esgPoint origin, double angleDeg)
        {
            return new esgLine(origin, origin.Project(RayLength, angleDeg));
        }

        /// <summary>Nearest hit along the finite segment, from its Start.</summary>
        public bool LocateClosestIntersectGeometry(esgLine segment, out esgGraphic hitGraphic, out esgPoint hitPoint, out esgLine hitSegment)
        {
            return Closest(_layerScene, segment.Start, segment.End, out hitGraphic, out hitPoint, out hitSegment);
        }

        /// <summary>Nearest hit of the ray cast from origin at angleDeg; ray is the cast ray.</summary>
        public bool LocateClosestIntersectGeometry(esgPoint origin, double angleDeg, out esgLine ray, out esgGraphic hitGraphic, out esgPoint hitPoint, out esgLine hitSegment)
        {
            ray = Beam(origin, angleDeg);
            return Closest(_layerScene, ray.Start, ray.End, out hitGraphic, out hitPoint, out hitSegment);
        }

        /// <summary>Crossing of the segment ray with the segment face.</summary>
        public bool FindIntersection(esgLine ray, esgLine face, out esgPoint hitPoint, out esgLine hitSegment)
        {
            hitPoint = new esgPoint();
            hitSegment = null;
            double t, u;
            if (!esgLine.Solve(ray, face, out t, out u) || t < -1e-9 || t > 1 + 1e-9 || u < -1e-9 || u > 1 + 1e-9) return false;
            hitPoint = new esgPoint(ray.Start.X + t * (ray.End.X - ray.Start.X), ray.Start.Y + t * (ray.End.Y - ray.Start.Y));
            hitSegment = face;
            return true;
        }

        /// <summary>World direction (degrees) of the ray refracted at the surface by Snell's law,
        /// sin(t2) = sin(t1) * v2 / v1 against the normal; NaN past the critical angle.</summary>
        public double RefractionAngle(esgLine incident, esgPoint hitPoint, esgLine surface, double velocity1, double velocity2)
        {
            double dir = esgMath.Dir(incident.Start, incident.End);
            double normal = esgMath.Dir(surface.Start, surface.End) + 90;
            // the normal pointing along the travel, into the second medium
            if (Math.Cos(esgMath.Radians(dir - normal)) < 0) normal += 180;
            double t1 = esgMath.Normalize(dir - normal);
            if (t1 > 180) t1 -= 360;
            double s = Math.Sin(esgMath.Radians(t1)) * velocity2 / velocity1;
            if (Math.Abs(s) > 1) return double.NaN;
            return esgMath.Normalize(normal + esgMath.Degrees(Math.Asin(s)));
        }

        public esgPolyline ProjectRay(esgPoint start, double angleDeg, int legs, esgLayer scene)
        {
            return ProjectRay(start, angleDeg, legs, scene, null);
        }

        /// <summary>Path from start: one point per hit, mirrored off the scene's Reflective geometry,
        /// for up to legs hits; stops at AbsorbRay lines and when nothing is hit.</summary>
        public esgPolyline ProjectRay(esgPoint start, double angleDeg, int legs, esgLayer scene, esgLayer annotation)
        {
            if (scene != null) _layerScene = scene;
            var path = new esgPolyline(start);
            esgPoint from = start;
            double angle = angleDeg;
            for (int i = 0; i < legs; i++)
            {
                esgGraphic g; esgPoint hit; esgLine seg;
                var ray = Beam(from, angle);
                if (!Closest(_layerScene, ray.Start, ray.End, out g, out hit, out seg)) break;
                path.AddPoint(hit);
                var line = g as esgLine;
                if (line != null && line.AbsorbRay) break;
                angle = esgMath.Normalize(2.0 * esgMath.Dir(seg.Start, seg.End) - angle);
                from = hit;
            }
            return path;
        }

        #region intersections
        bool Closest(esgLayer scene, esgPoint a, esgPoint b, out esgGraphic hitGraphic, out esgPoint hitPoint, out esgLine hitSegment)
        {
            hitGraphic = null; hitPoint = new esgPoint(); hitSegment = null;
            if (scene == null) return false;
            double best = double.MaxValue;
            double len = a.Distance(b);
            if (len <= 0) return false;
            double dx = (b.X - a.X) / len, dy = (b.Y - a.Y) / len;
            foreach (esgGraphic g in scene)
            {
                if (!g.Reflective) continue;
                esgLine line = g as esgLine;
                esgPolyline poly = g as esgPolyline;
                esgRectangle rect = g as esgRectangle;
                esgArc3pt arc = g as esgArc3pt;
                esgArcCenter arcC = g as esgArcCenter;
                esgEllipse ell = g as esgEllipse;
                if (rect != null) poly = rect.Polyline();
                if (line != null) TestSegment(g, line, line.Start, line.End, a, dx, dy, len, ref best, ref hitGraphic, ref hitPoint, ref hitSegment);
                else if (poly != null)
                {
                    for (int i = 0; i < poly.NumSegments; i++)
                        TestSegment(g, null, poly.Points[i], poly.Points[i + 1], a, dx, dy, len, ref best, ref hitGraphic, ref hitPoint, ref hitSegment);
                }
                else if (arc != null)
                {
                    esgPoint c; double r, a0, sweep;
                    if (arc.Circle(out c, out r, out a0, out sweep)) TestConic(g, c, r, r, a0, sweep, a, dx, dy, len, ref best, ref hitGraphic, ref hitPoint, ref hitSegment);
                    else TestSegment(g, null, arc.Start, arc.End, a, dx, dy, len, ref best, ref hitGraphic, ref hitPoint, ref hitSegment);
                }
                else if (arcC != null) TestConic(g, arcC.Center, arcC.Radius, arcC.Radius, arcC.StartAngle, arcC.Sweep, a, dx, dy, len, ref best, ref hitGraphic, ref hitPoint, ref hitSegment);
                else if (ell != null) TestConic(g, ell.Center, ell.RadiusX, ell.RadiusY, 0, 360, a, dx, dy, len, ref best, ref hitGraphic, ref hitPoint, ref hitSegment);
            }
            return hitGraphic != null;
        }

        void TestSegment(esgGraphic g, esgLine line, esgPoint p, esgPoint q, esgPoint a, double dx, double dy, double len,
                         ref double best, ref esgGraphic hitGraphic, ref esgPoint hitPoint, ref esgLine hitSegment)
        {
            double sx = q.X - p.X, sy = q.Y - p.Y;
            double den = dx * sy - dy * sx;
            double slen = Math.Sqrt(sx * sx + sy * sy);
            if (slen == 0 || Math.Abs(den) < 1e-12 * slen) return;
            double qx = p.X - a.X, qy = p.Y - a.Y;
            double t = (qx * sy - qy * sx) / den;   // distance along the ray
            double u = (qx * dy - qy * dx) / den;   // fraction along the segment
            if (t < MinDistance || t > len + 1e-9 || t >= best) return;
            double tol = 1e-9 * Math.Max(1.0, slen);
            if (u < -tol || u > 1 + tol) return;
            best = t;
            hitGraphic = g;
            hitPoint = new esgPoint(a.X + t * dx, a.Y + t * dy);
            if (line == null)
            {
                line = new esgLine(g.LineStyle, p, q);
                line.Reflective = true;
                line._Name = g._Name;
            }
            hitSegment = line;
        }

        /// <summary>Axis-aligned ellipse (radii rx, ry) about c, limited to the arc from a0 over sweep degrees.</summary>
        void TestConic(esgGraphic g, esgPoint c, double rx, double ry, double a0, double sweep, esgPoint a, double dx, double dy, double len,
                       ref double best, ref esgGraphic hitGraphic, ref esgPoint hitPoint, ref esgLine hitSegment)
        {
            if (rx <= 0 || ry <= 0) return;
            // in the scaled frame the ellipse is the unit circle
            double ox = (a.X - c.X) / rx, oy = (a.Y - c.Y) / ry, vx = dx / rx, vy = dy / ry;
            double A = vx * vx + vy * vy, B = 2 * (ox * vx + oy * vy), C = ox * ox + oy * oy - 1;
            double disc = B * B - 4 * A * C;
            if (disc < 0) return;
            double sq = Math.Sqrt(disc);
            foreach (double t in new[] { (-B - sq) / (2 * A), (-B + sq) / (2 * A) })
            {
                if (t < MinDistance || t > len + 1e-9 || t >= best) continue;
                var p = new esgPoint(a.X + t * dx, a.Y + t * dy);
                if (Math.Abs(sweep) < 360)
                {
                    double phi = esgMath.Degrees(Math.Atan2((p.Y - c.Y) / ry, (p.X - c.X) / rx));
                    double along = sweep < 0 ? esgMath.Normalize(a0 - phi) : esgMath.Normalize(phi - a0);
                    if (along > Math.Abs(sweep) + 1e-9 && along < 360 - 1e-9) continue;
                }
                best = t;
                hitGraphic = g;
                hitPoint = p;
                // tangent: perpendicular to the normal ((x-cx)/rx^2, (y-cy)/ry^2)
                double nAngle = esgMath.Degrees(Math.Atan2((p.Y - c.Y) / (ry * ry), (p.X - c.X) / (rx * rx)));
                var seg = new esgLine(g.LineStyle, p.Project(1, nAngle - 90), p.Project(1, nAngle + 90));
                seg.Reflective = true;
                seg._Name = g._Name;
                hitSegment = seg;
                break;
            }
        }
        #endregion
    }
}
