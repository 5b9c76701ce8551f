/*
 * Shrinks the camera's orthographic size by 0.1 per second, a steady zoom in with no lower limit.
 */
using UnityEngine;

public class ZoomInSlow : MonoBehaviour {
  public Camera myCamera;

  void Update() {
    myCamera.orthographicSize -= Time.deltaTime * 0.1f;
  }
}
