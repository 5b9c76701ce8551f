/*
 * On activation from the trailer timeline, this fires the animator's Remove trigger.
 */
using UnityEngine;

public class GetRidOfMain : TrailerPiece {
  public Animator myAnim;
  public override void Activate () {
    base.Activate ();
    myAnim.SetTrigger ("Remove");
  }
}
