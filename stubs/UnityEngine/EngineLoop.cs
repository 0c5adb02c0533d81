// Stand-in of the engine: the player loop. It keeps every object, calls the components' messages in the engine's
// order (Awake/OnEnable, Start, FixedUpdate, Update, coroutines and Invoke, LateUpdate, OnGUI, end of frame),
// destroys what was destroyed and loads scenes at the end of the frame. The start program (and the tests) drive it:
// RegisterScene, LoadSceneNow, Frame, RunSeconds, Reset are its control API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        /// <summary>
        /// Every frame here lasts exactly 1/60 second, while Unity measures each frame's real
        /// duration.
        /// </summary>
        public const float FrameTime = 1f / 60f;

        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        private static readonly List<(Object obj, float time)> destroyQueue = new List<(Object, float)>();
        private static readonly List<GameObject> pendingRefresh = new List<GameObject>();
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static readonly List<string> sceneOrder = new List<string>();
        private static readonly List<AsyncOperation> loading = new List<AsyncOperation>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static string pendingScene;
        private static int suspendDepth;
        private static float fixedAccumulator;

        /// <summary>Name of the scene that is loaded now.</summary>
        public static string ActiveScene { get; private set; } = "";

        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>The exceptions that scripts threw (the engine logs them and goes on).</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();

        /// <summary>Runs at the end of every frame (the start program clears its one-frame inputs here).</summary>
        public static event Action FrameEnded;

        private sealed class InvokeEntry
        {
            public MonoBehaviour owner;
            public string method;
            public float time;
            public float repeat;
        }

        // ---- scenes ----

        public static void RegisterScene(string name, Action build)
        {
            if (!scenes.ContainsKey(name)) sceneOrder.Add(name);
            scenes[name] = build;
        }

        internal static int SceneIndex(string name) => sceneOrder.IndexOf(name);
        internal static string SceneName(int index) => index >= 0 && index < sceneOrder.Count ? sceneOrder[index] : "#" + index;

        internal static void RequestLoad(string name, AsyncOperation op)
        {
            if (!scenes.ContainsKey(name))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            if (op == null) pendingScene = name;
            else loading.Add(op);
        }

        /// <summary>Unloads the current scene (all but DontDestroyOnLoad objects) and builds the named one.</summary>
        public static void LoadSceneNow(string name)
        {
            foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.keptOnLoad && !g.asset && !g.destroyed).ToList())
                DestroyNow(g);
            ActiveScene = name;
            Time.timeSinceLevelLoad = 0f;
            using (SuspendAwake()) scenes[name]();
        }

        /// <summary>Builds a prefab: an object kept out of the scene (never found, updated or unloaded) for Instantiate.</summary>
        public static GameObject CreatePrefab(string name)
        {
            var go = new GameObject(name) { asset = true };
            return go;
        }

        // ---- objects ----

        internal static void Register(GameObject go) => objects.Add(go);
        internal static IEnumerable<GameObject> AllObjects() => objects.ToArray();

        internal static IDisposable SuspendAwake()
        {
            suspendDepth++;
            return new Resume();
        }

        private sealed class Resume : IDisposable
        {
            private bool disposed;

            public void Dispose()
            {
                if (disposed) return;
                disposed = true;
                if (--suspendDepth > 0) return;
                while (pendingRefresh.Count > 0)
                {
                    GameObject[] batch = pendingRefresh.ToArray();
                    pendingRefresh.Clear();
                    foreach (GameObject g in batch) Reconcile(g);
                }
            }
        }

        /// <summary>Brings the components of an object and its children in line with their active/enabled state.</summary>
        internal static void Refresh(GameObject go)
        {
            if (suspendDepth > 0)
            {
                if (!pendingRefresh.Contains(go)) pendingRefresh.Add(go);
                return;
            }
            Reconcile(go);
        }

        private static void Reconcile(GameObject go)
        {
            if (go.destroyed) return;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is Behaviour b) || b.destroyed) continue;
                bool active = go.activeInHierarchy && !go.isAsset && !go.destroyed;
                if (active && !b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake", null);
                    active = go.activeInHierarchy && !go.destroyed;
                }
                bool want = active && b.enabled && !b.destroyed;
                if (want && !b.enabledCalled)
                {
                    b.enabledCalled = true;
                    Call(b, "OnEnable", null);
                }
                else if (!want && b.enabledCalled)
                {
                    b.enabledCalled = false;
                    Call(b, "OnDisable", null);
                }
                if (!active && b is MonoBehaviour mb) StopCoroutines(mb, co => true);
            }
            foreach (Transform child in go.transform.Children()) Reconcile(child.gameObject);
        }

        internal static void QueueDestroy(Object obj, float delay) => destroyQueue.Add((obj, Time.time + delay));

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                var all = go.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject).ToList();
                foreach (GameObject g in all)
                    foreach (Behaviour b in g.components.OfType<Behaviour>().Where(b => b.enabledCalled))
                    {
                        b.enabledCalled = false;
                        Call(b, "OnDisable", null);
                    }
                foreach (GameObject g in all)
                    foreach (Behaviour b in g.components.OfType<Behaviour>().Where(b => b.awoken))
                        Call(b, "OnDestroy", null);
                go.transform.SetParentRaw(null);
                foreach (GameObject g in all)
                {
                    foreach (Component c in g.components) Forget(c);
                    g.destroyed = true;
                    objects.Remove(g);
                    pendingRefresh.Remove(g);
                }
            }
            else if (obj is Component c)
            {
                // Destroying a Transform silently does nothing here, unlike Unity, which logs an
                // error saying the GameObject should be destroyed instead.
                if (c is Transform) return;
                if (c is Behaviour b)
                {
                    if (b.enabledCalled) { b.enabledCalled = false; Call(b, "OnDisable", null); }
                    if (b.awoken) Call(b, "OnDestroy", null);
                }
                c.gameObject?.components.Remove(c);
                Forget(c);
            }
            else obj.destroyed = true;
        }

        private static void Forget(Component c)
        {
            c.destroyed = true;
            if (c is MonoBehaviour mb)
            {
                StopCoroutines(mb, co => true);
                invokes.RemoveAll(i => i.owner == (object)mb);
            }
        }

        // ---- messages ----

        private static MethodInfo FindMethod(Type type, string name)
        {
            lock (methods)
            {
                if (methods.TryGetValue((type, name), out var m)) return m;
                for (Type t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(x => x.Name == name && x.GetParameters().Length <= 1 && !x.IsGenericMethodDefinition)
                        .OrderBy(x => x.GetParameters().Length).FirstOrDefault();
                return methods[(type, name)] = m;
            }
        }

        /// <summary>Calls a message on a component if it has it; a returned IEnumerator runs as a coroutine.</summary>
        internal static bool Call(Behaviour b, string name, object arg)
        {
            MethodInfo m = FindMethod(b.GetType(), name);
            if (m == null) return false;
            object result = Run(b, m, arg);
            if (result is IEnumerator routine && b is MonoBehaviour mb) StartCoroutine(mb, routine, null);
            return true;
        }

        internal static object InvokeMethod(MonoBehaviour b, string name, object arg)
        {
            MethodInfo m = FindMethod(b.GetType(), name);
            if (m == null)
            {
                Debug.LogError("Trying to Invoke method: " + b.GetType().Name + "." + name + " couldn't be called.");
                return null;
            }
            return Run(b, m, arg);
        }

        private static object Run(object target, MethodInfo m, object arg)
        {
            ParameterInfo[] ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException ?? e);
                return null;
            }
        }

        private static void Report(Exception e)
        {
            Exceptions.Add(e);
            string where = e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
            Debug.LogError(e.GetType().Name + ": " + e.Message + (where != null ? " " + where : ""));
        }

        // ---- coroutines and Invoke ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, methodName = methodName, root = routine };
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in coroutines.Where(c => c.owner == (object)owner && which(c)).ToList())
            {
                c.done = true;
                coroutines.Remove(c);
            }
        }

        private static void Step(Coroutine c)
        {
            while (!c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Report(e);
                    moved = false;
                    c.stack.Clear();
                }
                if (c.done) return;
                if (!moved)
                {
                    if (c.stack.Count > 0) c.stack.Pop();
                    if (c.stack.Count == 0)
                    {
                        c.done = true;
                        coroutines.Remove(c);
                        return;
                    }
                    continue;
                }
                object current = top.Current;
                c.waitingOn = current;
                c.resumeFrame = Time.frameCount + 1;
                switch (current)
                {
                    case WaitForSeconds w:
                        c.resumeTime = Time.time + w.seconds;
                        return;
                    case IEnumerator nested:
                        c.stack.Push(nested);
                        continue;
                    default:
                        return;
                }
            }
        }

        private static bool Ready(Coroutine c, string phase)
        {
            switch (c.waitingOn)
            {
                case WaitForEndOfFrame _: return phase == "end";
                case WaitForFixedUpdate _: return phase == "fixed";
                case WaitForSeconds _: return phase == "update" && Time.time >= c.resumeTime && Time.frameCount >= c.resumeFrame;
                case AsyncOperation op: return phase == "update" && op.isDone;
                case Coroutine other: return phase == "update" && other.done;
                default: return phase == "update" && Time.frameCount >= c.resumeFrame;
            }
        }

        private static void ResumeCoroutines(string phase)
        {
            foreach (Coroutine c in coroutines.ToList())
                if (!c.done && Ready(c, phase)) Step(c);
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
            => invokes.Add(new InvokeEntry { owner = owner, method = method, time = Time.time + time, repeat = repeat });

        internal static void CancelInvoke(MonoBehaviour owner, string method)
            => invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));

        internal static bool IsInvoking(MonoBehaviour owner, string method)
            => invokes.Any(i => i.owner == (object)owner && (method == null || i.method == method));

        private static void RunInvokes()
        {
            foreach (InvokeEntry i in invokes.Where(i => i.time <= Time.time).OrderBy(i => i.time).ToList())
            {
                if (!invokes.Contains(i)) continue;
                if (i.repeat > 0f) i.time += i.repeat;
                else invokes.Remove(i);
                if (!i.owner.destroyed) InvokeMethod(i.owner, i.method, null);
            }
        }

        // ---- the frame ----

        private static IEnumerable<Behaviour> Running()
        {
            foreach (GameObject g in objects.ToArray())
                foreach (Component c in g.components.ToArray())
                    if (c is Behaviour b && b.enabledCalled && !b.destroyed) yield return b;
        }

        private static void CallAll(string message, bool startedOnly)
        {
            foreach (Behaviour b in Running())
                if ((!startedOnly || b.started) && b.enabledCalled && !b.destroyed) Call(b, message, null);
        }

        private static void RunStarts()
        {
            foreach (Behaviour b in Running())
                if (!b.started && b.enabledCalled && !b.destroyed)
                {
                    b.started = true;
                    Call(b, "Start", null);
                }
        }

        /// <summary>Runs one frame of FrameTime seconds.</summary>
        public static void Frame()
        {
            Time.frameCount++;
            Time.unscaledDeltaTime = FrameTime;
            Time.unscaledTime += FrameTime;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;

            RunStarts();
            fixedAccumulator += Time.deltaTime;
            float frameDelta = Time.deltaTime;
            // This stub sets no limit on how many fixed steps one frame may catch up, unlike
            // Unity, which caps the time caught up at Time.maximumDeltaTime.
            while (fixedAccumulator >= Time.fixedDeltaTime)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                CallAll("FixedUpdate", true);
                Physics.Step(Time.fixedDeltaTime);
                ResumeCoroutines("fixed");
            }
            Time.deltaTime = frameDelta;
            CallAll("Update", true);
            ResumeCoroutines("update");
            RunInvokes();
            CallAll("LateUpdate", true);
            // OnGUI is called once per frame here, unlike Unity, which calls it once for each GUI
            // event, so usually several times per frame.
            CallAll("OnGUI", true);
            ResumeCoroutines("end");

            foreach (var d in destroyQueue.Where(d => d.time <= Time.time).ToList())
            {
                destroyQueue.Remove(d);
                DestroyNow(d.obj);
            }
            AdvanceLoading();
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                LoadSceneNow(name);
            }
            PlayerPrefs.Flush();
            Input.EndFrame();
            FrameEnded?.Invoke();
        }

        private static void AdvanceLoading()
        {
            foreach (AsyncOperation op in loading.ToList())
            {
                // Progress rises by a fixed 0.3 per frame (0.3, then 0.6, then 0.9), so a load can
                // finish at the earliest on its third frame, unlike Unity, where progress follows
                // the real loading work.
                op.progress = Math.Min(0.9f, op.progress + 0.3f);
                if (op.progress >= 0.9f && op.allowSceneActivation)
                {
                    loading.Remove(op);
                    LoadSceneNow(op.sceneName);
                    op.progress = 1f;
                    op.isDone = true;
                }
            }
        }

        /// <summary>Runs frames for the given seconds of unscaled time.</summary>
        public static void RunSeconds(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int i = 0; i < frames && !QuitRequested; i++) Frame();
        }

        /// <summary>Destroys every object and clears the loop and time (between tests). Registered scenes stay.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects.Where(g => g.transform.parent == null).ToList()) DestroyNow(g);
            objects.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroyQueue.Clear();
            pendingRefresh.Clear();
            loading.Clear();
            pendingScene = null;
            suspendDepth = 0;
            fixedAccumulator = 0f;
            ActiveScene = "";
            QuitRequested = false;
            Exceptions.Clear();
            Time.Reset();
        }
    }
}
