/*
 * The four option slots are filled from four run-data values, Question1 to Question4, each
 * choosing one of three preset prompts with a matching transition. Slot i reads only its own key,
 * so the slots are independent. A value outside 1 to 3 blanks that slot's label. This runs after
 * base.Focus on every focus, so the labels are rewritten each time the node is entered.
 */
using UnityEngine;

public class DecideQuestions : StoryNode
{
    public override void Focus(StoryParent myParent)
    {
        base.Focus(myParent);
        QuestionsAsOptions();
    }

    public void QuestionsAsOptions()
    {
        // For example, Question1 = 2 gives the label "Are you a mother?" with transition
        // AreYouMother, while 0 falls to default.
        switch(StoryParent.GetRunData("Question1"))
        {
            case 1:
                myOptions[0].displayText = "Am I a mother?";
                myOptions[0].transition = "AmIMother";
                break;
            case 2:
                myOptions[0].displayText = "Are you a mother?";
                myOptions[0].transition = "AreYouMother";
                break;
            case 3:
                myOptions[0].displayText = "Is your mother a mother?";
                myOptions[0].transition = "IsYourMotherMother";
                break;
            // Only displayText is cleared here; the option's transition is left holding whatever
            // it had before.
            default:
                myOptions[0].displayText = "";
                break;
        }

        // The same 1-to-3 mapping is used for the second slot, driven by Question2.
        switch (StoryParent.GetRunData("Question2"))
        {
            case 1:
                myOptions[1].displayText = "Beef: Mashed or Blended?";
                myOptions[1].transition = "BeefMashed";
                break;
            case 2:
                myOptions[1].displayText = "What are some diet tips?";
                myOptions[1].transition = "WhatAreDietTips";
                break;
            case 3:
                myOptions[1].displayText = "Ever eaten a raw egg whole?";
                myOptions[1].transition = "EverEatenRawEgg";
                break;
            default:
                myOptions[1].displayText = "";
                break;
        }

        switch (StoryParent.GetRunData("Question3"))
        {
            case 1:
                myOptions[2].displayText = "Do you EVER smile?";
                myOptions[2].transition = "EverSmile";
                break;
            case 2:
                myOptions[2].displayText = "What's your funniest story?";
                myOptions[2].transition = "FunniestStory";
                break;
            case 3:
                myOptions[2].displayText = "I purposely ran over a puppy.";
                myOptions[2].transition = "RanOverPuppy";
                break;
            default:
                myOptions[2].displayText = "";
                break;
        }

        // This is the last slot; together the four switches write myOptions indices 0 to 3, so the
        // node needs at least four options.
        switch (StoryParent.GetRunData("Question4"))
        {
            case 1:
                myOptions[3].displayText = "Do you feel guilty?";
                myOptions[3].transition = "FeelGuilty";
                break;
            case 2:
                myOptions[3].displayText = "What's your guilty pleasure?";
                myOptions[3].transition = "GuiltyPleasure";
                break;
            case 3:
                myOptions[3].displayText = "ARE YOU GUILTY???";
                myOptions[3].transition = "AreYouGuilty";
                break;
            default:
                myOptions[3].displayText = "";
                break;
        }
    }
}
