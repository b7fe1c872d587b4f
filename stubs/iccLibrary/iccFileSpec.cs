// Stand-in for the maker's iccLibrary.iccFileSpec (file-spec string helpers), which can't be had.
namespace iccLibrary
{
    public static class iccFileSpec
    {
        static int LastSeparator(string fileSpec)
        {
            return fileSpec.LastIndexOfAny(new[] { '\\', '/' });
        }

        /// <summary>Folder part of a file spec, with its trailing separator ("" when there is none).</summary>
        public static string ExtractPath(string fileSpec)
        {
            return fileSpec.Substring(0, LastSeparator(fileSpec) + 1);
        }

        /// <summary>File name with its extension.</summary>
        public static string ExtractFullName(string fileSpec)
        {
            return fileSpec.Substring(LastSeparator(fileSpec) + 1);
        }

        /// <summary>File name without its extension.</summary>
        public static string ExtractName(string fileSpec)
        {
            string name = ExtractFullName(fileSpec);
            int dot = name.LastIndexOf('.');
            return dot > 0 ? name.Substring(0, dot) : name;
        }
    }
}
