/*
 * When activated, this plays its audio and uncovers words in sequence by disabling cover sprites
 * after 0.1, 1.85 and 2.1 seconds.
 */
using UnityEngine;

public class KyleIsFamousPiece : TrailerPiece {
  public float timer;
  public SpriteRenderer coverKyle;
  public SpriteRenderer coverIs;
  public SpriteRenderer coverFamous;
  public SpriteRenderer coverJohn;
  public AudioSource mySource;
  public override void Activate () {
    base.Activate ();
    mySource.Play ();
  }

  public void Update () {
    if (isActive) {
      // The timer runs only while the piece is active, so every delay counts from activation.
      timer += Time.deltaTime;

      if (timer > 0.1f) {
        coverKyle.enabled = false;
      }

      if (timer > 1.85f) {
        coverIs.enabled = false;
      }

      if (timer > 2.1f) {
        coverFamous.enabled = false;
      }
    }
  }
}
