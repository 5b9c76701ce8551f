/*
 * This keeps the row of item icons. AddItem creates an icon from the myItem prefab under this
 * object, and RemoveItem destroys the first icon holding the given item. After either call, every
 * icon's slot is recomputed so the row re-centres. DestroyItems empties the row.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemsParent : MonoBehaviour
{
    public List<ItemVisualNode> myItemsNode;
    public GameObject myItem;

    public void Awake()
    {
        myItemsNode = new List<ItemVisualNode>();
    }

    public void AddItem(Items theItem)
    {
        GameObject item = Instantiate(myItem, Vector3.zero, Quaternion.identity);
        myItemsNode.Add(item.GetComponent<ItemVisualNode>());
        // Parenting comes before Setup because Setup sets localPosition, which is measured
        // relative to this parent.
        myItemsNode[myItemsNode.Count - 1].transform.parent = transform;
        myItemsNode[myItemsNode.Count - 1].Setup(theItem);
        for (int i = 0; i < myItemsNode.Count; i++)
        {
            myItemsNode[i].SetLerpTime(i, myItemsNode.Count);
        }
    }

    public void RemoveItem(Items theItem)
    {
        for (int i = 0; i < myItemsNode.Count; i++)
        {
            if (myItemsNode[i].myItem == theItem)
            {
                GameObject itemToBeDeleted = myItemsNode[i].gameObject;
                myItemsNode.Remove(myItemsNode[i]);
                Destroy(itemToBeDeleted);
                // Only the first match is removed, so duplicate items need one call each.
                break;
            }
        }

        for (int i = 0; i < myItemsNode.Count; i++)
        {
            myItemsNode[i].SetLerpTime(i, myItemsNode.Count);
        }
    }

    /// <summary>
    /// Slot targets are not recomputed here because no icons remain.
    /// </summary>
    public void DestroyItems()
    {
        foreach(ItemVisualNode item in myItemsNode)
        {
            Destroy(item.gameObject);
        }
        myItemsNode.Clear();
    }
}
