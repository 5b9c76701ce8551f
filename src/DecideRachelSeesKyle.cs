/*
 * This chooses the first option's target in priority order: a positive IsLizardDemon wins;
 * otherwise a positive Clothes value goes to InterviewEnter5, and zero or below goes to Naked1.
 */
using UnityEngine;

public class DecideRachelSeesKyle : StoryNode
{
    public override void Focus(StoryParent myParent)
    {
        base.Focus(myParent);
        DecideOnProgression();
    }

    public void DecideOnProgression()
    {
        if(StoryParent.GetRunData("IsLizardDemon") > 0)
        {
            myOptions[0].transition = "InterviewLizardDemonKyle";
        } else
        {
            if(StoryParent.GetRunData("Clothes") > 0)
            {
                myOptions[0].transition = "InterviewEnter5";
            } else
            {
                myOptions[0].transition = "Naked1";
            }
        }
    }
}
