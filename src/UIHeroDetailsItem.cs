/// <summary>
/// One page of hero details in a UIHeroDetailsItemGrid (prefab HeroPanel/UIHeroDetailsItem): it
/// keeps its hero and hands a new one to the detail page shown under its Content.
/// </summary>
public class UIHeroDetailsItem : UICustomGridItem
{
    public UIHeroDetailsItemData mData;

    public override void Refresh(object data)
    {
        mData = (UIHeroDetailsItemData)data;
        UIHeroBaseDetails page = GetComponentInChildren<UIHeroBaseDetails>(true);
        if (page != null && mData.mHeroInfo != null)
        {
            page.RefreshPage(mData.mHeroInfo, true);
        }
    }
}
