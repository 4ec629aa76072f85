/*
 * Holds chapter, map and handMap ids for the level map panel; when only a map id is given, the
 * chapter id is read from that map's table row.
 */
using cylemex;
using UnityEngine;

public class LevelMapPanelData
{
    public uint chapterId;
    public uint mapId;
    public uint handMap;
    public LevelMapPanelData(uint chapterId = 0, uint mapId = 0, uint handMap = 0)
    {
        // A zero chapterId with a nonzero mapId triggers the lookup; otherwise the passed
        // chapterId is kept as is, even zero.
        if (chapterId == 0 && mapId != 0)
        {
            this.chapterId = Singleton<ExcelReadManager>.Instance.GetMapInfoByID(mapId).chapterid;
        }
        else
        {
            this.chapterId = chapterId;
        }
        this.mapId = mapId;
        this.handMap = handMap;
    }
}
