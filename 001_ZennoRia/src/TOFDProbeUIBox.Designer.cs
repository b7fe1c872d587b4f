using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using ZennoRia;
using Reporting = ZennoRia.Reporting;
using ZennoRia.TOFD;

namespace ZennoRia {
    public class TOFDProbeUIBox : ProbeUIBox {
        #region Accessors
        public override ProbeUIBox Clone() {
            TOFDProbeUIBox rVal = new TOFDProbeUIBox();
            rVal.Probe = this.Probe.Clone();
            rVal.UpdateParameterDialog();
            return rVal;
        }

        #endregion
        #region Updating

        protected override void UpdateViewMode() {
            bool Rear = _ViewMode == ViewModes.Side;

            valFrontY.Visible = false;

            valTopPosition.Enabled = !Rear;
            valAngleOffset.Visible = false;
        }
        public override void UpdateAllParameterBounds() {
            ParameterBoundsChanged(null /*sender*/, null /*e*/);
        }
        public void UpdateParameterDialog() {
            frmProbeParameters.Probe = Probe;
            frmProbeParameters.CopyObjectsToSliders();
            CopyProbeToUI(Probe);            
        }

        #endregion
        #region Event Handlers

        void ProbeBox_Paint(object sender, PaintEventArgs e) {
            //Draw "TOFD" into box

            Graphics g = e.Graphics;            
            SizeF sz = g.MeasureString("TOFD", Font);
            g.DrawString("TOFD", Font, Brushes.White, 3, this.Height - sz.Height);
            g.DrawString("TOFD", Font, Brushes.Black, 2, this.Height - sz.Height - 1);
            
            // Render matching wedge icon
            Rectangle r = new Rectangle(6, Height - 13, 8, 9);
            sz = g.MeasureString(mstrCaption, Font);
            r.X = (int)(Width / 2 - sz.Width / 2 - r.Width);
            g.FillRectangle(new SolidBrush(Color.White), r);
            g.FillRectangle(new SolidBrush(Probe.Wedge.FillColor), r);
            g.DrawRectangle(new Pen(Probe.Wedge.LineColor, 1), r);

        }
        private void ProbeBox_Load(object sender, System.EventArgs e) {
            Common.InitValueScale(this);
            Program.srvLocal.LocalizeControls(this, toolTips);
            Program.srvLocal.LocalizeComponents(components);
        }
        private void valPCS_Changed(object sender, System.EventArgs e) {
            this.ParameterBoundsChanged(sender, e);
            this.RaiseUpdate();
        }

        private void cmdMirror_Click(object sender, System.EventArgs e) {
            valFrontPosition.Value = -valFrontPosition.Value;

            this.ParameterBoundsChanged(sender, e);
            RaiseUpdate();

        }
        private void SetCrossover(object sender, System.EventArgs e)
        {
            float mDbl;

            mDbl = float.Parse(((ToolStripMenuItem)sender).Text.Substring(0, 2));
            valPCS.Value = Probe.CrossoverPCS(mDbl);
            valPCS_Changed(sender, e);
        }
        private void valPCS_Validate(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = (valPCS.Value / 2 < Probe.Wedge.ExitPoint);
        }
        protected override void infoTip_PopupOpening(object sender, EventArgs e)
        {
            infoTip.InfoHTML = ZennoRia.Reporting.ReportService.FillHTML(ZennoRia.Properties.Resources.InfoTOFD, Probe);
        }
        protected void CopyUIToProbe(TOFDProbe Probe) {
            base.CopyUIToProbe(Probe);

            Probe.PCS = valPCS.Value;
            Probe.ShowCrossoverDim = cmdShowCrossover.Checked;
            Probe.ShowDeadZones = cmdShowDeadZones.Checked;
            Probe.ShowSpatialResolution = cmdShowResolution.Checked;
        }
        protected void CopyProbeToUI(TOFDProbe Probe) {
            base.CopyProbeToUI(Probe);

            valPCS.Value = Probe.PCS;
            cmdShowCrossover.Checked = Probe.ShowCrossoverDim;
            cmdShowDeadZones.Checked = Probe.ShowDeadZones;
            cmdShowResolution.Checked = Probe.ShowSpatialResolution;
        }
        public override string BuildVRML() {
            return this.Probe.BuildVRML();
        }

