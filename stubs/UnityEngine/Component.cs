// Stand-in of the engine: Component, Behaviour and MonoBehaviour (coroutines and Invoke run on EngineLoop).
using System;
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject ownGameObject;

        public GameObject gameObject => ownGameObject;
        public Transform transform => ownGameObject?.transform;

        public override string name
        {
            get { return ownGameObject != null ? ownGameObject.name : base.name; }
            set { if (ownGameObject != null) ownGameObject.name = value; else base.name = value; }
        }

        public string tag
        {
            get { return ownGameObject.tag; }
            set { ownGameObject.tag = value; }
        }

        /// <summary>
        /// Plain string comparison here, so an undefined tag just gives false; Unity logs an error
        /// for a tag that is not defined.
        /// </summary>
        public bool CompareTag(string t) => ownGameObject.tag == t;

        public T GetComponent<T>() => ownGameObject.GetComponent<T>();
        public Component GetComponent(Type type) => ownGameObject.GetComponent(type);
        public Component GetComponent(string type) => ownGameObject.GetComponent(type);
        public T[] GetComponents<T>() => ownGameObject.GetComponents<T>();
        public T GetComponentInChildren<T>() => ownGameObject.GetComponentInChildren<T>();
        public T GetComponentInChildren<T>(bool includeInactive) => ownGameObject.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>() => ownGameObject.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => ownGameObject.GetComponentsInChildren<T>(includeInactive);
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) => ownGameObject.GetComponentsInChildren(type, includeInactive);
        public T GetComponentInParent<T>() => ownGameObject.GetComponentInParent<T>();

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
            => ownGameObject.SendMessage(methodName, value, options);

        public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
            => ownGameObject.BroadcastMessage(methodName, value, options);
    }

    public class Behaviour : Component
    {
        private bool enabledState = true;
        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool enabledCalled;
        [NonSerialized] internal bool started;

        public bool enabled
        {
            get { return enabledState; }
            set
            {
                if (enabledState == value) return;
                enabledState = value;
                if (ownGameObject != null) EngineLoop.Refresh(ownGameObject);
            }
        }

        public bool isActiveAndEnabled => enabledCalled;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine) => EngineLoop.StartCoroutine(this, routine, null);

        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);

        public Coroutine StartCoroutine(string methodName, object value)
        {
            var routine = EngineLoop.InvokeMethod(this, methodName, value) as IEnumerator;
            if (routine == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return EngineLoop.StartCoroutine(this, routine, methodName);
        }

        public void StopCoroutine(string methodName) => EngineLoop.StopCoroutines(this, c => c.methodName == methodName);
        public void StopCoroutine(IEnumerator routine) => EngineLoop.StopCoroutines(this, c => c.root == routine);
        public void StopCoroutine(Coroutine routine) => EngineLoop.StopCoroutines(this, c => c == routine);
        public void StopAllCoroutines() => EngineLoop.StopCoroutines(this, c => true);

        public void Invoke(string methodName, float time) => EngineLoop.AddInvoke(this, methodName, time, -1f);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => EngineLoop.AddInvoke(this, methodName, time, repeatRate);
        public void CancelInvoke() => EngineLoop.CancelInvoke(this, null);
        public void CancelInvoke(string methodName) => EngineLoop.CancelInvoke(this, methodName);
        public bool IsInvoking(string methodName) => EngineLoop.IsInvoking(this, methodName);
        public bool IsInvoking() => EngineLoop.IsInvoking(this, null);
    }
}
