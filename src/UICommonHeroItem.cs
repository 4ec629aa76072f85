using cylemex;
using PublicMessage;
using UnityEngine;

/// <summary>
/// A hero card of the hero screens (prefab Prefabs/UICommonHeroItem): quality frame and background,
/// icon, career, level (with "+devour" when the data asks), stars, a lock mark, and the shade that
/// the choosing screens (devour, material pick) use to mark a chosen hero. A click calls the
/// data's callback with this card.
/// </summary>
public class UICommonHeroItem : UICustomGridItem
{
    public delegate void VoidCallBack(UICommonHeroItem item);

    /// <summary>
    /// The grid data last drawn.
    /// </summary>
    public UICommonHeroData heroData;
    /// <summary>
    /// The hero shown.
    /// </summary>
    public msgHeroInfo msgheroInfo;
    /// <summary>
    /// Active while the hero is chosen; the screens read and set it directly.
    /// </summary>
    public GameObject mShade;

    private UISprite qualityBoard;
    private UISprite heroBg;
    private UISprite heroIcon;
    private UISprite career;
    private UILabel levelLabel;
    private UIGrid starGrid;
    private GameObject lockSprite;

    private HERO_INFO tableInfo;

    /// <summary>
    /// Finds the card's parts; called once, after the component is added.
    /// </summary>
    public void InitObject()
    {
        qualityBoard = GameUtils.FindDeepChild<UISprite>(gameObject, "QualityBoard", true);
        heroBg = GameUtils.FindDeepChild<UISprite>(gameObject, "HeroBg", true);
        heroIcon = GameUtils.FindDeepChild<UISprite>(gameObject, "HeroIcon", true);
        career = GameUtils.FindDeepChild<UISprite>(gameObject, "Career", true);
        levelLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "LevelLabel", true);
        starGrid = GameUtils.FindDeepChild<UIGrid>(gameObject, "StarGrid", true);
        lockSprite = GameUtils.FindDeepChild(gameObject, "Lock").gameObject;
        mShade = GameUtils.FindDeepChild(gameObject, "Shade").gameObject;
        UIEventListener.Get(gameObject).onClick = OnItemClick;
    }

    /// <summary>
    /// Draws a UICommonHeroData. The same data object is drawn again every time, because the
    /// screens change its shade state and hand it back through RefreshData.
    /// </summary>
    public override void Refresh(object data)
    {
        heroData = (UICommonHeroData)data;
        msgheroInfo = heroData.heroInfo;
        transform.localScale = new Vector3(heroData.scale, heroData.scale, 1f);
        mShade.SetActive(heroData.isShade && heroData.isRefreshItemShade);
        if (msgheroInfo == null)
        {
            return;
        }
        tableInfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(msgheroInfo.u_heroid);
        if (heroData.isShowDevour && msgheroInfo.u_devour > 0)
        {
            levelLabel.text = string.Format("{0}[ffff00]+{1}", msgheroInfo.u_level, msgheroInfo.u_devour);
        }
        else
        {
            levelLabel.text = msgheroInfo.u_level.ToString();
        }
        lockSprite.SetActive(msgheroInfo.u_islock == 1);
        NGUITools.DestroyChildren(starGrid.transform);
        if (tableInfo == null)
        {
            return;
        }
        heroIcon.atlas = ResourcesLoader.Load<GameObject>("Atlas/HeroIcon").GetComponent<UIAtlas>();
        heroIcon.spriteName = tableInfo.icon;
        heroBg.spriteName = GameUtils.HeroBgSpriteName((uint)tableInfo.order);
        qualityBoard.spriteName = GameUtils.HeroOrderSpriteName((uint)tableInfo.order);
        career.spriteName = GameUtils.HeroCareerSpriteName((uint)tableInfo.career);
        GameUtils.CreateStarItem(tableInfo.star, null, starGrid.gameObject);
    }

    private void OnItemClick(GameObject go)
    {
        if (heroData == null)
        {
            return;
        }
        if (heroData.isShowTip && tableInfo != null)
        {
            Singleton<GUIToolTipManager>.Instance.ShowRewardItemToolTip(transform, tableInfo, Vector3.zero);
        }
        if (heroData.callBack != null)
        {
            heroData.callBack(this);
        }
    }
}
