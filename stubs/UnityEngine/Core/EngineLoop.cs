// Part of the stand-in for the Unity engine: the player loop that the start and the tests drive.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace UnityEngine
{
    // One Tick() is one frame: posted actions, Start, Update, Invoke, coroutines, LateUpdate,
    // end-of-frame coroutines, then the objects given to Destroy. Time advances by FrameTime.
    public static class EngineLoop
    {
        public static float FrameTime { get; set; } = 1f / 60f;
        public static bool QuitRequested { get; private set; }
        public static bool HasQuit { get; private set; }
        public static bool InFrame { get; private set; }
        public static bool LogToConsole { get; set; } = true;   // Debug.Log* also write to the console
        public static bool IsMainThread { get { return mainThread == null || Thread.CurrentThread == mainThread; } }
        public static event Action BeforeFrame, AfterFrame;

        static Thread mainThread;
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
        static readonly ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();

        class MainThreadContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) { EngineLoop.Post(() => d(state)); }
            /// <summary>
            /// Send runs the callback at once on whatever thread calls it. Unity's main-thread
            /// context runs a Send from another thread on the main thread and blocks the caller
            /// until it is done.
            /// </summary>
            public override void Send(SendOrPostCallback d, object state) { d(state); }
            public override SynchronizationContext CreateCopy() { return this; }
        }

        class InvokeEntry { public MonoBehaviour owner; public string method; public float next, repeat; }

        // ---- driving ----
        public static void Tick()
        {
            if (HasQuit) return;
            mainThread = Thread.CurrentThread;
            // like the engine, awaits on the main thread resume there, run with the posted actions
            if (SynchronizationContext.Current == null) SynchronizationContext.SetSynchronizationContext(new MainThreadContext());
            InFrame = true;
            try
            {
                // Game time moves by exactly FrameTime per tick, whatever real time has passed, so
                // it is simulated. In Unity, frame time follows the real time between frames.
                Time.Advance(FrameTime);
                BeforeFrame?.Invoke();
                RunPosted();
                foreach (MonoBehaviour mb in behaviours.ToArray())
                    if (!mb.started && mb.awoken && mb.isActiveAndEnabled) { mb.started = true; Messages.Send(mb, "Start"); }
                // No FixedUpdate or physics step runs in this loop. Unity calls FixedUpdate zero
                // or more times per frame before Update.
                foreach (MonoBehaviour mb in behaviours.ToArray())
                    if (mb.started && mb.isActiveAndEnabled) Messages.Send(mb, "Update");
                RunInvokes();
                ResumeCoroutines(false);
                foreach (MonoBehaviour mb in behaviours.ToArray())
                    if (mb.started && mb.isActiveAndEnabled) Messages.Send(mb, "LateUpdate");
                ResumeCoroutines(true);
                // Pending destroys are carried out after the end-of-frame coroutines here. Unity
                // carries out Destroy after the Update loop but before rendering, and rendering
                // comes before WaitForEndOfFrame resumes.
                RunDestroys();
                AfterFrame?.Invoke();
                Input.EndFrame();
            }
            finally { InFrame = false; }
            if (QuitRequested) DoQuit();
        }

        public static void RunFrames(int frames) { for (int i = 0; i < frames && !HasQuit; i++) Tick(); }

        // Ticks frames, sleeping one frame time of real time between them, until the condition holds.
        public static bool RunUntil(Func<bool> condition, float timeoutSeconds = 10f)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (HasQuit || watch.Elapsed.TotalSeconds > timeoutSeconds) return false;
                Tick();
                Thread.Sleep(Math.Max(1, (int)(FrameTime * 1000f)));
            }
            return true;
        }

        // Runs frames paced in real time until Application.Quit() or the given seconds (<= 0: no limit);
        // the frame time follows Application.targetFrameRate once the code sets it.
        public static void Run(float seconds)
        {
            var watch = Stopwatch.StartNew();
            double next = 0;
            while (!HasQuit && (seconds <= 0f || watch.Elapsed.TotalSeconds < seconds))
            {
                if (Application.targetFrameRate > 0) FrameTime = 1f / Application.targetFrameRate;
                Tick();
                next += FrameTime;
                int wait = (int)((next - watch.Elapsed.TotalSeconds) * 1000);
                if (wait > 0) Thread.Sleep(wait);
            }
        }

        // Runs an action on the main thread at the start of the next frame (callable from any thread).
        public static void Post(Action action) { posted.Enqueue(action); }

        static void RunPosted()
        {
            int n = posted.Count;
            while (n-- > 0 && posted.TryDequeue(out Action a))
            {
                try { a(); } catch (Exception e) { Debug.LogException(e); }
            }
        }

        static void Broadcast(string message, object arg)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.awoken && !mb.destroyed && mb.gameObject.activeInHierarchy)
                {
                    if (arg == null) Messages.Send(mb, message); else Messages.Send(mb, message, arg);
                }
        }

        // Application.Quit(): at the end of the current frame, or now between frames.
        internal static void Quit()
        {
            QuitRequested = true;
            if (!InFrame) DoQuit();
        }
        static void DoQuit()
        {
            if (HasQuit) return;
            Broadcast("OnApplicationQuit", null);
            HasQuit = true;
            foreach (GameObject go in new List<GameObject>(GameObject.SceneObjects()))
                if (go.transform.parent == null)
                {
                    if (go.dontDestroy) quitTaken.Add(go);
                    DestroyGameObject(go);
                }
        }
        static readonly List<GameObject> quitTaken = new List<GameObject>();

        // Forgets every object, coroutine and invoke, the loaded assets and PlayerPrefs cache, and resets
        // time, input, platform, reachability, scene name and quit (for tests); what DontDestroyOnLoad
        // kept lives on, even through a quit.
        public static void Reset()
        {
            // objects given to DontDestroyOnLoad live on, as across a scene load: static singletons keep them
            foreach (GameObject go in GameObject.all.ToArray())
            {
                if (go.transform.root.gameObject.dontDestroy) continue;
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            GameObject.all.RemoveAll(go => go.destroyed);
            behaviours.RemoveAll(mb => mb.destroyed); coroutines.Clear(); invokes.Clear(); destroys.Clear();
            // a quit took them down too, but the statics that keep them outlive it here: they come back
            foreach (GameObject go in quitTaken) Revive(go);
            while (posted.TryDequeue(out _)) { }
            Resources.ClearCache();
            Time.ResetTime();
            Input.ResetInput();
            PlayerPrefs.Forget();
            Application.ResetSettings();
            SceneManagement.Scene.names[0] = "Launch";
            FrameTime = 1f / 60f;
            QuitRequested = HasQuit = false;
            mainThread = null;
            foreach (GameObject go in quitTaken) ActivateTree(go);
            quitTaken.Clear();
        }
        static void Revive(GameObject go)
        {
            go.destroyed = false;
            GameObject.all.Add(go);
            foreach (Component c in go.components)
            {
                c.destroyed = false;
                if (c is MonoBehaviour mb) behaviours.Add(mb);
            }
            foreach (Transform child in go.transform.children) Revive(child.gameObject);
        }

        // ---- life cycle ----
        internal static void ComponentAdded(Component c)
        {
            if (!(c is MonoBehaviour mb) || c.gameObject.IsAsset) return;
            behaviours.Add(mb);
            if (loading == 0) Activate(mb);
        }
        internal static int loading;

        internal static void Activate(MonoBehaviour mb)
        {
            if (mb.destroyed || !mb.gameObject.activeInHierarchy) return;
            if (!mb.awoken) { mb.awoken = true; Messages.Send(mb, "Awake"); }
            if (mb.enabled && !mb.enableSent && !mb.destroyed && mb.gameObject.activeInHierarchy) { mb.enableSent = true; Messages.Send(mb, "OnEnable"); }
        }
        static void Deactivate(MonoBehaviour mb)
        {
            if (!mb.enableSent) return;
            mb.enableSent = false;
            Messages.Send(mb, "OnDisable");
        }

        internal static void ActivateTree(GameObject root)
        {
            if (loading > 0) return;
            foreach (MonoBehaviour mb in root.GetComponentsInChildren<MonoBehaviour>(true)) Activate(mb);
        }

        internal static void HierarchyActiveChanged(GameObject go, bool active)
        {
            if (loading > 0) return;
            MonoBehaviour[] all = go.GetComponentsInChildren<MonoBehaviour>(true);
            foreach (MonoBehaviour mb in all)
            {
                if (active) Activate(mb);
                else if (!mb.gameObject.activeInHierarchy) { Deactivate(mb); StopCoroutines(mb, c => true); }
            }
        }

        internal static void EnabledChanged(Behaviour b, bool enabled)
        {
            if (!(b is MonoBehaviour mb) || loading > 0) return;
            if (enabled) Activate(mb); else Deactivate(mb);
        }

        // OnTransformParentChanged to the moved hierarchy, OnTransformChildrenChanged to both parents
        internal static void ParentChanged(Transform t, Transform oldParent)
        {
            if (loading > 0) return;
            foreach (MonoBehaviour mb in t.GetComponentsInChildren<MonoBehaviour>()) if (mb.awoken) Messages.Send(mb, "OnTransformParentChanged");
            foreach (Transform p in new[] { oldParent, t.parent })
                if (p != null && p.gameObject.activeInHierarchy)
                    foreach (MonoBehaviour mb in p.GetComponents<MonoBehaviour>()) if (mb.awoken) Messages.Send(mb, "OnTransformChildrenChanged");
        }

        // ---- destroy ----
        internal static void ScheduleDestroy(Object obj, float delay) { destroys.Add((obj, Time.time + delay)); }

        static void RunDestroys()
        {
            foreach (var d in destroys.ToArray())
            {
                if (d.at > Time.time) continue;
                destroys.Remove(d);
                if (d.obj) d.obj.DestroyNow();
            }
        }

        internal static void DestroyGameObject(GameObject go)
        {
            if (go.destroyed) return;
            MonoBehaviour[] scripts = go.GetComponentsInChildren<MonoBehaviour>(true);
            foreach (MonoBehaviour mb in scripts) Deactivate(mb);
            foreach (MonoBehaviour mb in scripts) if (mb.awoken && !mb.destroyed) Messages.Send(mb, "OnDestroy");
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            MarkDestroyed(go);
        }
        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            GameObject.all.Remove(go);
            foreach (Component c in go.components) Forget(c);
            foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
        }
        static void Forget(Component c)
        {
            c.destroyed = true;
            if (c is MonoBehaviour mb)
            {
                behaviours.Remove(mb);
                StopCoroutines(mb, x => true);
                invokes.RemoveAll(i => i.owner == mb);
            }
        }

        internal static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c is Transform) { Debug.LogError("Destroying the transform component is not allowed. Destroy the GameObject instead."); return; }
            if (c is MonoBehaviour mb)
            {
                Deactivate(mb);
                if (mb.awoken) Messages.Send(mb, "OnDestroy");
            }
            c.gameObject.components.Remove(c);
            Forget(c);
        }

        // ---- invoke ----
        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            if (Messages.Find(owner.GetType(), method, 0) == null) { Debug.LogError("Trying to Invoke method: " + owner.GetType().Name + "." + method + " couldn't be called."); return; }
            invokes.Add(new InvokeEntry { owner = owner, method = method, next = Time.time + Math.Max(0f, time), repeat = repeat });
        }
        internal static void CancelInvoke(MonoBehaviour owner, string method) { invokes.RemoveAll(i => i.owner == owner && (method == null || i.method == method)); }

        static void RunInvokes()
        {
            foreach (InvokeEntry i in invokes.ToArray())
            {
                while (invokes.Contains(i) && i.next <= Time.time && !i.owner.destroyed)
                {
                    if (i.repeat <= 0f) invokes.Remove(i); else i.next += i.repeat;
                    if (i.owner.gameObject.activeInHierarchy) Messages.Send(i.owner, i.method);
                }
            }
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            var c = new Coroutine { owner = owner, root = routine, methodName = methodName };
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (c.owner == owner && match(c)) { c.done = true; coroutines.Remove(c); }
        }

        static void Step(Coroutine c)
        {
            c.resumeFrame = Time.frameCount;
            while (!c.done)
            {
                if (c.stack.Count == 0) { c.done = true; coroutines.Remove(c); return; }
                IEnumerator top = c.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e, c.owner); c.done = true; coroutines.Remove(c); return; }
                if (!moved) { c.stack.Pop(); continue; }
                object current = top.Current;
                if (current is IEnumerator nested) { c.stack.Push(nested); continue; }
                if (current is Coroutine other && other.done) continue;
                if (current is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
                c.waitFor = current;
                return;
            }
        }

        static bool Ready(Coroutine c, bool endOfFrame)
        {
            object w = c.waitFor;
            if (w is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame || c.resumeFrame == Time.frameCount) return false;
            if (w is WaitForSeconds) return Time.time >= c.resumeAt;
            if (w is Coroutine other) return other.done;
            if (w is AsyncOperation op) return op.isDone;
            return true;
        }

        static void ResumeCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && !c.owner.destroyed && Ready(c, endOfFrame)) Step(c);
        }
    }
}
