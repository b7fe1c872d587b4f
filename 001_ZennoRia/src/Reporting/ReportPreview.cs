/*
 * Turns an XML report template into an HTML report and shows it in an embedded web browser.
 * BuildReport reads named child sections of the template, fills each one from the current piece,
 * drawing info and displayed probes through ReportService.FillHTML, and appends the result to an
 * iccHTML builder. Preview, color and drawing tags in that text are replaced with PNG files drawn
 * on a hidden RenderBox and saved in the temp folder, named from a counter that each build resets.
 * The finished page is saved as report.htm in the temp folder and loaded into the browser, which
 * the toolbar methods then drive for printing, saving and copying. AvailableFields instead lists,
 * through reflection, the public members of each report source class.
 */
using System;
using System.Reflection;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Drawing.Extended;
using ESGraphics3;
using ZennoRia.PA;
using iccPopups;
using iccLibrary;

namespace ZennoRia.Reporting
{
    /// <summary>
    /// Report preview control.
    /// </summary>	
    public class ReportPreview : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Default pixel width for preview images. The drawing tag methods pass the same value as
        /// their default maximum height, with 800 as their default width.
        /// </summary>
        private const int PREVIEW_WIDTH = 600;
        /// <summary>
        /// The lazy group captures everything between the tag name and the first following "]]".
        /// For example, "[[Preview:300,250]]" captures ":300,250", which the replace methods then
        /// read as size settings.
        /// </summary>
        private const string REGEX_PREVIEW = @"\[\[Preview(.*?)\]\]";
        private const string REGEX_FULL = @"\[\[DrawingFull(.*?)\]\]";
        private const string REGEX_SIDE = @"\[\[DrawingSide(.*?)\]\]";
        private const string REGEX_TOP = @"\[\[DrawingTop(.*?)\]\]";
        
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// This RenderBox stays hidden (Visible is false in InitializeComponent). It is used only
        /// as a drawing surface whose content is exported to image files.
        /// </summary>
        private RenderBox renderPreview;
        private WebBrowser htmlPreview;
		private Panel panelStatus;
		private Label label1;
		private PictureBox pictureBox1;

#region General Methdos
        
        /// <summary>
        /// These paths are fixed, so every build overwrites the files written by the previous one.
        /// </summary>
        readonly string strFileNameDrawingSide = Program.TempPath() + "side.png";
        readonly string strFileNameDrawingTop = Program.TempPath() + "top.png";
        /// <summary>
        /// Reset to 0 at the start of each BuildReport, so image numbering restarts at 1 and
        /// earlier image files are overwritten.
        /// </summary>
        private int mintImageNum;	// for temp image file naming.

        /// <summary>
        /// Constructor.
        /// </summary>
        public ReportPreview()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            BackColor = Color.White;
            try
            {
                // Any exception while attaching the dimension formatting handlers is swallowed.
                // ReportPreview_Load attaches them again once the control has loaded.
                renderPreview.FormatDimension += new ESGraphics3.RenderBox.FormatDimensionArgs(Program.MainForm.renderBox_FormatDimension);
                renderPreview.FormatPolyDimension += new ESGraphics3.RenderBox.FormatPolyDimensionArgs(Program.MainForm.renderBox_FormatPolyDimension);
            }
            catch
            {
            }

