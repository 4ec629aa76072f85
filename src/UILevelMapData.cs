/*
 * Grid data for one chapter page of the level map: its index, chapter row and neighbouring
 * chapters, with GetID giving the chapter ID.
 */
using cylemex;
using UnityEngine;

public class UILevelMapData : BaseData
{
    public uint index;
    public int dataNum;
    public uint handMap;
    public CHAPTER chapter;
    public CHAPTER lastChapter;
    /// <summary>
    /// A null neighbour stops the swipe in that direction in UILevelMapItem.
    /// </summary>
    public CHAPTER nextChpater;
    public UILevelMapData(uint index, CHAPTER chapter)
    {
        this.index = index;
        this.chapter = chapter;
    }
    public override ulong GetID()
    {
        return chapter.ID;
    }
}
