/*
 * Drives TOFD probes and their UI boxes against a prepared piece. It covers the crossover geometry
 * that sets PCS, the PCS preset menu and spin limit, the changed flag on the main form, and
 * whether UT and TOFD settings survive workspace save, reopen and clone. Expected PCS values come
 * from the refracted angle in Refracted, computed once from the wedge angle and the two
 * velocities. TestBox reaches the box's PCS slider and crossover menu through reflection, so the
 * tests act on them the way a mouse and menu click do.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using ESGraphics3;
using Xunit;
using ZennoRia;
using ZennoRia.TOFD;
using ZennoRia.UT;
using ZennoRia.UTObjects.Traditional;

namespace Tests.ZennoRia
{
    [Collection("ZennoRia Program")]
    public class TOFDTests
    {
        // TOFD wedge 20.63 degrees at 2.4 mm/us into steel longitudinal 5.89 mm/us.
        private static readonly double Refracted = ProbeWorld.Snell(20.63, 2.4, 5.89);

        [Fact]
        public void BeamsCrossAtTheChosenCrossoverDepth()
        {
            ProbeWorld.Reset(PieceTypeEnum.Plate);
            TOFDProbe probe = new TOFDProbe();
            // 66% of the 20 mm plate: each beam runs tan(angle) * 13.2 from the centre.
            Assert.Equal(2 * Math.Tan(Refracted * Math.PI / 180) * 13.2, probe.CrossoverPCS(66), 2);

            // Setting the PCS to this value makes the drawn crossover dimension read 66%.
            probe.PCS = probe.CrossoverPCS(66);
            esgLayer layer = new esgLayer();
            probe.RenderSideView(layer);
            probe.AddBeamsetsToDrawing(layer);
            // Single fails if no dimension, or more than one, carries a percent sign, so the
            // drawing holds exactly one crossover label.
            esgDimension crossover = layer.OfType<esgDimension>().Single(d => d.Text.Contains("%"));
            Assert.Equal("66.0%\n", crossover.Text);
        }

        [Fact]
        public void PipeWallThicknessComesFromTheTracedInnerWall()
        {
            // On a pipe the crossover depth is a share of the wall under the probe (20 mm wall,
            // measured from 0.5 mm below the surface), not of a 1 mm fallback.
            ProbeWorld.Reset(PieceTypeEnum.IDOD);
            TOFDProbe probe = new TOFDProbe();
            // 0.66 × 19.5 gives 12.87 mm of depth. A 1 mm fallback wall would give only 0.66 mm
            // and a far smaller PCS, which the one-place tolerance would catch.
            Assert.Equal(2 * Math.Tan(Refracted * Math.PI / 180) * 0.66 * 19.5, probe.CrossoverPCS(66), 1);
        }

        [Fact]
        public void PcsPresetAndCheckOnTheProbeBox()
        {
            ProbeWorld.Reset(PieceTypeEnum.Plate);
            TestBox box = new TestBox();
            // The 75% preset of the PCS menu.
            box.ChooseCrossover("75% crossover");
            // Choosing the menu item moves the slider to the same PCS that the probe computes for
            // 75%.
            Assert.Equal(box.Probe.CrossoverPCS(75), box.PCS, 2);

            // Half the PCS may not be less than the wedge exit point (8.4 mm): stepping the spin
            // down 1 mm at a time stops at the last PCS of 16.8 mm or more.
            float preset = box.Probe.PCS;
            // Forty steps ask for more than the limit allows, so the stop, not the loop count,
            // decides the result. With a refracted angle near 59.9°, the 75% preset is about 51.7
            // mm. Thirty-four steps reach about 17.7 mm, and a 35th would give 16.7 mm, below the
            // 16.8 mm floor.
            for (int i = 0; i < 40; i++)
                box.WheelPCSDown();
            Assert.Equal(preset - 34, box.Probe.PCS, 3);
            // The slider and the probe must agree, so a refused step leaves both unchanged.
            Assert.Equal(preset - 34, box.PCS, 3);
        }

        [Fact]
        public void PcsChangeMarksTheWorkspaceChanged()
        {
            frmMain main = StartWorld.Start();
            TestBox box = new TestBox();
            main.AddProbeBox(box);
            // Cleared after AddProbeBox, so only the wheel step below can set it again.
            main._blnChanged = false;

            box.WheelPCSDown();
            Assert.True(main._blnChanged);
            // The asterisk in the form's title marks the unsaved change.
            Assert.Contains("*", main.Text);
        }

        [Fact]
        public void WorkspaceRoundTripKeepsEveryUTAndTOFDSetting()
        {
            ProbeWorld.Reset(PieceTypeEnum.Plate);
            // Reuses the main form already on Program instead of calling StartWorld.Start;
            // WorkspaceNew clears the probes it held.
            frmMain main = Program.MainForm;
            main.WorkspaceNew();
            Program.Piece.PieceMode = PieceTypeEnum.IDOD;
            Program.Piece.ScaleWeld();
            UTProbeUIBox ut = new UTProbeUIBox();
            ut.Probe.Name = "UT 1";
            ut.Probe.Skips = 3;
            ut.Probe.Mirror = true;
            ut.Probe.VelocityMode = PieceVelocityMode.Longitudinal;
            ut.Probe.ShowNearField = true;
            ut.Probe.ShowBeamSpread = false;
            ut.Probe.BeamFillAlpha = 60;
            ut.Probe.PinMode = ProbePinModes.PinOD;
            ut.Probe.FrontPosition = -35;
            ut.Probe.Wedge.Angle = 45;
            ut.Probe.Wedge.Length = 38;
            ut.Probe.Transducer.ShapeType = UTTransducerType.Square;
            ut.Probe.Transducer.Frequency = 2.25f;
            ut.Probe.Transducer.DBDrop = -6;
            ut.UpdateParameterDialog();

            TOFDProbeUIBox tofd = new TOFDProbeUIBox();
            tofd.Probe.Name = "TOFD 1";
            tofd.Probe.PCS = 55;
            tofd.Probe.ShowCoverage = false;
            tofd.Probe.ShowDeadZones = false;
            tofd.Probe.ShowSpatialResolution = true;
            tofd.Probe.SpatialResolutionDepth = 12;
            tofd.Probe.Transducer.Diameter = 3;
            tofd.UpdateParameterDialog();

            // The boxes go straight into mcolProbes rather than through AddProbeBox.
            main.mcolProbes.Add(ut);
            main.mcolProbes.Add(tofd);
            main.RenderSideView(new RenderBox());
            XmlDocument saved = main.BuildWorkspace();
            string file = Path.Combine(Path.GetTempPath(), "TOFDTests.ebwk");
            saved.Save(file);

            main.WorkspaceOpen(file);
            XmlDocument reopened = main.BuildWorkspace();
            Assert.Equal(2, main.mcolProbes.Count);
            // Comparing the whole XML of the first build with a rebuild after reopening catches
            // any setting lost or changed on load, not only the ones asserted by name below.
            Assert.Equal(saved.OuterXml, reopened.OuterXml);
            Assert.Contains("ShowCoverage=\"False\"", reopened.OuterXml, StringComparison.OrdinalIgnoreCase);
            // The probe's Skips value is written under the attribute name HalfSkips.
            Assert.Contains("HalfSkips=\"3\"", reopened.OuterXml);
            Assert.Equal(PieceTypeEnum.IDOD, Program.Piece.PieceMode);
            // Opens a new workspace so the IDOD piece and these probes are not left for later
            // tests in the collection.
            main.WorkspaceNew();
        }

        [Fact]
        public void ClonedProbesKeepTheirBeamSettings()
        {
            ProbeWorld.Reset(PieceTypeEnum.Plate);
            UTProbeUIBox ut = new UTProbeUIBox();
            ut.Probe.VelocityMode = PieceVelocityMode.Longitudinal;
            ut.Probe.ShowNearField = true;
            ut.Probe.ShowBeamSpread = false;
            TOFDProbeUIBox tofd = new TOFDProbeUIBox();
            tofd.Probe.ShowCoverage = false;
            tofd.Probe.ShowSpatialResolution = true;
            tofd.Probe.SpatialResolutionDepth = 12;

            // Clone returns a box that is cast back to its own type to reach its probe. The checks
            // then show that each non-default setting carried over.
            UTProbe utCopy = ((UTProbeUIBox)ut.Clone()).Probe;
            TOFDProbe tofdCopy = ((TOFDProbeUIBox)tofd.Clone()).Probe;

            Assert.Equal(PieceVelocityMode.Longitudinal, utCopy.VelocityMode);
            Assert.True(utCopy.ShowNearField);
            Assert.False(utCopy.ShowBeamSpread);
            Assert.False(tofdCopy.ShowCoverage);
            Assert.True(tofdCopy.ShowSpatialResolution);
            Assert.Equal(12, tofdCopy.SpatialResolutionDepth);
        }

        /// <summary>The TOFD probe box with its PCS slider and preset menu reachable.</summary>
        private class TestBox : TOFDProbeUIBox
        {
            public float PCS
            {
                // The slider's value, which the checks compare with the probe's PCS.
                get { return valPCS.Value; }
            }

            /// <summary>One mouse-wheel step down on the PCS spin, as a user does it.</summary>
            public void WheelPCSDown()
            {
                // Single requires exactly one SpinLabel inside the slider.
                var spin = valPCS.Controls.OfType<ICC.Graphite.SpinLabel>().Single();
                // OnMouseWheel is protected, so it is invoked through reflection. A delta of -120
                // is one wheel notch toward the user, which is a single downward step.
                typeof(System.Windows.Forms.Control).GetMethod("OnMouseWheel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(spin, new object[] { new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.None, 0, 0, 0, -120) });
            }

            /// <summary>
            /// The parameter named Text hides the control's own Text property, so inside the lambda
            /// Text is the menu label being sought.
            /// </summary>
            public void ChooseCrossover(string Text)
            {
                // Passing false to Find searches only the box's direct child controls.
                var button = (ICC.Plastic.ToolButton)Controls.Find("cmdCrossOver", false).Single();
                var item = button.DropDownMenu.Items.Cast<System.Windows.Forms.ToolStripItem>().Single(i => i.Text == Text);
                // OnClick is protected on ToolStripItem, so reflection raises the click the way
                // the menu would.
                typeof(System.Windows.Forms.ToolStripItem).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(item, new object[] { EventArgs.Empty });
            }
        }
    }
}
