// The start: the engine's part for the game in src/. It builds the example scene, runs the stand-in's
// frame loop, takes commands from standard input, one a line, and prints what the screen shows as text.
// Usage: dotnet run --project example [WindowsAndOther|Web|Mobile]
using System;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// The button words match MainTransition names case-insensitively.
    /// </summary>
    const string help = "Commands: a button (Start, Endings, BackToMenu, Continue, Exit, Twitter, Patreon, Discord, Metamorphs, Ducky, Twitch), an option's number, wait SECONDS, quit";

    public static int Main(string[] args)
    {
        OS os = OS.WindowsAndOther;
        // The platform name is case-sensitive here, so "mobile" exits with code 2. A numeric
        // argument such as "2" parses as that enum value, even if no name matches it.
        if (args.Length > 0 && !Enum.TryParse(args[0], out os))
        {
            Console.Error.WriteLine("The platform is one of WindowsAndOther, Web, Mobile.");
            return 2;
        }
        ExampleScene scene = ExampleScene.Build(os);
        // The first description comes after about 72 frames, not at the moment of building.
        scene.Run(1.2f);
        Console.WriteLine(help);
        Console.Write(Describe(scene));
        string line;
        // The loop ends at end of input or once play has stopped, for example when a quit ran
        // OnApplicationQuit.
        while (Application.isPlaying && (line = Console.ReadLine()) != null)
        {
            // Only spaces split words; a tab stays inside a word.
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            Console.WriteLine("> " + line.Trim());
            if (words[0] == "quit")
            {
                Application.Quit();
                break;
            }
            // Seconds to run after a click; a negative wait runs no frames. "wait" without a valid
            // number falls through every branch to "Not on the screen".
            float seconds = 1.5f;
            if (words[0] == "wait" && words.Length > 1 && float.TryParse(words[1], out float wait))
            {
                seconds = wait;
            }
            else if (int.TryParse(words[0], out int number) && number >= 1 && number <= 4 && scene.ShownOptions()[number - 1] is OptionsNode option)
            {
                scene.Click(option);
            }
            else if (Enum.TryParse(words[0], true, out MainTransition transition) && scene.ShownButton(transition) != null)
            {
                scene.Click(scene.ShownButton(transition));
            }
            else
            {
                Console.WriteLine("Not on the screen. " + help);
                continue;
            }
            scene.Run(seconds);
            // No description is printed once the click or the frames have stopped play.
            if (Application.isPlaying)
            {
                Console.Write(Describe(scene));
            }
        }
        // Reading persistentDataPath creates the folder if it is missing.
        Console.WriteLine("Quit; progress saved in " + Application.persistentDataPath);
        return 0;
    }

    static string Plain(string text)
    {
        // Tags are removed first, then runs of whitespace are collapsed: "<b>Hi</b>  there"
        // becomes "Hi there".
        return Regex.Replace(Regex.Replace(text, "<[^>]*>", ""), "\\s+", " ").Trim();
    }

    /// <summary>
    /// Sections appear in a fixed order, and each is printed only while its panel's shouldBeOn is
    /// true.
    /// </summary>
    public static string Describe(ExampleScene scene)
    {
        StoryParent p = scene.theParent;
        StringBuilder s = new StringBuilder("----------------------------------------\n");
        if (p.main1.shouldBeOn)
        {
            s.Append("MENU: " + Plain(scene.title.myText.text) + "\nEndings done:");
            foreach (MenuEndingUI ui in scene.menuEndings)
            {
                // An ending is listed only while its renderer holds the exact activated Sprite
                // object.
                s.Append(ui.myFillSpriteRenderer.sprite == ui.activated ? " " + ui.myEnding : "");
            }
            s.Append("\n");
        }
        // The story text is printed only while the active node sits within 1 unit of x = 0.
        if (StoryNode.active != null && Math.Abs(StoryNode.active.transform.position.x) < 1)
        {
            s.Append("STORY (" + StoryNode.active.title + "): " + Plain(StoryNode.active.myText.text) + "\n");
        }
        OptionsNode[] shown = scene.ShownOptions();
        for (int i = 0; i < 4; i++)
        {
            OptionsNode o = shown[i];
            s.Append(o == null ? "" : "  " + (i + 1) + ". " + Plain(o.myText.text) + (o.myBack.color.Equals(o.specialBack) ? "  (special)" : o.myBack.color.Equals(o.roomLeaveBack) ? "  (leaves the room)" : "") + "\n");
        }
        s.Append(p.theLocation.shouldBeOn ? "Location: " + Plain(scene.where.myText.text) + "\n" : "");
        s.Append(p.time.shouldBeOn ? Plain(scene.hours.myText.text) + "\n" : "");
        if (p.items.shouldBeOn)
        {
            s.Append("Items:");
            p.myItemParent.myItemsNode.ForEach(item => s.Append(" " + item.myRender.sprite.name));
            s.Append("\n");
        }
        s.Append(p.endingsNumber.shouldBeOn ? Plain(p.numberOfEndings.myText.text) + "\n" : "");
        if (p.endings.shouldBeOn)
        {
            s.Append("ENDINGS:\n");
            for (int y = 0; y < 5; y++)
            {
                string row = "";
                for (int x = 0; x < 4; x++)
                {
                    // myList is read as 5 rows by 4 columns, with the final ending held apart. An
                    // ending whose text is disabled prints "?", and each cell is padded to 34
                    // characters.
                    EndingNode node = p.endingsParent.myList[y, x];
                    row += "  " + (node.myText.enabled ? Plain(node.myText.text) : "?").PadRight(34);
                }
                s.Append(row.TrimEnd() + "\n");
            }
            EndingNode final = p.endingsParent.final;
            s.Append("  Final: " + (final.myText.enabled ? Plain(final.myText.text) : "?") + "\n");
        }
        foreach (GameObject shill in p.randomShill.getRandom)
        {
            s.Append(p.endingSocial.shouldBeOn && shill.activeSelf ? "Shill: " + shill.name + "\n" : "");
        }
        s.Append("Buttons:");
        scene.buttons.ForEach(b => s.Append(ExampleScene.Shown(b) ? " " + b.myTransition : ""));
        AudioSource music = scene.theMusic.myAudioSource;
        // Music shows "none" once a clip stops, which for a non-looping 30 s clip happens 30 s
        // after Play.
        s.Append("\nMusic: " + (music.isPlaying ? music.clip.name + " (volume " + music.volume.ToString("0.00") + ")" : "none") + "\n");
        return s.ToString();
    }
}
