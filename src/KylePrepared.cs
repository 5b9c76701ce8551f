/*
 * This is the ending-screen node. On focus it records progress in save data, fills its text with a
 * title for the ending last used, switches the parent into its end-of-run state and starts the
 * cycling back-track music. DecideTextForEnd builds the title and, for each ending, sets a save
 * key once and reports an achievement through SteamworksManager. Reaching GoodInterview also sets
 * HasCompleted.
 */
using UnityEngine;

public class KylePrepared : StoryNode
{
    /// <summary>
    /// These buttons are shown or hidden through shouldBeOn; only the mobile branch changes them
    /// here.
    /// </summary>
    public OffAndOn continueButton;
    public OffAndOn exitButton;

    public override void Focus(StoryParent fromParent)
    {

        base.Focus(fromParent);

        // On mobile, normal option handling is set aside in favour of the continue button; on
        // other systems both buttons keep their earlier state.
        if(StoryParent.oS == OS.Mobile)
        {
            StoryParent.ignoreOptions = true;
            continueButton.shouldBeOn = true;
            exitButton.shouldBeOn = false;
        }

        // This is set on every ending, so any finished run marks skipping as allowed.
        StoryParent.SetSaveData("CanSkip", 1);
        // DecideTextForEnd is called both for the title and for its save and achievement side
        // effects.
        myText.text = DecideTextForEnd();

        // The parent is handed control to switch on its end-of-run interface.
        fromParent.EndRunStuffOn();

        // BackTrack does nothing while a back-track cycle is already running, so focusing this
        // node again does not restart the music.
        MusicManager.BackTrack();

        // HasFirstEnded is set for every ending, unlike HasCompleted below.
        StoryParent.SetSaveData("HasFirstEnded", 1);

        if (StoryParent.theParent.lastEndingUsed == Endings.GoodInterview)
        {
            StoryParent.SetSaveData("HasCompleted", 1);
        }
    }

