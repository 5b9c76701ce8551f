/*
 * Checks, class by class, the rules that the jobs rest on. The option and decide tests build
 * options with ExampleScene.Choice or focus nodes directly, then read the run and save data those
 * calls leave. The ending, save, music, menu and Steam tests go through Play and the menu, with a
 * save file or PlayerPrefs entry written first to fix the starting progress.
 */
using System;
using System.IO;
using System.Linq;
using Steamworks;
using TMPro;
using UnityEngine;
using Xunit;

// The rules that the jobs rest on, grouped by part.
public class OptionRules : Game
{
    /// <summary>
    /// Builds an option with no transition that shows only when the variable equals the value.
    /// </summary>
    static Option Needs(string text, string variable, int value)
    {
        Option o = ExampleScene.Choice(text, "");
        o.myRequirement = new RequirementHolder(variable, value);
        return o;
    }

    [Fact]
    public void Options_show_by_requirement_in_run_or_save_data_and_hide_when_expired()
    {
        Play();
        StoryParent.SetRunData("Run", 1);
        StoryParent.SetRunData("Set", 1);
        StoryParent.SetRunData("Gone", 1);
        StoryParent.SetSaveData("Saved", 2);
        StoryNode node = scene.nodes[1];
        // What the test expects of each option. plain shows. run matches Run=1 and run other does
        // not, and save matches the saved 2. A variable never set counts as 0, so absent zero
        // shows and absent one hides, while present zero hides because Set is 1. expired hides
        // because Gone is set, and fresh shows. The single-space option hides.
        node.myOptions = new[]
        {
            ExampleScene.Choice("plain", ""), Needs("run", "Run", 1), Needs("run other", "Run", 2), Needs("save", "Saved", 2),
            Needs("absent zero", "Nothing", 0), Needs("present zero", "Set", 0), Needs("absent one", "Nothing", 1),
            ExampleScene.Choice("expired", "", expires: "Gone"), ExampleScene.Choice("fresh", "", expires: "NotYet"), ExampleScene.Choice(" ", ""),
        };
        // Set first to show that GetOptions clears it.
        StoryParent.hasClickedOption = true;
        Assert.Equal(new[] { "plain", "run", "save", "absent zero", "fresh" }, node.GetOptions().Select(o => o.displayText));
        Assert.False(StoryParent.hasClickedOption);
    }

    [Fact]
    public void Moves_cost_an_hour_and_at_zero_hours_go_to_the_interview()
    {
        Play();
        Press(MainTransition.Start);
        Choose("Get up");
        // With no hours left, an ordinary move goes to the interview instead of its target. It
        // still costs the hour, taking Hours to -1, and it turns the time panel off.
        StoryParent.runData["Hours"] = 0;
        theParent.TransitionToNode("InBed", false, false);
        Assert.Equal("InterviewEnter", At);
        Assert.False(theParent.time.shouldBeOn);
        Assert.Equal(-1, StoryParent.runData["Hours"]);
        // With the third argument true, the move reaches Naked1 and Hours stays 0, though from 5
        // the same call still takes one hour.
        StoryParent.runData["Hours"] = 0;
        theParent.TransitionToNode("Naked1", false, true);
        Assert.Equal("Naked1", At);
        Assert.Equal(0, StoryParent.runData["Hours"]);
        StoryParent.runData["Hours"] = 5;
        theParent.TransitionToNode("InBed", false, true);
        Assert.Equal(4, StoryParent.runData["Hours"]);
        // A true second argument resets Hours to 30.
        theParent.TransitionToNode("InBed", true, false);
        Assert.Equal(30, StoryParent.runData["Hours"]);
        StoryParent.runData["Hours"] = 7;
        theParent.myItemParent.AddItem(Items.Lard);
        // RESET goes to InBed, resets Hours to 30 and empties the bar. RETURNTOMENU brings the
        // menu back, turns the time and item panels off and leaves the bar empty.
        theParent.TransitionToNode("RESET", false, false);
        Assert.Equal("InBed", At);
        Assert.Equal(30, StoryParent.runData["Hours"]);
        Assert.Empty(ItemNames);
        theParent.myItemParent.AddItem(Items.Lard);
        theParent.TransitionToNode("RETURNTOMENU", false, false);
        Assert.True(theParent.main1.shouldBeOn);
        Assert.False(theParent.time.shouldBeOn || theParent.items.shouldBeOn);
        Assert.Empty(ItemNames);
    }

