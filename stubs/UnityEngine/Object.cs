// Stand-in of the engine: the base of every engine object, with the engine's "== null after Destroy",
// Instantiate (clones a hierarchy and points references inside it at the clones), Destroy and the Find calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private static int nextId = 1;
        private readonly int instanceId = nextId++;
        private string objectName = "";
        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public int GetInstanceID() => instanceId;

        public override string ToString() => name + " (" + GetType().FullName + ")";
        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
        public override int GetHashCode() => instanceId;

        private static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);

        // ---- Destroy ----

        public static void Destroy(Object obj) => Destroy(obj, 0f);

        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            EngineLoop.QueueDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (IsNull(obj)) return;
            EngineLoop.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // The flag goes on the root of the object's hierarchy, so calling this on a child
            // keeps its whole tree, whereas the engine takes only root objects for this call.
            if (go != null) go.transform.root.gameObject.keptOnLoad = true;
        }

        // ---- Find ----

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

        public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();

        public static Object[] FindObjectsOfType(Type type)
        {
            if (typeof(GameObject).IsAssignableFrom(type))
                return GameObject.SceneObjects().Where(g => g.activeInHierarchy).ToArray();
            return GameObject.SceneObjects().Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components).Where(type.IsInstanceOfType).Cast<Object>().ToArray();
        }

        // ---- Instantiate ----

        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, false, null);

        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Clone(original, parent, false, null);

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
            => (T)Clone(original, parent, worldPositionStays, null);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => (T)Clone(original, null, true, (position, rotation));

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
            => (T)Clone(original, parent, true, (position, rotation));

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
            => Clone(original, null, true, (position, rotation));

        public static Object Instantiate(Object original) => Clone(original, null, false, null);

        private static Object Clone(Object original, Transform parent, bool worldPositionStays, (Vector3, Quaternion)? placed)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject sourceGo = original as GameObject ?? (original as Component)?.gameObject;
            if (sourceGo == null)
            {
                // An object outside any hierarchy is copied field by field, so any lists, arrays
                // or objects it refers to are shared with the original, where the engine's
                // Instantiate copies the serialized data into new ones. The copy also keeps the
                // original's read-only instance id, and with it the same hash code, while the
                // engine gives each clone a new id.
                var copy = (Object)original.MemberwiseClone();
                copy.objectName = original.name + "(Clone)";
                return copy;
            }

            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject root;
            using (EngineLoop.SuspendAwake())
            {
                root = CloneHierarchy(sourceGo, map);
                root.name = sourceGo.name + "(Clone)";
                foreach (var pair in map.ToList())
                    if (pair.Key is Component from)
                        CopyFields(from, (Component)pair.Value, from.GetType(), map);

                Transform t = root.transform;
                if (parent != null) t.SetParent(parent, worldPositionStays && placed == null);
                if (placed != null)
                {
                    t.position = placed.Value.Item1;
                    t.rotation = placed.Value.Item2;
                }
                else if (parent == null)
                {
                    t.localPosition = sourceGo.transform.position;
                    t.localRotation = sourceGo.transform.rotation;
                }
                EngineLoop.Refresh(root);
            }
            return original is GameObject ? root : (Object)map[original];
        }

        private static GameObject CloneHierarchy(GameObject source, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name, source.transform.GetType(), false);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.activeSelfState = source.activeSelf;
            map[source] = copy;
            map[source.transform] = copy.transform;
            Transform ct = copy.transform, st = source.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                map[c] = cc;
                copy.Attach(cc);
            }
            for (int i = 0; i < st.childCount; i++)
            {
                GameObject child = CloneHierarchy(st.GetChild(i).gameObject, map);
                child.transform.SetParentRaw(ct);
            }
            EngineLoop.Register(copy);
            return copy;
        }

        private static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

        // The fields the engine would serialize: public or [SerializeField], not [NonSerialized]; the engine's own
        // types keep all their state. Component's own links (gameObject) are not copied.
        private static FieldInfo[] SerializedFields(Type type)
        {
            lock (fieldCache)
            {
                if (fieldCache.TryGetValue(type, out var cached)) return cached;
                var list = new List<FieldInfo>();
                for (Type t = type; t != null && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                {
                    bool engineType = t.Namespace != null && t.Namespace.StartsWith("UnityEngine") && t.Assembly == typeof(Object).Assembly;
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.IsInitOnly || f.IsNotSerialized) continue;
                        if (typeof(Delegate).IsAssignableFrom(f.FieldType) && !engineType) continue;
                        bool serialized = engineType || f.IsPublic || f.GetCustomAttributes().Any(a => a.GetType().Name == "SerializeField");
                        if (serialized) list.Add(f);
                    }
                }
                return fieldCache[type] = list.ToArray();
            }
        }

        private static void CopyFields(object from, object to, Type type, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in SerializedFields(type))
                f.SetValue(to, CloneValue(f.GetValue(from), map));
        }

        private static object CloneValue(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            if (value is Object o) return map.TryGetValue(o, out var mapped) ? mapped : o;
            Type type = value.GetType();
            if (type.IsPrimitive || type.IsEnum || value is string || value is Delegate) return value;
            // A value already copied in this Instantiate call is reused, so two fields that share
            // one list, array or serializable object still share one copy, whereas the engine's
            // serializer gives each such field its own copy.
            if (map.TryGetValue(value, out var done)) return done;
            if (value is Array array)
            {
                var copy = Array.CreateInstance(type.GetElementType(), array.Length);
                map[value] = copy;
                for (int i = 0; i < array.Length; i++) copy.SetValue(CloneValue(array.GetValue(i), map), i);
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(type);
                map[value] = copy;
                foreach (object item in (IList)value) copy.Add(CloneValue(item, map));
                return copy;
            }
            if (type.IsValueType)
            {
                if (type.Namespace == "UnityEngine") return value;
                object boxed = value;
                CopyFieldsInPlace(boxed, type, map);
                return boxed;
            }
            if (type.IsSerializable || type.GetCustomAttribute<SerializableAttribute>() != null)
            {
                object copy;
                try { copy = Activator.CreateInstance(type, true); } catch (MissingMethodException) { return value; }
                map[value] = copy;
                CopyFields(value, copy, type, map);
                return copy;
            }
            // A reference to a class without [Serializable] ends up shared with the original,
            // whereas the engine does not copy such a field and leaves the clone with its own
            // constructed value.
            return value;
        }

        private static void CopyFieldsInPlace(object boxed, Type type, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                f.SetValue(boxed, CloneValue(f.GetValue(boxed), map));
        }
    }
}
