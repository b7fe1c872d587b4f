namespace ZennoRia.PA
{
	/// <summary>
	/// Parameters of a linear spread beamset: one aperture stepped along the array, the beams'
	/// angles spread from AngleMin to AngleMax. The shared sliders and behaviour are in frmBSBase.
	/// </summary>
	public class frmBSSpread : frmBSBase<PABeamsetSpread>
	{
		private ValueSpinSlider valElementStep = BeamToolbar.Slider("Element Step", UnitModes.Quantity, 1, 255);
		private ValueSpinSlider valAngleMin = BeamToolbar.Slider("Angle Min", UnitModes.Angle, 0, 89);
		private ValueSpinSlider valAngleMax = BeamToolbar.Slider("Angle Max", UnitModes.Angle, 0, 89);

		public frmBSSpread()
			: base(2)
		{
			LayOut("Linear Spread Beamset Configuration", "Angle Step", 4, valElementStep, valAngleMin, valAngleMax);
		}

		protected override PABeamsetSpread NewBeamset()
		{
			return new PABeamsetSpread(Beamset.Piece, Beamset.Probe);
		}

		protected override float Result
		{
			get { return Beamset.BeamDeviation; }
		}

		protected override void RenderElementUsage(ESGraphics3.esgLayer Layer)
		{
			Beamset.RenderElementUsage(Layer);
		}

		protected override void CopyOwnSlidersToBeamset(PABeamsetSpread Beamset)
		{
			Beamset.ElementStep = (int)valElementStep.Value;
			Beamset.AngleMin = valAngleMin.Value;
			Beamset.AngleMax = valAngleMax.Value;
		}

		protected override void CopyBeamsetToOwnSliders(PABeamsetSpread Beamset)
		{
			valElementStep.Value = Beamset.ElementStep;
			valAngleMin.Value = Beamset.AngleMin;
			valAngleMax.Value = Beamset.AngleMax;
		}
	}
}
