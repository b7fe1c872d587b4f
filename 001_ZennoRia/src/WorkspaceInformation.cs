using System;
using System.Xml;
using iccLibrary;

namespace ZennoRia
{
	/// <summary>
	/// The document details of a workspace. Report headers and footers fill [[Title]],
	/// [[Customer]], [[Author]] and [[Date]] from these fields; frmWorkspaceInfo edits them.
	/// </summary>
	public class WorkspaceInformation
	{
		public string Title = "";
		public string Customer = "";
		public string Author = "";
		public string Date = DateTime.Today.ToShortDateString();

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
