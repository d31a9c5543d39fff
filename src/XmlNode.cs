/*
 * Hashtable-based XML tree where keys map to strings, child lists or nodes. The typed getters cast
 * whatever GetObject finds and give null when the type differs.
 */
using System.Collections;

public class XMLNode : System.Collections.Hashtable
{
    public XMLNode() {}

    public XMLNodeList GetNodeList(string path)
    {
        return GetObject(path) as XMLNodeList;
    }

    public XMLNode GetNode(string path)
    {
        return GetObject(path) as XMLNode;
    }

    public string GetValue(string path)
    {
        return GetObject(path) as string;
    }

    /// <summary>
    /// Walks a '&gt;'-separated path. A key holding a list makes the next entry a numeric index
    /// into it, while any other value, including null for an unknown key, ends the walk and is
    /// returned. For "a&gt;0&gt;b", "a" yields a list, "0" picks its first node, and that node's
    /// "b" value is returned; a path ending on a list key returns the list.
    /// </summary>
    private object GetObject(string path)
    {
        string[] entries = path.Split('>');

        XMLNode node = this;
        XMLNodeList nodeList = null;
        bool isList = false;

        for (int i=0; i<entries.Length; i++)
        {
            if (isList)
            {
                node = (XMLNode)nodeList[int.Parse(entries[i])];
                isList = false;
            }
            else
            {
                object o = node[entries[i]];
                if (o is ArrayList)
                {
                    nodeList = (XMLNodeList)o;
                    isList = true;
                }
                else
                {
                    return o;
                }
            }
        }

        if (isList)
            return nodeList;
        else
            return node;
    }

}
