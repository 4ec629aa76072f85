// Stand-in for xLua's attributes (namespace XLua): [LuaCallCSharp(GenFlag)] marks a type for
// Lua's use. No Lua runs here; the attribute keeps its flag and does nothing.
using System;

namespace XLua
{
    public enum GenFlag { No = 0 }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface | AttributeTargets.Enum | AttributeTargets.Delegate, AllowMultiple = false)]
    public sealed class LuaCallCSharpAttribute : Attribute
    {
        public LuaCallCSharpAttribute(GenFlag flag) { Flag = flag; }
        public GenFlag Flag { get; }
    }
}
