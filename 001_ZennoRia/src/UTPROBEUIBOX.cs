/*
 * A probe panel for UT probes that keeps a UTProbe data object, its own controls and a separate
 * frmUTProbe configuration dialog in step. The constructor builds the controls, creates the
 * dialog, gives it the same UTProbe instance and wires the dialog's Update, ParameterBoundsChanged
 * and ColorChanged events back to this panel. Control values flow into the probe through
 * CopyUIToProbe, which runs before rendering and in ParameterBoundsChanged. Probe data flows back
 * to the controls through CopyProbeToUI after cloning or XML parsing. Most changes end in
 * RaiseUpdate so the owner can redraw.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

using ZennoRia.UTObjects.Traditional;
using ZennoRia.UT;
using ESGraphics3;
using ICC.Plastic;

namespace ZennoRia
{
    public class UTProbeUIBox : ProbeUIBox
    {
        // Required designer variable.
        private System.ComponentModel.IContainer components;
        protected ICC.Plastic.ToolButton cmdMirror;
        private System.Windows.Forms.ContextMenuStrip menuPin;
        private System.Windows.Forms.ToolStripMenuItem mnuPinNone;
        private System.Windows.Forms.ToolStripMenuItem mnuPinOD;
        private System.Windows.Forms.ToolStripMenuItem mnuPinID;
        private ICC.Plastic.ToolButton cmdPin;
        public frmUTProbe objProbe;

        #region Component Designer generated code
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UTProbeUIBox));
            cmdMirror = new ICC.Plastic.ToolButton();
            menuPin = new System.Windows.Forms.ContextMenuStrip(components);
            mnuPinNone = new System.Windows.Forms.ToolStripMenuItem();
            mnuPinOD = new System.Windows.Forms.ToolStripMenuItem();
            mnuPinID = new System.Windows.Forms.ToolStripMenuItem();
            cmdPin = new ICC.Plastic.ToolButton();
            menuPin.SuspendLayout();
            SuspendLayout();
            // 
            // cmdProbeVisible
            // 
            toolTips.SetToolTip(cmdProbeVisible, "$1028 Display Probe");
            toolTips.SetToolTipImage(cmdProbeVisible, null);
            // 
            // cmdTransducerPartNumber
            // 
            toolTips.SetToolTip(cmdTransducerPartNumber, "$1034 Display the transducer part number on the drawing");
            toolTips.SetToolTipImage(cmdTransducerPartNumber, null);
            // 
            // cmdProbeMore
            // 
            toolTips.SetToolTipImage(cmdProbeMore, null);
            // 
            // cmdWedgePartNumber
            // 
            toolTips.SetToolTip(cmdWedgePartNumber, "$1033 Display the wedge part number on the drawing");
            toolTips.SetToolTipImage(cmdWedgePartNumber, null);
            // 
            // cmdProbeLabel
            // 
            toolTips.SetToolTip(cmdProbeLabel, "$1032 Display the probe name on the drawing");
            toolTips.SetToolTipImage(cmdProbeLabel, null);
            // 
            // cmdDimPosition
            // 
            cmdDimPosition.ButtonStyle = ICC.Plastic.ToolButton.ToolButtonStyle.Raised;
            toolTips.SetToolTip(cmdDimPosition, "$1031 Display wedge position dimension");
            toolTips.SetToolTipImage(cmdDimPosition, null);
            // 
            // cmdDimWedge
            // 
            toolTips.SetToolTip(cmdDimWedge, "$1030 Display wedge dimensions");
            toolTips.SetToolTipImage(cmdDimWedge, null);
            // 
            // cmdProperties
            // 
            toolTips.SetToolTip(cmdProperties, "$1119 Probe configuration");
            toolTips.SetToolTipImage(cmdProperties, null);
            cmdProperties.Click += new System.EventHandler(cmdProbeOptions_Click);
            // 
            // valFrontPosition
            // 
            valFrontPosition.Size = new System.Drawing.Size(348, 15);
            toolTips.SetToolTip(valFrontPosition, "$1037 Probe position");
            toolTips.SetToolTipImage(valFrontPosition, null);
            valFrontPosition.UnitMode = UnitModes.Distance;
            valFrontPosition.Value = 0F;
            // 
            // valTopPosition
            // 
            valTopPosition.Size = new System.Drawing.Size(348, 15);
            valTopPosition.UnitMode = UnitModes.Distance;
            // 
            // valFrontY
            // 
            valFrontY.Size = new System.Drawing.Size(348, 15);
            valFrontY.UnitMode = UnitModes.Distance;
            // 
            // infoTip
            // 
            infoTip.Location = new System.Drawing.Point(315, 106);
            infoTip.PopupOpening += new System.EventHandler(infoTip_PopupOpening);
            // 
            // valAngleOffset
            // 
            valAngleOffset.Size = new System.Drawing.Size(348, 15);
            // 
            // cmdMirror
            // 
            cmdMirror.AutoSize = true;
            cmdMirror.BackColor = System.Drawing.Color.Transparent;
            cmdMirror.BackgroundStyle = ICC.Plastic.ToolButton.ToolButtonBackground.Normal;
            cmdMirror.ButtonStyle = ICC.Plastic.ToolButton.ToolButtonStyle.Flat;
            cmdMirror.ButtonType = ICC.Plastic.ToolButton.ToolButtonType.Toggle;
            cmdMirror.Checked = false;
            cmdMirror.CustomDraw = null;
            cmdMirror.DialogResult = System.Windows.Forms.DialogResult.None;
            cmdMirror.DropArrowBehaviour = ICC.Plastic.ToolButton.ToolButtonDropStyle.Default;
            cmdMirror.DropDownControl = null;
            cmdMirror.DropDownMenu = null;
            cmdMirror.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cmdMirror.Image = ((System.Drawing.Bitmap)(resources.GetObject("cmdMirror.Image")));
            cmdMirror.Location = new System.Drawing.Point(227, 3);
            cmdMirror.Margin = new System.Windows.Forms.Padding(2);
            cmdMirror.MaximumSize = new System.Drawing.Size(200, 22);
            cmdMirror.MinimumSize = new System.Drawing.Size(25, 22);
            cmdMirror.Name = "cmdMirror";
            cmdMirror.ShowArrow = false;
            cmdMirror.Size = new System.Drawing.Size(25, 22);
            cmdMirror.TabIndex = 43;
            toolTips.SetToolTip(cmdMirror, "$1029 Flip the probe horizontally");
            toolTips.SetToolTipImage(cmdMirror, null);
            cmdMirror.Click += new System.EventHandler(cmdMirror_Click);
            // 
            // menuPin
            // 
            menuPin.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                mnuPinNone,
                mnuPinOD,
                mnuPinID});
            menuPin.Name = "menuPin";
            menuPin.Size = new System.Drawing.Size(126, 70);
            toolTips.SetToolTipImage(menuPin, null);
            // 
            // mnuPinNone
            // 
            mnuPinNone.Image = Properties.Resources.PinNone;
            mnuPinNone.Name = "mnuPinNone";
            mnuPinNone.Size = new System.Drawing.Size(125, 22);
            mnuPinNone.Text = "No Pin";
            toolTips.SetToolTipImage(mnuPinNone, null);
            mnuPinNone.Click += new System.EventHandler(mnuPinNone_Click);
            // 
            // mnuPinOD
            // 
            mnuPinOD.Image = Properties.Resources.PinOD;
            mnuPinOD.Name = "mnuPinOD";
            mnuPinOD.Size = new System.Drawing.Size(125, 22);
            mnuPinOD.Text = "Pin to OD";
            toolTips.SetToolTipImage(mnuPinOD, null);
            mnuPinOD.Click += new System.EventHandler(mnuPinOD_Click);
            // 
            // mnuPinID
            // 
            mnuPinID.Image = Properties.Resources.PinID;
            mnuPinID.Name = "mnuPinID";
            mnuPinID.Size = new System.Drawing.Size(125, 22);
            mnuPinID.Text = "Pin to ID";
            toolTips.SetToolTipImage(mnuPinID, null);
            mnuPinID.Click += new System.EventHandler(mnuPinID_Click);
            // 
            // cmdPin
            // 
            cmdPin.BackColor = System.Drawing.Color.Gainsboro;
            cmdPin.BackgroundStyle = ICC.Plastic.ToolButton.ToolButtonBackground.Normal;
            cmdPin.ButtonStyle = ICC.Plastic.ToolButton.ToolButtonStyle.DropDown;
            cmdPin.ButtonType = ICC.Plastic.ToolButton.ToolButtonType.Normal;
            cmdPin.Checked = false;
            cmdPin.CustomDraw = null;
            cmdPin.DialogResult = System.Windows.Forms.DialogResult.None;
            cmdPin.DropArrowBehaviour = ICC.Plastic.ToolButton.ToolButtonDropStyle.Default;
            cmdPin.DropDownControl = null;
            cmdPin.DropDownMenu = menuPin;
            cmdPin.Font = new System.Drawing.Font("Tahoma", 8.25F);
            cmdPin.Image = Properties.Resources.PinOD;
            cmdPin.Location = new System.Drawing.Point(252, 3);
            cmdPin.Margin = new System.Windows.Forms.Padding(2);
            cmdPin.MaximumSize = new System.Drawing.Size(200, 22);
            cmdPin.MinimumSize = new System.Drawing.Size(24, 22);
            cmdPin.Name = "cmdPin";
            cmdPin.ShowArrow = true;
            cmdPin.Size = new System.Drawing.Size(32, 22);
            cmdPin.TabIndex = 46;
            toolTips.SetToolTip(cmdPin, "$1304 Pin");
            toolTips.SetToolTipImage(cmdPin, null);
            // 
            // UTProbeUIBox
            // 
            AllowRename = true;
            Controls.Add(cmdMirror);
            Controls.Add(cmdPin);
            CustomDraw = ((System.Drawing.Bitmap)(resources.GetObject("$this.CustomDraw")));
            FrontPosition = 0F;
            MaximumSize = new System.Drawing.Size(2333, 195);
            MinimumSize = new System.Drawing.Size(331, 123);
            Name = "UTProbeUIBox";
            Size = new System.Drawing.Size(331, 123);
            Text = "Probe";
            toolTips.SetToolTipImage(this, null);
            Load += new System.EventHandler(ProbeBox_Load);
            CaptionChanged += new System.EventHandler(ProbeBox_CaptionChanged);
            OptionsClicked += new System.EventHandler(cmdProbeOptions_Click);
            Paint += new System.Windows.Forms.PaintEventHandler(ProbeBox_Paint);
            Controls.SetChildIndex(cmdPin, 0);
            Controls.SetChildIndex(cmdMirror, 0);
            Controls.SetChildIndex(valAngleOffset, 0);
            Controls.SetChildIndex(infoTip, 0);
            Controls.SetChildIndex(valFrontY, 0);
            Controls.SetChildIndex(valTopPosition, 0);
            Controls.SetChildIndex(cmdProbeMore, 0);
            Controls.SetChildIndex(cmdProperties, 0);
            Controls.SetChildIndex(cmdProbeVisible, 0);
            Controls.SetChildIndex(cmdDimWedge, 0);
            Controls.SetChildIndex(cmdDimPosition, 0);
            Controls.SetChildIndex(cmdProbeLabel, 0);
            Controls.SetChildIndex(cmdWedgePartNumber, 0);
            Controls.SetChildIndex(cmdTransducerPartNumber, 0);
            Controls.SetChildIndex(valFrontPosition, 0);
            menuPin.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        // Our own Data structure
        public UTObjects.Traditional.UTProbe Probe = new UTObjects.Traditional.UTProbe();

        public UTProbeUIBox()
        {
            // The InitializeComponent() call is required for Windows Forms designer support.


			InitializeComponent();

            objProbe = new frmUTProbe();
            Probe = new UTObjects.Traditional.UTProbe();

            // This must come after the dialog is created, because UpdateParameterDialog
            // dereferences objProbe to give it this Probe instance.
            UpdateParameterDialog();

            // Copy data to dialog
            objProbe.CopyObjectsToSliders();

            // Update response
            objProbe.Update += new EventHandler(ParameterUpdate);
            // Dialog edits go through ParameterUpdate, bound changes through
            // ParameterBoundsChanged, and colour changes only repaint the swatch.
            objProbe.ParameterBoundsChanged += new EventHandler(ParameterBoundsChanged);
            objProbe.ColorChanged += new EventHandler(ColorChanged);

        }


		protected override void Dispose( bool disposing )
		{
			ClearBeamsets();

			if( disposing )
			{
				// The probe is disposed only on an explicit dispose when designer components
				// exist.
				if(components != null)
				{
					components.Dispose();
					Probe.Dispose();
					Probe = null;
				}
			}
            // The dialog is closed and released whatever the disposing flag is, so it does not
            // outlive the panel.
            if (objProbe != null)
            {
                objProbe.Close(); objProbe.Dispose(); objProbe = null;
            }

			base.Dispose( disposing );


		}

        public override ProbeUIBox Clone()
        {
            // The new panel builds its own probe in its constructor. That probe is then replaced
            // by a deep copy of this one, and the dialog is re-pointed at the copy.
            UTProbeUIBox NewProbeUI = new UTProbeUIBox();
            NewProbeUI.Probe = Probe.Clone();

            NewProbeUI.UpdateParameterDialog();
            NewProbeUI.CopyProbeToUI(NewProbeUI.Probe);
            return NewProbeUI;

        }

        /// <summary>
        /// Unlike ParameterBoundsChanged, this does not copy control values into the probe. It only
        /// refreshes the dialog's readouts and notifies the owner.
        /// </summary>
        protected override void ParameterUpdate(object sender, System.EventArgs e)
        {
            UpdateParameterReadouts();
            RaiseUpdate();
        }

        public override void UpdateAllParameterBounds()
        {
            // The handler ignores its arguments, so nulls are fine here.
            ParameterBoundsChanged(null, null);
        }

        public void UpdateParameterDialog()
        {
            // Copy data to dialog

            objProbe.Probe = Probe;
            objProbe.CopyObjectsToSliders();

            // Copy data to property window
            CopyProbeToUI(Probe);
        }

		private void ProbeBox_Paint(object sender, PaintEventArgs e)
		{
            Graphics g = e.Graphics;
			// The white "UT" is drawn one pixel right and down from the black one, giving a shadow
			// along the bottom-left edge.
			SizeF sz = g.MeasureString("UT",Font);
			g.DrawString("UT", Font, Brushes.White, 3, Height - sz.Height);
			g.DrawString("UT", Font, Brushes.Black, 2, Height - sz.Height - 1);
			
			Rectangle rcIcon = new Rectangle(6, Height - 13, 8, 9);
			sz = g.MeasureString(mstrCaption, Font);
            // Places the colour swatch just left of the centred caption. For example, with Width
            // 331 and a caption 60 wide: 165 - 30 - 8 = 127.
            rcIcon.X = (int)(Width / 2 - sz.Width / 2 - rcIcon.Width);
			// A white base first, so a semi-transparent wedge fill shows over white rather than
			// the panel background.
			g.FillRectangle(new SolidBrush(Color.White), rcIcon);
            g.FillRectangle(new SolidBrush(Probe.Wedge.FillColor), rcIcon);
            g.DrawRectangle(new Pen(Probe.Wedge.LineColor, 1), rcIcon);
		}

		private void ProbeBox_Load(object sender, EventArgs e)
		{
            Common.InitValueScale(this);
			Program.srvLocal.LocalizeControls(this, toolTips);
			Program.srvLocal.LocalizeComponents(components);

        }

        private void cmdMirror_Click(object sender, System.EventArgs e)
        {
            // Flips the probe across the reference point, for example 12.5 becomes -12.5.
            // ParameterBoundsChanged then copies the toggle's Checked state into Probe.Mirror.
            valFrontPosition.Value = -valFrontPosition.Value;
            ParameterBoundsChanged(sender, e);
        }


		private void cmdConfigBeam_Click(object sender, System.EventArgs e)
		{

		}

		protected override void infoTip_PopupOpening(object sender, System.EventArgs e)
		{
            infoTip.InfoHTML = ZennoRia.Reporting.ReportService.
                FillHTML(Properties.Resources.InfoConventional,
                         Probe.Transducer);
		}



        #region Parameter UI interface
 
        protected override void UpdateViewMode()
        {
            // Pinning only makes sense for ID/OD pieces, so the pin button is disabled for every
            // other piece mode.
            cmdPin.Enabled = (Program.Piece.PieceMode == PieceTypeEnum.IDOD);
            
            bool blnTop = (_ViewMode == ViewModes.Side);
            bool ic = (Program.Piece.PieceMode == PieceTypeEnum.Plate);
            bool pin = PinMode != ProbePinModes.PinNone;

            valFrontY.Visible = blnTop;
            valTopPosition.Visible = !blnTop;

            // Angle offset is locked for plates. For ID/OD pieces it is editable only when the
            // probe is unpinned, and for other modes it is always editable.
            if (ic)
            {
                valAngleOffset.Enabled = false;
            }
            else if (Program.Piece.PieceMode == PieceTypeEnum.IDOD)
            {
                valAngleOffset.Enabled = !pin;
            }
            else
            {
                valAngleOffset.Enabled = true;
            }
            // The front Y value is editable only when the piece is not a plate and the probe is
            // not pinned.
            valFrontY.Enabled = !ic && !pin;
         }

		protected void CopyUIToProbe(ZennoRia.UTObjects.Traditional.UTProbe Probe)
		{
            base.CopyUIToProbe(Probe);
            // The base class copies the shared probe fields; only the mirror flag is specific to
            // UT probes.
            Probe.Mirror = cmdMirror.Checked;
		}

		protected void CopyProbeToUI(ZennoRia.UTObjects.Traditional.UTProbe Probe)
		{
            base.CopyProbeToUI(Probe);
            cmdMirror.Checked = Probe.Mirror;
            // This goes through the property rather than the field so the pin button's icon
            // follows the loaded mode.
            PinMode = Probe.PinMode;

            UpdateToolbar();

		}
        #endregion

        public override void UpdateToolbar()
        {
            cmdPin.Enabled = (Program.Piece.PieceMode == PieceTypeEnum.IDOD);
        }

         public override string BuildVRML()
        {
            return Probe.BuildVRML();
        }

        public override esgLine TransducerBaseLine()
        {
            esgLine l = Probe.Transducer.TransducerBaseline();
            // The baseline takes the wedge's sound velocity, since the beam starts travelling in
            // the wedge material.
            l.Velocity = Probe.Wedge.Velocity;
            return l;
        }

        #region Private Functions

        public ProbePinModes PinMode
        {
            get { return Probe.PinMode; }
            set
            {
                // The mode is stored on the probe itself. Any value other than OD or ID falls to
                // the default case and shows the unpinned icon.
                Probe.PinMode = value;

                switch (Probe.PinMode)
                {
                    case ProbePinModes.PinOD:
                        cmdPin.Image = Properties.Resources.PinOD;
                        break;
                    case ProbePinModes.PinID:
                        cmdPin.Image = Properties.Resources.PinID;
                        break;
                    default:
                        cmdPin.Image = Properties.Resources.PinNone;
                        break;
                }
            }
        }
        
        public override void RenderTopView(esgLayer Layer)
        {
            // Control values are pushed into the probe first, so the drawing reflects current
            // edits even without a prior change event.
            CopyUIToProbe(Probe);
            Probe.RenderTopView(Layer);
        }

        public override void RenderSideView(esgLayer Layer)
        {
            CopyUIToProbe(Probe);
            Probe.RenderSideView(Layer);
        }

        public override void CloseParameterForms()
        {
            if (objProbe == null) return;
            if (objProbe.Visible)
            {
                // The dialog is hidden rather than closed so it can be shown again. It is null
                // only after Dispose.
                objProbe.Hide();
            }
        }


        public void ClearBeamsets()
        {
        }


        public override void AddBeamsetsToDrawing(esgLayer Layer)
        {
            Probe.AddBeamsetsToDrawing(Layer);
        }

        // Dialog Interaction ********************
        private void ColorChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        private void ParameterBoundsChanged(object sender, EventArgs e)
        {
            // Copy value to source data
            CopyUIToProbe(Probe);
            // Order matters: the probe must hold the new values before the dialog recomputes its
            // readouts and the owner is notified.
            UpdateParameterReadouts();
            RaiseUpdate();
        }

        public void UpdateParameterReadouts()
        {
            objProbe.UpdateParameterBound();
        }

        // Dialog Interaction ********************

        private void cmdProbeOptions_Click(object sender, System.EventArgs e)
        {
            // Left and Bottom are in the parent's client coordinates, so they are converted
            // through Parent to place the dialog just under this panel on screen.
            System.Drawing.Point P = Parent.PointToScreen(new System.Drawing.Point(Left, Bottom));

            // Move 2 pixels up to account for curved edges
            P.Y -= 2;

            objProbe.Top = P.Y;
            objProbe.Left = P.X;
            // Setting the owner keeps the dialog above and tied to the form that hosts this panel.
            objProbe.Owner = ParentForm;
            objProbe.Text = this.Text + " Configuration"; 
            objProbe.Visible = true;
        }

        private void ProbeBox_CaptionChanged(object sender, EventArgs e)
        {
            // This keeps the dialog title in step with the renamed panel, then notifies the owner
            // so the new name is redrawn.
            objProbe.Text = this.Text + " Configuration";
            ParameterUpdate(sender, e);
        }


        public override XmlElement BuildXMLNode(XmlDocument doc)
        {
            XmlElement p = Probe.BuildXMLNode(doc);
            return p;
        }

        public override void ParseXMLNode(XmlElement node)
        {
            Probe.ParseXMLNode(node);
            CopyProbeToUI(Probe);
            objProbe.CopyObjectsToSliders();
        }

        public override void SaveProbeSet(string FileName)
        {
            XmlDocument objDoc = new XmlDocument();
            XmlNode n = BuildXMLNode(objDoc);
            // The probe element becomes the document root, which is the shape LoadProbeSet
            // expects.
            objDoc.AppendChild(n);
            objDoc.Save(FileName);
        }

        public override void LoadProbeSet(string FileName)
        {
            XmlDocument objDoc = new XmlDocument();
            objDoc.Load(FileName);
            // This selects the root element only if it is named Probe. Files with a different
            // root, or whose Type is not "UT", are ignored without error.
            XmlElement e = (XmlElement) objDoc.SelectSingleNode("Probe");
            if (e != null)
            {
                if (e.GetAttribute("Type") == "UT")
                {
                    ParseXMLNode(e);
                }
            }
        }
        #endregion

        private void mnuPinNone_Click(object sender, EventArgs e)
        {
            // The setter stores the mode and swaps the icon. ParameterBoundsChanged then copies
            // the remaining control values and refreshes the readouts.
            PinMode = ProbePinModes.PinNone;
            ParameterBoundsChanged(sender, e);
            RaiseUpdate();
        }

        private void mnuPinOD_Click(object sender, EventArgs e)
        {
            PinMode = ProbePinModes.PinOD;
            ParameterBoundsChanged(sender, e);
            RaiseUpdate();

        }

        private void mnuPinID_Click(object sender, EventArgs e)
        {
            PinMode = ProbePinModes.PinID;
            ParameterBoundsChanged(sender, e);
            RaiseUpdate();

        }

    }
}
