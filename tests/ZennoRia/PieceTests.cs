/*
 * Covers ZennoRia's Piece: rays traced off a plate's back wall and a pipe's inner wall, checked
 * against hand-worked geometry; every weld bevel preset; pipe bevel corners on the walls; the
 * Piece XML round trip; and the piece type picker. Each test first resets the shared world to a
 * plate or a pipe with ProbeWorld.Reset. Clicks are raised by invoking the protected
 * Control.OnClick through reflection, and private picker members are reached the same way.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using ESGraphics3;
using ICC.Popups;
using Xunit;
using ZennoRia;
using ZennoRia.Controls.DropDown;
using ZennoRia.Controls.DropDown.PieceType;

namespace Tests.ZennoRia
{
    [Collection("ZennoRia Program")]
    public class PieceTests
    {
        private static void Click(Control Button)
        {
            // OnClick raises Click on any Control, including those that have no PerformClick.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Button, new object[] { EventArgs.Empty });
        }

        private static double FromCenter(Piece Piece, esgPoint Point)
        {
            // Distance from the pipe's centre, compared below with the wall radii OD/2 and ID/2.
            return Piece.IDODCenter.Distance(Point);
        }

        [Fact]
        public void BeamsReflectOffThePlateBackWallAndThePipeInnerWall()
        {
            // Plate, 20 mm: a ray heading 60 degrees down meets the back wall and comes back up.
            ProbeWorld.Reset(PieceTypeEnum.Plate);
            esgPolyline ray = Program.srvRayTrace.ProjectRay(new esgPoint(-80, 0), 300, 2, Program.Piece.ReflectiveGeometry());
            // Dropping 20 mm at 60 degrees runs 20 / tan 60° ≈ 11.547 mm, so the back wall is hit
            // near x = −68.45 and the surface again near x = −56.91.
            double run = 20 / Math.Tan(Math.PI / 3);
            Assert.Equal(-80 + run, ray.Points[1].X, 3);
            Assert.Equal(-20, ray.Points[1].Y, 3);
            Assert.Equal(-80 + 2 * run, ray.Points[2].X, 3);
            Assert.Equal(0, ray.Points[2].Y, 3);

            // Pipe, ID 250 and OD 290 about (0, -145): the same ray from 1 mm under the surface
            // meets the inner wall at the nearer root of |(0.5t, 144 - 0.866t)| = 125, then
            // returns to the outer wall.
            ProbeWorld.Reset(PieceTypeEnum.IDOD);
            ray = Program.srvRayTrace.ProjectRay(new esgPoint(0, -1), 300, 2, Program.Piece.ReflectiveGeometry());
            double s = Math.Sin(Math.PI / 3);
            // Squaring gives t² − 2·144·s·t + (144² − 125²) = 0, and the minus sign takes the
            // nearer root: t ≈ 124.71 − √(15552 − 5111) ≈ 22.53, so the hit is near (11.26,
            // −20.51).
            double t = 144 * s - Math.Sqrt(Math.Pow(144 * s, 2) - (144 * 144 - 125 * 125));
            Assert.Equal(0.5 * t, ray.Points[1].X, 3);
            Assert.Equal(-1 - s * t, ray.Points[1].Y, 3);
            // After the inner wall, the next point lies on the outer wall, OD/2 = 145 from the
            // centre.
            Assert.Equal(145, FromCenter(Program.Piece, ray.Points[2]), 3);
        }

        [Fact]
        public void EveryBevelPresetGivesAClosedOutlineFittedToThePiece()
        {
            ProbeWorld.Reset(PieceTypeEnum.Plate);
            Program.Piece.Thickness = 24;
            frmWeldEditor editor = new frmWeldEditor();
            editor.Show();
            WeldTypePicker picker = new WeldTypePicker(editor);
            Popup popup = new Popup(picker);
            var buttons = picker.Controls.OfType<ICC.Plastic.PictureButton>().ToList();
            // Ten preset buttons; each is checked on the 24 mm plate, whose bottom face the
            // outline must reach at y = −24.
            Assert.Equal(10, buttons.Count);
            foreach (var button in buttons)
            {
                // Each preset closes the popup it was picked from, as in the weld editor.
                popup.Show(editor);
                Click(button);
                esgWeldBevel weld = Program.Piece.WeldGeometry;
                // A closed outline repeats its first point at the end, so at least five points
                // means at least four distinct corners.
                Assert.Equal(weld.Points.First(), weld.Points.Last());
                Assert.True(weld.Points.Count >= 5, button.Name);
                Assert.Equal(-24, weld.Points.Min(p => p.Y), 3);
                // The top corners straddle x = 0, so the bevel sits over the piece's centre line.
                Assert.True(weld.TopLeftPoint.X <= 0 && weld.TopRightPoint.X >= 0, button.Name);
                if (editor.MirrorWeld)
                {
                    // The closing point is skipped, so point i pairs with Count − 2 − i; with 6
                    // points the pairs are 0↔4 and 1↔3, and point 2 pairs with itself at x = 0.
                    for (int i = 0; i < weld.Points.Count - 1; i++)
                        Assert.Equal(-weld.Points[i].X, weld.Points[weld.Points.Count - 2 - i].X, 3);
                }
            }
            editor.Close();
        }

        [Fact]
        public void PipeBevelCornersSnapOntoTheWalls()
        {
            ProbeWorld.Reset(PieceTypeEnum.IDOD);
            Piece piece = Program.Piece;
            esgWeldBevel weld = piece.WeldGeometry;
            // Top corners lie on the outer wall radius and bottom corners on the inner wall
            // radius.
            Assert.Equal(piece.OD / 2, FromCenter(piece, weld.TopLeftPoint), 3);
            Assert.Equal(piece.OD / 2, FromCenter(piece, weld.TopRightPoint), 3);
            Assert.Equal(piece.ID / 2, FromCenter(piece, weld.BottomLeftPoint), 3);
            Assert.Equal(piece.ID / 2, FromCenter(piece, weld.BottomRightPoint), 3);
            Assert.Equal(weld.Points.First(), weld.Points.Last());
        }

        [Fact]
        public void PieceXmlRoundTripKeepsTypeAndDimensions()
        {
            ProbeWorld.Reset(PieceTypeEnum.IDOD);
            Piece piece = Program.Piece;
            piece.Thickness = 25;
            piece.ID = 300;
            piece.Sweep = 120;
            piece.ScaleWeld();
            XmlDocument doc = new XmlDocument();
            string xml = piece.BuildXMLNode(doc).OuterXml;

            Piece loaded = new Piece();
            loaded.ParseXMLNode(piece.BuildXMLNode(doc));
            Assert.Equal(PieceTypeEnum.IDOD, loaded.PieceMode);
            // OD is worked out from the settings: ID 300 + 2 × thickness 25 = 350.
            Assert.Equal(350, loaded.OD, 3);
            Assert.Equal(xml, loaded.BuildXMLNode(doc).OuterXml);
        }

        [Fact]
        public void PieceTypePickerChoosesThePipe()
        {
            ProbeWorld.Reset(PieceTypeEnum.Plate);
            PieceTypePicker picker = new PieceTypePicker();
            bool changed = false;
            picker.Changed += (s, e) => changed = true;
            using (Form host = new Form())
            {
                host.Controls.Add(picker);
                host.Show();
                // A left mouse-down at (2, 2) opens the picker's drop-down into its private
                // _FocusDropDown field, which is read back to click the pipe button.
                typeof(PieceTypePicker).GetMethod("Picker_MouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(picker, new object[] { picker, new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0) });
                var dropDown = (PieceTypeDropDown)typeof(PieceTypePicker).GetField("_FocusDropDown", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(picker);
                Click(dropDown.Controls.Cast<Control>().Single(c => c.Name == "cmdIDOD"));
            }
            // Picking must both raise Changed and leave the picker on IDOD.
            Assert.True(changed);
            Assert.Equal(PieceTypeEnum.IDOD, picker.PieceType);
        }
    }
}
