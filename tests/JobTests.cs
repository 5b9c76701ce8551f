/*
 * Drives the example scene through each job as a player would, checking what StoryParent, the
 * nodes and the menu hold after set waits of the player loop. Most tests write a save file before
 * Play so the game starts from chosen progress. They then press menu buttons or choose options by
 * their shown text, and the waits are picked to land before or after a slide or fade. The trailer
 * and animation tests clear the loop and build their components by hand with Make. The Steam test
 * captures the error stream and changes the Steam state.
 */
using System;
using System.IO;
using System.Linq;
using Steamworks;
using UnityEngine;
using Xunit;

// One test for each job of ../shared/JOBS.md, in its order.
public class JobTests : Game
{
    [Fact]
    public void MainMenu_comes_on_from_the_save()
    {
        // Written before Build so that loading reads it. No Time entry is given, and the next
        // assertion shows Time defaulting to 30.
        File.WriteAllText(SaveFile, "CanSkip,1:KyleFindsLove,1:");
        scene = ExampleScene.Build(OS.WindowsAndOther);
        Assert.Equal(30, StoryParent.saveData["Time"]);
        // At 0.4 seconds the menu is not yet on and the loading screen is gone. By 0.6 both menu
        // halves are on, and the social-media buttons follow by 1.1.
        scene.Run(0.4f);
        Assert.False(theParent.main1.shouldBeOn);
        Assert.False(theParent.loading.activeSelf);
        Assert.Equal("Theme", scene.theMusic.myAudioSource.clip.name);
        scene.Run(0.2f);
        Assert.True(theParent.main1.shouldBeOn && theParent.main2.shouldBeOn);
        Assert.False(theParent.socialMediaButtons.shouldBeOn);
        scene.Run(0.5f);
        Assert.True(theParent.socialMediaButtons.shouldBeOn);
        Assert.True(theParent.metamorphsButton.activeSelf && theParent.duckyButton.activeSelf);
        Assert.False(theParent.patreonButton.activeSelf || theParent.twitch2Button.activeSelf);
        Assert.True(theParent.deactivate.activeSelf && theParent.bagookIfMobile.activeSelf);
        // With KyleFindsLove saved the title reads "was"; MenuRules sees the "is" title when no
        // ending is saved.
        Assert.Equal("Kyle was\nFamous", scene.title.myText.text);
        // Only a completed ending shows its activated fill sprite, so the filter yields exactly
        // the one saved ending.
        Assert.Equal(new[] { Endings.KyleFindsLove }, scene.menuEndings.Where(ui => ui.myFillSpriteRenderer.sprite == ui.activated).Select(ui => ui.myEnding));
    }

    [Fact]
    public void Start_resets_the_run_and_slides_in_the_start_node()
    {
        // The Phone entry puts a Phone item in the bar when the run starts, and the saved Time of
        // 20 goes with 34 hours, the same figure SaveRules checks.
        File.WriteAllText(SaveFile, "Phone,1:Time,20:");
        Play();
        // Clicked without Press so the states half a second and 0.8 seconds into the slide-in can
        // be checked.
        scene.Click(scene.ShownButton(MainTransition.Start));
        scene.Run(0.5f);
        Assert.False(theParent.main1.shouldBeOn);
        Assert.Equal(34, StoryParent.runData["Hours"]);
        Assert.Equal(new[] { "Phone" }, ItemNames);
        // The music is lowered below half volume while the start node comes in. No node is active
        // at 0.5 seconds, and the Start node is there by 0.8. Its single option appears only by
        // 1.5.
        Assert.True(scene.theMusic.myAudioSource.volume < 0.5f);
        Assert.Null(StoryNode.active);
        scene.Run(0.3f);
        Assert.Equal("Start", At);
        Assert.Empty(Options);
        scene.Run(0.7f);
        Assert.Equal(new[] { "Get up" }, Options);
    }

