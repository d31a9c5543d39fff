/*
 * Child list with stack helpers: Pop takes the last item and expects a non-empty list, and Push
 * returns the new count.
 */
using System.Collections;

public class XMLNodeList : System.Collections.ArrayList
{
    public XMLNodeList() {}

    public XMLNode Pop()
    {
        XMLNode item = (XMLNode)this[Count-1];
        Remove(item);
        return item;
    }

    public int Push(XMLNode item)
    {
        Add(item);
        return Count;
    }
}
