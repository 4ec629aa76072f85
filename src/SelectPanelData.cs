/// <summary>
/// What GUICombatSelectPanel is opened for: the mode (type) and the mode's own data, which the
/// panel casts as the mode needs: the title string (SkinTower), a DifficultyDesData (Copy), the
/// enemy's rank as a uint (PVPAtk), a guild map id (GuildCopy); null for the other modes.
/// </summary>
public class SelectPanelData
{
    public SelectPanelType type;
    public object data;
}