    [Fact]
    public void Choosing_an_option_sets_its_variable_item_and_expiry_and_moves()
    {
        Play();
        Press(MainTransition.Start);
        Choose("Get up");
        Assert.Equal(new[] { "Grab the flashlight", "Put on the suit", "Sleep in", "Head to the studio" }, Options);
        OptionsNode first = scene.ShownOptions()[0];
        int hours = StoryParent.runData["Hours"];
        scene.Click(first);
        // The click sound starts at once. The variable, the item and the hour cost show only after
        // Run.
        Assert.Contains(first.myClickSource, source => source.isPlaying);
        scene.Run(1.5f);
        // Grabbing the flashlight sets both Flashlight and TookFlashlight, adds its item and takes
        // one hour.
        Assert.Equal(1, StoryParent.runData["Flashlight"]);
        Assert.Equal(1, StoryParent.runData["TookFlashlight"]);
        Assert.Equal(new[] { "Flashlight" }, ItemNames);
        Assert.Equal(hours - 1, StoryParent.runData["Hours"]);
        Assert.Equal(new[] { "Eat the bugs under the bed", "Put on the suit", "Sleep in", "Head to the studio" }, Options);
        OptionsNode[] shown = scene.ShownOptions();
        // The back colour tells the kind of option: the bug option that replaced the flashlight is
        // special, the suit is normal, and the studio option, which leaves the room, uses the
        // room-leave colour.
        Assert.Equal(shown[0].specialBack, shown[0].myBack.color);
        Assert.Equal(shown[1].normalBack, shown[1].myBack.color);
        Assert.Equal(shown[3].roomLeaveBack, shown[3].myBack.color);
    }

    [Fact]
    public void Branching_node_sends_the_story_by_run_data()
    {
        Play();
        Press(MainTransition.Start);
        Choose("Get up");
        Choose("Head to the studio");
        // With no clothes chosen, saying hello goes to Naked1, the empty-run-data case that
        // DecideRules checks for DecideRachelSeesKyle.
        Assert.Equal("InterviewEnter", At);
        Choose("Say hello");
        Assert.Equal("Naked1", At);
    }

    [Fact]
    public void Reaching_an_ending_saves_it_and_shows_its_title()
    {
        Play();
        EatBugs();
        Assert.Equal("KylePrepared", At);
        Assert.Equal("Kyle Prepared\n<#AB3B3B>by Eating Bugs", StoryNode.active.myText.text);
        // The ending is recorded in save data, along with skipping and a first ending.
        // HasCompleted stays 0 because this is not the good interview that EndingRules checks.
        foreach (string key in new[] { "ByEatingBugBall", "CanSkip", "HasFirstEnded" })
        {
            Assert.Equal(1, StoryParent.GetSaveData(key));
        }
        Assert.Equal(0, StoryParent.GetSaveData("HasCompleted"));
        Assert.True(theParent.endingsNumber.shouldBeOn);
        Assert.Equal("Endings Unlocked: 1/21", theParent.numberOfEndings.myText.text);
        Assert.Equal("ThemeRepeat", scene.theMusic.myAudioSource.clip.name);
        // The game is unowned, so Steam never initialised: GetAchievement returns false and
        // reports the achievement as unachieved.
        Assert.False(SteamUserStats.GetAchievement("AteBugBall", out bool had) || had);
        // On the desktop build the Continue button stays off, and the ending offers two options
        // instead.
        Assert.False(theParent.continueButton.shouldBeOn);
        Assert.Equal(new[] { "Back to the menu", "Try again" }, Options);
    }

    [Fact]
    public void Continue_on_mobile_starts_again_in_bed_at_the_first_press()
    {
        Play(OS.Mobile);
        EatBugs();
        // On mobile the ending offers Continue and no options.
        Assert.True(theParent.continueButton.shouldBeOn);
        Assert.Empty(Options);
        Press(MainTransition.Continue);
        Assert.Equal("InBed", At);
        // Continue restarts in bed with Hours set to the saved Time, which is 30 by default;
        // EndingRules gets 12 from a saved Time of 12. The HUD goes off and the item bar is
        // emptied.
        Assert.Equal(30, StoryParent.runData["Hours"]);
        Assert.False(theParent.continueButton.shouldBeOn || theParent.endingsNumber.shouldBeOn);
        Assert.Empty(ItemNames);
    }

