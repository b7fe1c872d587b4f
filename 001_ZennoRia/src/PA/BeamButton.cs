/*
 * A toolbar-style button that stands for one beamset: it paints its own background from a strip
 * bitmap chosen by enabled, hover and press state, then draws the beamset's start colour, an
 * optional glyph, a visibility icon and the beamset label. Assigning BeamsetPA builds the
 * properties form that matches the beamset's type and wires that form's Update and ColorChanged
 * events back here; Update is relayed through this control's own Update event. A click opens a
 * context menu whose commands show the form, toggle visibility, rename inline, or raise
 * DeleteBeamset and CloneBeamset for the owner to act on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZennoRia.Properties;

namespace ZennoRia.PA
{
    public partial class BeamButton : UserControl
    {
        /// <summary>
        /// Added after the glyph width when painting, so the caption starts this many pixels right
        /// of the image.
        /// </summary>
        private const int PAD_GLYPH_CAPTION = 3;	// spacing between image & caption

        /// <summary>
        /// Owned by this control; it is disposed and replaced on each BeamsetPA assignment and on
        /// delete, and stays null when the beamset matches none of the four handled types.
        /// </summary>
        private Form frmProperies;
        private PABeamset mBeamsetPA;
        private MouseButtons mMouseButtonPressed;
        /// <summary>
        /// Read by the paint handler, together with mblnMouseOver, to pick which background row to
        /// draw.
        /// </summary>
        private bool mblnMouseDown;
        private bool mblnMouseOver;
        private Bitmap mButtonGlyph;
        private string mstrCaption = "";

        public BeamButton()
        {
            this.InitializeComponent();

            Program.srvLocal.LocalizeComponents(this.components);	// localize the components

            // All drawing happens in BeamButton_Paint. ResizeRedraw repaints the whole control on
            // resize, so the stretched middle slice of the background always spans the current
            // width.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }


        #region Properties

        [Category("Appearance")]
        [Description("The image that will appear on the tool button.")]
		public Bitmap Image
		{
			get
			{
				return this.mButtonGlyph;
			}

			set
			{
				this.mButtonGlyph = value;
				this.Invalidate();
			}
		}


		/// <summary>
		/// A string used for the text caption of this tool button.
		/// </summary>
        [Category("Appearance")]
        [Description("The caption that will appear on the tool button.")]
		public string Caption
		{
			get
			{
				return this.mstrCaption;
			}

			set
			{
				this.mstrCaption = value;


                // The width comes from AutoSizeWidth, which measures the beamset label and the
                // glyph.
                if (this.AutoSize)
                    AutoSizeToolbutton();

				this.Invalidate();
			}
		}

        public PABeamset BeamsetPA
        {
            get
            {
                return mBeamsetPA;
            }

            set
            {
                // The old form is disposed before a new one is built, so only one form is ever
                // wired to this button's handlers.
                mBeamsetPA = value;

                // (Re-)Create the properties form for the beamset
                if (frmProperies != null)
                {
                    frmProperies.Dispose();
                    frmProperies = null;
                }

                // Each branch creates the form class that matches the beamset type and hands it
                // the typed beamset. CopyBeamsetToSliders runs only after Beamset is assigned, so
                // the sliders show the new beamset's values.
                if (mBeamsetPA is PABeamsetLinear)
                {
                    frmBSLinear linear = new frmBSLinear();
                    linear.Beamset = mBeamsetPA as PABeamsetLinear;
                    linear.Update += new EventHandler(ParameterUpdate);
                    linear.ColorChanged += new EventHandler(BeamColorChanged);
                    linear.CopyBeamsetToSliders();	// update form contents
                    frmProperies = linear;
                }

                if (mBeamsetPA is PABeamsetSectorial)
                {
                    frmBSSectorial sectorial = new frmBSSectorial();
                    sectorial.Beamset = mBeamsetPA as PABeamsetSectorial;
                    sectorial.Update += new EventHandler(ParameterUpdate);
                    sectorial.ColorChanged += new EventHandler(BeamColorChanged);
                    sectorial.CopyBeamsetToSliders();	// update form contents
                    frmProperies = sectorial;
                }

                if (mBeamsetPA is PABeamsetSpread)
                {
                    frmBSSpread spread = new frmBSSpread();
                    spread.Beamset = mBeamsetPA as PABeamsetSpread;
                    spread.Update += new EventHandler(ParameterUpdate);
                    spread.ColorChanged += new EventHandler(BeamColorChanged);
                    spread.CopyBeamsetToSliders();	// update form contents
                    frmProperies = spread;
                }


                if (mBeamsetPA is PABeamsetReference)
                {
                    frmBSReference reference = new frmBSReference();
                    reference.Beamset = mBeamsetPA as PABeamsetReference;
                    reference.Update += new EventHandler(ParameterUpdate);
                    reference.ColorChanged += new EventHandler(BeamColorChanged);
                    reference.CopyBeamsetToSliders();	// update form contents
                    frmProperies = reference;
                }

            }
        }

        #endregion

        #region Events
        private void BeamButton_MouseEnter(object sender, EventArgs e)
        {
            this.mblnMouseOver = true;
            this.Invalidate();
        }

        private void BeamButton_MouseLeave(object sender, EventArgs e)
        {
            this.mblnMouseOver = false;
            this.Invalidate();
        }

        private void BeamButton_MouseDown(object sender, MouseEventArgs e)
        {
            this.mMouseButtonPressed = e.Button;
            this.mblnMouseDown = true;
            this.Invalidate();
        }

        private void BeamButton_MouseUp(object sender, MouseEventArgs e)
        {
            this.mblnMouseDown = false;
            this.Invalidate();
        }



		private void BeamButton_AutoSizeChanged(object sender, EventArgs e)
		{
			this.AutoSizeToolbutton();
		}

		private void BeamColorChanged(object sender, EventArgs e)
		{
			this.Invalidate();
		}


		// launch context menu
		private void BeamButton_Click(object sender, EventArgs e)
		{
            // determine where to put the context menu
			Point pt = this.Parent.PointToScreen( new Point(this.Left, this.Bottom) );
			// Left and Bottom are in the parent's client coordinates, so the parent converts them,
			// anchoring the menu at the button's bottom-left corner on screen.
			this.contextMenu.Show(pt);
		}
        #region Properties Form

        // if properties form open, hide it
        public void HidePropertiesForm()
        {
            if (frmProperies == null)
                return;

            if (frmProperies.Visible)
                frmProperies.Hide();
        }

        // shows the properties form for BeamsetPA
        public void ShowPropertiesForm()
        {
            // Without a properties form there is nothing to show.
            if (this.frmProperies == null) return;
            if (frmProperies.Visible)
            {
                // An already visible form is only brought forward and not moved, so a position the
                // user chose is kept.
                frmProperies.BringToFront();
            }
            else 
            {
                // pop above the beamset button
                this.frmProperies.Location = this.Parent.PointToScreen(new System.Drawing.Point(this.Left, this.Bottom));
				// show the properties form
				this.frmProperies.Show(Program.MainForm);
            }
        }

        // a parameter was updated; redisplay
        private void ParameterUpdate(object sender, EventArgs e)
        {
            // The form's own sender is passed on unchanged, so listeners receive the form, not
            // this button, as sender.
            if (this.Update != null)
                this.Update(sender, e);
        }


		private void cmdDeleteBeamset_Click(object sender, EventArgs e)
		{

            if (this.frmProperies != null)
            {
                // The form is disposed before listeners hear of the deletion. DeleteBeamset is
                // raised with this button as sender and null event args.
                frmProperies.Dispose();
                frmProperies = null;
            }

			// inform listenters the Beamset has been deleted
            if (this.DeleteBeamset != null)
                this.DeleteBeamset(this, null);
		}


        // show Beamset properties
        private void cmdBeamsetProperties_Click(object sender, EventArgs e)
        {
            ShowPropertiesForm();
        }

        #endregion

        #region Draw
        /// <summary>
        /// Multiplied by 20 to give the row's top in BeamButtonBG: Normal 0, Hilight 20, Pressed
        /// 40, Disabled 80.
        /// </summary>
        private enum ImageStateEnum
        {
            Normal = 0,
            Hilight = 1,
            Pressed = 2,
            Disabled = 4
        }

        private void BeamButton_Paint(object sender, PaintEventArgs e)
        {
            ImageStateEnum imagestate = ImageStateEnum.Normal;

            // Disabled takes priority. Pressed is shown only while the pointer is also over the
            // control, so pressing and then dragging off shows Normal.
            if (!this.Enabled)
                imagestate = ImageStateEnum.Disabled;
            else if (this.mblnMouseOver)
            {
                if (this.mblnMouseDown)
                    imagestate = ImageStateEnum.Pressed;
                else
                    imagestate = ImageStateEnum.Hilight;
            }


            // For example, Pressed gives 2 * 20 = 40, so every source rectangle below starts at y
            // = 40 and takes a 20-pixel-tall row, which is drawn stretched to 22 pixels.
            int istate = (int)imagestate * 20;
            // The caption's x position. With a 16-pixel glyph it becomes 11 + 16 + 3 = 30.
            int padding = 11;

            Graphics g = e.Graphics;
            Bitmap bmp = ZennoRia.Properties.Resources.BeamButtonBG;

            // mimic toolbutton
            g.DrawImage(bmp, new Rectangle(0, 0, 5, 22), new Rectangle(0, istate, 5, 20), GraphicsUnit.Pixel);
            // The right cap takes 2 pixels from x = 4 of the strip. The next call stretches the
            // 1-pixel column at x = 2 across the width between the caps.
            g.DrawImage(bmp, new Rectangle(this.Width - 2, 0, 2, 22), new Rectangle(4, istate, 2, 20), GraphicsUnit.Pixel);
            g.DrawImage(bmp, new Rectangle(2, 0, this.Width - 4, 22), new Rectangle(2, istate, 1, 20), GraphicsUnit.Pixel);

            // beam color
            if (mBeamsetPA != null)
                g.FillRectangle(new SolidBrush(mBeamsetPA.BeamColorStart), new Rectangle(4, 4, 5, 14));
            // DrawRectangle covers width + 1 and height + 1 pixels, so this 4 x 13 outline frames
            // the same area as the 5 x 14 colour fill.
            g.DrawRectangle(Pens.DarkGray, new Rectangle(4, 4, 4, 13));

            // draw glyph if one is assigned
            if (mButtonGlyph != null)
            {
                if (this.Enabled)
                {
                    g.DrawImage(mButtonGlyph, 11, 3);
                }
                else
                {
                    // A disabled button shows its glyph greyed out at the same position.
                    ControlPaint.DrawImageDisabled(g, mButtonGlyph, 11, 3, Color.Gray);
                }
                padding += mButtonGlyph.Width + PAD_GLYPH_CAPTION;
            }

            // indicate if Beamset is displayed or not
            if (this.BeamsetPA != null && this.BeamsetPA.DisplayOnDrawing)
            {
                // The visibility icon is drawn at the glyph's own position, on top of it, and does
                // not move the caption.
                bmp = ZennoRia.Properties.Resources.Visible;
                g.DrawImage(bmp, 11, 3);
            }
 

            // caption from the beamset label
            string label = "";
            if (this.mBeamsetPA != null)
            {
                label = this.mBeamsetPA.Label;
            }

            // draw caption
            if (this.Enabled)
            {
                // GenericTypographic omits the default extra padding around the text, so the
                // caption starts exactly at padding.
                g.DrawString(label, this.Font, System.Drawing.Brushes.Black, padding, 4, StringFormat.GenericTypographic);
            }
            else
            {
                g.DrawString(label, this.Font, System.Drawing.Brushes.Gray, padding, 4, StringFormat.GenericTypographic);
            }



            }

            #endregion

        #region Properties
        // reload parameters from Beamset model to form
        public void ReloadParametersFromObjects()
        {
            // Assumes a properties form exists, that is, BeamsetPA was set to one of the four
            // handled types.
            IBeamForm ibf = (IBeamForm)frmProperies;
            ibf.ReloadParametersFromObjects();
        }

        // order each slider to update its range
        public void UpdateParameterBounds()
        {
            IBeamForm ibf = (IBeamForm)frmProperies;
            ibf.UpdateParameterBound();
        }


        // return width to autosize button
        public int AutoSizeWidth
        {
            get
            {
                // The width is 8 pixels, plus the glyph width + 6, plus the measured label width
                // truncated + 2. For example, a 16-pixel glyph and a label measuring 40.3 give 8 +
                // 22 + 40 + 2 = 72.
                int minwidth = 8;
                // reserve space for beamset image
                if (mButtonGlyph != null)
                {
                    minwidth += mButtonGlyph.Width + 6;
                }

                string label = "";
                if (mBeamsetPA != null)
                {
                    label = mBeamsetPA.Label;
                }

                if (label.Length > 0)
                {
                    // CreateGraphics gives a graphics object for the control's own font metrics;
                    // the using block disposes it after measuring.
                    using (Graphics g = this.CreateGraphics())
                    {
                        minwidth += (int)g.MeasureString(label, this.Font).Width + 2;
                    }
                }

                return minwidth;
            }

        }
        public void AutoSizeToolbutton()
        {
            // The height is fixed at 23 whatever the content.
            this.Size = new Size(this.AutoSizeWidth, 23);
        }


        public string BeamCaption
        {
            // Reads the label directly, so BeamsetPA must be set before this is called.
            get { return mBeamsetPA.Label; }
        }

        #endregion

        #region Events
        /// <summary>
        /// Raised for parameter changes from the properties form, with the form as sender, and for
        /// visibility toggles, with this button as sender.
        /// </summary>
        public event EventHandler Update;
        public event EventHandler DeleteBeamset;
        public event EventHandler CloneBeamset;
        public event EventHandler CaptionChanged;
        #endregion	// Events

        private void cmdCloneBeamset_Click(object sender, EventArgs e)
        {
            if (CloneBeamset != null)
                CloneBeamset(this, null);
        }

        private void contextMenu_Opening(object sender, CancelEventArgs e)
        {
            // Syncs the check mark with the model each time the menu opens, because visibility can
            // change elsewhere.
            this.cmdBeamsetVisible.Checked = this.BeamsetPA.DisplayOnDrawing;
        }

        private void cmdBeamsetVisible_Click(object sender, EventArgs e)
        {
            // Toggles the flag, repaints so the visibility icon appears or disappears, tells the
            // properties form, then notifies listeners.
            this.BeamsetPA.DisplayOnDrawing = !BeamsetPA.DisplayOnDrawing;
            this.Invalidate();
            // inform properties form of the visibility change
            IBeamForm f = (IBeamForm)frmProperies;
            f.UpdateBeamsetVisibility();


            // inform listeners of change
            if (Update != null)
                Update(this, null);
        }

        private void cmdRename_Click(object sender, EventArgs e)
        {
            // Inline rename: the text box is stretched to the button's right edge and its text is
            // selected, so typing replaces the old label.
            this.txtEditLabel.Text = this.mBeamsetPA.Label;
            this.txtEditLabel.Width = this.Width - this.txtEditLabel.Left;
            this.txtEditLabel.Visible = true;
            this.txtEditLabel.SelectAll();
            this.txtEditLabel.Focus();
        }

        private void txtEditLabel_Leave(object sender, EventArgs e)
        {
            // Losing focus discards the edit; only Return writes the label.
            this.txtEditLabel.Visible = false;
        }

        private void txtEditLabel_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // accept property change
                this.mBeamsetPA.Label = this.txtEditLabel.Text;
                if (this.CaptionChanged != null)
                    this.CaptionChanged(this, null);
                this.txtEditLabel.Visible = false;
                this.Invalidate();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.txtEditLabel.Visible = false;
            }

        }

        // disable parameter changes in trial mode
        private void BeamButton_Load(object sender, EventArgs e)
        {
            // In trial mode the delete, properties and clone commands are disabled, while rename
            // and visibility stay available.
            if (Program.TrialMode)
            {
                cmdDeleteBeamset.Enabled = false;
                cmdBeamsetProperties.Enabled = false;
                cmdCloneBeamset.Enabled = false;
            }
        }

        #endregion
    }
}
