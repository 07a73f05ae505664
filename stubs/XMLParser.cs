// Replacement for the XMLParser script the game's help used: Parse returns an XMLNode (a Hashtable) for the document,
// in which each child element is added to an ArrayList kept under its tag name and an element's text is kept under
// "_text". The parsing itself is System.Xml's.
using System.Collections;
using System.Xml;

public class XMLNode : Hashtable
{
}

public class XMLParser
{
	public XMLNode Parse(string content)
	{
		XmlDocument document = new XmlDocument();
		document.LoadXml(content);
		XMLNode root = new XMLNode();
		Add(root, document.DocumentElement);
		return root;
	}

	static void Add(XMLNode parent, XmlElement element)
	{
		XMLNode node = new XMLNode();
		string text = string.Empty;
		foreach (XmlNode child in element.ChildNodes)
		{
			if (child is XmlElement)
				Add(node, (XmlElement)child);
			else if (child is XmlText || child is XmlCDataSection)
				text += child.Value;
		}
		node["_text"] = text.Trim();
		ArrayList list = parent[element.Name] as ArrayList;
		if (list == null)
			parent[element.Name] = list = new ArrayList();
		list.Add(node);
	}
}
