// The engine's part: the least scene that lets the menu and story jobs run, built in code where Unity
// would load it, with blank art and sounds, and a short story of the project's own node classes.
using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// Holds the built scene's pieces that a host reads or presses. Build wires them and starts play,
/// Run advances frames, and Shown, ShownButton, ShownOptions, ScreenPoint and Click let the host
/// see and press what is on the screen.
/// </summary>
public class ExampleScene
{
    /// <summary>
    /// One frame of game time, about 0.0167 s. Run and the Mobile Click both step PlayerLoop by it,
    /// so Run(1.2f) runs about 72 frames.
    /// </summary>
    public const float frameTime = 1f / 60;

    public StoryParent theParent;
    public MusicManager theMusic;
    /// <summary>
    /// Every button made by Button is added here in creation order. ShownButton returns the first
    /// shown match, so the two BackToMenu buttons are picked by this order.
    /// </summary>
    public List<MainMenuButton> buttons = new List<MainMenuButton>();
    /// <summary>
    /// Index i holds the menu icon for (Endings)i, 0 to 20.
    /// </summary>
    public List<MenuEndingUI> menuEndings = new List<MenuEndingUI>();
    /// <summary>
    /// Every node made by Node, in order. nodes[0] is therefore the Start node, and the list is
    /// copied to p.nodes at the end of Make.
    /// </summary>
    public List<StoryNode> nodes = new List<StoryNode>();
    public DescribeHours hours;
    public DescribeLocation where;
    public KyleFindLove title;

    /// <summary>
    /// The row is the Endings value and is read as endingTexts[(int)ending, column]. Column 0 goes
    /// to a node's onText and column 1 to its offText. The 21 rows must follow the enum's order,
    /// and any value of 21 or more would throw IndexOutOfRangeException.
    /// </summary>
    static readonly string[,] endingTexts =
    {
        { "Kyle Prepared<br>by Starving Himself", "Skip every meal" },
        { "Kyle Prepared<br>by Being a Nudist", "Forget to dress" },
        { "Kyle Prepared<br>Very Well", "Do it all right" },
        { "Kyle Prepared<br>by Being a Lizard", "Grow scales" },
        { "Rachel Prepared<br>by Being a Lizard", "Rachel grows scales" },
        { "Kyle Prepared<br>by \"dying\"", "Play dead" },
        { "Kyle Prepared<br>by Eating Bugs", "Look under the bed" },
        { "Kyle Prepared<br>by Blaming Others", "It wasn't Kyle" },
        { "Kyle Prepared<br>by Running Away", "Leave the set" },
        { "Kyle<br>Interviewed \"Rachel\"", "A friend in a wig" },
        { "Kyle<br>Talked About Gabby", "Gossip" },
        { "Kyle Prepared<br>an Average Episode", "Bugs on strings" },
        { "Kyle<br>Ended Up in Bed", "A box for time" },
        { "Kyle and Rachel<br>Took a Trip", "Take Rachel along" },
        { "Rachel<br>Started a New Show", "Someone saves her" },
        { "Kyle<br>Let Rachel Go", "Open the door" },
        { "Kyle<br>Solved a Crime", "Read the notes" },
        { "Kyle<br>Was Famous", "Finish the rest" },
        { "Kyle<br>Forgot Everything", "Hit your head" },
        { "Kyle<br>Consumed", "A bottle of lard" },
        { "Kyle<br>Helped a Friend", "Help Harry" },
    };

    // A fresh scene on the given build, awake and in play.
    public static ExampleScene Build(OS os, bool isSteam = true)
    {
        // Clear restores the game assembly's saved statics and empties the object list, so a
        // second Build starts from the same state as the first.
        PlayerLoop.Clear(typeof(StoryParent).Assembly);
        // These are set after Clear because Clear puts statics back to their saved values and
        // would undo them.
        StoryParent.oS = os;
        StoryParent.isSteam = isSteam;
        ExampleScene scene = new ExampleScene();
        scene.Make();
        // Play comes after Make so that each script's Awake sees the fields Make has already
        // wired.
        PlayerLoop.Play();
        return scene;
    }

