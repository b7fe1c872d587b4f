using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZennoRia.PA
{
	/// <summary>
	/// Parameters of a sectorial beamset: one aperture sweeping its beams from AngleMin to AngleMax.
	/// Follows frmBSReference; the controls are laid out by BeamToolbar.
	/// </summary>
	public class frmBSSectorial : System.Windows.Forms.Form, ZennoRia.IBeamForm
	{
		public PABeamsetSectorial Beamset;

		public event System.EventHandler Update;
		public event System.EventHandler ColorChanged;

		private BeamToolbar beamToolbar = new BeamToolbar();
		private BeamStyle beamStyle = new BeamStyle();
		private ESGraphics3.RenderBox Preview = new ESGraphics3.RenderBox();
		private ValueLabel valBeamDeviation = new ValueLabel();
		private ValueSpinSlider valStartElement = BeamToolbar.Slider("Start Element", UnitModes.Quantity, 1, 255);
		private ValueSpinSlider valApertureElements = BeamToolbar.Slider("Aperture", UnitModes.Quantity, 1, 255);
		private ValueSpinSlider valNumBeams = BeamToolbar.Slider("Beams", UnitModes.Quantity, 2, 255);
		private ValueSpinSlider valAngleMin = BeamToolbar.Slider("Angle Min", UnitModes.Angle, 0, 89);
		private ValueSpinSlider valAngleMax = BeamToolbar.Slider("Angle Max", UnitModes.Angle, 0, 89);
		private ValueSpinSlider valFocusLength = BeamToolbar.Slider("Focus Length", UnitModes.Distance, 0, 89);
		private ValueSpinSlider valGateStart = BeamToolbar.Slider("Gate Start", UnitModes.Distance, 0, 89);
		private ValueSpinSlider valGateLength = BeamToolbar.Slider("Gate Length", UnitModes.Distance, 0, 89);

		public frmBSSectorial()
		{
			ValueSpinSlider[] sliders = { valStartElement, valApertureElements, valNumBeams, valAngleMin, valAngleMax, valFocusLength, valGateStart, valGateLength };
			foreach (ValueSpinSlider slider in sliders)
				slider.Changed += new EventHandler(UpdateDrawing);
			// The element sliders must keep the beamset on the transducer.
			for (int i = 0; i < 2; i++)
				sliders[i].Validate += new CancelEventHandler(ValidateParameters);
			valBeamDeviation.Text = "Angle Step";
			valBeamDeviation.UnitMode = UnitModes.Angle;
			beamToolbar.LayOutForm(this, sliders, valBeamDeviation, Preview, beamStyle);
			beamToolbar.Changed += new EventHandler(beamToolbar_Changed);
			beamStyle.Changed += new EventHandler(beamStyle_Changed);
			this.Text = "Sectorial Beamset Configuration";
			this.Load += new EventHandler(frmBSSectorial_Load);
			this.FormClosing += new FormClosingEventHandler(frmBSSectorial_FormClosing);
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
				valBeamDeviation.Value = Beamset.BeamDeviation;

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
			PABeamsetSectorial localBeamset = new PABeamsetSectorial(Beamset.Piece, Beamset.Probe);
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

		private void frmBSSectorial_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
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

		private void frmBSSectorial_Load(object sender, System.EventArgs e)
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
		public void CopySlidersToBeamset(PABeamsetSectorial Beamset)
		{
			Beamset.StartElement = valStartElement.Value;
			Beamset.ApertureElements = (int)valApertureElements.Value;
			Beamset.NumBeams = (int)valNumBeams.Value;
			Beamset.AngleMin = valAngleMin.Value;
			Beamset.AngleMax = valAngleMax.Value;
			Beamset.FocusLength = valFocusLength.Value;
			Beamset.GateStart = valGateStart.Value;
			Beamset.GateLength = valGateLength.Value;
			beamToolbar.CopyParametersToBeamset(Beamset);
			beamStyle.CopyParametersToBeamset(Beamset);
		}

		public void CopyBeamsetToSliders(PABeamsetSectorial Beamset)
		{
			valStartElement.Value = Beamset.StartElement;
			valApertureElements.Value = Beamset.ApertureElements;
			valNumBeams.Value = Beamset.NumBeams;
			valAngleMin.Value = Beamset.AngleMin;
			valAngleMax.Value = Beamset.AngleMax;
			valFocusLength.Value = Beamset.FocusLength;
			valGateStart.Value = Beamset.GateStart;
			valGateLength.Value = Beamset.GateLength;
			beamToolbar.CopyBeamsetToParameters(Beamset);
			beamStyle.CopyBeamsetToParameters(Beamset);
		}
	}
}
