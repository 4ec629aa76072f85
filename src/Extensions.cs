/*
 * Extension methods that get a UIButton or UILabel from a GameObject, or add a UILabel, marked
 * with xLua's LuaCallCSharp attribute.
 */
using UnityEngine;
using UnityEngine.UI;
using XLua;

[LuaCallCSharp(GenFlag.No)]
public static class Extensions
{
	public static UIButton GetButton(this GameObject go)
	{
		return go.GetComponent<UIButton>();
	}

	public static UILabel GetLabel(this GameObject go)
	{
		return go.GetComponent<UILabel>();
	}

	public static void AddLabel(this GameObject go)
	{
		go.AddComponent<UILabel>();
	}
}