    void Make()
    {
        GameObject cameraObject = new GameObject("Main Camera");
        // Camera.main finds the camera only by this tag, and ScreenPoint and Click depend on
        // Camera.main.
        cameraObject.tag = "MainCamera";
        // With x and y at 0, world (0,0) is the middle of the screen for ScreenPoint.
        cameraObject.transform.position = new Vector3(0, 0, -10);
        cameraObject.AddComponent<Camera>();
        new GameObject("Steam").AddComponent<SteamworksManager>();

        theMusic = new GameObject("Music").AddComponent<MusicManager>();
        theMusic.myAudioSource = theMusic.gameObject.AddComponent<AudioSource>();
        // Index i is named after (Music)i. Each clip is 30 s long, so a non-looping source stops
        // reporting isPlaying after 30 s of game time.
        theMusic.myClips = new AudioClip[6];
        for (int i = 0; i < theMusic.myClips.Length; i++)
        {
            theMusic.myClips[i] = new AudioClip(((Music)i).ToString(), 30);
        }
        theMusic.backTracks = new Music[] { Music.Theme, Music.ThemeRepeat, Music.Secondary };

        theParent = new GameObject("StoryParent").AddComponent<StoryParent>();
        StoryParent p = theParent;
        p.myAudioSource = p.gameObject.AddComponent<AudioSource>();
        // Index k-1 holds the clip for Sounds value k: Sounds 1 is at index 0 and Sounds 27 at
        // index 26.
        p.sounds = new AudioClip[27];
        for (int i = 0; i < p.sounds.Length; i++)
        {
            p.sounds[i] = new AudioClip(((Sounds)(i + 1)).ToString(), 1);
        }
        // Index i is named after (Items)i. Describe prints these names for the items held.
        p.myItemSprites = new Sprite[25];
        for (int i = 0; i < p.myItemSprites.Length; i++)
        {
            p.myItemSprites[i] = new Sprite(((Items)i).ToString());
        }
        p.loading = new GameObject("Loading");

        // Panel places each panel at its on position at build; only offPos records the off place.
        p.main1 = Panel("Main1", new Vector3(-4, 1, 0), new Vector3(-20, 1, 0));
        Button(MainTransition.Start, p.main1, new Vector3(0, 1, 0));
        Button(MainTransition.Endings, p.main1, new Vector3(0, -0.5f, 0));
        // Child sets the position relative to its parent, so the title sits 2.5 above main1, at
        // world (-4, 3.5).
        title = Child<KyleFindLove>("Title", p.main1, new Vector3(0, 2.5f, 0));
        title.myText = title.gameObject.AddComponent<TextMeshPro>();
        p.main2 = Panel("Main2", new Vector3(4, 1, 0), new Vector3(20, 1, 0));
        p.deactivate = Button(MainTransition.Exit, p.main2, new Vector3(0, -1, 0)).gameObject;
        // The 21 icons form rows of seven. x = i%7-3 gives -3 to 3 and y = 1+i/7 gives 1 to 3; for
        // example, i = 9 lands at (-1, 2).
        for (int i = 0; i < 21; i++)
        {
            MenuEndingUI ui = Child<MenuEndingUI>(((Endings)i).ToString(), p.main2, new Vector3(i % 7 - 3, 1 + i / 7, 0));
            ui.myEnding = (Endings)i;
            // Describe counts an ending as done only when the renderer holds this very Sprite
            // object, compared by reference.
            ui.activated = new Sprite("done");
            ui.deactivated = new Sprite("not done");
            ui.myFillSpriteRenderer = ui.gameObject.AddComponent<SpriteRenderer>();
            menuEndings.Add(ui);
        }

        p.socialMediaButtons = Panel("Social", new Vector3(0, -3.5f, 0), new Vector3(0, -20, 0));
        Button(MainTransition.Twitter, p.socialMediaButtons, new Vector3(-5, 0, 0));
        p.patreonButton = Button(MainTransition.Patreon, p.socialMediaButtons, new Vector3(-3, 0, 0)).gameObject;
        Button(MainTransition.Discord, p.socialMediaButtons, new Vector3(-1, 0, 0));
        // Metamorphs takes Patreon's spot at x = -3 and starts inactive, so at build only Patreon
        // shows there.
        p.metamorphsButton = Button(MainTransition.Metamorphs, p.socialMediaButtons, new Vector3(-3, 0, 0)).gameObject;
        p.metamorphsButton.SetActive(false);
        p.duckyButton = Button(MainTransition.Ducky, p.socialMediaButtons, new Vector3(1, 0, 0)).gameObject;
        // Twitch likewise shares Ducky's spot at x = 1 and starts inactive.
        p.twitch2Button = Button(MainTransition.Twitch, p.socialMediaButtons, new Vector3(1, 0, 0)).gameObject;
        p.twitch2Button.SetActive(false);
        p.bagookIfMobile = Child<Transform>("Bagook", p.socialMediaButtons, new Vector3(5, 0, 0)).gameObject;

        p.endingSocial = Panel("EndingSocial", new Vector3(6, -2, 0), new Vector3(20, -2, 0));
        p.randomShill = Child<GetRandomShill>("Shills", p.endingSocial, Vector3.zero);
        // The array has four slots, one per entry in shills below, and every shill starts
        // inactive. Describe prints only the active ones while endingSocial is on.
        p.randomShill.getRandom = new GameObject[4];
        string[] shills = { "Follow Kyle on Twitter", "Join the Discord", "Tell a friend", "Get Kyle on Steam" };
        for (int i = 0; i < shills.Length; i++)
        {
            p.randomShill.getRandom[i] = Child<Transform>(shills[i], p.randomShill, Vector3.zero).gameObject;
            p.randomShill.getRandom[i].SetActive(false);
        }

        p.options = Panel("Options", Vector3.zero, new Vector3(0, -20, 0));
        p.time = UIPanel("Time", new Vector3(-7, 4, 0));
        hours = Child<DescribeHours>("Hours", p.time, Vector3.zero);
        hours.myText = hours.gameObject.AddComponent<TextMeshProUGUI>();
        // UIPanel gives these panels a RectTransform and a startPos instead of a localPosition.
        p.theLocation = UIPanel("Location", new Vector3(7, 4, 0));
        where = Child<DescribeLocation>("Where", p.theLocation, Vector3.zero);
        where.myText = where.gameObject.AddComponent<TextMeshProUGUI>();
        p.items = Panel("Items", Vector3.zero, new Vector3(0, 20, 0));
        p.myItemParent = Child<ItemsParent>("ItemsParent", p.items, Vector3.zero);
        // The item template is taken out of PlayerLoop.objects. It is therefore never awoken or
        // updated, and neither Camera.main nor Physics.Raycast sees it; it lives only as myItem
        // for Instantiate. Instantiate points the copy's myRender at the copy's own renderer.
        GameObject item = new GameObject("Item");
        ItemVisualNode visual = item.AddComponent<ItemVisualNode>();
        visual.myRender = item.AddComponent<SpriteRenderer>();
        PlayerLoop.objects.Remove(item);
        p.myItemParent.myItem = item;

        p.endings = Panel("Endings", Vector3.zero, new Vector3(0, 20, 0));
        p.endingsParent = Child<EndingsParent>("EndingsParent", p.endings, Vector3.zero);
        p.endingsParent.myNodes = new EndingNode[21];
        // e runs alongside i but skips KyleFindsLove's value, and i = 20 always takes
        // KyleFindsLove. Each of the 21 endings therefore appears once with KyleFindsLove last.
        // For example, if KyleFindsLove were 12, then i = 12 gets 13 and i = 19 gets 20.
        for (int i = 0, e = 0; i < 21; i++, e++)
        {
            if (e == (int)Endings.KyleFindsLove)
            {
                e++;
            }
            Endings ending = i == 20 ? Endings.KyleFindsLove : (Endings)e;
            // There are five rows per column. x = i/5*3-4.5 gives -4.5, -1.5, 1.5 and 4.5 for i <
            // 20, and y = 3-i%5*1.5 gives 3 down to -3; i = 20 alone lands at (7.5, 3).
            EndingNode node = Child<EndingNode>(ending.ToString(), p.endingsParent, new Vector3(i / 5 * 3 - 4.5f, 3 - i % 5 * 1.5f, 0));
            node.forEnding = ending;
            node.onText = endingTexts[(int)ending, 0];
            node.offText = endingTexts[(int)ending, 1];
            node.myText = node.gameObject.AddComponent<TextMeshPro>();
            node.myBackgroundColor = node.gameObject.AddComponent<SpriteRenderer>();
            p.endingsParent.myNodes[i] = node;
        }
        // Both this panel and exitMenuButton below hold a BackToMenu button. When both are shown,
        // ShownButton finds this one first.
        p.backToMenuButton = Panel("BackToMenuButton", new Vector3(6, -4, 0), new Vector3(20, -4, 0));
        Button(MainTransition.BackToMenu, p.backToMenuButton, Vector3.zero);
        p.exitMenuButton = Panel("ExitMenuButton", new Vector3(-7, 2.5f, 0), new Vector3(-20, 2.5f, 0));
        Button(MainTransition.BackToMenu, p.exitMenuButton, Vector3.zero);
        p.continueButton = Panel("ContinueButton", new Vector3(-5, -2, 0), new Vector3(-20, -2, 0));
        Button(MainTransition.Continue, p.continueButton, Vector3.zero);
        p.endingsNumber = Panel("EndingsNumber", new Vector3(0, -3, 0), new Vector3(0, -20, 0));
        p.numberOfEndings = Child<NumberOfEndingsParent>("Number", p.endingsNumber, Vector3.zero);
        p.numberOfEndings.myText = p.numberOfEndings.gameObject.AddComponent<TextMeshPro>();

        p.optionsParent = new GameObject("OptionsParent").AddComponent<OptionsParent>();
        p.optionsParent.myNodes = new OptionsNode[4];
        for (int i = 0; i < 4; i++)
        {
            // Options are built at (8,1), away from their inPos, so ShownOptions reports none of
            // them at build.
            OptionsNode o = Touchable<OptionsNode>("Option" + (i + 1), new Vector3(8, 1, 0), 8);
            // Rows step down by 1.2: y is -0.5, -1.7, -2.9 and -4.1.
            o.inPos = new Vector3(4, -0.5f - i * 1.2f, 0);
            o.offPos = new Vector3(20, o.inPos.y, 0);
            o.myText = o.gameObject.AddComponent<TextMeshPro>();
            o.myBack = o.gameObject.AddComponent<SpriteRenderer>();
            o.background = Child<Transform>("Background", o, Vector3.zero);
            // Describe labels an option by exact equality of myBack.color with specialBack or
            // roomLeaveBack, so these values must stay distinct.
            o.normalBack = new Color(1, 1, 1);
            o.specialBack = new Color(1, 0.8f, 0.3f);
            o.roomLeaveBack = new Color(0.6f, 0.8f, 1);
            o.myClickSource = new AudioSource[] { o.gameObject.AddComponent<AudioSource>(), o.gameObject.AddComponent<AudioSource>() };
            foreach (AudioSource click in o.myClickSource)
            {
                click.clip = new AudioClip("Click", 0.2f);
            }
            p.optionsParent.myNodes[i] = o;
        }

        // nodes[0] is this Start node because it is the first Node call, so SetToHoursLeft gets
        // the Start node's own text. Its one choice leads to InBed.
        Node<StoryNode>("Start", "Home", "", Choice("Get up", "InBed")).gameObject.AddComponent<SetToHoursLeft>().myText = nodes[0].myText;
        nodes[0].music.startNew = true;
        // Choice records Flashlight as set, and the bug choice needs Flashlight at 1, the only
        // value Choice sets. That choice goes to KylePrepared carrying ending ByEatingBugBall.
        Node<FirstInBedNode>("InBed", "Bedroom", "Kyle lies in bed. Tonight Rachel interviews him on TV.",
            Choice("Grab the flashlight", "InBed", sets: "Flashlight", expires: "TookFlashlight"),
            Choice("Eat the bugs under the bed", "KylePrepared", needs: "Flashlight", ending: Endings.ByEatingBugBall),
            Choice("Put on the suit", "InBed", sets: "Clothes", expires: "Dressed"),
            Choice("Sleep in", "InBed", resetsTime: true),
            Choice("Head to the studio", "InterviewEnter", leavesRoom: true)).music.startOrContinue = true;
        // The node's single option has an empty transition.
        StoryNode enter = Node<DecideRachelSeesKyle>("InterviewEnter", "Studio", "Rachel looks up as Kyle walks on set.", Choice("Say hello", "", ignoreTime: true));
        enter.playsSound = Sounds.BroadcastStartJingle;
        enter.music.startNew = true;
        enter.music.theMusic = Music.Upbeat;
        Node<StoryNode>("Naked1", "Studio", "Kyle forgot his clothes. Rachel screams.", Choice("Take a bow", "KylePrepared", ending: Endings.NoClothes, ignoreTime: true)).playsSound = Sounds.Murmur;
        Node<StoryNode>("InterviewEnter5", "Studio", "Kyle, in his suit, answers every question.", Choice("Thank Rachel", "KylePrepared", ending: Endings.GoodInterview, ignoreTime: true));
        Node<StoryNode>("InterviewLizardDemonKyle", "Studio", "Kyle hisses.", Choice("Hiss back", "KylePrepared", ending: Endings.KyleLizardDemon, ignoreTime: true));
        // The final node offers the transition strings RETURNTOMENU and RESET and is wired to the
        // Continue and exit panels.
        KylePrepared end = Node<KylePrepared>("KylePrepared", "Studio", "", Choice("Back to the menu", "RETURNTOMENU"), Choice("Try again", "RESET"));
        end.continueButton = p.continueButton;
        end.exitButton = p.exitMenuButton;
        // This copy runs after the last Node call, so a node added after this line would be
        // missing from p.nodes.
        p.nodes = nodes.ToArray();
    }

