// The host's part that Unity plays for the game: it runs frames, shows what the screen shows (the
// active objects' texts and buttons) and presses buttons and keys.
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    public static void RunFrames(int count)
    {
        for (var i = 0; i < count; i++)
            Engine.RunFrame();
    }

    public static string Screen()
    {
        var screen = new StringBuilder();
        foreach (var root in Engine.Roots)
            Show(root, "", screen);
        return screen.ToString();
    }

    private static void Show(GameObject go, string indent, StringBuilder screen)
    {
        if (!go.activeSelf)
            return;
        var text = go.GetComponent<Text>();
        if (text != null && !string.IsNullOrEmpty(text.text))
            screen.AppendLine(indent + go.name + ": " + text.text.Replace("\n", " | "));
        if (go.GetComponent<Button>() != null)
            screen.AppendLine(indent + "[" + go.name + "]");
        for (var i = 0; i < go.transform.childCount; i++)
            Show(go.transform.GetChild(i).gameObject, indent + "  ", screen);
    }

    /// <summary>
    /// Presses the active button of that name; false when there is none.
    /// </summary>
    public static bool Click(string name)
    {
        var button = Engine.Roots.SelectMany(r => r.GetComponentsInChildren<Button>())
            .FirstOrDefault(b => b.name == name);
        button?.onClick.Invoke();
        return button != null;
    }

    public static void Key(string name)
    {
        Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), name));
        RunFrames(1);
    }
}
