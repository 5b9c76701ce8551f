/*
 * On focus, this sets the node's body text; when the IsGhost run flag is positive it adds a second
 * sentence and removes the IsGhost icon from the item row.
 */
using UnityEngine;
using TMPro;

public class DecideHumanityReturning : StoryNode
{
    public override void Focus(StoryParent fromParent)
    {
        base.Focus(fromParent);
        if(StoryParent.GetRunData("IsGhost") > 0)
        {
            myText.text = "Kyle hurried to the set.\n\nPer normal, he ceased to be a ghost before he arrived.";
            StoryParent.theParent.myItemParent.RemoveItem(Items.IsGhost);
        }  else
        {
            myText.text = "Kyle hurried to the set.";
        }
    }
}
