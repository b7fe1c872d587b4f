// Stand-in for the maker's ICC.Plastic.PlasticToolStrip, which can't be had: the same control as
// SYTAREX.Plastic.PlasticToolStrip (stubs/SYTAREX), serving the ICC.Plastic name.
namespace ICC.Plastic
{
    public class PlasticToolStrip : SYTAREX.Plastic.PlasticToolStrip
    {
    }
}
