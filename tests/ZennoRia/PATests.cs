/*
 * Checks phased-array beam geometry against hand-computed ray paths, beamset and probe-set XML
 * round trips, and the probe form's catalog import and wedge file commands. Each test starts from
 * NewBox, which resets the shared world with the Plate piece type and returns a fresh PA box. The
 * xUnit collection keeps these tests from running in parallel with others that share Program's
 * static state. Form actions go through private handlers invoked by reflection, and any modal
 * window a handler opens is answered from a timer tick inside that window's own message loop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using ESGraphics3;
using Xunit;
using ZennoRia;
using ZennoRia.PA;

namespace Tests.ZennoRia
{
    [Collection("ZennoRia Program")]
    public class PATests
    {
        /// <summary>
        /// Binding flags for the forms' private fields and handlers.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        private static PAProbeUIBox NewBox()
        {
            // Program's statics carry over between tests, so the world, localization and trial
            // flag are reset before each box is made.
            ProbeWorld.Reset(PieceTypeEnum.Plate);
            Program.srvLocal = new ICC.iccLocalization();
            Program.TrialMode = false;
            return new PAProbeUIBox();
        }

        private static List<esgPolyline> Beams(PABeamset Beamset)
        {
            esgLayer layer = new esgLayer();
            Beamset.RenderToLayer(layer);
            // Only the polylines are kept, in rendering order; the tests expect one per beam.
            return layer.OfType<esgPolyline>().ToList();
        }

        /// <summary>
        /// Hand calculation: element Centre sits on the wedge's sloped face (Z high at X behind the
        /// front, stepping one pitch up the slope per element); the ray leaves it at the Snell
        /// incidence for Refracted, exits the wedge bottom at y = 0 and crosses the 20 mm plate.
        /// </summary>
        private static void AssertBeam(esgPolyline Beam, PAProbe Probe, double Centre, double Refracted)
        {
            PAWedge w = Probe.Wedge;
            double rad = Math.PI / 180;
            // Snell's law run back from the refracted shear angle to the angle in the wedge:
            // sin(alpha) = Vwedge * sin(refracted) / Vshear.
            double alpha = Math.Asin(w.Velocity * Math.Sin(Refracted * rad) / Program.Piece.VelocityShear);
            // Centre counts elements from 1, so element 1 has no step and 4.5 lies three and a
            // half pitches along.
            double step = (Centre - 1) * Probe.Transducer.ElementPitch;
            double x0 = w.FrontPosition - w.X + step * Math.Cos(w.Angle * rad);
            double y0 = w.Z + step * Math.Sin(w.Angle * rad);
            // The ray falls y0 through the wedge at alpha, so it meets y = 0 a further y0 *
            // tan(alpha) along.
            double exit = x0 + y0 * Math.Tan(alpha);

            Assert.Equal(x0, Beam.Points[0].X, 2);
            Assert.Equal(y0, Beam.Points[0].Y, 2);
            Assert.Equal(exit, Beam.Points[1].X, 2);
            Assert.Equal(0, Beam.Points[1].Y, 2);
            // It then crosses the 20 mm plate at the refracted angle and reaches the bottom face
            // at y = -20.
            Assert.Equal(exit + 20 * Math.Tan(Refracted * rad), Beam.Points[2].X, 2);
            Assert.Equal(-20, Beam.Points[2].Y, 2);
        }

        [Fact]
        public void LinearBeamsStepAlongTheArrayAtOneRefractedAngle()
        {
            PAProbe probe = NewBox().Probe;
            // AssertBeam reads FrontPosition back, so the expected start points move with this
            // value.
            probe.Wedge.FrontPosition = -40;
            PABeamsetLinear linear = new PABeamsetLinear(Program.Piece, probe);
            linear.NumBeams = 3;
            linear.ElementStep = 4;
            linear.NumSkips = 1;

            List<esgPolyline> beams = Beams(linear);

            Assert.Equal(3, beams.Count);
            for (int i = 0; i < 3; i++)
                AssertBeam(beams[i], probe, 4.5 + 4 * i, 60);
        }

        [Fact]
        public void SectorialBeamsSweepFromOneApertureCentre()
        {
            PAProbe probe = NewBox().Probe;
            probe.Wedge.FrontPosition = -40;
            PABeamsetSectorial sectorial = new PABeamsetSectorial(Program.Piece, probe);
            sectorial.RenderStyle = BeamRenderStyle.SolidBeam;
            sectorial.NumBeams = 4;
            sectorial.AngleMin = 40;
            sectorial.AngleMax = 70;
            sectorial.NumSkips = 1;

            List<esgPolyline> beams = Beams(sectorial);

            Assert.Equal(4, beams.Count);
            // All four beams share centre 8.5, the middle of elements 1 to 16. The angles 40, 50,
            // 60 and 70 split AngleMin to AngleMax evenly, (70 - 40) / (4 - 1) = 10 apart.
            for (int i = 0; i < 4; i++)
                AssertBeam(beams[i], probe, 8.5, 40 + 10 * i);
        }

        [Fact]
        public void NewSpreadBeamsetAimsItsOneBeamAtItsAngle()
        {
            PAProbe probe = NewBox().Probe;
            probe.Wedge.FrontPosition = -40;
            PABeamsetSpread spread = new PABeamsetSpread(Program.Piece, probe);
            spread.RenderStyle = BeamRenderStyle.SolidBeam;
            spread.ShowBeamSpread = false;
            spread.NumSkips = 1;

            // With beam spread hidden, Single requires exactly one polyline, aimed at AngleMin.
            AssertBeam(Beams(spread).Single(), probe, 4.5, spread.AngleMin);
        }

        [Fact]
        public void HalfElementStartSurvivesTheBeamsetXml()
        {
            PAProbe probe = NewBox().Probe;
            PABeamsetReference reference = new PABeamsetReference(Program.Piece, probe);
            reference.StartElement = 4.5f;
            XmlDocument doc = new XmlDocument();

            PABeamsetReference loaded = new PABeamsetReference(Program.Piece, probe);
            // StartElement is a float, so the XML must keep 4.5 and not round it to a whole
            // element.
            loaded.ParseXMLNode(reference.BuildXMLNode(doc));

            Assert.Equal(4.5f, loaded.StartElement);
        }

        [Fact]
        public void ProbeSetKeepsOneBeamsetOfEachKindThroughItsForm()
        {
            PAProbeUIBox box = NewBox();
            PABeamsetLinear linear = new PABeamsetLinear(Program.Piece, box.Probe) { NumBeams = 5, ElementStep = 2, ApertureElements = 12, RefractedAngle = 55, StartElement = 3 };
            PABeamsetSectorial sectorial = new PABeamsetSectorial(Program.Piece, box.Probe) { AngleMin = 35, AngleMax = 65, NumBeams = 16, StartElement = 9, NumSkips = 3 };
            PABeamsetSpread spread = new PABeamsetSpread(Program.Piece, box.Probe) { NumBeams = 4, AngleMin = 45, AngleMax = 60, ElementStep = 3, GateShow = true, GateStart = 12 };
            PABeamsetReference reference = new PABeamsetReference(Program.Piece, box.Probe) { RefractedAngle = 48, StartElement = 6.5f, ShowSurfaceDistance = true };
            // Adds one beamset of each of the four kinds.
            foreach (PABeamset b in new PABeamset[] { linear, sectorial, spread, reference })
                box.AddBeamsetToProbe(b, false);
            // Each form writes its sliders and toolbar back into its beamset.
            foreach (BeamButton button in box.Probe.Beamsets)
                button.UpdateParameterBounds();
            XmlDocument doc = new XmlDocument();
            // Captured after the forms have written back, so the later comparison covers what the
            // forms put into each beamset.
            string saved = box.BuildXMLNode(doc).OuterXml;
            string file = Path.Combine(Path.GetTempPath(), "pa-probeset-test.xml");

            box.SaveProbeSet(file);
            PAProbeUIBox opened = new PAProbeUIBox();
            opened.LoadProbeSet(file);
            foreach (BeamButton button in opened.Probe.Beamsets)
                button.UpdateParameterBounds();

            Assert.Equal(4, opened.Probe.Beamsets.Count);
            // These check that the original beamsets kept their own values through that
            // write-back.
            Assert.Equal(12, linear.ApertureElements);
            Assert.Equal(16, sectorial.NumBeams);
            Assert.Equal(6.5f, reference.StartElement);
            // Matching whole-box XML shows the probe-set file carried every beamset setting, in
            // order.
            Assert.Equal(saved, opened.BuildXMLNode(new XmlDocument()).OuterXml);
            File.Delete(file);
        }

        /// <summary>
        /// Runs Open, which shows a modal window of type T, and answers that window (the last one opened) from a timer
        /// tick inside its message loop.
        /// </summary>
        private static void AnswerModal<T>(Action<T> Answer, Action Open) where T : Form
        {
            // Ticks every 200 ms. ShowDialog pumps messages on this thread, so the ticks run while
            // Open is still blocked in the modal window.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible);
                // Until the window is visible, a tick returns and the timer keeps running.
                if (form == null) return;
                // The timer stops before answering, so a window the answer opens or leaves visible
                // is not answered a second time.
                timer.Stop();
                Answer(form);
            };
            timer.Start();
            Open();
            // Stopped again in case Open returned without the window ever being answered.
            timer.Stop();
        }

        /// <summary>
        /// Types the file name into the file dialog and presses its Save or Open button. Mono's
        /// dialog may start in the Desktop folder and stops on a modal message when it is missing.
        /// </summary>
        private static void AnswerFileDialog(string FileName, Action Open)
        {
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            AnswerModal<Form>(form =>
            {
                Control[] controls = form.Controls.Cast<Control>().ToArray();
                // The empty combo box is taken as the file-name box, and whichever of Save or Open
                // is present is clicked.
                controls.OfType<ComboBox>().First(c => c.Text == "").Text = FileName;
                controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            }, Open);
        }

        /// <summary>
        /// Picks PartNo in the import window the handler opens. The program reads Catalog.xml beside
        /// its executable, which under the test host is the host's folder: the shipped catalog is
        /// put there for the import and taken away again.
        /// </summary>
        private static void ImportFromCatalog(frmPAProbe Form, string Handler, string PartNo)
        {
            string catalog = iccLibrary.iccFileSpec.ExtractPath(Application.ExecutablePath) + "Catalog.xml";
            // Only a catalog this call copied is deleted afterwards; one already beside the host
            // is left alone.
            bool placed = !File.Exists(catalog);
            if (placed)
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Catalog.xml"), catalog);
            try
            {
                PickFromCatalog(Form, Handler, PartNo);
            }
            finally
            {
                if (placed)
                    File.Delete(catalog);
            }
        }

        private static void PickFromCatalog(frmPAProbe Form, string Handler, string PartNo)
        {
            AnswerModal<frmTableList>(list =>
            {
                // Selects the row whose first column is PartNo, then runs the import handler as if
                // the button had been clicked.
                ListView rows = (ListView)typeof(frmTableList).GetField("lstTable", Private).GetValue(list);
                rows.Items.Cast<ListViewItem>().First(i => i.Text == PartNo).Selected = true;
                typeof(frmTableList).GetMethod("cmdImport_Click", Private).Invoke(list, new object[] { null, null });
            }, () => typeof(frmPAProbe).GetMethod(Handler, Private).Invoke(Form, new object[] { null, null }));
        }

        [Fact]
        public void CatalogImportFillsTheWedge()
        {
            PAProbeUIBox box = NewBox();
            frmPAProbe form = box.objPAProbe;

            ImportFromCatalog(form, "cmdImportWedge_Click", "PW36-L64");

            PAWedge w = box.Probe.Wedge;
            Assert.Equal("PW36-L64", w.PartNumber);
            // Expected values in the order Angle, Height, X, Xt, Z, Velocity, Width.
            Assert.Equal(new float[] { 36, 43, 58.6f, 10, 11, 2.33f, 30 }, new[] { w.Angle, w.Height, w.X, w.Xt, w.Z, w.Velocity, w.Width });
        }

        [Fact]
        public void TransducerImportTrimsASectorialAperture()
        {
            PAProbeUIBox box = NewBox();
            PABeamsetSectorial sectorial = new PABeamsetSectorial(Program.Piece, box.Probe) { StartElement = 5 };
            box.AddBeamsetToProbe(sectorial, false);

            ImportFromCatalog(box.objPAProbe, "cmdImportTransducer_Click", "PT2L16");

            Assert.Equal(16, box.Probe.Transducer.TotalElements);
            // StartElement 5 on 16 elements leaves 16 - 5 + 1 = 12 elements, so the aperture is
            // trimmed to 12 and the beamset stays valid.
            Assert.Equal(12, sectorial.ApertureElements);
            Assert.True(sectorial.IsValid());
            // One element more runs past the array.
            sectorial.StartElement = 6;
            Assert.False(sectorial.IsValid());
        }

        [Fact]
        public void WedgeFileSavedFromTheFormOpensAgain()
        {
            PAProbeUIBox box = NewBox();
            frmPAProbe form = box.objPAProbe;
            PAWedge w = box.Probe.Wedge;
            w.Angle = 39; w.X = 50; w.Z = 8; w.Height = 40; w.Velocity = 2.7f;
            // Pushes the wedge's values into the form before the save runs.
            form.CopyObjectsToSliders();
            string file = Path.Combine(Path.GetTempPath(), "pa-wedge-test.ebw");
            // An existing file would make the save dialog ask before overwriting it.
            File.Delete(file);

            AnswerFileDialog(file, () => typeof(frmPAProbe).GetMethod("cmdWedgeSave_Click", Private).Invoke(form, new object[] { null, null }));
            // Copies defaults into the same wedge object, so w still sees whatever the open puts
            // back.
            box.Probe.Wedge.Copy(new PAWedge());
            form.CopyObjectsToSliders();
            AnswerFileDialog(file, () => typeof(frmPAProbe).GetMethod("cmdWedgeOpen_Click", Private).Invoke(form, new object[] { null, null }));

            Assert.Equal(new float[] { 39, 50, 8, 40, 2.7f }, new[] { w.Angle, w.X, w.Z, w.Height, w.Velocity });
            File.Delete(file);
        }
    }
}
