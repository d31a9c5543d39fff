/*
 * Item record built from an XML element: the base class handles shared fields, then Parse reads
 * five integer attributes (x, y, level, rows, cols) into read-only properties.
 */
using System.Xml;

public class ItemInfo : XmlInfo
{
    int _x;
    int _y;
    int _level;
    int _rows;
    int _cols;

    public ItemInfo()
    {
        
    }
    public ItemInfo(string assetName) : base(assetName){}

    public ItemInfo(XmlDocument xml) : base(xml){}
 

    public int x
    {
        get { return _x; }
    }


    public int y
    {
        get { return _y; }
    }


    public int level
    {
        get { return _level; }
    }

 
    public int rows
    {
        get { return _rows; }
    }


    public int cols
    {
        get { return _cols; }
    }

    /// <summary>
    /// Base fields are parsed first. GetNamedItem returns null for an absent attribute, so ParseInt
    /// can receive null; until Parse runs, every value is 0.
    /// </summary>
    public override void Parse(System.Xml.XmlNode xml)
    {
        base.Parse (xml);

        _x = ParseInt( xml.Attributes.GetNamedItem("x") );
        _y = ParseInt (xml.Attributes.GetNamedItem("y"));
        _level = ParseInt (xml.Attributes.GetNamedItem("level"));
        _rows = ParseInt (xml.Attributes.GetNamedItem("rows"));
        _cols = ParseInt (xml.Attributes.GetNamedItem("cols"));
    }
}
