/*
 * Shows and removes a borderless, centred start-up window with the product name. The window is
 * kept in a static field, which ShowSplash fills and HideSplash closes and clears.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZennoRia.Misc_Forms
{
	/// <summary>
	/// A plain start-up window shown while Main loads; HideSplash may run more than once.
	/// </summary>
	public static class SplashScreen
	{
		private static Form frmSplash = null;

		public static void ShowSplash()
		{
			frmSplash = new Form();
			frmSplash.FormBorderStyle = FormBorderStyle.None;
			frmSplash.StartPosition = FormStartPosition.CenterScreen;
			frmSplash.ShowInTaskbar = false;
			frmSplash.Size = new Size(360, 120);
			frmSplash.BackColor = Color.White;
			Label lblName = new Label();
			lblName.Dock = DockStyle.Fill;
			lblName.TextAlign = ContentAlignment.MiddleCenter;
			lblName.Font = new Font("Tahoma", 14F, FontStyle.Bold);
			lblName.Text = Application.ProductName + "\nStarting...";
			frmSplash.Controls.Add(lblName);
			frmSplash.Show();
			// DoEvents lets the new window paint before the caller goes on with its start-up work
			// on the same thread.
			Application.DoEvents();
		}

		public static void HideSplash()
		{
			if (frmSplash != null)
			{
				frmSplash.Close();
				frmSplash = null;
			}
		}
	}
}
