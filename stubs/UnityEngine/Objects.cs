// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform, Coroutine): only what the game's scripts call, run by Host's player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Only a GameObject can be destroyed here: a component or asset throws
        /// InvalidCastException, whereas Unity's Destroy removes the component or frees the asset.
        /// </summary>
        public static void Destroy(Object obj) => Host.doomed.Add((GameObject)obj);
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

        public static Object FindObjectOfType(Type type) =>
            Host.Live.SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // The rotation is ignored here; Unity applies it to the clone.
            T clone = Instantiate(original);
            (clone as GameObject ?? (clone as Component).gameObject).transform.position = position;
            return clone;
        }

        // Copies the object and its children; each component is new and gets the original's serialized
        // fields, references inside the copied tree pointing at their copies.
        public static T Instantiate<T>(T original) where T : Object
        {
            var map = new Dictionary<object, object>();
            GameObject clone = Copy(original as GameObject ?? (original as Component).gameObject, map);
            clone.name += "(Clone)";
            foreach (var pair in map.Where(p => p.Key is Component))
                for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.IsPublic || f.IsDefined(typeof(SerializeField)))
                        {
                            object value = f.GetValue(pair.Key);
                            f.SetValue(pair.Value, value != null && map.TryGetValue(value, out object copy) ? copy : value);
                        }
            Host.Wake(clone);
            return (T)map[original];
        }

        static GameObject Copy(GameObject original, Dictionary<object, object> map)
        {
            var clone = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            clone.transform.position = original.transform.position;
            map[original] = clone;
            map[original.transform] = clone.transform;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
                map[c] = clone.Attach((Component)Activator.CreateInstance(c.GetType()));
            foreach (Transform child in original.transform.children)
                Copy(child.gameObject, map).transform.SetParent(clone.transform);
            return clone;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly int id = ++Host.lastId;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool kept, prefab;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = (Transform)Attach(new Transform());
            Host.objects.Add(this);
        }

        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public GameObject gameObject => this;
        internal GameObject root => transform.parent == null ? this : transform.parent.gameObject.root;
        internal bool live => !destroyed && !root.prefab && activeInHierarchy;

        public void SetActive(bool value)
        {
            // Activation here brings only a first Awake; Unity also sends OnEnable and, on
            // deactivation, OnDisable.
            activeSelf = value;
            Host.Wake(this);
        }

        public bool CompareTag(string tag) => this.tag == tag;
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

        /// <summary>
        /// Inactive children are searched here too, whereas Unity's
        /// GetComponentInChildren&lt;T&gt;() skips inactive objects by default.
        /// </summary>
        public T GetComponentInChildren<T>() where T : Component =>
            GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

        public T AddComponent<T>() where T : Component, new()
        {
            T component = (T)Attach(new T());
            if (component is TextMesh && GetComponent<Renderer>() == null)
                Attach(new Renderer());
            Host.Wake(this);
            return component;
        }

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        // Calls the method of that name on each component, with the value as its argument if given.
        public void SendMessage(string methodName, object value = null)
        {
            // A message nobody handles is dropped silently here, whereas Unity's SendMessage, with
            // its default RequireReceiver option, logs an error; a handler without parameters is
            // also skipped when a value is passed, while Unity calls it.
            foreach (Component c in components.ToArray())
                Host.Call(c, methodName, value == null ? new object[0] : new[] { value });
        }

        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.Live.Where(o => o.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() where T : Component => gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Host.Start(new Coroutine { owner = this, routine = routine });

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Host.Start(new Coroutine { owner = this, invoke = methodName, routine = Repeat(methodName, time, repeatRate) });

        public void CancelInvoke(string methodName) => Host.coroutines.RemoveAll(c => c.owner == this && c.invoke == methodName);

        IEnumerator Repeat(string methodName, float time, float repeatRate)
        {
            yield return new WaitForSeconds(time);
            while (true)
            {
                Host.Call(this, methodName);
                yield return new WaitForSeconds(repeatRate);
            }
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string invoke;
        internal int frame;
        internal float until;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    // World positions are kept; a child moves with its parent. `up` and Rotate are stored as given.
    public class Transform : Component
    {
        Vector3 worldPosition;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 up = new Vector3(0, 1, 0);
        public Vector3 eulerAngles;

        public Vector3 position
        {
            get => worldPosition;
            set => Move(value - worldPosition);
        }

        void Move(Vector3 delta)
        {
            worldPosition += delta;
            children.ForEach(c => c.Move(delta));
        }

        public Transform parent
        {
            get => parentTransform;
            set => SetParent(value);
        }

        public void SetParent(Transform parent)
        {
            parentTransform?.children.Remove(this);
            parentTransform = parent;
            parent?.children.Add(this);
        }

        public Transform GetChild(int index) => children[index];
        public int childCount => children.Count;
        public void Rotate(float xAngle, float yAngle, float zAngle) => eulerAngles += new Vector3(xAngle, yAngle, zAngle);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
}
