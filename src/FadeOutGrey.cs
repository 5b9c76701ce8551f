/*
 * After activation, this lowers the sprite's alpha by 8 per second, so an opaque sprite is clear
 * in about an eighth of a second. At the same time it eases the object toward its parent's origin.
 */
using UnityEngine;

public class FadeOutGrey : TrailerPiece {
  public SpriteRenderer myRenderer;

  public override void Activate () {
    base.Activate ();
  }

  public void Update () {
    if (isActive) {
      myRenderer.color = new Color(myRenderer.color.r, myRenderer.color.g, myRenderer.color.b, myRenderer.color.a - 8 * Time.deltaTime);
      transform.localPosition = Vector3.Lerp(transform.localPosition, Vector3.zero, 20 * Time.deltaTime);
    }

  }
}
