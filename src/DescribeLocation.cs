using UnityEngine;
using TMPro;

public class DescribeLocation : MonoBehaviour
{
    public TextMeshProUGUI myText;

    // Update is called once per frame
    public void Update()
    {
        // Copied every frame, so location changes appear without any notification.
        myText.text = StoryParent.location;
    }
}
