/*
 * Lists pin modes for a probe, with PinNone as zero default.
 */
namespace ZennoRia {
	public enum ProbePinModes {
		PinNone,
		PinOD,
		PinID
	}
}
