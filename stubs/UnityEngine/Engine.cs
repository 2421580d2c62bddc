// Stand-in for the engine's host loop (UnityEngine: MonoBehaviour, coroutines, Time, Input, Screen, Application,
// PlayerPrefs, Debug, Event) and the host class Engine that builds frames: start, mouse, triggers, Update,
// coroutines, LateUpdate, timed destroys and scene loads. No rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);
        public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        /// <summary>Starts the named method as a coroutine; StopCoroutine(name) stops it.</summary>
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Engine.FindMethod(GetType(), methodName, value != null);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            var routine = (IEnumerator)m.Invoke(this, Engine.Arguments(m, value));
            return Engine.StartCoroutine(this, routine, methodName);
        }
        public void StopCoroutine(string methodName)
        {
            foreach (var c in Engine.coroutines.Where(c => c.owner == this && c.methodName == methodName)) c.done = true;
        }
        /// <summary>Calls the method after time seconds.</summary>
        public void Invoke(string methodName, float time) => StartCoroutine(Engine.InvokeLater(this, methodName, time));
        public static void print(object message) => Debug.Log(message);
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitingOn;
        internal float resumeAt;
        internal int lastFrame;
        internal bool done;
    }

    /// <summary>The host: keeps the scene and runs its frames.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
        internal static string pendingLevel;
        internal static bool quitCancelled;
        static GameObject hovered, pressed;
        internal static int frame;

        /// <summary>Every line that Debug.Log, print and Debug.LogError wrote.</summary>
        public static readonly List<string> Log = new List<string>();
        /// <summary>Debug.LogError lines and exceptions thrown by scripts.</summary>
        public static readonly List<string> Errors = new List<string>();
        /// <summary>True once Application.Quit went through.</summary>
        public static bool HasQuit { get; internal set; }

        public static void Reset()
        {
            objects.Clear(); coroutines.Clear(); pendingDestroys.Clear(); scenes.Clear();
            Log.Clear(); Errors.Clear(); Physics.touching.Clear(); PlayerPrefs.values.Clear();
            pendingLevel = null; hovered = pressed = null; frame = 0; HasQuit = false;
            Time.Reset(); Input.Reset();
            Screen.width = 1024; Screen.height = 768; Screen.showCursor = true; Screen.lockCursor = false;
            Application.loadedLevelName = string.Empty;
            RenderSettings.skybox = null;
        }

        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        /// <summary>Runs frames until seconds of unscaled time have passed.</summary>
        public static void Run(float seconds, float dt = 0.02f)
        {
            for (float t = 0; t < seconds - 1e-4f; t += dt) Step(dt);
        }

        /// <summary>One frame.</summary>
        public static void Step(float dt = 0.02f)
        {
            frame++;
            Time.Advance(dt);
            foreach (var mb in Live().Where(m => m.enabled && !m.started).ToList())
            {
                mb.started = true;
                MethodInfo main = FindMethod(mb.GetType(), "Main", false);
                if (main != null && typeof(IEnumerator).IsAssignableFrom(main.ReturnType)) Call(mb, "Main", null, false);
                Call(mb, "Start", null, false);
            }
            MouseEvents();
            Physics.ContactEvents();
            // Only Update and LateUpdate are sent each frame in this stub; FixedUpdate and OnGUI,
            // which Unity also calls, never run here.
            Each("Update");
            foreach (var c in coroutines.ToList())
            {
                if (c.done || c.lastFrame >= frame) continue;
                bool ready = c.waitingOn is WaitForSeconds ? Time.time >= c.resumeAt - 1e-4f
                    : c.waitingOn is Coroutine other ? other.done : true;
                if (ready) Advance(c);
            }
            coroutines.RemoveAll(c => c.done);
            Each("LateUpdate");
            foreach (var d in pendingDestroys.Where(d => d.Value <= Time.time + 1e-4f).ToList())
            {
                pendingDestroys.Remove(d);
                DestroyNow(d.Key);
            }
            if (pendingLevel != null) LoadLevel();
            Input.EndFrame();
        }

        static void Each(string message)
        {
            foreach (var mb in Live().Where(m => m.enabled && m.started).ToList())
                if (mb && mb.enabled && mb.gameObject.active) Call(mb, message, null, false);
        }

        internal static IEnumerable<MonoBehaviour> Live() =>
            objects.Where(g => g.active).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(m => m);

        internal static MethodInfo FindMethod(Type type, string name, bool withArgument)
        {
            if (methods.TryGetValue((type, name, withArgument), out MethodInfo found)) return found;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                var candidates = t.GetMethods(flags).Where(m => m.Name == name).ToList();
                found = candidates.FirstOrDefault(m => m.GetParameters().Length == (withArgument ? 1 : 0))
                    ?? (withArgument ? candidates.FirstOrDefault(m => m.GetParameters().Length == 0) : null);
            }
            return methods[(type, name, withArgument)] = found;
        }

        internal static object[] Arguments(MethodInfo m, object value)
        {
            var ps = m.GetParameters();
            if (ps.Length == 0) return new object[0];
            Type p = ps[0].ParameterType;
            if (value != null && !p.IsInstanceOfType(value) && value is IConvertible) value = Convert.ChangeType(value, p);
            return new[] { value };
        }

        /// <summary>Calls a message on a behaviour; a method returning IEnumerator starts as a coroutine.
        /// Exceptions are logged, as the engine does. Returns whether the behaviour had the method.</summary>
        internal static bool Call(MonoBehaviour mb, string name, object value, bool withArgument)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, withArgument);
            if (m == null) return false;
            try
            {
                object result = m.Invoke(mb, Arguments(m, value));
                if (result is IEnumerator routine) StartCoroutine(mb, routine, name);
            }
            catch (TargetInvocationException e) { LogException(e.InnerException); }
            catch (Exception e) { LogException(e); }
            return true;
        }

        static void LogException(Exception e) => Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);

        internal static void Activate(Behaviour b)
        {
            if (!(b is MonoBehaviour mb)) { b.awoken = true; return; }
            if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake", null, false); }
            if (mb.enabled && mb.gameObject.active) Call(mb, "OnEnable", null, false);
        }

        internal static void Deactivate(Behaviour b)
        {
            if (!(b is MonoBehaviour mb) || !mb.awoken) return;
            if (mb.enabled) Call(mb, "OnDisable", null, false);
            StopCoroutines(mb);
        }

        internal static void StopCoroutines(MonoBehaviour mb)
        {
            foreach (var c in coroutines.Where(c => c.owner == mb)) c.done = true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            var c = new Coroutine { owner = owner, methodName = name };
            c.stack.Push(routine);
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static IEnumerator InvokeLater(MonoBehaviour mb, string name, float time)
        {
            yield return new WaitForSeconds(time);
            Call(mb, name, null, false);
        }

        /// <summary>Runs the coroutine to its next yield; a nested IEnumerator runs inside it.</summary>
        static void Advance(Coroutine c)
        {
            while (c.stack.Count > 0 && !c.done)
            {
                if (!c.owner || !c.owner.gameObject.active) { c.done = true; return; }
                IEnumerator top = c.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { LogException(e); c.done = true; return; }
                if (!moved) { c.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                c.waitingOn = y;
                c.lastFrame = frame;
                if (y is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
                return;
            }
            c.done = true;
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (obj) pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        /// <summary>
        /// Destroying sends no OnDestroy message in this stub, unlike Unity, which calls OnDestroy
        /// on the scripts of a destroyed object; only OnDisable runs, through Deactivate, for
        /// scripts on active objects.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                foreach (var child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (var c in go.components.ToList()) DestroyNow(c);
                go.transform.parent = null;
                objects.Remove(go);
                go.destroyed = true;
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb && mb.gameObject.active) Deactivate(mb);
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        static void LoadLevel()
        {
            string level = pendingLevel;
            pendingLevel = null;
            foreach (var go in objects.Where(g => !g.transform.parent && !g.keepOnLoad).ToList()) DestroyNow(go);
            Physics.touching.Clear();
            hovered = pressed = null;
            Application.loadedLevelName = level;
            Debug.Log("Loaded level " + level);
            // A name with no registered builder still loads in this stub, leaving an empty scene
            // with loadedLevelName set to it, unlike Unity, which logs an error for a level it
            // cannot find and keeps the current scene.
            if (scenes.TryGetValue(level, out Action build)) build();
        }

        static void Send(GameObject go, string message, object value = null)
        {
            if (!go || !go.active) return;
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
                if (mb && (mb.enabled || value != null)) Call(mb, message, value, value != null);
        }

        internal static void SendContact(Collider a, Collider b, string message, bool collision)
        {
            Send(a.gameObject, message, collision ? new Collision() : b);
            Send(b.gameObject, message, collision ? new Collision() : a);
        }

        /// <summary>Finds the object under the mouse (a GUI element first, else the nearest collider on the
        /// main camera's ray) and sends it the mouse messages.</summary>
        static void MouseEvents()
        {
            Vector3 p = Input.mousePosition;
            GameObject under = objects.Where(g => g.active)
                .SelectMany(g => g.components.OfType<GUIElement>()).Where(e => e && e.enabled && e.ScreenRect().Contains(p))
                .OrderByDescending(e => e.transform.position.z).Select(e => e.gameObject).FirstOrDefault();
            if (!under && Camera.main && Physics.Raycast(Camera.main.ScreenPointToRay(p), out RaycastHit hit, Mathf.Infinity))
                under = hit.collider.gameObject;
            if (hovered != under)
            {
                if (hovered) Send(hovered, "OnMouseExit");
                hovered = under;
                if (under) Send(under, "OnMouseEnter");
            }
            if (hovered) Send(hovered, "OnMouseOver");
            if (hovered && Input.GetMouseButtonDown(0)) { pressed = hovered; Send(hovered, "OnMouseDown"); }
            if (pressed && Input.GetMouseButtonUp(0)) { Send(pressed, "OnMouseUp"); pressed = null; }
        }
    }

    public static class Time
    {
        static double now, realNow;
        public static float time => (float)now;
        public static float deltaTime { get; private set; }
        public static float timeScale = 1;
        public static float realtimeSinceStartup => (float)realNow;
        internal static void Reset() { now = realNow = 0; deltaTime = 0; timeScale = 1; }
        internal static void Advance(float dt)
        {
            deltaTime = dt * timeScale;
            now += deltaTime;
            realNow += dt;
        }
    }

    public enum KeyCode
    {
        None, Escape, Space, Return, UpArrow, DownArrow, LeftArrow, RightArrow, LeftShift, RightShift,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }

    /// <summary>Input as the host sets it: held keys and buttons, mouse position and axes.</summary>
    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>(), heldBefore = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition { get; set; }

        internal static void Reset()
        {
            held.Clear(); heldBefore.Clear(); axes.Clear(); mousePosition = Vector3.zero;
        }
        internal static void EndFrame()
        {
            heldBefore.Clear();
            heldBefore.UnionWith(held);
        }

        static string Name(KeyCode key)
        {
            string s = key.ToString();
            if (s.StartsWith("Alpha")) return s.Substring(5);
            if (s.EndsWith("Arrow")) return s.Substring(0, s.Length - 5).ToLowerInvariant();
            if (s.EndsWith("Shift")) return s.Substring(0, s.Length - 5).ToLowerInvariant() + " shift";
            return s.ToLowerInvariant();
        }

        public static void SetKey(string name, bool down) { if (down) held.Add(name); else held.Remove(name); }
        public static void SetKey(KeyCode key, bool down) => SetKey(Name(key), down);
        public static void SetMouseButton(int button, bool down) => SetKey("mouse " + button, down);
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetKey(KeyCode key) => GetKey(Name(key));
        public static bool GetKeyDown(string name) => held.Contains(name) && !heldBefore.Contains(name);
        public static bool GetKeyDown(KeyCode key) => GetKeyDown(Name(key));
        public static bool GetKeyUp(string name) => !held.Contains(name) && heldBefore.Contains(name);
        public static bool GetMouseButtonDown(int button) => GetKeyDown("mouse " + button);
        public static bool GetMouseButtonUp(int button) => GetKeyUp("mouse " + button);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
    }

    /// <summary>The current GUI event; there is no GUI pass here, so outside it, as in Update, it is null.</summary>
    public sealed class Event
    {
        public static Event current { get; }
        public int button;
        public bool isMouse;
    }

    public static class Screen
    {
        public static int width = 1024, height = 768;
        public static bool showCursor = true, lockCursor;
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = string.Empty;
        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(string name) => Engine.pendingLevel = name;
        /// <summary>Calls OnApplicationQuit on every behaviour; quits unless one calls CancelQuit.</summary>
        public static void Quit()
        {
            Engine.quitCancelled = false;
            foreach (var mb in Engine.Live().ToList()) Engine.Call(mb, "OnApplicationQuit", null, false);
            // In this stub, quitting only sets HasQuit and the host keeps running frames, unlike a
            // Unity player, which closes.
            if (!Engine.quitCancelled) Engine.HasQuit = true;
        }
        public static void CancelQuit() => Engine.quitCancelled = true;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Preferences live only in memory here and Engine.Reset clears them, unlike Unity, which
        /// stores PlayerPrefs on disk between runs.
        /// </summary>
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static void SetInt(string key, int value) => values[key] = value;
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static void SetString(string key, string value) => values[key] = value;
        public static string GetString(string key, string defaultValue) => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            string line = message == null ? "Null" : message.ToString();
            Engine.Log.Add(line);
            Console.WriteLine(line);
        }
        public static void LogError(object message)
        {
            Log(message);
            Engine.Errors.Add(message?.ToString());
        }
    }
}
