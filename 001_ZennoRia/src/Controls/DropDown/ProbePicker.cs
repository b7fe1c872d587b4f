/*
 * Lets the user pick one of three probe kinds from a popup: a click creates a matching probe UI
 * box and raises AddProbe with that box as the sender. The handler then closes the hosting popup
 * and records an undo snapshot named for the probe kind. On load, the captions and descriptions
 * are localized. ProbePickerDropDown is a ToolStripDropDown subclass that adds nothing beyond its
 * empty constructor.
 */
namespace ZennoRia.Controls.DropDown {    
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using ZennoRia.PA;    
    using ZennoRia;


    public class ProbePicker : UserControl
    {
        /// <summary>
        /// Subscribers get the new probe box as the sender and null EventArgs, so they must read
        /// the probe from the sender argument.
        /// </summary>
        public event EventHandler AddProbe;

        public ProbePicker()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raises AddProbe before closing the popup so subscribers see the new box while the picker
        /// still exists, then snapshots for undo after the popup has closed.
        /// </summary>
        private void cmdPA_Click(object sender, EventArgs e)
        {
            PAProbeUIBox p = new PAProbeUIBox();
            if (AddProbe != null) 
            {
                // Raised only when there are subscribers; the popup is closed and the snapshot is
                // taken either way.
                AddProbe(p, null);                      
            }
            ((ToolStripDropDown)(Parent as ICC.Popups.Popup)).Close();

			Program.UndoSnapshot("Add PA Probe");
        }

        private void cmdTOFD_Click(object sender, EventArgs e)
        {
            TOFDProbeUIBox p = new TOFDProbeUIBox();
            if (AddProbe != null)
            {
                AddProbe(p, null);
            }
            ((ToolStripDropDown)(Parent as ICC.Popups.Popup)).Close();

			Program.UndoSnapshot("Add TOFD Probe");
        }

        private void cmdUT_Click(object sender, EventArgs e)
        {
            UTProbeUIBox p = new UTProbeUIBox();
            if (AddProbe != null)
            {
                AddProbe(p, null);
            }
            ((ToolStripDropDown)(Parent as ICC.Popups.Popup)).Close();

			Program.UndoSnapshot("Add UT Probe");
        }

        private void ProbePicker_Load(object sender, EventArgs e)
        {
            // Runs on Load rather than in the constructor, so the "$number" prefixed designer
            // strings are replaced after InitializeComponent has set them.
            Program.srvLocal.LocalizeControls(this);
                        
        }        

        #region Designer content
        #region Windows Form Designer generated code

        
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion
        #endregion
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProbePicker));
            this.cmdPA = new ICC.Plastic.DescriptionButton();
            this.cmdTOFD = new ICC.Plastic.DescriptionButton();
            this.cmdUT = new ICC.Plastic.DescriptionButton();
            this.SuspendLayout();
            // 
            // cmdPA
            // 
            this.cmdPA.BackColor = System.Drawing.Color.Transparent;
            this.cmdPA.Caption = "$1251 Phased Array";
            this.cmdPA.Description = "$1252 PA probe consists of many small elements, each of which can be pulsed separ"+
                "ately.";
            this.cmdPA.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdPA.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))),((int)(((byte)(64)))),((int)(((byte)(64)))));
            this.cmdPA.HilightStyle = ICC.Plastic.DescriptionButton.DescriptionButtonHilightStyle.ltr_color;
            this.cmdPA.Image = ((System.Drawing.Bitmap)(resources.GetObject("cmdPA.Image")));
            this.cmdPA.Location = new System.Drawing.Point(0, 0);
            this.cmdPA.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdPA.Name = "cmdPA";
            this.cmdPA.Size = new System.Drawing.Size(438, 86);
            this.cmdPA.TabIndex = 0;
            this.cmdPA.Click += new System.EventHandler(this.cmdPA_Click);
            // 
            // cmdTOFD
            // 
            this.cmdTOFD.BackColor = System.Drawing.Color.Transparent;
            this.cmdTOFD.Caption = "$1253 Time-of-flight Diffraction";
            this.cmdTOFD.Description = "$1254 This method relies on the diffraction of ultrasonic energies of internal st"+
                "ructures  in the part using a pair of probes.";
            this.cmdTOFD.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdTOFD.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))),((int)(((byte)(64)))),((int)(((byte)(64)))));
            this.cmdTOFD.HilightStyle = ICC.Plastic.DescriptionButton.DescriptionButtonHilightStyle.ltr_color;
            this.cmdTOFD.Image = ((System.Drawing.Bitmap)(resources.GetObject("cmdTOFD.Image")));
            this.cmdTOFD.Location = new System.Drawing.Point(0, 86);
            this.cmdTOFD.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdTOFD.Name = "cmdTOFD";
            this.cmdTOFD.Size = new System.Drawing.Size(438, 86);
            this.cmdTOFD.TabIndex = 1;
            this.cmdTOFD.Click += new System.EventHandler(this.cmdTOFD_Click);
            // 
            // cmdUT
            // 
            this.cmdUT.BackColor = System.Drawing.Color.Transparent;
            this.cmdUT.Caption = "$1255 Conventional UT";
            this.cmdUT.Description = "$1256 A conventional probe uses a single transducer in a pulse echo configuratio"+
                "n.";
            this.cmdUT.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdUT.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))),((int)(((byte)(64)))),((int)(((byte)(64)))));
            this.cmdUT.HilightStyle = ICC.Plastic.DescriptionButton.DescriptionButtonHilightStyle.ltr_color;
            this.cmdUT.Image = ((System.Drawing.Bitmap)(resources.GetObject("cmdUT.Image")));
            this.cmdUT.Location = new System.Drawing.Point(0, 172);
            this.cmdUT.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdUT.Name = "cmdUT";
            this.cmdUT.Size = new System.Drawing.Size(438, 86);
            this.cmdUT.TabIndex = 2;
            this.cmdUT.Click += new System.EventHandler(this.cmdUT_Click);
            // 
            // ProbePicker
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.cmdUT);
            this.Controls.Add(this.cmdTOFD);
            this.Controls.Add(this.cmdPA);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ProbePicker";
            this.Size = new System.Drawing.Size(437, 258);
            this.Load += new System.EventHandler(this.ProbePicker_Load);
            this.ResumeLayout(false);

        }

        #endregion

        #region Designer
        private System.ComponentModel.IContainer components;
        private ICC.Plastic.DescriptionButton cmdPA;
        private ICC.Plastic.DescriptionButton cmdTOFD;
        private ICC.Plastic.DescriptionButton cmdUT;
        #endregion

    }
    public class ProbePickerDropDown : ToolStripDropDown  
    {           
        #region Constructors (1) 

        /// <summary>
        /// Create a new instance of the probe picker drop down
        /// </summary>
        public ProbePickerDropDown() 
        {   
        }   
        #endregion 

    }

}
