// Stand-in for the ESGraphics3.Lib.utility namespace of the maker's ESGraphics3 library (which
// can't be had): PA/PABeamsetReference.cs imports it but uses nothing from it.
namespace ESGraphics3.Lib.utility
{
    internal static class NamespaceHolder { }
}
