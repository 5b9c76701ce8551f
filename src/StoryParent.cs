/*
 * Central controller for the story. It loads saved progress into a static dictionary, keeps
 * per-run state in another, maps node titles to StoryNode objects, and moves between nodes while
 * counting down the run's hours. Menu panels are shown and hidden by setting shouldBeOn on
 * OffAndOn objects. Update drives several countdown timers that use -1 to mean idle. StartRun arms
 * a short timer; when it expires, the node lookup is built on first use and the Start node is
 * entered. EndRun, or the RETURNTOMENU target, brings back the main menu, which also saves
 * progress.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using TMPro;

public class StoryParent : MonoBehaviour {
  public StoryNode[] nodes;
  public Dictionary<string, StoryNode> myStory;
  public static Dictionary<string, string> forEvan = new Dictionary<string, string>();
  /// <summary>
  /// Saved progress, loaded by LoadSaveData and written back by SaveSaveData. Keys are strings and
  /// values are integers.
  /// </summary>
  public static Dictionary<string, int> saveData;
  /// <summary>
  /// Per-run state, rebuilt when a run starts. Its Hours key is the remaining move budget and must
  /// exist before TransitionToNode runs.
  /// </summary>
  public static Dictionary<string, int> runData;
  public static Dictionary<Endings, EndingAndData> endingsForUI;
  public int x;
  public int y;
  /// <summary>
  /// The node that has focus now; it is unfocused before each transition.
  /// </summary>
  StoryNode currentNode;
  public static string location;
  public OptionsParent optionsParent;
  /// <summary>
  /// Singleton reference set in Awake. Static helpers such as PlaySound and the continue path in
  /// UnityAds rely on it.
  /// </summary>
  public static StoryParent theParent;
  string holdNodeForAnimation;
  public OffAndOn main1;
  public OffAndOn main2;
  public OffAndOn options;
  public OffAndOn time;
  public OffAndOn theLocation;
  public OffAndOn endings;
  public OffAndOn backToMenuButton;
  public OffAndOn exitMenuButton;
  public OffAndOn socialMediaButtons;
  public OffAndOn endingSocial;
  public OffAndOn endingsNumber;
  public OffAndOn items;
  public OffAndOn continueButton;

  public NumberOfEndingsParent numberOfEndings;
  public GetRandomShill randomShill;
  public EndingsParent endingsParent;

  public Endings lastEndingUsed;

  /// <summary>
  /// Delay between StartRun and entering the Start node. startTimer holds -1 while no start is
  /// pending.
  /// </summary>
  float startTimerMax = 0.75f;
  float startTimer;

  public Sprite[] myItemSprites;
  public ItemsParent myItemParent;

  public AudioClip[] sounds;
  public AudioSource myAudioSource;
  public static OS oS = OS.WindowsAndOther;
  public GameObject deactivate;
  public GameObject bagookIfMobile;

  bool changeMusicOnMenu;

  public static bool ignoreOptions = false;
  public static Endings lastEnding = Endings.Amnesia;
  public static int today;
  public GameObject loading;
  public static bool hasClickedOption = false;
  public static bool isSteam = true;
  public GameObject patreonButton;
  public GameObject metamorphsButton;
  public GameObject twitch2Button;
  public GameObject duckyButton;


  /// <summary>
  /// Countdown before the social buttons can show. It holds -1 once it has fired.
  /// </summary>
  float socialMediaTimer = 0.95f;

  /// <summary>
  /// Countdown after returning to the menu before the ending social panel shows. It holds -1 while
  /// idle.
  /// </summary>
  float randomShillMessage = -1;

  public void Awake () {
    // Save data must be loaded before GetMyEndings below, because that method reads saveData.
    LoadSaveData ();
    optionsParent.ZeroOptions ();
    theParent = this;
    endingsForUI = GetMyEndings ();
    startTimer = -1;
    startTimerMax = 0.75f;
    today = 0;
    changeMusicOnMenu = true;

    // On screens wider than 1920 px, the two main panels' off-screen positions move 8 units
    // further out, one to each side.
    if (Screen.width > 1920) {
      main1.offPos -= new Vector3 (8, 0, 0);
      main2.offPos += new Vector3 (8, 0, 0);
    }

    // isSteam decides which pair of link buttons is shown.
    if (isSteam) {
      patreonButton.SetActive (false);
      metamorphsButton.SetActive (true);
    } else {
      duckyButton.SetActive (false);
      twitch2Button.SetActive (true);
    }
  }

  public void Start () {
    MusicManager.BackTrack ();
    if (oS == OS.Web || oS == OS.Mobile) {
      deactivate.SetActive (false);
    }
    if (oS == OS.Mobile) {
      bagookIfMobile.SetActive (false);
    }
    loading.SetActive (false);
  }

  /// <summary>
  /// Rebuilds the endings table from save data and counts the completed entries. The table holds
  /// all 21 endings, so the result is between 0 and 21.
  /// </summary>
  public int GetEndingNumber () {
    int theReturn = 0;
    endingsForUI = GetMyEndings ();
    foreach (Endings e in endingsForUI.Keys) {
      if (endingsForUI[e].didComplete) {
        theReturn++;
      }
    }
    return theReturn;
  }

  /// <summary>
  /// The clip index is the enum value minus one; for example, Sounds.Key (5) plays sounds[4].
  /// theParent must already be set.
  /// </summary>
  public static void PlaySound (Sounds mySound) {
    theParent.myAudioSource.PlayOneShot (theParent.sounds[(int) mySound - 1]);
  }

  /// <summary>
  /// Each case returns the sprite at the index equal to the member's numeric value, so
  /// myItemSprites must follow Items order. NONE has no case and returns null.
  /// </summary>
  public Sprite GetItemSprite (Items fromItem) {
    switch (fromItem) {
      case Items.Artifact:
        return myItemSprites[8];
      case Items.BallofBugs:
        return myItemSprites[3];
      case Items.Batteries:
        return myItemSprites[1];
      case Items.BugPuppets:
        return myItemSprites[11];
      case Items.Claymore:
        return myItemSprites[10];
      case Items.Flashlight:
        return myItemSprites[0];
      case Items.Lard:
        return myItemSprites[9];
      case Items.LitFlashlight:
        return myItemSprites[2];
      case Items.LooseChange:
        return myItemSprites[4];
      case Items.Notes:
        return myItemSprites[7];
      case Items.Phone:
        return myItemSprites[13];
      case Items.SmallKey:
        return myItemSprites[5];
      case Items.TechnoJim:
        return myItemSprites[12];
      case Items.TimeTravelBox:
        return myItemSprites[6];

      case Items.Armor:
        return myItemSprites[16];
      case Items.Casual:
        return myItemSprites[15];
      case Items.Suit:
        return myItemSprites[14];
      case Items.Pasties:
        return myItemSprites[17];
      case Items.AteGabby:
        return myItemSprites[18];
      case Items.AteFood:
        return myItemSprites[19];
      case Items.AteBadFood:
        return myItemSprites[20];
      case Items.HasAmnesia:
        return myItemSprites[21];
      case Items.Gossip:
        return myItemSprites[22];
      case Items.IsLizardDemon:
        return myItemSprites[23];
      case Items.IsGhost:
        return myItemSprites[24];
    }
    return null;
  }

  /// <summary>
  /// Maps save or run keys to inventory items, and unknown keys give NONE. Clothes is resolved from
  /// runData: 1 gives Suit, 2 Casual, 3 Armor, anything else Pasties. That key is read directly, so
  /// it must already be set.
  /// </summary>
  public static Items GetItemFromString (string theSaveString) {
    switch (theSaveString) {
      case "HasBugs":
        return Items.BallofBugs;
      case "HasDemNotes":
        return Items.Notes;
      case "Flashlight":
        return Items.Flashlight;
      case "Change":
        return Items.LooseChange;
      case "SmallKey":
        return Items.SmallKey;
      case "Phone":
        return Items.Phone;
      case "FlashlightWithBatteries":
        return Items.LitFlashlight;
      case "HasBatteries":
        return Items.Batteries;
      case "TechnoJim":
        return Items.TechnoJim;
      case "HasClaymore":
        return Items.Claymore;
      case "HasBugPuppets":
        return Items.BugPuppets;
      case "HasLardBottle":
        return Items.Lard;
      case "HasTimeBox":
        return Items.TimeTravelBox;
      case "HasArtifact":
        return Items.Artifact;
      case "IsGhost":
        return Items.IsGhost;
      case "Clothes":
        if (StoryParent.runData["Clothes"] == 1)
          return Items.Suit;
        if (StoryParent.runData["Clothes"] == 2)
          return Items.Casual;
        if (StoryParent.runData["Clothes"] == 3)
          return Items.Armor;
        return Items.Pasties;
      case "Gossip":
        return Items.Gossip;
      case "HasConsumedGabby":
        return Items.AteGabby;
      case "HasAmnesia":
        return Items.HasAmnesia;
      case "IsLizardDemon":
        return Items.IsLizardDemon;
      case "HadBadFood":
        return Items.AteBadFood;
      case "HadBreakfast":
        return Items.AteFood;
    }
    return Items.NONE;
  }

  /// <summary>
  /// Builds a new table of every ending with its completion flag. An ending counts as complete when
  /// its save key is above zero, and missing keys read as 0. Some keys differ from the enum name;
  /// for example, NoFood reads DidntEatFood.
  /// </summary>
  public Dictionary<Endings, EndingAndData> GetMyEndings () {
    Dictionary<Endings, EndingAndData> theReturn;
    theReturn = new Dictionary<Endings, EndingAndData> ();

    theReturn.Add (Endings.NoFood, new EndingAndData (Endings.NoFood, StoryParent.GetSaveData ("DidntEatFood") > 0));
    theReturn.Add (Endings.NoClothes, new EndingAndData (Endings.NoClothes, StoryParent.GetSaveData ("DidntHaveClothes") > 0));
    theReturn.Add (Endings.KyleLizardDemon, new EndingAndData (Endings.KyleLizardDemon, StoryParent.GetSaveData ("KyleLizardDemon") > 0));
    theReturn.Add (Endings.RachelLizardDemon, new EndingAndData (Endings.RachelLizardDemon, StoryParent.GetSaveData ("RachelLizardDemon") > 0));
    theReturn.Add (Endings.ByPretendingDie, new EndingAndData (Endings.ByPretendingDie, StoryParent.GetSaveData ("PretendingToDie") > 0));
    theReturn.Add (Endings.ByEatingBugBall, new EndingAndData (Endings.ByEatingBugBall, StoryParent.GetSaveData ("ByEatingBugBall") > 0));
    theReturn.Add (Endings.ByShiftingBlame, new EndingAndData (Endings.ByShiftingBlame, StoryParent.GetSaveData ("ByShiftingBlame") > 0));
    theReturn.Add (Endings.ByRunningAway, new EndingAndData (Endings.ByRunningAway, StoryParent.GetSaveData ("ByRunningAway") > 0));
    theReturn.Add (Endings.InterviewTechnoJim, new EndingAndData (Endings.InterviewTechnoJim, StoryParent.GetSaveData ("InterviewTechnoJim") > 0));
    theReturn.Add (Endings.TalkingAboutNeighbor, new EndingAndData (Endings.TalkingAboutNeighbor, StoryParent.GetSaveData ("TalkingAboutNeighbor") > 0));
    theReturn.Add (Endings.TimeTravelKyle, new EndingAndData (Endings.TimeTravelKyle, StoryParent.GetSaveData ("TimeTravelKyle") > 0));
    theReturn.Add (Endings.GotSaved, new EndingAndData (Endings.GotSaved, StoryParent.GetSaveData ("GotSaved") > 0));
    theReturn.Add (Endings.RachelEscapes, new EndingAndData (Endings.RachelEscapes, StoryParent.GetSaveData ("RachelEscapes") > 0));
    theReturn.Add (Endings.KyleSolvesCrime, new EndingAndData (Endings.KyleSolvesCrime, StoryParent.GetSaveData ("KyleSolvesCrime") > 0));
    theReturn.Add (Endings.KyleFindsLove, new EndingAndData (Endings.KyleFindsLove, StoryParent.GetSaveData ("KyleFindsLove") > 0));
    theReturn.Add (Endings.Amnesia, new EndingAndData (Endings.Amnesia, StoryParent.GetSaveData ("Amnesia") > 0));
    theReturn.Add (Endings.GoodInterview, new EndingAndData (Endings.GoodInterview, StoryParent.GetSaveData ("GoodInterview") > 0));
    theReturn.Add (Endings.TimeTravelRachel, new EndingAndData (Endings.TimeTravelRachel, StoryParent.GetSaveData ("TimeTravelRachel") > 0));
    theReturn.Add (Endings.BugPuppets, new EndingAndData (Endings.BugPuppets, StoryParent.GetSaveData ("BugPuppets") > 0));
    theReturn.Add (Endings.LardInterview, new EndingAndData (Endings.LardInterview, StoryParent.GetSaveData ("LardInterview") > 0));
    theReturn.Add (Endings.HelpedHarry, new EndingAndData (Endings.HelpedHarry, StoryParent.GetSaveData ("HelpedHarry") > 0));

    return theReturn;
  }

  /// <summary>
  /// Clears saveData, runData and the story lookup, then parses text of the form
  /// key,value:key,value: into saveData.
  /// </summary>
  public void LoadSaveData () {
    saveData = new Dictionary<string, int> ();
    runData = new Dictionary<string, int> ();
    myStory = new Dictionary<string, StoryNode> ();

    string savedText = "";
    // Non-web builds read a file in persistentDataPath, creating an empty one first. Web builds
    // read the saveData PlayerPrefs string.
    if (oS != OS.Web) {
      if (!File.Exists (Application.persistentDataPath + "/NoSaveData.savedata")) {
        File.Create (Application.persistentDataPath + "/NoSaveData.savedata").Close ();
      }

      savedText = File.ReadAllText (Application.persistentDataPath + "/NoSaveData.savedata");
    } else {
      savedText = PlayerPrefs.GetString ("saveData", "");
    }
    char[] mySplit = { ':' };
    string[] arrayOfSplit = savedText.Split (mySplit);

    foreach (string s in arrayOfSplit) {
      // Empty pieces, such as the one after the final colon, are skipped. A repeated key
      // overwrites the earlier value. A piece with no comma, or with a value that is not an
      // integer, throws.
      if (s.Trim () != "") {
        char[] mySplit2 = { ',' };
        string[] arrayOfSplit2 = s.Split (mySplit2);

        if (!saveData.ContainsKey (arrayOfSplit2[0].Trim ())) {
          saveData.Add (arrayOfSplit2[0].Trim (), 0);
        }

        saveData[arrayOfSplit2[0].Trim ()] = int.Parse (arrayOfSplit2[1]);
      }
    }

    // Time defaults to 30 when it is absent, so a fresh save starts runs with Hours = 44.
    if (!saveData.ContainsKey ("Time")) {
      saveData.Add ("Time", 30);
    }

    runData = new Dictionary<string, int> ();
    runData.Add ("Hours", saveData["Time"] + 14);
  }

  /// <summary>
  /// Restarts run data with Hours = Time + 14 and an empty inventory, then gives the phone back if
  /// the save has it.
  /// </summary>
  public void DefaultRunData () {
    runData = new Dictionary<string, int> ();
    runData.Add ("Hours", saveData["Time"] + 14);

    myItemParent.DestroyItems ();

    if (StoryParent.GetSaveData ("Phone") >= 1) {
      myItemParent.AddItem (Items.Phone);
    }
  }

  /// <summary>
  /// Sets Hours to Time + 1, which is 31 with the default Time of 30.
  /// </summary>
  public void RunHoursToNorm () {
    StoryParent.runData["Hours"] = saveData["Time"] + 1;
  }

  /// <summary>
  /// Writes each saveData pair as key,value: in dictionary order, the same format LoadSaveData
  /// parses.
  /// </summary>
  public void SaveSaveData () {
    string toSave = "";

    string colon = ":";
    string comma = ",";
    foreach (string s in saveData.Keys) {
      toSave += s + comma + saveData[s].ToString ();
      toSave += colon;
    }

    if (oS != OS.Web) {
      File.WriteAllText (Application.persistentDataPath + "/NoSaveData.savedata", toSave);
    } else {
      PlayerPrefs.SetString ("saveData", toSave);
    }
  }

  /// <summary>
  /// Missing keys read as 0. This lookup trims the key, while SetRunData stores the key exactly as
  /// given.
  /// </summary>
  public static int GetRunData (string myData) {
    if (!StoryParent.runData.ContainsKey (myData.Trim ())) {
      return 0;
    }
    return StoryParent.runData[myData.Trim ()];
  }

  public static void SetRunData(string var, int to) {
    if (!runData.ContainsKey(var)) {
      runData.Add(var, to);
      return;
    }
    runData[var] = to;
  }

  /// <summary>
  /// Same rule as GetRunData, applied to saved progress.
  /// </summary>
  public static int GetSaveData (string myData) {
    if (!StoryParent.saveData.ContainsKey (myData.Trim ())) {
      return 0;
    }
    return StoryParent.saveData[myData.Trim ()];
  }

  public static void SetSaveData(string var, int to) {
    if (!saveData.ContainsKey(var)) {
      saveData.Add(var, to);
      return;
    }
    saveData[var] = to;
  }

  /// <summary>
  /// ignoreOptions skips exactly one options update and then clears itself.
  /// </summary>
  public void SetOptions (List<Option> options) {
    if (!ignoreOptions) {
      optionsParent.SetOptions (options);
    } else {
      ignoreOptions = false;
    }

  }

  /// <summary>
  /// Zeroes the coordinates, rebuilds run data and jumps to Start. That jump costs one hour like
  /// any other move.
  /// </summary>
  public void Reset () {
    x = y = 0;
    runData = new Dictionary<string, int> ();
    DefaultRunData ();
    optionsParent.SoftZeroOptions ();
    TransitionToNode ("Start", false, false);
    ignoreOptions = false;
  }

  /// <summary>
  /// The continue path: restores run data with Hours = Time + 1, hides end-of-run UI and enters
  /// InBed, which must be in myStory. After the transition's one-hour cost, Hours equals Time, for
  /// example 30.
  /// </summary>
  public void ResetForContinueButton () {
    DefaultRunData();
    RunHoursToNorm();
    EndRunStuffOff();
    MusicManager.FadeOutMusicSlow();
    location = myStory["InBed"].location;
    TransitionToNode("InBed", false, false);
  }

  /// <summary>
  /// Moves focus to a node and charges time, in this order. RETURNTOMENU ends the run first. Hours
  /// of 0 redirects to InterviewEnter unless isIgnoringIfUnder is set. RESET overrides the target
  /// to InBed and rebuilds run data. resettingTime sets Hours to Time instead of subtracting one.
  /// </summary>
  public void TransitionToNode (string toNode, bool resettingTime, bool isIgnoringIfUnder) {
    if (toNode == "RETURNTOMENU") {
      ignoreOptions = false;
      EndRun ();
    }

    if (currentNode != null) {
      currentNode.UnFocus ();
    }

    optionsParent.SoftZeroOptions ();

    string toUse = toNode;

    // Only a value of exactly 0 redirects. On a fresh save, runs start at 44, so after Start and
    // 43 more moves the next transition goes to InterviewEnter.
    if (runData["Hours"] == 0 && !isIgnoringIfUnder) {
      time.shouldBeOn = false;
      toUse = "InterviewEnter";
    }

    if (toNode == "RESET") {
      toUse = "InBed";
      DefaultRunData ();
      RunHoursToNorm ();
      EndRunStuffOff ();
      MusicManager.FadeOutMusicSlow ();
    }

    // RETURNTOMENU is not a node. It skips focusing and only updates time.
    if (toNode != "RETURNTOMENU") {
      myStory[toUse].Focus (this);
      currentNode = myStory[toUse];

      location = myStory[toUse].location;
    }

    if (!resettingTime) {
      // With isIgnoringIfUnder, Hours is no longer lowered once it reaches 0.
      if (!isIgnoringIfUnder || (isIgnoringIfUnder && runData["Hours"] != 0)) {
        runData["Hours"] -= 1;
      }
    } else {
      runData["Hours"] = saveData["Time"];
    }
  }

  /// <summary>
  /// Returns to the main menu: unfocuses the node, hides run UI, restores menu music and panels,
  /// and clears the inventory. SetMainActive also saves progress.
  /// </summary>
  public void EndRun () {
    if (currentNode != null) {
      currentNode.UnFocus ();
    }
    optionsParent.SoftZeroOptions ();
    SetMainActive(true);
    MusicManager.BackTrack ();
    GUIStuffOff ();
    EndRunStuffOff();
    options.shouldBeOn = false;

    myItemParent.DestroyItems ();
  }

  public void EndRunStuffOn () {
    numberOfEndings.SetEndingsText ();
    endingsNumber.shouldBeOn = true;
  }

  public void EndRunStuffOff() {
    endingsNumber.shouldBeOn = false;
    continueButton.shouldBeOn = false;
  }

  /// <summary>
  /// Hides the menu and rebuilds run data right away. The first node is entered only when
  /// startTimer expires in Update, 0.75 s later.
  /// </summary>
  public void StartRun () {
    SetMainDeactive ();
    DefaultRunData ();
    startTimer = startTimerMax;
    MusicManager.FadeOutMusicSlow ();
  }

  public void GUIStuffOn () {
    theLocation.shouldBeOn = true;
    time.shouldBeOn = true;

    // The exit button shows once a first ending has been recorded, and always on mobile.
    if (StoryParent.GetSaveData("HasFirstEnded") > 0 || oS == OS.Mobile) {
      exitMenuButton.shouldBeOn = true;
    }

    items.shouldBeOn = true;
  }

  public void GUIStuffOff () {
    theLocation.shouldBeOn = false;
    time.shouldBeOn = false;
    exitMenuButton.shouldBeOn = false;

    items.shouldBeOn = false;
  }

  public void OnApplicationQuit () {
    SaveSaveData ();
  }

  /// <summary>
  /// Delay after scene load before the main menu first appears. It holds -1 once done.
  /// </summary>
  float startMenuTimerMax = 0.5f;

  /// <summary>
  /// Shows the menu and restarts the 0.5 s social-button countdown. Except on the first call in a
  /// session, it also picks a random message and starts a 0.5 s countdown for it. Progress is saved
  /// on every call.
  /// </summary>
  public void SetMainActive (bool changeMusic) {
    main1.shouldBeOn = true;
    main2.shouldBeOn = true;

    socialMediaButtons.shouldBeOn = false;
    socialMediaTimer = 0.5f;

    if (today > 0) {
      randomShill.GetRandomizedShill();
      randomShillMessage = 0.5f;
    } else {
      today = 1;
    }

    SaveSaveData ();
  }

  public void SetMainDeactive () {
    main1.shouldBeOn = false;
    main2.shouldBeOn = false;
    socialMediaButtons.shouldBeOn = false;
    endingSocial.shouldBeOn = false;

    // Disarming the message countdown keeps the ending social panel from appearing during a run.
    randomShillMessage = -1;
  }

  public void SetEndingsActive () {
    endingsParent.Setup();
    endings.shouldBeOn = true;
    backToMenuButton.shouldBeOn = true;
  }

  public void SetEndingsDeactive () {
    endings.shouldBeOn = false;
    backToMenuButton.shouldBeOn = false;
  }

  public void Update () {
    bool hasTouch = false;
    // Only the first touch in the list is checked, and only if it has just begun. A raycast hit on
    // an Input-tagged collider is passed to that object's TouchInputSensor.
    foreach (Touch touch in Input.touches) {
      if (!hasTouch) {
        if (touch.phase == TouchPhase.Began) {
          Ray ray = Camera.main.ScreenPointToRay (touch.position);
          RaycastHit hit = new RaycastHit ();

          if (Physics.Raycast (ray, out hit, Mathf.Infinity)) {
            if (hit.collider.gameObject.tag == "Input") {
              hit.collider.GetComponent<TouchInputSensor> ().OnTouch ();
            }
          }
        }
        hasTouch = true;
      }
    }

    if (startTimer != -1) {
      startTimer -= Time.deltaTime;
    }
    if (randomShillMessage > 0) {
      randomShillMessage -= Time.deltaTime;
    }
    if (randomShillMessage < 0 && randomShillMessage != -1) {
      endingSocial.shouldBeOn = true;
      randomShillMessage = -1;
    }

    // When the start delay expires, the node lookup is filled by title on first use, so titles
    // must be unique because Add throws on duplicates. Then Start is entered.
    if (startTimer < 0 && startTimer != -1) {
      if (myStory.Count == 0) {
        foreach (StoryNode s in nodes) {
          myStory.Add (s.title, s);
        }
      }
      TransitionToNode ("Start", false, false);
      startTimer = -1;
    }

    if (socialMediaTimer > 0) {
      socialMediaTimer -= Time.deltaTime;
    }
    if (socialMediaTimer < 0 && socialMediaTimer != -1) {
      // The social buttons appear only when the CanSkip save value is above zero.
      if (saveData.ContainsKey ("CanSkip")) {
        if (saveData["CanSkip"] > 0) {
          socialMediaButtons.shouldBeOn = true;
        }
      }

      socialMediaTimer = -1;
    }

    if (startMenuTimerMax != -1) {
      startMenuTimerMax -= Time.deltaTime;
    }
    // Shows the main menu once, 0.5 s after the scene starts.
    if (startMenuTimerMax < 0 && startMenuTimerMax != -1) {
      startMenuTimerMax = -1;
      SetMainActive(false);
    }
  }
}
