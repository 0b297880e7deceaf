// The start: loads MainMenuScene (or the scene named as the argument), shows the screen, then takes
// one action a line from standard input: "click NAME" or "key NAME".
using System;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.Register();
        SceneManager.LoadScene(args.Length > 0 ? args[0] : "MainMenuScene");
        Host.RunFrames(5);
        Console.Write(Host.Screen());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Trim().Split(' ', 2);
            if (words.Length < 2)
                continue;
            Console.WriteLine("> " + line.Trim());
            if (words[0] == "click" && !Host.Click(words[1]))
                Console.WriteLine("no active button " + words[1]);
            if (words[0] == "key")
                Host.Key(words[1]);
            Host.RunFrames(3);
            Console.Write(Host.Screen());
        }
    }
}
