/// <summary>
/// A currency given as a reward. moneyId is the kind that CommonRewardItem draws its icon by
/// (0 gold, 1 diamond, 2 exp, 3 rune chip, 4 equip coin, 5 honor, 6 stamina, 7 doll coin,
/// 9 guild coin); count is the amount, 0 when only the kind is shown.
/// </summary>
public class MoneyReward : Goods
{
    public uint moneyId;

    public MoneyReward(uint moneyId, uint count = 0)
    {
        this.moneyId = moneyId;
        this.count = count;
    }
}
