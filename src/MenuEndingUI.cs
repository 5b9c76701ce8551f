/*
 * On Start, and whenever ResetVisual is called, this shows the activated or deactivated fill
 * sprite, depending on whether myEnding is marked complete in StoryParent.endingsForUI.
 */
using UnityEngine;

public class MenuEndingUI : MonoBehaviour
{
    public Endings myEnding;
    public Sprite activated;
    public Sprite deactivated;
    public SpriteRenderer myFillSpriteRenderer;

    // Start is called before the first frame update
    public void Start()
    {
        ResetVisual();
    }

    public void ResetVisual()
    {
        if(StoryParent.endingsForUI[myEnding].didComplete)
        {
            myFillSpriteRenderer.sprite = activated;
        } else
        {
            myFillSpriteRenderer.sprite = deactivated;
        }
    }
}
