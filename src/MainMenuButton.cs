/*
 * This menu button responds to mouse or touch: OnTouch plays a click and runs the action chosen by
 * myTransition. Actions include starting or ending a run, switching screens, opening external
 * pages or quitting. A static flag lets only one button act until the next Update. Hovering slides
 * the visuals child left, and Update eases both the button and its visuals towards their targets.
 */
using UnityEngine;

public class MainMenuButton : TouchInputSensor
{

    public Vector3 lerpTo;
    public Vector3 visualLerpTo;
    public Vector3 visualsOrg;
    public Vector3 lerpToOrg;
    public int times = 1;
    public Transform visuals;
    public MainTransition myTransition;
    public AudioSource myClickSound;
    /// <summary>
    /// This flag is shared by every button; it is set after a handled touch and cleared in each
    /// Update, so further touches before then are ignored.
    /// </summary>
    public static bool didClickButtonTho;

    public static float offPos = 20.0f;
    public float cooldownForReset = 0.0f;
    // Start is called before the first frame update
    public void Start()
    {
        lerpTo = transform.localPosition;
        lerpToOrg = transform.localPosition;
        visualsOrg = visuals.localPosition;
        visualLerpTo = visuals.localPosition;
        didClickButtonTho = false;
        // -1 marks the reset cooldown as idle; Update fires the reset only when the value is below
        // zero and not exactly -1.
        cooldownForReset = -1.0f;
    }
    
    /// <summary>
    /// Mouse clicks go through the same path as touches.
    /// </summary>
    public void OnMouseDown()
    {
        OnTouch();
    }

    public override void OnTouch() {
        if(didClickButtonTho) {
            return;
        }

        base.OnTouch();
        myClickSound.Play();
        switch(myTransition) {
            case MainTransition.Start:
                StoryParent.theParent.StartRun();
                break;
            case MainTransition.Continue:
                // When the ending differs from the one stored at the last continue, an ad is
                // played and no reset is issued here; lastEnding is updated either way, so a
                // second continue after the same ending resets directly.
                if (StoryParent.lastEnding != StoryParent.theParent.lastEndingUsed) {
                    UnityAds.PlayAdd();
                } else {
                    StoryParent.theParent.TransitionToNode("RESET", true, false);
                }
                StoryParent.lastEnding = StoryParent.theParent.lastEndingUsed;
                break;
            case MainTransition.Endings:
                StoryParent.theParent.SetMainDeactive();
                StoryParent.theParent.SetEndingsActive();
                break;
            case MainTransition.BackToMenu:
                StoryParent.theParent.SetEndingsDeactive();
                StoryParent.theParent.EndRun();
                break;
            case MainTransition.Twitter:
                // External pages open only when oS is WindowsAndOther or Mobile; on other systems
                // these buttons do nothing beyond the click and base handling.
                if(StoryParent.oS == OS.WindowsAndOther || StoryParent.oS == OS.Mobile)
                {
                    Application.OpenURL("https://twitter.com/example_dev");
                }
                break;
            case MainTransition.Patreon:
                if (StoryParent.oS == OS.WindowsAndOther || StoryParent.oS == OS.Mobile) {
                    Application.OpenURL("https://www.patreon.com/example_dev");
                }
                break;
            case MainTransition.Discord:
                if (StoryParent.oS == OS.WindowsAndOther || StoryParent.oS == OS.Mobile) {
                    Application.OpenURL("https://discord.gg/INVITE_CODE");
                }
                break;
            case MainTransition.Metamorphs:
                if (StoryParent.oS == OS.WindowsAndOther || StoryParent.oS == OS.Mobile) {
                    Application.OpenURL("https://twitter.com/example_studio");
                }
                break;
            case MainTransition.Ducky:
                if (StoryParent.oS == OS.WindowsAndOther || StoryParent.oS == OS.Mobile) {
                    Application.OpenURL("https://store.steampowered.com/app/STEAM_APP_ID/");
                }
                break;
            case MainTransition.Twitch:
                if (StoryParent.oS == OS.WindowsAndOther || StoryParent.oS == OS.Mobile) {
                    Application.OpenURL("https://www.twitch.tv/example_dev");
                }
                break;
            case MainTransition.Exit:
                Application.Quit();
                break;
        }

        didClickButtonTho = true;
    }

    public void OnMouseEnter()
    {
        // The visuals slide 0.45 units left per unit of times; with times = 2 the offset is 0.9.
        visualLerpTo = visualsOrg - new Vector3(0.45f * times, 0.0f, 0.0f);
    }

    public void OnMouseExit()
    {
        visualLerpTo = visualsOrg;
    }

    public void Update()
    {
        // Vector3.Lerp clamps t to 1, so a frame longer than 1/14 second snaps straight to the
        // target.
        transform.localPosition = Vector3.Lerp(transform.localPosition, lerpTo, 14.0f * Time.deltaTime);
        visuals.localPosition = Vector3.Lerp(visuals.localPosition, visualLerpTo, 14.0f * Time.deltaTime);
        didClickButtonTho = false;

        if(cooldownForReset > 0.0f)
        {
            cooldownForReset -= Time.deltaTime;
        }

        // This fires once when a running cooldown ends, then parks the cooldown back at -1.
        if(cooldownForReset < 0.0f && cooldownForReset != -1.0f) {
            StoryParent.theParent.TransitionToNode("RESET", true, false);
            cooldownForReset = -1.0f;
        }
    }
}
