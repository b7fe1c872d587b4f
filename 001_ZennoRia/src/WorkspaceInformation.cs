using System;
using System.Xml;
using iccLibrary;

namespace ZennoRia
{
	/// <summary>
	/// The document details of a workspace. Report headers and footers fill [[Title]],
	/// [[Customer]], [[Author]] and [[Date]] from these properties; frmWorkspaceInfo edits them in a property grid.
	/// </summary>
	public class WorkspaceInformation
	{
		public string Title { get; set; } = "";
		public string Customer { get; set; } = "";
		public string Author { get; set; } = "";
		public string Date { get; set; } = DateTime.Today.ToShortDateString();

		public XmlElement BuildXMLNode(XmlDocument doc)
		{
			XmlElement node = doc.CreateElement("WorkspaceInformation");
			iccXML.AddAttribute(node, "Title", Title);
			iccXML.AddAttribute(node, "Customer", Customer);
			iccXML.AddAttribute(node, "Author", Author);
			iccXML.AddAttribute(node, "Date", Date);
			return node;
		}

		public void ParseXMLNode(XmlElement node)
		{
			if (node == null) return;
			Title = iccXML.GetAttribute(node, "Title");
			Customer = iccXML.GetAttribute(node, "Customer");
			Author = iccXML.GetAttribute(node, "Author");
			Date = iccXML.GetAttribute(node, "Date");
		}
	}
}
