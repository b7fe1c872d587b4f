using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace ZennoRia.PA
{
	/// <summary>
	/// What the linear, sectorial and spread beamset forms share: the element, beam, focus and gate
	/// sliders, the computed read-out, the element-usage preview, BeamToolbar and BeamStyle.
	/// Follows frmBSReference; each form adds its own sliders, read-out and caption.
	/// </summary>
	public abstract class frmBSBase<T> : System.Windows.Forms.Form, ZennoRia.IBeamForm where T : PABeamset
	{
		public T Beamset;

		public event System.EventHandler Update;
		public event System.EventHandler ColorChanged;

		private BeamToolbar beamToolbar = new BeamToolbar();
		private BeamStyle beamStyle = new BeamStyle();
		private ESGraphics3.RenderBox Preview = new ESGraphics3.RenderBox();
		private ValueLabel valResult = new ValueLabel();
		private ValueSpinSlider valStartElement = BeamToolbar.Slider("Start Element", UnitModes.Quantity, 1, 255);
		private ValueSpinSlider valApertureElements = BeamToolbar.Slider("Aperture", UnitModes.Quantity, 1, 255);
		private ValueSpinSlider valNumBeams;
		private ValueSpinSlider valFocusLength = BeamToolbar.Slider("Focus Length", UnitModes.Distance, 0, 89);
		private ValueSpinSlider valGateStart = BeamToolbar.Slider("Gate Start", UnitModes.Distance, 0, 89);
		private ValueSpinSlider valGateLength = BeamToolbar.Slider("Gate Length", UnitModes.Distance, 0, 89);
		// All sliders in layout order; the first elementSliders of them count elements.
		private ValueSpinSlider[] sliders;
		private int elementSliders;

		protected frmBSBase(int MinBeams)
		{
			valNumBeams = BeamToolbar.Slider("Beams", UnitModes.Quantity, MinBeams, 255);
		}

		/// <summary>
		/// Called from the form's constructor: Own are its sliders, shown between Beams and Focus
		/// Length; the first ElementSliders of Start Element, Aperture, Beams and Own are the ones
		/// that count elements.
		/// </summary>
		protected void LayOut(string Caption, string ResultCaption, int ElementSliders, params ValueSpinSlider[] Own)
		{
			sliders = new[] { valStartElement, valApertureElements, valNumBeams }.Concat(Own)
				.Concat(new[] { valFocusLength, valGateStart, valGateLength }).ToArray();
			elementSliders = ElementSliders;
			foreach (ValueSpinSlider slider in sliders)
				slider.Changed += new EventHandler(UpdateDrawing);
			// The element sliders must keep the beamset on the transducer.
			for (int i = 0; i < elementSliders; i++)
				sliders[i].Validate += new CancelEventHandler(ValidateParameters);
			valResult.Text = ResultCaption;
			valResult.UnitMode = UnitModes.Angle;
			beamToolbar.LayOutForm(this, sliders, valResult, Preview, beamStyle);
			beamToolbar.Changed += new EventHandler(beamToolbar_Changed);
			beamStyle.Changed += new EventHandler(beamStyle_Changed);
			this.Text = Caption;
			this.Load += new EventHandler(frmBS_Load);
			this.FormClosing += new FormClosingEventHandler(frmBS_FormClosing);
		}

		/// <summary>A beamset of the form's kind on the same piece and probe as Beamset.</summary>
		protected abstract T NewBeamset();

		/// <summary>The value the read-out shows, computed by Beamset.</summary>
		protected abstract float Result { get; }

		protected abstract void RenderElementUsage(ESGraphics3.esgLayer Layer);

		protected abstract void CopyOwnSlidersToBeamset(T Beamset);

		protected abstract void CopyBeamsetToOwnSliders(T Beamset);

		/// <summary>
		/// Caps the element sliders at the probe's element count, so it must run after Beamset and
		/// its probe are assigned.
		/// </summary>
		public void UpdateParameterBound()
		{
			int total = Beamset.Probe.Transducer.TotalElements;
			for (int i = 0; i < elementSliders; i++)
				sliders[i].Max = total;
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
			RenderElementUsage(LineLayer);
			Preview.Layers.Add(LineLayer);
			Preview.Fit();
		}

		private void UpdateDrawing(object sender, System.EventArgs e)
		{
			try
			{
				CopySlidersToBeamset();
				valResult.Value = Result;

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
			T localBeamset = NewBeamset();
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

		private void frmBS_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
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

		private void frmBS_Load(object sender, System.EventArgs e)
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
		public void CopySlidersToBeamset(T Beamset)
		{
			Beamset.StartElement = valStartElement.Value;
			Beamset.ApertureElements = (int)valApertureElements.Value;
			Beamset.NumBeams = (int)valNumBeams.Value;
			CopyOwnSlidersToBeamset(Beamset);
			Beamset.FocusLength = valFocusLength.Value;
			Beamset.GateStart = valGateStart.Value;
			Beamset.GateLength = valGateLength.Value;
			beamToolbar.CopyParametersToBeamset(Beamset);
			beamStyle.CopyParametersToBeamset(Beamset);
		}

		public void CopyBeamsetToSliders(T Beamset)
		{
			valStartElement.Value = Beamset.StartElement;
			valApertureElements.Value = Beamset.ApertureElements;
			valNumBeams.Value = Beamset.NumBeams;
			CopyBeamsetToOwnSliders(Beamset);
			valFocusLength.Value = Beamset.FocusLength;
			valGateStart.Value = Beamset.GateStart;
			valGateLength.Value = Beamset.GateLength;
			beamToolbar.CopyBeamsetToParameters(Beamset);
			beamStyle.CopyBeamsetToParameters(Beamset);
		}
	}
}
