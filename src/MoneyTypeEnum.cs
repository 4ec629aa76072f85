/// <summary>
/// Currency kinds of a MoneyReward, numbered as its moneyId.
/// </summary>
public static class MoneyTypeEnum
{
    public const uint RuneChip = 3;
    public const uint EquipEssence = 4;
}
