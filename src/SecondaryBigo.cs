/*
 * After activation, this grows the object and moves it up and to the right until its X scale
 * reaches 80.
 */
using UnityEngine;

public class SecondaryBigo : TrailerPiece {
  public override void Activate () {
    base.Activate ();
  }

  public void Update () {
    if (isActive && transform.localScale.x < 80) {
      // The factor of 48 makes the growth 480 scale units per second.
      transform.localScale += new Vector3(10, 10, 0) * Time.deltaTime * 48;
      transform.localPosition += new Vector3(7, 3, 0) * Time.deltaTime * 48;
    }
  }
}
