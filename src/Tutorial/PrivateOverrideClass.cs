/*
 * Overload set exposed to Lua. TestFunc takes int, string, or a private double, TestFunc2 takes
 * string or a private double, and TestFunc3 takes int; each logs its argument.
 */
using UnityEngine;
using XLua;

namespace Tutorial
{
    [LuaCallCSharp(GenFlag.No)]
    public class PrivateOverrideClass
    {
        public void TestFunc(int i)
        {
            Debug.Log("TestFunc(int i), i = " + i);
        }

        public void TestFunc(string i)
        {
            Debug.Log("TestFunc(string i), i = " + i);
        }

        /// <summary>
        /// Because this is private, C# callers outside this class that pass a double match no
        /// accessible overload.
        /// </summary>
        private void TestFunc(double i)
        {
            Debug.Log("TestFunc(double i), i = " + i);
        }

        public void TestFunc3(int i)
        {
            Debug.Log("TestFunc(int i), i = " + i);
        }

        public void TestFunc2(string i)
        {
            Debug.Log("TestFunc(string i), i = " + i);
        }

        private void TestFunc2(double i)
        {
            Debug.Log("TestFunc(double i), i = " + i);
        }


    }
}
