/*
 * Each focus counts one more asked question and sends the configured option back to KyleIsQuestion
 * until three have been asked, then to FinishedQuestions.
 */
using UnityEngine;

public class DecideFinalQuestion : StoryNode
{
    public int myOptionToSwitch;

    public override void Focus(StoryParent myParent)
    {
        base.Focus(myParent);
        DecideOnProgression();
    }

    public void DecideOnProgression()
    {
        // If the counter starts at 0, visits one to three loop back (0→1, 1→2, 2→3) and the fourth
        // finishes.
        if (StoryParent.GetRunData("AskedQuestions") < 3)
        {
            StoryParent.SetRunData("AskedQuestions", StoryParent.GetRunData("AskedQuestions") + 1);
            myOptions[myOptionToSwitch].transition = "KyleIsQuestion";
        }
        else
        {
            myOptions[myOptionToSwitch].transition = "FinishedQuestions";
        }
    }
}