    public static Option Choice(string text, string to, string sets = "", string expires = "", string needs = "", Endings ending = Endings.NoFood, bool resetsTime = false, bool leavesRoom = false, bool ignoreTime = false)
    {
        // adjustsVarToValue is always 1. The requirement count is 0 when needs is empty and 1
        // otherwise. An option given no ending still carries NoFood in willBeEnding.
        return new Option { displayText = text, transition = to, adjustsVariable = sets, adjustsVarToValue = 1, checkExpire = expires, myRequirement = new RequirementHolder(needs, needs == "" ? 0 : 1), willBeEnding = ending, isResettingTime = resetsTime, isLeaveRoom = leavesRoom, ignoreTimeIfUnder = ignoreTime };
    }

    /// <summary>
    /// Each node is a separate unparented object whose title is also its object name, with its own
    /// text and a fresh MusicNode. It is appended to nodes.
    /// </summary>
    T Node<T>(string title, string location, string text, params Option[] options) where T : StoryNode, new()
    {
        T node = new GameObject(title).AddComponent<T>();
        node.title = title;
        node.location = location;
        node.myText = node.gameObject.AddComponent<TextMeshPro>();
        node.myText.text = text;
        node.myOptions = options;
        node.music = new MusicNode();
        nodes.Add(node);
        return node;
    }

