/*
 * Holds one validation result for a MetadataField, starting valid with an empty message.
 */
using System.Windows.Forms;

namespace talreRen
{
    public class DataBinderIsValidArgs
    {
        public MetadataField Field;
        public string Message = "";
        public bool Valid = true;

        public DataBinderIsValidArgs(MetadataField Field)
        {
            this.Field=Field;
        }
    }
}
