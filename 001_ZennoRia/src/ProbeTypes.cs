/*
 * Distinguishes two probe kinds, Normal and Contact, with Normal as default.
 */
namespace ZennoRia {
	public enum ProbeTypes {
		Normal,
		Contact
	}
}
