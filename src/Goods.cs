/// <summary>
/// What a reward gives: an item (ItemAward) or a currency (MoneyReward), and how many.
/// </summary>
public class Goods
{
    public uint count;
}
