/*
 * Each instance is one icon in the item row. Setup gives it its sprite and row height, SetLerpTime
 * assigns its slot, and Update eases it there.
 */
using UnityEngine;

public class ItemVisualNode : MonoBehaviour
{
    public SpriteRenderer myRender;
    public Items myItem;
    Vector3 lerpTo;

    public void Setup(Items myItem)
    {
        myRender.sprite = StoryParent.theParent.GetItemSprite(myItem);
        transform.localPosition = new Vector3(0.0f, 4.45f, 0.0f);
        this.myItem = myItem;
    }

    public void SetLerpTime(int onPos, int totalPos)
    {
        // This centres the row with 0.75 spacing; for three items the slots are -0.75, 0 and 0.75.
        float numToLerp = ((onPos + 1 - totalPos) * 0.75f) + ((totalPos - 1) * (0.75f / 2));
        lerpTo = new Vector3(numToLerp, 4.45f, 0.0f);
    }

    public void Update()
    {
        transform.localPosition = Vector3.Lerp(transform.localPosition, lerpTo, 14.0f * Time.deltaTime);
    }
}