    /// <summary>
    /// Clearing hasClickedOption before OnTouch lets one button take each new option as a fresh
    /// click.
    /// </summary>
    void Click(OptionsNode button, Option o)
    {
        button.Setup(o);
        StoryParent.hasClickedOption = false;
        button.OnTouch();
    }

    [Fact]
    public void Items_replace_their_parts_and_clothes_go_by_value()
    {
        Play();
        Press(MainTransition.Start);
        OptionsNode button = theParent.optionsParent.myNodes[0];
        // Bug puppets replace the bugs item, and the batteries turn the flashlight into the lit
        // one. Visited adds nothing, so two items are left.
        foreach (string variable in new[] { "HasBugs", "HasBugPuppets", "Flashlight", "HasBatteries", "FlashlightWithBatteries", "Visited" })
        {
            Click(button, ExampleScene.Choice("", "InBed", sets: variable));
        }
        Assert.Equal(new[] { "BugPuppets", "LitFlashlight" }, ItemNames);
        // Each Clothes value adds its own item in order, 1 to 4, and the earlier items stay.
        foreach (int value in new[] { 1, 2, 3, 4 })
        {
            Option clothes = ExampleScene.Choice("", "InBed", sets: "Clothes");
            clothes.adjustsVarToValue = value;
            Click(button, clothes);
        }
        Assert.Equal(new[] { "BugPuppets", "LitFlashlight", "Suit", "Casual", "Armor", "Pasties" }, ItemNames);
    }

    [Fact]
    public void Options_set_hours_save_data_and_the_time_panel_and_take_one_click()
    {
        File.WriteAllText(SaveFile, "Time,20:");
        Play();
        Press(MainTransition.Start);
        OptionsNode button = theParent.optionsParent.myNodes[0];
        Option hours = ExampleScene.Choice("", "Naked1", sets: "Hours");
        hours.disableTime = true;
        // With Time 20 saved, setting Hours gives 20. disableTime turns the time panel off.
        Click(button, hours);
        Assert.Equal(20, StoryParent.runData["Hours"]);
        Assert.False(theParent.time.shouldBeOn);
        Option global = ExampleScene.Choice("", "Naked1", sets: "Medal");
        // forGlobalData writes the variable to save data only, and enableTime turns the panel back
        // on.
        global.forGlobalData = true;
        global.enableTime = true;
        Click(button, global);
        Assert.Equal(1, StoryParent.saveData["Medal"]);
        Assert.False(StoryParent.runData.ContainsKey("Medal"));
        Assert.True(theParent.time.shouldBeOn);
        button.OnTouch();
        Assert.Equal(19, StoryParent.runData["Hours"]);
    }
}

public class DecideRules : Game
{
    /// <summary>
    /// Plays the scene only on the first call in a test, then sets each name=value pair of runData
    /// as run data; an empty string sets nothing. It builds a node of the given type through the
    /// generic AddComponent by reflection, because the type is known only at run time. The four
    /// options start with no transition, so any transition read back was written by Focus.
    /// </summary>
    StoryNode Focus(Type type, string runData)
    {
        if (scene == null)
        {
            Play();
        }
        foreach (string pair in runData.Split(',', StringSplitOptions.RemoveEmptyEntries))
        {
            StoryParent.SetRunData(pair.Split('=')[0], int.Parse(pair.Split('=')[1]));
        }
        GameObject g = new GameObject(type.Name);
        StoryNode node = (StoryNode)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(g, null);
        node.myText = g.AddComponent<TextMeshPro>();
        node.music = new MusicNode();
        node.myOptions = Enumerable.Range(1, 4).Select(i => ExampleScene.Choice("Option " + i, "")).ToArray();
        node.Focus(theParent);
        return node;
    }

