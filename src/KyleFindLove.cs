/*
 * Every frame, the label is set to one of two texts depending on whether the KyleFindsLove save
 * flag is positive.
 */
using UnityEngine;
using TMPro;

public class KyleFindLove : MonoBehaviour
{
    public TextMeshPro myText;
   
    // Update is called once per frame
    public void Update()
    {
        if (StoryParent.GetSaveData("KyleFindsLove") > 0)
        {
            myText.text = "Kyle was\nFamous";
        }
        else
        {
            myText.text = "Kyle is\nFamous";
        }
    }
}
