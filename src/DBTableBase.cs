/*
 * Base class for XML-backed tables. LoadData parses the text into a document and passes the root
 * element's children to ParseData, which subclasses override to read their own nodes.
 */
using System;
using System.Xml;
using System.IO;

[Serializable]
public class DBTableBase
{
    public virtual void LoadData(string text)
    {
        XmlDocument doc = OpenXmlDoc(text, true);
        if (doc == null)
            return;

        XmlElement root_node = doc.DocumentElement;
        if (root_node != null)
            ParseData(root_node.ChildNodes);
    }

    public virtual void ParseData(XmlNodeList root_node_list)
    {
    }

    protected XmlDocument OpenXmlDoc(string strXmlContent, bool bIgnoreComments = true)
    {
        // Empty or null text gives no document, so LoadData returns without calling ParseData.
        if (string.IsNullOrEmpty(strXmlContent))
            return null;

        XmlReaderSettings readerSettings = new XmlReaderSettings();
        readerSettings.IgnoreComments = bIgnoreComments;
        // With no resolver set, external references in the text are not fetched.
        readerSettings.XmlResolver = null;
        XmlReader reader = XmlReader.Create(new StringReader(strXmlContent), readerSettings);

        XmlDocument doc = new XmlDocument();
        doc.Load(reader);
        return doc;
    }
}
