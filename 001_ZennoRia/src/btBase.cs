/*
 * Root object type that carries free-text notes and declares the XML build, populate and parse
 * methods. It also declares virtual Clone and Copy; Copy transfers only Notes.
 */
using System.Xml;
using iccLibrary;

namespace ZennoRia
{
    public abstract class btBase
    {
        public string Notes = "";


        #region Constructors
        protected btBase()
        {
        }
        #endregion

        public abstract XmlElement BuildXMLNode(XmlDocument doc);
        protected abstract void PopulateXMLNode(XmlElement node);
        public abstract void ParseXMLNode(XmlElement node);

        public virtual btBase Clone()
        {
            return null;
        }

        public virtual void Copy(btBase Source)
        {
            Notes = Source.Notes;
        }

    }
}
