/*
 * Enumerates focus choices, None plus Depth, Projection and HalfPath, with None first as default.
 */
namespace ZennoRia.Controls.DropDown.Focus {
	public enum FocusTypes {
		None,
		Depth,
		Projection,
		HalfPath,        
	}
}
