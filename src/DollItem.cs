/*
 * Pairs a doll id with its cylemex.DOLL data; the constructor leaves DollObj and isBase unset.
 */
using UnityEngine;

public class DollItem
{

    public uint DollId;
    public cylemex.DOLL DollInfo;
    public GameObject DollObj;

    public uint isBase;


    public DollItem(uint id, cylemex.DOLL info) 
    {
        DollId = id;
        DollInfo = info;
    }
}
