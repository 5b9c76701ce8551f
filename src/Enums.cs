/*
 * Shared enums for endings, items, sounds, music, platform and menu transitions. Several are used
 * as array indices or lookup keys elsewhere, so reordering their members changes behavior.
 */
using UnityEngine;

public enum HintItems {NoFood, NoClothes, NoNotes, Food, Clothes, Flashlight, Batteries, LitFlashlight, BallofBugs, LooseChange, SmallKey, TimeTravelBox, Notes, Artifact, Lard, Claymore, BugPuppets, TechnoJim, Phone}
public enum Directions {Up, Down, Left, Right};

public enum Endings {NoFood, NoClothes, GoodInterview, KyleLizardDemon, RachelLizardDemon, ByPretendingDie, ByEatingBugBall, ByShiftingBlame, ByRunningAway, InterviewTechnoJim, TalkingAboutNeighbor, BugPuppets, TimeTravelKyle,  TimeTravelRachel, GotSaved, RachelEscapes, KyleSolvesCrime, KyleFindsLove, Amnesia, LardInterview, HelpedHarry}

public enum MainTransition
{
    Start,
    Endings,
    Exit,
    BackToMenu,
    Twitter,
    Patreon,
    Discord,
    Metamorphs,
    Ducky,
    Continue,
    Twitch
}

/// <summary>
/// GetItemSprite returns the sprite whose index equals a member's numeric value, so the sprite
/// array must follow this order. NONE is what GetItemFromString returns for an unrecognized key.
/// </summary>
public enum Items
{
    Flashlight,
    Batteries,
    LitFlashlight,
    BallofBugs,
    LooseChange,
    SmallKey,
    TimeTravelBox,
    Notes,
    Artifact,
    Lard,
    Claymore,
    BugPuppets,
    TechnoJim,
    Phone,
    Suit,
    Casual,
    Armor,
    Pasties,
    AteGabby,
    AteFood,
    AteBadFood,
    HasAmnesia,
    Gossip,
    IsLizardDemon,
    IsGhost,
    NONE
}

public enum Music
{
    LowKey,
    Fight,
    Theme,
    ThemeRepeat,
    Upbeat,
    Secondary
}

/// <summary>
/// StoryParent.oS decides where saves go: Web uses PlayerPrefs and the other values use a file. Web
/// and Mobile also hide an object at start.
/// </summary>
public enum OS
{
    WindowsAndOther,
    Web,
    Mobile
}

/// <summary>
/// PlaySound indexes the clip array with the member's value minus one, so Flashlight (1) plays clip
/// 0. Inserting a member shifts every clip after it.
/// </summary>
public enum Sounds
{
    NONE,
    Flashlight,
    Batteries,
    BallofBugs,
    Change,
    Key,
    TimeTravelBox,
    Notes,
    Artifact,
    Lard,
    Claymore,
    BugPuppets,
    TechnoJim,
    EatingBugs,
    Eating1,
    Eating2,
    PourLard,
    PutOnClothes,
    PutInBatteries,
    RachelBreathing,
    Swallow,
    UpgradeBox,
    Unlock,
    SlamHead,
    Smash,
    SmashArtifact,
    Murmur,
    BroadcastStartJingle
}
