/*
 * Base of the records built from XML: it loads the XML text asset of a name through Resources, or
 * takes a parsed document, and hands its root element to Parse.
 */
using System.Xml;
using UnityEngine;

public class XmlInfo
{
    public XmlInfo()
    {
    }

    public XmlInfo(string assetName) : this(Load(assetName)) {}

    public XmlInfo(XmlDocument xml)
    {
        Parse(xml.DocumentElement);
    }

    public virtual void Parse(System.Xml.XmlNode xml)
    {
    }

    protected int ParseInt(System.Xml.XmlNode attribute)
    {
        return attribute == null ? 0 : int.Parse(attribute.Value);
    }

    static XmlDocument Load(string assetName)
    {
        XmlDocument xml = new XmlDocument();
        xml.LoadXml(Resources.Load<TextAsset>(assetName).text);
        return xml;
    }
}
