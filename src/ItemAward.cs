/// <summary>
/// An item given as a reward: its id in the item table and how many. CommonRewardItem shows it
/// with the item's icon and frame; a count of 0 shows the icon alone (a preview of what can drop).
/// </summary>
public class ItemAward : Goods
{
    public uint itemId;

    public ItemAward(uint itemId = 0, uint count = 0)
    {
        this.itemId = itemId;
        this.count = count;
    }
}
