namespace ZennoRia.PA
{
	/// <summary>
	/// Parameters of a linear beamset: one aperture stepped along the array, every beam at the same
	/// refracted angle. The shared sliders and behaviour are in frmBSBase.
	/// </summary>
	public class frmBSLinear : frmBSBase<PABeamsetLinear>
	{
		private ValueSpinSlider valElementStep = BeamToolbar.Slider("Element Step", UnitModes.Quantity, 1, 255);
		private ValueSpinSlider valRefractedAngle = BeamToolbar.Slider("$1079 Refracted Angle", UnitModes.Angle, 0, 89);

		public frmBSLinear()
			: base(1)
		{
			LayOut("Linear Beamset Configuration", "$1081 Alpha Angle", 4, valElementStep, valRefractedAngle);
		}

		protected override PABeamsetLinear NewBeamset()
		{
			return new PABeamsetLinear(Beamset.Piece, Beamset.Probe);
		}

		protected override float Result
		{
			get { return Beamset.AlphaAngle; }
		}

		protected override void RenderElementUsage(ESGraphics3.esgLayer Layer)
		{
			Beamset.RenderElementUsage(Layer);
		}

		protected override void CopyOwnSlidersToBeamset(PABeamsetLinear Beamset)
		{
			Beamset.ElementStep = (int)valElementStep.Value;
			Beamset.RefractedAngle = valRefractedAngle.Value;
		}

		protected override void CopyBeamsetToOwnSliders(PABeamsetLinear Beamset)
		{
			valElementStep.Value = Beamset.ElementStep;
			valRefractedAngle.Value = Beamset.RefractedAngle;
		}
	}
}
