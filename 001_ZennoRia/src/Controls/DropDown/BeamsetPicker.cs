/*
 * Offers one button per beamset kind in a drop-down panel. Each click builds a new beamset with a
 * fixed label, hands it to AddBeamset subscribers and then records an undo step. When the control
 * loads, its captions and descriptions go through the localization service, and the panel is then
 * trimmed to end just below its lowest button.
 */
namespace ZennoRia.Controls.DropDown
{
    using ZennoRia;
    using ZennoRia.PA;
    using ICC.Plastic;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class BeamsetPicker : UserControl
    {
        private IContainer components;
        private DescriptionButton cmdBeamsetLinear;
        private DescriptionButton cmdBeamsetReference;
        private DescriptionButton cmdBeamsetSectorial;
        private DescriptionButton cmdBeamsetSpread;

        /// <summary>
        /// Raised with the new beamset as sender and null event args, so subscribers must cast
        /// sender to reach the object.
        /// </summary>
        public event EventHandler AddBeamset;

        public BeamsetPicker()
        {
            this.InitializeComponent();
        }

        private void BeamsetPicker_Load(object sender, EventArgs e)
        {
            Program.srvLocal.LocalizeControls(this);
            if (this.components != null)
            {
                Program.srvLocal.LocalizeComponents(this.components);
            }
            // The reference button sits at y 241 and is 80 high, so its Bottom is 321 and the
            // panel height becomes 323, leaving 2 pixels under the last button.
            base.Height = this.cmdBeamsetReference.Bottom + 2;
        }

        /// <summary>
        /// Each click handler keeps the same order: build, notify, then snapshot. The snapshot is
        /// taken after subscribers have handled the new beamset, and it is taken even when nobody
        /// is subscribed.
        /// </summary>
        private void cmdBeamsetLinear_Click(object sender, EventArgs e)
        {
            PABeamsetLinear linear = new PABeamsetLinear {
                Label = "Linear"
            };
            if (this.AddBeamset != null)
            {
                this.AddBeamset(linear, null);
            }
            Program.UndoSnapshot("Add Linear Beamset");
        }

        private void cmdBeamsetReference_Click(object sender, EventArgs e)
        {
            PABeamsetReference reference = new PABeamsetReference {
                Label = "Reference"
            };
            if (this.AddBeamset != null)
            {
                this.AddBeamset(reference, null);
            }
            Program.UndoSnapshot("Add Reference Beamset");
        }

        private void cmdBeamsetSectorial_Click(object sender, EventArgs e)
        {
            PABeamsetSectorial sectorial = new PABeamsetSectorial {
                Label = "Sectorial"
            };
            if (this.AddBeamset != null)
            {
                this.AddBeamset(sectorial, null);
            }
            Program.UndoSnapshot("Add Sectorial Beamset");
        }

        private void cmdBeamsetSpread_Click(object sender, EventArgs e)
        {
            PABeamsetSpread spread = new PABeamsetSpread {
                Label = "Spread"
            };
            if (this.AddBeamset != null)
            {
                this.AddBeamset(spread, null);
            }
            Program.UndoSnapshot("Add Linear Spread Beamset");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Buttons stack at y 1, 81, 161 and 241 (linear, sectorial, spread, reference), each 80
        /// high. They are anchored left and right so they stretch with the panel width.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdBeamsetReference = new DescriptionButton();
            this.cmdBeamsetSectorial = new DescriptionButton();
            this.cmdBeamsetLinear = new DescriptionButton();
            this.cmdBeamsetSpread = new DescriptionButton();
            base.SuspendLayout();
            this.cmdBeamsetReference.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cmdBeamsetReference.BackColor = Color.Transparent;
            this.cmdBeamsetReference.Caption = "$1149 Reference Beamset";
            this.cmdBeamsetReference.Description = "$1150 Reference Beamsets provide additional drawing annotations.";
            this.cmdBeamsetReference.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cmdBeamsetReference.ForeColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.cmdBeamsetReference.HilightStyle = DescriptionButton.DescriptionButtonHilightStyle.Bidirectional;
            this.cmdBeamsetReference.Image = Properties.Resources.BSReference;
            this.cmdBeamsetReference.Location = new Point(2, 0xf1);
            this.cmdBeamsetReference.Margin = new Padding(1);
            this.cmdBeamsetReference.MinimumSize = new Size(0x18, 0x16);
            this.cmdBeamsetReference.Name = "cmdBeamsetReference";
            this.cmdBeamsetReference.Size = new Size(380, 80);
            this.cmdBeamsetReference.TabIndex = 2;
            this.cmdBeamsetReference.Click += new EventHandler(this.cmdBeamsetReference_Click);
            this.cmdBeamsetSectorial.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cmdBeamsetSectorial.BackColor = Color.Transparent;
            this.cmdBeamsetSectorial.Caption = "$1151 Sectorial Beamset";
            this.cmdBeamsetSectorial.Description = "$1152 Sectorial Beamsets allow a number of focal laws to be drawn from a set of elements with a range of refracted angles.  ";
            this.cmdBeamsetSectorial.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cmdBeamsetSectorial.ForeColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.cmdBeamsetSectorial.HilightStyle = DescriptionButton.DescriptionButtonHilightStyle.Bidirectional;
            this.cmdBeamsetSectorial.Image = Properties.Resources.BSSectorial;
            this.cmdBeamsetSectorial.Location = new Point(1, 0x51);
            this.cmdBeamsetSectorial.Margin = new Padding(1);
            this.cmdBeamsetSectorial.MinimumSize = new Size(0x18, 0x16);
            this.cmdBeamsetSectorial.Name = "cmdBeamsetSectorial";
            this.cmdBeamsetSectorial.Size = new Size(380, 80);
            this.cmdBeamsetSectorial.TabIndex = 1;
            this.cmdBeamsetSectorial.Click += new EventHandler(this.cmdBeamsetSectorial_Click);
            this.cmdBeamsetLinear.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cmdBeamsetLinear.BackColor = Color.Transparent;
            this.cmdBeamsetLinear.Caption = "$1147 Linear Beamset";
            this.cmdBeamsetLinear.Description = "$1148 Linear Beamsets allow a number of focal laws to be drawn from different elements with a common refracted angle. ";
            this.cmdBeamsetLinear.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cmdBeamsetLinear.ForeColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.cmdBeamsetLinear.HilightStyle = DescriptionButton.DescriptionButtonHilightStyle.Bidirectional;
            this.cmdBeamsetLinear.Image = Properties.Resources.BSLinear;
            this.cmdBeamsetLinear.Location = new Point(1, 1);
            this.cmdBeamsetLinear.Margin = new Padding(1);
            this.cmdBeamsetLinear.MinimumSize = new Size(0x18, 0x16);
            this.cmdBeamsetLinear.Name = "cmdBeamsetLinear";
            this.cmdBeamsetLinear.Size = new Size(380, 80);
            this.cmdBeamsetLinear.TabIndex = 0;
            this.cmdBeamsetLinear.Click += new EventHandler(this.cmdBeamsetLinear_Click);
            this.cmdBeamsetSpread.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cmdBeamsetSpread.BackColor = Color.Transparent;
            this.cmdBeamsetSpread.Caption = "Linear Spread Beamset";
            this.cmdBeamsetSpread.Description = "Linear Spread  Beamsets allow a number of focal laws to be drawn from different elements with a range pf refracted angles.";
            this.cmdBeamsetSpread.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cmdBeamsetSpread.ForeColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.cmdBeamsetSpread.HilightStyle = DescriptionButton.DescriptionButtonHilightStyle.Bidirectional;
            this.cmdBeamsetSpread.Image = Properties.Resources.BSSpread;
            this.cmdBeamsetSpread.Location = new Point(1, 0xa1);
            this.cmdBeamsetSpread.Margin = new Padding(1);
            this.cmdBeamsetSpread.MinimumSize = new Size(0x18, 0x16);
            this.cmdBeamsetSpread.Name = "cmdBeamsetSpread";
            this.cmdBeamsetSpread.Size = new Size(380, 80);
            this.cmdBeamsetSpread.TabIndex = 3;
            this.cmdBeamsetSpread.Click += new EventHandler(this.cmdBeamsetSpread_Click);
            base.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.BorderStyle = BorderStyle.FixedSingle;
            base.Controls.Add(this.cmdBeamsetSpread);
            base.Controls.Add(this.cmdBeamsetReference);
            base.Controls.Add(this.cmdBeamsetSectorial);
            base.Controls.Add(this.cmdBeamsetLinear);
            base.Name = "BeamsetPicker";
            base.Size = new Size(0x17f, 0x142);
            base.Load += new EventHandler(this.BeamsetPicker_Load);
            base.ResumeLayout(false);
        }
    }
}
