// Stand-in of the engine's host part: loads the first scene (main camera, GamePortal), runs frames and takes typed commands.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace Host
{
    public sealed class Shell
    {
        public const float FrameTime = 1f / 30f;
        private const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        private readonly Assembly m_Game = Assembly.Load("Game");

        public bool Quit { get; private set; }

        // dataPath sits two levels inside 001_Game, so the Editor branch's
        // dataPath/../../GameWindows<ver>/Data lands in 001_Game/GameWindows<ver>/Data.
        public Shell(string root, string workFolder)
        {
            string game = Path.Combine(root, "001_Game");
            string persistent = Path.Combine(workFolder, "persistent");
            Directory.CreateDirectory(persistent);
            HostLoop.Configure(Path.Combine(game, "Project", "Assets"), persistent, Path.Combine(game, "Resources"));
            new GameObject("Main Camera", typeof(Camera)).tag = "MainCamera";
            new GameObject("GamePortal").AddComponent(m_Game.GetType("GamePortal", true));
        }

        public static string FindRoot()
        {
            foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
            {
                for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
                {
                    if (File.Exists(Path.Combine(d.FullName, "Game.sln")))
                    {
                        return d.FullName;
                    }
                }
            }
            throw new DirectoryNotFoundException("Game.sln not found above " + Directory.GetCurrentDirectory());
        }

        public string Run(string commandLine)
        {
            string[] a = (commandLine ?? string.Empty).Trim().Split((char[])null, 4, StringSplitOptions.RemoveEmptyEntries);
            if (a.Length == 0 || a[0].StartsWith("#"))
            {
                return string.Empty;
            }
            string[] all = commandLine.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            try
            {
                switch (a[0])
                {
                    case "frames":
                        return Frames(a.Length > 1 ? int.Parse(a[1]) : 1);
                    case "wait":
                        return Wait(a[1], a.Length > 2 ? int.Parse(a[2]) : 1000);
                    case "click":
                        return Click(Target(a[1], a[2]), a[1] + "." + a[2]);
                    case "drag":
                        return Drag(Target(all[1], all[2]), new Vector2(float.Parse(all[3]), float.Parse(all[4])),
                            all.Length > 5 ? int.Parse(all[5]) : 30, all[1] + "." + all[2]);
                    case "type":
                        return TypeText(a[2].Contains('[') ? Target(a[1], a[2]).GetComponent(m_Game.GetType("XUIInput", true)) : Control(a[1], a[2]),
                            a.Length > 3 ? a[3] : string.Empty, a[1] + "." + a[2]);
                    case "submit":
                        return Submit(Target(a[1], a[2]), a[1] + "." + a[2]);
                    case "key":
                        return Key((KeyCode)Enum.Parse(typeof(KeyCode), a[1], true), a.Length > 2 ? int.Parse(a[2]) : 1);
                    case "select":
                        return Select(Control(a[1], a[2]), int.Parse(a[3]), a[1] + "." + a[2]);
                    case "platform":
                        return Platform(a.Length > 1 ? commandLine.Trim().Substring(a[0].Length).Trim() : string.Empty);
                    case "pause":
                        return Pause(bool.Parse(a[1]));
                    case "show":
                        return Show();
                    case "log":
                        return HostLoop.DrainLog().TrimEnd();
                    case "quit":
                        foreach (GameObject go in HostLoop.AllObjects())
                        {
                            go.SendMessage("OnApplicationQuit", SendMessageOptions.DontRequireReceiver);
                        }
                        Quit = true;
                        return "quit";
                    default:
                        return "unknown command: " + a[0];
                }
            }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                return "error: " + inner.GetType().Name + ": " + inner.Message;
            }
        }

        // The platform SDK's message to the game (UnitySendMessage("GamePortal", "OnMessage", text)), then one frame.
        public string Platform(string message)
        {
            GameObject.Find("GamePortal").SendMessage("OnMessage", message);
            Frames(1);
            return "platform " + message;
        }

        // The app goes to the background (true) or comes back (false): the engine's OnApplicationPause to every object,
        // then one frame.
        public string Pause(bool pause)
        {
            foreach (GameObject go in HostLoop.AllObjects())
            {
                go.SendMessage("OnApplicationPause", pause, SendMessageOptions.DontRequireReceiver);
            }
            Frames(1);
            return "pause " + pause;
        }

        public string Frames(int count)
        {
            int i = 0;
            for (; i < count && !HostLoop.QuitRequested; i++)
            {
                HostLoop.Frame(FrameTime);
            }
            if (HostLoop.QuitRequested)
            {
                Quit = true;
            }
            return string.Format("frames {0} (time {1:0.00}s)", i, Time.realtimeSinceStartup);
        }

        // Runs frames until the dialog is visible and loaded (network replies arrive in real time, so each frame also waits 5 ms).
        public string Wait(string dialog, int maxFrames)
        {
            for (int i = 0; i < maxFrames && !HostLoop.QuitRequested; i++)
            {
                if (VisibleDialogs().Any(d => Named(d.GetType(), dialog) && Panel(d) != null))
                {
                    return dialog + " visible after " + i + " frames";
                }
                HostLoop.Frame(FrameTime);
                System.Threading.Thread.Sleep(5);
            }
            return dialog + " not visible after " + maxFrames + " frames";
        }

        // DlgBase<Dialog, Behaviour>.singleton of the dialog type named `dialog` (or by its full name): where several
        // types bear the name (Game.UI.DlgChat, Game.UI.Hide.DlgChat), the one that is shown.
        public object Dialog(string dialog)
        {
            object shown = VisibleDialogs().FirstOrDefault(d => Named(d.GetType(), dialog));
            if (shown != null)
            {
                return shown;
            }
            Type t = m_Game.GetTypes().FirstOrDefault(x => Named(x, dialog) && !x.IsGenericTypeDefinition)
                ?? throw new ArgumentException("no dialog type " + dialog);
            for (Type b = t; b != null; b = b.BaseType)
            {
                PropertyInfo p = b.GetProperty("singleton", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (p != null)
                {
                    return p.GetValue(null);
                }
                FieldInfo f = b.GetField("singleton", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (f != null)
                {
                    return f.GetValue(null);
                }
            }
            throw new ArgumentException(dialog + " has no singleton");
        }

        private static bool Named(Type t, string dialog)
        {
            return t.Name == dialog || t.FullName == dialog;
        }

        public object Panel(object dlg)
        {
            return Get(dlg, "uiBehaviour") ?? Get(dlg, "uiBehaviourInterface");
        }

        public object Control(string dialog, string field)
        {
            object panel = Panel(Dialog(dialog)) ?? throw new InvalidOperationException(dialog + " is not loaded");
            return Get(panel, field) ?? throw new ArgumentException(dialog + "." + field + " not found or null");
        }

        // The object a player touches at `path` in the dialog: a control (m_Button_X), a list row (m_List_X[2]) or a control
        // inside a row, by its path below the row (m_List_X[2]/Button_Y; a list in a row takes an index too).
        public GameObject Target(string dialog, string path)
        {
            object dlg = Dialog(dialog);
            if (!(Invoke(dlg, "IsVisible") is bool visible && visible))
            {
                throw new InvalidOperationException(dialog + " is not visible");
            }
            GameObject go = null;
            string[] parts = path.Split('/');
            for (int p = 0; p < parts.Length; p++)
            {
                string name = parts[p];
                int index = -1;
                int open = name.IndexOf('[');
                if (open > 0 && name.EndsWith("]"))
                {
                    index = int.Parse(name.Substring(open + 1, name.Length - open - 2));
                    name = name.Substring(0, open);
                }
                object control = p == 0 ? Control(dialog, name) : null;
                if (p > 0)
                {
                    Transform child = go.transform.Find(name) ?? throw new ArgumentException(dialog + "." + string.Join("/", parts, 0, p + 1) + " not found");
                    control = child.GetComponent(m_Game.GetType("XUIObjectBase", true)) ?? (object)child.gameObject;
                }
                if (index >= 0)
                {
                    control = Invoke(control, "GetItemByIndex", index) ?? throw new ArgumentException(dialog + "." + string.Join("/", parts, 0, p) + (p > 0 ? "/" : "") + name + " has no row " + index);
                }
                go = control as GameObject ?? ((Component)control).gameObject;
            }
            if (!go.activeInHierarchy)
            {
                throw new InvalidOperationException(dialog + "." + path + " is hidden");
            }
            return go;
        }

        // A press and release on the object, as NGUI's UICamera sends them: OnHover, OnPress(true), OnSelect (a list row
        // selects itself), OnPress(false), OnClick (UIButtonMessage turns it into OnButtonClick; a row passes it to its
        // list's click handler), each copied to the generic handler (XUITool).
        public string Click(object control, string what)
        {
            GameObject go = control as GameObject ?? ((Component)control).gameObject;
            AddUIInput(go.GetComponent(m_Game.GetType("XUIInput", true)));
            UICamera.ProcessTouch(go, true, false);
            UICamera.ProcessTouch(go, false, true);
            return "clicked " + what;
        }

        // Press on the object, a drag of delta spread over the frames (OnDrag each frame, the frames run), release.
        public string Drag(GameObject go, Vector2 delta, int frames, string what)
        {
            UICamera.ProcessTouch(go, true, false);
            for (int i = 0; i < frames && !HostLoop.QuitRequested; i++)
            {
                UICamera.ProcessDrag(delta / frames);
                HostLoop.Frame(FrameTime);
            }
            UICamera.ProcessTouch(go, false, true);
            return "dragged " + what + " by " + delta + " over " + frames + " frames";
        }

        // A key held for `frames` frames, then let go on the next: Input.GetKeyDown on the first, GetKey while held,
        // GetKeyUp on the frame after; the character it types is Input.inputString on the first.
        public string Key(KeyCode key, int frames)
        {
            HostLoop.Key(key, true);
            Frames(frames);
            HostLoop.Key(key, false);
            Frames(1);
            return "key " + key + " held " + frames + " frames";
        }

        // Submit as NGUI: the input is touched (selected), then Enter goes to it through UICamera and UIInput submits.
        public string Submit(GameObject go, string what)
        {
            if (go.GetComponent(m_Game.GetType("XUIInput", true)) == null)
            {
                throw new ArgumentException(what + " is no input");
            }
            Click(go, what);
            Key(KeyCode.Return, 1);
            return "submitted " + what;
        }

        // A placeholder input has no NGUI UIInput (no prefab gave it one): add it as the prefab would, then re-init.
        private static void AddUIInput(object control)
        {
            if (control is Component c && c.GetComponent<UIInput>() == null)
            {
                c.gameObject.AddComponent<UIInput>();
                Call(control, "Init");
            }
        }

        // Typing sets the text and fires the change event; `submit` submits it.
        public string TypeText(object control, string text, string what)
        {
            AddUIInput(control);
            if (!Call(control, "SetText", text))
            {
                return "no text on " + what;
            }
            Call(control, "OnInputChanged");
            return "typed into " + what;
        }

        public string Select(object list, int index, string what)
        {
            object item = Invoke(list, "GetItemByIndex", index);
            Call(list, "SetSelectedIndex", index);
            if (item != null && (Call(item, "OnSelect", true) || CallDelegate(list, "select", item)))
            {
                return "selected " + what + "[" + index + "]";
            }
            Transform child = (list as Component) != null && index < ((Component)list).transform.childCount ? ((Component)list).transform.GetChild(index) : null;
            if (child != null && CallDelegate(list, "select", child.gameObject))
            {
                return "selected " + what + "[" + index + "]";
            }
            return "no item " + index + " or select handler on " + what;
        }

        public string Show()
        {
            StringBuilder sb = new StringBuilder();
            // Where the role stands in the city or dungeon it is in (what the world view shows around the dialogs).
            object map = Get(Static("Game.SceneManager", "Instance"), "MapId");
            if (Invoke(UIManager(), "IsInMainCity") is true || Invoke(UIManager(), "IsInEctype") is true)
            {
                sb.Append("role at ").Append(Get(Static("Game.PlayerRole", "Instance"), "Pos")).Append(" on map ").AppendLine(map.ToString());
            }
            foreach (object dlg in VisibleDialogs())
            {
                sb.AppendLine(dlg.GetType().Name);
                object panel = Panel(dlg);
                if (panel == null)
                {
                    continue;
                }
                foreach (FieldInfo f in panel.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).OrderBy(x => x.Name))
                {
                    object c = f.GetValue(panel);
                    if (c == null || !f.FieldType.Name.StartsWith("IXUI"))
                    {
                        continue;
                    }
                    sb.Append("  ").Append(f.Name).Append(" (").Append(f.FieldType.Name.Substring(1)).Append(')');
                    try
                    {
                        object text = Invoke(c, "GetText");
                        if (text is string && ((string)text).Length > 0)
                        {
                            sb.Append(": ").Append(text);
                        }
                        sb.AppendLine();
                        Rows(sb, c, "    ");
                    }
                    catch (Exception e)
                    {
                        sb.AppendLine(" <" + (e.InnerException ?? e).Message + ">");
                    }
                }
            }
            return sb.Length == 0 ? "(no visible dialog)" : sb.ToString().TrimEnd();
        }

        // A list's rows with their texts, each followed by the controls inside it.
        private void Rows(StringBuilder sb, object list, string indent)
        {
            object count = Get(list, "Count");
            for (int i = 0; count is int && i < (int)count; i++)
            {
                object item = Invoke(list, "GetItemByIndex", i);
                sb.Append(indent).Append('[').Append(i).Append("] ").AppendLine(item == null ? "" : Invoke(item, "GetText") as string ?? "");
                Transform row = (item as Component)?.transform ?? (item as GameObject)?.transform;
                if (row != null)
                {
                    RowChildren(sb, row, row, indent + "  ");
                }
            }
        }

        // The controls below t inside a row, each by its path below the row (as `click Dlg m_List[i]/path` names it), its
        // kind and text; a list inside the row shows its rows.
        private void RowChildren(StringBuilder sb, Transform row, Transform t, string indent)
        {
            for (int i = 0; i < t.childCount; i++)
            {
                Transform child = t.GetChild(i);
                Component c = child.GetComponent(m_Game.GetType("XUIObjectBase", true));
                if (c != null)
                {
                    string path = child.name;
                    for (Transform up = child.parent; up != row; up = up.parent)
                    {
                        path = up.name + "/" + path;
                    }
                    sb.Append(indent).Append(path).Append(" (").Append(c.GetType().Name).Append(')');
                    sb.Append(child.gameObject.activeInHierarchy ? "" : " hidden");
                    object text = Invoke(c, "GetText");
                    sb.AppendLine(text is string && ((string)text).Length > 0 ? ": " + text : "");
                    if (Get(c, "Count") is int)
                    {
                        Rows(sb, c, indent + "  ");
                        continue;
                    }
                }
                RowChildren(sb, row, child, indent);
            }
        }

        // The dialogs UIManager knows (its m_dicDlgs) that are visible.
        public object[] VisibleDialogs()
        {
            IDictionary dlgs = Get(UIManager(), "m_dicDlgs") as IDictionary;
            return dlgs == null ? new object[0] : dlgs.Values.Cast<object>().Where(d => Invoke(d, "IsVisible") is bool v && v).ToArray();
        }

        private object UIManager()
        {
            return m_Game.GetType("Game.UIManager", true).BaseType.GetProperty("singleton", BindingFlags.Static | BindingFlags.Public).GetValue(null);
        }

        private object Static(string type, string name)
        {
            return m_Game.GetType(type, true).GetProperty(name, BindingFlags.Static | BindingFlags.Public).GetValue(null);
        }

        private static object Get(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, AnyInstance | BindingFlags.DeclaredOnly);
                if (f != null)
                {
                    return f.GetValue(o);
                }
                PropertyInfo p = t.GetProperty(name, AnyInstance | BindingFlags.DeclaredOnly);
                if (p != null && p.GetIndexParameters().Length == 0)
                {
                    return p.GetValue(o);
                }
            }
            return null;
        }

        private static MethodInfo Method(object o, string name, object[] args)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(AnyInstance | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && Fits(x.GetParameters(), args));
                if (m != null)
                {
                    return m;
                }
            }
            foreach (Type i in o.GetType().GetInterfaces())
            {
                MethodInfo m = i.GetMethods().FirstOrDefault(x => x.Name == name && Fits(x.GetParameters(), args));
                if (m != null)
                {
                    return m;
                }
            }
            return null;
        }

        private static bool Fits(ParameterInfo[] ps, object[] args)
        {
            if (ps.Length != args.Length)
            {
                return false;
            }
            for (int i = 0; i < ps.Length; i++)
            {
                if (args[i] != null && !ps[i].ParameterType.IsInstanceOfType(args[i]))
                {
                    return false;
                }
            }
            return true;
        }

        private static object Invoke(object o, string name, params object[] args)
        {
            MethodInfo m = Method(o, name, args);
            return m == null ? null : m.Invoke(o, args);
        }

        private static bool Call(object o, string name, params object[] args)
        {
            MethodInfo m = Method(o, name, args);
            if (m == null)
            {
                return false;
            }
            m.Invoke(o, args);
            return true;
        }

        // The registered handler delegate whose field name mentions `kind` and takes `arg`.
        private static bool CallDelegate(object o, string kind, object arg)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(AnyInstance | BindingFlags.DeclaredOnly))
                {
                    Delegate d = f.GetValue(o) as Delegate;
                    if (d != null && f.Name.IndexOf(kind, StringComparison.OrdinalIgnoreCase) >= 0 && Fits(d.Method.GetParameters(), new[] { arg }))
                    {
                        d.DynamicInvoke(arg);
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
