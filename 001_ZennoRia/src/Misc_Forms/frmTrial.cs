/*
 * A fixed-size notice dialog with a bold title, a list of the features trial mode turns off, a
 * state label with no text of its own, and an OK button. The labels are public fields so the
 * caller can set their text before showing the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZennoRia.Misc_Forms
{
	/// <summary>
	/// Trial notice; Main fills the three labels to suit the trial state before ShowDialog.
	/// </summary>
	public class frmTrial : Form
	{
		public Label Title;
		public Label Description;
		public Label TrialState;
		private Button cmdOK;

		public frmTrial()
		{
			this.Title = new Label();
			this.Description = new Label();
			this.TrialState = new Label();
			this.cmdOK = new Button();
			this.SuspendLayout();

			this.Title.Font = new Font("Tahoma", 10F, FontStyle.Bold);
			this.Title.Location = new Point(12, 12);
			this.Title.Size = new Size(440, 24);
			this.Title.Text = "ZennoRia is running in Trial Mode.";

			this.Description.Location = new Point(12, 44);
			this.Description.Size = new Size(440, 48);
			this.Description.Text = "Probe properties, beamsets and report printing are disabled in trial mode." +
				"  Activate ZennoRia with a serial number to use every feature.";

			this.TrialState.Location = new Point(12, 100);
			this.TrialState.Size = new Size(440, 24);

			// Giving the button a DialogResult makes a click close the modal dialog with OK, and
			// AcceptButton does the same for Enter.
			this.cmdOK.DialogResult = DialogResult.OK;
			this.cmdOK.Location = new Point(377, 132);
			this.cmdOK.Size = new Size(75, 23);
			this.cmdOK.Text = "OK";

			this.AcceptButton = this.cmdOK;
			// The size leaves a 12-pixel margin right of the 440-wide labels (12 + 440 + 12 = 464)
			// and below the button (132 + 23 + 12 = 167).
			this.ClientSize = new Size(464, 167);
			this.Controls.AddRange(new Control[] { this.Title, this.Description, this.TrialState, this.cmdOK });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "ZennoRia Trial";
			this.ResumeLayout(false);
		}
	}
}
