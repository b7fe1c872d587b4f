/*
 * Two velocity kinds, Long and Shear; Long is the zero default.
 */
namespace ZennoRia {
	public enum VelocityMode {
		Long,
		Shear
	}
}
