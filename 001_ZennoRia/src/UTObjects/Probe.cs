/*
 * An abstract probe holding placement, display toggles, a UUID and wedge and transducer
 * references; subclasses supply rendering, VRML, cloning and disposal. The *IN properties divide
 * by 25.4, converting the stored millimetre positions to inches. PopulateXMLNode and ParseXMLNode
 * use the same attribute names, so a probe written by one is read back by the other.
 */
using System;
using System.Xml;
using ZennoRia.PA;
using iccLibrary;
using ESGraphics3;

namespace ZennoRia.UTObjects
{
	public abstract class Probe:btBase, IVRML, IDisposable
	{
		public bool DisplayOnDrawing = true;
		public bool ShowDimPosition = true;
		public bool ShowProbeLabel = true;
		/// <summary>
		/// A fresh GUID is made per instance; parsing replaces it with the stored value, or with a
		/// new GUID when the attribute is absent.
		/// </summary>
		public string UUID = Guid.NewGuid().ToString();
		public float SidePosition = 10;
		/// <summary>
		/// Protected so subclasses can read it directly, as PAProbe's side view does, besides the
		/// OffsetAngle property.
		/// </summary>
		protected float _fltOffsetAngle = 0;
	
		public abstract void RenderPreview(esgLayer Layer);

		public float OffsetAngle
		{
			get { return _fltOffsetAngle; }
			set { _fltOffsetAngle = value; }
		}

		/// <summary>
		/// For example, a FrontPosition of 50.8 gives 2.
		/// </summary>
		public float FrontPositionIN { get { return FrontPosition / 25.4f; } }
		public float FrontY;
		public float FrontYIN { get { return FrontY / 25.4f; } }
		public float SidePositionIN { get { return SidePosition / 25.4f; } }

		public string Name;
		public ProbePinModes PinMode;
		public bool ShowDimsWedge = false;
		public bool ShowTransducerPartNumber;
		public bool ShowWedgePartNumber;
		public Transducer Transducer;
		public Wedge Wedge;
		public ProbeTypes ProbeType;
		public abstract void RenderSideView(esgLayer Layer);
		public abstract void RenderTopView(esgLayer Layer);
		
		public float FrontPosition;
		
        /// <summary>
        /// Returns null here; a probe is only duplicated through a subclass override.
        /// </summary>
        public virtual Probe Clone()
        {
        	return null;
        }

        /// <summary>
        /// Copies only the name and display flags; positions and pin mode are left for subclasses
        /// to copy.
        /// </summary>
        public virtual void Copy(Probe Source)
        {
        	Name = Source.Name;
        	DisplayOnDrawing = Source.DisplayOnDrawing;
        	ShowDimsWedge = Source.ShowDimsWedge;
        	ShowDimPosition = Source.ShowDimPosition;
        	ShowProbeLabel = Source.ShowProbeLabel;
        	ShowWedgePartNumber = Source.ShowWedgePartNumber;
        	ShowTransducerPartNumber = Source.ShowTransducerPartNumber;
        }
        
		public virtual void SaveProbeSet(string FileName)
		{
			XmlDocument xml = new XmlDocument();
			xml.AppendChild(BuildXMLNode(xml));
			xml.Save(FileName);
		}

		public virtual void LoadProbeSet(string FileName)
		{ }

		public override XmlElement BuildXMLNode(XmlDocument doc)
		{
			XmlElement node = doc.CreateElement("Probe");
			PopulateXMLNode(node);
			return node;
		}
		/// <summary>
		/// The part-number flags are saved under the shorter names ShowWedgePartNo and
		/// ShowTransducerPartNo, and PinMode is saved as its integer value.
		/// </summary>
		protected override void PopulateXMLNode(XmlElement node)
		{
			iccXML.AddAttribute(node, "Label", Name);
			iccXML.AddAttribute(node, "FrontPosition", FrontPosition);
			iccXML.AddAttribute(node, "FrontY", FrontY);
			iccXML.AddAttribute(node, "SidePosition", SidePosition);
			iccXML.AddAttribute(node, "DisplayOnDrawing", DisplayOnDrawing);
			iccXML.AddAttribute(node, "ShowDimsWedge", ShowDimsWedge);
			iccXML.AddAttribute(node, "ShowDimPosition", ShowDimPosition);
			iccXML.AddAttribute(node, "ShowProbeLabel", ShowProbeLabel);
			iccXML.AddAttribute(node, "ShowWedgePartNo", ShowWedgePartNumber);
			iccXML.AddAttribute(node, "ShowTransducerPartNo", ShowTransducerPartNumber);
			iccXML.AddAttribute(node, "UUID", UUID);
			iccXML.AddAttribute(node, "PinMode", (int)PinMode);
			iccXML.AddAttribute(node, "OffsetAngle", OffsetAngle);
		}
		public override void ParseXMLNode(XmlElement node)
		{
			// Every read sits in one try block, so an exception skips the remaining attributes and
			// the fields already read keep their new values.
			try
			{
				Name = iccXML.GetAttribute(node, "Label");
				FrontPosition = iccXML.GetAttributeFloat(node, "FrontPosition");
				FrontY = iccXML.GetAttributeFloat(node, "FrontY");
				SidePosition = iccXML.GetAttributeFloat(node, "SidePosition");
				// When the attribute is missing, DisplayOnDrawing defaults to true rather than
				// false.
				DisplayOnDrawing = iccXML.GetAttributeBool(node, "DisplayOnDrawing", true);
				ShowDimsWedge = iccXML.GetAttributeBool(node, "ShowDimsWedge");
				ShowDimPosition = iccXML.GetAttributeBool(node, "ShowDimPosition");
				ShowProbeLabel = iccXML.GetAttributeBool(node, "ShowProbeLabel");
				ShowWedgePartNumber = iccXML.GetAttributeBool(node, "ShowWedgePartNo");
				ShowTransducerPartNumber = iccXML.GetAttributeBool(node, "ShowTransducerPartNo");
				UUID = iccXML.GetAttribute(node, "UUID", Guid.NewGuid().ToString());
				// The stored integer is cast straight to the enum with no range check.
				PinMode = (ProbePinModes)iccXML.GetAttributeInt(node, "PinMode");
				OffsetAngle = iccXML.GetAttributeFloat(node, "OffsetAngle");
			}
			catch { }
		}
		

		public abstract string BuildVRML();

		public abstract void Dispose();
	}
}
