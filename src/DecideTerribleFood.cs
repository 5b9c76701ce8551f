/*
 * After the base focus, this sends the first option to VomitBadFood when HadBadFood is positive,
 * and to Interview3 otherwise.
 */
using UnityEngine;

public class DecideTerribleFood : StoryNode
{
    public override void Focus(StoryParent myParent)
    {
        base.Focus(myParent);
        DecideOnProgression();
    }

    public void DecideOnProgression()
    {
        if(StoryParent.GetRunData("HadBadFood") > 0)
        {
            myOptions[0].transition = "VomitBadFood";
        } else
        {
            myOptions[0].transition = "Interview3";
        }
    }
}
