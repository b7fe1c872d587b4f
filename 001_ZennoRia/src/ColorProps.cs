/*
 * A strip of color pickers, a buffer-level slider and their icons that edits how a beam is drawn.
 * Setting BeamStyle runs SetMode, which chooses which pickers show and then re-runs
 * ColorProps_Load to localize text and repack the visible pairs left to right through
 * LayoutOptions. Changes from the pickers and the slider reach listeners through the single
 * Changed event via PropChanged. Line-color edits first pass through ColorLine_Changed, which
 * keeps the end color equal to the start color while the style is SolidBeam.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ICC.Style;
using ZennoRia.Properties;

namespace ZennoRia
{
	[DefaultEvent("Changed")]
	public partial class ColorProps : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Last style given to BeamStyle; ColorLine_Changed reads it to decide whether to mirror
        /// the line color.
        /// </summary>
        private BeamRenderStyle _Mode;
        #region Properties
        public BeamRenderStyle BeamStyle
        {
            get { return _Mode; }
            set { _Mode = value; SetMode(_Mode); }
        }
        public Color TextColor
        {
            get { return ColorText.Color; }
            set { ColorText.Color = value; }
        }
        public Color LineColor
        {
            get { return ColorLine.Color; }
            set { ColorLine.Color = value; }
        }
        public Color LineToColor
        {
            get { return ColorToLine.Color; }
            set { ColorToLine.Color = value; }
        }
        public Color FillColor
        {
            get { return ColorFill.Color; }
            set { ColorFill.Color = value; }
        }
        public int BufferLevel
        {
            // The slider holds a float in the 0 to 100 range set in the designer; the cast drops
            // any fraction, so 42.7 reads back as 42.
            get { return (int)LevelBuffer.Value; }
            set { LevelBuffer.Value = value; }
        }
        public bool ShowLineColor
        {
            get { return ColorLine.Visible; }
            // Each Show property hides or shows the picker together with its icon, while its
            // getter reads only the picker.
            set { ColorLine.Visible = value; imgLineColor.Visible = value; }
        }
        public bool ShowLineToColor
        {
            get { return ColorToLine.Visible; }
            set { ColorToLine.Visible = value; imgLineToColor.Visible = value; }
        }
        public bool ShowTextColor
        {
            get { return ColorText.Visible; }
            set { ColorText.Visible = value; imgTextColor.Visible = value; }
        }
        public bool ShowFillColor
        {
            get { return ColorFill.Visible; }
            set { ColorFill.Visible = value; imgFillColor.Visible = value; }
        }
        public bool ShowBufferLevel
        {
            get { return LevelBuffer.Visible; }
            set { LevelBuffer.Visible = value; imgBufferLevel.Visible = value; }
        }
        #endregion
        private void SetMode(BeamRenderStyle mode)
        {
            // There is no default case: a style outside these four leaves visibility as it was,
            // but layout below still reruns.
            switch (mode)
            {
                case BeamRenderStyle.SolidBeam:
                    ShowLineToColor = false;
                    ShowFillColor = false;
                    // A solid beam uses one color, so the hidden end color is set to match the
                    // start color.
                    ColorToLine.Color = ColorLine.Color;
                    break;
                case BeamRenderStyle.GradientBeam:
                    ShowLineToColor = true;
                    ShowFillColor = false;
                    break;
                case BeamRenderStyle.Coverage:
                    ShowLineToColor = false;
                    ShowFillColor = true;
                    break;
                case BeamRenderStyle.ColorList:
                    ShowLineToColor = false;
                    ShowFillColor = false;
                    break;
            }
            // Called directly with null arguments so the visible pairs are repacked to close gaps
            // left by hidden ones; localization also runs again.
            ColorProps_Load(null, null);
        }

        public event EventHandler Changed;

        private void PropChanged(object sender, EventArgs e)
        {
            // Re-raises with this control as the sender, so listeners see ColorProps rather than
            // the inner picker or slider.
            if (Changed != null)
                Changed(this, e);
        }
		public ColorProps()
		{
			InitializeComponent();
		}
        /// <summary>
        /// Places each visible icon 8 pixels past the previous pair's right edge and its picker
        /// just after the icon, in the order text, line, end line, fill, buffer. With designer
        /// sizes and only the two line pickers visible, the line icon lands at 0 (-8 + 8),
        /// ColorLine at 17 ending at 67, the end-color icon at 75 and ColorToLine at 86. Hidden
        /// pairs keep their old positions.
        /// </summary>
        private void LayoutOptions()
        {
            // Layout Controls
            int DividerCoord = -8;  // starting offset
            if (ColorText.Visible)
            {
                imgTextColor.Left = DividerCoord + 8;
                ColorText.Left = imgTextColor.Right + 1;
                DividerCoord = ColorText.Right;
            }

            if (ColorLine.Visible)
            {
                imgLineColor.Left = DividerCoord + 8;
                ColorLine.Left = imgLineColor.Right + 1;
                DividerCoord = ColorLine.Right;
            }
            if (ColorToLine.Visible)
            {
                imgLineToColor.Left = DividerCoord + 8;
                ColorToLine.Left = imgLineToColor.Right + 1;
                DividerCoord = ColorToLine.Right;
            }
            if (ColorFill.Visible)
            {
                imgFillColor.Left = DividerCoord + 8;
                // The fill picker sits 2 pixels after its icon, one more than the other pairs.
                ColorFill.Left = imgFillColor.Right + 2;
                DividerCoord = ColorFill.Right;
            }
            if (LevelBuffer.Visible)
            {
                imgBufferLevel.Left = DividerCoord + 8;
                LevelBuffer.Left = imgBufferLevel.Right + 1;
                DividerCoord = LevelBuffer.Right;
            }
        }
        private void ColorProps_Load(object sender, EventArgs e)
        {
            try
            {
                // Localization failures are swallowed so that the layout step below still runs.
                Program.srvLocal.LocalizeControls(this, toolTipProvider);
                Program.srvLocal.LocalizeComponents(components);
            }
            catch { }

            LayoutOptions();
        }

        private void ColorLine_Changed(object sender, EventArgs e)
        {
            // Only in SolidBeam mode is the end color kept in step; in GradientBeam the two colors
            // are edited separately.
            if (_Mode == BeamRenderStyle.SolidBeam)
                ColorToLine.Color = ColorLine.Color;
            this.PropChanged(sender, e);
        }
    }
}
