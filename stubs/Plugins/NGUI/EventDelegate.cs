// Stand-in for NGUI's EventDelegate: a callback kept in a widget's event list (UIButton.onClick,
// UIToggle.onChange, UITweener.onFinished...). It remembers the MonoBehaviour and method it calls,
// so that Instantiate's copy of a list calls the same method on the copied component.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
    public delegate void Callback();

    [SerializeField] MonoBehaviour mTarget;
    [SerializeField] string mMethodName;

    [NonSerialized] Callback mCallback;

    // For the copy that Instantiate makes.
    public EventDelegate() { }

    public EventDelegate(Callback call)
    {
        mCallback = call;
        if (call != null && call.Target is MonoBehaviour mb)
        {
            mTarget = mb;
            mMethodName = call.Method.Name;
        }
    }

    Callback Resolve()
    {
        if (mCallback != null || mTarget == null || string.IsNullOrEmpty(mMethodName)) return mCallback;
        MethodInfo m = null;
        for (Type t = mTarget.GetType(); t != null && m == null; t = t.BaseType)
            m = t.GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
        if (m != null && m.ReturnType == typeof(void)) mCallback = (Callback)Delegate.CreateDelegate(typeof(Callback), mTarget, m);
        return mCallback;
    }

    void Execute()
    {
        Callback call = Resolve();
        if (call != null) call();
    }

    bool Same(Callback call)
    {
        Callback own = Resolve();
        return own != null && call != null && own.Equals(call);
    }

    // Runs each delegate of the list in order. A callback may change the list while it runs: a
    // delegate removed before its turn does not run.
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate del in list.ToArray())
            if (del != null && list.Contains(del)) del.Execute();
    }

    // Adds the callback unless the list already calls it.
    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return null;
        foreach (EventDelegate d in list)
            if (d != null && d.Same(callback)) return d;
        var del = new EventDelegate(callback);
        list.Add(del);
        return del;
    }
    public static void Add(List<EventDelegate> list, EventDelegate ev)
    {
        if (list == null || ev == null) return;
        foreach (EventDelegate d in list)
            if (d == ev || (d != null && d.Same(ev.Resolve()))) return;
        list.Add(ev);
    }

    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return null;
        list.Clear();
        return Add(list, callback);
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return false;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] != null && list[i].Same(callback))
            {
                list.RemoveAt(i);
                return true;
            }
        }
        return false;
    }
}
