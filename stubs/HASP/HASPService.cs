// Stand-in for the maker's HASP.HASPService (Sentinel HASP dongle access), which can't be had:
// no dongle is attached, so there is no key id.
namespace HASP
{
    public static class HASPService
    {
        public static string KeyID { get { return ""; } }
    }
}
