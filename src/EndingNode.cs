/*
 * Each instance is one ending tile in the endings grid. Setup checks whether its ending is
 * completed and switches the tile to a visible finished look or a hidden unfinished one.
 * CheckHinted then lets a finished tile ask the parent grid to reveal its neighbours' text.
 */
using UnityEngine;
using TMPro;

public class EndingNode : MonoBehaviour
{
    public HintItems[] itemsNeededToUnlock;
    public bool isUnlocked = false;
    public bool isClued = false;
    public Color white;
    public Color red;
    public Color lightRed;
    public TextMeshPro myText;
    public SpriteRenderer myBackgroundColor;
    public string onText;
    public string offText;
    public Endings forEnding;
    /// <summary>
    /// This is written only by SetFinished and SetUnfinished, and CheckHinted reads it, so Setup
    /// must run before CheckHinted.
    /// </summary>
    bool isFinished = false;

    public void SetFinished()
    {
        myText.color = white;
        myBackgroundColor.color = red;
        // Literal <br> tags in the authored text become real newlines.
        myText.text = onText.Replace("<br>", "\n");
        myText.enabled = true;
        myBackgroundColor.enabled = true;
        isFinished = true;
    }

    public void SetUnfinished() {
        myText.color = white;
        myBackgroundColor.color = lightRed;
        myText.text = offText;
        myText.enabled = false;
        myBackgroundColor.enabled = false;
        isFinished = false;
    }

    /// <summary>
    /// This enables only the text; the background stays as Setup left it.
    /// </summary>
    public void SetHinted() {
        myText.enabled = true;
    }

    public void Setup(EndingsParent theParent, int posx, int posy)
    {
        if(theParent.myEndings[forEnding].didComplete)
        {
            SetFinished();
        } else
        {
            SetUnfinished();
        }
    }

    public void CheckHinted(EndingsParent theParent, int posx, int posy) {
        if(isFinished) {
            theParent.SetLocalHinted(posx, posy);
        }
    }

}
