/// <summary>
/// Currency kinds of a MoneyReward, numbered as its moneyId.
/// </summary>
public enum MoneyTypeEnum
{
    RuneChip = 3,
    EquipEssence = 4,
}
