/*
 * This picks the first option's target from two run flags after the base focus: HasConsumedGabby
 * at zero or below gives SavedByGabby; otherwise a positive HasClaymore gives SwordFight and
 * anything else gives GetBeaned.
 */
using UnityEngine;

public class DecideLaserClaymore : StoryNode
{
    public override void Focus(StoryParent myParent)
    {
        base.Focus(myParent);
        DecideOnProgression();
    }

    public void DecideOnProgression()
    {
        if (StoryParent.GetRunData("HasConsumedGabby") > 0)
        {
            if (StoryParent.GetRunData("HasClaymore") > 0)
            {
                myOptions[0].transition = "SwordFight";
            }
            else
            {
                myOptions[0].transition = "GetBeaned";
            }
        }
        else
        {
            myOptions[0].transition = "SavedByGabby";
        }
    }
}
