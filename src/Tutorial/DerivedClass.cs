using UnityEngine;
using XLua;

namespace Tutorial
{
    /// <summary>
    /// Extends BaseClass with a member field of its own, which DerivedClassExtensions reads, and a
    /// generic method that it closes over string.
    /// </summary>
    [LuaCallCSharp(XLua.GenFlag.No)]
    public class DerivedClass : BaseClass
    {
        public int DMF { get; set; }

        public void GenericMethod<T>()
        {
            Debug.Log("GenericMethod<" + typeof(T) + ">");
        }
    }
}
