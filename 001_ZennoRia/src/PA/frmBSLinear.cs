using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZennoRia.PA
{
	/// <summary>
	/// Parameters of a linear beamset: one aperture stepped along the array, every beam at the same
	/// refracted angle. Follows frmBSReference; the controls are laid out by BeamToolbar.
	/// </summary>
	public class frmBSLinear : System.Windows.Forms.Form, ZennoRia.IBeamForm
	{
		public PABeamsetLinear Beamset;

		public event System.EventHandler Update;
		public event System.EventHandler ColorChanged;

		private BeamToolbar beamToolbar = new BeamToolbar();
		private BeamStyle beamStyle = new BeamStyle();
		private ESGraphics3.RenderBox Preview = new ESGraphics3.RenderBox();
		private ValueLabel valAlphaAngle = new ValueLabel();
		private ValueSpinSlider valStartElement = BeamToolbar.Slider("Start Element", UnitModes.Quantity, 1, 255);
		private ValueSpinSlider valApertureElements = BeamToolbar.Slider("Aperture", UnitModes.Quantity, 1, 255);
		private ValueSpinSlider valNumBeams = BeamToolbar.Slider("Beams", UnitModes.Quantity, 1, 255);
		private ValueSpinSlider valElementStep = BeamToolbar.Slider("Element Step", UnitModes.Quantity, 1, 255);
		private ValueSpinSlider valRefractedAngle = BeamToolbar.Slider("$1079 Refracted Angle", UnitModes.Angle, 0, 89);
		private ValueSpinSlider valFocusLength = BeamToolbar.Slider("Focus Length", UnitModes.Distance, 0, 89);
		private ValueSpinSlider valGateStart = BeamToolbar.Slider("Gate Start", UnitModes.Distance, 0, 89);
		private ValueSpinSlider valGateLength = BeamToolbar.Slider("Gate Length", UnitModes.Distance, 0, 89);

		public frmBSLinear()
		{
			ValueSpinSlider[] sliders = { valStartElement, valApertureElements, valNumBeams, valElementStep, valRefractedAngle, valFocusLength, valGateStart, valGateLength };
			foreach (ValueSpinSlider slider in sliders)
				slider.Changed += new EventHandler(UpdateDrawing);
			// The element sliders must keep the beamset on the transducer.
			for (int i = 0; i < 4; i++)
				sliders[i].Validate += new CancelEventHandler(ValidateParameters);
			valAlphaAngle.Text = "$1081 Alpha Angle";
			valAlphaAngle.UnitMode = UnitModes.Angle;
			beamToolbar.LayOutForm(this, sliders, valAlphaAngle, Preview, beamStyle);
			beamToolbar.Changed += new EventHandler(beamToolbar_Changed);
			beamStyle.Changed += new EventHandler(beamStyle_Changed);
			this.Text = "Linear Beamset Configuration";
			this.Load += new EventHandler(frmBSLinear_Load);
			this.FormClosing += new FormClosingEventHandler(frmBSLinear_FormClosing);
		}

		/// <summary>
		/// Caps the element sliders at the probe's element count, so it must run after Beamset and
		/// its probe are assigned.
		/// </summary>
		public void UpdateParameterBound()
		{
			int total = Beamset.Probe.Transducer.TotalElements;
			valStartElement.Max = total;
			valApertureElements.Max = total;
			valNumBeams.Max = total;
			valElementStep.Max = total;
			UpdateDrawing(null, null);
		}

		public void UpdateBeamsetVisibility()
		{
			beamToolbar.CopyBeamsetToParameters(Beamset);
		}

		public void ReloadParametersFromObjects()
		{
			CopyBeamsetToSliders();
			UpdateDrawing(null, null);
		}

		private void UpdateElementPreview()
		{
			Preview.Layers.Clear();
			ESGraphics3.esgLayer LineLayer = new ESGraphics3.esgLayer();
			Beamset.RenderElementUsage(LineLayer);
			Preview.Layers.Add(LineLayer);
			Preview.Fit();
		}

		private void UpdateDrawing(object sender, System.EventArgs e)
		{
			try
			{
				CopySlidersToBeamset();
				valAlphaAngle.Value = Beamset.AlphaAngle;

				if (Update != null)
					Update(this, e);
				UpdateElementPreview();
			}
			catch { }
		}

		/// <summary>
		/// Validates against a throwaway beamset built from the same piece and probe, so rejected
		/// slider values never reach Beamset.
		/// </summary>
		private bool IsBeamsetValid()
		{
			PABeamsetLinear localBeamset = new PABeamsetLinear(Beamset.Piece, Beamset.Probe);
			CopySlidersToBeamset(localBeamset);
			return localBeamset.IsValid();
		}

		private void ValidateParameters(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = !IsBeamsetValid();
		}

		private void beamToolbar_Changed(object sender, System.EventArgs e)
		{
			valFocusLength.Enabled = !(beamToolbar.FocusType == ZennoRia.Controls.DropDown.Focus.FocusTypes.None);
			UpdateDrawing(sender, e);
		}

		private void beamStyle_Changed(object sender, System.EventArgs e)
		{
			CopySlidersToBeamset();
			if (ColorChanged != null)
				ColorChanged(this, null);
			UpdateDrawing(sender, e);
		}

		private void frmBSLinear_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			Program.UndoSnapshot("Edits to Beamset \"" + Beamset.Label + "\" Parameters");
			// A user close only hides the form so the same instance can be shown again.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Hide();
				Program.MainForm.Focus();
			}
		}

		private void frmBSLinear_Load(object sender, System.EventArgs e)
		{
			Program.srvLocal.LocalizeControls(this);
			UpdateParameterBound();
			beamToolbar_Changed(null, null);
		}

		public void CopySlidersToBeamset()
		{
			CopySlidersToBeamset(Beamset);
		}

		public void CopyBeamsetToSliders()
		{
			CopyBeamsetToSliders(Beamset);
		}

		/// <summary>
		/// Writes into the beamset passed in, which may be a temporary copy rather than this form's
		/// Beamset.
		/// </summary>
		public void CopySlidersToBeamset(PABeamsetLinear Beamset)
		{
			Beamset.StartElement = valStartElement.Value;
			Beamset.ApertureElements = (int)valApertureElements.Value;
			Beamset.NumBeams = (int)valNumBeams.Value;
			Beamset.ElementStep = (int)valElementStep.Value;
			Beamset.RefractedAngle = valRefractedAngle.Value;
			Beamset.FocusLength = valFocusLength.Value;
			Beamset.GateStart = valGateStart.Value;
			Beamset.GateLength = valGateLength.Value;
			beamToolbar.CopyParametersToBeamset(Beamset);
			beamStyle.CopyParametersToBeamset(Beamset);
		}

		public void CopyBeamsetToSliders(PABeamsetLinear Beamset)
		{
			valStartElement.Value = Beamset.StartElement;
			valApertureElements.Value = Beamset.ApertureElements;
			valNumBeams.Value = Beamset.NumBeams;
			valElementStep.Value = Beamset.ElementStep;
			valRefractedAngle.Value = Beamset.RefractedAngle;
			valFocusLength.Value = Beamset.FocusLength;
			valGateStart.Value = Beamset.GateStart;
			valGateLength.Value = Beamset.GateLength;
			beamToolbar.CopyBeamsetToParameters(Beamset);
			beamStyle.CopyBeamsetToParameters(Beamset);
		}
	}
}
