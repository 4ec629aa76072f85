/// <summary>
/// One row of the level race: the combat race's row, whose value label (CombatValue) holds the
/// level there.
/// </summary>
public class UIStartLevelRankActivityItem : UIStartCombatRankActivityItem
{
}
