/*
 * Two view orientations, Side and Top, with Side as the zero default.
 */
namespace ZennoRia {
	public enum ViewModes {
		Side,
		Top
	}
}
