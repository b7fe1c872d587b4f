/*
 * Defines piece shape kinds and whether piece velocity is longitudinal or shear.
 */
namespace ZennoRia {

	public enum PieceTypeEnum {
		Plate,
		Custom,
		IDOD
	}

	public enum PieceVelocityMode {
		Longitudinal,
		Shear
	}
}
