// Stand-in for the Unity engine: not Unity, a plain replacement with only the members that the
// scripts in src/ call, and a host (player) that loads scenes and runs frames the way Unity does.
// Nothing is rendered: animations, sounds, renderers and GUI labels only remember what was asked.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, no equality operator is defined, so a destroyed object does not compare equal
    /// to null.
    /// </summary>
    public class Object
    {
        public string name = "";
        internal bool destroyed;

        /// <summary>
        /// Only a GameObject can be copied here; a component passed in fails the cast, unlike
        /// Unity, which copies the component's whole object.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object => (T)(Object)player.copy(original);

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var copy = player.copy(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>
        /// A component argument is ignored here, unlike Unity, which removes it; a GameObject is
        /// also marked destroyed at once, where Unity waits until the end of the frame.
        /// </summary>
        public static void Destroy(Object obj) => (obj as GameObject)?.destroy();

        internal Object shallow_copy() => (Object)MemberwiseClone();
    }

    public sealed class GameObject : Object
    {
        /// <summary>
        /// Any string is accepted here, unlike Unity, which throws for a tag that is not defined.
        /// </summary>
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool active_self = true;
        /// <summary>A prefab is never in play: only its copies are.</summary>
        public bool prefab;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            player.objects.Add(this);
        }

        public bool activeSelf => active_self;
        public bool activeInHierarchy => active_self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Deactivating sends nothing here, unlike Unity, which sends OnDisable to the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active_self = value;
            if (!was && activeInHierarchy) player.awaken(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (c is MonoBehaviour m)
            {
                // As in Unity, a script's public GUIStyle fields are never null.
                foreach (var f in typeof(T).GetFields().Where(f => f.FieldType == typeof(GUIStyle) && f.GetValue(c) == null))
                    f.SetValue(c, new GUIStyle());
                if (player.in_play(this) && activeInHierarchy) player.wake(m);
            }
            return c;
        }

        public static GameObject Find(string name) => player.live().FirstOrDefault(o => o.name == name);

        internal void destroy()
        {
            transform.parent?.children.Remove(transform);
            mark(this);
            static void mark(GameObject o)
            {
                o.destroyed = true;
                foreach (var c in o.transform.children) mark(c.gameObject);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.components.FirstOrDefault(type.IsInstanceOfType);
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;
        public void Invoke(string methodName, float time) => player.calls.Add(new player.call(this, methodName, player.now + time, 0));
        public void InvokeRepeating(string methodName, float time, float repeatRate) => player.calls.Add(new player.call(this, methodName, player.now + time, repeatRate));
        public void CancelInvoke(string methodName) => player.calls.RemoveAll(c => c.target == this && c.method == methodName);
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        Transform parent_;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>Setting the parent keeps the world position and rotation, as in Unity.</summary>
        public Transform parent
        {
            get => parent_;
            set
            {
                var p = position;
                var r = rotation;
                parent_?.children.Remove(this);
                parent_ = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            get => parent_ == null ? localPosition : parent_.position + parent_.rotation * localPosition;
            set => localPosition = parent_ == null ? value : Quaternion.Inverse(parent_.rotation) * (value - parent_.position);
        }

        public Quaternion rotation
        {
            get => parent_ == null ? localRotation : parent_.rotation * localRotation;
            set => localRotation = parent_ == null ? value : Quaternion.Inverse(parent_.rotation) * value;
        }

        internal void attach(Transform p)
        {
            parent_ = p;
            p.children.Add(this);
        }

        public Vector3 forward => rotation * Vector3.forward;
        public void Translate(Vector3 translation) => position += rotation * translation;
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
    }

    /// <summary>A box around its object, in world axes, offset by center; every collider is a trigger.</summary>
    public class Collider : Component
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
        internal Vector3 min => transform.position + center - size * 0.5f;
        internal Vector3 max => transform.position + center + size * 0.5f;
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        /// <summary>The nearest collider that the ray meets within maxDistance, skipping one that it starts inside.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float best = maxDistance;
            foreach (var c in player.colliders())
            {
                float enter = 0, leave = float.MaxValue;
                bool inside = true;
                for (int axis = 0; axis < 3; axis++)
                {
                    float o = origin[axis], d = direction[axis], lo = c.min[axis], hi = c.max[axis];
                    inside &= o >= lo && o <= hi;
                    if (Math.Abs(d) < 1e-9f)
                    {
                        if (o < lo || o > hi) leave = -1;
                        continue;
                    }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    leave = Math.Min(leave, Math.Max(t1, t2));
                }
                if (!inside && enter <= leave && enter <= best)
                {
                    best = enter;
                    hitInfo.collider = c;
                }
            }
            return hitInfo.collider != null;
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public float this[int i] => i == 0 ? x : i == 1 ? y : z;
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
        /// <summary>
        /// Unity prints fixed decimals; here trailing zeros are dropped, so 30 prints as 30.
        /// </summary>
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
        internal static Vector3 from(System.Numerics.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
        internal System.Numerics.Vector3 numeric => new System.Numerics.Vector3(x, y, z);
    }

    public struct Quaternion
    {
        System.Numerics.Quaternion q;
        public static Quaternion identity => new Quaternion { q = System.Numerics.Quaternion.Identity };

        /// <summary>Degrees about z, then x, then y, as in Unity.</summary>
        public static Quaternion Euler(float x, float y, float z) =>
            new Quaternion { q = System.Numerics.Quaternion.CreateFromYawPitchRoll(y * MathF.PI / 180, x * MathF.PI / 180, z * MathF.PI / 180) };

        public static Quaternion Inverse(Quaternion rotation) => new Quaternion { q = System.Numerics.Quaternion.Inverse(rotation.q) };
        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion { q = a.q * b.q };
        public static Vector3 operator *(Quaternion r, Vector3 v) => Vector3.from(System.Numerics.Vector3.Transform(v.numeric, r.q));
    }

    public struct Matrix4x4
    {
        internal Vector3 position, scale;
        public static Matrix4x4 identity => new Matrix4x4 { scale = new Vector3(1, 1, 1) };
        /// <summary>Only translation and scale are kept: the scripts rotate no GUI.</summary>
        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4 { position = pos, scale = s };
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        internal bool contains(float px, float py) => px >= x && px < x + width && py >= y && py < y + height;
    }

    public struct Color
    {
        public float r, g, b, a;
        public static Color green => new Color { g = 1, a = 1 };
    }

    public static class Mathf
    {
        public static float Round(float f) => MathF.Round(f, MidpointRounding.ToEven);
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) => random = new System.Random(seed);
        public static int Range(int min, int max) => min >= max ? min : random.Next(min, max);

        public static Vector3 insideUnitSphere
        {
            get
            {
                Vector3 v;
                do v = new Vector3(next(), next(), next()); while (v.x * v.x + v.y * v.y + v.z * v.z > 1);
                return v;
                float next() => (float)(random.NextDouble() * 2 - 1);
            }
        }
    }

    public static class Time
    {
        /// <summary>
        /// Unlike Unity, which gives the fixed step inside FixedUpdate, this always gives the frame
        /// time, 1/60 s, even during FixedUpdate.
        /// </summary>
        public static float deltaTime => player.frame_time;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed, writable values here; in Unity they report the real screen and cannot be set.
        /// </summary>
        public static int width = 1280, height = 720;
    }

    public static class Application
    {
        public static int targetFrameRate;
        /// <summary>The level loads at the end of the frame.</summary>
        public static void LoadLevel(string name) => player.next_scene = name;
    }

    public static class Input
    {
        public static int touchCount;
        public static Vector3 acceleration;
        static readonly HashSet<string> held = new HashSet<string>(), released = new HashSet<string>();
        internal static float? press_x, press_y;
        internal static bool press_new;

        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetKeyUp(string name) => released.Contains(name);

        public static void set_key(string name, bool down)
        {
            if (down) held.Add(name);
            else if (held.Remove(name)) released.Add(name);
        }

        /// <summary>A finger held at a point of the screen, in pixels from its top left corner.</summary>
        public static void hold(float x, float y)
        {
            press_x = x;
            press_y = y;
            press_new = true;
        }

        public static void release() => press_x = press_y = null;

        internal static void end_frame()
        {
            released.Clear();
            press_new = false;
        }

        internal static void reset()
        {
            held.Clear();
            released.Clear();
            release();
            touchCount = 0;
            acceleration = Vector3.zero;
        }
    }

    public class GUIStyle
    {
        public int fontSize;
    }

    public static class GUI
    {
        public static Matrix4x4 matrix = Matrix4x4.identity;
        /// <summary>The labels drawn by the last frame's OnGUI calls.</summary>
        public static readonly List<string> drawn = new List<string>();

        public static void Label(Rect position, string text, GUIStyle style) => drawn.Add(text);
        /// <summary>
        /// True on the frame the press begins, unlike Unity, where a button reports a click when
        /// the mouse is released over it.
        /// </summary>
        public static bool Button(Rect position, string text, GUIStyle style) => Input.press_new && pressed(position);
        public static bool RepeatButton(Rect position, string text, GUIStyle style) => pressed(position);

        static bool pressed(Rect r) => Input.press_x is float x && Input.press_y is float y
            && r.contains((x - matrix.position.x) / matrix.scale.x, (y - matrix.position.y) / matrix.scale.y);
    }

    public class GUIText : Component
    {
        public string text = "";
    }

    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        /// <summary>The name of the sound last played.</summary>
        public string last_played;
        public void PlayOneShot(AudioClip clip) => last_played = clip?.name ?? "";
        public void Play() => last_played = clip?.name ?? "";

        /// <summary>Plays the clip on a new "One shot audio" object at position; the stand-in has no clip lengths, so the object stays until the scene is left.</summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            var one_shot = new GameObject("One shot audio");
            one_shot.transform.position = position;
            one_shot.AddComponent<AudioSource>().PlayOneShot(clip);
        }
    }

    public static class AudioListener
    {
        public static bool pause;
        public static float volume = 1;
    }

    public class Animation : Component
    {
        public string last_played;
        /// <summary>
        /// Always returns true here; Unity returns false when the animation cannot be played.
        /// </summary>
        public bool Play(string animation)
        {
            last_played = animation;
            return true;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        /// <summary>
        /// Draws nothing here; Unity shows the ray in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
    }

    /// <summary>Integers kept in a plain file of key=value lines, so that they last across starts.</summary>
    public static class PlayerPrefs
    {
        public static string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, int> values;
        static string loaded;

        static Dictionary<string, int> all()
        {
            if (loaded != file)
            {
                loaded = file;
                values = File.Exists(file)
                    ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => int.Parse(p[1]))
                    : new Dictionary<string, int>();
            }
            return values;
        }

        public static int GetInt(string key) => all().TryGetValue(key, out var v) ? v : 0;

        /// <summary>
        /// Every set is written to the file at once here; Unity writes on Save or when the
        /// application quits.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            all()[key] = value;
            Save();
        }

        public static void Save() => File.WriteAllLines(file, all().Select(p => p.Key + "=" + p.Value));
    }

    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
        string userName { get; }
        string id { get; }
        bool underage { get; }
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowLeaderboardUI();
    }

    /// <summary>Until another platform is made active, sign-in and score reports are refused.</summary>
    public static class Social
    {
        public static ISocialPlatform Active = new none();
        public static ILocalUser localUser => Active.localUser;
        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
        public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();

        internal class none : ISocialPlatform, ILocalUser
        {
            public ILocalUser localUser => this;
            public void Authenticate(Action<bool> callback) => callback(false);
            public string userName => "";
            public string id => "";
            public bool underage => false;
            public void ReportScore(long score, string board, Action<bool> callback) => callback(false);
            public void ShowLeaderboardUI() { }
        }
    }

    /// <summary>
    /// The host's side of the engine: registers scene builders, loads scenes and runs frames, clicks
    /// objects. Each frame: Start for new scripts, FixedUpdate and the physics step every 0.02 s of
    /// game time, Update, the due Invokes, OnGUI, then a pending level load.
    /// </summary>
    public static class player
    {
        public static float frame_time = 1f / 60;
        public static string scene = "";
        internal static double now, fixed_now;
        internal static string next_scene;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<call> calls = new List<call>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static bool loading;

        internal class call
        {
            public MonoBehaviour target;
            public string method;
            public double at;
            public float rate;
            public call(MonoBehaviour target, string method, double at, float rate) { this.target = target; this.method = method; this.at = at; this.rate = rate; }
        }

        public static void register(string name, Action build) => builders[name] = build;

        /// <summary>Removes the scene's objects and builds the named one; Awake and OnEnable follow the build.</summary>
        public static void load(string name)
        {
            clear();
            scene = name;
            Console.WriteLine("loaded scene " + name);
            loading = true;
            try { builders[name](); }
            finally { loading = false; }
            foreach (var o in objects.Where(o => o.transform.parent == null).ToList()) awaken(o);
        }

        /// <summary>Clears the scene, the clock, the input and the social platform, for a fresh start.</summary>
        public static void reset()
        {
            clear();
            now = fixed_now = 0;
            next_scene = null;
            Input.reset();
            GUI.drawn.Clear();
            Social.Active = new Social.none();
        }

        static void clear()
        {
            foreach (var o in objects) o.destroyed = true;
            objects.Clear();
            calls.Clear();
            touching.Clear();
        }

        public static void run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / frame_time); i > 0; i--) frame();
        }

        /// <summary>
        /// Unlike Unity, this loop never sends LateUpdate, OnDisable or OnDestroy.
        /// </summary>
        public static void frame()
        {
            now += frame_time;
            foreach (var m in behaviours().Where(m => !m.started))
            {
                m.started = true;
                send(m, "Start");
            }
            while (fixed_now + 0.02 <= now + 1e-6)
            {
                fixed_now += 0.02;
                each("FixedUpdate");
                physics();
            }
            each("Update");
            invokes();
            GUI.drawn.Clear();
            each("OnGUI");
            Input.end_frame();
            objects.RemoveAll(o => o.destroyed);
            if (next_scene != null)
            {
                var name = next_scene;
                next_scene = null;
                load(name);
            }
        }

        /// <summary>Mouse down and up on the object.</summary>
        public static void click(GameObject o)
        {
            mouse(o, "OnMouseDown");
            mouse(o, "OnMouseUp");
        }

        /// <summary>One mouse message (OnMouseDown or OnMouseUp) to the object's scripts.</summary>
        public static void mouse(GameObject o, string message)
        {
            foreach (var m in o.components.OfType<MonoBehaviour>().ToList()) send(m, message);
        }

        /// <summary>The active objects in play.</summary>
        public static IEnumerable<GameObject> live() => objects.Where(o => in_play(o) && o.activeInHierarchy).ToList();

        internal static bool in_play(GameObject o) => !o.destroyed && !root(o).prefab && !loading;

        static GameObject root(GameObject o)
        {
            var t = o.transform;
            while (t.parent != null) t = t.parent;
            return t.gameObject;
        }

        internal static List<Collider> colliders() => live().SelectMany(o => o.components.OfType<Collider>()).ToList();

        static List<MonoBehaviour> behaviours() => live().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static void each(string message)
        {
            foreach (var m in behaviours().Where(m => m.started))
                if (in_play(m.gameObject) && m.gameObject.activeInHierarchy) send(m, message);
        }

        internal static void awaken(GameObject o)
        {
            if (!in_play(o) || !o.activeInHierarchy) return;
            foreach (var m in o.components.OfType<MonoBehaviour>().ToList()) wake(m);
            foreach (var c in o.transform.children.ToList()) awaken(c.gameObject);
        }

        internal static void wake(MonoBehaviour m)
        {
            if (!m.awoken)
            {
                m.awoken = true;
                send(m, "Awake");
            }
            send(m, "OnEnable");
        }

        /// <summary>Calls a message by name, private ones too, if the script has it.</summary>
        static void send(MonoBehaviour m, string message, object argument = null)
        {
            var method = m.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            try { method.Invoke(m, method.GetParameters().Length == 0 ? null : new[] { argument }); }
            catch (TargetInvocationException e) { Console.Error.WriteLine($"{m.GetType().Name}.{message}: {e.InnerException}"); }
        }

        static void invokes()
        {
            while (true)
            {
                call next = null;
                foreach (var c in calls)
                    if (c.at <= now + 1e-6 && (next == null || c.at < next.at)) next = c;
                if (next == null) return;
                if (next.rate > 0) next.at += next.rate;
                else calls.Remove(next);
                if (next.target.gameObject.destroyed) calls.Remove(next);
                else send(next.target, next.method);
            }
        }

        /// <summary>Sends OnTriggerEnter and OnTriggerExit to both objects of each pair whose boxes begin or stop overlapping.</summary>
        static void physics()
        {
            var all = colliders();
            var overlapping = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    if (root(a.gameObject) != root(b.gameObject) && overlap(a, b)) overlapping.Add((a, b));
                }
            foreach (var (a, b) in overlapping.Where(p => !touching.Contains(p))) pair(a, b, "OnTriggerEnter");
            foreach (var (a, b) in touching.Where(p => !overlapping.Contains(p))) pair(a, b, "OnTriggerExit");
            touching = overlapping;
        }

        static void pair(Collider a, Collider b, string message)
        {
            foreach (var (self, other) in new[] { (a, b), (b, a) })
                foreach (var m in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                    if (alive(self) && alive(other)) send(m, message, other);
        }

        static bool alive(Collider c) => in_play(c.gameObject) && c.gameObject.activeInHierarchy;

        static bool overlap(Collider a, Collider b)
        {
            for (int axis = 0; axis < 3; axis++)
                if (a.max[axis] < b.min[axis] || b.max[axis] < a.min[axis]) return false;
            return true;
        }

        /// <summary>Copies an object with its children and components; references inside the copy point into the copy.</summary>
        internal static GameObject copy(Object original)
        {
            var map = new Dictionary<Object, Object>();
            var root = clone((GameObject)original, null, map);
            root.name = original.name + "(Clone)";
            foreach (var c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
                foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (f.GetValue(c) is Object v && map.TryGetValue(v, out var mapped)) f.SetValue(c, mapped);
            awaken(root);
            return root;
        }

        static GameObject clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var o = new GameObject(source.name) { tag = source.tag, active_self = source.active_self };
            map[source] = o;
            map[source.transform] = o.transform;
            if (parent != null) o.transform.attach(parent);
            o.transform.localPosition = source.transform.localPosition;
            o.transform.localRotation = source.transform.localRotation;
            foreach (var c in source.components.Where(c => !(c is Transform)))
            {
                var k = (Component)c.shallow_copy();
                k.gameObject = o;
                if (k is MonoBehaviour m) m.awoken = m.started = false;
                o.components.Add(k);
                map[c] = k;
            }
            foreach (var child in source.transform.children) clone(child.gameObject, o.transform, map);
            return o;
        }
    }
}
