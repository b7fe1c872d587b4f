/*
 * Traces one beam from a source point through a wedge and into a part with the shared ray tracer,
 * and derives overlays from that path. ProjectBeam builds the central polyline: origin, first
 * surface hit, then a refracted ray projected on through the reflective scene. The other methods
 * take such a polyline as input. CatchBeam follows segments toward the transducer faces,
 * NearFieldBeam clips a copy to the near-field length, BeamSpreadOffset rebuilds the path with
 * angular offsets for the spread edges, and FillBeamBounrary shades between two edges by fanning
 * rays. Each tracing call first points the tracer's scene at Program.ReflectiveGeometries.
 */
using System;
using iccLibrary;
using System.Drawing;
using System.Drawing.Drawing2D;
using ZennoRia.Properties;
using ESGraphics3;

namespace ZennoRia.UTObjects.Base
{
    public class UTBeam
    {
        #region ' Public Variables

        /// <summary>
        /// Overwritten by each ProjectBeam call. Points run origin, wedge exit, then the projected
        /// path in the part; BeamSpreadOffset treats fewer than three points as a beam that never
        /// propagated in the part.
        /// </summary>
        public esgPolyline	 Beam;
		public esgPoint	 Origin;
		public float	 ProjectionAngle;
		/// <summary>
		/// ProjectBeam refracts from VelocityWedge into VelocityPiece. CatchBeam refracts from
		/// VelocityPiece into each transducer face's own velocity.
		/// </summary>
		public float	 VelocityPiece;
		public float	 VelocityWedge;
		/// <summary>
		/// Optional. When a 1000-unit probe from Origin along ProjectionAngle crosses this face,
		/// the beam ends at the crossing with no refraction.
		/// </summary>
		public esgLine	WedgeFace;
		
		#endregion

        #region ' Private Variables
		
		/// <summary>
		/// This ray tracer is shared through Program; ProjectBeam, CatchBeam and BeamSpreadOffset
		/// set its _layerScene to Program.ReflectiveGeometries, which every other user then sees.
		/// </summary>
		protected esgRayTrace	 srvRayTrace = Program.srvRayTrace;
        /// <summary>
        /// Passed unchanged to every ProjectRay call in this class.
        /// </summary>
        public int Skips = 1;

		#endregion

        #region ' Public Functions

        public esgPolyline ProjectBeam()
		{		
		    esgLine	tmpFace;
		    esgGraphic   tmpShape;
		    esgLine	tmpBeam;
		    esgPoint	tmpPnt; 
			
			this.Beam = new esgPolyline(Origin);
			srvRayTrace._layerScene = Program.ReflectiveGeometries;
            #region        ' Deal with custom wedge geometry... 
            if (WedgeFace != null)
			{
                esgLine checkFace = new esgLine(Origin, Origin.Project(1000, ProjectionAngle));
                if (srvRayTrace.FindIntersection(checkFace, WedgeFace, out tmpPnt, out tmpBeam))
				{
                    Beam.AddPoint(tmpPnt);
					return Beam;
				}
			}
            #endregion
            #region        ' locate the intersection of the first face.
            // With no hit, the result holds only Origin.
            if (! srvRayTrace.LocateClosestIntersectGeometry(Origin, ProjectionAngle, out tmpFace, out tmpShape, out tmpPnt, out tmpBeam))
				return Beam; // -- the beam exits the world without entering the part...
			
			Beam.AddPoint(tmpPnt); // -- initial exit of wedge...	
            #endregion
            #region        ' calculate snell refraction
            // The incident ray runs from Origin along ProjectionAngle and bends at the hit against
            // the surface segment tmpBeam returned. A NaN result leaves the beam as origin plus
            // entry point.
            float nextAng = (float)srvRayTrace.RefractionAngle(srvRayTrace.Beam(Origin, ProjectionAngle), tmpPnt, tmpBeam, VelocityWedge, VelocityPiece); //calc refranction at first entry point.
            if (Double.IsNaN(nextAng)) //ray does not hit the part at all.
			    return Beam;
            #endregion
			
		    // The refracted ray starts at the entry point; the tracer also receives
		    // AnnotationLayer.
		    esgPolyline	nextVector = srvRayTrace.ProjectRay(tmpPnt, nextAng, Skips, Program.ReflectiveGeometries, Program.AnnotationLayer); //starting with the last point projection from the wedge.
			Beam.Append(nextVector);

			return Beam;
		}

