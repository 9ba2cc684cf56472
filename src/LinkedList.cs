/*
 * Singly linked list of callables with a cursor: add appends at the tail, next advances the
 * cursor, and run invokes the item under the cursor. Once next passes the last node, the cursor
 * becomes null and endReached stays true, so run does nothing from then on.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class LinkedList : MonoBehaviour
{
    [Serializable]
    public class LinkedNode
    {
        internal object item;

        internal object next;

        public LinkedNode(object f)
        {
            item = f;
            next = null;
        }

        public LinkedNode(object f, object n)
        {
            item = f;
            next = n;
        }

        [Boo.Lang.DuckTyped]
        public virtual object getItem()
        {
            // The item is invoked as a Boo callable with no arguments; a null item gives null.
            return (item == null) ? null : Boo.Lang.Runtime.RuntimeServices.InvokeCallable(item, new object[0]);
        }
    }

    private LinkedNode head;

    private LinkedNode currentNode;

    private int listSize;

    private bool endReached;

    public LinkedList()
    {
        head = null;
        currentNode = null;
        listSize = 0;
        endReached = false;
    }

    public virtual void add(object val)
    {
        if (head == null)
        {
            head = new LinkedNode(val);
            // The cursor starts at the first node added; later adds do not move it.
            currentNode = head;
            listSize = listSize + 1;
        }
        else
        {
            LinkedNode node;
            // Walks from head to the tail on every add, so appending takes time proportional to
            // the list length.
            for (node = head; node.next != null; node = (LinkedNode) node.next)
            {
            }
            node.next = new LinkedNode(val);
            listSize = listSize + 1;
        }
    }

    public virtual void next()
    {
        if (currentNode.next == null)
        {
            endReached = true;
            currentNode = null;
        }
        else
        {
            currentNode = (LinkedNode) currentNode.next;
        }
    }

    public virtual void run()
    {
        if (!endReached)
        {
            currentNode.getItem();
        }
    }
}