    /// <summary>
    /// The on position becomes the panel's starting localPosition, and only off is stored
    /// separately.
    /// </summary>
    static OffAndOn Panel(string name, Vector3 on, Vector3 off)
    {
        OffAndOn panel = new GameObject(name).AddComponent<OffAndOn>();
        panel.transform.localPosition = on;
        panel.offPos = off;
        return panel;
    }

    static OffAndOn UIPanel(string name, Vector3 on)
    {
        GameObject g = new GameObject(name);
        g.AddComponent<RectTransform>();
        OffAndOn panel = g.AddComponent<OffAndOn>();
        panel.overrideStart = true;
        panel.startPos = on;
        panel.offPos = on + new Vector3(0, 10, 0);
        return panel;
    }

    /// <summary>
    /// The parent is set first, then localPosition, so at is taken relative to the parent.
    /// </summary>
    static T Child<T>(string name, Component parent, Vector3 at) where T : Component, new()
    {
        GameObject g = new GameObject(name);
        g.transform.parent = parent.transform;
        g.transform.localPosition = at;
        // For T = Transform this returns the object's existing transform instead of adding a
        // second one.
        return g.GetComponent<T>() ?? g.AddComponent<T>();
    }

    /// <summary>
    /// The box is width wide and 1 high. The Input tag is set on every touchable object.
    /// </summary>
    static T Touchable<T>(string name, Vector3 at, float width) where T : TouchInputSensor, new()
    {
        GameObject g = new GameObject(name);
        g.tag = "Input";
        g.transform.localPosition = at;
        g.AddComponent<BoxCollider>().size = new Vector3(width, 1, 1);
        return g.AddComponent<T>();
    }

