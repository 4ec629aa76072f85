/*
 * Maps the integer codes 0 and 1 to the labels Add and Remove.
 */
using System.Collections.Generic;

public class EventSystemDefine
{
    public static Dictionary<int, string> dicHandleType = new Dictionary<int, string>()
    {
        { 0, "Add" },
        { 1, "Remove" },
    };
}
