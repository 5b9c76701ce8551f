/*
 * Before the base node is focused, this reroutes the first option and shows or blanks the other
 * three option labels, depending on whether the HasAmnesia run flag is positive.
 */
using UnityEngine;

public class DecideAmnesiaInterview : StoryNode
{
    public override void Focus(StoryParent myParent)
    {
        DecideOnProgression();
        base.Focus(myParent);
    }

    public void DecideOnProgression()
    {
        // Any positive value counts as set; with it, only the first option keeps a label.
        if(StoryParent.GetRunData("HasAmnesia") > 0)
        {
            myOptions[0].transition = "InterviewAmnesia";
            myOptions[1].displayText = "";
            myOptions[2].displayText = "";
            myOptions[3].displayText = "";
        } else
        {
            myOptions[0].transition = "Interview2";
            myOptions[1].displayText = "Gossip about Neighbor";
            myOptions[2].displayText = "Time Travel with Rachel";
            myOptions[3].displayText = "Produce Bug Puppets";
        }
    }
}
