/*
 * Base class for objects that react to taps. StoryParent's raycast calls OnTouch, which does
 * nothing unless a subclass overrides it.
 */
using UnityEngine;

public class TouchInputSensor : MonoBehaviour {
  public virtual void OnTouch () {}
}