            renderPreview.Pad = 5;
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~ReportPreview()
        {
            // Delegate removal matches on target and method, so the new delegate instances here
            // remove the ones added earlier. Any exception is swallowed because an exception
            // escaping a finalizer would end the process.
            try
            {
                renderPreview.FormatDimension -= new ESGraphics3.RenderBox.FormatDimensionArgs(Program.MainForm.renderBox_FormatDimension);
                renderPreview.FormatPolyDimension -= new ESGraphics3.RenderBox.FormatPolyDimensionArgs(Program.MainForm.renderBox_FormatPolyDimension);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Setting this replaces the displayed page directly from a string, without writing a file.
        /// BuildReport instead saves report.htm and navigates to it.
        /// </summary>
        public string DocumentText
        {
            get
            {
                return this.htmlPreview.DocumentText;
            }
            set
            {
                this.htmlPreview.DocumentText = value;
            }
        }

        /// <summary>
        /// Show fields available for each class.
        /// </summary>
        public void AvailableFields()
        {
            // Builds a reference page from the member lists of the report source classes. Nothing
            // is written to disk.
            iccHTML HTML = new iccHTML();
            
            // Create beginning of HTML identifier.
            HTML.HTML();

            // Body tag.
            HTML.Body();

            // Head tag.
            HTML.Head("Field Summary", "file:///" + Application.StartupPath.Replace("\\", "/") + "/styles.css");

            HTML.H1("Field Summary");

            // Create reference objects for all classes.
            ZennoRia.PA.PAProbe Probe = new ZennoRia.PA.PAProbe();
            // These fresh instances exist only so AddObjectFields can read their runtime types.
            // The transducer is built on the wedge, and each beamset on the piece and the probe.
            Piece Piece = new Piece();
            ZennoRia.PA.PAWedge Wedge = new ZennoRia.PA.PAWedge();
            ZennoRia.PA.PATransducer Transducer = new ZennoRia.PA.PATransducer(Wedge);
            ZennoRia.PA.PABeamsetLinear BeamsetLinear = new ZennoRia.PA.PABeamsetLinear(Piece, Probe);
            ZennoRia.PA.PABeamsetSectorial BeamsetSectorial = new ZennoRia.PA.PABeamsetSectorial(Piece, Probe);
            ZennoRia.PA.PABeamsetReference BeamsetReference = new ZennoRia.PA.PABeamsetReference(Piece, Probe);

            // Sections appear on the page in the order of these calls.
            AddObjectFields(HTML, Piece);
            AddObjectFields(HTML, Probe);
            AddObjectFields(HTML, Wedge);
            AddObjectFields(HTML, Transducer);
            AddObjectFields(HTML, BeamsetLinear);
            AddObjectFields(HTML, BeamsetSectorial);
            AddObjectFields(HTML, BeamsetReference);
            
            // Close Body tag.
            HTML.Body_();

            // Close beginning of HTML containing tag.
            HTML.HTML_();

            // Shown through DocumentText, so this page replaces whatever report was displayed
            // before.
            this.htmlPreview.DocumentText = HTML.ToString();
        }

        /// <summary>
        /// Add all fields for an object to an HTML object.
        /// </summary>
        private void AddObjectFields(iccHTML HTML, object SourceObject)
        {
            // Uses the runtime type, so a derived object is listed under its own class name. With
            // no binding flags, GetProperties and GetFields return only public members. A public
            // double property X is written as "X  (System.Double)".
            System.Type t = SourceObject.GetType();
            HTML.H2(t.Name);

            HTML.ListUnOrdered();
            foreach (System.Reflection.PropertyInfo PropertyInfo in t.GetProperties())
            {
                HTML.ListItem(PropertyInfo.Name + "  (" + PropertyInfo.PropertyType + ")");
            }

            foreach (FieldInfo FieldInfo in t.GetFields())
            {
                HTML.ListItem(FieldInfo.Name + "  (" + FieldInfo.FieldType + ")");
            }
            HTML.ListUnOrdered_();
        }

        /// <summary>
        /// Writes side.png: the side view, with a composite of the top view's layers and redlines
        /// moved so that its top edge sits on the bottom edge of the side view's extents. The
        /// top-view file receives only a 1x1 bitmap.
        /// </summary>
        private void BuildDrawingImages()
        {
            // Temporarily turn off the grid.
            renderPreview.ShowGrid = false;
            renderPreview.ShowGridAxis = false;

            // Force reflective geometries to redraw in proper orientation.
            Program.ReflectiveGeometries = null;

            // Create a layer to use temporarily.  (We can't modify MainForm.layerPiece.)
            esgLayer layerComposite = new esgLayer();

            //--------------------------------------------------

            // First create the top view
            Program.MainForm.RenderTopView(this.renderPreview);
            // Redlines are made visible first so they are included when the top view's layers are
            // copied into the composite.
            renderPreview.Redlines.Visible = true;

            // Create a composite of this drawing's layers.
            layerComposite.Append(renderPreview.Redlines);
            foreach (esgLayer layer in this.renderPreview.Layers)
            {
                layerComposite.Append(layer);
            }
            layerComposite.Visible = true;

            // A 1x1 bitmap is saved under the top-view path. The top drawing reaches the output
            // only through the composite.
            Bitmap bmpDummy = new Bitmap(1, 1);
            bmpDummy.Save(strFileNameDrawingTop);

            //--------------------------------------------------

            // Next save the side view
            Program.MainForm.RenderSideView(renderPreview);
            renderPreview.Redlines.Visible = true;

            // The composite has not been added to Layers yet, so renderPreview.Extents still
            // covers only the side view when the offset below is measured.
            renderPreview.Fit(FitAlignment.Center);
            layerComposite.RefreshExtents();

            // Shifts the composite vertically by the gap between its top edge and the side view's
            // bottom edge. For example, with a composite top of 50 and a side bottom of -20, d is
            // -70, so the composite's top moves to -20.
            double d = -(layerComposite.Extents.Top - renderPreview.Extents.Bottom);
            layerComposite.Move(0, d);
            layerComposite.RefreshExtents();

            // Once the composite is in Layers, Fit covers both views before the 800-pixel-wide
            // export.
            renderPreview.Layers.Add(layerComposite);
            renderPreview.Fit();
            renderPreview.ExportToFile(strFileNameDrawingSide, 800, false);

            // Do not save redlines in report.
            renderPreview.Redlines = null;
        }

        /// <summary>
        /// Get name for next image in HTML sense.
        /// </summary>
        private string GetNextImageName()
        {
            // The counter is incremented before the name is built, so the first name after a reset
            // ends in image1.png.
            this.mintImageNum++;
            return Program.TempPath() + "image" + mintImageNum + ".png";
        }

        /// <summary>
        /// Copy support files from report template folder.
        /// </summary>
        private void CopySupportFiles()
        {
            // Copies the template folder's images into the temp folder where report.htm is saved.
            // Images named in template text can then be found next to the report.
            this.CopySupportFileType("*.jpg");
            this.CopySupportFileType("*.png");
            this.CopySupportFileType("*.bmp");
            this.CopySupportFileType("*.gif");
        }

        private void CopySupportFileType(string FileType)
        {
            // Directory.GetFiles matches a three-letter extension pattern case-insensitively on
            // Windows, and also matches longer extensions that begin with it, such as ".jpeg" for
            // "*.jpg".
            foreach (string FileName in Directory.GetFiles(Program.ReportTemplatePath(), FileType))
            {
                try
                {
                    // Existing files are overwritten. A failure on one file is ignored, so the
                    // remaining files are still copied.
                    File.Copy(FileName, Program.TempPath() + iccFileSpec.ExtractFullName(FileName), true);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Build Report based on template XML, supporting render box documents, and current inspection data.
        /// </summary>
        /// <param name="Template">Report template XmlDocument object.</param>
        public void BuildReport(XmlDocument Template)
        {
            // Hides the browser and shows the "Generating Report" panel. DoEvents lets the panel
            // paint before the long synchronous build blocks the UI thread.
            this.htmlPreview.Visible = false;
            this.panelStatus.Visible = true;
            System.Windows.Forms.Application.DoEvents();

            // Incremented by AddColorBlock each time a color swatch is written.
            int BlockCount = 0;                 // stores the # of elements
            XmlNode xnTag;
            // Every section lookup below uses SelectSingleNode with a bare name on this node. That
            // returns only the first direct child with that name, or null, in which case the
            // section is skipped.
            XmlNode xnBookMark = Template.FirstChild;
            string strText = "";						

            // During section previews, each drawing is rendered into this layer and assigned as
            // Redlines before the export.
            esgLayer TempLayer = new esgLayer();        // build a temp layer that we can dump temp drawings on.

            // Clearing Layers ensures that only TempLayer, and no drawing left from an earlier
            // build, is under the section previews.
            renderPreview.Layers.Clear();
            renderPreview.Layers.Add(TempLayer);
            mintImageNum = 0;                           // Prepare for choosing image name.
            this.CopySupportFiles();                    // copy all jpegs, pngs, gifs, bmps that are in the same directory as report.
            string strThisBit;
            iccHTML HTML = new iccHTML();
            string strFileName = Program.TempPath() + "report.htm";

            // The Styles text goes to HTMLStart. When the node is missing, an empty string is
            // passed.
            xnTag = xnBookMark.SelectSingleNode("Styles");
            if (xnTag != null)
            {
                strText = xnTag.InnerText;
            }

            HTML.HTMLStart("", strText);

            // The header is filled twice: first from DrawingInfo, then from the Piece, so tags of
            // both kinds are resolved.
            xnTag = xnBookMark.SelectSingleNode("Header");
            if (xnTag != null)
            {
                // Handles substitution of DrawingInfo strings, which will
                // be avaialble even when there is no inspection data available.
                strThisBit = ReportService.FillHTML(xnTag.InnerText, Program.DrawingInfo);

                // Handles [[DrawingInfo: XXXX]] strings directly, 
                // and all the rest as an object of type Piece.
                strThisBit = ReportService.FillHTML(strThisBit, Program.Piece);

                // Add this bit to HTML and save.
                HTML.WriteLine(strThisBit);
            }

            // Add Piece.

            if (Program.Piece.PieceMode == PieceTypeEnum.Custom)
            {
                // The piece section is chosen by PieceMode. Custom uses PieceCustom, IDOD uses
                // PieceIDOD, and every other mode uses Piece.
                xnTag = xnBookMark.SelectSingleNode("PieceCustom");
            }
            else if (Program.Piece.PieceMode == PieceTypeEnum.IDOD)
            {
                xnTag = xnBookMark.SelectSingleNode("PieceIDOD");
            }
            else
            {
                xnTag = xnBookMark.SelectSingleNode("Piece");
            }

            if (xnTag != null)
            {
                strThisBit = ReportService.FillHTML(xnTag.InnerText, Program.Piece);

                // Add drawings for piece.
                if (HTMLContainsPreviewTag(strThisBit))
                {
                    // The weld drawing goes into the cleared TempLayer and becomes the Redlines
                    // content. It is fitted and exported as the image for this section's preview
                    // tags.
                    TempLayer.Clear();
                    Program.Piece.RenderWeld(TempLayer, true);

                    // Save only feature thickness measurements.
                    renderPreview.Redlines = TempLayer;
                    renderPreview.Fit();
                    ReplacePewviewTag(ref strThisBit, PREVIEW_WIDTH, -400);
                }

                // Add this bit to HTML and save.
                HTML.WriteLine(strThisBit);
            }

            // Cycle through each transducer and add it.
            foreach (ProbeUIBox uiBox in Program.MainForm.mcolProbes)
            {
                // Probes hidden from the drawing get no report sections.
                if (!uiBox.DisplayOnDrawing)
                    continue;

                // Each box takes the first branch whose type test it passes. Boxes of none of the
                // three types add nothing.
                if (uiBox is PAProbeUIBox)
                {
                    PAProbeUIBox paProbeUI = (PAProbeUIBox)uiBox;

                    // Add Probe
                    xnTag = xnBookMark.SelectSingleNode("PAProbe");
                    if (xnTag != null)
                    {
                        // The preview check runs after FillHTML, so it only sees preview tags that
                        // survive the fill.
                        strThisBit = ReportService.FillHTML(xnTag.InnerText, paProbeUI.Probe);

                        if (HTMLContainsPreviewTag(strThisBit))
                        {
                            TempLayer.Clear();
                            // Unlike the piece branch, no Fit is called here before the export.
                            paProbeUI.Probe.RenderPreview(TempLayer);

                            // Save without any redlines.
                            renderPreview.Redlines = TempLayer;
                            ReplacePewviewTag(ref strThisBit, PREVIEW_WIDTH, -400);
                        }

                        // Add this bit to HTML and save.
                        HTML.WriteLine(strThisBit);
                    }

                    // Add Wedge
                    xnTag = xnBookMark.SelectSingleNode("PAWedge");
                    if (xnTag != null)
                    {
                        strThisBit = ReportService.FillHTML(xnTag.InnerText, paProbeUI.Probe.Wedge);

                        // Add this bit to HTML and save.
                        HTML.WriteLine(strThisBit);
                    }

                    // Add Transducer
                    xnTag = xnBookMark.SelectSingleNode("PATransducer");
                    if (xnTag != null)
                    {
                        strThisBit = ReportService.FillHTML(xnTag.InnerText, paProbeUI.Probe.Transducer);

                        // Add this bit to HTML and save.
                        HTML.WriteLine(strThisBit);
                    }

                    // Add Beamsets
                    foreach (PA.BeamButton b in paProbeUI.Probe.Beamsets)
                    {
                        // Each beamset type has its own template node. In each branch,
                        // AddColorBlock replaces [[BeamColorStart]] in the raw template text
                        // before FillHTML runs on it.
                        if (b.BeamsetPA is PA.PABeamsetLinear)
                        {
                            // Add Beamset
                            xnTag = xnBookMark.SelectSingleNode("BeamsetLinear");
                            if (xnTag != null)
                            {
                                strThisBit = xnTag.InnerText;

                                // Add color block to the report.
                                AddColorBlock(ref strThisBit, "[[BeamColorStart]]", (b.BeamsetPA as PA.PABeamsetLinear).BeamColorStart, ref BlockCount);

                                // Insert values from beamset.
                                strThisBit = ReportService.FillHTML(strThisBit, b.BeamsetPA as PA.PABeamsetLinear);

                                // Add this bit to HTML and save.
                                HTML.WriteLine(strThisBit);
                            }

                        }
                        else if (b.BeamsetPA is PA.PABeamsetSectorial)
                        {
                            // Add Beamset
                            xnTag = xnBookMark.SelectSingleNode("BeamsetSectorial");
                            if (xnTag != null)
                            {
                                strThisBit = xnTag.InnerText;

                                // Add color block to the report.
                                AddColorBlock(ref strThisBit, "[[BeamColorStart]]", (b.BeamsetPA as PA.PABeamsetSectorial).BeamColorStart, ref BlockCount);

                                // Insert values from beamset.
                                strThisBit = ReportService.FillHTML(strThisBit, b.BeamsetPA as PA.PABeamsetSectorial);

                                // Add this bit to HTML and save.
                                HTML.WriteLine(strThisBit);
                            }
                        }
                        else if (b.BeamsetPA is PA.PABeamsetReference)
                        {
                            // Add Beamset
                            xnTag = xnBookMark.SelectSingleNode("BeamsetReference");
                            if (xnTag != null)
                            {
                                strThisBit = xnTag.InnerText;

                                // Add color block to the report.
                                AddColorBlock(ref strThisBit, "[[BeamColorStart]]", (b.BeamsetPA as PA.PABeamsetReference).BeamColorStart, ref BlockCount);

                                // Insert values from beamset.
                                strThisBit = ReportService.FillHTML(strThisBit, b.BeamsetPA as PA.PABeamsetReference);

                                // Add this bit to HTML and save.
                                HTML.WriteLine(strThisBit);
                            }
                        }
                        else if (b.BeamsetPA is PA.PABeamsetSpread)
                        {
                            // Add Beamset
                            xnTag = xnBookMark.SelectSingleNode("BeamsetSpread");

                            if (xnTag != null)
                            {
                                strThisBit = xnTag.InnerText;

                                // Add color block to the report.
                                AddColorBlock(ref strThisBit, "[[BeamColorStart]]", (b.BeamsetPA as PA.PABeamsetSpread).BeamColorStart, ref BlockCount);

                                // Insert values from beamset.
                                strThisBit = ReportService.FillHTML(strThisBit, b.BeamsetPA as PA.PABeamsetSpread);

                                // Add this bit to HTML and save.
                                HTML.WriteLine(strThisBit);
                            }
                        }
                    }
                }
                else if (uiBox is TOFDProbeUIBox)
                {
                    // TOFD probes use the same UTWedge and UTTransducer template nodes as UT
                    // probes.
                    TOFDProbeUIBox tofdProbeUI = (TOFDProbeUIBox)uiBox;

                    // Add Probe
                    xnTag = xnBookMark.SelectSingleNode("TOFDProbe");
                    if (xnTag != null)
                    {
                        strThisBit = ReportService.FillHTML(xnTag.InnerText, tofdProbeUI.Probe);

                        if (HTMLContainsPreviewTag(strThisBit))
                        {
                            TempLayer.Clear();
                            tofdProbeUI.Probe.RenderPreview(TempLayer);

                            // Save without any redlines.
                            renderPreview.Redlines = TempLayer;
                            ReplacePewviewTag(ref strThisBit, PREVIEW_WIDTH, -400);
                        }

                        // Add this bit to HTML and save.
                        HTML.WriteLine(strThisBit);
                    }

                    // Add Wedge
                    xnTag = xnBookMark.SelectSingleNode("UTWedge");
                    if (xnTag != null)
                    {
                        strThisBit = ReportService.FillHTML(xnTag.InnerText, tofdProbeUI.Probe.Wedge);

                        // Add this bit to HTML and save.
                        HTML.WriteLine(strThisBit);
                    }

                    // Add Transducer
                    xnTag = xnBookMark.SelectSingleNode("UTTransducer");
                    if (xnTag != null)
                    {
                        strThisBit = ReportService.FillHTML(xnTag.InnerText, tofdProbeUI.Probe.Transducer);

                        // Add this bit to HTML and save.
                        HTML.WriteLine(strThisBit);
                    }

                }
                else if (uiBox is UTProbeUIBox)
                {
                    // Same section sequence as the TOFD branch, filled from the UT probe's
                    // objects.
                    UTProbeUIBox utProbeUI = (UTProbeUIBox)uiBox;

                    // Add Probe
                    xnTag = xnBookMark.SelectSingleNode("UTProbe");
                    if (xnTag != null)
                    {
                        strThisBit = ReportService.FillHTML(xnTag.InnerText, utProbeUI.Probe);

                        if (HTMLContainsPreviewTag(strThisBit))
                        {
                            TempLayer.Clear();
                            utProbeUI.Probe.RenderPreview(TempLayer);

                            // Save without any redlines.
                            renderPreview.Redlines = TempLayer;
                            ReplacePewviewTag(ref strThisBit, PREVIEW_WIDTH, -400);
                        }

                        // Add this bit to HTML and save.
                        HTML.WriteLine(strThisBit);
                    }

                    // Add Wedge
                    xnTag = xnBookMark.SelectSingleNode("UTWedge");
                    if (xnTag != null)
                    {
                        strThisBit = ReportService.FillHTML(xnTag.InnerText, utProbeUI.Probe.Wedge);

                        // Add this bit to HTML and save.
                        HTML.WriteLine(strThisBit);
                    }

                    // Add Transducer
                    xnTag = xnBookMark.SelectSingleNode("UTTransducer");
                    if (xnTag != null)
                    {
                        strThisBit = ReportService.FillHTML(xnTag.InnerText, utProbeUI.Probe.Transducer);

                        // Add this bit to HTML and save.
                        HTML.WriteLine(strThisBit);
                    }

                }
            }

            // Like the header, the footer is filled first from DrawingInfo and then from the
            // Piece.
            xnTag = xnBookMark.SelectSingleNode("Footer");
            if (xnTag != null)
            {
                strThisBit = ReportService.FillHTML(xnTag.InnerText, Program.DrawingInfo);
                strThisBit = ReportService.FillHTML(strThisBit, Program.Piece);

                // Add this bit to HTML and save.
                HTML.WriteLine(strThisBit);
            }

            // Runs on every build, whether or not any drawing tag is present, and ends with
            // Redlines set to null.
            BuildDrawingImages();

            // Drawing tags are replaced across the whole assembled text, so they work in any
            // section of the template.
            string strHTML = HTML.Text;
            ProcessDrawingTags(ref strHTML);
            HTML.Text = strHTML;

            // Replace remaining reserved words - just [[WorkspaceFileName]] for now.
            HTML.Replace("[[WorkspaceFileName]]", Program.MainForm.mstrFileName);

            // The page is closed, saved to the temp folder and loaded from that file. The absolute
            // temp paths in the img tags then resolve to the exported images.
            HTML.HTMLEnd();
            HTML.Save(strFileName);
            htmlPreview.Navigate(strFileName);

            // Swaps the status panel back for the browser once the page has been requested.
            this.panelStatus.Visible = false;
            this.htmlPreview.Visible = true;
        }

        /// <summary>
        /// Does stream contain preview tag(s)?
        /// </summary>
        private bool HTMLContainsPreviewTag(string HTML)
        {
            // True when at least one [[Preview...]] tag is present anywhere in the text.
            return Regex.Matches(HTML, REGEX_PREVIEW).Count > 0;
        }

        /// <summary>
        /// Exports the current renderPreview content once and replaces every preview tag in the
        /// text with that single image. The size comes from the first tag only: for
        /// "[[Preview:300,250]]" the part after the first colon gives width 300 and maximum height
        /// 250, while "[[Preview:300]]" sets only the width.
        /// </summary>
        private void ReplacePewviewTag(ref string HTML, int DefaultWidth, int DefaultMaxHeight)
        {
            string strImageSpecs;
            string strImageFileName;

            // When no tag matches, the match text is empty, the size parsing is skipped and the
            // defaults are used.
            Match m = Regex.Match(HTML, REGEX_PREVIEW);
            string strOriginalMatch = m.ToString();

            try
            {
                if (strOriginalMatch.Contains(":"))
                {
                    strImageSpecs = strOriginalMatch.Substring(strOriginalMatch.IndexOf(":") + 1).Replace("]]", "");
                    if (strImageSpecs.Contains(","))
                    {
                        string[] p = strImageSpecs.Split(',');
                        // A parse failure keeps any value already assigned. For example, "300,x"
                        // sets the width to 300 and leaves the height at its default.
                        DefaultWidth = int.Parse(p[0]);
                        DefaultMaxHeight = int.Parse(p[1]);
                    }
                    else
                    {
                        DefaultWidth = int.Parse(strImageSpecs);
                    }
                }
            }
            catch
            {
                // okay to fail to set size specs.
            }

            // Takes the next numbered file name, so each export has its own image file within a
            // build.
            strImageFileName = GetNextImageName();
            this.renderPreview.ExportToFile(strImageFileName, DefaultWidth, DefaultMaxHeight);
            HTML = Regex.Replace(HTML, REGEX_PREVIEW, "<img src=\"" + strImageFileName + "\" >");
        }

        /// <summary>
        /// When the tag is present, draws a 30x16 swatch filled with the given color and replaces
        /// every occurrence of the tag with it. Text without the tag consumes no image number.
        /// </summary>
        private void AddColorBlock(ref string HTML, string Tag, Color Color, ref int BlockCount)
        {
            if (HTML.Contains(Tag))
            {
                BlockCount++;
                string strColorFileName = this.GetNextImageName();
                // The bitmap is 30 by 16 pixels. The rectangle below is drawn as 29 by 15 so its
                // right and bottom edges stay inside it.
                Bitmap bmpDummy = new Bitmap(30, 16);

                using (Graphics g = Graphics.FromImage(bmpDummy))
                {
                    // prepare graphics
                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    ExtendedGraphics xg = new ExtendedGraphics(g);
                    // Draws an anti-aliased rounded rectangle from 0,0 with corner radius 4.
                    xg.FillRoundRectangle(new SolidBrush(Color), 0, 0, bmpDummy.Size.Width - 1, bmpDummy.Size.Height - 1, 4);
                    // Saved while still inside the using block, before the Graphics object is
                    // disposed, and after drawing has finished.
                    bmpDummy.Save(strColorFileName);
                    HTML = HTML.Replace(Tag, "<img src=\"" + strColorFileName + "\" >");
                }
            }
        }

#endregion

#region ToolBar Buttons

        /// <summary>
        /// Show the PageSetup dialog for the report.
        /// </summary>
        public void ShowPageSetupDialog()
        {
                // The toolbar methods forward directly to the browser's built-in dialogs, which
                // act on the loaded report.htm.
                this.htmlPreview.ShowPageSetupDialog();
        }

        /// <summary>
        /// Show the Print Preview dialog for the report.
        /// </summary>
        public void ShowPrintPreviewDialog()
        {
            this.htmlPreview.ShowPrintPreviewDialog();
        }
        
        /// <summary>
        /// Show the Save As dialog allowing the saving of all files located on this machine.
        /// </summary>
        public void ShowSaveAsDialog()
        {
            this.htmlPreview.ShowSaveAsDialog();
        }
        
        /// <summary>
        /// Show the print dialog allowing for a printer to be selected and the report printed.
        /// </summary>
        public void ShowPrintDialog()
        {
            this.htmlPreview.ShowPrintDialog();
        }
        
        /// <summary>
        /// Copy the report to the clipboard.
        /// </summary>
        public void CopyReportToClipboard()
        {
            // Copy to clipboard.
            object Arg = null; 
            // Selects the whole document, copies it and then clears the selection, so the
            // clipboard gets the full report and the view is left unselected.
            htmlPreview.Document.ExecCommand("SelectAll",false,Arg); 
            htmlPreview.Document.ExecCommand("Copy",false,Arg); 
            htmlPreview.Document.ExecCommand("Unselect",false,Arg); 
        }

#endregion

#region Windows Designer Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called from Dispose rather than from the
            // finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportPreview));
            this.renderPreview = new ESGraphics3.RenderBox();
            this.htmlPreview = new System.Windows.Forms.WebBrowser();
            this.panelStatus = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // renderPreview
            // 
            this.renderPreview.ActiveTool = esgTools.None;
            this.renderPreview.AllowCopyPaste = false;
            this.renderPreview.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.renderPreview.BackColor = System.Drawing.Color.White;
            this.renderPreview.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.renderPreview.DrawBorder = true;
            this.renderPreview.EditRedlineMenu = true;
            this.renderPreview.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.renderPreview.Location = new System.Drawing.Point(96, 144);
            this.renderPreview.Name = "renderPreview";
            this.renderPreview.ShowAlignmentMarker = false;
            this.renderPreview.ShowAnnotations = true;
            this.renderPreview.ShowBitmaps = true;
            this.renderPreview.ShowCrossHair = false;
            this.renderPreview.ShowGrid = false;
            this.renderPreview.ShowGridAxis = false;
            this.renderPreview.ShowRulers = false;
            this.renderPreview.ShowToolbar = false;
            this.renderPreview.Size = new System.Drawing.Size(430, 231);
            this.renderPreview.TabIndex = 5;
            this.renderPreview.Visible = false;
            // 
            // htmlPreview
            // 
            this.htmlPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.htmlPreview.Location = new System.Drawing.Point(0, 0);
            this.htmlPreview.MinimumSize = new System.Drawing.Size(20, 20);
            this.htmlPreview.Name = "htmlPreview";
            this.htmlPreview.Size = new System.Drawing.Size(701, 423);
            this.htmlPreview.TabIndex = 4;
            // 
            // panelStatus
            // 
            this.panelStatus.BackColor = System.Drawing.Color.White;
            this.panelStatus.Controls.Add(this.label1);
            this.panelStatus.Controls.Add(this.pictureBox1);
            this.panelStatus.Location = new System.Drawing.Point(6, 6);
            this.panelStatus.Margin = new System.Windows.Forms.Padding(6);
            this.panelStatus.Name = "panelStatus";
            this.panelStatus.Size = new System.Drawing.Size(252, 44);
            this.panelStatus.TabIndex = 6;
            this.panelStatus.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(41, 15);
            this.label1.Margin = new System.Windows.Forms.Padding(6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "Generating Report  ...";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(6, 6);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(6);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // ReportPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelStatus);
            this.Controls.Add(this.renderPreview);
            this.Controls.Add(this.htmlPreview);
            this.Name = "ReportPreview";
            this.Size = new System.Drawing.Size(701, 423);
            this.Load += new System.EventHandler(this.ReportPreview_Load);
            this.panelStatus.ResumeLayout(false);
            this.panelStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Attaches the dimension formatting handlers again once the control is loaded. As in the
        /// constructor, any exception is swallowed.
        /// </summary>
        private void ReportPreview_Load(object sender, EventArgs e)
        {
            try
            {
                // Must be reloaded once control is fully activated.
                renderPreview.FormatDimension += new ESGraphics3.RenderBox.FormatDimensionArgs(Program.MainForm.renderBox_FormatDimension);
                renderPreview.FormatPolyDimension += new ESGraphics3.RenderBox.FormatPolyDimensionArgs(Program.MainForm.renderBox_FormatPolyDimension);
            }
            catch
            {
            }
        }

#endregion

        /// <summary>
        /// Replaces the full, side and top drawing tags in that order. Each step renders
        /// renderPreview again and ends by setting Redlines to null, so the next step starts from
        /// its own fresh render.
        /// </summary>
        private void ProcessDrawingTags(ref string HTML)
        {
            // Temporarily turn off the grid.
            renderPreview.ShowGrid = false;
            // The grid and axis are hidden so they do not appear in the exported drawings.
            renderPreview.ShowGridAxis = false;

            // Image containing all drawings.
            BuildDrawingImageFull(ref HTML);
            
            // Side view drawing only.
            BuildDrawingImageSide(ref HTML);

            // Top view drawing only.
            BuildDrawingImageTop(ref HTML);
        }

        /// <summary>
        /// Does nothing unless a [[DrawingFull...]] tag is present. Otherwise it builds the same
        /// stacked top-and-side composite as BuildDrawingImages and exports it through
        /// ReplaceDrawingTag.
        /// </summary>
        private void BuildDrawingImageFull(ref string HTML)
        {
            // Abort if tag does not exist.
            if (Regex.Matches(HTML, REGEX_FULL).Count == 0)
                return;

            // Force reflective geometries to redraw in proper orientation.
            Program.ReflectiveGeometries = null;

            // Create a layer to use temporarily.  (We can't modify MainForm.layerPiece.)
            esgLayer layerComposite = new esgLayer();

            //--------------------------------------------------

            // First create the top view
            Program.MainForm.RenderTopView(this.renderPreview);
            // Redlines are made visible so they are copied into the composite along with the top
            // view's layers.
            renderPreview.Redlines.Visible = true;

            // Create a composite of this drawing's layers.
            layerComposite.Append(renderPreview.Redlines);
            foreach (esgLayer layer in this.renderPreview.Layers)
            {
                layerComposite.Append(layer);
            }
            layerComposite.Visible = true;

            //--------------------------------------------------

            // Next save the side view
            Program.MainForm.RenderSideView(renderPreview);
            renderPreview.Redlines.Visible = true;

            // The composite is not yet in Layers, so renderPreview.Extents here covers only the
            // side view.
            renderPreview.Fit(FitAlignment.Center);
            layerComposite.RefreshExtents();

            // Shifts the composite vertically so its top edge lands on the side view's bottom
            // edge. For example, a top of 30 and a bottom of -10 give a move of -40.
            double d = -(layerComposite.Extents.Top - renderPreview.Extents.Bottom);
            layerComposite.Move(0, d);
            layerComposite.RefreshExtents();

            renderPreview.Layers.Add(layerComposite);
            renderPreview.Fit();

            // The default size is 800 wide with a maximum height of PREVIEW_WIDTH (600), unless
            // the tag gives its own numbers.
            ReplaceDrawingTag(REGEX_FULL, ref HTML, 800, PREVIEW_WIDTH);

            // Do not save redlines in report.
            renderPreview.Redlines = null;
        }

        /// <summary>
        /// Does nothing unless a [[DrawingSide...]] tag is present. Otherwise it exports the side
        /// view with its redlines visible.
        /// </summary>
        private void BuildDrawingImageSide(ref string HTML)
        {
            // Abort if tag does not exist.
            if (Regex.Matches(HTML, REGEX_SIDE).Count == 0)
                return;

            // Force reflective geometries to redraw in proper orientation.
            Program.ReflectiveGeometries = null;

            Program.MainForm.RenderSideView(renderPreview);
            renderPreview.Redlines.Visible = true;

            // The defaults are 800 and 600. A tag such as "[[DrawingSide:1000,500]]" overrides
            // them.
            ReplaceDrawingTag(REGEX_SIDE, ref HTML, 800, PREVIEW_WIDTH);

            // Do not save redlines in report.
            renderPreview.Redlines = null;
        }

        /// <summary>
        /// Does nothing unless a [[DrawingTop...]] tag is present. Otherwise it exports the top
        /// view with its redlines visible.
        /// </summary>
        private void BuildDrawingImageTop(ref string HTML)
        {
            // Abort if tag does not exist.
            if (Regex.Matches(HTML, REGEX_TOP).Count == 0)
                return;

            // Force reflective geometries to redraw in proper orientation.
            Program.ReflectiveGeometries = null;

            Program.MainForm.RenderTopView(this.renderPreview);
            renderPreview.Redlines.Visible = true;

            ReplaceDrawingTag(REGEX_TOP, ref HTML, 800, PREVIEW_WIDTH);

            // Do not save redlines in report.
            renderPreview.Redlines = null;
        }

        /// <summary>
        /// Same size parsing as ReplacePewviewTag, applied to the given pattern. Only the first
        /// matching tag sets the size, and every match is replaced with the one exported image.
        /// </summary>
        private void ReplaceDrawingTag(string Tag, ref string HTML, int DefaultWidth, int DefaultMaxHeight)
        {
            string strImageSpecs;
            string strImageFileName;

            // When nothing matches, the match text is empty and the defaults are used. The callers
            // return early in that case.
            Match m = Regex.Match(HTML, Tag);
            string strOriginalMatch = m.ToString();

            try
            {
                if (strOriginalMatch.Contains(":"))
                {
                    strImageSpecs = strOriginalMatch.Substring(strOriginalMatch.IndexOf(":") + 1).Replace("]]", "");
                    if (strImageSpecs.Contains(","))
                    {
                        string[] p = strImageSpecs.Split(',');
                        DefaultWidth = int.Parse(p[0]);
                        // If the height fails to parse, the width already set from the first
                        // number is kept. For example, "700,abc" gives width 700 and the default
                        // height.
                        DefaultMaxHeight = int.Parse(p[1]);
                    }
                    else
                    {
                        DefaultWidth = int.Parse(strImageSpecs);
                    }
                }
            }
            catch
            {
                // okay to fail to set size specs.
            }

            strImageFileName = this.GetNextImageName();
            this.renderPreview.ExportToFile(strImageFileName, DefaultWidth, DefaultMaxHeight);
            // Regex.Replace substitutes the same img element for every tag matching the pattern.
            HTML = Regex.Replace(HTML, Tag, "<img src=\"" + strImageFileName + "\" >");
        }
    }
}
