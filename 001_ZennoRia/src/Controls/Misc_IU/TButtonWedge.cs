/*
 * A toolbar button with a drop-down menu of Open, Save and Import entries; clicking an entry
 * raises the matching public event, with the button as sender. The constructor builds the menu
 * through InitializeComponent, then asks Program.srvLocal to localize the components container
 * that owns the menu. Each event keeps its subscribers in a private delegate field. Its add and
 * remove accessors update that field with compare-and-swap loops, so concurrent subscribe and
 * unsubscribe calls do not overwrite each other.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ICC.Plastic;

namespace ZennoRia.Controls.Misc_IU
{
    public class TButtonWedge : ToolButton
    {

        /// <summary>
        /// Owns the context menu; it is the container handed to localization and the one disposed
        /// in Dispose.
        /// </summary>
        private IContainer components;
        private ContextMenuStrip Menu;
        private ToolStripMenuItem cmdOpen;
        private ToolStripMenuItem cmdSave;
        private ToolStripMenuItem cmdImport;

        public TButtonWedge()
        {
            // Must run before localization so that components exists and already holds the menu.
            this.InitializeComponent();
            // Any exception from localization is swallowed, so the button is still created and
            // keeps its designer texts.
            try
            {
                Program.srvLocal.LocalizeComponents(this.components);
            }
            catch
            {
            }
        }


        private EventHandler __OpenWedge;

        public event EventHandler OpenWedge
        {
            // Reads the current list, builds a new one with value added, and stores it only if the
            // field still holds the list that was read. If another thread swapped the field in
            // between, CompareExchange returns that newer list, which differs from handler2, so
            // the loop retries with it.
            add
            {
                EventHandler handler2;
                EventHandler oWedge = this.__OpenWedge;
                do
                {
                    handler2 = oWedge;
                    EventHandler handler3 = (EventHandler)Delegate.Combine(handler2, value);
                    oWedge = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.__OpenWedge, handler3, handler2);
                }
                while (oWedge != handler2);
            }
            // Same retry loop as add. Delegate.Remove returns the list unchanged when value is not
            // in it, and returns null when the last handler is removed, which makes the click
            // handler skip raising the event.
            remove
            {
                EventHandler handler2;
                EventHandler oWedge = this.__OpenWedge;
                do
                {
                    handler2 = oWedge;
                    EventHandler handler3 = (EventHandler)Delegate.Remove(handler2, value);
                    oWedge = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.__OpenWedge, handler3, handler2);
                }
                while (oWedge != handler2);
            }
        }

        private EventHandler __SaveWedge;

        /// <summary>
        /// Uses the same lock-free add and remove pattern as OpenWedge, on the SaveWedge field.
        /// </summary>
        public event EventHandler SaveWedge
        {
            add
            {
                EventHandler handler2;
                EventHandler sWedge = this.__SaveWedge;
                do
                {
                    handler2 = sWedge;
                    EventHandler handler3 = (EventHandler)Delegate.Combine(handler2, value);
                    sWedge = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.__SaveWedge, handler3, handler2);
                }
                while (sWedge != handler2);
            }
            remove
            {
                EventHandler handler2;
                EventHandler sWedge = this.__SaveWedge;
                do
                {
                    handler2 = sWedge;
                    EventHandler handler3 = (EventHandler)Delegate.Remove(handler2, value);
                    sWedge = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.__SaveWedge, handler3, handler2);
                }
                while (sWedge != handler2);
            }
        }

        private EventHandler __ImportWedge;


        /// <summary>
        /// Uses the same lock-free add and remove pattern as OpenWedge, on the ImportWedge field.
        /// </summary>
        public event EventHandler ImportWedge
        {
            add
            {
                EventHandler handler2;
                EventHandler iWedge = this.__ImportWedge;
                do
                {
                    handler2 = iWedge;
                    EventHandler handler3 = (EventHandler)Delegate.Combine(handler2, value);
                    iWedge = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.__ImportWedge, handler3, handler2);
                }
                while (iWedge != handler2);
            }
            remove
            {
                EventHandler handler2;
                EventHandler iWedge = this.__ImportWedge;
                do
                {
                    handler2 = iWedge;
                    EventHandler handler3 = (EventHandler)Delegate.Remove(handler2, value);
                    iWedge = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.__ImportWedge, handler3, handler2);
                }
                while (iWedge != handler2);
            }
        }

        /// <summary>
        /// Wired to cmdOpen's Click. Raises OpenWedge with this button as sender and null as the
        /// event args, and does nothing when there are no subscribers.
        /// </summary>
        private void cmdOpen_Click(object sender, EventArgs e)
        {
            if (this.__OpenWedge != null)
            {
                this.__OpenWedge(this, null);
            }
        }

        /// <summary>
        /// Wired to cmdImport's Click; it raises ImportWedge the same way.
        /// </summary>
        private void cmdImport_Click(object sender, EventArgs e)
        {
            if (this.__ImportWedge != null)
            {
                this.__ImportWedge(this, null);
            }
        }

        /// <summary>
        /// Wired to cmdSave's Click; it raises SaveWedge the same way.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            if (this.__SaveWedge != null)
            {
                this.__SaveWedge(this, null);
            }
        }

        private void Menu_Opening(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// Disposing the container also disposes the context menu it owns, before the base control
        /// is released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Menu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmdOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdSave = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdImport = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu.SuspendLayout();
            this.SuspendLayout();
            // 
            // Menu
            // 
            this.Menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.cmdOpen, this.cmdSave, this.cmdImport});
            this.Menu.Name = "contextMenuStrip1";
            this.Menu.Size = new System.Drawing.Size(156, 70);
            this.Menu.Text = "Wedge";
            this.Menu.Opening += new System.ComponentModel.CancelEventHandler(this.Menu_Opening);
            // 
            // cmdOpen
            // 
            this.cmdOpen.Image = global::ZennoRia.Properties.Resources.FileOpen;
            this.cmdOpen.Name = "cmdOpen";
            this.cmdOpen.Size = new System.Drawing.Size(155, 22);
            this.cmdOpen.Text = "$1276 Open ...";
            this.cmdOpen.Click += new System.EventHandler(this.cmdOpen_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.Image = global::ZennoRia.Properties.Resources.FileSave;
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(155, 22);
            this.cmdSave.Text = "$1277 Save ...";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // cmdImport
            // 
            this.cmdImport.Image = global::ZennoRia.Properties.Resources.ImportWedge;
            this.cmdImport.Name = "cmdImport";
            this.cmdImport.Size = new System.Drawing.Size(155, 22);
            this.cmdImport.Text = "$1278 Import ...";
            this.cmdImport.Click += new System.EventHandler(this.cmdImport_Click);
            // 
            // TButtonWedge
            // 
            this.AutoSize = true;
            this.ButtonStyle = ICC.Plastic.ToolButton.ToolButtonStyle.Default;
            this.DropDownMenu = this.Menu;
            this.Image = global::ZennoRia.Properties.Resources.Wedge;
            this.MinimumSize = new System.Drawing.Size(71, 22);
            this.Name = "TButtonWedge";
            this.ShowArrow = true;
            this.Size = new System.Drawing.Size(71, 22);
            this.Text = "Wedge";
            this.Menu.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
