/*
 * Once the trailer timeline activates it, this piece plays its audio. Each frame it then eases the
 * object toward its parent's origin and a 14-degree tilt about Z.
 */
using UnityEngine;

public class EntrySecond : TrailerPiece {
  public AudioSource myAudioSource;
  public override void Activate () {
    base.Activate ();
    myAudioSource.Play ();
  }

  public void Update () {
    if (isActive) {
      transform.localPosition = Vector3.Lerp(transform.localPosition, Vector3.zero, 20 * Time.deltaTime);
      transform.localRotation = Quaternion.Lerp(transform.localRotation, Quaternion.Euler(0, 0, 14), 20 * Time.deltaTime);
    }
  }
}
