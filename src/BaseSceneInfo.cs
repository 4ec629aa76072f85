/// <summary>
/// Holds one config record per scene kind: map, floor, active map, guild boss and guild map. Each
/// record is settable only through its own setter and otherwise keeps its default. BaseScene stores
/// one instance through SetSceneInfo and returns it from GetSceneInfo.
/// </summary>
public class BaseSceneInfo
{
    public cylemex.MAP_INFO mapInfo { get; private set; }
    public cylemex.FLOOR floorInfo { get; private set; }
    public cylemex.ACTIVEMAP activeMapInfo { get; private set; }
    public cylemex.GUILDBOSS guildBossInfo { get; private set; }
    public cylemex.GUILDMAP guildCopyInfo { get; private set; }

    public void SetWorldSceneInfo(cylemex.MAP_INFO mapInfo)
    {
        this.mapInfo = mapInfo;
    }

    public void SetSkinTowerSceneInfo(cylemex.FLOOR floorInfo)
    {
        this.floorInfo = floorInfo;
    }

    public void SetCopySceneInfo(cylemex.ACTIVEMAP activeMapInfo)
    {
        this.activeMapInfo = activeMapInfo;
    }

    public void SetGuildBossSceneInfo(cylemex.GUILDBOSS guildBossInfo)
    {
        this.guildBossInfo = guildBossInfo;
    }

    public void SetGuildCopySceneInfo(cylemex.GUILDMAP guildCopyInfo)
    {
        this.guildCopyInfo = guildCopyInfo;
    }
}
