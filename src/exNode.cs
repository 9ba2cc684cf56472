/*
 * A node holding an item and a next reference. Only the item can be set, and toString throws a
 * NullReferenceException while the item is null.
 */
using System;

[Serializable]
public class exNode
{
    public exNode()
    {
        item = null;
        next = null;
    }

    public virtual void setItem(object str)
    {
        item = str;
    }

    public virtual string toString()
    {
        return item.ToString();
    }

    #region Instance fields
    private object item;

    private object next;
    #endregion
}
