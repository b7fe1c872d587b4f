/*
 * Declares a single method, BuildVRML, that implementers use to return their content as a string.
 */
namespace ZennoRia{
	internal interface IVRML
	{
		string BuildVRML();
	}
}
