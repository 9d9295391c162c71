// Stand-in for the Unity player loop: object lifetime, behaviour messages, coroutines, invokes, frames and scene loads.
// The host drives it: it builds scenes through SceneManager.sceneBuilder and calls Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class WaitForSeconds { internal float seconds; public WaitForSeconds(float s) { seconds = s; } }
    public class WaitForSecondsRealtime { internal float seconds; public WaitForSecondsRealtime(float s) { seconds = s; } }
    public class WaitForEndOfFrame { }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal IEnumerator root;
        internal object waitFor;
        internal float resumeAt;
        internal bool done;
    }

    public static class Engine
    {
        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour mb, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<(Object obj, float at)> pendingDestroy = new List<(Object, float)>();
        static int loading;
        internal static string pendingScene;

        /// <summary>Called by the host for each frame the game runs (dt in seconds).</summary>
        public static Action<float> onPhysics;

        internal static IEnumerable<GameObject> Roots() => roots.Where(r => !r.destroyed).ToList();
        internal static void AddRoot(GameObject go) { if (!roots.Contains(go)) roots.Add(go); }
        internal static void RemoveRoot(GameObject go) => roots.Remove(go);

        internal static IEnumerable<Object> FindAll(Type type, bool includeInactive)
        {
            if (typeof(GameObject) == type)
                return Roots().SelectMany(r => r.transform.AllChildren().Prepend(r.transform)).Select(t => t.gameObject)
                    .Where(g => includeInactive || g.activeInHierarchy);
            return Roots().SelectMany(r => r.transform.AllChildren().Prepend(r.transform))
                .Where(t => includeInactive || t.gameObject.activeInHierarchy)
                .SelectMany(t => t.gameObject.components)
                .Where(c => !c.destroyed && type.IsInstanceOfType(c) && (includeInactive || !(c is Behaviour b) || b.enabled));
        }

        // ---------- messages ----------
        static readonly Dictionary<(Type, string), MethodInfo> methodCache = new Dictionary<(Type, string), MethodInfo>();
        static MethodInfo Find(Type t, string name)
        {
            if (methodCache.TryGetValue((t, name), out var m)) return m;
            for (Type c = t; c != null && m == null; c = c.BaseType)
                m = c.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
            return methodCache[(t, name)] = m;
        }

        /// <summary>Calls a message by name, as Unity does; exceptions are logged and swallowed.</summary>
        public static object Call(object target, string name, object arg)
        {
            MethodInfo m = Find(target.GetType(), name);
            if (m == null) return null;
            try
            {
                var ps = m.GetParameters();
                if (ps.Length == 1 && arg == null && ps[0].ParameterType.IsValueType) arg = Activator.CreateInstance(ps[0].ParameterType);
                object r = m.Invoke(target, ps.Length == 1 ? new[] { arg } : null);
                // Awake and OnEnable that return an IEnumerator are also started as coroutines
                // here, unlike Unity, where of these three messages only Start can run as a
                // coroutine.
                if (r is IEnumerator e && target is MonoBehaviour mb && name != "StartCoroutine" && IsMessage(name)) { StartCoroutine(mb, e); return null; }
                return r;
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); return null; }
        }
        static bool IsMessage(string n) => n == "Start" || n == "Awake" || n == "OnEnable";

        // ---------- lifetime ----------
        internal static void ComponentAdded(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                behaviours.Add(mb);
                if (loading == 0 && c.gameObject.activeInHierarchy) Wake(mb);
            }
        }

        static void Wake(MonoBehaviour mb)
        {
            if (mb.destroyed) return;
            if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake", null); }
            if (!mb.destroyed && mb.enabledFlag && !mb.enabledCalled && mb.gameObject.activeInHierarchy) { mb.enabledCalled = true; Call(mb, "OnEnable", null); }
        }
        static void Sleep(MonoBehaviour mb)
        {
            if (mb.enabledCalled) { mb.enabledCalled = false; Call(mb, "OnDisable", null); }
        }

        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            bool now = go.activeInHierarchy;
            if (loading > 0 || now == wasActive) return;
            var subtree = go.transform.AllChildren().Prepend(go.transform).ToList();
            foreach (var t in subtree)
            {
                if (now != t.gameObject.activeInHierarchy) continue;
                foreach (var mb in t.gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    if (now) Wake(mb);
                    else { Sleep(mb); StopAllCoroutines(mb); }
                }
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!(b is MonoBehaviour mb) || loading > 0 || !mb.gameObject.activeInHierarchy) return;
            if (mb.enabledFlag) Wake(mb); else Sleep(mb);
        }

        /// <summary>While loading, components are created and linked without messages; EndLoad wakes the active ones.</summary>
        public static void BeginLoad() => loading++;
        public static void EndLoad(IEnumerable<GameObject> created)
        {
            if (--loading > 0) return;
            foreach (var go in created.ToList())
                foreach (var t in go.transform.AllChildren().Prepend(go.transform).ToList())
                    if (t.gameObject.activeInHierarchy)
                        foreach (var mb in t.gameObject.components.OfType<MonoBehaviour>().ToList()) Wake(mb);
        }

        internal static void Destroy(Object obj, float t)
        {
            if (ReferenceEquals(obj, null)) return;
            pendingDestroy.Add((obj, Time.time + t));
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (var t in go.transform.AllChildren().Reverse().Append(go.transform).ToList())
                    foreach (var c in t.gameObject.components.ToList()) DestroyComponent(c);
                foreach (var t in go.transform.AllChildren().Append(go.transform).ToList()) t.gameObject.destroyed = true;
                if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
                roots.Remove(go);
            }
            else if (obj is Transform tr) DestroyNow(tr.gameObject);
            else if (obj is Component c) { DestroyComponent(c); c.gameObject.components.Remove(c); }
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour mb)
            {
                Sleep(mb);
                StopAllCoroutines(mb);
                CancelInvoke(mb, null);
                if (mb.awoken) Call(mb, "OnDestroy", null);
                behaviours.Remove(mb);
            }
            c.destroyed = true;
        }

        // ---------- instantiate ----------
        internal static Object Instantiate(Object original, Transform parent, Vector3? pos, Quaternion? rot)
        {
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null)
            {
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, new Dictionary<object, object>());
                copy.name = original.name + "(Clone)";
                return copy;
            }
            BeginLoad();
            var map = new Dictionary<object, object>();
            GameObject clone = CloneTree(src, map);
            foreach (var pair in map.ToList())
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
            clone.name = src.name + "(Clone)";
            clone.keepOnLoad = false;
            if (parent != null) clone.transform.SetParent(parent, false);
            if (pos.HasValue) clone.transform.position = pos.Value;
            if (rot.HasValue) clone.transform.rotation = rot.Value;
            EndLoad(new[] { clone });
            return original is GameObject ? clone : (Object)map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name) { tag = src.tag, layer = src.layer, activeSelfFlag = src.activeSelfFlag };
            if (src.transform is RectTransform) go.AddComponent<RectTransform>();
            map[src] = go;
            map[src.transform] = go.transform;
            CopyFields(src.transform, go.transform, map, true);
            foreach (var c in src.components.Where(c => !(c is Transform) && !c.destroyed))
            {
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.gameObject = go;
                go.components.Add(nc);
                if (nc is MonoBehaviour mb) behaviours.Add(mb);
                map[c] = nc;
            }
            foreach (var child in src.transform.children)
            {
                var cc = CloneTree(child.gameObject, map);
                cc.transform.SetParent(go.transform, false);
            }
            return go;
        }

        static readonly HashSet<string> skipFields = new HashSet<string> { "parentT", "children", "awoken", "started", "enabledCalled", "destroyed", "<gameObject>k__BackingField" };

        static void CopyFields(object src, object dst, Dictionary<object, object> map, bool all = false)
        {
            bool engineType = src.GetType().Assembly == typeof(Engine).Assembly;
            for (Type t = src.GetType(); t != null && t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (skipFields.Contains(f.Name) || f.IsInitOnly && !engineType) continue;
                    bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField)) || all || t.Assembly == typeof(Engine).Assembly;
                    // A delegate field passes this check and is copied when public or marked
                    // SerializeField, unlike Unity, which does not serialize delegates, so there
                    // the clone's field holds only what its initializer gave.
                    if (!serialized || f.IsNotSerialized || !engineType && Unserialized(f.FieldType)) continue;
                    f.SetValue(dst, Remap(f.GetValue(src), map));
                }
        }

        // Unity serializes no dictionary, set or queue: a copy keeps its own, as its field initializer made it.
        static bool Unserialized(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() != typeof(List<>) && !typeof(Delegate).IsAssignableFrom(t);

        static object Remap(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var n) ? n : o;
            if (v is Array a && (a.GetType().GetElementType().IsSubclassOf(typeof(Object)) || !a.GetType().GetElementType().IsValueType))
            {
                var na = (Array)a.Clone();
                for (int i = 0; i < na.Length; i++) na.SetValue(Remap(a.GetValue(i), map), i);
                return na;
            }
            if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(v.GetType());
                foreach (var e in l) nl.Add(Remap(e, map));
                return nl;
            }
            // Any other value is returned as is, so original and clone share a plain class
            // instance or an array of a value type such as int[], unlike Unity, whose serialized
            // copy gives the clone its own instance and array.
            return v;
        }

        // ---------- coroutines and invokes ----------
        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            var co = new Coroutine { owner = mb, root = routine };
            if (routine == null) { co.done = true; return co; }
            co.stack.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            while (!co.done)
            {
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { Finish(co); return; }
                IEnumerator top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); Finish(co); return; }
                if (co.done) return;
                if (!more)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) { Finish(co); return; }
                    continue;
                }
                object y = top.Current;
                co.waitFor = y;
                if (y is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
                else if (y is WaitForSecondsRealtime wr) co.resumeAt = Time.realtimeSinceStartup + wr.seconds;
                else if (y is IEnumerator inner && !(y is CustomYieldInstruction)) { co.stack.Push(inner); co.waitFor = null; continue; }
                return;
            }
        }

        static void Finish(Coroutine co) { co.done = true; coroutines.Remove(co); }

        static bool Ready(Coroutine co, bool endOfFrame)
        {
            object y = co.waitFor;
            if (y is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            switch (y)
            {
                case WaitForSeconds _: return Time.time >= co.resumeAt;
                case WaitForSecondsRealtime _: return Time.realtimeSinceStartup >= co.resumeAt;
                case Coroutine c: return c.done;
                case CustomYieldInstruction ci: return !ci.keepWaiting;
                default: return true;
            }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var co in coroutines.ToList())
                if (!co.done && Ready(co, endOfFrame)) Step(co);
        }

        internal static void StopAllCoroutines(MonoBehaviour mb) { foreach (var c in coroutines.Where(c => c.owner == mb).ToList()) Finish(c); }

        internal static void Invoke(MonoBehaviour mb, string method, float time) => invokes.Add((mb, method, Time.time + time));
        internal static void CancelInvoke(MonoBehaviour mb, string method) => invokes.RemoveAll(i => i.mb == mb && (method == null || i.method == method));

        static void RunInvokes()
        {
            foreach (var inv in invokes.Where(i => Time.time >= i.at).ToList())
            {
                if (!invokes.Remove(inv)) continue;
                if (!inv.mb.destroyed) Call(inv.mb, inv.method, null);
            }
        }

        // ---------- frame ----------
        static IEnumerable<MonoBehaviour> Live() => behaviours.ToList().Where(b => b.awoken && !b.destroyed && b.enabledFlag && b.gameObject.activeInHierarchy);

        /// <summary>Takes a built prefab out of the scene: it stays a template that only Instantiate copies.</summary>
        public static void MakeTemplate(GameObject go)
        {
            roots.Remove(go);
            foreach (var t in go.transform.AllChildren().Prepend(go.transform))
                behaviours.RemoveAll(b => b.gameObject == t.gameObject);
        }

        /// <summary>Runs one frame of dt seconds: Start, Update, coroutines, invokes, LateUpdate, physics, end of frame, destroys, scene load.</summary>
        public static void Frame(float dt)
        {
            Time.Advance(dt);
            foreach (var mb in Live().Where(b => !b.started).ToList())
                if (!mb.started && !mb.destroyed && mb.isActiveAndEnabled) { mb.started = true; Call(mb, "Start", null); }
            // FixedUpdate runs exactly once per frame here, and onPhysics gets Time.deltaTime,
            // unlike Unity, which runs FixedUpdate and physics zero or more times per frame on its
            // fixed timestep.
            foreach (var mb in Live()) if (mb.started) Call(mb, "FixedUpdate", null);
            onPhysics?.Invoke(Time.deltaTime);
            foreach (var mb in Live()) if (mb.started) Call(mb, "Update", null);
            RunCoroutines(false);
            RunInvokes();
            foreach (var mb in Live()) if (mb.started) Call(mb, "LateUpdate", null);
            RunCoroutines(true);
            EndOfFrame();
        }

        /// <summary>Carries out due destroys and a pending scene load.</summary>
        public static void EndOfFrame()
        {
            foreach (var d in pendingDestroy.Where(d => d.at <= Time.time).ToList()) { pendingDestroy.Remove(d); DestroyNow(d.obj); }
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                SceneManager.Load(scene);
            }
        }

        internal static void UnloadScene()
        {
            foreach (var r in Roots().Where(r => !r.keepOnLoad).ToList()) DestroyNow(r);
            // The list is emptied for every object, so a timed Destroy on an object kept across
            // the load is dropped, unlike Unity, where it still fires once its delay is over.
            pendingDestroy.Clear();
        }

        /// <summary>Destroys everything, for a fresh start (tests).</summary>
        public static void Reset()
        {
            foreach (var r in Roots().ToList()) DestroyNow(r);
            roots.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); pendingDestroy.Clear();
            pendingScene = null; loading = 0; Application.quitRequested = false;
            Time.Reset();
        }
    }
}
