/*
 * Rewrites a label every frame with the run's Hours value minus one, so Hours 5 shows 4.
 */
using TMPro;
using UnityEngine;

public class SetToHoursLeft : MonoBehaviour
{
    public TextMeshPro myText;

    public void Update()
    {
        myText.text = "Kyle has " + (StoryParent.runData["Hours"] - 1).ToString() + " hours left.\n\n<#AB3B3B>He must choose his actions wisely.";
    }

}
