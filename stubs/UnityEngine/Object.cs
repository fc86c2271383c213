// Stand-in for Unity's engine (UnityEngine): the scene's objects, components and scripts. Unity
// can't run here; this keeps the state and the calls that the game's scripts use.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    /// <summary>
    /// Base of all scene objects; a destroyed one equals null and is false.
    /// </summary>
    public class Object {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => (bool)a || (bool)b ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>
        /// Clones a GameObject with its children and components; references inside it point to the copy.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
            var copies = new Dictionary<Object, Object>();
            GameObject copy = original.Copy(copies);
            foreach (Component c in copies.Values.OfType<Component>()) {
                foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
                    if (f.GetValue(c) is Object o && copies.TryGetValue(o, out Object n)) {
                        f.SetValue(c, n);
                    }
                }
            }
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>
        /// Unity only flags the object here and removes it at the end of the frame; this stub
        /// removes it at once, so it leaves the object lists and compares equal to null from the
        /// next line on.
        /// </summary>
        public static void Destroy(Object obj) {
            obj.destroyed = true;
            if (obj is Component c) {
                c.gameObject.components.Remove(c);
            }
            if (obj is GameObject g) {
                GameObject.all.Remove(g);
                g.transform.SetParent(null);
                g.components.ForEach(x => x.destroyed = true);
                g.transform.children.ToList().ForEach(t => Destroy(t.gameObject));
            }
        }

        /// <summary>
        /// The first component of that type on an active object.
        /// </summary>
        public static Object FindObjectOfType(System.Type type) {
            return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
        }

        internal Object Clone() => (Object)MemberwiseClone();
    }

    public enum SendMessageOptions { DontRequireReceiver }

    /// <summary>
    /// An object in the scene: a transform and the components on it.
    /// </summary>
    public class GameObject : Object {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public int layer;
        public Transform transform { get; }

        public GameObject(string name = "New Game Object") {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) {
            // Unity also calls OnEnable or OnDisable on the object's scripts when this state
            // changes; this stub only sets the flag.
            active = value;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new() {
            // Unity runs an added script's Awake and OnEnable at once when its object is active;
            // in this stub Awake waits for the next frame, and OnEnable is never called.
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        /// <summary>
        /// Calls the method, public or private, on each component that has it.
        /// </summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options) {
            foreach (Component c in components.ToArray()) {
                c.Call(methodName, value);
            }
        }

        internal GameObject Copy(Dictionary<Object, Object> copies) {
            var copy = new GameObject(name) { layer = layer, active = active };
            copies[this] = copy;
            copies[transform] = copy.transform;
            copy.transform.position = transform.position;
            copy.transform.rotation = transform.rotation;
            copy.transform.localScale = transform.localScale;
            foreach (Component c in components.Skip(1)) {
                var n = (Component)c.Clone();
                n.gameObject = copy;
                if (n is MonoBehaviour m) {
                    m.awoken = m.started = false;
                }
                copy.components.Add(n);
                copies[c] = n;
            }
            foreach (Transform child in transform.children) {
                child.gameObject.Copy(copies).transform.SetParent(copy.transform);
            }
            return copy;
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>() {
            for (Transform t = transform; t; t = t.parent) {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) {
                    return c;
                }
            }
            return default;
        }

        /// <summary>
        /// This object's and its descendants' components, active objects only.
        /// </summary>
        public T[] GetComponentsInChildren<T>() {
            return transform.Tree().Where(t => t.gameObject.activeInHierarchy).SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();
        }

        internal void Call(string method, params object[] args) {
            MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
        }
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    /// <summary>
    /// A script: the frame loop calls its Awake, Start, Update and LateUpdate.
    /// </summary>
    public class MonoBehaviour : Behaviour {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Engine.Start(this, methodName, Repeat(methodName, time, 0));

        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.Start(this, methodName, Repeat(methodName, time, repeatRate));

        public bool IsInvoking(string methodName) => Engine.routines.Any(r => r.owner == this && r.name == methodName);

        public void CancelInvoke(string methodName) => Engine.routines.RemoveAll(r => r.owner == this && r.name == methodName);

        public void StartCoroutine(IEnumerator routine) => Engine.Start(this, null, routine);

        IEnumerator Repeat(string methodName, float delay, float rate) {
            yield return new WaitForSeconds(delay);
            while (true) {
                Call(methodName);
                if (rate <= 0) {
                    yield break;
                }
                yield return new WaitForSeconds(rate);
            }
        }
    }

    /// <summary>
    /// Position, rotation and scale; moving a transform moves its children.
    /// </summary>
    public class Transform : Component {
        Vector3 pos;
        internal readonly List<Transform> children = new List<Transform>();
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        public Transform parent { get; private set; }

        public Vector3 position {
            get => pos;
            set {
                children.ForEach(c => c.position += value - pos);
                pos = value;
            }
        }

        public void SetParent(Transform p) {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }

        internal IEnumerable<Transform> Tree() => children.SelectMany(c => c.Tree()).Prepend(this);
    }

    public class WaitForSeconds {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) {
            this.seconds = seconds;
        }
    }
}