    [Fact]
    public void Endings_screen_shows_done_endings_and_hints_their_neighbours()
    {
        // Only this ending is done. The grid shows its title and hint texts for its four
        // neighbours, and every other node text stays disabled.
        File.WriteAllText(SaveFile, "ByEatingBugBall,1:");
        Play();
        Press(MainTransition.Endings);
        Assert.False(theParent.main1.shouldBeOn);
        Assert.True(theParent.endings.shouldBeOn && theParent.backToMenuButton.shouldBeOn);
        EndingNode[,] grid = theParent.endingsParent.myList;
        // The done ending keeps its title here without the colour tag used on the ending node.
        // grid[0,1] holds one neighbour's hint.
        Assert.Equal("Kyle Prepared\nby Eating Bugs", grid[1, 1].myText.text);
        Assert.Equal("Play dead", grid[0, 1].myText.text);
        Assert.Equal(new[] { "Forget to dress", "Play dead", "Kyle Prepared\nby Eating Bugs", "It wasn't Kyle", "Bugs on strings" },
            theParent.endingsParent.myNodes.Where(n => n.myText.enabled).Select(n => n.myText.text));
        Press(MainTransition.BackToMenu);
        Assert.False(theParent.endings.shouldBeOn);
        Assert.True(theParent.main1.shouldBeOn);
    }

    [Fact]
    public void Progress_is_saved_on_return_and_quit_and_read_at_the_next_start()
    {
        Play();
        EatBugs();
        Choose("Back to the menu");
        string saved = File.ReadAllText(SaveFile);
        // Every entry is a name, a comma, a count and a colon, with nothing before, between or
        // after the entries.
        Assert.Matches("^([A-Za-z]+,[0-9]+:)+$", saved);
        Assert.Contains("ByEatingBugBall,1:", saved);
        // Set after the return to the menu, so it can reach the file only if Application.Quit
        // saves too. The second Play then reads both entries back from the same folder, because
        // the constructor ran only once.
        StoryParent.SetSaveData("Extra", 5);
        Application.Quit();
        Play();
        Assert.Equal(1, StoryParent.GetSaveData("ByEatingBugBall"));
        Assert.Equal(5, StoryParent.GetSaveData("Extra"));
    }

    [Fact]
    public void Items_bar_adds_removes_centres_and_clears()
    {
        Play();
        ItemsParent bar = theParent.myItemParent;
        bar.AddItem(Items.Flashlight);
        bar.AddItem(Items.Lard);
        bar.AddItem(Items.Phone);
        scene.Run(1);
        Assert.Equal(new[] { "Flashlight", "Lard", "Phone" }, ItemNames);
        // Items are centred with a 0.75 spacing. Three items sit at -0.75, 0 and 0.75; after Lard
        // is removed, the two left sit at -0.375 and 0.375.
        Assert.Equal(new[] { -0.75, 0, 0.75 }, bar.myItemsNode.Select(i => Math.Round(i.transform.localPosition.x, 3)));
        bar.RemoveItem(Items.Lard);
        scene.Run(1);
        Assert.Equal(new[] { -0.375, 0.375 }, bar.myItemsNode.Select(i => Math.Round(i.transform.localPosition.x, 3)));
        // Kept to show that Start destroys the item objects and does not just empty the list.
        GameObject first = bar.myItemsNode[0].gameObject;
        Press(MainTransition.Start);
        Assert.Empty(ItemNames);
        Assert.DoesNotContain(first, PlayerLoop.objects);
    }

    [Fact]
    public void Node_music_orders_start_continue_stop_and_fade()
    {
        Play();
        AudioSource music = scene.theMusic.myAudioSource;
        // Node 1 is refocused with a new music order each time, so every step acts on the music
        // left by the step before.
        StoryNode node = scene.nodes[1];
        void Focus(MusicNode order, float seconds)
        {
            node.music = order;
            node.Focus(theParent);
            scene.Run(seconds);
        }
        // startNew plays the given track and loops it when shouldRepeat is set. startOrContinue on
        // the same track keeps it looping, stop halts it, and startOrContinue on the stopped
        // source plays the new track.
        Focus(new MusicNode { startNew = true, theMusic = Music.Fight, shouldRepeat = true }, 0.5f);
        Assert.True(music.isPlaying && music.loop && music.clip.name == "Fight");
        Focus(new MusicNode { startOrContinue = true, theMusic = Music.Fight }, 0);
        Assert.True(music.loop);
        Focus(new MusicNode { stop = true }, 0);
        Assert.False(music.isPlaying);
        Focus(new MusicNode { startOrContinue = true, theMusic = Music.Upbeat }, 0);
        Assert.True(music.isPlaying && music.clip.name == "Upbeat");
        // fade silences the music within half a second. slowFade is still audible at lowered
        // volume after half a second and silent 1.5 seconds later. backTrack brings back the
        // repeat theme.
        Focus(new MusicNode { fade = true }, 0.5f);
        Assert.False(music.isPlaying);
        Focus(new MusicNode { startNew = true }, 0);
        Focus(new MusicNode { slowFade = true }, 0.5f);
        Assert.True(music.isPlaying && music.volume < 0.5f);
        scene.Run(1.5f);
        Assert.False(music.isPlaying);
        Focus(new MusicNode { backTrack = true }, 0);
        Assert.True(music.isPlaying && music.clip.name == "ThemeRepeat");
    }