    /// <summary>
    /// Where two variables are both set, the lizard demon wins over clothes, and for both Gabby
    /// nodes a swallowed Gabby with the claymore gives the sword fight.
    /// </summary>
    [Theory]
    [InlineData(typeof(DecideRachelSeesKyle), "IsLizardDemon=1,Clothes=1", "InterviewLizardDemonKyle")]
    [InlineData(typeof(DecideRachelSeesKyle), "Clothes=1", "InterviewEnter5")]
    [InlineData(typeof(DecideRachelSeesKyle), "", "Naked1")]
    [InlineData(typeof(DecideAmnesiaInterview), "HasAmnesia=1", "InterviewAmnesia")]
    [InlineData(typeof(DecideAmnesiaInterview), "", "Interview2")]
    [InlineData(typeof(DecideFinalQuestion), "AskedQuestions=2", "KyleIsQuestion")]
    [InlineData(typeof(DecideFinalQuestion), "AskedQuestions=3", "FinishedQuestions")]
    [InlineData(typeof(DecideGabbyHasBeenSwallowed), "HasConsumedGabby=1", "InterviewGossipFromStomach1")]
    [InlineData(typeof(DecideGabbyHasBeenSwallowed), "", "InterviewGossip6")]
    [InlineData(typeof(DecideIfGabby), "HasConsumedGabby=1,HasClaymore=1", "SwordFight")]
    [InlineData(typeof(DecideIfGabby), "HasConsumedGabby=1", "GetBeaned")]
    [InlineData(typeof(DecideIfGabby), "HasClaymore=1", "SavedByGabby")]
    [InlineData(typeof(DecideLaserClaymore), "HasConsumedGabby=1,HasClaymore=1", "SwordFight")]
    [InlineData(typeof(DecideLaserClaymore), "HasConsumedGabby=1", "GetBeaned")]
    [InlineData(typeof(DecideLaserClaymore), "HasClaymore=1", "SavedByGabby")]
    [InlineData(typeof(DecideMalnutrition), "HadBreakfast=1", "Interview5")]
    [InlineData(typeof(DecideMalnutrition), "HadBadFood=1", "Interview5")]
    [InlineData(typeof(DecideMalnutrition), "", "NoFood1")]
    [InlineData(typeof(DecideNotes), "HasNotes=1", "Interview7")]
    [InlineData(typeof(DecideNotes), "", "NoNotes0")]
    [InlineData(typeof(DecideRachelsQuestion), "Clothes=2", "SwimmingGear")]
    [InlineData(typeof(DecideRachelsQuestion), "Clothes=3", "ArmorSuit")]
    [InlineData(typeof(DecideRachelsQuestion), "Clothes=4", "SkunkPasties")]
    [InlineData(typeof(DecideRachelsQuestion), "Clothes=1", "PerfectRun")]
    [InlineData(typeof(DecideTerribleFood), "HadBadFood=1", "VomitBadFood")]
    [InlineData(typeof(DecideTerribleFood), "", "Interview3")]
    public void Decide_nodes_send_the_first_option_by_run_data(Type type, string runData, string transition)
    {
        Assert.Equal(transition, Focus(type, runData).myOptions[0].transition);
    }

    [Fact]
    public void Decide_nodes_set_texts_and_counts_by_run_data()
    {
        // With HasAmnesia set, only the first option shows. After HasAmnesia is removed and the
        // node refocused, the other three come back with new texts.
        StoryNode amnesia = Focus(typeof(DecideAmnesiaInterview), "HasAmnesia=1");
        Assert.Equal(new[] { "Option 1" }, amnesia.GetOptions().Select(o => o.displayText));
        StoryParent.runData.Remove("HasAmnesia");
        amnesia.Focus(theParent);
        Assert.Equal(new[] { "Option 1", "Gossip about Neighbor", "Time Travel with Rachel", "Produce Bug Puppets" }, amnesia.GetOptions().Select(o => o.displayText));

        // Each QuestionN value picks that option's text. Question2 is unset, so option 2 stays
        // blank, and GetOptions drops it, leaving three transitions.
        StoryNode questions = Focus(typeof(DecideQuestions), "Question1=2,Question3=3,Question4=1");
        Assert.Equal(new[] { "Are you a mother?", "", "I purposely ran over a puppy.", "Do you feel guilty?" }, questions.myOptions.Select(o => o.displayText));
        Assert.Equal(new[] { "AreYouMother", "RanOverPuppy", "FeelGuilty" }, questions.GetOptions().Select(o => o.transition));

        // Focusing the final-question node counts one more asked question, from 1 to 2.
        Focus(typeof(DecideFinalQuestion), "AskedQuestions=1");
        Assert.Equal(2, StoryParent.runData["AskedQuestions"]);

        // While IsGhost is set, the ghost node ends its text with the ghost line and removes the
        // item. Once IsGhost is unset, the node shows only the plain line.
        theParent.myItemParent.AddItem(Items.IsGhost);
        StoryNode ghost = Focus(typeof(DecideHumanityReturning), "IsGhost=1");
        Assert.EndsWith("he ceased to be a ghost before he arrived.", ghost.myText.text);
        Assert.Empty(ItemNames);
        StoryParent.runData.Remove("IsGhost");
        ghost.Focus(theParent);
        Assert.Equal("Kyle hurried to the set.", ghost.myText.text);

        // The first bed node turns the HUD on. The exit-menu button waits until HasFirstEnded is
        // saved and GUIStuffOn runs again.
        Focus(typeof(FirstInBedNode), "");
        Assert.True(theParent.time.shouldBeOn && theParent.theLocation.shouldBeOn && theParent.items.shouldBeOn);
        Assert.False(theParent.exitMenuButton.shouldBeOn);
        StoryParent.SetSaveData("HasFirstEnded", 1);
        theParent.GUIStuffOn();
        Assert.True(theParent.exitMenuButton.shouldBeOn);
    }
}

