/*
 * Loads a table mapping an integer dB drop to a float K factor from an embedded XML resource once,
 * at construction, and answers lookups by dB drop.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using iccLibrary;

namespace ZennoRia.UTObjects
{
    class utTableLookup
    {
        Dictionary<int, float> colKFactors = new Dictionary<int, float>();
        public utTableLookup()
        {
            CultureInfo cul = new CultureInfo("en-US");
            cul.NumberFormat.NumberDecimalSeparator = ".";
            colKFactors = new Dictionary<int, float>();
            XmlDocument doc = new XmlDocument();

            doc.LoadXml(Properties.Resources.DBDropKFactorSquare);

            // Each child of the document's first node is one entry with DB and KFACTOR attributes.
            // A repeated DB value throws from Dictionary.Add.
            foreach (XmlNode node in doc.FirstChild)
            {
                colKFactors.Add(iccXML.GetAttributeInt(node, "DB"), iccXML.GetAttributeFloat(node, "KFACTOR"));
            }
        }

        public Dictionary<int, float>.KeyCollection DBDropVaues
        {
            get
            {
                return colKFactors.Keys;
            }
        }

        /// <summary>
        /// A dB drop missing from the table returns 0, the same as a stored factor of 0.
        /// </summary>
        public float GetKFactor(int DBDrop)
        {
            try
            {
                return colKFactors[DBDrop];
            }
            catch { }
            return 0;
        }
    }
}
