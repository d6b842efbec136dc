// The host: what Unity's player does for a game (scenes by index, frames, input) and the typed commands of DESIGN.md.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public class Host
{
    public bool Quit { get; private set; }

    public Host(string game)
    {
        Engine.Reset();
        // Any game name other than harbor loads the club scenes.
        if (game == "harbor") HarborScenes.Register();
        else ClubScenes.Register();
        Engine.LoadScene(0);
        // Two frames run before the first command: the first runs Start and Update, the second any
        // Start queued during the first.
        Engine.Step();
        Engine.Step();
    }

    public string Execute(string line)
    {
        // At most two parts, so the argument keeps inner spaces: "click a b" looks for "a b".
        string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        string arg = words.Length > 1 ? words[1].Trim() : null;
        switch (words[0])
        {
            case "click":
                var target = arg == null ? null : FindActive(arg);
                if (target == null) return "no active object " + arg;
                Engine.Click(target);
                Engine.Step();
                return "";
            case "tap":
                Engine.Tap();
                Engine.Step();
                return "";
            case "wait":
                // Invariant culture: "0.5" parses everywhere, while "0,5" is rejected with the
                // usage text.
                if (arg == null || !float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) return "wait SECONDS";
                Engine.Run(seconds);
                return "";
            case "show":
                if (arg == null) return Show(Engine.Roots);
                var root = FindActive(arg);
                return root == null ? "no active object " + arg : Show(new[] { root });
            case "pause":
                Engine.Broadcast("OnApplicationPause", true);
                // Saved after the broadcast, so values written in OnApplicationPause reach
                // storage.
                PlayerPrefs.Save();
                return "";
            case "resume":
                Engine.Broadcast("OnApplicationPause", false);
                Engine.Step();
                return "";
            case "quit":
                Engine.Broadcast("OnApplicationQuit");
                PlayerPrefs.Save();
                Quit = true;
                return "";
            default:
                return "commands: click NAME, tap, wait SECONDS, show [NAME], pause, resume, quit";
        }
    }

    /// <summary>The active object of that name or path a/b; NAME#2 is the second of several, in hierarchy order.</summary>
    public static GameObject FindActive(string spec)
    {
        int nth = 1;
        int hash = spec.LastIndexOf('#');
        // A # at index 0, or a non-numeric suffix, stays part of the name. #0 and negative counts
        // give the first match.
        if (hash > 0 && int.TryParse(spec.Substring(hash + 1), out int n)) { nth = n; spec = spec.Substring(0, hash); }
        string[] path = spec.Split('/');
        var found = Engine.Roots.SelectMany(r => r.GetComponentsInChildren<Transform>()).Where(t => t.gameObject.activeInHierarchy && Matches(t, path));
        return found.Skip(nth - 1).FirstOrDefault()?.gameObject;
    }

    static bool Matches(Transform t, string[] path)
    {
        // The path is matched from its last part upward, so a/b finds b under any a, not only
        // under a root.
        for (int i = path.Length - 1; i >= 0; i--, t = t.parent)
            if (t == null || t.gameObject.name != path[i]) return false;
        return true;
    }

    public static string Show(IEnumerable<GameObject> roots)
    {
        var sb = new StringBuilder();
        foreach (var r in roots) Show(r, 0, sb);
        return sb.ToString().TrimEnd('\n');
    }

    static void Show(GameObject go, int depth, StringBuilder sb)
    {
        // Inactive objects are left out together with their whole subtree.
        if (!go.activeSelf) return;
        sb.Append(' ', depth * 2).Append(go.name);
        foreach (var c in go.GetComponents<Component>())
        {
            string label = Label(c);
            if (label != null) sb.Append(' ').Append(label);
        }
        sb.Append('\n');
        foreach (Transform child in go.transform) Show(child.gameObject, depth + 1, sb);
    }

    static string Label(Component c)
    {
        // The first matching case labels the component; any other component adds nothing to the
        // line.
        switch (c)
        {
            case tk2dTextMesh t: return "\"" + t.text + "\"";
            case TextMesh t: return "\"" + t.text + "\"";
            case tk2dBaseSprite s: return "[" + s.CurrentSpriteName + "]";
            default: return null;
        }
    }
}
