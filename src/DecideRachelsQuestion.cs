/*
 * This maps the exact Clothes run value to the first option's target: 2, 3 and 4 each pick a
 * specific scene, while any other value, including 0 or 1, gives PerfectRun.
 */
using UnityEngine;

public class DecideRachelsQuestion : StoryNode
{
    public override void Focus(StoryParent fromParent)
    {
        base.Focus(fromParent);
        if(StoryParent.GetRunData("Clothes") == 2)
        {
            myOptions[0].transition = "SwimmingGear";
        } else
        if (StoryParent.GetRunData("Clothes") == 3)
        {
            myOptions[0].transition = "ArmorSuit";
        }
        else
        if (StoryParent.GetRunData("Clothes") == 4)
        {
            myOptions[0].transition = "SkunkPasties";
        } else
        {
            myOptions[0].transition = "PerfectRun";
        }
    }
}
