public enum HintItems {NoFood, NoClothes, NoNotes, Food, Clothes, Flashlight, Batteries, LitFlashlight, BallofBugs, LooseChange, SmallKey, TimeTravelBox, Notes, Artifact, Lard, Claymore, BugPuppets, TechnoJim, Phone}
public enum Directions {Up, Down, Left, Right};

public enum Endings {NoFood, NoClothes, GoodInterview, KyleLizardDemon, RachelLizardDemon, ByPretendingDie, ByEatingBugBall, ByShiftingBlame, ByRunningAway, InterviewTechnoJim, TalkingAboutNeighbor, BugPuppets, TimeTravelKyle,  TimeTravelRachel, GotSaved, RachelEscapes, KyleSolvesCrime, KyleFindsLove, Amnesia, LardInterview, HelpedHarry}
