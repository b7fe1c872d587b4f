/*
 * ProbeWorld.Reset swaps the shared Program services for new ones and builds a new piece of the
 * requested type, with its weld scaled and its reflective walls updated. Snell gives the expected
 * refraction angle from the wedge angle and the two velocities. Each beam test resets, sets up a
 * UTProbe, draws it into a fresh layer through DrawBeam and compares the result with figures
 * worked out by hand. The probe-set test instead round-trips a UTProbeUIBox through a file and
 * checks that a TOFD box ignores that file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using ESGraphics3;
using Xunit;
using ZennoRia;
using ZennoRia.UTObjects;
using ZennoRia.UTObjects.Base;
using ZennoRia.UTObjects.Traditional;
using ZennoRia.UT;

namespace Tests.ZennoRia
{
    /// <summary>
    /// The shared program state Program.Main builds, with a fresh piece of the given type.
    /// </summary>
    internal static class ProbeWorld
    {
        public static void Reset(PieceTypeEnum Mode)
        {
            // Options and MainForm are created only when missing and are then kept across tests;
            // every other service is new on each call.
            if (Program.Options == null) Program.Options = new frmOptions();
            Program.srvRayTrace = new esgRayTrace();
            Program.srvBeam = new UTBeam();
            Program.srvTableLookup = new utTableLookup();
            Program.colTransducerFaces = new List<esgLine>();
            Program.srvUndo = new UndoManager();
            Program.Piece = new Piece();
            Program.Piece.PieceMode = Mode;
            Program.Piece.ScaleWeld();
            // Called after ScaleWeld, so the walls are built from the scaled piece.
            Program.Piece.UpdateReflectiveGeometries();
            if (Program.MainForm == null) Program.MainForm = new frmMain();
        }

        /// <summary>Hand-calculated Snell angle in degrees, NaN past the critical angle.</summary>
        public static double Snell(double Incident, double V1, double V2)
        {
            // Example: Snell(40.5, 2.4, 3.24) gives asin(0.649 * 1.35) = asin(0.877), about 61.25
            // degrees; when the product exceeds 1, Math.Asin returns NaN.
            return Math.Asin(Math.Sin(Incident * Math.PI / 180) * V2 / V1) * 180 / Math.PI;
        }
    }

    [Collection("ZennoRia Program")]
    public class UTProbeTests
    {
        /// <summary>
        /// The probe is rendered before its beamsets are added, so the layer's last graphic is the
        /// beam's central ray.
        /// </summary>
        private static esgPolyline DrawBeam(UTProbe Probe)
        {
            esgLayer layer = new esgLayer();
            Probe.RenderSideView(layer);
            Probe.AddBeamsetsToDrawing(layer);
            // The central ray is added last, over the spread fill.
            return (esgPolyline)layer.Last();
        }

        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        public void BeamEndsWhereSnellAndThePlateWallsPutIt(int Legs)
        {
            ProbeWorld.Reset(PieceTypeEnum.Plate);
            UTProbe probe = new UTProbe();
            probe.FrontPosition = -90;
            probe.Skips = Legs;
            esgPolyline beam = DrawBeam(probe);

            // 40.5 degree wedge at 2.4 mm/us into steel shear 3.24 mm/us; 20 mm plate. The beam
            // enters at the exit point (x = -90) and each leg crosses the plate once.
            double angle = ProbeWorld.Snell(40.5, 2.4, 3.24);
            // Each leg advances 20 * tan(angle) along x, with tan(61.25) about 1.823: 36.5 mm for
            // one leg (x near -53.5) and 72.9 mm for two (x near -17.1).
            double x = -90 + Legs * 20 * Math.Tan(angle * Math.PI / 180);
            // An odd leg ends on the back wall at y = -20, an even one back at the top surface at
            // y = 0.
            double y = Legs == 1 ? -20 : 0;
            Assert.Equal(x, beam.LastPoint.X, 2);
            Assert.Equal(y, beam.LastPoint.Y, 2);
            // The ray gains one point per leg: three points for one leg, four for two.
            Assert.Equal(2 + Legs, beam.Points.Count);
            Assert.Equal(angle, probe.BeamAngle, 3);
        }

        [Fact]
        public void PastTheCriticalAngleTheBeamStopsAtTheSurface()
        {
            ProbeWorld.Reset(PieceTypeEnum.Plate);
            UTProbe probe = new UTProbe();
            probe.FrontPosition = -90;
            probe.Wedge.Angle = 60; // sin 60 * 3.24 / 2.4 > 1
            esgPolyline beam = DrawBeam(probe);

            // At 60 degrees sin 60 * 1.35 is about 1.17, so the angle is NaN and the ray keeps
            // only two points, ending at the exit point on the surface.
            Assert.True(float.IsNaN(probe.BeamAngle));
            Assert.Equal(2, beam.Points.Count);
            Assert.Equal(-90, beam.LastPoint.X, 2);
            Assert.Equal(0, beam.LastPoint.Y, 2);
        }

        [Fact]
        public void NearFieldAndSpreadFollowTheCrystalShape()
        {
            ProbeWorld.Reset(PieceTypeEnum.Plate);
            UTProbe probe = new UTProbe();
            probe.Transducer.Frequency = 5;
            probe.Transducer.KFactor = 0.5f;
            // Wavelength in the piece: a shear velocity of 3.24 mm/us over 5 MHz gives 0.648 mm.
            double lambda = 3.24 / 5;
            double wedgePath = probe.Wedge.ConstructSideExitLine().Length;
            // NearField is measured along the drawn beam from the crystal: the wedge path plus the
            // piece-equivalent rest of the near zone.
            Func<double> inPiece = () => probe.NearField - wedgePath + wedgePath * 2.4 / 3.24;

            probe.Transducer.ShapeType = UTTransducerType.Round;
            probe.Transducer.Diameter = 10;
            // Round crystal: D^2 / (4 lambda) = 100 / 2.592, about 38.6 mm; the spread is 2 asin(K
            // lambda / D) = 2 asin(0.0324), about 3.71 degrees.
            Assert.Equal(100 / (4 * lambda), inPiece(), 2);
            Assert.Equal(2 * Math.Asin(0.5 * lambda / 10) * 180 / Math.PI, probe.BeamSpreadPiece, 3);

            probe.Transducer.ShapeType = UTTransducerType.Square;
            probe.Transducer.Width = 8;
            probe.Transducer.Length = 12;
            // Square crystal: its area, 8 * 12 = 96, over pi lambda gives about 47.2 mm.
            Assert.Equal(96 / (Math.PI * lambda), inPiece(), 2);
        }

        [Fact]
        public void ProbeSetExportThenImportKeepsTheProbe()
        {
            ProbeWorld.Reset(PieceTypeEnum.Plate);
            UTProbeUIBox box = new UTProbeUIBox();
            box.Text = "Weld left";
            box.Probe.Name = "Weld left";
            box.Probe.Skips = 3;
            box.Probe.Mirror = true;
            box.Probe.Wedge.Angle = 36;
            box.Probe.Transducer.ShapeType = UTTransducerType.Square;
            box.Probe.FrontPosition = -42;
            box.UpdateParameterDialog();
            string file = Path.Combine(Path.GetTempPath(), "UTProbeTests.ebps");
            box.SaveProbeSet(file);

            UTProbeUIBox loaded = new UTProbeUIBox();
            loaded.LoadProbeSet(file);
            Assert.Equal("Weld left", loaded.Text);
            Assert.Equal(-42, loaded.FrontPosition, 3);
            // The whole XML node must match, not just the two fields checked above.
            Assert.Equal(box.Probe.BuildXMLNode(new XmlDocument()).OuterXml, loaded.Probe.BuildXMLNode(new XmlDocument()).OuterXml);

            // A TOFD box ignores a UT probe set.
            TOFDProbeUIBox tofd = new TOFDProbeUIBox();
            string before = tofd.Probe.BuildXMLNode(new XmlDocument()).OuterXml;
            tofd.LoadProbeSet(file);
            // The TOFD probe's XML must be the same before and after it is given the UT set.
            Assert.Equal(before, tofd.Probe.BuildXMLNode(new XmlDocument()).OuterXml);
        }

        [Fact]
        public void VrmlHoldsTheWedgeAndTransducerSolids()
        {
            ProbeWorld.Reset(PieceTypeEnum.Plate);
            UTProbe probe = new UTProbe();
            DrawBeam(probe);
            // Both solids must be written as VRML extrusions.
            Assert.Contains("geometry Extrusion", probe.Wedge.BuildVRML());
            Assert.Contains("geometry Extrusion", probe.Transducer.BuildVRML());
        }
    }
}
