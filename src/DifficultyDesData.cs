using cylemex;

/// <summary>
/// The copy map that GUIDifficultyDesPopUp hands to GUICombatSelectPanel (SelectPanelData.data of
/// the Copy mode); the select panel titles itself with the map and starts the copy fight on it.
/// </summary>
public class DifficultyDesData
{
    public ACTIVEMAP Info;
}
