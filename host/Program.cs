// The start: does what Unity and the scene files would do for one table, then reads commands from standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Host
{
    public static class Program
    {
        // Each table's scene builder, by the name the start command takes.
        public static readonly Dictionary<string, Action> Tables = new Dictionary<string, Action>
        {
            { "offline-tienlen", () => OfflineTienLenTable.Build() },
            { "offline-poker", () => OfflinePokerTable.Build() },
            { "bacay", () => BaCayTable.Build() },
            { "poker", () => PokerTable.Build() },
            { "lieng", () => LiengTable.Build() },
            { "sam", () => SamTable.Build() },
            { "tienlen", () => TienLenTable.Build() },
            { "menu", () => MenuTable.Build() },
        };

        public static int Main(string[] args)
        {
            string table = null;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--seed" && i + 1 < args.Length)
                {
                    UnityEngine.Random.InitState(int.Parse(args[++i]));
                }
                else if (args[i] == "--resume")
                {
                    SPConstant.RESUME = true;
                }
                else
                {
                    table = args[i];
                }
            }
            if (table == null || !Tables.ContainsKey(table))
            {
                Console.Error.WriteLine("usage: host TABLE [--seed N] [--resume]; TABLE one of: " + string.Join(", ", Tables.Keys));
                return 2;
            }
            Engine.Reset();
            Tables[table]();
            Engine.Frame();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                Console.WriteLine("> " + line);
                if (!Run(line))
                {
                    break;
                }
            }
            return 0;
        }

        // Runs one command; false on quit.
        public static bool Run(string line)
        {
            string level = Engine.LoadedLevel;
            int space = line.IndexOf(' ');
            string cmd = space < 0 ? line : line.Substring(0, space);
            string arg = space < 0 ? "" : line.Substring(space + 1).Trim();
            try
            {
                switch (cmd)
                {
                    case "quit":
                        return false;
                    case "wait":
                        Engine.Run(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture));
                        break;
                    case "show":
                        foreach (string s in Show())
                        {
                            Console.WriteLine(s);
                        }
                        break;
                    case "click":
                        UICamera.Click(Find(arg));
                        Engine.Frame();
                        break;
                    case "press":
                        UICamera.Press(Find(arg));
                        Engine.Frame();
                        break;
                    case "set":
                        // A slider's value (0..1) as a drag sets it, or a popup list's value as a pick does.
                        int gap = arg.IndexOf(' ');
                        GameObject target = Find(arg.Substring(0, gap));
                        string value = arg.Substring(gap + 1).Trim();
                        UIPopupList list = target.GetComponent<UIPopupList>();
                        if (list != null)
                        {
                            list.value = value;
                        }
                        else
                        {
                            target.GetComponent<UIProgressBar>().value = float.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
                        }
                        Engine.Frame();
                        break;
                    case "key":
                        Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg, true));
                        Engine.Frame();
                        break;
                    case "server":
                        Sfs2X.SmartFoxServerStandIn.Queue(SmartFoxConnection.Connection, arg);
                        Engine.Frame();
                        break;
                    default:
                        Console.WriteLine("unknown command: " + cmd);
                        break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
            if (Engine.LoadedLevel != level)
            {
                Console.WriteLine("level loaded: " + Engine.LoadedLevel);
            }
            return true;
        }

        // What the screen shows: each active label's text, sprite's name and button's state, by object path.
        public static List<string> Show()
        {
            List<string> lines = new List<string>();
            foreach (GameObject root in Engine.Roots)
            {
                Show(root.transform, Name(root.transform), lines);
            }
            return lines;
        }

        static void Show(Transform t, string path, List<string> lines)
        {
            if (!t.gameObject.activeSelf)
            {
                return;
            }
            UILabel label = t.GetComponent<UILabel>();
            if (label != null && label.enabled && !string.IsNullOrEmpty(label.text))
            {
                lines.Add(path + ": \"" + label.text.Replace("\n", "\\n") + "\"");
            }
            UISprite sprite = t.GetComponent<UISprite>();
            if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName))
            {
                lines.Add(path + ": sprite " + sprite.spriteName);
            }
            UIButton button = t.GetComponent<UIButton>();
            if (button != null)
            {
                lines.Add(path + ": button " + (button.isEnabled ? "enabled" : "disabled"));
            }
            for (int i = 0; i < t.childCount; i++)
            {
                Transform child = t.GetChild(i);
                Show(child, path + "/" + Name(child), lines);
            }
        }

        // A child's name, with [i] when siblings share it.
        static string Name(Transform t)
        {
            List<Transform> siblings = t.parent != null
                ? Enumerable.Range(0, t.parent.childCount).Select(t.parent.GetChild).ToList()
                : Engine.Roots.Select(g => g.transform).ToList();
            List<Transform> same = siblings.Where(s => s.name == t.name).ToList();
            return same.Count > 1 ? t.name + "[" + same.IndexOf(t) + "]" : t.name;
        }

        // The object at a path of names joined by '/', where name[i] picks the i-th child of that name.
        public static GameObject Find(string path)
        {
            List<Transform> level = Engine.Roots.Select(g => g.transform).ToList();
            Transform found = null;
            foreach (string part in path.Split('/'))
            {
                string name = part;
                int index = 0;
                int open = part.IndexOf('[');
                if (open > 0 && part.EndsWith("]"))
                {
                    name = part.Substring(0, open);
                    index = int.Parse(part.Substring(open + 1, part.Length - open - 2));
                }
                List<Transform> same = level.Where(s => s.name == name).ToList();
                if (index >= same.Count)
                {
                    throw new ArgumentException("no object at " + path);
                }
                found = same[index];
                level = Enumerable.Range(0, found.childCount).Select(found.GetChild).ToList();
            }
            return found.gameObject;
        }
    }
}
