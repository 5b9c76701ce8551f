/*
 * This sends the first option to Interview5 if breakfast or bad food is recorded in run data, and
 * to NoFood1 only when both flags are zero or below.
 */
using UnityEngine;

public class DecideMalnutrition : StoryNode
{
    public override void Focus(StoryParent myParent)
    {
        base.Focus(myParent);
        DecideOnProgression();
    }

    public void DecideOnProgression()
    {
        if(StoryParent.GetRunData("HadBreakfast") > 0 || StoryParent.GetRunData("HadBadFood") > 0)
        {
            myOptions[0].transition = "Interview5";
        }
        else
        {
            myOptions[0].transition = "NoFood1";
        }
    }
}
