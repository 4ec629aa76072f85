/*
 * Links a rune's id and data to its view object and selection.
 */
using UnityEngine;
using PublicMessage;

public class RuneItem
{
    public ulong id;
    public GameObject obj;
    public msgItemInfo data;
    public bool isSelect;
}
