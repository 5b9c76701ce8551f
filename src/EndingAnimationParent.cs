/*
 * This sets the Fire animator trigger once, after the accumulated frame time first passes one
 * second.
 */
using UnityEngine;

public class EndingAnimationParent : MonoBehaviour
{
    public float timer = 0.0f;
    public Animator myAnim;
    public bool isFired = false;
    // Update is called once per frame
    public void Update()
    {
        timer += Time.deltaTime;
        // isFired stops the trigger from repeating while the timer keeps growing.
        if(timer > 1.0f && !isFired)
        {
            myAnim.SetTrigger("Fire");
            isFired = true;
        }
    }
}
