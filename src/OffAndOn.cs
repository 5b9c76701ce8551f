/*
 * Slides an object each frame toward its resting position or its off position, chosen by
 * shouldBeOn. Awake can first align it to a camera edge, then stores the resting spot and starts
 * it off. With overrideStart, RectTransform anchored positions are used and startPos is not
 * captured, so it must be set in advance.
 */
using UnityEngine;

public class OffAndOn : MonoBehaviour
{
    public Vector3 startPos;
    public Vector3 offPos;
    public bool overrideStart;
    public bool shouldBeOn;
    public bool linkToSide;
    public bool linkToOtherSide;
    public float mySpeed;

    private RectTransform myTransform;

    public void Awake()
    {

        if (linkToSide)
        {
            // Places the object 8.9 world units in from the right viewport edge, keeping its y and
            // z.
            this.transform.position = new Vector3(-8.9f + Camera.main.ViewportToWorldPoint(new Vector3(1, 0, 0)).x, this.transform.position.y, this.transform.position.z);
        } else if (linkToOtherSide)
        {
            this.transform.position = new Vector3(8.9f + Camera.main.ViewportToWorldPoint(new Vector3(0, 0, 0)).x, this.transform.position.y, this.transform.position.z);
        }

        if (!overrideStart)
        {
            startPos = this.transform.localPosition;
            this.transform.localPosition = offPos;
        } else
        {
            myTransform = this.GetComponent<RectTransform>();
            myTransform.anchoredPosition = offPos;
        }

        // Speed differs per object, between 12 and 16, so several objects moving together arrive
        // at slightly different times.
        mySpeed = 14 + Random.Range(-2f, 2f);

    }

    public void Update()
    {
        if (!overrideStart)
        {
            if (shouldBeOn)
            {
                // The lerp factor eases the approach: at 60 fps with speed 14 it covers about 23%
                // of the remaining distance each frame.
                this.transform.localPosition = Vector3.Lerp(this.transform.localPosition, startPos, mySpeed * Time.deltaTime);
            }
            else
            {
                this.transform.localPosition = Vector3.Lerp(this.transform.localPosition, offPos, mySpeed * Time.deltaTime);
            }
        } else
        {
            if (shouldBeOn)
            {
                myTransform.anchoredPosition = Vector3.Lerp(myTransform.anchoredPosition, startPos, mySpeed * Time.deltaTime);
            }
            else
            {
                myTransform.anchoredPosition = Vector3.Lerp(myTransform.anchoredPosition, offPos, mySpeed * Time.deltaTime);
            }
        }
    }

}
