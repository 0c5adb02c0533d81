// Stand-in of the engine: GameObject with its components, active state, tag and layer, and the Find calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfState = true;
        internal bool keptOnLoad;
        internal bool asset;
        private readonly Transform ownTransform;

        /// <summary>
        /// Any string can be stored as the tag here, unlike Unity, whose tag setter rejects a tag
        /// not defined in the Tag Manager.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, typeof(Transform), true) { }

        public GameObject(string name, params Type[] components)
            : this(name, Array.Find(components, typeof(Transform).IsAssignableFrom) ?? typeof(Transform), true)
        {
            foreach (Type t in components)
                if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }

        internal GameObject(string name, Type transformType, bool register)
        {
            this.name = name;
            ownTransform = (Transform)Activator.CreateInstance(transformType, true);
            Attach(ownTransform);
            if (register) EngineLoop.Register(this);
        }

        public Transform transform => ownTransform;
        public GameObject gameObject => this;
        public bool activeSelf => activeSelfState;
        public bool activeInHierarchy => activeSelfState && (ownTransform.parent == null || ownTransform.parent.gameObject.activeInHierarchy);
        public bool isAsset => transform.root.gameObject.asset;

        internal void Attach(Component c)
        {
            c.ownGameObject = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type)) return ownTransform;
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            EngineLoop.Refresh(this);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed);
        public T[] GetComponents<T>() => components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray();

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var found = new List<T>();
            Collect(this, includeInactive, found);
            return found.ToArray();
        }

        private static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            found.AddRange(go.GetComponents<T>());
            foreach (Transform child in go.transform.Children())
                Collect(child.gameObject, includeInactive, found);
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
            => GetComponentsInChildren<Component>(includeInactive).Where(type.IsInstanceOfType).ToArray();

        /// <summary>
        /// Inactive objects are searched here as well, unlike Unity, whose GetComponentInParent
        /// skips inactive GameObjects unless includeInactive is set.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        public void SetActive(bool value)
        {
            if (activeSelfState == value) return;
            activeSelfState = value;
            EngineLoop.Refresh(this);
        }

        public bool CompareTag(string t) => tag == t;

        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
                if (c is Behaviour b && !c.destroyed && EngineLoop.Call(b, methodName, value)) received = true;
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            // The options argument is ignored and every call passes DontRequireReceiver, so no
            // error is logged when nothing receives the message, unlike Unity, which logs one
            // under RequireReceiver.
            SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
            foreach (Transform child in transform.Children())
                child.gameObject.BroadcastMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
        }

        // ---- Find ----

        internal static IEnumerable<GameObject> SceneObjects() => EngineLoop.AllObjects().Where(g => !g.destroyed && !g.isAsset);

        public static GameObject Find(string name)
        {
            if (!name.Contains('/'))
                return SceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
            string[] parts = name.TrimStart('/').Split('/');
            foreach (GameObject g in SceneObjects().Where(g => g.name == parts[0] && g.activeInHierarchy && (!name.StartsWith("/") || g.transform.parent == null)))
            {
                Transform t = parts.Length == 1 ? g.transform : g.transform.Find(string.Join("/", parts.Skip(1)));
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }

        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        /// <summary>
        /// A tag that is not defined gives null or an empty array in this stub, unlike Unity, which
        /// throws a UnityException.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => SceneObjects().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        public static GameObject[] FindGameObjectsWithTag(string tag) => SceneObjects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
    }
}
