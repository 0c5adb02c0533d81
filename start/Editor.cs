// What the engine's editor does for a scene: objects with components, and every empty serialized field filled the way
// a designer would have filled it, with placeholders for art (blank sprites, textures, fonts, sounds) and for the
// child objects a script expects (panels, texts, buttons). The scene builders set what matters by hand first.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace GameStart
{
    public static class Editor
    {
        /// <summary>Length given to arrays that a builder did not size.</summary>
        public const int DefaultArrayLength = 17;

        private static readonly List<Component> placed = new List<Component>();
        private static readonly HashSet<(Component, string)> unset = new HashSet<(Component, string)>();

        /// <summary>Fields that the designer left empty on purpose (the script looks them up itself).</summary>
        public static void Unset(Component c, params string[] fields)
        {
            foreach (string f in fields) unset.Add((c, f));
        }

        /// <summary>Creates a scene object with components (a UI object when any of them is a UI type).</summary>
        public static GameObject Obj(string name, Transform parent, params Type[] components)
        {
            bool ui = components.Any(IsUi);
            var go = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
            if (parent != null) go.transform.SetParent(parent, false);
            foreach (Type t in components) placed.Add(go.AddComponent(t));
            return go;
        }

        public static T Add<T>(string name, Transform parent = null) where T : Component => Obj(name, parent, typeof(T)).GetComponent<T>();

        public static T Add<T>(GameObject go) where T : Component
        {
            var c = go.AddComponent<T>();
            placed.Add(c);
            return c;
        }

        private static bool IsUi(Type t) => t.Namespace == "UnityEngine.UI" || t.Name == "CanvasGroup";

        /// <summary>Fills the empty fields of every component placed since the last call, then forgets them.</summary>
        /// <param name="sizes">Array lengths by "Type.field" (or by field name for every type).</param>
        public static void WireAll(Dictionary<string, int> sizes = null)
        {
            while (placed.Count > 0)
            {
                Component[] batch = placed.ToArray();
                placed.Clear();
                foreach (Component c in batch) Wire(c, sizes);
            }
            unset.Clear();
        }

        // Everything but the engine's and the framework's own types is what a designer fills in.
        private static bool IsGameType(Type t) => t != typeof(object) && t.Namespace?.StartsWith("UnityEngine") != true && t.Namespace?.StartsWith("System") != true;

        public static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != null && IsGameType(t); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsNotSerialized || f.IsLiteral) continue;
                    var attrs = f.GetCustomAttributes().Select(a => a.GetType().Name).ToList();
                    if (attrs.Contains("HideInInspector") || attrs.Contains("CompilerGeneratedAttribute")) continue;
                    if (f.IsPublic || attrs.Contains("SerializeField")) yield return f;
                }
        }

        private static void Wire(Component c, Dictionary<string, int> sizes)
        {
            if (c == null) return;
            WireObject(c, c.GetType(), c.transform, sizes, "", c.GetType().Name + ".", c);
        }

        private static void WireObject(object target, Type type, Transform owner, Dictionary<string, int> sizes, string prefix, string typePrefix, Component component)
        {
            if (prefix.Count(ch => ch == '.') > 6) return;
            foreach (FieldInfo f in Fields(type))
            {
                if (unset.Contains((component, prefix + f.Name))) continue;
                object value = f.GetValue(target);
                string name = prefix + f.Name;
                Type ft = f.FieldType;
                if (ft.IsArray)
                {
                    var array = value as Array;
                    Type et = ft.GetElementType();
                    if (array == null || array.Length == 0)
                    {
                        int n = sizes != null && (sizes.TryGetValue(typePrefix + name, out int s) || sizes.TryGetValue(name, out s)) ? s : DefaultArrayLength;
                        array = Array.CreateInstance(et, n);
                        // A designer's list of names or numbers: the names say which entry they are.
                        if (et == typeof(string))
                            for (int i = 0; i < n; i++) array.SetValue(name + i, i);
                        f.SetValue(target, array);
                    }
                    if (!Fillable(et)) continue;
                    for (int i = 0; i < array.Length; i++)
                    {
                        object item = array.GetValue(i);
                        array.SetValue(Fill(item, et, owner, name + i, sizes), i);
                    }
                    f.SetValue(target, array);
                }
                else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
                {
                    if (value == null) f.SetValue(target, Activator.CreateInstance(ft));
                }
                else if (ft == typeof(string))
                {
                    // The engine reads an unset serialized string back as empty, not null.
                    if (value == null) f.SetValue(target, "");
                }
                else if (Fillable(ft))
                {
                    f.SetValue(target, Fill(value, ft, owner, name, sizes));
                }
            }
        }

        private static bool Fillable(Type t)
            => typeof(UnityEngine.Object).IsAssignableFrom(t) || (IsSerializableData(t) && IsGameType(t));

        private static bool IsSerializableData(Type t)
            => !t.IsPrimitive && !t.IsEnum && t != typeof(string) && (t.IsValueType || t.IsSerializable) && !typeof(Delegate).IsAssignableFrom(t);

        private static object Fill(object value, Type type, Transform owner, string name, Dictionary<string, int> sizes)
        {
            if (typeof(UnityEngine.Object).IsAssignableFrom(type))
                return value is UnityEngine.Object o && o != null ? o : Placeholder(type, owner, name);
            if (value == null)
            {
                try { value = Activator.CreateInstance(type, true); } catch (MissingMethodException) { return null; }
            }
            WireObject(value, type, owner, sizes, name + ".", "", null);
            return value;
        }

        private static UnityEngine.Object Placeholder(Type type, Transform owner, string name)
        {
            if (type == typeof(GameObject))
            {
                GameObject go = Obj(name, owner);
                if (LooksLikePanel(name)) go.SetActive(false);
                return go;
            }
            if (typeof(Component).IsAssignableFrom(type))
            {
                if (IsGameType(type))
                {
                    var found = UnityEngine.Object.FindObjectsOfType(type).FirstOrDefault();
                    return found ?? (type.IsAbstract ? null : Obj(name, owner, type).GetComponent(type));
                }
                if (type == typeof(Transform)) return Obj(name, owner).transform;
                if (type == typeof(RectTransform)) return Obj(name, owner, typeof(UnityEngine.UI.Image)).transform;
                if (type.IsAbstract) return null;
                return Obj(name, owner, type).GetComponent(type);
            }
            if (type.IsAbstract) return null;
            var asset = (UnityEngine.Object)(type == typeof(Texture2D) ? new Texture2D(4, 4) : Activator.CreateInstance(type, true));
            asset.name = name;
            return asset;
        }

        private static bool LooksLikePanel(string name)
        {
            string n = name.ToLowerInvariant();
            return n.Contains("panel") || n.Contains("popup") || n.Contains("massage") || n.Contains("message");
        }
    }
}
