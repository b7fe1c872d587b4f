/*
 * Shows probe details as HTML in a popup window. LoadHTML sets the browser's content. A timer that
 * is running from construction closes the popup once the mouse is outside its bounds, and leaving
 * the form with the mouse only hides it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZennoRia
{
	public class frmProbeInfo : System.Windows.Forms.Form
	{
		private System.Windows.Forms.WebBrowser Browser;
		private System.Windows.Forms.Timer timerHide;
		private System.ComponentModel.IContainer components;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.Browser = new System.Windows.Forms.WebBrowser();
            this.timerHide = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // Browser
            // 
            this.Browser.Location = new System.Drawing.Point(0, 0);
            this.Browser.MinimumSize = new System.Drawing.Size(20, 20);
            this.Browser.Name = "Browser";
            this.Browser.Size = new System.Drawing.Size(166, 148);
            this.Browser.TabIndex = 0;
            // 
            // timerHide
            // 
            this.timerHide.Enabled = true;
            this.timerHide.Tick += new System.EventHandler(this.timerHide_Tick);
            // 
            // frmProbeInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(257, 258);
            this.ControlBox = false;
            this.Controls.Add(this.Browser);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmProbeInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.MouseLeave += new System.EventHandler(this.frmProbeInfo_MouseLeave);
            this.Leave += new System.EventHandler(this.frmProbeInfo_Leave);
            this.Load += new System.EventHandler(this.frmProbeInfo_Load);
            this.ResumeLayout(false);
		}
		#endregion
		#region MISC Interface
		public frmProbeInfo()
		{
			InitializeComponent();
		}
		#endregion

        /// <summary>
        /// This only hides the form, so it can be shown again; the timer below disposes it instead.
        /// </summary>
        private void frmProbeInfo_MouseLeave(object sender, EventArgs e)
        {
            Hide();
        }

        private void frmProbeInfo_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The designer gives the browser a fixed size; docking it here makes it fill the whole
        /// client area.
        /// </summary>
        private void frmProbeInfo_Load(object sender, EventArgs e)
        {
            Browser.Dock = DockStyle.Fill;
        }

        #region User Interface
        public void LoadHTML(string HTML)
        {
            Browser.DocumentText = HTML;
        }
        /// <summary>
        /// On every tick the cursor position is tested against the form's screen bounds. Once the
        /// cursor is outside, the form is hidden and disposed, so callers need a new instance to
        /// show it again.
        /// </summary>
        private void timerHide_Tick(object sender, EventArgs e)
        {
            Point p = Control.MousePosition;
            if ((p.X < Left) ||
                (p.X > Right) ||
                (p.Y < Top) ||
                (p.Y > Bottom))
            {
                Hide();
                Dispose();
            }
        }
        #endregion

    }
}
