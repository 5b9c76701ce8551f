/*
 * PlayAdd goes straight to ResetTheGame, which restarts the current StoryParent from bed through
 * its continue path.
 */
using UnityEngine;

public class UnityAds : MonoBehaviour {
  public StoryParent theListen;
  public void Awake () {}

  public static void PlayAdd () {
    ResetTheGame ();
  }

  public static void ResetTheGame () {
    StoryParent.theParent.ResetForContinueButton ();
  }
}
