/*
 * A strip docked at the bottom of its parent that lets the user choose how beams are drawn and in
 * which colors, with all of that state held in the ColorParameters child control. Each menu pick
 * sets that control's style, refreshes the drop-down button's text and image through
 * UpdateStyleButton, then raises Changed, which also records an undo snapshot. The Copy methods
 * move settings between the control and a beamset or probe; the copies into the control refresh
 * the button but do not call RaiseChanged themselves.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ICC.Plastic;
using ZennoRia.PA;

namespace ZennoRia
{
    [DefaultEvent("Changed")]
    public partial class BeamStyle : ICC.Plastic.Dock
    {
        //------------------------------------------------------------
        //---- Constructor
        //------------------------------------------------------------
        public BeamStyle()
        {
            InitializeComponent();
            // Dock is set here rather than in the designer code, fixing the strip to the bottom of
            // its parent.
            this.Dock = DockStyle.Bottom;

            // If localization throws, the remaining call is skipped and the designer's "$nnnn"
            // texts stay as they are.
            try
            {
                Program.srvLocal.LocalizeComponents(components);
                Program.srvLocal.LocalizeControls(this);
            }
            catch
            {

            }

        }

        //------------------------------------------------------------
        //---- Public Properties
        //------------------------------------------------------------
        public BeamRenderStyle RenderStyle
        {
            get
            {
                return ColorParameters.BeamStyle;
            }
            // Setting the style refreshes the button but does not raise Changed, so a change made
            // from code takes no undo snapshot.
            set
            {
                ColorParameters.BeamStyle = value;
                UpdateStyleButton();
            }
        }

        /// <summary>
        /// Only style, start and end line colors, fill color and buffer level are copied; text
        /// color is not.
        /// </summary>
        public void CopyParametersToBeamset(PABeamset BeamsetPA)
        {
            BeamsetPA.RenderStyle = ColorParameters.BeamStyle;
            BeamsetPA.BeamColorStart = ColorParameters.LineColor;
            BeamsetPA.BeamColorEnd = ColorParameters.LineToColor;
            BeamsetPA.FillColor = ColorParameters.FillColor;
            BeamsetPA.BufferLevel = ColorParameters.BufferLevel;
        }

        public void CopyBeamsetToParameters(PABeamset BeamsetPA)
        {
            ColorParameters.BeamStyle = BeamsetPA.RenderStyle;
            ColorParameters.LineColor = BeamsetPA.BeamColorStart;
            ColorParameters.LineToColor = BeamsetPA.BeamColorEnd;
            ColorParameters.FillColor = BeamsetPA.FillColor;
            ColorParameters.BufferLevel = BeamsetPA.BufferLevel;
            UpdateStyleButton();
        }

        /// <summary>
        /// A probe carries only style, line color and fill color, so LineToColor and BufferLevel
        /// are left untouched in both directions.
        /// </summary>
        public void CopyParametersToProbe(UTObjects.Traditional.UTProbe Probe)
        {
            Probe.BeamStyle = ColorParameters.BeamStyle;
            Probe.BeamLineColor = ColorParameters.LineColor;
            Probe.BeamFillColor = ColorParameters.FillColor;
        }

        public void CopyProbeToParameters(UTObjects.Traditional.UTProbe Probe)
        {
            ColorParameters.BeamStyle = Probe.BeamStyle;
            ColorParameters.LineColor = Probe.BeamLineColor;
            ColorParameters.FillColor = Probe.BeamFillColor;
            UpdateStyleButton();
        }

        #region Private Methods

        //-------------------------------------------
        // Style Menu
        //-------------------------------------------
        private void cmdStyle_Click(object sender, EventArgs e)
        {
            // The menu opens at the button's lower-left corner, converted from the parent's client
            // coordinates to the screen coordinates that Show(Point) expects.
            Point NewPoint = cmdStyle.Parent.PointToScreen(new Point(cmdStyle.Left, cmdStyle.Bottom));
            menuBeamStyle.Show(NewPoint);
        }

        /// <summary>
        /// Each menu handler keeps the same order: set the style, refresh the button so its label
        /// matches, then raise Changed so listeners and the undo snapshot see the new style.
        /// </summary>
        private void cmdBeamSolid_Click(object sender, EventArgs e)
        {
            ColorParameters.BeamStyle = BeamRenderStyle.SolidBeam;
            UpdateStyleButton();
            RaiseChanged();
        }

        private void cmdBeamGradient_Click(object sender, EventArgs e)
        {
            ColorParameters.BeamStyle = BeamRenderStyle.GradientBeam;
            UpdateStyleButton();
            RaiseChanged();
        }

        private void cmdBeamCoverage_Click(object sender, EventArgs e)
        {
            ColorParameters.BeamStyle = BeamRenderStyle.Coverage;
            UpdateStyleButton();
            RaiseChanged();
        }

        /// <summary>
        /// Color edits made inside the child control are passed on as this control's own Changed
        /// event.
        /// </summary>
        private void ColorParameters_Changed(object sender, EventArgs e)
        {
            RaiseChanged();
        }        
        #endregion

        #region Events

        private EventHandler aoChanged;
        /// <summary>
        /// Add and remove swap the delegate with CompareExchange in a loop, retrying whenever
        /// another thread replaced the field between the read and the swap, so no subscription is
        /// lost.
        /// </summary>
        public event EventHandler Changed
        {
            add
            {
                EventHandler handler1 = this.aoChanged;
                EventHandler handler2;
                do
                {
                    handler2 = handler1;
                    EventHandler handler3 = (EventHandler)Delegate.Combine(handler2, value);
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.aoChanged, handler3, handler2);
                }
                while (handler1 != handler2);
            }
            remove
            {
                EventHandler handler1 = this.aoChanged;
                EventHandler handler2;
                do
                {
                    handler2 = handler1;
                    EventHandler handler3 = (EventHandler)Delegate.Remove(handler2, value);
                    handler1 = System.Threading.Interlocked.CompareExchange(ref this.aoChanged, handler3, handler2);
                }
                while (handler1 != handler2);
            }
        }

        private void RaiseChanged()
        {
            // Handlers receive null instead of EventArgs.Empty.
            if (aoChanged != null)
                this.aoChanged(this, null);

            // The undo snapshot is taken even when no handler is attached.
            Program.UndoSnapshot("Beam Style Change");
        }

        /// <summary>
        /// The text is looked up by the same key as the matching menu item; if the lookup throws,
        /// the old text stays but the image still changes. ColorList shows the gradient image, not
        /// the image used by its own menu item, and any other style value leaves the button as it
        /// was.
        /// </summary>
        private void UpdateStyleButton()
        {
            switch (ColorParameters.BeamStyle)
            {
                case BeamRenderStyle.SolidBeam:
                    try { cmdStyle.Text = Program.srvLocal.GetLocalizedString("$1126 Solid Beams"); }
                    catch { }
                    cmdStyle.Image = ZennoRia.Properties.Resources.beamRenderSolid;
                    break;
                case BeamRenderStyle.GradientBeam:
                    try { cmdStyle.Text = Program.srvLocal.GetLocalizedString("$1127 Gradient Beams"); }
                    catch { }
                    cmdStyle.Image = ZennoRia.Properties.Resources.beamRenderGradient;
                    break;
                case BeamRenderStyle.Coverage:
                    try { cmdStyle.Text = Program.srvLocal.GetLocalizedString("$1128 Coverage"); }
                    catch { }
                    cmdStyle.Image = ZennoRia.Properties.Resources.beamRenderCoverage;
                    break;
                case BeamRenderStyle.ColorList:
                    try { cmdStyle.Text = Program.srvLocal.GetLocalizedString("$1174 Color List"); }
                    catch { }
                    cmdStyle.Image = ZennoRia.Properties.Resources.beamRenderGradient;
                    break;
            }                    
        }

        #endregion

        private void cmdBeamColorList_Click(object sender, EventArgs e)
        {
            ColorParameters.BeamStyle = BeamRenderStyle.ColorList;
            UpdateStyleButton();
            RaiseChanged();
        }


    }
}
