/*
 * The label shows the parent's count of unlocked endings out of a fixed total of 21.
 */
using UnityEngine;
using TMPro;

public class NumberOfEndingsParent : MonoBehaviour
{
    public TextMeshPro myText;

    public void SetEndingsText()
    {
        myText.text = "Endings Unlocked: " + StoryParent.theParent.GetEndingNumber().ToString() + "/21";
    }
}
