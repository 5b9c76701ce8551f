/*
 * Gives every test a fresh temporary save folder and an unowned Steam state, then wraps the
 * example scene in helpers. Play builds the scene. Press and Choose click a shown button or option
 * and run 1.5 seconds so the next node can settle. Options, ItemNames and At read the screen.
 * Make, Sound and Frames serve tests that skip the scene. Parallel runs are off because this setup
 * changes static state.
 */
using System;
using System.IO;
using System.Linq;
using Steamworks;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the example's scene in a save folder of its own, with the game unowned on Steam.
public abstract class Game
{
    protected ExampleScene scene;
    protected StoryParent theParent => scene.theParent;

    protected Game()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        SteamAPI.owned = false;
    }

    protected static string SaveFile => Path.Combine(Application.persistentDataPath, "NoSaveData.savedata");

    protected void Play(OS os = OS.WindowsAndOther, bool isSteam = true)
    {
        scene = ExampleScene.Build(os, isSteam);
        scene.Run(1.2f);
    }

    protected void Press(MainTransition transition)
    {
        scene.Click(scene.ShownButton(transition));
        scene.Run(1.5f);
    }

    protected string[] Options => scene.ShownOptions().Where(o => o != null).Select(o => o.myText.text).ToArray();

    protected void Choose(string text)
    {
        scene.Click(scene.ShownOptions().First(o => o != null && o.myText.text == text));
        scene.Run(1.5f);
    }

    protected string[] ItemNames => theParent.myItemParent.myItemsNode.Select(i => i.myRender.sprite.name).ToArray();

    protected static string At => StoryNode.active.title;

    protected void EatBugs()
    {
        Press(MainTransition.Start);
        Choose("Get up");
        Choose("Grab the flashlight");
        Choose("Eat the bugs under the bed");
    }

    protected static T Make<T>() where T : Component, new()
    {
        GameObject g = new GameObject(typeof(T).Name);
        // A new GameObject can already hold some components, such as the Transform that
        // Make<Transform> asks for, so only a missing one is added.
        return g.GetComponent<T>() ?? g.AddComponent<T>();
    }

    protected static AudioSource Sound(Component on)
    {
        AudioSource source = on.gameObject.AddComponent<AudioSource>();
        source.clip = new AudioClip("Sound", 5);
        return source;
    }

    protected static void Frames(float seconds)
    {
        // The 0.001 margin keeps float drift from adding a frame: Frames(0.3f) runs six
        // 0.05-second frames.
        for (float t = 0; t < seconds - 0.001f; t += 0.05f)
        {
            PlayerLoop.Frame(0.05f);
        }
    }
}
