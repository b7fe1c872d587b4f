/*
 * An About dialog that shows the application version and license details. On load it localizes its
 * controls, shows the product version and starts a background worker, which reads the serial
 * number, machine ID and, if a key is present, the key ID into fields. The completion handler then
 * formats these fields into the read-only text box. The OK button hides the form rather than
 * closing it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZennoRia
{
    public class frmAbout :System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.TextBox txtSerial;
        private System.ComponentModel.BackgroundWorker workerGetInfo;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cmdOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.txtSerial = new System.Windows.Forms.TextBox();
            this.workerGetInfo = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            //
            // cmdOK
            //
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.Location = new System.Drawing.Point(305, 232);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 0;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(30)))), ((int)(((byte)(30)))));
            this.label1.Location = new System.Drawing.Point(12, 170);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(202, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "Copyright 2009, Northwind Instruments";
            //
            // lblVersion
            //
            this.lblVersion.AutoSize = true;
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVersion.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblVersion.Location = new System.Drawing.Point(12, 182);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(48, 16);
            this.lblVersion.TabIndex = 2;
            this.lblVersion.Text = "label2";
            //
            // txtSerial
            //
            this.txtSerial.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.txtSerial.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.txtSerial.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSerial.Location = new System.Drawing.Point(15, 201);
            this.txtSerial.Multiline = true;
            this.txtSerial.Name = "txtSerial";
            this.txtSerial.ReadOnly = true;
            this.txtSerial.Size = new System.Drawing.Size(263, 54);
            this.txtSerial.TabIndex = 3;
            this.txtSerial.Text = "txtSerial";
            //
            // workerGetInfo
            //
            this.workerGetInfo.DoWork += new System.ComponentModel.DoWorkEventHandler(this.workerGetInfo_DoWork);
            this.workerGetInfo.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.workerGetInfo_RunWorkerCompleted);
            //
            // frmAbout
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.BackgroundImage = global::ZennoRia.Properties.Resources.About;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(392, 265);
            this.ControlBox = false;
            this.Controls.Add(this.txtSerial);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.cmdOK);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmAbout";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "$1123 About ZennoRia";
            this.Load += new System.EventHandler(this.frmAbout_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// These fields are written on the worker thread and read only in the completion handler;
        /// an empty serial or key ID leaves that line out.
        /// </summary>
        private string strSerial = "";
        private string strMachineID = "";
        private string strHLID = "";

        public frmAbout()
        {
            InitializeComponent();
            // Placeholder text that stays until the worker completes.
            this.txtSerial.Text = "Fetching serial informaiton ...";

        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        private void frmAbout_Load(object sender, EventArgs e)
        {
            Program.srvLocal.LocalizeControls(this);
            this.lblVersion.Text = Application.ProductVersion;

            this.workerGetInfo.RunWorkerAsync();

        }

        private void workerGetInfo_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Clears the placeholder; the machine ID line is always written last, with no
                // trailing newline.
                this.txtSerial.Text = "";

                if (this.strSerial.Length > 0)
                {
                    this.txtSerial.AppendText("Serial: " + this.strSerial + "\r\n");
                }

                if (this.strHLID.Length > 0)
                {
                    this.txtSerial.AppendText("HASP ID: " + this.strHLID + "\r\n");
                }

                this.txtSerial.AppendText("Machine ID: " + this.strMachineID);
            }
            catch { }

        }

        /// <summary>
        /// This runs off the UI thread, so it only sets fields and leaves all control updates to
        /// the completion handler.
        /// </summary>
        private void workerGetInfo_DoWork(object sender, DoWorkEventArgs e)
        {
            ixreLor.SoftLicense sl = Program.GetLicenseManager();

            this.strSerial = sl.SerialNumber;
            this.strMachineID = sl.MachineUID;

            // A failing key ID lookup is ignored, leaving strHLID empty so that its line is
            // skipped.
            try
            {
                //Only get HASP info if there is a key.
                this.strHLID = HASP.HASPService.KeyID;
            }
            catch { }
        }

    }
}
