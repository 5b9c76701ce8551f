/*
 * Holds a Transition method that takes a direction and performs no action.
 */
using UnityEngine;

public class StoryCamera : MonoBehaviour
{

    public void Transition(Directions inDirection)
    {
        
    }


}
