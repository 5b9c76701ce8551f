/*
 * After the base focus, this points the first option at one of two interview branches, depending
 * on whether the HasConsumedGabby run flag is positive.
 */
using UnityEngine;

public class DecideGabbyHasBeenSwallowed : StoryNode
{
    public override void Focus(StoryParent myParent)
    {
        base.Focus(myParent);
        DecideOnProgression();
    }

    public void DecideOnProgression()
    {
        if(StoryParent.GetRunData("HasConsumedGabby") > 0)
        {
            myOptions[0].transition = "InterviewGossipFromStomach1";
        }
        else
        {
            myOptions[0].transition = "InterviewGossip6";
        }
    }
}
