using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ICC.Plastic;
using ZennoRia.Controls.DropDown.Focus;
using ZennoRia.Controls.Misc_IU;

namespace ZennoRia.PA
{
	/// <summary>
	/// Top bar of the beamset forms: half skips, wave mode, focus and the near-field, spread, gate
	/// and visible toggles, 214 px in all. A form adds its own buttons to the right of these.
	/// Changed is raised only for a choice made on the bar, not when a beamset is copied in.
	/// </summary>
	[DefaultEvent("Changed")]
	public class BeamToolbar : ICC.Plastic.Dock
	{
		private TButtonBeamSkips cmdHalfSkips = new TButtonBeamSkips();
		private ZennoRia.Controls.Misc_IU.VelocityMode velocityMode = new ZennoRia.Controls.Misc_IU.VelocityMode();
		private FocusPicker focusPicker = new FocusPicker();
		private ToolButton cmdNearField, cmdBeamSpread, cmdGate, cmdVisible;
		private ICC.Popups.SuperTooltip toolTips = new ICC.Popups.SuperTooltip();

		public event EventHandler Changed;

		public BeamToolbar()
		{
			this.Dock = DockStyle.Top;
			this.Size = new Size(400, 28);
			cmdHalfSkips.Location = new Point(2, 3);
			cmdHalfSkips.Changed += new EventHandler(RaiseChanged);
			velocityMode.Location = new Point(44, 3);
			velocityMode.Changed += new EventHandler(RaiseChanged);
			focusPicker.Location = new Point(92, 3);
			focusPicker.Changed += new EventHandler(RaiseChanged);
			this.Controls.AddRange(new Control[] { cmdHalfSkips, velocityMode, focusPicker });
			toolTips.SetToolTip(cmdHalfSkips, "Half skips drawn for each beam");
			toolTips.SetToolTip(focusPicker, "Focus");

			cmdNearField = AddToggle(134, Properties.Resources.NearField, "", "Display the near field");
			cmdBeamSpread = AddToggle(154, Properties.Resources.BeamSpread, "", "Display the beam spread");
			cmdGate = AddToggle(174, null, "G", "Display the gate");
			cmdVisible = AddToggle(194, Properties.Resources.BeamsetVisible, "", "Display the beamset on the drawing");
		}

		private ToolButton AddToggle(int Left, Bitmap Image, string Caption, string ToolTip)
		{
			ToolButton button = new ToolButton();
			button.BackColor = Color.Transparent;
			button.BackgroundStyle = ToolButton.ToolButtonBackground.None;
			button.ButtonStyle = Image == null ? ToolButton.ToolButtonStyle.TextOnly : ToolButton.ToolButtonStyle.ImageOnly;
			button.ButtonType = ToolButton.ToolButtonType.Toggle;
			button.Image = Image;
			button.Text = Caption;
			button.Location = new Point(Left, 3);
			button.Size = new Size(20, 22);
			button.Click += new EventHandler(RaiseChanged);
			toolTips.SetToolTip(button, ToolTip);
			this.Controls.Add(button);
			return button;
		}

		private void RaiseChanged(object sender, EventArgs e)
		{
			if (Changed != null)
				Changed(this, e);
		}

		public FocusTypes FocusType
		{
			get { return focusPicker.FocusType; }
			set { focusPicker.FocusType = value; }
		}

		/// <summary>Whether the focus picker is offered at all.</summary>
		public bool ShowFocus
		{
			get { return focusPicker.Visible; }
			set { focusPicker.Visible = value; }
		}

		public bool ShowNearField
		{
			get { return cmdNearField.Checked; }
			set { cmdNearField.Checked = value; }
		}

		public bool ShowBeamSpread
		{
			get { return cmdBeamSpread.Checked; }
			set { cmdBeamSpread.Checked = value; }
		}

		public void CopyParametersToBeamset(PABeamset Beamset)
		{
			Beamset.NumSkips = int.Parse(cmdHalfSkips.Text);
			Beamset.VelocityMode = velocityMode.Value;
			Beamset.FocusType = FocusType;
			Beamset.ShowNearField = cmdNearField.Checked;
			Beamset.ShowBeamSpread = cmdBeamSpread.Checked;
			Beamset.GateShow = cmdGate.Checked;
			Beamset.DisplayOnDrawing = cmdVisible.Checked;
		}

		public void CopyBeamsetToParameters(PABeamset Beamset)
		{
			cmdHalfSkips.Text = Beamset.NumSkips.ToString();
			velocityMode.Value = Beamset.VelocityMode;
			FocusType = Beamset.FocusType;
			cmdNearField.Checked = Beamset.ShowNearField;
			cmdBeamSpread.Checked = Beamset.ShowBeamSpread;
			cmdGate.Checked = Beamset.GateShow;
			cmdVisible.Checked = Beamset.DisplayOnDrawing;
		}

		/// <summary>
		/// A slider as the beamset forms use them; Max is only a start, UpdateParameterBound sets
		/// the element limits.
		/// </summary>
		public static ValueSpinSlider Slider(string Caption, UnitModes Mode, float Min, float Max)
		{
			ValueSpinSlider slider = new ValueSpinSlider();
			slider.BackColor = Color.FromArgb(239, 239, 239);
			slider.UnitMode = Mode;
			slider.Min = Min;
			slider.Max = Max;
			slider.OverrideMax = (Mode == UnitModes.Distance);
			slider.CaptionWidth = 100;
			slider.Text = Caption;
			slider.Size = new Size(380, 15);
			return slider;
		}

		/// <summary>
		/// Lays out a beamset form like frmBSReference: this bar on top, the sliders one under the
		/// other, the computed value, the element-usage preview and the beam style at the bottom.
		/// </summary>
		public void LayOutForm(Form Form, ValueSpinSlider[] Sliders, ValueLabel Result, ESGraphics3.RenderBox Preview, BeamStyle Style)
		{
			int top = 34;
			foreach (ValueSpinSlider slider in Sliders)
			{
				slider.Location = new Point(12, top);
				top += 21;
			}
			Result.Location = new Point(112, top);
			Result.Size = new Size(280, 15);
			Result.EditBox = false;
			Result.ShowButtons = false;
			Result.Min = -1000000000F;
			Result.Max = 10000000000000F;
			Result.BackColor = Color.FromArgb(239, 239, 239);
			Preview.Dock = DockStyle.Bottom;
			Preview.Size = new Size(400, 131);
			Preview.BackColor = Color.FromArgb(239, 239, 239);
			Preview.ShowToolbar = false;
			Preview.ShowRulers = false;
			Preview.ShowGrid = false;

			// Docked controls added first sit innermost, so the preview ends up above the style bar.
			Form.Controls.Add(Preview);
			Form.Controls.Add(Style);
			Form.Controls.AddRange(Sliders);
			Form.Controls.Add(Result);
			Form.Controls.Add(this);

			Form.AutoScaleMode = AutoScaleMode.None;
			Form.BackColor = Color.FromArgb(239, 239, 239);
			Form.Font = new Font("Tahoma", 8.25F);
			Form.ClientSize = new Size(400, top + 21 + Preview.Height + Style.Height);
			Form.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			Form.MaximizeBox = false;
			Form.MinimizeBox = false;
			Form.ShowInTaskbar = false;
			Form.StartPosition = FormStartPosition.Manual;
		}
	}
}