    MainMenuButton Button(MainTransition transition, OffAndOn panel, Vector3 at)
    {
        // The button is built at the origin, then parented and placed, so at ends up relative to
        // the panel. Its box is 1.5 wide.
        MainMenuButton b = Touchable<MainMenuButton>(transition.ToString(), Vector3.zero, 1.5f);
        b.transform.parent = panel.transform;
        b.transform.localPosition = at;
        b.myTransition = transition;
        b.myClickSound = b.gameObject.AddComponent<AudioSource>();
        b.visuals = Child<Transform>("Visuals", b, Vector3.zero);
        buttons.Add(b);
        return b;
    }

    /// <summary>
    /// Run stops early once play has stopped, for example after OnApplicationQuit. The time is
    /// summed in floats, so the frame count can be off by one.
    /// </summary>
    public void Run(float seconds)
    {
        for (float t = 0; t < seconds && Application.isPlaying; t += frameTime)
        {
            PlayerLoop.Frame(frameTime);
        }
    }

    // Whether a thing is on the screen: active, and every panel it sits on is on.
    public static bool Shown(Component c)
    {
        // Any OffAndOn on the object or any parent whose shouldBeOn is false hides it, even while
        // the object itself is active.
        for (Transform t = c.transform; t != null; t = t.parent)
        {
            OffAndOn panel = t.GetComponent<OffAndOn>();
            if (panel != null && !panel.shouldBeOn)
            {
                return false;
            }
        }
        return c.gameObject.activeInHierarchy;
    }

