// Stand-in for the Unity player (the host): creates the launcher object of the first scene, runs frames and
// takes typed commands on standard input, one a line; each command is followed by one frame. It first starts
// the game-server stand-in (stubs/GameServer) on 127.0.0.1.
//   call <Type>.<Method> [args]  click the control bound to that handler of an open window; where none is
//                                open, call the method on the game's singleton ISingleton<Type>.Instance()
//   click <object>               tap an object (pointer down, up, click); "<object>#n" is the n-th of that name
//   toggle <object>              tap a toggle
//   input <object> <text>        type text into an input field and submit it
//   touch <phase> x y [x y ...]  set the touches (Input.SetTouches), all in that phase; no fingers lifts them
//   frames <n>                   run n frames
//   screen                       print the objects on screen: names, (off) when inactive, texts, controls
//   quit
using System;
using System.Threading;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

internal static class Program
{
    private static int Main()
    {
        // The player's own save folder, unless GAME_SAVE_DIR names one.
        if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_SAVE_DIR")))
        {
            Environment.SetEnvironmentVariable("GAME_SAVE_DIR", Path.GetFullPath(Path.Combine("saves", "player")));
        }

        // The game-server stand-in on a free loopback port; the game's server setting points at it.
        GameServer.Server server = new GameServer.Server(0);
        AppConst.ip = "127.0.0.1";
        AppConst.port = server.Port;

        new GameObject("GameManager").AddComponent<GameManager>();
        PlayerLoop.Frame();

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0) continue;
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words[0] == "quit") break;
            try
            {
                Run(words);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + (e is TargetInvocationException && e.InnerException != null ? e.InnerException : e).Message);
            }
            PlayerLoop.Frame();
        }
        return 0;
    }

    private static void Run(string[] words)
    {
        switch (words[0])
        {
            case "call":
                Call(words[1], words);
                break;
            case "click":
                if (!ExecuteEvents.Tap(Find(words[1]))) Console.WriteLine(words[1] + " takes no clicks");
                break;
            case "toggle":
                GameObject go = Find(words[1]);
                if (go.GetComponent<Toggle>() == null) throw new ArgumentException(words[1] + " is not a toggle");
                ExecuteEvents.Tap(go);
                break;
            case "input":
                InputField field = Find(words[1]).GetComponent<InputField>();
                if (field == null) throw new ArgumentException(words[1] + " is not an input field");
                field.text = string.Join(" ", words, 2, words.Length - 2);
                field.onEndEdit.Invoke(field.text);
                break;
            case "touch":
                // touch <phase> x y [x y ...]: the fingers on the screen, all in that phase; "touch" alone lifts them.
                Touch[] touches = new Touch[(words.Length - 2) / 2];
                for (int i = 0; i < touches.Length; i++)
                    touches[i] = new Touch { fingerId = i, phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), words[1], true),
                        position = new Vector2(float.Parse(words[2 + 2 * i], CultureInfo.InvariantCulture), float.Parse(words[3 + 2 * i], CultureInfo.InvariantCulture)) };
                Input.SetTouches(touches);
                break;
            case "frames":
                // Frames are paced in real time, so the game server's answers arrive between them.
                for (int i = int.Parse(words[1]); i > 0; i--)
                {
                    PlayerLoop.Frame();
                    Thread.Sleep((int)(PlayerLoop.FrameStep * 1000));
                }
                break;
            case "screen":
                foreach (GameObject root in PlayerLoop.RootGameObjects()) Print(root.transform, 0);
                break;
            default:
                Console.WriteLine("commands: call <Type>.<Method> [args], click <object>, toggle <object>, input <object> <text>, frames <n>, screen, quit");
                break;
        }
    }

    /// <summary>The object of that name on screen; "name#n" is the n-th of several alike (a list's items).</summary>
    private static GameObject Find(string name)
    {
        int hash = name.LastIndexOf('#');
        int n = hash > 0 ? int.Parse(name.Substring(hash + 1)) : 1;
        string plain = hash > 0 ? name.Substring(0, hash) : name;
        foreach (GameObject go in PlayerLoop.AllGameObjects())
            if (go.activeInHierarchy && go.name == plain && --n == 0) return go;
        throw new ArgumentException("no object named " + name + " on screen");
    }

    private static void Call(string target, string[] words)
    {
        int dot = target.LastIndexOf('.');
        string typeName = target.Substring(0, dot), method = target.Substring(dot + 1);
        Type type = typeof(GameManager).Assembly.GetType(typeName);
        if (type == null) throw new ArgumentException("no type " + typeName);

        if (typeof(Component).IsAssignableFrom(type))
        {
            foreach (GameObject go in PlayerLoop.AllGameObjects())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Selectable control in go.GetComponents<Selectable>())
                {
                    UnityEventBase ev = control is Button ? ((Button)control).onClick : control is Toggle ? ((Toggle)control).onValueChanged : null;
                    for (int i = 0; ev != null && i < ev.GetPersistentEventCount(); i++)
                    {
                        if (type.IsInstanceOfType(ev.GetPersistentTarget(i)) && ev.GetPersistentMethodName(i) == method)
                        {
                            ExecuteEvents.Tap(go);
                            return;
                        }
                    }
                }
            }
        }
        // No control on screen: the game's singleton, as a GM console.
        Type singleton = typeof(ISingleton<>).MakeGenericType(type);
        if (!singleton.IsAssignableFrom(type)) throw new ArgumentException("no control on screen is bound to " + target);
        object instance = singleton.GetMethod("Instance").Invoke(null, null);
        string[] args = new string[words.Length - 2];
        Array.Copy(words, 2, args, 0, args.Length);
        foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public))
        {
            ParameterInfo[] ps = m.GetParameters();
            if (m.Name != method || ps.Length < args.Length) continue;
            object[] values = new object[ps.Length];
            bool fits = true;
            for (int i = 0; i < ps.Length && fits; i++)
            {
                if (i < args.Length) values[i] = Parse(args[i], ps[i].ParameterType);
                else if (ps[i].HasDefaultValue) values[i] = ps[i].DefaultValue;
                else fits = false;
            }
            if (!fits) continue;
            object result = m.Invoke(instance, values);
            if (m.ReturnType != typeof(void)) Console.WriteLine("= " + result);
            return;
        }
        throw new ArgumentException("no method " + target + " taking " + args.Length + " arguments");
    }

    private static object Parse(string text, Type type)
    {
        if (type.IsEnum) return Enum.Parse(type, text);
        return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    private static void Print(Transform t, int depth)
    {
        GameObject go = t.gameObject;
        string line = new string(' ', depth * 2) + go.name;
        if (!go.activeSelf)
        {
            Console.WriteLine(line + " (off)");
            return;
        }
        foreach (Component c in go.GetComponents<Component>())
        {
            if (c is Text) line += " \"" + ((Text)c).text.Replace("\n", "\\n") + "\"";
            else if (c is Button) line += " [button]";
            else if (c is Toggle) line += " [toggle " + (((Toggle)c).isOn ? "on" : "off") + "]";
            else if (c is InputField) line += " [input]";
            else if (c is Image && ((Image)c).sprite != null) line += " [" + ((Image)c).sprite.name + "]";
        }
        if (t.localScale.x != 1f) line += " (scale " + t.localScale.x.ToString(CultureInfo.InvariantCulture) + ")";
        Console.WriteLine(line);
        for (int i = 0; i < t.childCount; i++) Print(t.GetChild(i), depth + 1);
    }
}
