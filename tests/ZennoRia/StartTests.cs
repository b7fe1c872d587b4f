/*
 * Builds the ZennoRia program state on the static Program fields, then checks several flows
 * through the main form: a new workspace's drawing, saving and reopening, a missing command-line
 * file, undo and redo, VRML export and unit labels. StartWorld.Start replaces every service field
 * before it constructs frmMain, then settles trial state and opens a new workspace. Each test
 * therefore starts from fresh objects rather than from those the previous one left. Because this
 * state is static and shared, the class joins the "ZennoRia Program" collection, whose tests xUnit
 * runs one at a time.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using ESGraphics3;
using Xunit;
using ZennoRia;
using ZennoRia.PA;
using ZennoRia.UTObjects;
using ZennoRia.UTObjects.Base;

namespace Tests.ZennoRia
{
    /// <summary>
    /// The program as Main leaves it once the licence check has settled trial mode.
    /// </summary>
    internal static class StartWorld
    {
        /// <summary>
        /// The services are assigned before the form is constructed, and UpdateTrialState runs
        /// before WorkspaceNew. The returned form is the same object as Program.MainForm.
        /// </summary>
        public static frmMain Start()
        {
            Program.Piece = new Piece();
            Program.srvLocal = new ICC.iccLocalization();
            Program.srvRayTrace = new esgRayTrace();
            Program.srvBeam = new UTBeam();
            Program.srvTableLookup = new utTableLookup();
            Program.srvUndo = new UndoManager();
            Program.DrawingInfo = new WorkspaceInformation();
            Program.colTransducerFaces = new List<esgLine>();
            Program.Options = new frmOptions();
            Program.MainForm = new frmMain();
            Program.MainForm.UpdateTrialState();
            Program.MainForm.WorkspaceNew();
            return Program.MainForm;
        }

        /// <summary>Runs work with the thread's culture set to name, as a user's locale sets it.</summary>
        public static T InCulture<T>(string name, System.Func<T> work)
        {
            // Keeps the caller's culture so the finally block can restore it even when work
            // throws. Only CurrentCulture changes, not CurrentUICulture.
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo(name);
            try { return work(); }
            finally { CultureInfo.CurrentCulture = culture; }
        }
    }

    /// <summary>
    /// Sharing this collection with TOFDTests stops xUnit from running these tests in parallel with
    /// others that also replace Program's static fields.
    /// </summary>
    [Collection("ZennoRia Program")]
    public class StartTests
    {
        [Fact]
        public void NewWorkspaceDrawsThePieceAndGivesTheRayTracerItsWalls()
        {
            frmMain main = StartWorld.Start();
            RenderBox box = new RenderBox();
            // Renders into a new RenderBox, whose Layers hold the graphics that the checks below
            // search.
            main.RenderSideView(box);

            Assert.Contains(box.Layers.SelectMany(l => l.Cast<esgGraphic>()), g => g is esgWeldBevel);
            Assert.NotNull(Program.ReflectiveGeometries);
            // The ray tracer must hold the very object the render built, not a copy, so Same
            // checks reference identity.
            Assert.Same(Program.ReflectiveGeometries, Program.srvRayTrace._layerScene);
        }

        [Fact]
        public void SavedWorkspaceOpensWithItsPieceProbesAndDetails()
        {
            frmMain main = StartWorld.Start();
            Program.Piece.Thickness = 32;
            Program.DrawingInfo.Title = "Weld 7";
            UTProbeUIBox ut = new UTProbeUIBox();
            main.AddProbeBox(ut);
            ut.FrontPosition = -40;
            main.AddProbeBox(new TOFDProbeUIBox());
            PAProbeUIBox pa = new PAProbeUIBox();
            main.AddProbeBox(pa);
            pa.AddBeamsetToProbe(new PABeamsetLinear(Program.Piece, pa.Probe), false);
            main.RenderDrawing();
            string file = Path.Combine(Path.GetTempPath(), "StartTests.ebwk");
            main.WorkspaceSave(file);

            // WorkspaceNew clears the probes, as the Empty check confirms, so every probe seen
            // afterward has to come from the file.
            main.WorkspaceNew();
            Assert.Empty(main.mcolProbes);
            main.WorkspaceOpen(file);

            Assert.Equal(file, main.mstrFileName);
            Assert.Equal(32, Program.Piece.Thickness);
            Assert.Equal("Weld 7", Program.DrawingInfo.Title);
            // Collection checks count and order together: exactly three probes, back in the order
            // they were added, with the UT front position of -40 and the PA probe's single beamset
            // kept.
            Assert.Collection(main.mcolProbes,
                p => Assert.Equal(-40, ((UTProbeUIBox)p).FrontPosition),
                p => Assert.IsType<TOFDProbeUIBox>(p),
                p => Assert.Single(((PAProbeUIBox)p).Probe.Beamsets));
        }

        [Fact]
        public void MissingFileOnTheCommandLineStartsANewWorkspace()
        {
            frmMain main = StartWorld.Start();
            main.AddProbeBox(new UTProbeUIBox());
            // DoStartupActivities is private and static, so it is reached through reflection.
            MethodInfo startup = typeof(Program).GetMethod("DoStartupActivities", BindingFlags.NonPublic | BindingFlags.Static);

            // The outer object array is Invoke's argument list and the inner string array is its
            // single parameter. The method therefore sees one command-line argument naming a file
            // that does not exist.
            Tests.talreRen.StandIn.Dialog(() => startup.Invoke(null, new object[] { new[] { Path.Combine(Path.GetTempPath(), "missing.ebwk") } }), f => { });

            // The UT probe added before startup is gone, which shows that a new workspace replaced
            // the old one.
            Assert.Empty(main.mcolProbes);
            main.Visible = false;
        }

        [Fact]
        public void UndoAndRedoStepThroughTheWorkspaceStates()
        {
            frmMain main = StartWorld.Start();
            main.AddProbeBox(new UTProbeUIBox());
            Program.UndoSnapshot("Add UT Probe");
            // Nothing to redo: the caption is empty rather than an index past the stack.
            Assert.Equal("", Program.srvUndo.RedoCaption);

            // Undo returns to the state before the snapshot. The added probe disappears, and the
            // snapshot's caption becomes the redo caption.
            main.Undo();
            Assert.Empty(main.mcolProbes);
            Assert.Equal("Add UT Probe", Program.srvUndo.RedoCaption);
            main.Redo();
            Assert.Single(main.mcolProbes);

            // The restore's own snapshot was swallowed, so the next edit is undoable again.
            main.AddProbeBox(new UTProbeUIBox());
            Program.UndoSnapshot("Add UT Probe");
            main.Undo();
            Assert.Single(main.mcolProbes);
        }

        [Fact]
        public void VRMLHoldsThePieceAndEachShownProbe()
        {
            frmMain main = StartWorld.Start();
            UTProbeUIBox ut = new UTProbeUIBox();
            ut.Text = "Probe 1";
            main.AddProbeBox(ut);
            // Farther out than the piece's Length: the drawn plate reaches under the probe.
            ut.FrontPosition = -180;
            RenderBox box = new RenderBox();
            main.RenderSideView(box);
            // Keeps only vertical lines running from y 0 down to minus the thickness, which are
            // the plate's end edges, and takes the largest X, the right-hand end.
            double drawn = box.Layers.SelectMany(l => l.Cast<esgGraphic>()).OfType<esgLine>()
                .Where(l => l.Start.X == l.End.X && l.Start.Y == 0 && l.End.Y == -Program.Piece.Thickness).Max(l => l.Start.X);
            // With the probe at -180, the drawn plate must reach beyond 180 to lie under it.
            Assert.True(drawn > 180);

            string vrml = main.BuildVRML();
            Assert.StartsWith("#VRML V2.0 utf8", vrml);
            Assert.Contains("#esgPolyline Weld", vrml);
            Assert.Contains("# Probe Probe 1", vrml);
            // The backreference \1 forces the same magnitude at each corner, so only a section
            // symmetric about zero matches: from -w to w at depths 0 and -20. Group 1 holds w.
            Match plate = Regex.Match(vrml, @"crossSection\s+\[ -(\S+) 0, \1 0, \1 -20, -\1 -20");
            // The number is parsed with the invariant culture because the VRML text uses decimal
            // points. Equality to three places ties the exported width to the drawn one.
            Assert.Equal(drawn, double.Parse(plate.Groups[1].Value, CultureInfo.InvariantCulture), 3);
            // A decimal-comma locale writes the same scene.
            Assert.Equal(vrml, StartWorld.InCulture("de-DE", main.BuildVRML));
        }

        [Fact]
        public void OnlyDistancesSwitchToInches()
        {
            StartWorld.Start();
            Program.Options.UnitMM = false;
            Program.Options.UnitInch = true;
            ValueSpinSlider distance = new ValueSpinSlider();
            distance.UnitMode = UnitModes.Distance;
            ValueSpinSlider count = new ValueSpinSlider();
            count.UnitMode = UnitModes.Custom;

            // Only the slider in Distance mode takes the inch label; the Custom slider keeps a
            // different one.
            Assert.Equal("IN", distance.UnitLabel);
            Assert.NotEqual("IN", count.UnitLabel);
        }
    }
}
