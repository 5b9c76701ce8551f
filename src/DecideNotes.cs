/*
 * This points the first option at Interview7 when the HasNotes run flag is positive, and at
 * NoNotes0 otherwise.
 */
using UnityEngine;

public class DecideNotes : StoryNode
{
    public override void Focus(StoryParent myParent)
    {
        base.Focus(myParent);
        DecideOnProgression();
    }

    public void DecideOnProgression()
    {
        if(StoryParent.GetRunData("HasNotes") > 0)
        {
            myOptions[0].transition = "Interview7";
        } else
        {
            myOptions[0].transition = "NoNotes0";
        }
    }
}
