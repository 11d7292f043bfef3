// Stand-in for the Unity engine (UnityEngine.Object): names, deferred Destroy, Instantiate (deep copy with reference
// remapping) and Unity's "destroyed equals null" comparisons; plain objects, nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

#pragma warning disable SYSLIB0050   // the Serializable / NotSerialized flags are read the way Unity's serializer reads them

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal string _name;
        [NonSerialized] internal bool destroyed;

        public virtual string name { get => _name; set => _name = value; }

        // Deferred to the end of the current frame (or of the next frame when called between frames;
        // Runtime.Click/Pause/Quit flush at their end).
        public static void Destroy(Object obj) => Engine.QueueDestroy(obj);

        public static T Instantiate<T>(T original) where T : Object => Cloner.Instantiate(original);

        public static bool operator ==(Object x, Object y)
        {
            bool xn = x is null || x.destroyed, yn = y is null || y.destroyed;
            return xn || yn ? xn && yn : ReferenceEquals(x, y);
        }
        public static bool operator !=(Object x, Object y) => !(x == y);
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;

        internal Object Clone() => (Object)MemberwiseClone();

        public override string ToString() => name + " (" + GetType().FullName + ")";
    }

    // Instantiate and the "deserialization" defaults of AddComponent, following Unity's serialization rules:
    // public fields and [SerializeField] fields of script types; every non-[NonSerialized] field of the stand-in's own components.
    internal static class Cloner
    {
        const BindingFlags Declared = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly Assembly Stubs = typeof(Object).Assembly;

        internal static T Instantiate<T>(T original) where T : Object
        {
            if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
            var src = original as GameObject ?? (original as Component)?.go;
            if (src is null)
            {
                // A plain asset such as a ScriptableObject is copied member by member here, so its
                // reference-type fields stay shared with the original, unlike Unity, which
                // deserializes a separate copy of the asset's fields.
                var shallow = (T)original.Clone();
                shallow._name = original.name + "(Clone)";
                return shallow;
            }
            var map = new Dictionary<Object, Object>();
            var copy = CloneTree(src, map, null);
            foreach (var pair in map)
                if (pair.Key is Component from) CopyFields(from, pair.Value, map, 0);
            copy._name = src.name + "(Clone)";
            Engine.Refresh(copy);
            return original is GameObject ? (T)(Object)copy : (T)map[original];
        }

        static GameObject CloneTree(GameObject s, Dictionary<Object, Object> map, Transform parent)
        {
            var g = new GameObject(s.name, false) { tag = s.tag, active = s.active };
            map[s] = g;
            map[s.transform] = g.transform;
            foreach (var c in s.components)
                if (!(c is Transform)) { var n = (Component)Activator.CreateInstance(c.GetType(), true); Engine.Attach(g, n); map[c] = n; }
            if (parent != null) { g.transform.parentT = parent; parent.children.Add(g.transform); }
            foreach (var ch in s.transform.children) CloneTree(ch.gameObject, map, g.transform);
            return g;
        }

        static bool Serialized(FieldInfo f)
        {
            if (f.IsInitOnly || f.IsLiteral || (f.Attributes & FieldAttributes.NotSerialized) != 0 || !SerializableType(f.FieldType, 0)) return false;
            return f.DeclaringType.Assembly == Stubs || f.IsPublic || f.IsDefined(typeof(SerializeField), true);
        }

        static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

        static bool SerializableType(Type t, int depth)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (typeof(Delegate).IsAssignableFrom(t)) return false;
            if (t.IsArray) return depth == 0 && t.GetArrayRank() == 1 && SerializableType(t.GetElementType(), 1);
            if (IsList(t)) return depth == 0 && SerializableType(t.GetGenericArguments()[0], 1);
            // Every struct counts as serializable here, while Unity serializes only built-in
            // structs and those marked [Serializable], so a struct field without the attribute is
            // copied here but reset to default by Unity.
            if (t.IsValueType || typeof(UnityEvent).IsAssignableFrom(t)) return true;
            return t.IsClass && !t.IsAbstract && (t.Attributes & TypeAttributes.Serializable) != 0
                && t.Assembly != typeof(object).Assembly && !(t.Namespace ?? "").StartsWith("System");
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth)
        {
            for (var t = from.GetType(); t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(Declared))
                    if (Serialized(f)) f.SetValue(to, Copy(f.GetValue(from), map, depth));
        }

        static object Copy(object v, Dictionary<Object, Object> map, int depth)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case string _: return v;
                case UnityEvent e: return e.CloneFor(map);
                case Array a:
                    var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) na.SetValue(Copy(a.GetValue(i), map, depth + 1), i);
                    return na;
                case IList l when IsList(v.GetType()):
                    var nl = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var x in l) nl.Add(Copy(x, map, depth + 1));
                    return nl;
            }
            var t = v.GetType();
            if (t.IsValueType || depth > 7) return t.IsValueType ? v : null;
            var n = New(t);
            CopyFields(v, n, map, depth + 1);
            return n;
        }

        static object New(Type t) => t.GetConstructor(Declared & ~BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) != null
            ? Activator.CreateInstance(t, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);

        // As when Unity loads a script: serialized strings, arrays, lists and [Serializable] classes are never null.
        internal static void FillDefaults(object o, int depth)
        {
            for (var t = o.GetType(); t != null && t != typeof(object) && t.Assembly != Stubs; t = t.BaseType)
                foreach (var f in t.GetFields(Declared))
                {
                    if (!Serialized(f) || f.GetValue(o) != null || typeof(Object).IsAssignableFrom(f.FieldType)) continue;
                    var ft = f.FieldType;
                    object v = ft == typeof(string) ? "" : ft.IsArray ? Array.CreateInstance(ft.GetElementType(), 0)
                        : ft.IsValueType || depth > 7 ? null : New(ft);
                    if (v != null && !(v is string) && !ft.IsArray && !IsList(ft) && !(v is UnityEvent)) FillDefaults(v, depth + 1);
                    if (v != null) f.SetValue(o, v);
                }
        }
    }
}
