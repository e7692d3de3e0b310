using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The host example: does Unity's part for the scripts in src/. It loads the Start scene, then plays
/// frames of 1/60 s from commands, one a line: click NAME, key KEY, hold KEY SECONDS, wait SECONDS.
/// </summary>
public static class Program
{
    const float Frame = 1f / 60f;

    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene("Start");
        Engine.RunFrame(Frame);

        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            KeyCode key = KeyCode.None;
            float seconds = 0;
            bool hasKey = words.Length > 1 && Enum.TryParse(words[1], out key);
            bool hasTime = words.Length > 1 && float.TryParse(words[words.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds);

            if (words.Length == 2 && words[0] == "click")
            {
                if (!Engine.Click(words[1]))
                {
                    Console.WriteLine("No button named " + words[1]);
                }
                Engine.RunFrame(Frame);
            }
            else if (words.Length == 2 && words[0] == "key" && hasKey)
            {
                Engine.SetKey(key, true);
                Engine.RunFrame(Frame);
                Engine.SetKey(key, false);
            }
            else if (words.Length == 3 && words[0] == "hold" && hasKey && hasTime)
            {
                Engine.SetKey(key, true);
                Run(seconds);
                Engine.SetKey(key, false);
            }
            else if (words.Length == 2 && words[0] == "wait" && hasTime)
            {
                Run(seconds);
            }
            else if (words.Length > 0)
            {
                Console.WriteLine("Unknown command: " + line);
            }
        }
    }

    static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Frame) && !Engine.quit; i++)
        {
            Engine.RunFrame(Frame);
        }
        // In the Game scene, where the two robots stand now.
        if (PMove.instance)
        {
            Console.WriteLine("PFire " + Where(PMove.instance.pFire) + ", PWater " + Where(PMove.instance.pWater));
        }
    }

    static string Where(GameObject player)
    {
        return player ? player.transform.position.ToString() : "gone";
    }
}