public class EndingRules : Game
{
    [Fact]
    public void Good_interview_marks_the_game_completed()
    {
        // The suit sets Clothes, so saying hello reaches InterviewEnter5. The thank option then
        // saves both GoodInterview and HasCompleted.
        Play();
        Press(MainTransition.Start);
        Choose("Get up");
        Choose("Put on the suit");
        Choose("Head to the studio");
        Choose("Say hello");
        Assert.Equal("InterviewEnter5", At);
        Choose("Thank Rachel");
        Assert.Equal(1, StoryParent.GetSaveData("GoodInterview"));
        Assert.Equal(1, StoryParent.GetSaveData("HasCompleted"));
    }

    [Fact]
    public void Continue_for_the_same_ending_again_resets_through_RESET()
    {
        // With Time 12 saved, the second bug ending repeats the last one. The Continue after it
        // lands in bed with 12 hours and turns the Continue button off.
        File.WriteAllText(SaveFile, "Time,12:");
        Play(OS.Mobile);
        EatBugs();
        Press(MainTransition.Continue);
        Choose("Grab the flashlight");
        Choose("Eat the bugs under the bed");
        Assert.Equal(Endings.ByEatingBugBall, StoryParent.lastEnding);
        Press(MainTransition.Continue);
        Assert.Equal("InBed", At);
        Assert.Equal(12, StoryParent.runData["Hours"]);
        Assert.False(theParent.continueButton.shouldBeOn);
    }

    [Fact]
    public void Endings_grid_hints_stop_at_its_edges_and_the_final_stands_alone()
    {
        // Three endings are done. The six lit texts among the first twenty nodes sit in two
        // corners of the grid, so the neighbour hints stop at its edges. The final node keeps its
        // own text.
        File.WriteAllText(SaveFile, "DidntEatFood,1:HelpedHarry,1:KyleFindsLove,1:");
        Play();
        Press(MainTransition.Endings);
        EndingNode[,] grid = theParent.endingsParent.myList;
        Assert.Equal("Kyle\nWas Famous", theParent.endingsParent.final.myText.text);
        Assert.True(theParent.endingsParent.final.myText.enabled);
        Assert.Equal(new[] { grid[0, 0], grid[1, 0], grid[0, 1], grid[4, 2], grid[3, 3], grid[4, 3] }, theParent.endingsParent.myNodes.Take(20).Where(n => n.myText.enabled));
    }
}

public class SaveRules : Game
{
    [Fact]
    public void A_save_with_several_entries_is_read_whole()
    {
        // Spaces around a name or count and a trailing newline are tolerated, and a nonzero count
        // for an ending marks it completed.
        File.WriteAllText(SaveFile, "Time,20:CanSkip,1: Amnesia , 3:\n");
        Play();
        Assert.Equal(20, StoryParent.saveData["Time"]);
        Assert.Equal(34, StoryParent.runData["Hours"]);
        Assert.Equal(3, StoryParent.GetSaveData("Amnesia"));
        Assert.True(theParent.socialMediaButtons.shouldBeOn);
        Assert.True(StoryParent.endingsForUI[Endings.Amnesia].didComplete);
    }

    [Fact]
    public void Web_build_keeps_its_save_in_player_prefs()
    {
        // On Quit the web build saves under the saveData key of PlayerPrefs and writes no file.
        // The next web Play reads the entry back.
        Play(OS.Web);
        StoryParent.SetSaveData("Web", 2);
        Application.Quit();
        Assert.Contains("Web,2:", PlayerPrefs.GetString("saveData", ""));
        Assert.False(File.Exists(SaveFile));
        Play(OS.Web);
        Assert.Equal(2, StoryParent.GetSaveData("Web"));
    }
}

public class MusicRules : Game
{
    [Fact]
    public void Back_tracks_play_twice_each_then_the_next_round_and_round()
    {
        // Every clip lasts one second, and sampling at 0.5 seconds and then each second lands
        // mid-clip. Each back track is heard twice before the next, and after Secondary the cycle
        // returns to Theme.
        scene = ExampleScene.Build(OS.WindowsAndOther);
        foreach (AudioClip clip in scene.theMusic.myClips)
        {
            clip.length = 1;
        }
        string[] heard = Enumerable.Range(0, 8).Select(i =>
        {
            scene.Run(i == 0 ? 0.5f : 1);
            return scene.theMusic.myAudioSource.clip.name;
        }).ToArray();
        Assert.Equal(new[] { "Theme", "Theme", "ThemeRepeat", "ThemeRepeat", "Secondary", "Secondary", "Theme", "Theme" }, heard);
    }
}

