/*
 * Builds reports from the shipped templates against a workspace with one UT box and one PA box
 * that carries a sectorial beamset. The tests check the generated HTML, saving from the template
 * editor, and which report commands are disabled in trial mode. Each build is read back from the
 * report.htm that ReportPreview writes under Program.TempPath().
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using ZennoRia;
using ZennoRia.PA;
using ZennoRia.Reporting;

namespace Tests.ZennoRia
{
    [Collection("ZennoRia Program")]
    public class ReportTests
    {
        /// <summary>
        /// The templates ship beside the exe; under the test host the exe is the host's, so
        /// the shipped templates are put where Program.ReportTemplatePath() looks.
        /// </summary>
        public ReportTests()
        {
            // xUnit makes a new instance for each test, so the templates are copied, overwriting
            // earlier copies, before every test.
            Directory.CreateDirectory(Program.ReportTemplatePath());
            foreach (string template in Directory.GetFiles(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Report Templates")))
                File.Copy(template, Program.ReportTemplatePath() + Path.GetFileName(template), true);
        }

        static string BuildReport(XmlDocument template)
        {
            ReportPreview preview = new ReportPreview();
            preview.BuildReport(template);
            // The preview writes its HTML to a file, and the test reads that file back.
            return File.ReadAllText(Program.TempPath() + "report.htm");
        }

        static frmMain WorkspaceWithUTAndPA()
        {
            frmMain main = StartWorld.Start();
            // This title is looked for in the built reports.
            Program.DrawingInfo.Title = "Weld 7";
            main.AddProbeBox(new UTProbeUIBox());
            PAProbeUIBox pa = new PAProbeUIBox();
            main.AddProbeBox(pa);
            pa.AddBeamsetToProbe(new PABeamsetSectorial(Program.Piece, pa.Probe), false);
            return main;
        }

        [Fact]
        public void ShippedTemplateFillsEveryFieldAndLinksImagesThatExist()
        {
            WorkspaceWithUTAndPA();
            XmlDocument template = new XmlDocument();
            template.Load(Program.ReportTemplatePath() + "Scan Plan.btr");

            string html = BuildReport(template);

            // "[[" opens a template field, so any that remain were left unfilled.
            Assert.DoesNotContain("[[", html);
            Assert.Contains("Weld 7", html);
            Assert.Contains("Sectorial beamset", html);
            Assert.Contains("UT probe", html);
            // Every img src must name a file that exists.
            string[] images = Regex.Matches(html, "<img src=\"([^\"]+)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
            Assert.NotEmpty(images);
            Assert.All(images, image => Assert.True(File.Exists(image), image));
        }

        [Fact]
        public void TextKeepsItsDigitsAndNumbersAreCutToTwoDecimalsInAnyCulture()
        {
            WorkspaceWithUTAndPA();
            // Leading zeros must survive, so text fields are not treated as numbers.
            Program.DrawingInfo.Customer = "007";
            Program.DrawingInfo.Date = "19.12.2026";
            Program.Piece.Thickness = 12.3456f;
            XmlDocument template = new XmlDocument();
            template.Load(Program.ReportTemplatePath() + "Scan Plan.btr");

            string html = StartWorld.InCulture("de-DE", () => BuildReport(template));

            Assert.Contains("<td>007</td>", html);
            Assert.Contains("19.12.2026", html);
            // 12.3456 shows with two decimals as 12,35, using the German decimal comma.
            Assert.Contains("<td>12,35</td>", html);
        }

        [Fact]
        public void TemplateSavedInTheEditorIsListedAndBuilds()
        {
            WorkspaceWithUTAndPA();
            string file = Program.ReportTemplatePath() + "Edited.btr";
            frmReportTemplate editor = new frmReportTemplate();
            bool listed = false;
            editor.UpdateList += delegate { listed = true; };
            editor.NewDocument();
            // The new document opens on its Header section.
            editor.Controls.OfType<TextBox>().Single().Text = "<h1>[[Title]]</h1>";
            try
            {
                editor.SaveTemplate(file);
                Assert.True(listed);
                Assert.Contains(file, Directory.GetFiles(Program.ReportTemplatePath(), "*.btr"));

                XmlDocument reloaded = new XmlDocument();
                reloaded.Load(file);
                Assert.Contains("<h1>Weld 7</h1>", BuildReport(reloaded));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void TrialModeKeepsPrintSaveAndCopyDisabled()
        {
            WorkspaceWithUTAndPA();
            Program.TrialMode = true;
            frmReport report = new frmReport();
            report.Show();
            try
            {
                ToolStripItem[] items = report.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).ToArray();
                foreach (string name in new[] { "cmdPrint", "cmdSave", "cmdCopyReport" })
                    Assert.False(items.Single(i => i.Name == name).Enabled, name);
            }
            finally
            {
                report.Close();
                // The trial flag is shared, so it is reset even when an assert fails.
                Program.TrialMode = false;
            }
        }
    }
}
