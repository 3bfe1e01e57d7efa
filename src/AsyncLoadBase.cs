using System.Text;
using System.Xml;
using UnityEngine;

/// <summary>
/// Helpers for what a download hands back: its text, and an XML document made from a text.
/// </summary>
public static class AsyncLoadBase
{
	// The text of a finished WWW, of a byte array (UTF-8) or of a string; empty for anything else.
	public static string StringFromWwwOrHttp(object raw)
	{
		WWW www = raw as WWW;
		if (www != null)
		{
			return www.text ?? string.Empty;
		}
		byte[] bytes = raw as byte[];
		if (bytes != null)
		{
			return Encoding.UTF8.GetString(bytes);
		}
		string text = raw as string;
		return text ?? string.Empty;
	}

	// Null when the text is empty or not well-formed XML; logError reports the failure.
	public static XmlDocument OpenXmlDoc(string xml, bool logError)
	{
		if (string.IsNullOrEmpty(xml))
		{
			return null;
		}
		XmlDocument doc = new XmlDocument();
		try
		{
			doc.LoadXml(xml);
		}
		catch (XmlException e)
		{
			if (logError)
			{
				Debug.LogError("AsyncLoadBase.OpenXmlDoc: " + e.Message);
			}
			return null;
		}
		return doc;
	}
}
