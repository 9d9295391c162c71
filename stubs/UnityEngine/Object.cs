// Stand-in for Unity's object model: Object, GameObject, Component, Transform, Behaviour, MonoBehaviour, ScriptableObject.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Unity's object model as plain C# objects: scene, lifecycle and lookup work is handed to the
    /// Engine class, and a destroyed object compares equal to null.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }

    public class Object
    {
        static int s_nextId;
        readonly int _id = ++s_nextId;
        internal bool destroyed;
        string _name = "";

        public virtual string name { get => _name; set => _name = value ?? ""; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = ReferenceEquals(a, null) || a.destroyed, bn = ReferenceEquals(b, null) || b.destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other ? this == other : (o == null && destroyed);
        public override int GetHashCode() => _id;
        public override string ToString() => $"{name} ({GetType().Name})";

        public static void Destroy(Object obj, float t = 0f) => Engine.Destroy(obj, t);
        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.keepOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static Object FindObjectOfType(Type type) => Engine.FindAll(type, false).FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => Engine.FindAll(typeof(T), false).Cast<T>().ToArray();
        public static Object[] FindObjectsOfType(Type type) => Engine.FindAll(type, false).ToArray();

        public static T Instantiate<T>(T original) where T : Object => (T)Engine.Instantiate(original, null, null, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Engine.Instantiate(original, parent, null, null);
        /// <summary>
        /// worldPositionStays is ignored, unlike Unity, where false keeps the local transform
        /// values instead of the world pose.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Engine.Instantiate(original, parent, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Engine.Instantiate(original, null, position, rotation);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Engine.Instantiate(original, parent, position, rotation);
    }


    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;
        internal bool keepOnLoad;
        public Transform transform { get; internal set; }
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            bool rect = types.Contains(typeof(RectTransform));
            transform = rect ? new RectTransform() : new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.AddRoot(this);
            foreach (Type t in types) if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }

        public GameObject gameObject => this;
        public bool activeSelf => activeSelfFlag;
        public bool activeInHierarchy => !destroyed && activeSelfFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value) return;
            bool before = activeInHierarchy;
            activeSelfFlag = value;
            Engine.ActiveChanged(this, before);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (type == typeof(RectTransform) || type == typeof(Transform))
            {
                if (type == typeof(RectTransform) && !(transform is RectTransform)) transform.ReplaceWith(new RectTransform());
                return transform;
            }
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            Engine.ComponentAdded(c);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
        public T[] GetComponents<T>() => components.Where(c => !c.destroyed && c is T).Cast<T>().ToArray();
        public T GetComponentInChildren<T>(bool includeInactive = false) => transform.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => transform.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => transform.GetComponentInParent<T>();

        public void SendMessage(string method, object value = null)
        {
            foreach (var c in components.OfType<MonoBehaviour>().ToList()) Engine.Call(c, method, value);
        }

        public static GameObject Find(string path)
        {
            path = path.TrimStart('/');
            string first = path.Split('/')[0], rest = path.Length > first.Length ? path.Substring(first.Length + 1) : null;
            foreach (var root in Engine.Roots())
            {
                if (!root.activeInHierarchy) continue;
                if (root.name == first)
                {
                    if (rest == null) return root;
                    Transform t = root.transform.Find(rest);
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                if (!path.Contains('/'))
                {
                    var hit = root.transform.AllChildren().FirstOrDefault(t => t.name == path && t.gameObject.activeInHierarchy);
                    if (hit != null) return hit.gameObject;
                }
            }
            return null;
        }
    }


    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public virtual Transform transform => gameObject.transform;
        public override string name { get => gameObject?.name ?? ""; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => gameObject.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
        public bool CompareTag(string t) => gameObject.tag == t;
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public override Transform transform => this;
        public Transform parent { get => parentT; set => SetParent(value, true); }
        public Transform root => parentT == null ? this : parentT.root;
        public int childCount => children.Count;
        public Transform GetChild(int i) => children[i];
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        public void SetParent(Transform p) => SetParent(p, true);
        public void DetachChildren() { while (children.Count > 0) children[0].SetParent(null); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentT) return;
            Vector3 wp = position; Quaternion wr = rotation;
            bool before = gameObject.activeInHierarchy;
            if (parentT != null) parentT.children.Remove(this); else Engine.RemoveRoot(gameObject);
            parentT = p;
            if (p != null) p.children.Add(this); else Engine.AddRoot(gameObject);
            if (worldPositionStays) { position = wp; rotation = wr; }
            Engine.ActiveChanged(gameObject, before);
        }

        internal void ReplaceWith(Transform t)
        {
            t.gameObject = gameObject; t.parentT = parentT; t.children = children;
            t.localPosition = localPosition; t.localRotation = localRotation; t.localScale = localScale;
            foreach (var c in children) c.parentT = t;
            if (parentT != null) parentT.children[parentT.children.IndexOf(this)] = t;
            gameObject.components[gameObject.components.IndexOf(this)] = t;
            gameObject.transform = t;
        }

        public Vector3 position
        {
            get => parentT == null ? localPosition : parentT.TransformPoint(localPosition);
            set => localPosition = parentT == null ? value : parentT.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => parentT == null ? localRotation : parentT.rotation * localRotation;
            set => localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
        }
        /// <summary>
        /// The matrix is always the empty stub struct, not the real local-to-world transform that
        /// Unity returns.
        /// </summary>
        public Matrix4x4 localToWorldMatrix => new Matrix4x4();
        public Vector3 lossyScale => parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale);
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }

        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale, l = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(s.x == 0 ? 0 : l.x / s.x, s.y == 0 ? 0 : l.y / s.y, s.z == 0 ? 0 : l.z / s.z);
        }

        public void Translate(Vector3 d) => localPosition += localRotation * d;
        public void Translate(Vector3 d, Space space) { if (space == Space.World) position += d; else Translate(d); }
        public void Rotate(Vector3 euler) => localRotation = localRotation * Quaternion.Euler(euler);
        public void Rotate(Vector3 euler, Space space) { if (space == Space.World) rotation = Quaternion.Euler(euler) * rotation; else Rotate(euler); }

        public Transform Find(string path)
        {
            Transform cur = this;
            foreach (string part in path.Split('/'))
            {
                cur = cur.children.FirstOrDefault(c => c.name == part);
                if (cur == null) return null;
            }
            return cur;
        }
        public bool IsChildOf(Transform p) { for (var t = this; t != null; t = t.parentT) if (t == p) return true; return false; }
        /// <summary>
        /// A root transform is left in place here, while Unity reorders root objects within their
        /// scene.
        /// </summary>
        public void SetSiblingIndex(int i) { if (parentT == null) return; parentT.children.Remove(this); parentT.children.Insert(Math.Min(i, parentT.children.Count), this); }
        public void SetAsLastSibling() { if (parentT == null) return; parentT.children.Remove(this); parentT.children.Add(this); }

        internal IEnumerable<Transform> AllChildren()
        {
            foreach (var c in children.ToList())
            {
                yield return c;
                foreach (var d in c.AllChildren()) yield return d;
            }
        }
        IEnumerable<Component> SubtreeComponents(bool includeInactive) =>
            new[] { this }.Concat(AllChildren()).Where(t => includeInactive || t.gameObject.activeInHierarchy)
                .SelectMany(t => t.gameObject.components).Where(c => !c.destroyed);
        public T GetComponentInChildren<T>(bool includeInactive = false) => SubtreeComponents(includeInactive).OfType<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => SubtreeComponents(includeInactive).OfType<T>().ToArray();
        /// <summary>
        /// Inactive ancestors are searched too, whereas Unity's parameterless overload skips
        /// inactive GameObjects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (var t = this; t != null; t = t.parentT) { var c = t.gameObject.GetComponent<T>(); if (c != null) return c; }
            return default;
        }
    }

    public enum Space { World, Self }

    public class Behaviour : Component
    {
        internal bool enabledFlag = true;
        public bool enabled
        {
            get => enabledFlag;
            set { if (enabledFlag == value) return; enabledFlag = value; Engine.EnabledChanged(this); }
        }
        public bool isActiveAndEnabled => enabledFlag && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, enabledCalled;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void StopAllCoroutines() => Engine.StopAllCoroutines(this);
        public void Invoke(string method, float time) => Engine.Invoke(this, method, time);
        public void CancelInvoke() => Engine.CancelInvoke(this, null);
        public void CancelInvoke(string method) => Engine.CancelInvoke(this, method);
        public static void print(object message) => Debug.Log(message);
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
        /// <summary>
        /// Only the constructor runs, while Unity also sends Awake and OnEnable to a new
        /// ScriptableObject.
        /// </summary>
        public static ScriptableObject CreateInstance(Type t) => (ScriptableObject)Activator.CreateInstance(t, true);
    }
}