		/// <summary>
		/// Adds two entries for a caught segment: a 5-wide yellow line at alpha 100, then a clone
		/// in the beam's colour drawn dash-dot-dot. When nothing is caught, it adds nothing and
		/// returns false.
		/// </summary>
		public bool CatchBeam(esgPolyline Beam, esgLayer Layer)
		{
			esgLine tester = CatchBeam(Beam);
            
			if (tester != null) 
			{
                tester.LineStyle.Color = Color.FromArgb(100, Color.Yellow);
				tester.LineStyle.Width = 5;
				
				Layer.Add(tester);

				tester = tester.CloneGeometry();
                tester.LineStyle.Color = Beam.LineStyle.Color;
                tester.LineStyle.DashStyle = DashStyle.DashDotDot;
				
				Layer.Add(tester);
				
				return true;
			}
			else
				return false;
		}
		
		/// <summary>
		/// Faces form the outer loop and beam segments the inner one, so the first face any segment
		/// reaches wins. For each segment, a hit ahead of its start is refracted from piece
		/// velocity into the face's velocity. A ray from the segment end at that angle counts only
		/// if it meets no reflective geometry and crosses the face. The result is a red width-3
		/// line from the segment end to that crossing, or null.
		/// </summary>
		public esgLine CatchBeam(esgPolyline Beam)
		{
            esgLine tmpFace;
            esgGraphic tmpShape;
            esgLine tmpBeam;
            esgPoint tmpPnt;
			
			esgLine	lastFace;
		    esgLine	tester;
			
			srvRayTrace._layerScene = Program.ReflectiveGeometries;
			foreach (ESGraphics3.esgLine MyFace in Program.colTransducerFaces)
			{
                foreach (esgLine tmpSeg in Beam.Segments)
                {
                    #region        ' locate the intersection of the first face.
                    if (srvRayTrace.LocateClosestIntersectGeometry(tmpSeg.Start, tmpSeg.Angle, out tmpFace, out tmpShape, out tmpPnt, out tmpBeam))
                    {
                        lastFace = srvRayTrace.Beam(tmpSeg.Start, tmpSeg.Angle);
                        float nextAng = (float)srvRayTrace.RefractionAngle(lastFace, tmpPnt, tmpBeam, VelocityPiece, MyFace.Velocity); //calc refranction at first entry point.
                        if (!Double.IsNaN(nextAng))
                        {
                            tester = srvRayTrace.Beam(tmpSeg.End, nextAng); //starting with the last point projection from the wedge.
                            if (!srvRayTrace.LocateClosestIntersectGeometry(tester.Start, tester.Angle, out tmpFace, out tmpShape, out tmpPnt, out tmpBeam))
                            {
                                if (srvRayTrace.FindIntersection(tester, MyFace, out tmpPnt, out tmpBeam))
                                {
                                    return new esgLine(Color.Red, 3, tmpSeg.End, tmpPnt);
                                }
                            }
                        }
                    }
                    #endregion
                }
			}
			return null;
		}

