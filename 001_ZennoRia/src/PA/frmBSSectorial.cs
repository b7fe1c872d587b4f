namespace ZennoRia.PA
{
	/// <summary>
	/// Parameters of a sectorial beamset: one aperture sweeping its beams from AngleMin to AngleMax.
	/// The shared sliders and behaviour are in frmBSBase.
	/// </summary>
	public class frmBSSectorial : frmBSBase<PABeamsetSectorial>
	{
		private ValueSpinSlider valAngleMin = BeamToolbar.Slider("Angle Min", UnitModes.Angle, 0, 89);
		private ValueSpinSlider valAngleMax = BeamToolbar.Slider("Angle Max", UnitModes.Angle, 0, 89);

		public frmBSSectorial()
			: base(2)
		{
			LayOut("Sectorial Beamset Configuration", "Angle Step", 2, valAngleMin, valAngleMax);
		}

		protected override PABeamsetSectorial NewBeamset()
		{
			return new PABeamsetSectorial(Beamset.Piece, Beamset.Probe);
		}

		protected override float Result
		{
			get { return Beamset.BeamDeviation; }
		}

		protected override void RenderElementUsage(ESGraphics3.esgLayer Layer)
		{
			Beamset.RenderElementUsage(Layer);
		}

		protected override void CopyOwnSlidersToBeamset(PABeamsetSectorial Beamset)
		{
			Beamset.AngleMin = valAngleMin.Value;
			Beamset.AngleMax = valAngleMax.Value;
		}

		protected override void CopyBeamsetToOwnSliders(PABeamsetSectorial Beamset)
		{
			valAngleMin.Value = Beamset.AngleMin;
			valAngleMax.Value = Beamset.AngleMax;
		}
	}
}