public class MenuRules : Game
{
    [Theory]
    [InlineData(OS.Web, true)]
    [InlineData(OS.Mobile, false)]
    public void Builds_hide_and_show_their_buttons(OS os, bool isSteam)
    {
        // deactivate is off in both builds, and bagookIfMobile is on everywhere but mobile. The
        // Steam flag picks which pair of link buttons shows. With no ending saved, the title reads
        // "is".
        Play(os, isSteam);
        Assert.False(theParent.deactivate.activeSelf);
        Assert.Equal(os != OS.Mobile, theParent.bagookIfMobile.activeSelf);
        Assert.Equal(!isSteam, theParent.patreonButton.activeSelf && theParent.twitch2Button.activeSelf);
        Assert.Equal(isSteam, theParent.metamorphsButton.activeSelf && theParent.duckyButton.activeSelf);
        Assert.Equal("Kyle is\nFamous", scene.title.myText.text);
    }

    [Fact]
    public void The_other_build_links_to_Patreon_and_Twitch()
    {
        File.WriteAllText(SaveFile, "CanSkip,1:");
        Play(OS.WindowsAndOther, false);
        Press(MainTransition.Patreon);
        Press(MainTransition.Twitch);
        Assert.Equal(new[] { "https://www.patreon.com/example_dev", "https://www.twitch.tv/example_dev" }, Application.openedURLs);
    }

    [Fact]
    public void Web_build_opens_no_link()
    {
        // The web save lives in PlayerPrefs, so CanSkip is put there. A link press on the web
        // build records no address.
        PlayerPrefs.SetString("saveData", "CanSkip,1:");
        Play(OS.Web);
        Press(MainTransition.Metamorphs);
        Assert.Empty(Application.openedURLs);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void Shill_is_never_the_last_on_steam(bool isSteam)
    {
        Play(OS.WindowsAndOther, isSteam);
        GameObject[] shills = theParent.randomShill.getRandom;
        bool[] seen = new bool[shills.Length];
        // Each of four hundred draws leaves exactly one shill on. The first three shills are all
        // seen, and the fourth appears only outside Steam.
        for (int i = 0; i < 400; i++)
        {
            theParent.randomShill.GetRandomizedShill();
            Assert.Single(shills, s => s.activeSelf);
            seen[Array.FindIndex(shills, s => s.activeSelf)] = true;
        }
        Assert.Equal(new[] { true, true, true, !isSteam }, seen);
    }

    [Fact]
    public void Touch_counts_only_as_a_began_touch_on_an_input_collider()
    {
        Play(OS.Mobile);
        MainMenuButton start = scene.ShownButton(MainTransition.Start);
        // A touch over the button that is only moving presses nothing.
        Touch touch = new Touch { position = ExampleScene.ScreenPoint(start), phase = TouchPhase.Moved };
        Input.touches = new[] { touch };
        scene.Run(0.1f);
        // Without the Input tag, a click does not press the button either, and the menu stays.
        start.gameObject.tag = "Untagged";
        scene.Click(start);
        Assert.True(theParent.main1.shouldBeOn);
        start.gameObject.tag = "Input";
        touch.phase = TouchPhase.Began;
        // A began touch outside the screen comes first in the list. The began touch on the button
        // still leaves the menu on after 0.1 seconds, and the click with the tag back starts the
        // game.
        Input.touches = new[] { new Touch { position = new Vector3(-1, -1, 0), phase = TouchPhase.Began }, touch };
        scene.Run(0.1f);
        Assert.True(theParent.main1.shouldBeOn);
        scene.Click(start);
        Assert.False(theParent.main1.shouldBeOn);
    }
}

public class SteamRules : Game
{
    [Fact]
    public void An_owned_game_gets_its_achievement_when_an_ending_is_reached()
    {
        // Owned before Play, so the manager initialises. Calling Init again after the ending
        // reloads only stored achievements, so had being true shows that the achievement was both
        // set and stored.
        SteamAPI.owned = true;
        Play();
        Assert.True(SteamworksManager.m_bInitialized);
        EatBugs();
        SteamAPI.Init();
        Assert.True(SteamUserStats.GetAchievement("AteBugBall", out bool had) && had);
    }
}