        public esgPolyline NearFieldBeam(ref esgPolyline Beam, float TransDiameter, float TransFrequency, float PieceVelocity, float WedgeVelocity)
		{
            double tmpTime, offset, nearZone, far;

            far = Beam.FirstSegment().Length;
            tmpTime = far / WedgeVelocity; //time in wedge in microseconds
            offset = PieceVelocity * tmpTime;
            nearZone = Math.Pow(TransDiameter, 2) * TransFrequency / (4 * PieceVelocity);
			
			// The clip length is the first segment's real length plus what remains of the near
			// zone after subtracting the wedge path's part-equivalent distance. E.g. D 12.7, f 5,
			// part 5.9, wedge 2.7, first segment 10: time 3.70, offset 21.85, nearZone 34.17,
			// length 34.17 - 21.85 + 10 = 22.32. A null clip is returned unstyled.
			esgPolyline tmpNearField = Beam.CloneGeometry().ClipToLength(nearZone - offset + far);
			if (tmpNearField != null)
			{
                tmpNearField.LineStyle = new Pen(Program.Options.NearFieldColor, 5f);
                tmpNearField.LineStyle.DashStyle = DashStyle.Dot; 
			}
			
			return tmpNearField;
		}

        public esgPolyline NearFieldBeam(ref esgPolyline Beam, double NearZone)
        {
            // Same styling as the other overload, but the caller supplies the clip length
            // directly.
            esgPolyline tmpNearField = Beam.CloneGeometry().ClipToLength(NearZone);
            if (tmpNearField != null)
            {
                tmpNearField.LineStyle = new Pen(Program.Options.NearFieldColor, 5f);
                tmpNearField.LineStyle.DashStyle = DashStyle.Dot;
            }

            return tmpNearField;
        }

		public void BeamSpreadBoundaries(ref esgPolyline Beam, float WedgeSpread, float PieceSpread, out esgPolyline SpreadTop, out esgPolyline SpreadBottom)
		{
			// Absolute values make the top edge take +half and the bottom edge -half of each
			// spread. E.g. WedgeSpread -10 gives +5 and -5 around the central ray.
			WedgeSpread = Math.Abs(WedgeSpread);
			PieceSpread = Math.Abs(PieceSpread);
			
            SpreadTop = this.BeamSpreadOffset(ref Beam, WedgeSpread, PieceSpread);
			SpreadBottom = this.BeamSpreadOffset(ref Beam, -WedgeSpread, -PieceSpread);
		}

		public esgPolyline BeamSpreadOffset(ref esgPolyline Beam, float WedgeSpread, float PieceSpread)
		{
			WedgeSpread = WedgeSpread/2;
			PieceSpread = PieceSpread/2;
            if (Beam.Points.Count < 3) //only project the spread if the central ray actual enters and propogates into the part.
				return null;
		
		    esgLine	tmpFace;
		    esgGraphic   tmpShape;
		    esgLine	tmpBeam;
		    esgPoint	tmpPnt;
            esgPolyline tmpBoundary = new esgPolyline(Beam.FirstPoint);
			
			//locate the intersection of the first face - the spread is beyond the construction lines...
		    srvRayTrace._layerScene = Program.ReflectiveGeometries;
            // The edge starts at the central beam's origin, tilted from its first segment by half
            // the wedge spread. With no hit, the central beam itself is returned rather than a new
            // edge.
            if (!srvRayTrace.LocateClosestIntersectGeometry(Beam.FirstPoint, Beam.FirstPoint.Angle(Beam.Points[1]) + WedgeSpread, out tmpFace, out tmpShape, out tmpPnt, out tmpBeam))
				return Beam; // -- the beam exits the world without entering the part...					
			
			tmpBoundary.AddPoint(tmpPnt); // -- initial exit of wedge...			
			
			// The in-part direction is the central ray's second-segment angle plus half the piece
			// spread, not a refraction of the tilted ray.
			float nextAng = Beam.Points[1].Angle(Beam.Points[2]) + PieceSpread;         
		    esgPolyline	nextVector = srvRayTrace.ProjectRay(tmpPnt, nextAng, Skips, Program.ReflectiveGeometries, Program.AnnotationLayer); //starting with the last point projection from the wedge.

			tmpBoundary.Append(nextVector);

            tmpBoundary.LineStyle.Width = 5f;
            tmpBoundary.LineStyle.LineJoin = LineJoin.Round;
            tmpBoundary.LineStyle.Color = Program.Options.BeamSpreadColor;
			
			return tmpBoundary;
		}

