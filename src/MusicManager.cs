/*
 * This is a static music controller around one AudioSource, reached through the instance stored in
 * Awake, so Awake must run before any static call. BackTrack starts a cycle through backTracks in
 * which Update plays each song twice and then wraps to the next. The fade methods lower the volume
 * in Update, stop playback and end the cycle.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour
{
    public AudioSource myAudioSource;
    public AudioClip[] myClips;
    public Music[] backTracks;
    bool fadingMusic = false;
    public bool isBackTracking = false;
    public static MusicManager myManager;
    /// <summary>
    /// This is 0 while a back-track song plays for the first time and 1 during its repeat.
    /// </summary>
    int onRep = 0;
    Music clipTracking;
    /// <summary>
    /// This indexes the next song GetBackTrackSong hands out; StopMusic does not reset it, so a new
    /// cycle continues where the last one stopped.
    /// </summary>
    int startBackTrack = 0;
    float fadeSpeed = 0.0f;
    bool extraWait = false;

    public void Awake()
    {
        myManager = this;
        fadingMusic = false;
        onRep = 0;
        startBackTrack = 0;
    }

    public static void StartMusic(Music theMusic, bool repeat)
    {
        // The Music value indexes myClips directly, so the enum and the array must be in the same
        // order.
        myManager.myAudioSource.clip = myManager.myClips[(int)theMusic];
        myManager.myAudioSource.loop = repeat;
        myManager.myAudioSource.volume = 0.85f;
        myManager.fadingMusic = false;
        myManager.myAudioSource.Play();
    }

    public static void BackTrack()
    {
        if(!myManager.isBackTracking)
        {
            myManager.isBackTracking = true;
            Music clipToPlay = GetBackTrackSong();
            myManager.clipTracking = clipToPlay;
            StartMusic(clipToPlay, false);
            myManager.onRep = 0;
        }
    }

    public static void StartOrContinue(Music theTrack, bool repeat)
    {
        // A clip that is already playing is not restarted when requested again, and its loop
        // setting is then left as it was.
        if(myManager.myAudioSource.isPlaying && myManager.myAudioSource.clip == myManager.myClips[(int)theTrack])
        {
            return;
        } else
        {
           StartMusic(theTrack, repeat);
        }
    }

    public static Music GetBackTrackSong()
    {

        Music toPlay = myManager.backTracks[myManager.startBackTrack];
        myManager.startBackTrack++;
        if (myManager.startBackTrack >= myManager.backTracks.Length)
        {
            myManager.startBackTrack = 0;
        }
        return toPlay;
    }

    public static void StopMusic()
    {
        myManager.myAudioSource.Stop();
        myManager.isBackTracking = false;
    }

    public static void FadeOutMusic()
    {
        myManager.fadeSpeed = 14.0f;
        myManager.fadingMusic = true;
        myManager.isBackTracking = false;
    }

    public static void FadeOutMusicSlow()
    {
        myManager.fadeSpeed = 2.0f;
        myManager.fadingMusic = true;
        myManager.isBackTracking = false;
    }

    public void Update()
    {
        if(fadingMusic)
        {
            myAudioSource.volume = Mathf.Lerp(myAudioSource.volume, 0.0f, fadeSpeed * Time.deltaTime);
            // Lerp only approaches zero, so below 0.04 the volume is snapped to 0 and playback is
            // stopped.
            if(myAudioSource.volume < 0.04f)
            {
                myAudioSource.volume = 0.0f;
                fadingMusic = false;
                myManager.myAudioSource.Stop();
            }
        }

        // With backTracks A and B, playback goes A, A, B, B, A, and so on.
        if(!myAudioSource.isPlaying && isBackTracking)
        {
            if(onRep == 0)
            {
                StartMusic(clipTracking, false);
                onRep += 1;
            } else
            {
                onRep = 0;
                myManager.clipTracking = GetBackTrackSong();
                StartMusic(myManager.clipTracking, false);
            }
        }
    }

    public void StartClipTracking()
    {
        StartMusic(myManager.clipTracking, false);
    }
}
