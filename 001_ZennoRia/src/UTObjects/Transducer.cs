/*
 * Abstract base for transducers that holds the part number, colours and frequency, and reads and
 * writes them as XML attributes. Subclasses call PopulateXMLNode and ParseXMLNode first, then
 * handle their own fields. They also supply the baseline geometry and the VRML output.
 */
using ESGraphics3;
using System.Drawing;
using System.Xml;
using iccLibrary;

namespace ZennoRia.UTObjects
{
    public  abstract class Transducer : btBase, IVRML
    {
        public Wedge Wedge;

        public string PartNumber = "Transducer Part Number";
        public Color FillColor = Color.WhiteSmoke;
        public float Frequency = 5.0F;
        public Color LineColor = Color.Black;

        #region Constructors
        protected Transducer()
        {
        }

        #endregion

        public Transducer Clone()
        {
            return null;
        }

        public void Copy(Transducer Source)
        {
            PartNumber = Source.PartNumber;
            LineColor = Source.LineColor;
            FillColor = Source.FillColor;
            Frequency = Source.Frequency;
            PartNumber = Source.PartNumber;
        }

        public virtual esgLine TransducerBaseline()
        {
            return null;
        }

        protected override void PopulateXMLNode(XmlElement node)
        {
            iccXML.AddAttribute(node, "PartNumber", PartNumber);
            iccXML.AddAttribute(node, "FillColor", FillColor);
            iccXML.AddAttribute(node, "LineColor", LineColor);
            iccXML.AddAttribute(node, "Frequency", Frequency);
        }

        public override void ParseXMLNode(XmlElement node)
        {
            // A null node leaves every field as it was.
            if (node == null) return;

            PartNumber = iccXML.GetAttribute(node, "PartNumber");
            FillColor = iccXML.GetAttributeColor(node, "FillColor");
            LineColor = iccXML.GetAttributeColor(node, "LineColor");
            Frequency = iccXML.GetAttributeFloat(node, "Frequency");

            // The FillAlpha attribute is optional, and -1 marks it as missing. A value of 128
            // keeps the fill's RGB and sets its alpha to 128.
            int FillAlpha = iccXML.GetAttributeInt(node, "FillAlpha", -1);
            if (FillAlpha > -1)
            {
                FillColor = Color.FromArgb(FillAlpha, FillColor);
            }

        }

        public abstract string BuildVRML();

    }

}
