using PublicMessage;

/// <summary>
/// One hero of a UIHeroDetailsItemGrid; the grid tells entries apart by the hero's unique id.
/// </summary>
public class UIHeroDetailsItemData : BaseData
{
    public msgHeroInfo mHeroInfo;

    public UIHeroDetailsItemData(msgHeroInfo heroInfo)
    {
        mHeroInfo = heroInfo;
    }

    public override ulong GetID()
    {
        return mHeroInfo != null ? mHeroInfo.u_uniqueid : 0;
    }
}
