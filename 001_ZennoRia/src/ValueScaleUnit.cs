/*
 * Scale units mm and IN, with None for unitless values.
 */
namespace ZennoRia {
	public enum ValueScaleUnit {
		mm,
		IN,
		None
	}
}
