/*
 * A tappable story choice button. Setup fills it from an Option and colors it, and Update slides
 * it from offPos to inPos and eases its background plate. Hovering nudges the plate on non-mobile
 * builds. A press pushes the plate further down and plays a random click. It then applies the
 * option's time, variable and item effects and asks the story parent to transition. The shared
 * StoryParent.hasClickedOption flag blocks a second press on any option until new options are
 * fetched.
 */
using TMPro;
using UnityEngine;

public class OptionsNode : TouchInputSensor
{
    public Vector3 offPos;
    public Vector3 inPos;
    public TextMeshPro myText;

    private Vector3 lerpTo;

    private Vector3 backgroundStart;
    private Vector3 backgroundHighlight;
    private Vector3 backgroundLerpTo;
    private Vector3 backgroundFullDown;

    public Transform background;

    private Option myData;

    public Color normalBack;
    public Color specialBack;
    public Color roomLeaveBack;

    public SpriteRenderer myBack;

    private bool hasTapped;

    public bool pressed;

    public AudioSource[] myClickSource;

    public void Awake()
    {
        backgroundStart = background.transform.localPosition;
        // Hover shifts the plate by (0.1, -0.1) and a press by (0.2, -0.2), so the press depth is
        // twice the hover depth.
        backgroundHighlight = backgroundStart + new Vector3(0.1f, -0.1f, 0f);
        backgroundFullDown = backgroundStart + new Vector3(0.2f, -0.2f, 0f);
        backgroundLerpTo = backgroundStart;
        pressed = false;
    }

    public void OnMouseOver()
    {
        // Once pressed, hover and exit no longer retarget the plate, so it stays at the full-down
        // offset.
        if (!pressed)
        {
            if (StoryParent.oS != OS.Mobile)
            {
                Highlight();
            }
        }
    }

    public void OnMouseExit()
    {
        if (!pressed)
        {
            if (StoryParent.oS != OS.Mobile)
            {
                UnHighlight();
            }
        }
    }

    public override void OnTouch()
    {
        // Only the first option tapped after each GetOptions call takes effect; later taps return
        // early until the next node supplies options.
        if (StoryParent.hasClickedOption)
        {
            return;
        }
        base.OnTouch();
        backgroundLerpTo = backgroundFullDown;
        pressed = true;
        int r = Random.Range(0, myClickSource.Length);
        // Web builds always use the first click source.
        if (StoryParent.oS == OS.Web)
        {
            r = 0;
        }
        myClickSource[r].pitch = Random.Range(0.75f, 1.25f);
        myClickSource[r].Play();
        if (myData.disableTime)
        {
            StoryParent.theParent.time.shouldBeOn = false;
        }
        if (myData.enableTime)
        {
            StoryParent.theParent.time.shouldBeOn = true;
        }
        if (myData.adjustsVariable.Trim() != "")
        {
            // Hours is not set to adjustsVarToValue but to one more than the saved Time value, and
            // it always goes to run data.
            if (myData.adjustsVariable.Trim() == "Hours")
            {
                StoryParent.runData["Hours"] = StoryParent.saveData["Time"] + 1;
            }
            else if (myData.forGlobalData)
            {
                // forGlobalData writes to save data and otherwise to run data; in both cases a
                // missing key is created with 0 before the value is written.
                if (!StoryParent.saveData.ContainsKey(myData.adjustsVariable.Trim()))
                {
                    StoryParent.saveData.Add(myData.adjustsVariable.Trim(), 0);
                }
                StoryParent.saveData[myData.adjustsVariable.Trim()] = myData.adjustsVarToValue;
            }
            else
            {
                if (!StoryParent.runData.ContainsKey(myData.adjustsVariable.Trim()))
                {
                    StoryParent.runData.Add(myData.adjustsVariable.Trim(), 0);
                }
                StoryParent.runData[myData.adjustsVariable.Trim()] = myData.adjustsVarToValue;
            }
            // If the variable's name also names an item, that item is added, and some items take
            // others away: BugPuppets removes BallofBugs, and LitFlashlight removes Batteries and
            // Flashlight.
            Items myItem = StoryParent.GetItemFromString(myData.adjustsVariable.Trim());
            if (myItem != Items.NONE)
            {
                StoryParent.theParent.myItemParent.AddItem(myItem);
                if (myItem == Items.BugPuppets)
                {
                    StoryParent.theParent.myItemParent.RemoveItem(Items.BallofBugs);
                }
                if (myItem == Items.LitFlashlight)
                {
                    StoryParent.theParent.myItemParent.RemoveItem(Items.Batteries);
                    StoryParent.theParent.myItemParent.RemoveItem(Items.Flashlight);
                }
            }
        }
        if (myData.checkExpire.Trim() != "")
        {
            // Marks the option as used for this run; GetOptions hides options whose checkExpire
            // key is present in run data.
            StoryParent.runData.Add(myData.checkExpire.Trim(), 1);
        }
        // Records the option's ending on the parent before requesting the transition, and passes
        // along the option's time-reset flags.
        StoryParent.theParent.lastEndingUsed = myData.willBeEnding;
        StoryParent.theParent.TransitionToNode(myData.transition, myData.isResettingTime, myData.ignoreTimeIfUnder);
        StoryParent.hasClickedOption = true;
    }

    public void OnMouseDown()
    {
        OnTouch();
    }

    public void Highlight()
    {
        backgroundLerpTo = backgroundHighlight;
    }

    public void UnHighlight()
    {
        backgroundLerpTo = backgroundStart;
    }


    public void Setup(Option data, bool special = false)
    {
        // Snaps the node off and targets inPos, so each Setup replays the slide-in.
        this.transform.position = offPos;
        lerpTo = inPos;
        myText.text = data.displayText;
        pressed = false;
        backgroundLerpTo = backgroundStart;
        background.transform.localPosition = backgroundStart;
        myData = data;
        // Room-leaving options take roomLeaveBack whatever special is; otherwise special picks
        // specialBack over normalBack.
        if (!data.isLeaveRoom)
        {
            if (special)
            {
                myBack.color = specialBack;
            } else
            {
                myBack.color = normalBack;
            }
        } else
        {
            myBack.color = roomLeaveBack;
        }
    }

    public void Deactivate()
    {
        // Only changes the slide target, so the node eases back to offPos over the following
        // frames rather than jumping.
        lerpTo = offPos;
    }

    public void Update()
    {
        this.transform.position = Vector3.Lerp(this.transform.position, lerpTo, 17 * Time.deltaTime);
        if (!pressed)
        {
            // The plate eases at rate 15 normally and 35 once pressed, so a press moves it down
            // faster than a hover does.
            background.transform.localPosition = Vector3.Lerp(background.transform.localPosition, backgroundLerpTo, 15 * Time.deltaTime);
        } else
        {
            background.transform.localPosition = Vector3.Lerp(background.transform.localPosition, backgroundLerpTo, 35 * Time.deltaTime);
        }
    }
}