		public void FillBeamBounrary(esgLayer Layer, esgPolyline Boundary1, esgPolyline Boundary2)
		{
			// Uses the spread colour with its own alpha.
			this.FillBeamBounrary(Layer, Boundary1, Boundary2, Program.Options.BeamSpreadColor);
		}

		public void FillBeamBounrary(esgLayer Layer, esgPolyline Boundary1, esgPolyline Boundary2, int Alpha)
		{
            // An alpha of 0 draws nothing.
            if (Alpha == 0) 
                return;

			this.FillBeamBounrary(Layer, Boundary1, Boundary2, Color.FromArgb(Alpha, Program.Options.BeamSpreadColor));
		}

		public void FillBeamBounrary(esgLayer Layer, esgPolyline Boundary1, esgPolyline Boundary2, Color Fill)
		{
			// Both edges need at least two points. BoundaryLine1 joins their first points and
			// BoundaryLine2 their second points.
			if (Boundary1 == null || Boundary2 == null) 
				return;

			esgPoint pnt1, pnt2;
			esgPolyline	tester;
					
			// -- create each boundary as a list of 2 points...
			esgLine 	BoundaryLine1 = new esgLine(Boundary1.Points[0], Boundary2.Points[0]);
			esgLine	    BoundaryLine2 = new esgLine(Boundary1.Points[1], Boundary2.Points[1]);
			Pen			MyPen		  = new Pen(Fill, 5f);

			MyPen.MiterLimit = 0;
			MyPen.LineJoin = LineJoin.Round;

			// -- determine single grid step in two boundaries.
			float	Dist1 = (float)BoundaryLine1.Length;
			float 	Dist2 = (float)BoundaryLine2.Length;
			
			// One fan step per 0.05 units of BoundaryLine2, truncated: a length of 2.0 gives 40
			// steps. Anything under 0.05 gives 0, and the loop draws nothing.
			int    intervals = (int)(Dist2 / 0.05f);
			
			// -- determine angle between each vector; calculate delta between first two vectors
			float	AngleLine1 = Boundary1.Segment(1).Angle;
			float	AngleLine2 = Boundary2.Segment(1).Angle;
			float	AngleDelta = (AngleLine2 - AngleLine1) / intervals;

			// -- handle special case where difference between rotatation snaps...
			if (Math.Abs(AngleLine2 - AngleLine1) > 180)
				AngleDelta = (AngleLine2 - AngleLine1 - Math.Sign(AngleLine2 - AngleLine1) * 360) / intervals;
			
			// -- start drawing!		
			for (int i = 0; i < intervals; i++) 
			{			
				// -- find the next rotated points...
				pnt1 = BoundaryLine1.Start.Project(Dist1 / intervals * i, BoundaryLine1.Angle);
				pnt2 = BoundaryLine2.Start.Project(Dist2 / intervals * i, BoundaryLine2.Angle);

				// -- add the profile line...
				Layer.Add(new esgLine(MyPen, pnt1, pnt2));
				
				// Each step joins matching points on the two connector lines, then projects a ray
				// from the BoundaryLine2 point at the current angle. Because i stops one short of
				// intervals, Boundary2's angle is never reached.
				tester = srvRayTrace.ProjectRay(pnt2, AngleLine1, Skips, Program.ReflectiveGeometries, Program.AnnotationLayer);
				
				#region		' Draw It...

				// Every line and ray in the fan shares MyPen.
				tester.LineStyle = MyPen;
				Layer.Add(tester);
						
                #endregion
				
				// Steps the ray angle from Boundary1's Segment(1) angle toward Boundary2's.
				AngleLine1 += AngleDelta;
			}		
		}

        #endregion
        #region ' Private Functions
		
		#endregion
    }
}
