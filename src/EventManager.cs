/*
 * Keeps one combined delegate per event id, and lets callers register, unregister and raise events
 * with zero to three arguments. The first listener added to an id fixes that id's delegate type.
 * Later adds or removes of another type are silently ignored. Dispatch takes a snapshot of the
 * id's invocation list and casts each entry to the delegate type implied by the call's own type
 * arguments before invoking it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class EventManager : Singleton<EventManager>
{
    /// <summary>
    /// Keyed by the event id cast to int, each value is a multicast delegate grown with + and
    /// shrunk with -; a null value means the id is known but has no listeners.
    /// </summary>
    private Dictionary<int, Delegate> handleDic = new Dictionary<int, Delegate>();

    public EventManager() { }

    /// <summary>
    /// Both an absent id and an id whose delegate has gone back to null give false.
    /// </summary>
    public bool CheckEventListener(EventId eventid)
    {
        if (!handleDic.ContainsKey((int)eventid))
        {
            return false;
        }
        if (handleDic[(int)eventid] == null)
            return false;
        return true;
    }

    /// <summary>
    /// Creates a null slot for an unseen id so callers can index it directly, then rejects the
    /// listener only if a non-null delegate of another type is stored; for example, after an
    /// Action&lt;int&gt; is added, an Action&lt;string&gt; for the same id returns false.
    /// </summary>
    private bool CheckAddEventListener(EventId eventid, Delegate listener)
    {
        if (!handleDic.ContainsKey((int)eventid)) {
            handleDic.Add((int)eventid, null);
        }
        Delegate _d = handleDic[(int)eventid];
        if (_d != null && _d.GetType() != listener.GetType())
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Unlike the add check, this never creates a slot, so removing from an unknown id does
    /// nothing.
    /// </summary>
    private bool CheckRemoveEventListener(EventId eventId, Delegate listener)
    {
        if (!handleDic.ContainsKey((int)eventId))
        {
            return false;
        }
        Delegate _d = handleDic[(int)eventId];
        if (_d != null && _d.GetType() != listener.GetType())
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 注册事件
    /// </summary>
    /// <param name="eventId">eventId</param>
    /// <param name="listener">对应action</param>
    public void AddEventListener(EventId eventId, Action listener)
    {
        // Combining with a null slot yields just the listener; adding the same listener twice
        // stores it twice, so it then runs twice per dispatch.
        if (CheckAddEventListener(eventId, listener))
        {
            Delegate _d = handleDic[(int)eventId];
            handleDic[(int)eventId] = (Action)_d + (Action)listener;
        }
    }

    /// <summary>
    /// 注册事件
    /// </summary>
    /// <param name="eventId"></param>
    /// <param name="listener"></param>
    public void AddEventListener<T>(EventId eventId, Action<T> listener)
    {
        // T must match the type of earlier listeners of this id, otherwise the add is dropped.
        if (CheckAddEventListener(eventId, listener))
        {
            Delegate _d = handleDic[(int)eventId];
            handleDic[(int)eventId] = (Action<T>)_d + (Action<T>)listener;
        }
    }

    /// <summary>
    /// 注册事件
    /// </summary>
    /// <typeparam name="T0"></typeparam>
    /// <typeparam name="T1"></typeparam>
    /// <param name="eventId"></param>
    /// <param name="listener"></param>
    public void AddEventListener<T0, T1>(EventId eventId, Action<T0, T1> listener)
    {
        if (CheckAddEventListener(eventId, listener))
        {
            Delegate _d = handleDic[(int)eventId];
            handleDic[(int)eventId] = (Action<T0, T1>)_d + (Action<T0, T1>)listener;
        }
    }

    /// <summary>
    /// 添加事件监听
    /// </summary>
    /// <typeparam name="T0"></typeparam>
    /// <typeparam name="T1"></typeparam>
    /// <typeparam name="T2"></typeparam>
    /// <param name="eventId"></param>
    /// <param name="listener"></param>
    public void AddEventListener<T0, T1, T2>(EventId eventId, Action<T0, T1, T2> listener)
    {
        if (CheckAddEventListener(eventId, listener))
        {
            Delegate _d = handleDic[(int)eventId];
            handleDic[(int)eventId] = (Action<T0, T1, T2>)_d + (Action<T0, T1, T2>)listener;
        }
    }

    /// <summary>
    /// 删除事件
    /// </summary>
    /// <param name="eventId"></param>
    /// <param name="listener"></param>
    public void RemoveEventListener(EventId eventId, Action listener)
    {
        // Subtraction removes the last matching occurrence, and removing the only listener leaves
        // null in the slot rather than deleting the key.
        if (CheckRemoveEventListener(eventId, listener))
        {
            Delegate _d = handleDic[(int)eventId];
            handleDic[(int)eventId] = (Action)_d - (Action)listener;
        }
    }

    public void RemoveEventListener<T>(EventId eventId, Action<T> listener)
    {
        if (CheckRemoveEventListener(eventId, listener))
        {
            Delegate _d = handleDic[(int)eventId];
            handleDic[(int)eventId] = (Action<T>)_d - (Action<T>)listener;
        }
    }

    public void RemoveEventListener<T0, T1>(EventId eventId, Action<T0, T1> listener)
    {
        if (CheckRemoveEventListener(eventId, listener))
        {
            Delegate _d = handleDic[(int)eventId];
            handleDic[(int)eventId] = (Action<T0, T1>)_d - (Action<T0, T1>)listener;
        }
    }

    /// <summary>
    /// Drops whole entries, discarding every listener of each given id whatever its type.
    /// </summary>
    public void RemoveEventListener(params EventId[] eventIds)
    {
        for (int i = 0; i < eventIds.Length; i++)
        {
            if (handleDic.ContainsKey((int)eventIds[i]))
            {
                handleDic.Remove((int)eventIds[i]);
            }
        }
    }

    public void ClearEventListener()
    {
        if (handleDic != null)
        {
            handleDic.Clear();
        }
    }

    /// <summary>
    /// 发送事件
    /// </summary>
    /// <param name="eventId"></param>
    public void DispachEvent(EventId eventId)
    {
        Delegate _d = null;
        if (handleDic.TryGetValue((int)eventId, out _d))
        {
            if (_d == null)
            {
                return;
            }

            // The list is a copy, so listeners added or removed by a handler during this loop only
            // take effect on the next dispatch.
            Delegate[] _list = _d.GetInvocationList();
            for (int i = 0; i < _list.Length; i++)
            {
                Action action = _list[i] as Action;
                // All entries under one id share one delegate type, so a failed cast means the
                // dispatch signature differs from the registered one; it already fails on the
                // first entry, so no listener runs.
                if (action == null)
                {
                    Debug.Log(Singleton<StringBuilderManager>.Instance.Require("DispachEvent Error EventId : ", eventId, ", target type : ", _list[i].GetType()));
                    return;
                }
                action();
            }
        }
    }

    /// <summary>
    /// 发送事件
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="eventId"></param>
    /// <param name="parameter"></param>
    public void DispachEvent<T>(EventId eventId, T parameter)
    {
        Delegate _d = null;
        if (handleDic.TryGetValue((int)eventId, out _d))
        {
            if (_d == null)
            {
                return;
            }

            Delegate[] _list = _d.GetInvocationList();
            for (int i = 0; i < _list.Length; i++)
            {
                // Each listener is guarded separately, so an exception from one is swallowed and
                // the next still runs; the other overloads lack this, and there an exception skips
                // the remaining listeners.
                try
                {
                    Action<T> action = _list[i] as Action<T>;
                    if (action == null)
                    {
                        Debug.Log(Singleton<StringBuilderManager>.Instance.Require("DispachEvent Error EventId : ", eventId, ", target type : ", _list[i].GetType()));
                        return;
                    }
                    action(parameter);
                }
                catch (Exception)
                {
                }
            }
        }
    }

    /// <summary>
    /// 发送事件
    /// </summary>
    /// <typeparam name="T0"></typeparam>
    /// <typeparam name="T1"></typeparam>
    /// <param name="eventId"></param>
    /// <param name="parameter0"></param>
    /// <param name="parameter1"></param>
    public void DispachEvent<T0, T1>(EventId eventId, T0 parameter0, T1 parameter1)
    {
        Delegate _d = null;
        if (handleDic.TryGetValue((int)eventId, out _d))
        {
            if (_d == null)
            {
                return;
            }

            Delegate[] _list = _d.GetInvocationList();
            for (int i = 0; i < _list.Length; i++)
            {
                // With an Action<int, string> registered, DispachEvent<int, string>(id, 1, "a")
                // calls each listener in the order it was added, passing 1 and "a".
                Action<T0, T1> action = _list[i] as Action<T0, T1>;
                if (action == null)
                {
                    Debug.Log(Singleton<StringBuilderManager>.Instance.Require("DispachEvent Error EventId : ", eventId, ", target type : ", _list[i].GetType()));
                    return;
                }
                action(parameter0, parameter1);
            }
        }
    }

    /// <summary>
    /// 发送事件
    /// </summary>
    /// <typeparam name="T0"></typeparam>
    /// <typeparam name="T1"></typeparam>
    /// <typeparam name="T2"></typeparam>
    /// <param name="eventId"></param>
    /// <param name="parameter0"></param>
    /// <param name="parameter1"></param>
    /// <param name="patameter2"></param>
    public void DispachEvent<T0, T1, T2>(EventId eventId, T0 parameter0, T1 parameter1, T2 patameter2)
    {
        Delegate _d = null;
        if (handleDic.TryGetValue((int)eventId, out _d))
        {
            if (_d == null)
            {
                return;
            }

            Delegate[] _list = _d.GetInvocationList();
            for (int i = 0; i < _list.Length; i++)
            {
                Action<T0, T1, T2> action = _list[i] as Action<T0, T1, T2>;
                if (action == null)
                {
                    Debug.Log(Singleton<StringBuilderManager>.Instance.Require("DispachEvent Error EventId : ", eventId, ", target type : ", _list[i].GetType()));
                    return;
                }
                action(parameter0, parameter1, patameter2);
            }
        }
    }
}