        public override ESGraphics3.esgLine TransducerBaseLine() {
            ESGraphics3.esgLine rVal;

            rVal = Probe.Transducer.TransducerBaseline();
            rVal.Velocity = Probe.Wedge.Velocity;
            return rVal;
        }
        public override void RenderTopView(ESGraphics3.esgLayer Layer) {
            CopyUIToProbe(Probe);
            Probe.RenderTopView(Layer);
        }
        public override void RenderSideView(ESGraphics3.esgLayer Layer) {
            CopyUIToProbe(Probe);
            Probe.RenderSideView(Layer);
        }
        public override void CloseParameterForms() {
            if (frmProbeParameters == null) {
                return;
            }

            if (frmProbeParameters.Visible == true) {
                frmProbeParameters.Hide();
            }
        }
        public void ClearBeamsets() {
        }
        public override void AddBeamsetsToDrawing(ESGraphics3.esgLayer Layer) {
            Probe.AddBeamsetsToDrawing(Layer);

        }
        #endregion
        #region Event Handlers


        private void ColorChanged(object sender, System.EventArgs e) {
            this.Invalidate();
        }
        private void ParameterBoundsChanged(object sender, EventArgs e) {
            CopyUIToProbe(Probe);
            RaiseUpdate();
        }
        private void cmdProbeOptions_Click(object sender, EventArgs e) {

            Point pt = base.Parent.PointToScreen(new System.Drawing.Point(Left, Bottom));

            pt.Y -= 2;
            frmProbeParameters.Top = pt.Y;
            frmProbeParameters.Left = pt.X;
            frmProbeParameters.Owner = base.ParentForm;
            frmProbeParameters.Text = this.Text + " Configuration";
            frmProbeParameters.Visible = true;
        }
        private void ProbeBox_CaptionChanged(object sender, EventArgs e) {
            frmProbeParameters.Text = this.Text + " Configuration";
            this.ParameterUpdate(sender, e);
        }

        #endregion
        #region XML Serialization
        public override XmlElement BuildXMLNode(XmlDocument doc) {
            return (XmlElement)this.Probe.BuildXMLNode(doc);
        }
        public override void ParseXMLNode(XmlElement node) {
            this.Probe.ParseXMLNode(node);

            CopyProbeToUI(Probe);
            frmProbeParameters.CopyObjectsToSliders();
        }
        public override void SaveProbeSet(string FileName) {
            XmlDocument        doc = new XmlDocument();

            XmlElement node = this.BuildXMLNode(doc);

            doc.AppendChild(node);

            doc.Save(FileName);
        }
        public override void LoadProbeSet(string FileName) {
            XmlDocument        doc = new XmlDocument();
            doc.XmlResolver = null;
            
            doc.Load(FileName);

            XmlElement         nProbeRoot = (XmlElement)doc.SelectSingleNode("Probe");

            if (nProbeRoot != null) {
                if (nProbeRoot.GetAttribute("Type") == "TOFD") {
                    this.ParseXMLNode(nProbeRoot);
                }
            }

        }
        #endregion