    [Fact]
    public void Hud_shows_hours_and_location_and_plays_node_sounds()
    {
        Play();
        Press(MainTransition.Start);
        Assert.Equal("Kyle has 42 hours left.\n\n<#AB3B3B>He must choose his actions wisely.", StoryNode.active.myText.text);
        Choose("Get up");
        // After the first move the time panel reads 42 hours and the location panel names the
        // room.
        Assert.Equal("Time Until Interview: <#f1f1f1>\n42 <#AB3B3B>hours", scene.hours.myText.text);
        Assert.Equal("Bedroom", scene.where.myText.text);
        Choose("Head to the studio");
        // Entering the studio plays its jingle as a one-shot on the parent's audio source.
        Assert.Equal("BroadcastStartJingle", theParent.myAudioSource.lastOneShot.name);
    }

    [Fact]
    public void Menu_links_open_their_addresses_and_exit_quits_and_saves()
    {
        // CanSkip in the save goes with the social-media buttons being on, as SaveRules checks.
        File.WriteAllText(SaveFile, "CanSkip,1:");
        Play();
        // Each link button opens its own address, and Application.openedURLs records them in press
        // order.
        foreach (MainTransition link in new[] { MainTransition.Twitter, MainTransition.Discord, MainTransition.Metamorphs, MainTransition.Ducky })
        {
            Press(link);
        }
        Assert.Equal(new[] { "https://twitter.com/example_dev", "https://discord.gg/INVITE_CODE", "https://twitter.com/example_studio", "https://store.steampowered.com/app/STEAM_APP_ID/" }, Application.openedURLs);
        // Set just before Exit, so finding it in the file shows that Exit saves as well as
        // stopping play.
        StoryParent.SetSaveData("Quitting", 1);
        Press(MainTransition.Exit);
        Assert.False(Application.isPlaying);
        Assert.Contains("Quitting,1:", File.ReadAllText(SaveFile));
    }

    [Fact]
    public void Touch_on_mobile_presses_the_button_under_it()
    {
        Play(OS.Mobile);
        Press(MainTransition.Start);
        Assert.False(theParent.main1.shouldBeOn);
        Assert.Equal("Start", At);
    }

    [Fact]
    public void Shill_comes_on_at_each_return_after_the_first()
    {
        Play();
        Assert.DoesNotContain(theParent.randomShill.getRandom, shill => shill.activeSelf);
        EatBugs();
        scene.Click(scene.ShownOptions()[0]);
        scene.Run(0.4f);
        // None was on at the first menu. Within 0.4 seconds of choosing Back to the menu, exactly
        // one shill is on, and the ending social panel follows by 0.6.
        Assert.Single(theParent.randomShill.getRandom, shill => shill.activeSelf);
        Assert.False(theParent.endingSocial.shouldBeOn);
        scene.Run(0.2f);
        Assert.True(theParent.endingSocial.shouldBeOn);
    }

