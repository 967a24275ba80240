// Stand-in of the Unity engine's GameObject: components, active self / active in hierarchy,
// and the old shortcuts (active, SetActiveRecursively, renderer, audio, animation, ...).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;
        internal bool isAsset;
        internal bool dontDestroyOnLoad;
        Transform myTransform;

        public int layer;
        public bool isStatic;
        /// <summary>
        /// Any string can be stored here, unlike Unity's tag property, which throws when given a
        /// tag that is not defined.
        /// </summary>
        public string tag = "Untagged";


        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            isAsset = Engine.assetBuildDepth > 0;
            myTransform = new Transform();
            Attach(myTransform);
            Engine.RegisterRoot(this);
            foreach (Type t in components) AddComponent(t);
        }

        public Transform transform { get { return myTransform; } }
        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return activeSelfFlag; } }

        public bool activeInHierarchy
        {
            get
            {
                if (isAsset || destroyed) return false;
                for (Transform t = myTransform; t != null; t = t.parentTransform)
                    if (!t.gameObject.activeSelfFlag) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value) return;
            activeSelfFlag = value;
            Engine.RefreshActivation(this);
        }

        [Obsolete] public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        [Obsolete]
        public void SetActiveRecursively(bool state)
        {
            for (int i = 0; i < myTransform.childCount; i++)
                myTransform.GetChild(i).gameObject.SetActiveRecursively(state);
            SetActive(state);
        }

        internal void Attach(Component c)
        {
            c.owner = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            // Nothing here refuses a second Transform, unlike Unity, which declines to add one and
            // logs an error.
            Component c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            Engine.OnComponentAdded(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in components)
                if (!c.destroyed && c is T) list.Add((T)(object)c);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            Collect(myTransform, includeInactive, list, true);
            return list.ToArray();
        }

        // The object searched from always counts; below it, an object switched off skips its subtree.
        static void Collect<T>(Transform t, bool includeInactive, List<T> list, bool root = false)
        {
            if (!includeInactive && !root && !t.gameObject.activeSelfFlag) return;
            foreach (Component c in t.gameObject.components)
                if (!c.destroyed && c is T) list.Add((T)(object)c);
            for (int i = 0; i < t.childCount; i++) Collect(t.GetChild(i), includeInactive, list);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!activeInHierarchy) return;
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                if (c.destroyed || !(c is MonoBehaviour)) continue;
                MethodInfo m = Engine.FindMessage(c.GetType(), methodName, value);
                if (m == null) continue;
                received = true;
                Engine.Call(c, m, m.GetParameters().Length == 0 ? null : new object[] { value });
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
        }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
    }
}
