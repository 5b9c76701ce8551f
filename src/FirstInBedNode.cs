/*
 * On focus, this shows the node and then turns on the parent's GUI elements.
 */
using UnityEngine;

public class FirstInBedNode : StoryNode
{
    public override void Focus(StoryParent fromParent)
    {
        base.Focus(fromParent);
        fromParent.GUIStuffOn();
    }
}
