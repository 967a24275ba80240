// Stand-in of the Unity engine's player loop (host side): the scene's objects and behaviours,
// Awake/OnEnable/Start/FixedUpdate/Update/LateUpdate/OnGUI/OnDisable/OnDestroy, Invoke by name,
// Destroy at the end of the frame, scene loading from the host's scene table. Time is simulated:
// Step(dt) runs one frame. An exception thrown by a callback is logged and the loop goes on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The host's scene table: scene index to the code that builds its root objects.</summary>
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();

        /// <summary>Every exception a callback threw, in order (the loop logs it and goes on).</summary>
        public static readonly List<Exception> exceptions = new List<Exception>();

        /// <summary>The wall clock when the world started; the platform's clock runs on from it by game time.</summary>
        public static DateTimeOffset startClock = DateTimeOffset.UtcNow;

        /// <summary>Set by Application.Quit: the app has ended and runs no more frames.</summary>
        public static bool quit { get; internal set; }

        internal static int assetBuildDepth;
        static int deferDepth;
        static readonly List<GameObject> pendingActivation = new List<GameObject>();
        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, MethodInfo> messageCache = new Dictionary<string, MethodInfo>();
        internal static readonly HashSet<Component> sceneHeld = new HashSet<Component>();
        static int pendingLevel = -1;
        static int invokeSeq;
        static float fixedAccumulator;

        public class Invocation
        {
            public string method;
            public float due, rate;
            public int seq;
        }

        // ---- objects -------------------------------------------------------------------

        internal static void RegisterRoot(GameObject go)
        {
            if (!go.isAsset && !roots.Contains(go)) roots.Add(go);
        }

        internal static void UnregisterRoot(GameObject go) { roots.Remove(go); }

        internal static void MarkAsset(GameObject go, bool asset)
        {
            go.isAsset = asset;
            foreach (Component c in go.components)
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b == null) continue;
                if (asset) behaviours.Remove(b);
                else if (!behaviours.Contains(b)) behaviours.Add(b);
            }
            foreach (Transform t in go.transform.children) MarkAsset(t.gameObject, asset);
            if (!asset) pendingActivation.Add(go);
        }

        public static IEnumerable<GameObject> Roots() { return roots.Where(g => !g.destroyed).ToArray(); }

        internal static IEnumerable<Transform> AllLiveTransforms()
        {
            foreach (GameObject root in Roots())
                foreach (Transform t in Walk(root.transform)) yield return t;
        }

        static IEnumerable<Transform> Walk(Transform t)
        {
            yield return t;
            foreach (Transform c in t.children.ToArray())
                foreach (Transform d in Walk(c)) yield return d;
        }

        internal static IEnumerable<Object> LiveObjects(Type type)
        {
            foreach (Transform t in AllLiveTransforms())
            {
                if (!t.gameObject.activeInHierarchy) continue;
                if (type.IsInstanceOfType(t.gameObject)) yield return t.gameObject;
                foreach (Component c in t.gameObject.components.ToArray())
                    if (!c.destroyed && type.IsInstanceOfType(c)) yield return c;
            }
        }

        /// <summary>The active object at a path of names joined by '/', from a scene root; "name#k" is
        /// the k-th (from 0) of active siblings that share a name.</summary>
        public static GameObject FindPath(string path)
        {
            Transform t = null;
            foreach (string part in path.Split('/'))
            {
                t = Pick(t == null ? Roots().Select(r => r.transform) : t.children, part);
                if (t == null) return null;
            }
            return t.gameObject;
        }

        static Transform Pick(IEnumerable<Transform> candidates, string part)
        {
            int hash = part.LastIndexOf('#');
            int index = 0;
            if (hash > 0 && int.TryParse(part.Substring(hash + 1), out index)) part = part.Substring(0, hash);
            else index = 0;
            return candidates.Where(c => c.name == part && c.gameObject.activeInHierarchy).Skip(index).FirstOrDefault();
        }

        /// <summary>The path of names from the scene root down to this object, in FindPath's form.</summary>
        public static string PathOf(Transform t)
        {
            IEnumerable<Transform> siblings = t.parent == null ? Roots().Select(r => r.transform) : t.parent.children;
            Transform[] same = siblings.Where(c => c.name == t.name && c.gameObject.activeInHierarchy).ToArray();
            int index = Array.IndexOf(same, t);
            string name = index > 0 ? t.name + "#" + index : t.name;
            return t.parent == null ? name : PathOf(t.parent) + "/" + name;
        }

        // ---- lifecycle ---------------------------------------------------------------------

        internal static void OnComponentAdded(Component c)
        {
            if (sceneBuilding) sceneHeld.Add(c);
            Behaviour b = c as Behaviour;
            if (b == null || c.owner.isAsset) return;
            if (b is MonoBehaviour m) behaviours.Add(m);
            if (deferDepth > 0) { pendingActivation.Add(c.owner); return; }
            RefreshBehaviour(b);
        }

        internal static void RefreshActivation(GameObject go)
        {
            if (go.isAsset) return;
            if (deferDepth > 0) { pendingActivation.Add(go); return; }
            foreach (Component c in go.components.ToArray())
            {
                if (c is Behaviour b) RefreshBehaviour(b);
            }
            foreach (Transform t in go.transform.children.ToArray()) RefreshActivation(t.gameObject);
        }

        internal static void RefreshBehaviour(Behaviour behaviour)
        {
            if (behaviour is AudioSource source)
            {
                if (deferDepth == 0 && !source.destroyed && source.owner != null && !source.owner.isAsset) source.Refresh();
                return;
            }
            MonoBehaviour b = behaviour as MonoBehaviour;
            if (b == null || deferDepth > 0 || b.destroyed || b.owner == null || b.owner.isAsset) return;
            if (!b.awoken && b.owner.activeInHierarchy)
            {
                b.awoken = true;
                CallMessage(b, "Awake");
            }
            bool on = !b.destroyed && b.enabledFlag && b.owner.activeInHierarchy;
            if (on && !b.onEnabledCalled)
            {
                b.onEnabledCalled = true;
                CallMessage(b, "OnEnable");
            }
            else if (!on && b.onEnabledCalled)
            {
                b.onEnabledCalled = false;
                CallMessage(b, "OnDisable");
            }
        }

        /// <summary>Holds back Awake/OnEnable while a scene or a copy is being put together.</summary>
        internal static void BeginDefer() { deferDepth++; }

        internal static void EndDefer()
        {
            if (--deferDepth > 0) return;
            while (pendingActivation.Count > 0)
            {
                GameObject[] pending = pendingActivation.Distinct().ToArray();
                pendingActivation.Clear();
                foreach (GameObject go in pending)
                    if (!go.destroyed) RefreshActivation(go);
            }
        }

        internal static MethodInfo FindMessage(Type type, string name, object arg)
        {
            string key = type.FullName + ":" + name + ":" + (arg == null ? "" : arg.GetType().Name);
            if (messageCache.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name) continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 0 || (ps.Length == 1 && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg))))
                    {
                        found = m;
                        break;
                    }
                }
                if (found != null) break;
            }
            messageCache[key] = found;
            return found;
        }

        internal static void CallMessage(MonoBehaviour b, string name, object arg = null)
        {
            MethodInfo m = FindMessage(b.GetType(), name, arg);
            if (m != null) Call(b, m, m.GetParameters().Length == 0 ? null : new object[] { arg });
        }

        internal static void Call(object target, MethodInfo m, object[] args)
        {
            try
            {
                m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                exceptions.Add(e.InnerException);
                Debug.LogException(e.InnerException);
            }
        }

        // ---- Invoke ------------------------------------------------------------------------

        internal static void AddInvoke(MonoBehaviour b, string method, float delay, float rate)
        {
            b.invokes.Add(new Invocation { method = method, due = Time.time + Math.Max(0f, delay), rate = rate, seq = ++invokeSeq });
        }

        static void RunInvokes()
        {
            var due = new List<KeyValuePair<MonoBehaviour, Invocation>>();
            foreach (MonoBehaviour b in behaviours.ToArray())
                foreach (Invocation i in b.invokes)
                    if (i.due <= Time.time) due.Add(new KeyValuePair<MonoBehaviour, Invocation>(b, i));
            foreach (var pair in due.OrderBy(p => p.Value.due).ThenBy(p => p.Value.seq))
            {
                MonoBehaviour b = pair.Key;
                Invocation i = pair.Value;
                if (b.destroyed || !b.invokes.Contains(i)) continue;
                if (i.rate > 0f) i.due += i.rate;
                else b.invokes.Remove(i);
                MethodInfo m = FindMessage(b.GetType(), i.method, null);
                if (m == null || m.GetParameters().Length != 0)
                    Debug.LogError("Trying to Invoke method: " + b.GetType().Name + "." + i.method + " couldn't be called.");
                else
                    Call(b, m, null);
            }
        }

        // ---- destroy -------------------------------------------------------------------------

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go) DestroyGameObject(go);
            else if (obj is Transform tr) DestroyGameObject(tr.gameObject);
            else if (obj is Component c)
            {
                if (c is MonoBehaviour b) Retire(b);
                c.destroyed = true;
                c.owner?.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void DestroyGameObject(GameObject go)
        {
            List<Transform> all = Walk(go.transform).ToList();
            foreach (Transform t in all)
                foreach (Component c in t.gameObject.components.ToArray())
                    if (c is MonoBehaviour b && b.onEnabledCalled)
                    {
                        b.onEnabledCalled = false;
                        CallMessage(b, "OnDisable");
                    }
            foreach (Transform t in all)
                foreach (Component c in t.gameObject.components.ToArray())
                    if (c is MonoBehaviour b) Retire(b);
            if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
            roots.Remove(go);
            foreach (Transform t in all)
            {
                t.gameObject.destroyed = true;
                foreach (Component c in t.gameObject.components) c.destroyed = true;
            }
        }

        static void Retire(MonoBehaviour b)
        {
            if (b.onEnabledCalled)
            {
                b.onEnabledCalled = false;
                CallMessage(b, "OnDisable");
            }
            if (b.awoken && !b.destroyed) CallMessage(b, "OnDestroy");
            b.destroyed = true;
            b.invokes.Clear();
            behaviours.Remove(b);
        }

        // ---- frames ------------------------------------------------------------------------

        static MonoBehaviour[] Running()
        {
            return behaviours.Where(b => !b.destroyed && b.onEnabledCalled).ToArray();
        }

        static void RunStarts()
        {
            for (int pass = 0; pass < 8; pass++)
            {
                MonoBehaviour[] toStart = behaviours.Where(b => !b.destroyed && b.onEnabledCalled && !b.started).ToArray();
                if (toStart.Length == 0) return;
                foreach (MonoBehaviour b in toStart)
                {
                    if (b.destroyed || !b.onEnabledCalled || b.started) continue;
                    b.started = true;
                    CallMessage(b, "Start");
                }
            }
        }

        static void RunPhase(string message)
        {
            foreach (MonoBehaviour b in Running())
                if (!b.destroyed && b.onEnabledCalled && b.started) CallMessage(b, message);
        }

        /// <summary>Runs one frame of dt seconds of real time (scaled by Time.timeScale for game time).</summary>
        public static void Step(float dt)
        {
            Time.BeginFrame(dt);
            RunStarts();
            fixedAccumulator += Time.deltaTime;
            // Unity caps a frame's game time at Time.maximumDeltaTime; there is no cap here. A
            // long frame runs every fixed step that fits: at a time scale of 1, dt 1 with a
            // fixedDeltaTime of 0.02 runs 50 FixedUpdate and physics steps in this one frame.
            while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.inFixedStep = true;
                Time.fixedTime += Time.fixedDeltaTime;
                RunPhase("FixedUpdate");
                foreach (Object body in LiveObjects(typeof(Rigidbody)).ToArray())
                    if (body) ((Rigidbody)body).Integrate(Time.fixedDeltaTime);
                Time.inFixedStep = false;
            }
            RunStarts();
            RunPhase("Update");
            RunInvokes();
            RunPhase("LateUpdate");
            // OnGUI is called once per frame here. Unity calls it at least twice per frame, for a
            // layout event and a repaint event, and once more for each input event.
            RunPhase("OnGUI");
            EndOfFrame();
            Input.EndFrame();
        }

        /// <summary>Runs frames of dt seconds until the given real time has passed.</summary>
        public static void Run(float seconds, float dt = 1f / 30f)
        {
            for (float t = 0f; t < seconds - 1e-4f && !quit; t += dt) Step(dt);
        }

        static void EndOfFrame()
        {
            foreach (var pair in destroyQueue.ToArray())
            {
                if (pair.Value > Time.time) continue;
                destroyQueue.Remove(pair);
                DestroyNow(pair.Key);
            }
            if (pendingLevel >= 0)
            {
                int level = pendingLevel;
                pendingLevel = -1;
                LoadScene(level);
            }
        }

        internal static void RequestLevel(int index) { pendingLevel = index; }

        internal static bool sceneBuilding;

        /// <summary>Destroys every root not kept by DontDestroyOnLoad and builds scene index from the scene table.</summary>
        public static void LoadScene(int index)
        {
            foreach (GameObject root in Roots())
                if (!root.dontDestroyOnLoad) DestroyNow(root);
            Application.loadedLevelIndex = index;
            Time.levelLoadTime = Time.time;
            if (!scenes.TryGetValue(index, out Action build))
            {
                Debug.LogError("Scene " + index + " is not in the scene table");
                return;
            }
            BeginDefer();
            sceneHeld.RemoveWhere(c => c.destroyed);
            List<GameObject> before = Roots().ToList();
            sceneBuilding = true;
            try { build(); }
            finally { sceneBuilding = false; }
            foreach (GameObject root in Roots().Except(before).ToArray()) SceneBuilder.Fill(root);
            EndDefer();
        }

        /// <summary>Sends OnApplicationPause / OnApplicationFocus / OnApplicationQuit to every running behaviour.</summary>
        public static void SendApplicationMessage(string message, object arg = null)
        {
            foreach (MonoBehaviour b in Running()) CallMessage(b, message, arg);
        }

        /// <summary>Clears the whole world: every object, pending call, time and input. For a fresh start.</summary>
        public static void Reset()
        {
            foreach (GameObject root in Roots()) DestroyNow(root);
            roots.Clear();
            behaviours.Clear();
            destroyQueue.Clear();
            pendingActivation.Clear();
            sceneHeld.Clear();
            exceptions.Clear();
            deferDepth = 0;
            pendingLevel = -1;
            fixedAccumulator = 0f;
            Application.loadedLevelIndex = 0;
            quit = false;
            startClock = DateTimeOffset.UtcNow;
            Time.ResetClock();
            Input.ResetState();
            Resources.ClearCache();
        }
    }
}
