/*
 * Makes an object hop repeatedly. After a random wait it jumps with a random upward speed, falls
 * under a fixed per-frame decrement, snaps back to its starting local height and waits again.
 */
using UnityEngine;

public class GhostUpDown : MonoBehaviour {
  float vSpeed;
  float startY;
  float jumpingTimer;
  bool jumping;
  public void Awake () {
    startY = transform.localPosition.y;

    jumpingTimer = Random.Range (0.3f, 0.5f);
  }

  public void Jump () {
    jumping = true;

    vSpeed = Random.Range (0.04f, 0.2f);
  }

  public void Update () {
    if (jumping) {
      // Speed drops by 0.01 per frame, so a start speed of 0.2 reaches its peak after 20 frames.
      vSpeed -= 0.01f;
      transform.Translate (new Vector3 (0, vSpeed, 0), Space.Self);

      if (transform.localPosition.y < startY) {
        transform.localPosition = new Vector3 (transform.localPosition.x, startY, transform.localPosition.z);
        jumping = false;
        jumpingTimer = Random.Range (0.3f, 0.7f);
      }
    } else {
      jumpingTimer -= Time.deltaTime;

      if (jumpingTimer < 0) {
        Jump ();
      }
    }
  }
}