    /// <summary>
    /// This maps lastEndingUsed to a two-line title whose second line is tinted with a TextMeshPro
    /// colour tag. An ending without a case returns an empty string and records nothing.
    /// </summary>
    public string DecideTextForEnd()
    {
        string toReturn = "";
        switch(StoryParent.theParent.lastEndingUsed)
        {
            case Endings.NoClothes:
                toReturn = "Kyle Prepared\n<#AB3B3B>by Being a Nudist";
                // Each case pairs a save key with an achievement id, and the names often differ
                // (NoClothes saves DidntHaveClothes but reports NoClothes), so both must be set
                // when adding a case.
                DoSaveStuffFor("DidntHaveClothes");
                SteamworksManager.SetAchieve("NoClothes");
                break;
            case Endings.NoFood:
                toReturn = "Kyle Prepared\n<#AB3B3B>by Starving Himself";
                DoSaveStuffFor("DidntEatFood");
                SteamworksManager.SetAchieve("Hunger");
                break;
            case Endings.KyleLizardDemon:
                toReturn = "Kyle Prepared\n<#AB3B3B>by Being a Lizard";
                DoSaveStuffFor("KyleLizardDemon");
                SteamworksManager.SetAchieve("LizardDemon1");
                break;
            case Endings.RachelLizardDemon:
                toReturn = "Rachel Prepared\n<#AB3B3B>by Being a Lizard";
                DoSaveStuffFor("RachelLizardDemon");
                SteamworksManager.SetAchieve("LizardDemon2");
            break;
            case Endings.ByPretendingDie:
                toReturn = "Kyle Prepared\n<#AB3B3B>by \"dying\"";
                DoSaveStuffFor("PretendingToDie");
                SteamworksManager.SetAchieve("Died");
                break;
            case Endings.ByEatingBugBall:
                toReturn = "Kyle Prepared\n<#AB3B3B>by Eating Bugs";
                DoSaveStuffFor("ByEatingBugBall");
                SteamworksManager.SetAchieve("AteBugBall");
                break;
            case Endings.ByShiftingBlame:
                toReturn = "Kyle Prepared\n<#AB3B3B>by Blaming Others";
                DoSaveStuffFor("ByShiftingBlame");
                SteamworksManager.SetAchieve("BlamedRachel");
                break;
            case Endings.ByRunningAway:
                toReturn = "Kyle Prepared\n<#AB3B3B>by Running Away";
                DoSaveStuffFor("ByRunningAway");
                SteamworksManager.SetAchieve("RanAway");
                break;
            case Endings.InterviewTechnoJim:
                toReturn = "Kyle\n<#AB3B3B>Interviewed \"Rachel\"";
                DoSaveStuffFor("InterviewTechnoJim");
                SteamworksManager.SetAchieve("TechnoJim");
                break;
            case Endings.TalkingAboutNeighbor:
                toReturn = "Kyle\n<#AB3B3B>Talked About Gabby";
                DoSaveStuffFor("TalkingAboutNeighbor");
                SteamworksManager.SetAchieve("Gossip");
                break;
            case Endings.TimeTravelKyle:
                toReturn = "Kyle\n<#AB3B3B>Ended Up in Bed";
                DoSaveStuffFor("TimeTravelKyle");
                SteamworksManager.SetAchieve("TimeTravel1");
                break;
            case Endings.RachelEscapes:
                toReturn = "Kyle\n<#AB3B3B>Let Rachel Go";
                DoSaveStuffFor("RachelEscapes");
                SteamworksManager.SetAchieve("RachelEscapes");
                break;
            case Endings.KyleSolvesCrime:
                toReturn = "Kyle\n<#AB3B3B>Solved a Crime";
                DoSaveStuffFor("KyleSolvesCrime");
                SteamworksManager.SetAchieve("SolvedCrime");
                break;
            case Endings.GotSaved:
                toReturn = "Rachel\n<#AB3B3B>Started a New Show";
                DoSaveStuffFor("GotSaved");
                SteamworksManager.SetAchieve("GotSaved");
            break;
            case Endings.KyleFindsLove:
                toReturn = "Kyle\n<#AB3B3B>Was Famous";
                DoSaveStuffFor("KyleFindsLove");
                SteamworksManager.SetAchieve("KyleWasFamous");
                break;
            case Endings.Amnesia:
                toReturn = "Kyle\n<#AB3B3B>Forgot Everything";
                DoSaveStuffFor("Amnesia");
                SteamworksManager.SetAchieve("HadAmnesia");
                break;
            case Endings.GoodInterview:
                toReturn = "Kyle Prepared\n<#AB3B3B>Very Well";
                DoSaveStuffFor("GoodInterview");
                SteamworksManager.SetAchieve("GoodInterview");
                break;
            case Endings.TimeTravelRachel:
                toReturn = "Kyle and Rachel\n<#AB3B3B>Took a Trip";
                DoSaveStuffFor("TimeTravelRachel");
                SteamworksManager.SetAchieve("TimeTravel2");
                break;
            case Endings.BugPuppets:
                toReturn = "Kyle Prepared\n<#AB3B3B>an Average Episode";
                DoSaveStuffFor("BugPuppets");
                SteamworksManager.SetAchieve("BugPuppets");
                break;
            case Endings.LardInterview:
                toReturn = "Kyle\n<#AB3B3B>Consumed";
                DoSaveStuffFor("LardInterview");
                SteamworksManager.SetAchieve("Lard");
                break;
            case Endings.HelpedHarry:
                toReturn = "Kyle\n<#AB3B3B>Helped a Friend";
                DoSaveStuffFor("HelpedHarry");
                SteamworksManager.SetAchieve("HelpedHarry");
                break;
        }
        return toReturn;
    }

    /// <summary>
    /// The key is added with value 1 only if absent; an existing entry is left unchanged, so
    /// repeating an ending never overwrites it.
    /// </summary>
    public void DoSaveStuffFor(string forThis)
    {
        if (!StoryParent.saveData.ContainsKey(forThis)) {
            StoryParent.saveData.Add(forThis, 1);
        }
    }

}
