/*
 * A scripted scene driven by one timer. Nodes play their entry animations at fixed times, then all
 * nodes scroll left in a wrapping loop, and after 7 s the camera zooms out. Each node that wraps
 * is told the time it wrapped, which reveals its top parts once after 7 s and its bottom parts
 * once after 7.5 s.
 */
using UnityEngine;

public class ExampleNodeParent : MonoBehaviour {
  public ExampleNode[] myNodes;
  public Transform[] allNodes;
  public Transform jumpToThis;
  public float timer;
  public float speed;
  bool isScrolling;
  bool isZoomingOut;
  public Camera myCamera;

  public SpriteRenderer blackout;

  public void Awake () {
    speed = 0;
  }

  public void Update () {
    timer += Time.deltaTime;

    // Each window calls ActivateThis on every frame inside it. The node fires its trigger each
    // time unless isActive is true.
    if (timer > 1f && timer < 2f) {
      myNodes[0].ActivateThis ();
    }

    if (timer > 2f && timer < 2.3f) {
      myNodes[1].ActivateThis ();
    }

    if (timer > 2.7f && timer < 3.2f) {
      myNodes[2].ActivateThis ();
    }

    if (timer > 3.2f && timer < 3.5f) {
      myNodes[3].ActivateThis ();
    }

    if (timer > 3.5f && timer < 4f) {
      myNodes[4].ActivateThis ();
    }

    if (timer > 3.7f && timer < 4f) {
      isScrolling = true;
    }

    if (timer > 7f) {
      isZoomingOut = true;
    }

    if (isScrolling) {
      // Speed grows by 0.1 per second until it passes 0.5. The step below moves that many units
      // per frame, because Translate is not scaled by deltaTime.
      if (speed < 0.5f) {
        speed += Time.deltaTime * 0.1f;
      }

      foreach (Transform t in allNodes) {
        t.Translate (new Vector3 (-speed, 0, 0));

        // A node past x = -14 jumps right by 14 plus the marker's x. For example, with the marker
        // at 6, a node at -14.2 moves to 5.8.
        if (t.position.x < -14) {
          t.position += new Vector3 (14 + jumpToThis.transform.position.x, 0, 0);
          t.GetComponent<ExampleNode> ().DidReset (timer);
        }
      }
    }

    if (isZoomingOut) {
      myCamera.orthographicSize += Time.deltaTime * 0.35f;

      myCamera.transform.position += new Vector3(0.005f, 0.0004f, 0);
    }
  }
}

public class ExampleNode : MonoBehaviour {
  public bool isActive;
  public Animator myAnim;

  public void Awake () {
    top.SetActive (false);
    bottom.SetActive (false);

    topMore.SetActive (false);
    bottomMore.SetActive (false);
  }
  public void ActivateThis () {
    if (!isActive) {
      myAnim.SetTrigger ("ComeIn");
    }
  }

  public GameObject top;
  public GameObject topMore;
  public GameObject bottom;
  public GameObject bottomMore;

  public bool didShowTop;
  public bool didShowBottom;

  /// <summary>
  /// Top parts appear on the first wrap after 7 s and bottom parts on the first wrap after 7.5 s.
  /// The flags stop them from being set again.
  /// </summary>
  public void DidReset (float atTime) {
    if (atTime > 7 && !didShowTop) {
      top.SetActive (true);
      topMore.SetActive (true);
      didShowTop = true;
    }

    if (atTime > 7.5f && !didShowBottom) {
      didShowBottom = true;
      bottom.SetActive (true);
      bottomMore.SetActive (true);
    }
  }
}
