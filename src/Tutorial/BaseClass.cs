/*
 * Sample base class exposed to Lua, with a static field BSF and an instance property BMF, each
 * logged by its static or member method.
 */
using System;
using UnityEngine;
using XLua;

namespace Tutorial
{
    [LuaCallCSharp(XLua.GenFlag.No)]
    public class BaseClass
    {
        public static int BSF = 1;
        public int BMF { get; set; }
        public BaseClass()
        {
        }

        public static void BSFunc()
        {
            Debug.Log("Derived Static Func, BSF = " + BSF);
        }

        public void BMFunc()
        {
            Debug.Log("Derived Member Func, BMF = " + BMF);
        }
    }
}
