/*
 * Defines the serializable data for story choices, plus the node component that shows one passage
 * of story text. Focus applies a node's music and sound cues, slides it in from the right toward
 * the middle and records it as active. Once it is close, Update filters its options against run
 * and save data and hands them to StoryParent. UnFocus sends it out to the left. The static active
 * and chopblock fields track the current and previous nodes, so a node still moving when a later
 * one arrives can be snapped to its target.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

[System.Serializable]
public class RequirementHolder
{
    public string varName;
    public int value;

    public RequirementHolder(string varName, int value)
    {
        this.varName = varName;
        this.value = value;
    }
}

[System.Serializable]
public class Option
{
    public string transition;
    public RequirementHolder myRequirement;
    public string displayText;
    public string adjustsVariable;
    public int adjustsVarToValue;
    public bool forGlobalData;
    public string checkExpire;
    public bool isLeaveRoom;
    public bool isResettingTime;
    public Endings willBeEnding;
    public bool disableTime;
    public bool enableTime;
    public bool ignoreTimeIfUnder;
}

[System.Serializable]
public class MusicNode
{
    public bool startNew;
    public bool stop;
    public bool fade;
    public bool shouldRepeat;
    public bool backTrack;
    public bool startOrContinue;
    public bool slowFade;
    public Music theMusic;
}

public class StoryNode : MonoBehaviour
{
    public static Vector3 offRight = new Vector3(12, 0.86f, 0);
    public static Vector3 offLeft = new Vector3(-12, 0.86f, 0);
    public static Vector3 middle = new Vector3(0, 0.86f, 0);
    public string title;
    public Option[] myOptions;
    public TextMeshPro myText;
    public Animator myAnim;
    public string location;
    public bool isSettingOptions;

    public static StoryNode active;
    public static StoryNode chopblock;

    private Vector3 lerpTo;

    private bool isLerping;
    public Sounds playsSound;

    public MusicNode music;

    public void Awake()
    {
        // These positions are static and shared, so any node's Awake changes them for all nodes;
        // the mobile check runs last, so mobile gets 16 even on screens wider than 1920.
        if (Screen.width > 1920)
        {
            offRight = new Vector3(20f, 0.86f, 0);
            offLeft = new Vector3(-20f, 0.86f, 0);
        }
        if (StoryParent.oS == OS.Mobile)
        {
            offRight = new Vector3(16f, 0.86f, 0);
            offLeft = new Vector3(-16f, 0.86f, 0);
        }
        lerpTo = offRight;

        this.transform.position = offRight;
        isLerping = false;
    }

    public virtual List<Option> GetOptions()
    {
        List<Option> options = new List<Option>();
        foreach (Option o in myOptions)
        {
            if (o.displayText.Trim() == "")
            {
                continue;
            }
            // An option shows when it has no requirement, or run or save data holds the required
            // value, or neither holds the variable and the required value is 0; a requirement of 0
            // therefore passes for an unset variable.
            if (o.myRequirement.varName.Trim() == "" || ((StoryParent.runData.ContainsKey(o.myRequirement.varName.Trim()) && StoryParent.runData[o.myRequirement.varName.Trim()] == o.myRequirement.value) || (StoryParent.saveData.ContainsKey(o.myRequirement.varName.Trim()) && StoryParent.saveData[o.myRequirement.varName.Trim()] == o.myRequirement.value) || (!StoryParent.saveData.ContainsKey(o.myRequirement.varName.Trim()) && !StoryParent.runData.ContainsKey(o.myRequirement.varName.Trim()) && o.myRequirement.value == 0)))
            {
                // Options whose checkExpire key is already in run data were used earlier in this
                // run and stay hidden.
                if (o.checkExpire.Trim() == "" || !StoryParent.runData.ContainsKey(o.checkExpire.Trim()))
                {
                    options.Add(o);
                }
            }
        }
        // Clears the click lock so one option from the newly fetched set can be pressed.
        StoryParent.hasClickedOption = false;
        return options;
    }

    public virtual void Focus(StoryParent fromParent)
    {

        // Music cues run in a fixed order, so a node setting several flags fades or stops the
        // current track before startNew begins a new one.
        if (music.fade)
        {
            MusicManager.FadeOutMusic();
        }
        if (music.stop)
        {
            MusicManager.StopMusic();
        }
        if (music.backTrack)
        {
            MusicManager.BackTrack();
        }
        if (music.startOrContinue)
        {
            MusicManager.StartOrContinue(music.theMusic, music.shouldRepeat);
        }
        if (music.slowFade)
        {
            MusicManager.FadeOutMusicSlow();
        }
        if (music.startNew)
        {
            MusicManager.StartMusic(music.theMusic, music.shouldRepeat);
        }

        if (chopblock != null)
        {
            // Finishes the exit of the node that was active two focuses ago by snapping it to its
            // target and stopping its motion.
            chopblock.transform.position = chopblock.lerpTo;
            chopblock.isLerping = false;
        }

        if (playsSound != Sounds.NONE)
        {
            StoryParent.PlaySound(playsSound);
        }
        // Starts again from the right edge each time, even if this node was shown before.
        this.transform.position = offRight;
        lerpTo = middle;
        isSettingOptions = true;
        isLerping = true;
        // The node being replaced becomes chopblock and keeps moving toward its target until the
        // next Focus snaps it there.
        chopblock = active;
        active = this;
    }

    public virtual void UnFocus()
    {
        lerpTo = offLeft;
    }

    public void Update()
    {
        if (isLerping)
        {
            this.transform.position = Vector3.Lerp(this.transform.position, lerpTo, 12 * Time.deltaTime);
            if (isSettingOptions)
            {
                // Options are fetched once, when the node is within 0.2 units of its target, so
                // the buttons appear only after the text has nearly arrived.
                if (Vector3.Distance(this.transform.position, lerpTo) < 0.2f)
                {
                    StoryParent.theParent.SetOptions(GetOptions());
                    isSettingOptions = false;
                }
            }
        }
    }

}
