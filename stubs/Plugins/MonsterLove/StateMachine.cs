// Stand-in for MonsterLove's StateMachine<T> (MonsterLove.StateMachine): a state machine over an
// enum whose states are the owner's methods named <State>_Enter, <State>_Update and <State>_Exit,
// found by reflection (public or not). ChangeState runs the old state's Exit, then the new one's
// Enter; an Enter or Exit that returns IEnumerator runs as a coroutine on the owner. Changing to
// the state the machine is in runs nothing. Update runs each frame, while the owner is active and
// enabled, from a component that Initialize adds to the owner's GameObject. Before the first
// ChangeState, State is the enum's default and no state's methods run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace MonsterLove.StateMachine
{
    public class StateMachine<T> where T : struct
    {
        readonly MonoBehaviour m_Owner;
        readonly Dictionary<(T, string), MethodInfo> m_Methods = new Dictionary<(T, string), MethodInfo>();
        bool m_HasState;
        T m_State;

        StateMachine(MonoBehaviour owner) { m_Owner = owner; }

        public T State { get { return m_State; } }

        // A second Initialize for the same owner replaces the machine that the owner had.
        public static StateMachine<T> Initialize(MonoBehaviour owner)
        {
            var machine = new StateMachine<T>(owner);
            StateMachineRunner runner = owner.GetComponent<StateMachineRunner>();
            if (runner == null) runner = owner.gameObject.AddComponent<StateMachineRunner>();
            runner.Set(owner, machine.Update);
            return machine;
        }

        public void ChangeState(T newState)
        {
            if (m_HasState && EqualityComparer<T>.Default.Equals(m_State, newState)) return;
            if (m_HasState) Call(m_State, "Exit");
            m_HasState = true;
            m_State = newState;
            Call(newState, "Enter");
        }

        void Update()
        {
            if (m_HasState) Call(m_State, "Update");
        }

        void Call(T state, string part)
        {
            if (!m_Methods.TryGetValue((state, part), out MethodInfo method))
            {
                string name = state + "_" + part;
                for (Type t = m_Owner.GetType(); t != null && method == null; t = t.BaseType)
                    method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                m_Methods[(state, part)] = method;
            }
            if (method == null) return;
            object result;
            try { result = method.Invoke(m_Owner, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e, m_Owner); return; }
            if (result is IEnumerator routine) m_Owner.StartCoroutine(routine);
        }
    }

    // Runs the Update of the machine of each owner on this GameObject.
    sealed class StateMachineRunner : MonoBehaviour
    {
        readonly Dictionary<MonoBehaviour, Action> m_Machines = new Dictionary<MonoBehaviour, Action>();

        internal void Set(MonoBehaviour owner, Action update) { m_Machines[owner] = update; }

        void Update()
        {
            foreach (KeyValuePair<MonoBehaviour, Action> m in new List<KeyValuePair<MonoBehaviour, Action>>(m_Machines))
            {
                if (m.Key == null) { m_Machines.Remove(m.Key); continue; }
                if (m.Key.isActiveAndEnabled) m.Value();
            }
        }
    }
}
