/*
 * Declares three parameterless update and reload methods that implementing forms must provide.
 */
using ZennoRia.Controls.DropDown.Focus;

namespace ZennoRia {
	internal interface IBeamForm {
		void UpdateParameterBound();
		void UpdateBeamsetVisibility();
		void ReloadParametersFromObjects();
	}
}
