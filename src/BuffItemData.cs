/*
 * Pairs a guild buff record with its remaining countdown time.
 */
using cylemex;
using UnityEngine;
using UnityEngine.UI;

public class BuffItemData
{
    public GUILDBUFF buffInfo;
    public long residueTime;
}