        private System.ComponentModel.IContainer components;
        ContextMenuStrip menuAddBeamSet;
        ToolStripMenuItem controlToolStripMenuItem;
        protected ZennoRia.ValueSpinSlider valPCS;
        private ICC.Plastic.ToolButton cmdShowCrossover;
        private ICC.Plastic.ToolButton cmdCrossOver;
        private ContextMenuStrip menuCrossover;
        private ToolStripMenuItem crossoverToolStripMenuItem;
        private ToolStripMenuItem crossoverToolStripMenuItem1;
        private ToolStripMenuItem crossoverToolStripMenuItem2;
        private ToolStripMenuItem crossoverToolStripMenuItem3;
        private ICC.Plastic.ToolButton cmdShowDeadZones;
        private ICC.Plastic.ToolButton cmdShowResolution;
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TOFDProbeUIBox));
            this.menuAddBeamSet = new ContextMenuStrip(this.components);
            this.controlToolStripMenuItem = new ToolStripMenuItem();
            this.valPCS = new ZennoRia.ValueSpinSlider();
            this.cmdShowCrossover = new ICC.Plastic.ToolButton();
            this.cmdCrossOver = new ICC.Plastic.ToolButton();
            this.menuCrossover = new ContextMenuStrip(this.components);
            this.crossoverToolStripMenuItem = new ToolStripMenuItem();
            this.crossoverToolStripMenuItem1 = new ToolStripMenuItem();
            this.crossoverToolStripMenuItem2 = new ToolStripMenuItem();
            this.crossoverToolStripMenuItem3 = new ToolStripMenuItem();
            this.cmdShowDeadZones = new ICC.Plastic.ToolButton();
            this.cmdShowResolution = new ICC.Plastic.ToolButton();
            this.menuAddBeamSet.SuspendLayout();
            this.menuCrossover.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdProbeVisible
            // 
            this.toolTips.SetToolTip(this.cmdProbeVisible, "$1028 Display Probe");
            this.toolTips.SetToolTipImage(this.cmdProbeVisible, null);
            // 
            // cmdTransducerPartNumber
            // 
            this.toolTips.SetToolTip(this.cmdTransducerPartNumber, "$1034 Display the transducer part number on the drawing");
            this.toolTips.SetToolTipImage(this.cmdTransducerPartNumber, null);
            // 
            // cmdProbeMore
            // 
            this.toolTips.SetToolTipImage(this.cmdProbeMore, null);
            // 
            // cmdWedgePartNumber
            // 
            this.toolTips.SetToolTip(this.cmdWedgePartNumber, "$1033 Display the wedge part number on the drawing");
            this.toolTips.SetToolTipImage(this.cmdWedgePartNumber, null);
            // 
            // cmdProbeLabel
            // 
            this.toolTips.SetToolTip(this.cmdProbeLabel, "$1032 Display the probe name on the drawing");
            this.toolTips.SetToolTipImage(this.cmdProbeLabel, null);
            // 
            // cmdDimPosition
            // 
            this.cmdDimPosition.ButtonStyle = ((ICC.Plastic.ToolButton.ToolButtonStyle)(ICC.Plastic.ToolButton.ToolButtonStyle.DropDownButton));
            this.toolTips.SetToolTip(this.cmdDimPosition, "$1031 Display wedge position dimension");
            this.toolTips.SetToolTipImage(this.cmdDimPosition, null);
            // 
            // cmdDimWedge
            // 
            this.toolTips.SetToolTip(this.cmdDimWedge, "$1030 Display wedge dimensions");
            this.toolTips.SetToolTipImage(this.cmdDimWedge, null);
            // 
            // cmdProperties
            // 
            this.toolTips.SetToolTip(this.cmdProperties, "$1119 Probe configuration");
            this.toolTips.SetToolTipImage(this.cmdProperties, null);
            this.cmdProperties.Click += new System.EventHandler(this.cmdProbeOptions_Click);
            // 
            // valFrontPosition
            // 
            this.valFrontPosition.Size = new System.Drawing.Size(334, 15);
            this.toolTips.SetToolTip(this.valFrontPosition, "$1037 Probe position");
            this.toolTips.SetToolTipImage(this.valFrontPosition, null);
            this.valFrontPosition.UnitMode = ZennoRia.UnitModes.Distance;
            this.valFrontPosition.Value = 0F;
            // 
            // valTopPosition
            // 
            this.valTopPosition.Size = new System.Drawing.Size(334, 15);
            this.valTopPosition.UnitMode = ZennoRia.UnitModes.Distance;
            // 
            // valFrontY
            // 
            this.valFrontY.Size = new System.Drawing.Size(334, 15);
            this.valFrontY.UnitMode = ZennoRia.UnitModes.Distance;
            // 
            // infoTip
            // 
            this.infoTip.InfoSize = new System.Drawing.Size(250, 200);
            this.infoTip.Location = new System.Drawing.Point(302, 106);
            // 
            // valAngleOffset
            // 
            this.valAngleOffset.Visible = false;
            // 
            // menuAddBeamSet
            // 
            this.menuAddBeamSet.Items.AddRange(new ToolStripItem[] {
            this.controlToolStripMenuItem});
            this.menuAddBeamSet.Name = "menuAddBeamSet";
            this.menuAddBeamSet.Size = new System.Drawing.Size(115, 26);
            this.toolTips.SetToolTipImage(this.menuAddBeamSet, null);
            // 
            // controlToolStripMenuItem
            // 
            this.controlToolStripMenuItem.Name = "controlToolStripMenuItem";
            this.controlToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.controlToolStripMenuItem.Text = "Control";
            this.toolTips.SetToolTipImage(this.controlToolStripMenuItem, null);
            // 
            // valPCS
            // 
            this.valPCS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.valPCS.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.valPCS.BackColor = System.Drawing.Color.Transparent;
            this.valPCS.CaptionWidth = 100;
            this.valPCS.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valPCS.Format = "0.0";
            this.valPCS.Glyph = null;
            this.valPCS.Increment = 1F;
            this.valPCS.Location = new System.Drawing.Point(23, 89);
            this.valPCS.Max = 200F;
            this.valPCS.MaximumSize = new System.Drawing.Size(500, 15);
            this.valPCS.Min = 0F;
            this.valPCS.MinimumSize = new System.Drawing.Size(30, 15);
            this.valPCS.Name = "valPCS";
            this.valPCS.OverrideMax = true;
            this.valPCS.Size = new System.Drawing.Size(314, 15);
            this.valPCS.TabIndex = 42;
            this.toolTips.SetToolTip(this.valPCS, "$1193 PCS (Probe Center Spacing)");
            this.toolTips.SetToolTipImage(this.valPCS, null);
            this.valPCS.UnitLabel = "mm";
            this.valPCS.UnitMode = ZennoRia.UnitModes.Distance;
            this.valPCS.Value = 60F;
            this.valPCS.Changed += new System.EventHandler(this.valPCS_Changed);
            this.valPCS.Validate += new System.ComponentModel.CancelEventHandler(this.valPCS_Validate);
            // 
            // cmdShowCrossover
            // 
            this.cmdShowCrossover.BackColor = System.Drawing.Color.Transparent;
            this.cmdShowCrossover.BackgroundStyle = ((ICC.Plastic.ToolButton.ToolButtonBackground)(((ICC.Plastic.ToolButton.ToolButtonBackground.None | ICC.Plastic.ToolButton.ToolButtonBackground.Light) 
            | ICC.Plastic.ToolButton.ToolButtonBackground.Dark)));
            this.cmdShowCrossover.ButtonStyle = ((ICC.Plastic.ToolButton.ToolButtonStyle)(ICC.Plastic.ToolButton.ToolButtonStyle.DropDownButton));
            this.cmdShowCrossover.ButtonType = ((ICC.Plastic.ToolButton.ToolButtonType)(ICC.Plastic.ToolButton.ToolButtonType.Toggle));
            this.cmdShowCrossover.Checked = false;
            this.cmdShowCrossover.CustomDraw = null;
            this.cmdShowCrossover.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdShowCrossover.DropArrowBehaviour = ICC.Plastic.ToolButton.ToolButtonDropStyle.Plain;
            this.cmdShowCrossover.DropDownControl = null;
            this.cmdShowCrossover.DropDownMenu = null;
            this.cmdShowCrossover.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.cmdShowCrossover.Image = ZennoRia.Properties.Resources.tofdCrossOver;
            this.cmdShowCrossover.Location = new System.Drawing.Point(223, 3);
            this.cmdShowCrossover.Margin = new System.Windows.Forms.Padding(2);
            this.cmdShowCrossover.MaximumSize = new System.Drawing.Size(200, 22);
            this.cmdShowCrossover.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdShowCrossover.Name = "cmdShowCrossover";
            this.cmdShowCrossover.ShowArrow = false;
            this.cmdShowCrossover.Size = new System.Drawing.Size(24, 22);
            this.cmdShowCrossover.TabIndex = 43;
            this.toolTips.SetToolTip(this.cmdShowCrossover, "$1191 Show crossover dimenstions");
            this.toolTips.SetToolTipImage(this.cmdShowCrossover, null);
            this.cmdShowCrossover.Click += new System.EventHandler(this.ParameterBoundsChanged);
            // 
            // cmdCrossOver
            // 
            this.cmdCrossOver.BackColor = System.Drawing.Color.Transparent;
            this.cmdCrossOver.BackgroundStyle = ((ICC.Plastic.ToolButton.ToolButtonBackground)(((ICC.Plastic.ToolButton.ToolButtonBackground.Gradient | ICC.Plastic.ToolButton.ToolButtonBackground.Light) 
            | ICC.Plastic.ToolButton.ToolButtonBackground.Dark)));
            this.cmdCrossOver.ButtonStyle = ((ICC.Plastic.ToolButton.ToolButtonStyle)(ICC.Plastic.ToolButton.ToolButtonStyle.SplitButton));
            this.cmdCrossOver.ButtonType = ((ICC.Plastic.ToolButton.ToolButtonType)(ICC.Plastic.ToolButton.ToolButtonType.Push));
            this.cmdCrossOver.Checked = false;
            this.cmdCrossOver.CustomDraw = null;
            this.cmdCrossOver.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdCrossOver.DropArrowBehaviour = ICC.Plastic.ToolButton.ToolButtonDropStyle.Plain;
            this.cmdCrossOver.DropDownControl = null;
            this.cmdCrossOver.DropDownMenu = this.menuCrossover;
            this.cmdCrossOver.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.cmdCrossOver.Image = ZennoRia.Properties.Resources.ProbePCS;
            this.cmdCrossOver.Location = new System.Drawing.Point(0, 84);
            this.cmdCrossOver.Margin = new System.Windows.Forms.Padding(2);
            this.cmdCrossOver.MaximumSize = new System.Drawing.Size(200, 22);
            this.cmdCrossOver.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdCrossOver.Name = "cmdCrossOver";
            this.cmdCrossOver.ShowArrow = true;
            this.cmdCrossOver.Size = new System.Drawing.Size(24, 22);
            this.cmdCrossOver.TabIndex = 44;
            this.toolTips.SetToolTip(this.cmdCrossOver, "$1193 PCS (Probe Center Spacing)");
            this.toolTips.SetToolTipImage(this.cmdCrossOver, null);
            // 
            // menuCrossover
            // 
            this.menuCrossover.Items.AddRange(new ToolStripItem[] {
            this.crossoverToolStripMenuItem,
            this.crossoverToolStripMenuItem1,
            this.crossoverToolStripMenuItem2,
            this.crossoverToolStripMenuItem3});
            this.menuCrossover.Name = "menuCrossover";
            this.menuCrossover.Size = new System.Drawing.Size(150, 92);
            this.toolTips.SetToolTipImage(this.menuCrossover, null);
            // 
            // crossoverToolStripMenuItem
            // 
            this.crossoverToolStripMenuItem.Name = "crossoverToolStripMenuItem";
            this.crossoverToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.crossoverToolStripMenuItem.Text = "20% crossover";
            this.toolTips.SetToolTipImage(this.crossoverToolStripMenuItem, null);
            this.crossoverToolStripMenuItem.Click += new System.EventHandler(this.SetCrossover);
            // 
            // crossoverToolStripMenuItem1
            // 
            this.crossoverToolStripMenuItem1.Name = "crossoverToolStripMenuItem1";
            this.crossoverToolStripMenuItem1.Size = new System.Drawing.Size(149, 22);
            this.crossoverToolStripMenuItem1.Text = "66% crossover";
            this.toolTips.SetToolTipImage(this.crossoverToolStripMenuItem1, null);
            this.crossoverToolStripMenuItem1.Click += new System.EventHandler(this.SetCrossover);
            // 
            // crossoverToolStripMenuItem2
            // 
            this.crossoverToolStripMenuItem2.Name = "crossoverToolStripMenuItem2";
            this.crossoverToolStripMenuItem2.Size = new System.Drawing.Size(149, 22);
            this.crossoverToolStripMenuItem2.Text = "75% crossover";
            this.toolTips.SetToolTipImage(this.crossoverToolStripMenuItem2, null);
            this.crossoverToolStripMenuItem2.Click += new System.EventHandler(this.SetCrossover);
            // 
            // crossoverToolStripMenuItem3
            // 
            this.crossoverToolStripMenuItem3.Name = "crossoverToolStripMenuItem3";
            this.crossoverToolStripMenuItem3.Size = new System.Drawing.Size(149, 22);
            this.crossoverToolStripMenuItem3.Text = "90% crossover";
            this.toolTips.SetToolTipImage(this.crossoverToolStripMenuItem3, null);
            this.crossoverToolStripMenuItem3.Click += new System.EventHandler(this.SetCrossover);
            // 
            // cmdShowDeadZones
            // 
            this.cmdShowDeadZones.BackColor = System.Drawing.Color.Transparent;
            this.cmdShowDeadZones.BackgroundStyle = ((ICC.Plastic.ToolButton.ToolButtonBackground)(((ICC.Plastic.ToolButton.ToolButtonBackground.None | ICC.Plastic.ToolButton.ToolButtonBackground.Light) 
            | ICC.Plastic.ToolButton.ToolButtonBackground.Dark)));
            this.cmdShowDeadZones.ButtonStyle = ((ICC.Plastic.ToolButton.ToolButtonStyle)(ICC.Plastic.ToolButton.ToolButtonStyle.DropDownButton));
            this.cmdShowDeadZones.ButtonType = ((ICC.Plastic.ToolButton.ToolButtonType)(ICC.Plastic.ToolButton.ToolButtonType.Toggle));
            this.cmdShowDeadZones.Checked = false;
            this.cmdShowDeadZones.CustomDraw = null;
            this.cmdShowDeadZones.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdShowDeadZones.DropArrowBehaviour = ICC.Plastic.ToolButton.ToolButtonDropStyle.Plain;
            this.cmdShowDeadZones.DropDownControl = null;
            this.cmdShowDeadZones.DropDownMenu = null;
            this.cmdShowDeadZones.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.cmdShowDeadZones.Image = ZennoRia.Properties.Resources.DeadZones;
            this.cmdShowDeadZones.Location = new System.Drawing.Point(247, 3);
            this.cmdShowDeadZones.Margin = new System.Windows.Forms.Padding(2);
            this.cmdShowDeadZones.MaximumSize = new System.Drawing.Size(200, 22);
            this.cmdShowDeadZones.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdShowDeadZones.Name = "cmdShowDeadZones";
            this.cmdShowDeadZones.ShowArrow = false;
            this.cmdShowDeadZones.Size = new System.Drawing.Size(24, 22);
            this.cmdShowDeadZones.TabIndex = 45;
            this.toolTips.SetToolTip(this.cmdShowDeadZones, "$1192 Show dead zones");
            this.toolTips.SetToolTipImage(this.cmdShowDeadZones, null);
            this.cmdShowDeadZones.Click += new System.EventHandler(this.ParameterBoundsChanged);
            // 
            // cmdShowResolution
            // 
            this.cmdShowResolution.BackColor = System.Drawing.Color.Transparent;
            this.cmdShowResolution.BackgroundStyle = ((ICC.Plastic.ToolButton.ToolButtonBackground)(((ICC.Plastic.ToolButton.ToolButtonBackground.None | ICC.Plastic.ToolButton.ToolButtonBackground.Light) 
            | ICC.Plastic.ToolButton.ToolButtonBackground.Dark)));
            this.cmdShowResolution.ButtonStyle = ((ICC.Plastic.ToolButton.ToolButtonStyle)(ICC.Plastic.ToolButton.ToolButtonStyle.RadioButton));
            this.cmdShowResolution.ButtonType = ((ICC.Plastic.ToolButton.ToolButtonType)(ICC.Plastic.ToolButton.ToolButtonType.Toggle));
            this.cmdShowResolution.Checked = false;
            this.cmdShowResolution.CustomDraw = null;
            this.cmdShowResolution.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdShowResolution.DropArrowBehaviour = ICC.Plastic.ToolButton.ToolButtonDropStyle.Plain;
            this.cmdShowResolution.DropDownControl = null;
            this.cmdShowResolution.DropDownMenu = null;
            this.cmdShowResolution.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.cmdShowResolution.Image = ZennoRia.Properties.Resources.tofdResolution;
            this.cmdShowResolution.Location = new System.Drawing.Point(271, 3);
            this.cmdShowResolution.Margin = new System.Windows.Forms.Padding(2);
            this.cmdShowResolution.MaximumSize = new System.Drawing.Size(200, 22);
            this.cmdShowResolution.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdShowResolution.Name = "cmdShowResolution";
            this.cmdShowResolution.ShowArrow = false;
            this.cmdShowResolution.Size = new System.Drawing.Size(24, 22);
            this.cmdShowResolution.TabIndex = 48;
            this.toolTips.SetToolTip(this.cmdShowResolution, "$1365 Spatial Resolution");
            this.toolTips.SetToolTipImage(this.cmdShowResolution, null);
            this.cmdShowResolution.Click += new System.EventHandler(this.ParameterBoundsChanged);
            // 
            // TOFDProbeUIBox
            // 
            this.AllowRename = true;
            this.Controls.Add(this.cmdShowResolution);
            this.Controls.Add(this.cmdShowDeadZones);
            this.Controls.Add(this.cmdCrossOver);
            this.Controls.Add(this.cmdShowCrossover);
            this.Controls.Add(this.valPCS);
            this.CustomDraw = ((System.Drawing.Bitmap)(resources.GetObject("$this.CustomDraw")));
            this.FrontPosition = 0F;
            this.MaximumSize = new System.Drawing.Size(2333, 195);
            this.Name = "TOFDProbeUIBox";
            this.Size = new System.Drawing.Size(318, 123);
            this.Text = "Probe";
            this.toolTips.SetToolTipImage(this, null);
            this.Load += new System.EventHandler(this.ProbeBox_Load);
            this.CaptionChanged += new System.EventHandler(this.ProbeBox_CaptionChanged);
            this.OptionsClicked += new System.EventHandler(this.cmdProbeOptions_Click);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ProbeBox_Paint);
            this.Controls.SetChildIndex(this.valAngleOffset, 0);
            this.Controls.SetChildIndex(this.infoTip, 0);
            this.Controls.SetChildIndex(this.valFrontY, 0);
            this.Controls.SetChildIndex(this.valTopPosition, 0);
            this.Controls.SetChildIndex(this.cmdProbeMore, 0);
            this.Controls.SetChildIndex(this.cmdProperties, 0);
            this.Controls.SetChildIndex(this.cmdProbeVisible, 0);
            this.Controls.SetChildIndex(this.cmdDimWedge, 0);
            this.Controls.SetChildIndex(this.cmdDimPosition, 0);
            this.Controls.SetChildIndex(this.cmdProbeLabel, 0);
            this.Controls.SetChildIndex(this.cmdWedgePartNumber, 0);
            this.Controls.SetChildIndex(this.cmdTransducerPartNumber, 0);
            this.Controls.SetChildIndex(this.valFrontPosition, 0);
            this.Controls.SetChildIndex(this.valPCS, 0);
            this.Controls.SetChildIndex(this.cmdShowCrossover, 0);
            this.Controls.SetChildIndex(this.cmdCrossOver, 0);
            this.Controls.SetChildIndex(this.cmdShowDeadZones, 0);
            this.Controls.SetChildIndex(this.cmdShowResolution, 0);
            this.menuAddBeamSet.ResumeLayout(false);
            this.menuCrossover.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #region FormHandlers

        public TOFD.TOFDProbe Probe = new TOFDProbe();
        public ZennoRia.TOFD.frmTOFDProbe frmProbeParameters;
        #endregion
        public TOFDProbeUIBox() {
            InitializeComponent();

            this.frmProbeParameters = new ZennoRia.TOFD.frmTOFDProbe();

            Probe = new TOFDProbe();
            this.UpdateParameterDialog();
            this.frmProbeParameters.CopyObjectsToSliders();

            this.frmProbeParameters.Update += new System.EventHandler(this.ParameterUpdate);
            this.frmProbeParameters.ParameterBoundsChanged += new System.EventHandler(this.ParameterBoundsChanged);
            this.frmProbeParameters.ColorChanged += new System.EventHandler(this.ColorChanged);


        }
        protected override void Dispose (bool disposing) {
            this.ClearBeamsets();

            if (disposing && components != null) {
                components.Dispose();
                Probe.Dispose();
                Probe = null;
            }
            if (frmProbeParameters != null) {
                frmProbeParameters.Close();
                frmProbeParameters.Dispose();
                frmProbeParameters = null;
            }
            base.Dispose(disposing);
        }
    }
}
