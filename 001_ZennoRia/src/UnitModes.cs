/*
 * Categories of units, Distance through Frequency, plus a Custom fallback for other quantities.
 */
namespace ZennoRia {
	public enum UnitModes{
		Distance,
		Velocity,
		Angle,
		Quantity,
		Frequency,
		Custom
	}
}
