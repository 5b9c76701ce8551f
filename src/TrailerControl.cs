/*
 * Plays a trailer timeline. The clock advances each frame, and each node's piece is activated once
 * its time is reached, in array order.
 */
using UnityEngine;

public class TrailerControl : MonoBehaviour {
  public float onTime;
  public TrailerNode[] trailerNodes;
  public int onNode;

  public void Awake () {
    onNode = 0;
  }

  public void Update () {
    // At most one node fires per frame, so nodes with the same time activate on consecutive
    // frames. Nodes must be sorted by time.
    if (onNode < trailerNodes.Length && onTime >= trailerNodes[onNode].time) {
      trailerNodes[onNode].myPiece.Activate ();
      onNode++;
    }

    onTime += Time.deltaTime;
  }
}

[System.Serializable]
public class TrailerNode {
  public float time;
  public TrailerPiece myPiece;
}

public class TrailerPiece : MonoBehaviour {
  public bool isActive;
  public virtual void Activate () {
    isActive = true;
  }
}
