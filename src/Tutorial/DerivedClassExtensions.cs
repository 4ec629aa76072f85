/*
 * Extension methods exposed to Lua. They log and return DMF from a DerivedClass or BMF from any
 * BaseClass, and call GenericMethod with string as the type argument.
 */
using UnityEngine;
using XLua;

namespace Tutorial
{
    [LuaCallCSharp(XLua.GenFlag.No)]
    public static class DerivedClassExtensions
    {
        public static int GetSomeData(this DerivedClass obj)
        {
            Debug.Log("GetSomeData ret = " + obj.DMF);
            return obj.DMF;
        }

        public static int GetSomeBaseData(this BaseClass obj)
        {
            Debug.Log("GetSomeBaseData ret = " + obj.BMF);
            return obj.BMF;
        }

        public static void GenericMethodOfString(this DerivedClass obj)
        {
            obj.GenericMethod<string>();
        }
    }
}
