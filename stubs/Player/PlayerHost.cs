// Stand-in for the Unity player and the web page hosting it: boots the game's boot scene (or another
// scene stand-in of scenes/), builds the scenes the game loads by name, hands the login parameters to
// the game as the page does, runs the frames and turns typed commands into NGUI's events and
// Unity's keys. Program.cs runs it in real time from standard input; tests drive it in-process.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Player
{
    /// <summary>
    /// One run of the game in this process. The engine's state is static: one host at a time.
    /// </summary>
    public class PlayerHost
    {
        /// <summary>The player's frame rate.</summary>
        public const float FrameTime = 1f / 60f;

        private const string BootScene = "boot";

        private const string Usage = "commands: screen | click PATH | dblclick PATH | press PATH | release PATH | hover PATH | "
            + "drag PATH TO | type PATH TEXT | key NAME | keydown NAME | keyup NAME | wait SECONDS | sdk CALLBACK [UID] | quit";

        /// <summary>
        /// True: frames are paced at 60 a second of real time (the console). False: they run back to
        /// back, sleepBetweenFrames apart (tests).
        /// </summary>
        public bool realTime;

        /// <summary>Milliseconds slept between frames when not in real time, so network replies can arrive.</summary>
        public int sleepBetweenFrames = 1;

        private readonly Stopwatch clock = Stopwatch.StartNew();
        // When the next frame is due on the clock (real time only).
        private double nextFrameAt;
        // Keys held down by keydown: Input is static, so they outlive a host.
        private static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();

        /// <summary>Set by the quit command or by the game's Application.Quit.</summary>
        public bool quitRequested { get; private set; }

        /// <summary>stubs/Player/scenes under the game's folder: the scene files.</summary>
        private static string ScenesFolder
        {
            get { return Path.Combine(Application.dataPath, "stubs", "Player", "scenes"); }
        }

        /// <summary>The sample login parameters: the stand-in game server on 127.0.0.1:9100.</summary>
        private static string DefaultLoginFile
        {
            get { return Path.Combine(Application.dataPath, "stubs", "Player", "login.json"); }
        }

        /// <summary>
        /// Starts the game: resets what is left of an earlier run, builds the scene (the boot scene
        /// unless one is named) and, where it holds NetWebManager, sends it the login file's text
        /// (the sample login.json when none is given) as the page's SendMessage would. A build file
        /// sets Constant's settings of its names first, as the build would; a partner build
        /// (operateModel not 0) has no page and waits for the sdk command. No frame runs yet.
        /// </summary>
        public void Boot(string loginFile = null, string scene = null, string buildFile = null)
        {
            Reset();
            quitRequested = false;
            Application.quitHandler = () => quitRequested = true;
            SceneManager.sceneLoader = LoadScene;
            string login = File.ReadAllText(loginFile ?? DefaultLoginFile);
            if (buildFile != null)
            {
                foreach (JsonProperty setting in JsonDocument.Parse(File.ReadAllText(buildFile)).RootElement.EnumerateObject())
                {
                    FieldInfo field = typeof(Constant).GetField(setting.Name);
                    field.SetValue(null, field.FieldType == typeof(int) ? (object)setting.Value.GetInt32() : setting.Value.GetString());
                }
            }

            LoadScene(scene ?? BootScene);
            GameObject page = FindWith<NetWebManager>();
            if (Constant.operateModel != (int)OperateEnum.NONE)
            {
                UnityEngine.Debug.Log("Player: partner build, no page: sign in with sdk onLoginSuccess UID");
            }
            else if (page != null)
            {
                page.SendMessage("GetLoginParamsFromWeb", login);
            }
            else
            {
                UnityEngine.Debug.Log("Player: no NetWebManager in scene " + scene + ", the login parameters are not sent");
            }
            nextFrameAt = clock.Elapsed.TotalSeconds;
        }

        /// <summary>
        /// Clears what an earlier run in this process left that would reach into the next one: the
        /// scene's objects, held keys, the pointer's objects, the connections and their pending
        /// messages and flags, the listeners of the game's two event dispatchers, the open modules,
        /// the session flags and a battle not left. The game's other statics (proxies, views, base
        /// data) stay as they were until the next boot sets them again.
        /// </summary>
        public void Reset()
        {
            NetManager net = NetManager.Instance;
            net.Close(ServerEnum.game);
            net.Close(ServerEnum.battle);
            lock (net.GameMsgQue)
            {
                net.GameMsgQue.Clear();
            }
            net.gameServerConnectChanged = false;
            net.battleServerConnectChanged = false;
            net.isOfflineChanged = false;
            foreach (KeyCode key in heldKeys)
            {
                Input.SetKey(key, false);
            }
            heldKeys.Clear();
            UICamera.hoveredObject = null;
            UICamera.selectedObject = null;
            // A battle not left (its UI still up) is left as the lobby leaves one: its frame count,
            // heroes, map and physics world do not reach the next run.
            if (BattleUIController.Instance != null && BattleUIController.Instance.battleUiObj != null)
            {
                AppDelegate.endBattle();
            }
            Engine.Reset();
            GUI.buttons.Clear();
            BaseUIProxy.openingModuleList.Clear();
            BaseUIProxy.currentOpeningModule = null;
            Model.eventManager.removeAllEvent(null);
            MsgManager.Instance.removeAllEvent(null);
            MsgManager.Instance.ReqMessage.Clear();
            Model.loginString = string.Empty;
            Model.userLogined = false;
            Model.isOffline = false;
            Model.isReconnect = false;
            // A run left inside a battle: the next boot starts outside one, as a new process does.
            AppDelegate.gameStart = false;
            Constant.GameModel = (int)GameModel.GUANFANG;
            // The build settings a build file may have set.
            Constant.operateModel = (int)OperateEnum.NONE;
            Constant.syGameServerWW = string.Empty;
            Constant.syGetServerWW = string.Empty;
        }

        // SceneManager.sceneLoader: builds scenes/NAME.scene.
        private static void LoadScene(string name)
        {
            string path = Path.Combine(ScenesFolder, name + ".scene");
            if (!File.Exists(path))
            {
                UnityEngine.Debug.LogError("Player: no scene stand-in " + path);
                return;
            }
            Engine.LoadSceneFile(path);
        }

        /// <summary>Runs one frame (in real time: when it is due).</summary>
        public void Step()
        {
            if (realTime)
            {
                double wait = nextFrameAt - clock.Elapsed.TotalSeconds;
                if (wait > 0)
                {
                    Thread.Sleep(TimeSpan.FromSeconds(wait));
                }
                else if (wait < -0.25)
                {
                    // Far behind (a slow frame): start pacing again from now.
                    nextFrameAt = clock.Elapsed.TotalSeconds;
                }
                nextFrameAt += FrameTime;
            }
            else if (sleepBetweenFrames > 0)
            {
                Thread.Sleep(sleepBetweenFrames);
            }
            Engine.RunFrame(FrameTime);
        }

        /// <summary>Runs frames for that many seconds of game time (stops early on quit).</summary>
        public void RunFor(float seconds)
        {
            int frames = Mathf.RoundToInt(seconds / FrameTime);
            for (int i = 0; i < frames && !quitRequested; i++)
            {
                Step();
            }
        }

        /// <summary>Runs frames until condition holds (checked before each) or maxSeconds of game time pass.</summary>
        public bool RunUntil(Func<bool> condition, float maxSeconds)
        {
            int frames = Mathf.RoundToInt(maxSeconds / FrameTime);
            for (int i = 0; i < frames && !quitRequested; i++)
            {
                if (condition())
                {
                    return true;
                }
                Step();
            }
            return condition();
        }

        /// <summary>Executes one command line and returns what it prints.</summary>
        public string Run(string command)
        {
            List<string> words = Split(command);
            if (words.Count == 0)
            {
                return string.Empty;
            }
            string verb = words[0].ToLowerInvariant();
            try
            {
                switch (verb)
                {
                    case "screen":
                        return Screen();
                    case "click":
                    case "dblclick":
                    case "press":
                    case "release":
                    case "hover":
                        return Args(words, 1) ?? Pointer(verb, words[1]);
                    case "drag":
                        return Args(words, 2) ?? Drag(words[1], words[2]);
                    case "type":
                        return Args(words, 2) ?? Type(words[1], string.Join(" ", words.GetRange(2, words.Count - 2)));
                    case "key":
                    case "keydown":
                    case "keyup":
                        return Args(words, 1) ?? Key(verb, words[1]);
                    case "wait":
                        return Args(words, 1) ?? Wait(words[1]);
                    case "sdk":
                        return Args(words, 1) ?? Sdk(words[1], words.Count > 2 ? words[2] : string.Empty);
                    case "quit":
                        quitRequested = true;
                        return "quit";
                    default:
                        return "unknown command " + words[0] + "\n" + Usage;
                }
            }
            catch (Exception e)
            {
                return "error: " + e;
            }
        }

        private static string Args(List<string> words, int count)
        {
            return words.Count > count ? null : words[0] + ": missing arguments\n" + Usage;
        }

        private string Pointer(string verb, string path)
        {
            string error;
            GameObject go = Find(path, out error);
            if (go == null && verb == "click" && GUI.buttons.Contains(path))
            {
                // An immediate-mode button (OnGUI) of that text: pressed for one frame.
                GUI.clicked = path;
                Step();
                GUI.clicked = null;
                return "clicked GUI button " + path;
            }
            if (go == null)
            {
                return error;
            }
            switch (verb)
            {
                case "click":
                    Click(go);
                    break;
                case "dblclick":
                    // NGUI: the second click of a pair is a click and a double click.
                    Click(go);
                    Click(go);
                    UICamera.Notify(go, "OnDoubleClick", null);
                    break;
                case "press":
                    UICamera.Notify(go, "OnPress", true);
                    UICamera.selectedObject = go;
                    break;
                case "release":
                    UICamera.Notify(go, "OnPress", false);
                    break;
                case "hover":
                    UICamera.hoveredObject = go;
                    break;
            }
            return verb + " " + PathOf(go);
        }

        private static void Click(GameObject go)
        {
            UICamera.Notify(go, "OnPress", true);
            UICamera.selectedObject = go;
            UICamera.Notify(go, "OnPress", false);
            UICamera.Notify(go, "OnClick", null);
        }

        // As NGUI sends a drag: pressed on from, dragged by the distance to to, released over to.
        private string Drag(string fromPath, string toPath)
        {
            string error;
            GameObject from = Find(fromPath, out error);
            if (from == null)
            {
                return error;
            }
            GameObject to = Find(toPath, out error);
            if (to == null)
            {
                return error;
            }
            Vector3 delta = to.transform.position - from.transform.position;
            UICamera.Notify(from, "OnPress", true);
            UICamera.selectedObject = from;
            UICamera.Notify(from, "OnDragStart", null);
            UICamera.Notify(from, "OnDrag", new Vector2(delta.x, delta.y));
            UICamera.hoveredObject = to;
            UICamera.Notify(from, "OnDragEnd", null);
            UICamera.Notify(from, "OnPress", false);
            return "drag " + PathOf(from) + " to " + PathOf(to);
        }

        private string Type(string path, string text)
        {
            string error;
            GameObject go = Find(path, out error);
            if (go == null)
            {
                return error;
            }
            UIInput input = go.GetComponent<UIInput>();
            if (input == null)
            {
                return "no UIInput on " + PathOf(go);
            }
            // As a user does: selects the field, types, submits.
            UICamera.selectedObject = go;
            input.value = text;
            input.Submit();
            return "type " + PathOf(go) + " \"" + Escape(text) + "\"";
        }

        private string Key(string verb, string name)
        {
            KeyCode key;
            if (!Enum.TryParse(name, true, out key) || !Enum.IsDefined(typeof(KeyCode), key))
            {
                return "no key " + name;
            }
            switch (verb)
            {
                case "key":
                    Input.PressKey(key);
                    break;
                case "keydown":
                    Input.SetKey(key, true);
                    heldKeys.Add(key);
                    break;
                case "keyup":
                    Input.SetKey(key, false);
                    heldKeys.Remove(key);
                    break;
            }
            return verb + " " + key;
        }

        // The partner's sign-in service: its callbacks reach the game by SendMessage to the object
        // holding OperateLogin, with the partner's user id.
        private static string Sdk(string callback, string uid)
        {
            GameObject target = FindWith<OperateLogin>();
            if (target == null)
            {
                return "sdk: no OperateLogin (not a partner build)";
            }
            target.SendMessage(callback, uid);
            return "sdk " + callback + " " + uid;
        }

        private string Wait(string text)
        {
            float seconds;
            if (!float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) || seconds < 0)
            {
                return "wait: not a number of seconds: " + text;
            }
            RunFor(seconds);
            return string.Format(CultureInfo.InvariantCulture, "waited {0}s (frame {1}, game time {2:0.00}s)", seconds, Time.frameCount, Time.frameCount * FrameTime);
        }

        /// <summary>
        /// The active objects of the scene, roots first, two spaces of indent per depth: name, then
        /// the label's "text", the sprite's [name] and the input's value=.
        /// </summary>
        public string Screen()
        {
            StringBuilder text = new StringBuilder();
            text.AppendFormat(CultureInfo.InvariantCulture, "=== screen, frame {0}, game time {1:0.00}s ===\n", Time.frameCount, Time.frameCount * FrameTime);
            foreach (GameObject root in Engine.Roots)
            {
                if (root.activeInHierarchy)
                {
                    Print(root.transform, 0, text);
                }
            }
            text.Append("=== end of screen ===");
            return text.ToString();
        }

        private static void Print(Transform t, int depth, StringBuilder text)
        {
            text.Append(' ', depth * 2).Append(t.gameObject.name);
            UILabel label = t.GetComponent<UILabel>();
            if (label != null)
            {
                text.Append(" \"").Append(Escape(label.text)).Append('"');
            }
            UISprite sprite = t.GetComponent<UISprite>();
            if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName))
            {
                text.Append(" [").Append(sprite.spriteName).Append(']');
            }
            UIInput input = t.GetComponent<UIInput>();
            if (input != null)
            {
                text.Append(" value=\"").Append(Escape(input.value)).Append('"');
            }
            text.Append('\n');
            foreach (Transform child in t)
            {
                if (child.gameObject.activeSelf)
                {
                    Print(child, depth + 1, text);
                }
            }
        }

        private static string Escape(string s)
        {
            return s == null ? string.Empty : s.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n");
        }

        /// <summary>The active object at path, or null when none or several are.</summary>
        public GameObject Find(string path)
        {
            string error;
            return Find(path, out error);
        }

        /// <summary>
        /// The active object whose path ends with path's names (a/b/c; a name alone matches any
        /// object of that name). A name matches an object of that name or its clone, "name(Clone)";
        /// name[i] only the i-th (from 0) of the active siblings it matches, as list items share
        /// their names. When none or several match, null and error says so (with the candidates).
        /// </summary>
        public GameObject Find(string path, out string error)
        {
            string[] names = path.Trim('/').Split('/');
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject root in Engine.Roots)
            {
                if (root.activeInHierarchy)
                {
                    Collect(root.transform, names, found);
                }
            }
            error = null;
            if (found.Count == 1)
            {
                return found[0];
            }
            if (found.Count == 0)
            {
                error = "not found: " + path;
                return null;
            }
            StringBuilder text = new StringBuilder("ambiguous: " + path + " is any of");
            foreach (GameObject go in found)
            {
                text.Append("\n  ").Append(PathOf(go));
            }
            error = text.ToString();
            return null;
        }

        private static void Collect(Transform t, string[] names, List<GameObject> found)
        {
            if (EndsWith(t, names))
            {
                found.Add(t.gameObject);
            }
            foreach (Transform child in t)
            {
                if (child.gameObject.activeSelf)
                {
                    Collect(child, names, found);
                }
            }
        }

        private static bool EndsWith(Transform t, string[] names)
        {
            for (int i = names.Length - 1; i >= 0; i--, t = t.parent)
            {
                if (t == null)
                {
                    return false;
                }
                string name = names[i];
                int index = -1;
                int bracket = name.LastIndexOf('[');
                if (bracket > 0 && name.EndsWith("]") && int.TryParse(name.Substring(bracket + 1, name.Length - bracket - 2), out index))
                {
                    name = name.Substring(0, bracket);
                }
                if (!Matches(t, name) || (index >= 0 && Siblings(t).FindAll(s => Matches(s, name)).IndexOf(t) != index))
                {
                    return false;
                }
            }
            return true;
        }

        private static bool Matches(Transform t, string name)
        {
            return t.name == name || t.name == name + "(Clone)";
        }

        // The active objects beside t (t included), in order.
        private static List<Transform> Siblings(Transform t)
        {
            List<Transform> siblings = new List<Transform>();
            if (t.parent == null)
            {
                foreach (GameObject root in Engine.Roots)
                {
                    if (root.activeInHierarchy)
                    {
                        siblings.Add(root.transform);
                    }
                }
            }
            else
            {
                foreach (Transform child in t.parent)
                {
                    if (child.gameObject.activeSelf)
                    {
                        siblings.Add(child);
                    }
                }
            }
            return siblings;
        }

        /// <summary>The object's names from its root, a/b/c; name[i] where active siblings share the name.</summary>
        private static string PathOf(GameObject go)
        {
            string path = null;
            for (Transform t = go.transform; t != null; t = t.parent)
            {
                string name = t.name;
                List<Transform> same = Siblings(t).FindAll(s => s.name == name);
                if (same.Count > 1)
                {
                    name += "[" + same.IndexOf(t) + "]";
                }
                path = path == null ? name : name + "/" + path;
            }
            return path;
        }

        // The first active root object that holds a T.
        private static GameObject FindWith<T>() where T : Component
        {
            foreach (GameObject root in Engine.Roots)
            {
                T component = root.GetComponentInChildren<T>();
                if (component != null)
                {
                    return component.gameObject;
                }
            }
            return null;
        }

        // Words split on spaces; "quoted words" keep their spaces.
        private static List<string> Split(string line)
        {
            List<string> words = new List<string>();
            StringBuilder word = new StringBuilder();
            bool quoted = false;
            bool any = false;
            foreach (char c in line.Trim())
            {
                if (c == '"')
                {
                    quoted = !quoted;
                    any = true;
                }
                else if (char.IsWhiteSpace(c) && !quoted)
                {
                    if (any)
                    {
                        words.Add(word.ToString());
                        word.Clear();
                        any = false;
                    }
                }
                else
                {
                    word.Append(c);
                    any = true;
                }
            }
            if (any)
            {
                words.Add(word.ToString());
            }
            return words;
        }
    }
}
