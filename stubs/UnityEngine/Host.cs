// Host-side part of the engine stand-in, not Unity API: the player loop, scene building and loading,
// and what a device, the physics engine and the editor would hand the game (input, contacts, prefabs).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 1f / 60;
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        public static string scene;
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static string nextScene;
        internal static bool building;
        internal static int frame, lastId;
        internal static float realTime;

        public static IEnumerable<GameObject> Live => objects.Where(o => o.live);

        public static void Reset()
        {
            objects.Clear();
            scenes.Clear();
            doomed.Clear();
            coroutines.Clear();
            scene = nextScene = null;
            frame = lastId = 0;
            realTime = Time.time = Time.deltaTime = 0;
            Time.timeScale = 1;
            Input.touchCount = 0;
            Input.down = Input.up = false;
            Social.boards.Clear();
            Advertisement.onShow = null;
        }

        // A prefab is made by the host outside any scene: it never runs and no Find finds it.
        public static GameObject Prefab(GameObject o)
        {
            o.prefab = true;
            return o;
        }

        // One frame; events (contacts, UI clicks, service callbacks) come after Start and FixedUpdate, before Update.
        public static void Frame(Action events = null)
        {
            frame++;
            realTime += FrameTime;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Each("Start", b => !b.started && (b.started = true));
            if (Time.timeScale > 0)
                Each("FixedUpdate", b => true);
            events?.Invoke();
            Each("Update", b => true);
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.owner.gameObject.live)
                    coroutines.Remove(c);
                else if (frame >= c.frame && Time.time >= c.until)
                    Resume(c);
            if (Input.up)
                Input.touchCount = 0;
            Input.down = Input.up = false;
            Input.key = KeyCode.None;
            doomed.ForEach(Kill);
            doomed.Clear();
            objects.RemoveAll(o => o.destroyed);
            if (nextScene != null)
                Load();
        }

        static void Each(string message, Func<MonoBehaviour, bool> when)
        {
            foreach (MonoBehaviour b in Live.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray())
                if (b.gameObject.live && b.enabled && when(b))
                    Call(b, message);
        }

        internal static Coroutine Start(Coroutine c)
        {
            coroutines.Add(c);
            Resume(c);
            return c;
        }

        static void Resume(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext())
                    coroutines.Remove(c);
                c.frame = frame + 1;
                // Any yielded value other than WaitForSeconds, such as a nested IEnumerator or
                // WaitForEndOfFrame, only waits one frame here; Unity would run or wait for it.
                c.until = Time.time + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
            }
            catch (Exception e)
            {
                coroutines.Remove(c);
                Debug.LogError(e);
            }
        }

        internal static void Call(Component c, string method, params object[] args)
        {
            MethodInfo m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
            try
            {
                m?.Invoke(m.IsStatic ? null : c, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }

        // Awake: at once for a live object's components, but only after the scene's builder has made them all.
        internal static void Wake(GameObject o)
        {
            if (building || !o.live)
                return;
            foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().Where(b => !b.awake).ToArray())
            {
                b.awake = true;
                Call(b, "Awake");
            }
            foreach (Transform child in o.transform.children.ToArray())
                Wake(child.gameObject);
        }

        static void Kill(GameObject o)
        {
            o.transform.parent?.children.Remove(o.transform);
            Mark(o);
        }

        static void Mark(GameObject o)
        {
            o.destroyed = true;
            o.components.ForEach(c => c.destroyed = true);
            o.transform.children.ForEach(c => Mark(c.gameObject));
        }

        static void Load()
        {
            string name = nextScene;
            nextScene = null;
            Action build = scenes.Find(s => s.name == name).build;
            if (build == null)
            {
                Debug.LogError("Scene '" + name + "' is not in the build");
                return;
            }
            objects.Where(o => !o.root.kept).ToList().ForEach(Mark);
            objects.RemoveAll(o => o.destroyed);
            scene = name;
            building = true;
            build();
            building = false;
            objects.ToList().ForEach(Wake);
        }

        // A finger pressed ("down"), moved ("drag") or lifted ("up") at a screen pixel: a touch and mouse button 0.
        public static void Finger(string phase, float x, float y)
        {
            Input.mousePosition = new Vector3(x, y);
            Input.touchCount = 1;
            Input.down = phase == "down";
            Input.up = phase == "up";
            Frame();
        }

        public static void Key(KeyCode key)
        {
            Input.key = key;
            Frame();
        }

        // A contact of two bodies, as the physics engine reports it to both, in one frame.
        public static void Contact(GameObject a, GameObject b, string message) => Frame(() =>
        {
            a.SendMessage(message, Body(b, message));
            b.SendMessage(message, Body(a, message));
        });

        static object Body(GameObject o, string message) => message == "OnTriggerEnter2D"
            ? o.GetComponent<Collider2D>() ?? o.AddComponent<Collider2D>()
            : (object)new Collision2D { gameObject = o };
    }
}
