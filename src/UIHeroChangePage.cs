using UnityEngine;

/// <summary>
/// A hero details page that shows the hero now and after a change (UIHeroDetailsUpStarPage,
/// UIHeroDetailsOvergildPage): both heroes, and one row per attribute the change raises, its value
/// now and the gain in green (AttributeGain; gains under 1 are left out).
/// </summary>
public abstract class UIHeroChangePage : UIHeroBaseDetails
{
    protected GameObject mNowHero;
    protected GameObject mNextHero;
    protected UIScrollView mAttributeScroll;
    protected UIGrid mAttributeGrid;
    protected GameObject mAttributeItemPrefab;

    protected abstract float AttributeGain(HeroAttributeType type);

    protected void ShowHero(GameObject parent, uint heroID)
    {
        NGUITools.DestroyChildren(parent.transform);
        CommonHeroItem heroItem = CommonHeroItem.Create(parent, 1f, null, true);
        if (heroItem != null)
        {
            heroItem.RefreshHeroItemPropertyByHeroID(heroID, HeroInfo.u_level);
        }
    }

    protected void RefreshAttribute()
    {
        for (int i = (int)HeroAttributeType.Attack; i <= (int)HeroAttributeType.BaoJiDef; i++)
        {
            HeroAttributeType type = (HeroAttributeType)i;
            float addValue = AttributeGain(type);
            if (addValue < 1)
            {
                continue;
            }
            GameObject item = NGUITools.AddChild(mAttributeGrid.gameObject, mAttributeItemPrefab);
            GameUtils.FindDeepChild<UILabel>(item, "Label", true).text = MainCtroller._instance.heroBagManager.GetAttributeName(type);
            GameUtils.FindDeepChild<UILabel>(item, "BaseLabel", true).text = string.Format("{0}[00FF00]+{1}", (int)MainCtroller._instance.heroBagManager.GetHeroAttributeValue(type, HeroInfo), (int)addValue);
        }
        mAttributeGrid.repositionNow = true;
        mAttributeScroll.ResetPosition();
    }
}
