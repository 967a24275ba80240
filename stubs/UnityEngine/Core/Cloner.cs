// Stand-in of the Unity engine's Instantiate: a deep copy of a GameObject hierarchy and its
// components' fields (Unity's serialization rules for the game's classes, every field for the
// stand-ins' own), with references into the copied hierarchy pointing at the copies. Awake and
// OnEnable of the copies run once the whole copy stands, before Instantiate returns.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        internal static Object Instantiate(Object original, Action<Transform> place = null)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                // Unity copies such an object through its serializer; here the copy is a shallow
                // field-for-field copy, so its arrays, lists and other reference fields stay
                // shared with the original.
                Object copy = (Object)memberwiseClone.Invoke(original, null);
                copy.NewIdentity();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            Engine.BeginDefer();
            try
            {
                GameObject root = CopyObject(source, null, map);
                root.name = source.name + "(Clone)";
                root.transform.localPosition = source.transform.position;
                root.transform.localRotation = source.transform.rotation;
                place?.Invoke(root.transform);
                foreach (var pair in map)
                    if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
                return original is GameObject ? root : map[original];
            }
            finally { Engine.EndDefer(); }
        }

        static GameObject CopyObject(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject dst = new GameObject(src.name);
            dst.activeSelfFlag = src.activeSelfFlag;
            dst.layer = src.layer;
            dst.tag = src.tag;
            map[src] = dst;
            map[src.transform] = dst.transform;
            if (parent != null) dst.transform.SetParent(parent, false);
            dst.transform.localPosition = src.transform.localPosition;
            dst.transform.localRotation = src.transform.localRotation;
            dst.transform.localScale = src.transform.localScale;
            foreach (Component c in src.components.ToArray())
            {
                if (c is Transform || c.destroyed) continue;
                Component nc = dst.AddComponent(c.GetType());
                if (c is Behaviour b) ((Behaviour)nc).enabledFlag = b.enabledFlag;
                map[c] = nc;
            }
            foreach (Transform child in src.transform.children.ToArray()) CopyObject(child.gameObject, dst.transform, map);
            return dst;
        }

        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool standIn = !SceneBuilder.IsGameType(t);
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsLiteral) continue;
                    if (!standIn && (f.IsNotSerialized || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false)))) continue;
                    if (CopyValue(f.GetValue(src), f.FieldType, map, standIn, 0, out object value)) f.SetValue(dst, value);
                }
            }
        }

        /// <summary>The copy of a field's value; false where Unity would not serialize it (the copy keeps its own).</summary>
        static bool CopyValue(object v, Type type, Dictionary<Object, Object> map, bool standIn, int depth, out object result)
        {
            result = v;
            if (v == null) return true;
            if (v is Object o)
            {
                result = map.TryGetValue(o, out Object mapped) ? mapped : o;
                return true;
            }
            if (v is string || type.IsPrimitive || type.IsEnum) return true;
            if (type.IsValueType) return standIn || type.Assembly == typeof(Object).Assembly || type.IsDefined(typeof(SerializableAttribute), false);
            if (v is Array a)
            {
                if (a.Rank != 1) return standIn;
                Type elem = a.GetType().GetElementType();
                Array copy = Array.CreateInstance(elem, a.Length);
                for (int i = 0; i < a.Length; i++)
                    if (CopyValue(a.GetValue(i), elem, map, standIn, depth + 1, out object e)) copy.SetValue(e, i);
                result = copy;
                return true;
            }
            if (v is Delegate) return false;
            Type vt = v.GetType();
            // An instance of a class from the engine's own assembly keeps the same reference in
            // the copy, so both components share it. Unity would serialize such a value into a
            // separate one for the copy.
            if (vt.Assembly == typeof(Object).Assembly) return true;
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type elem = vt.GetGenericArguments()[0];
                IList copy = (IList)Activator.CreateInstance(vt);
                foreach (object item in (IList)v)
                    copy.Add(CopyValue(item, elem, map, standIn, depth + 1, out object e) ? e : null);
                result = copy;
                return true;
            }
            if (vt.IsDefined(typeof(SerializableAttribute), false) && !(v is Delegate) && depth < 7
                && vt.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
            {
                object copy = Activator.CreateInstance(vt, true);
                foreach (FieldInfo f in SceneBuilder.SerializedFields(vt))
                    if (CopyValue(f.GetValue(v), f.FieldType, map, standIn, depth + 1, out object e)) f.SetValue(copy, e);
                result = copy;
                return true;
            }
            return standIn;
        }
    }
}
