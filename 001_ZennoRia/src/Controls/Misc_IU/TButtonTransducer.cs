/*
 * A drop-down tool button whose context menu offers Open, Save and Import. Clicking an item raises
 * the matching public event with this button as sender and null event args, so subscribers do the
 * actual work.
 */
using ICC.Plastic;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZennoRia.Controls.Misc_IU
{
	public class TButtonTransducer : ToolButton
	{
		private System.ComponentModel.IContainer components;

		private ContextMenuStrip Menu;

		private ToolStripMenuItem cmdOpen;

		private ToolStripMenuItem cmdSave;

		private ToolStripMenuItem cmdImport;

		public event EventHandler OpenTransducer;

		public event EventHandler SaveTransducer;

		public event EventHandler ImportTransducer;

		public TButtonTransducer()
		{
			this.InitializeComponent();
			// If localization throws, the error is swallowed and the button is still constructed.
			try
			{
				Program.srvLocal.LocalizeComponents(this.components);
			}
			catch
			{
			}
		}

		private void cmdSave_Click(object sender, EventArgs e)
		{
				// With no subscribers, the click does nothing.
				if (this.SaveTransducer != null)
				{
					this.SaveTransducer(this, null);
				}
		}
		private void cmdOpen_Click(object sender, EventArgs e)
		{
				if (this.OpenTransducer != null)
				{
					this.OpenTransducer(this, null);
				}
		}
		private void cmdImport_Click(object sender, EventArgs e)
		{
				if (this.ImportTransducer != null)
				{
					this.ImportTransducer(this, null);
				}
		}
		private void Menu_Opening(object sender, CancelEventArgs e)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// The menu is created inside the components container, so Dispose releases it along with
		/// that container. Assigning it to DropDownMenu attaches it to the button's arrow.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Menu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cmdOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.cmdSave = new System.Windows.Forms.ToolStripMenuItem();
			this.cmdImport = new System.Windows.Forms.ToolStripMenuItem();
			this.Menu.SuspendLayout();
			base.SuspendLayout();
			this.Menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
			{
				this.cmdOpen,
				this.cmdSave,
				this.cmdImport
			});
			this.Menu.Name = "contextMenuStrip1";
			this.Menu.Size = new System.Drawing.Size(156, 70);
			this.Menu.Text = "Wedge";
			this.Menu.Opening += new System.ComponentModel.CancelEventHandler(this.Menu_Opening);
			this.cmdOpen.Image = global::ZennoRia.Properties.Resources.FileOpen;
			this.cmdOpen.Name = "cmdOpen";
			this.cmdOpen.Size = new System.Drawing.Size(155, 22);
			this.cmdOpen.Text = "$1276 Open ...";
			this.cmdOpen.Click += new System.EventHandler(this.cmdOpen_Click);
			this.cmdSave.Image = global::ZennoRia.Properties.Resources.FileSave;
			this.cmdSave.Name = "cmdSave";
			this.cmdSave.Size = new System.Drawing.Size(155, 22);
			this.cmdSave.Text = "$1277 Save ...";
			this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
			this.cmdImport.Image = global::ZennoRia.Properties.Resources.ImportTransducer;
			this.cmdImport.Name = "cmdImport";
			this.cmdImport.Size = new System.Drawing.Size(155, 22);
			this.cmdImport.Text = "$1278 Import ...";
			this.cmdImport.Click += new System.EventHandler(this.cmdImport_Click);
			this.AutoSize = true;
			base.ButtonStyle = ToolButton.ToolButtonStyle.DropDownButton;
			base.DropDownMenu = this.Menu;
			base.Image = global::ZennoRia.Properties.Resources.Tranducer;
			this.MinimumSize = new System.Drawing.Size(92, 22);
			base.Name = "TButtonTransducer";
			base.ShowArrow = true;
			base.Size = new System.Drawing.Size(92, 22);
			this.Text = "Transducer";
			this.Menu.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