    [Fact]
    public void Trailer_activates_each_piece_at_its_time()
    {
        PlayerLoop.Clear(typeof(StoryParent).Assembly);
        EntrySecond entry = Make<EntrySecond>();
        entry.myAudioSource = Sound(entry);
        entry.transform.localPosition = new Vector3(5, 0, 0);
        FadeOutGrey grey = Make<FadeOutGrey>();
        grey.myRenderer = grey.gameObject.AddComponent<SpriteRenderer>();
        GetRidOfMain rid = Make<GetRidOfMain>();
        rid.myAnim = rid.gameObject.AddComponent<Animator>();
        KyleIsFamousPiece famous = Make<KyleIsFamousPiece>();
        famous.mySource = Sound(famous);
        famous.coverKyle = Make<SpriteRenderer>();
        famous.coverIs = Make<SpriteRenderer>();
        famous.coverFamous = Make<SpriteRenderer>();
        KylePrepObj prep = Make<KylePrepObj>();
        prep.activateThis = new GameObject("Prepared");
        prep.activateThis.SetActive(false);
        prep.kyle = Make<SpriteRenderer>();
        prep.prepare = Make<SpriteRenderer>();
        SecondaryBigo bigo = Make<SecondaryBigo>();
        TrailerPiece[] pieces = { entry, grey, rid, famous, prep, bigo };
        // Times pair with pieces by index: the entry at 0, the grey fade at 0.5, the remover and
        // the famous piece at 1, the prepared piece at 2 and the big piece at 3.
        float[] times = { 0, 0.5f, 1, 1, 2, 3 };
        Make<TrailerControl>().trailerNodes = pieces.Select((p, i) => new TrailerNode { time = times[i], myPiece = p }).ToArray();
        PlayerLoop.Play();
        // At 0.3 seconds only the entry piece has started, with its sound.
        Frames(0.3f);
        Assert.True(entry.isActive && entry.myAudioSource.isPlaying);
        Assert.False(grey.isActive);
        // By 1.5 seconds the grey fade is fully transparent and the remover has fired one Remove
        // trigger. The famous piece plays its sound with the first cover off and the second still
        // on.
        Frames(1.2f);
        Assert.True(grey.myRenderer.color.a <= 0);
        Assert.Equal(new[] { "Remove" }, rid.myAnim.triggers);
        Assert.True(famous.mySource.isPlaying && !famous.coverKyle.enabled && famous.coverIs.enabled);
        // By 3.5 seconds all covers are off and the prepared object is active with its sprites
        // hidden. The big piece has grown to a scale of at least 80, and the entry piece has moved
        // from x = 5 to the origin and turned 14 degrees about z.
        Frames(2);
        Assert.False(famous.coverIs.enabled || famous.coverFamous.enabled);
        Assert.True(prep.activateThis.activeSelf && !prep.kyle.enabled && !prep.prepare.enabled);
        Assert.True(bigo.transform.localScale.x >= 80);
        Assert.Equal(0, Vector3.Distance(entry.transform.localPosition, Vector3.zero), 3);
        Assert.Equal(Quaternion.Euler(0, 0, 14).z, entry.transform.localRotation.z, 3);
    }

    [Fact]
    public void Animations_fire_move_and_zoom_on_their_timers()
    {
        PlayerLoop.Clear(typeof(StoryParent).Assembly);
        EndingAnimationParent ending = Make<EndingAnimationParent>();
        ending.myAnim = ending.gameObject.AddComponent<Animator>();
        TerribleThingsParent terrible = Make<TerribleThingsParent>();
        terrible.myAnim = terrible.gameObject.AddComponent<Animator>();
        terrible.myCamera = Make<Camera>();
        terrible.whiteFade = Make<SpriteRenderer>();
        terrible.myAudioSource = Sound(terrible);
        ZoomInSlow zoom = Make<ZoomInSlow>();
        zoom.myCamera = Make<Camera>();
        GhostUpDown ghost = Make<GhostUpDown>();
        ExampleNodeParent strip = Make<ExampleNodeParent>();
        strip.myCamera = Make<Camera>();
        strip.jumpToThis = Make<Transform>();
        strip.jumpToThis.position = new Vector3(6, 0, 0);
        strip.myNodes = new ExampleNode[5];
        for (int i = 0; i < 5; i++)
        {
            ExampleNode node = strip.myNodes[i] = Make<ExampleNode>();
            node.myAnim = node.gameObject.AddComponent<Animator>();
            node.top = new GameObject();
            node.topMore = new GameObject();
            node.bottom = new GameObject();
            node.bottomMore = new GameObject();
            // Five nodes spaced 3 apart start at x = -13.9, -10.9, -7.9, -4.9 and -1.9.
            node.transform.position = new Vector3(i * 3 - 13.9f, 0, 0);
        }
        strip.allNodes = strip.myNodes.Select(n => n.transform).ToArray();
        PlayerLoop.Play();
        Assert.True(terrible.myAudioSource.isPlaying);
        Assert.False(strip.myNodes[0].top.activeSelf);
        float highest = 0;
        // Thirty 0.05-second frames make 1.5 seconds. The ghost must rise at some point in them
        // but never go below y = 0.
        for (int i = 0; i < 30; i++)
        {
            Frames(0.05f);
            highest = Math.Max(highest, ghost.transform.localPosition.y);
            Assert.True(ghost.transform.localPosition.y >= 0);
        }
        Assert.True(highest > 0);
        // By 1.5 seconds the ending animation has fired once and node 0 has come in while node 1
        // has not. The two cameras have moved from size 5 in opposite directions, and the
        // terrible-things animation has not fired yet.
        Assert.Equal(new[] { "Fire" }, ending.myAnim.triggers);
        Assert.Contains("ComeIn", strip.myNodes[0].myAnim.triggers);
        Assert.Empty(strip.myNodes[1].myAnim.triggers);
        Assert.True(terrible.myCamera.orthographicSize > 5 && zoom.myCamera.orthographicSize < 5);
        Assert.Empty(terrible.myAnim.triggers);
        // By 4 seconds that animation has fired once and the white fade is nearly clear. Node 0 is
        // right of the origin and node 1 left of its start. The strip camera still reads 5 until
        // it widens by 8 seconds.
        Frames(2.5f);
        Assert.Equal(new[] { "Fire" }, terrible.myAnim.triggers);
        Assert.True(terrible.whiteFade.color.a < 0.01f);
        Assert.True(strip.myNodes[0].transform.position.x > 0 && strip.myNodes[1].transform.position.x < -10.9f);
        Assert.False(strip.myNodes[0].top.activeSelf);
        Assert.Equal(5, strip.myCamera.orthographicSize);
        Frames(4);
        Assert.True(strip.myCamera.orthographicSize > 5);
        // DidReset with 7.2 turns on only the top parts; with 7.6 the bottom parts come on as
        // well.
        strip.myNodes[0].DidReset(7.2f);
        Assert.True(strip.myNodes[0].top.activeSelf && strip.myNodes[0].topMore.activeSelf && !strip.myNodes[0].bottom.activeSelf);
        strip.myNodes[0].DidReset(7.6f);
        Assert.True(strip.myNodes[0].bottom.activeSelf && strip.myNodes[0].bottomMore.activeSelf);
    }

