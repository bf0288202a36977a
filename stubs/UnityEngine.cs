// Stand-in for the Unity engine's object model and player loop (UnityEngine): objects, components,
// messages, coroutines, scene switching, PlayerPrefs, input and the services the scripts use. Not
// Unity; only what the game's scripts call, plus Player, which does the Unity player's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        internal virtual bool IsAlive { get { return !destroyed; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || !a.IsAlive, bNull = b is null || !b.IsAlive;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object other) { return other is Object o && this == o; }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Copies only a GameObject, and each component is a shallow copy whose fields still point
        /// at the source's objects; children are not copied. Unity clones the whole hierarchy and
        /// repoints the references inside it.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = (GameObject)original;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.activeSelf = source.activeSelf;
            foreach (var c in source.components.Where(c => !(c is Transform)))
            {
                var clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour mb) mb.awoken = mb.started = false;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            Player.destroys.Add((obj, Time.time + t));
        }

        /// <summary>
        /// Marks only this one object as kept, so Load kills its children unless they are marked
        /// too, whereas Unity keeps the whole hierarchy of a root object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var go in Player.objects.ToArray())
                if (go.activeInHierarchy)
                {
                    var c = go.GetComponent<T>();
                    if (c != null) return c;
                }
            return null;
        }

        internal virtual void Kill() { destroyed = true; }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public Transform transform;
        internal bool kept;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Player.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }

        public bool activeInHierarchy
        {
            get { return activeSelf && IsAlive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Sends OnEnable or OnDisable only to this object's own awoken scripts, unlike Unity,
        /// which does the same for active children and runs Awake on scripts activated for the
        /// first time.
        /// </summary>
        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            foreach (var mb in components.OfType<MonoBehaviour>().ToArray())
                if (mb.awoken && mb.enabled && mb.IsAlive)
                    Player.Call(mb, value ? "OnEnable" : "OnDisable");
        }

        public T AddComponent<T>() where T : Component
        {
            var c = (T)Activator.CreateInstance(typeof(T), true);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Object
        {
            foreach (var c in components)
                if (c is T t && c.IsAlive) return t;
            return null;
        }

        public void SendMessage(string methodName, object value = null)
        {
            if (!Deliver(methodName, value, false)) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>Calls the method on each script that has it, or on the first one only; false when none has it.</summary>
        internal bool Deliver(string methodName, object value, bool firstOnly)
        {
            bool received = false;
            foreach (var mb in components.OfType<MonoBehaviour>().ToArray())
            {
                var methods = mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(m => m.Name == methodName).ToArray();
                MethodInfo method = null;
                if (value != null)
                    method = methods.FirstOrDefault(m => m.GetParameters().Length == 1 && Fits(m.GetParameters()[0].ParameterType, value));
                method = method ?? methods.FirstOrDefault(m => m.GetParameters().Length == 0);
                if (method == null) continue;
                received = true;
                var args = method.GetParameters().Length == 0 ? null
                    : new[] { Convert.ChangeType(value, method.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
                method.Invoke(mb, args);
                if (firstOnly) break;
            }
            return received;
        }

        static bool Fits(Type type, object value)
        {
            if (type.IsInstanceOfType(value)) return true;
            return value is IConvertible && type.IsPrimitive && !(value is string) && type != typeof(bool);
        }

        /// <summary>
        /// Matches the exact name only, whereas Unity also accepts a path of names joined by
        /// slashes.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Player.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Player.objects.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Player.objects.Where(go => go.tag == tag && go.activeInHierarchy).ToArray();
        }

        internal override void Kill()
        {
            base.Kill();
            Player.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : Object { return gameObject.GetComponent<T>(); }
        internal override bool IsAlive { get { return !destroyed && gameObject != null && !gameObject.destroyed; } }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy)
                    Player.Call(mb, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
        internal int steppedFrame;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { owner = this, routine = routine };
            if (Player.Step(co)) Player.coroutines.Add(co);
            return co;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return StartCoroutine((IEnumerator)method.Invoke(this, null));
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }

    /// <summary>
    /// The Unity player's part: builds scenes, runs frames and hands touches to Input.
    /// </summary>
    public static class Player
    {
        public const float FrameTime = 1f / 30f;
        /// <summary>Builds the objects of scene i and returns the scene's name.</summary>
        public static Func<int, string> Builder;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
        internal static readonly List<Action> nextFrame = new List<Action>();
        internal static int pendingLevel = -1;
        internal static int frameCount;
        internal static float realTime;
        /// <summary>The active objects of the scene, in the order they were made.</summary>
        public static GameObject[] Objects { get { return objects.Where(o => o.activeInHierarchy).ToArray(); } }
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Runs frames of 1/30 s for that many seconds.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Frame();
        }

        /// <summary>One touch for the next frame, then runs that frame.</summary>
        public static void Touch(TouchPhase phase, float x, float y)
        {
            var position = new Vector2(x, y);
            Input.touches = new[] { new Touch { phase = phase, position = position, deltaPosition = phase == TouchPhase.Moved ? position - Input.lastPosition : new Vector2(0, 0) } };
            Input.lastPosition = position;
            Frame();
        }

        /// <summary>A button's click: calls the method on the first script of the object that has it.</summary>
        public static bool Press(GameObject target, string methodName, object value = null)
        {
            return target.Deliver(methodName, value, true);
        }

        public static void Frame()
        {
            frameCount++;
            if (pendingLevel >= 0) Load();
            foreach (var a in nextFrame.ToArray()) { nextFrame.Remove(a); a(); }
            bool awoke = true;
            while (awoke)
            {
                awoke = false;
                // Awake and OnEnable of new scripts run at the start of the next Frame, unlike
                // Unity, which calls them as soon as an active object is made; the loop repeats
                // because an Awake can make more objects.
                foreach (var mb in Scripts().Where(m => !m.awoken))
                {
                    awoke = mb.awoken = true;
                    Call(mb, "Awake");
                    if (mb.enabled && mb.IsAlive) Call(mb, "OnEnable");
                }
            }
            foreach (var mb in Scripts().Where(m => !m.started))
                if (mb.enabled && mb.IsAlive && !mb.started) { mb.started = true; Call(mb, "Start"); }

            // Always 1/30 s times timeScale here, where Unity measures the real frame.
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;
            realTime += FrameTime;

            Each("Update");
            foreach (var co in coroutines.ToArray())
            {
                if (!co.owner.IsAlive || !co.owner.gameObject.activeInHierarchy) coroutines.Remove(co);
                else if (co.steppedFrame < frameCount && Time.time >= co.resumeAt && !Step(co)) coroutines.Remove(co);
            }
            Each("LateUpdate");
            foreach (var d in destroys.ToArray())
                if (d.at <= Time.time)
                {
                    destroys.Remove(d);
                    Kill(d.obj);
                }
            Input.touches = new Touch[0];
        }

        static void Each(string message)
        {
            foreach (var mb in Scripts())
                if (mb.started && mb.enabled && mb.IsAlive && mb.gameObject.activeInHierarchy) Call(mb, message);
        }

        static List<MonoBehaviour> Scripts()
        {
            return objects.ToArray().Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
        }

        internal static void Call(MonoBehaviour mb, string message)
        {
            var key = (mb.GetType(), message);
            if (!messages.TryGetValue(key, out var method))
                messages[key] = method = mb.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            method?.Invoke(mb, null);
        }

        internal static bool Step(Coroutine co)
        {
            co.steppedFrame = frameCount;
            if (!co.routine.MoveNext()) return false;
            // Any yield but WaitForSeconds, a nested coroutine included, resumes on the next
            // frame, unlike Unity, which waits for a nested coroutine to finish.
            co.resumeAt = Time.time + ((co.routine.Current as WaitForSeconds)?.seconds ?? 0f);
            return true;
        }

        static void Kill(Object obj)
        {
            if (obj is GameObject go)
                foreach (var child in objects.Where(o => o.transform.parent == go.transform).ToArray()) Kill(child);
            obj.Kill();
        }

        static void Load()
        {
            int level = pendingLevel;
            pendingLevel = -1;
            foreach (var go in objects.Where(o => !o.kept).ToArray()) go.Kill();
            coroutines.RemoveAll(c => !c.owner.IsAlive);
            Application.loadedLevel = level;
            Time.timeSinceLevelLoad = 0;
            Application.loadedLevelName = Builder(level);
        }

        /// <summary>Clears every object and all engine and service state, as a fresh start of the player.</summary>
        public static void Reset()
        {
            foreach (var go in objects.ToArray()) go.Kill();
            coroutines.Clear();
            destroys.Clear();
            nextFrame.Clear();
            pendingLevel = -1;
            Time.time = Time.timeSinceLevelLoad = realTime = 0;
            Time.timeScale = 1;
            Input.touches = new Touch[0];
            Social.Reset();
            ChartboostSDK.Chartboost.Reset();
            Advertisements.Advertisement.Reset();
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
        public static float timeScale = 1f;
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; }

        public static void LoadLevel(int index) { Player.pendingLevel = index; }

        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }

        public static NetworkReachability internetReachability
        {
            get
            {
                return System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable()
                    ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
            }
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>The file the values are kept in.</summary>
        public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SniperGame", "PlayerPrefs.txt");
        static Dictionary<string, object> values;
        static string loadedFrom;

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null && loadedFrom == path) return values;
                values = new Dictionary<string, object>();
                loadedFrom = path;
                if (File.Exists(path))
                    foreach (var line in File.ReadAllLines(path))
                    {
                        var parts = line.Split('\t');
                        values[parts[1]] = parts[0] == "f" ? float.Parse(parts[2], CultureInfo.InvariantCulture) : (object)int.Parse(parts[2]);
                    }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        }
        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return Values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        }
        /// <summary>
        /// Values reach the file only through Save or DeleteAll, unlike Unity, which also writes
        /// them when the application quits.
        /// </summary>
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetFloat(string key, float value) { Values[key] = value; }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllLines(path, Values.Select(kv => (kv.Value is float ? "f\t" : "i\t") + kv.Key + "\t"
                + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
        public Vector2 deltaPosition;
    }

    public static class Input
    {
        public static Touch[] touches { get; internal set; } = new Touch[0];
        internal static Vector2 lastPosition;
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280, unlike Unity, which reports the real screen width.
        /// </summary>
        public static int width { get { return 1280; } }
    }
}
