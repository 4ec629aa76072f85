// Stand-in for the Unity player's frame loop. Step(deltaTime) runs one frame: Time advances,
// pending Start messages run, then FixedUpdate (once per fixedDeltaTime passed), Update, Invoke,
// the coroutines, LateUpdate, the coroutines waiting for the end of the frame, and the queued
// Destroy calls. The Player and the tests call it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<Invocation> s_Invokes = new List<Invocation>();
        static readonly List<(Object obj, float time)> s_Destroys = new List<(Object, float)>();
        static readonly Queue<Action> s_MainThread = new Queue<Action>();
        static float s_FixedTime;

        class Invocation
        {
            public MonoBehaviour Owner;
            public string Method;
            public float Time;
            public float Repeat;
        }

        /// <summary>Runs an action on the main thread at the start of the next frame.</summary>
        public static void Post(Action action) { lock (s_MainThread) s_MainThread.Enqueue(action); }

        internal static void Register(MonoBehaviour mb) { s_Behaviours.Add(mb); }
        internal static void Unregister(MonoBehaviour mb) { s_Behaviours.Remove(mb); }

        internal static void QueueDestroy(Object obj, float time) { s_Destroys.Add((obj, time)); }

        static bool Runs(MonoBehaviour mb)
        {
            return !mb.m_Destroyed && mb.m_Enabled && mb.m_GameObject != null && mb.m_GameObject.m_InScene && mb.m_GameObject.activeInHierarchy;
        }

        /// <summary>Runs one frame of deltaTime seconds.</summary>
        public static void Step(float deltaTime)
        {
            Time.Advance(deltaTime);
            while (true)
            {
                Action action;
                lock (s_MainThread) { if (s_MainThread.Count == 0) break; action = s_MainThread.Dequeue(); }
                action();
            }
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (mb.m_Started || !Runs(mb)) continue;
                mb.m_Started = true;
                mb.CallMessage("Start");
            }
            for (s_FixedTime += Time.deltaTime; s_FixedTime >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0f; s_FixedTime -= Time.fixedDeltaTime)
                Send("FixedUpdate");
            Send("Update");
            RunInvokes();
            ResumeCoroutines(false);
            Send("LateUpdate");
            ResumeCoroutines(true);
            RunDestroys();
            Input.EndFrame();
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                if (mb.m_Started && Runs(mb)) mb.CallMessage(message);
        }

        /// <summary>Sends OnApplicationQuit to every behaviour, as the player does when it ends.</summary>
        public static void Quit()
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                if (!mb.m_Destroyed) mb.CallMessage("OnApplicationQuit");
        }

        /// <summary>Destroys every object of the scene and forgets all pending work.</summary>
        public static void Reset()
        {
            // An OnDestroy may make new objects: destroy until the scene stays empty.
            for (int pass = 0; pass < 10 && GameObject.s_Roots.Count > 0; pass++)
                foreach (GameObject root in GameObject.s_Roots.ToArray()) root.DestroyNow();
            s_Behaviours.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_Destroys.Clear();
            lock (s_MainThread) s_MainThread.Clear();
        }

        static void RunDestroys()
        {
            foreach (var d in s_Destroys.ToArray())
            {
                if (d.time > Time.time) continue;
                s_Destroys.Remove(d);
                d.obj.DestroyNow();
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            s_Invokes.Add(new Invocation { Owner = owner, Method = method, Time = Time.time + time, Repeat = repeat });
        }

        internal static void CancelInvokes(MonoBehaviour owner, string method)
        {
            s_Invokes.RemoveAll(i => i.Owner == (object)owner && (method == null || i.Method == method));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return s_Invokes.Any(i => i.Owner == (object)owner && (method == null || i.Method == method));
        }

        static void RunInvokes()
        {
            foreach (Invocation inv in s_Invokes.ToArray())
            {
                if (inv.Time > Time.time || !s_Invokes.Contains(inv)) continue;
                if (inv.Repeat > 0f) inv.Time += inv.Repeat;
                else s_Invokes.Remove(inv);
                if (!inv.Owner.m_Destroyed && inv.Owner.m_GameObject.activeInHierarchy) inv.Owner.CallMessage(inv.Method);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            var c = new Coroutine(owner, routine, methodName);
            s_Coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
                if (c.Owner == (object)owner && (which == null || which(c))) { c.Done = true; s_Coroutines.Remove(c); }
        }

        static void ResumeCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (c.Done) { s_Coroutines.Remove(c); continue; }
                if ((c.Waiting is WaitForEndOfFrame) != endOfFrame) continue;
                if (!Ready(c)) continue;
                Advance(c);
            }
        }

        static bool Ready(Coroutine c)
        {
            if (!(c.Waiting is WaitForEndOfFrame) && c.YieldFrame >= Time.frameCount) return false;
            switch (c.Waiting)
            {
                case WaitForSeconds _: return Time.time >= c.WakeTime;
                case Coroutine inner: return inner.Done;
                case AsyncOperation op: return op.isDone;
                case IEnumerator e: return !e.MoveNext();
                // WaitForFixedUpdate also reaches this default. In this stub it resumes with the
                // yield-null coroutines after Update on a later frame; Unity resumes it right
                // after FixedUpdate.
                default: return true;
            }
        }

        // Runs the coroutine until its next yield.
        static void Advance(Coroutine c)
        {
            c.Waiting = null;
            while (!c.Done)
            {
                IEnumerator top = c.Stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e, c.Owner);
                    more = false;
                    c.Stack.Clear();
                }
                if (!more)
                {
                    if (c.Stack.Count > 0) c.Stack.Pop();
                    if (c.Stack.Count == 0) { c.Done = true; s_Coroutines.Remove(c); }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested && !(y is CustomYieldInstruction)) { c.Stack.Push(nested); continue; }
                c.Waiting = y;
                c.YieldFrame = Time.frameCount;
                if (y is WaitForSeconds w) c.WakeTime = Time.time + w.m_Seconds;
                return;
            }
        }
    }
}
