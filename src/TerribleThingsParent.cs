/*
 * A timed camera sequence that plays audio on load. For 3.8 s the camera slowly zooms out and pans
 * up, then the Fire animation fires once. From 4.05 s on the camera jitters every frame while a
 * white overlay fades out.
 */
using UnityEngine;

public class TerribleThingsParent : MonoBehaviour {
  public Animator myAnim;

  public Camera myCamera;
  public SpriteRenderer whiteFade;

  public float timer;
  bool fired;
  public AudioSource myAudioSource;

  public void Awake () {
    myAudioSource.Play ();
  }

  public void Update () {
    timer += Time.deltaTime;

    if (timer < 3.8f) {
      myCamera.orthographicSize += Time.deltaTime * 0.1f;
      myCamera.transform.Translate (new Vector3 (0, 0.1f * Time.deltaTime, 0));
    }

    if (timer > 3.8f && !fired) {
      myAnim.SetTrigger ("Fire");
      fired = true;
    }

    if (timer > 4.05f) {
      myCamera.transform.position += new Vector3 (Random.Range (-0.01f, 0.01f), Random.Range (-0.01f, 0.01f), 0);
    }

    // Each frame this lerp removes a fixed share of the remaining alpha, so the fade slows as it
    // nears zero.
    whiteFade.color = Color.Lerp(whiteFade.color, new Color(whiteFade.color.r, whiteFade.color.g, whiteFade.color.b, 0), 8 * Time.deltaTime);
  }
}
