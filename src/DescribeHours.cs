using UnityEngine;
using TMPro;

public class DescribeHours : MonoBehaviour
{
    public TextMeshProUGUI myText;

    // Update is called once per frame
    public void Update()
    {

        // Rebuilt every frame, so the hours shown follow runData with no explicit refresh.
        myText.text = "Time Until Interview: <#f1f1f1>\n" + StoryParent.runData["Hours"] + " <#AB3B3B>hours";
    }
}