    public MainMenuButton ShownButton(MainTransition transition)
    {
        // Returns null when no button with that transition is shown.
        return buttons.Find(b => b.myTransition == transition && Shown(b));
    }

    // The options on the screen, top first; a hidden one is null.
    public OptionsNode[] ShownOptions()
    {
        OptionsNode[] shown = new OptionsNode[4];
        for (int i = 0; i < 4; i++)
        {
            OptionsNode o = theParent.optionsParent.myNodes[i];
            // An option counts as shown only within 0.5 world units of inPos. A slot that is
            // moving in or out reads as null until it is that close.
            shown[i] = Vector3.Distance(o.transform.position, o.inPos) < 0.5f ? o : null;
        }
        return shown;
    }

    // Where a thing is on the screen, in pixels, seen by the main camera.
    public static Vector3 ScreenPoint(Component c)
    {
        // Throws NullReferenceException if no active camera tagged MainCamera exists.
        Camera camera = Camera.main;
        Vector3 d = c.transform.position - camera.transform.position;
        // At orthographicSize 5 on 1920x1080, halfWidth is 5*1920/1080, about 8.89.
        float halfWidth = camera.orthographicSize * Screen.width / Screen.height;
        // For example, an option at (4,-0.5) gives x = (4/8.89+1)/2*1920 = 1392 and y =
        // (-0.5/5+1)/2*1080 = 486. Camera.ScreenPointToRay maps this point back to (4,-0.5).
        return new Vector3((d.x / halfWidth + 1) / 2 * Screen.width, (d.y / camera.orthographicSize + 1) / 2 * Screen.height, 0);
    }

    // A click: on Mobile a touch at the thing's place on the screen, through StoryParent.Update;
    // elsewhere the mouse, as OnMouseDown.
    public void Click(Component c)
    {
        if (StoryParent.oS == OS.Mobile)
        {
            // A touch exists only during the next frame, because Frame empties Input.touches at
            // its end. The frame must therefore run here for Update to see it.
            Touch touch = new Touch();
            touch.phase = TouchPhase.Began;
            touch.position = ScreenPoint(c);
            Input.touches = new Touch[] { touch };
            PlayerLoop.Frame(frameTime);
        }
        else
        {
            // The non-Mobile path calls the object's scripts directly and runs no frame. A Mobile
            // click advances time by one frame more than a non-Mobile one.
            c.gameObject.SendMessage("OnMouseDown");
        }
    }
}
