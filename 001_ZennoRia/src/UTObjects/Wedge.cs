using System.Drawing;
using System.Xml;

namespace ZennoRia.UTObjects
{
    /// <summary>
    /// Wedge that is attached to ultrasonic transducer
    /// </summary>
    public abstract class Wedge : btBase, IVRML
    {
						public float OffsetAngle = 0f;
						public float TransducerInset = 0f; 
						public ProbePinModes PinMode; 
    
    ///  <summary>Color that is used to fill in pin in part rendering</summary>
    public Color FillColor=Color.FromArgb(20,Color.Blue);
    ///  <summary>Front angle of wedge.  For AWS, this is not used because that wedge has an angled and straight portion</summary>
    public float FrontAngle=15;
    ///  <summary>Line color when rendering pin</summary>
    public Color LineColor=Color.Black; 
    ///  <summary>Wedge part number</summary>
    public string PartNumber="Wedge Part Number";
 
    public float SidePosition;
    ///  <summary>Velocity of sound through wedge material in millimeters / microsecond</summary>
    public float Velocity=2.4f;
    ///  <summary>Wedge width in millimeters</summary>
    public float Width=20;

    protected Wedge()
    {
    }

    /// <summary>
    /// Clones this instance of the wedge object
    /// </summary>
    /// <returns>New instance of this wedge object</returns>
    public Wedge Clone()
    {
      return null;
    }
    /// <summary>
    /// Copies only the fields listed here. FrontAngle is not carried over, so the target keeps its
    /// own value.
    /// </summary>
    public void Copy(Wedge Source)
    {
      this.PartNumber = Source.PartNumber;
      this.LineColor = Source.LineColor;
      this.FillColor = Source.FillColor;
      this.Width = Source.Width;
      this.SidePosition = Source.SidePosition;
      this.PartNumber = Source.PartNumber;
      this.TransducerInset = Source.TransducerInset;
      this.OffsetAngle = Source.OffsetAngle;
      this.Velocity = Source.Velocity;
      this.PinMode = Source.PinMode;
    }
    /// <summary>
    /// Inch-valued properties divide the millimetre fields by 25.4, so 20 mm reads as about 0.787
    /// in.
    /// </summary>
    public float WidthIN
    {
      get { return Width / 25.4F; }
    }
    public float VelocityIN
    {
      get { return Velocity / 25.4F; }
    }
    public float TransducerInsetIN
    {
      get { return TransducerInset / 25.4F; }
    }

    /// <summary>
    /// Writes the base wedge attributes. Derived classes call this first and then append their own.
    /// </summary>
    protected override void PopulateXMLNode(XmlElement node)
    {
      iccLibrary.iccXML.AddAttribute(node, "PartNumber", PartNumber);
      iccLibrary.iccXML.AddAttribute(node, "FillColor", FillColor);
      iccLibrary.iccXML.AddAttribute(node, "LineColor", LineColor);
      iccLibrary.iccXML.AddAttribute(node, "Width", Width);
      iccLibrary.iccXML.AddAttribute(node, "Velocity", Velocity);
      iccLibrary.iccXML.AddAttribute(node, "FrontAngle", FrontAngle);
      iccLibrary.iccXML.AddAttribute(node, "TransducerInset", TransducerInset);
    }

    /// <summary>
    /// Populates wedge properties from XML node
    /// </summary>
    public override void ParseXMLNode(XmlElement node)
    {
      // A null node leaves every field unchanged and does not reset anything.
      if (node==null)return;

      PartNumber = iccLibrary.iccXML.GetAttribute(node, "PartNumber");
      FillColor = iccLibrary.iccXML.GetAttributeColor(node, "FillColor");
      LineColor = iccLibrary.iccXML.GetAttributeColor(node, "LineColor");
      Width = iccLibrary.iccXML.GetAttributeFloat(node, "Width");
      Velocity = iccLibrary.iccXML.GetAttributeFloat(node, "Velocity");
      FrontAngle = iccLibrary.iccXML.GetAttributeFloat(node, "FrontAngle");
      TransducerInset = iccLibrary.iccXML.GetAttributeFloat(node, "TransducerInset");
      // FillAlpha is optional. The default of -1 means it is absent, and FillColor then keeps the
      // alpha read from the FillColor attribute.
      int FillAlpha = iccLibrary.iccXML.GetAttributeInt(node, "FillAlpha", -1);
      if (FillAlpha > -1)
      {
        // Replaces only the alpha and keeps the RGB. For example, FillAlpha 20 with a blue fill
        // gives a 20/255 translucent blue.
        FillColor = Color.FromArgb(FillAlpha, FillColor);
      }
    }
    /// <summary>
    /// Builds a VRML representation of this wedge
    /// </summary>
    public abstract string BuildVRML();
  }

}
