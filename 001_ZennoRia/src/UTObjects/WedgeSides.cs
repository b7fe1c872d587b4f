/*
 * Wedge sides with values -1 and 1, so the two are exact sign opposites.
 */
namespace ZennoRia.UTObjects {
	public enum WedgeSides { Left = -1, Right = 1 }
}
