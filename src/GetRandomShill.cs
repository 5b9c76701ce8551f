/*
 * One object from getRandom is activated at random and all the others are deactivated.
 */
using UnityEngine;

public class GetRandomShill : MonoBehaviour
{
    public GameObject[] getRandom;

    public void GetRandomizedShill()
    {
        // With four objects the float range is 0 to 3.5 before rounding; when isSteam is set it is
        // 0 to 2.5, so index 3 is left out.
        int onObject = Mathf.RoundToInt(Random.Range(0.0f, getRandom.Length - 0.5f));
        if(StoryParent.isSteam)
        {
            onObject = Mathf.RoundToInt(Random.Range(0.0f, getRandom.Length - 1.0f - 0.5f));
        }

        for(int i = 0; i < getRandom.Length; i++)
        {
            if(i == onObject)
            {
                getRandom[i].SetActive(true);
            } else
            {
                getRandom[i].SetActive(false);
            }
        }
    }
}
