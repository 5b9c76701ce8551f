/*
 * On activation, this enables a linked object. It hides the kyle sprite on the first active frame
 * and the prepare sprite once a second has passed.
 */
using UnityEngine;

public class KylePrepObj : TrailerPiece {
  public float timer;
  public GameObject activateThis;
  public SpriteRenderer kyle;
  public SpriteRenderer prepare;
  public override void Activate () {
    base.Activate ();
    activateThis.SetActive (true);
  }

  public void Update () {
    if (isActive) {
      timer += Time.deltaTime;

      if (timer > 0) {
        kyle.enabled = false;
      }

      if (timer > 1) {
        prepare.enabled = false;
      }
    }
  }
}
