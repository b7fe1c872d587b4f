/*
 * Lists four styles a beam can be drawn in, from solid to color list.
 */
namespace ZennoRia {
	public enum BeamRenderStyle {
		SolidBeam,
		GradientBeam,
		Coverage,
		ColorList
	}
}