    [Fact]
    public void Hover_moves_menu_buttons_and_options_but_not_on_mobile()
    {
        Play();
        MainMenuButton start = scene.ShownButton(MainTransition.Start);
        start.gameObject.SendMessage("OnMouseEnter");
        scene.Run(1);
        // Hovering the start button shifts its visuals to x = -0.45, and leaving returns them to
        // 0.
        Assert.Equal(-0.45f, start.visuals.localPosition.x, 3);
        start.gameObject.SendMessage("OnMouseExit");
        scene.Run(1);
        Assert.Equal(0, start.visuals.localPosition.x, 3);
        Press(MainTransition.Start);
        Assert.True(Vector3.Distance(theParent.main1.offPos, theParent.main1.transform.localPosition) < 0.01f);
        OptionsNode option = scene.ShownOptions()[0];
        option.gameObject.SendMessage("OnMouseOver");
        scene.Run(1);
        // Hovering an option shifts its background to x = 0.1. With the OS switched to mobile, the
        // same hover leaves it at 0.
        Assert.Equal(0.1f, option.background.localPosition.x, 3);
        option.gameObject.SendMessage("OnMouseExit");
        StoryParent.oS = OS.Mobile;
        option.gameObject.SendMessage("OnMouseOver");
        scene.Run(1);
        Assert.Equal(0, option.background.localPosition.x, 3);
    }

    [Fact]
    public void Steam_init_fails_unowned_and_sets_no_achievement()
    {
        // Standard error is captured because the failed init is reported there. The finally
        // restores it even if Play throws.
        TextWriter standardError = Console.Error;
        StringWriter errors = new StringWriter();
        Console.SetError(errors);
        try
        {
            Play();
        }
        finally
        {
            Console.SetError(standardError);
        }
        Assert.False(SteamworksManager.m_bInitialized);
        Assert.Contains("SteamAPI_Init() failed", errors.ToString());
        // Called while uninitialised, so nothing is set. The later Init with ownership loads only
        // stored achievements, so GetAchievement succeeds but reports Hunger as unachieved.
        SteamworksManager.SetAchieve("Hunger");
        SteamAPI.owned = true;
        SteamAPI.Init();
        Assert.True(SteamUserStats.GetAchievement("Hunger", out bool had));
        Assert.False(had);
    }
}
