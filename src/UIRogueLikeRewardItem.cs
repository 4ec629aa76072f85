/*
 * Shows one reward cell in one of two modes chosen in Refresh: goods on the quality board, with
 * hero art for bag_type 3 rows that have camp_ef set and item art otherwise, or money on the money
 * bar with an icon picked from the reward type. Init must run before Refresh, because it finds the
 * child widgets and loads both atlases. A click shows a tooltip for the goods row or the mapped
 * money id, then calls the optional action.
 */
using System;
using cylemex;
using UnityEngine;

public class UIRogueLikeRewardItem : UICustomGridItem
{
    private UIRogueLikeRewardData RewardData;
    private GOODSITEM_INFO GoodsData;
    /// <summary>
    /// Money index from GetMoneyType, kept for the tooltip on click.
    /// </summary>
    private uint moneyID;
    private Action<UIRogueLikeRewardItem> action;

    GameObject moneyBar;
    UISprite moneyIcon;
    UILabel moneyCountLabel;

    private UISprite qualityBoard;
    private UISprite goodsIcon;
    private UISprite goodsBg;
    private UISprite chips;
    private UILabel goodsNumLabel;
    private UIAtlas itemAtlas;
    private UIAtlas heroAtlas;
    Vector3 toolTipOffset = new Vector3(15, 20, 0);
    int sortOrder = 20;
    public void Init(GameObject go)
    {
        moneyBar = GameUtils.FindDeepChild(go, "Money").gameObject;
        moneyIcon = GameUtils.FindDeepChild<UISprite>(moneyBar, "MoneyIcon", true);
        moneyCountLabel = GameUtils.FindDeepChild<UILabel>(moneyBar, "NumLabel", true);
        qualityBoard = GameUtils.FindDeepChild<UISprite>(go, "QualityBoard", true);
        goodsIcon = GameUtils.FindDeepChild<UISprite>(qualityBoard.gameObject, "GoodsIcon", true);
        goodsBg = GameUtils.FindDeepChild<UISprite>(qualityBoard.gameObject, "GoodsBg", true);
        chips = GameUtils.FindDeepChild<UISprite>(qualityBoard.gameObject, "Chips", true);
        goodsNumLabel = GameUtils.FindDeepChild<UILabel>(qualityBoard.gameObject, "GoodsNum", true);
        // Both count labels are hidden, and nothing in this class turns them back on.
        moneyCountLabel.gameObject.SetActive(false);
        goodsNumLabel.gameObject.SetActive(false);

        itemAtlas = ResourcesLoader.Load<GameObject>("Atlas/ItemIcon").GetComponent<UIAtlas>();
        heroAtlas = ResourcesLoader.Load<GameObject>("Atlas/HeroIcon").GetComponent<UIAtlas>();
    }

    public override void Refresh(object data)
    {
        // Reference comparison: passing the same data object again skips the whole refresh.
        if (RewardData == (UIRogueLikeRewardData)data) { return; }
        RewardData = ((UIRogueLikeRewardData)data);
        GoodsData = RewardData.GetGoodsInfo();
        action = RewardData.GetAction();
        transform.localScale = new Vector3(RewardData.scale, RewardData.scale, RewardData.scale);
        // No goods row means money mode, which needs a MoneyReward; a null one makes SetMoneyItem
        // throw on moneyReward.moneyId.
        if (GoodsData==null)
        {
            SetMoneyItem(RewardData.GetMoneyReward());
        }
        else
        {
            moneyBar.SetActive(false);
            qualityBoard.gameObject.SetActive(true);
            // Only hero shards use the hero atlas: the hero row found by camp_ef gives the icon,
            // while its order picks both the background and the board sprite.
            if (GoodsData.bag_type == 3 && GoodsData.camp_ef != 0)
            {
                chips.gameObject.SetActive(true);
                goodsIcon.atlas = heroAtlas;
                goodsBg.spriteName = GameUtils.HeroBgSpriteName((uint)Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(GoodsData.camp_ef).order);
                goodsIcon.spriteName = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(GoodsData.camp_ef).icon;
                qualityBoard.spriteName = GameUtils.HeroOrderSpriteName((uint)Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(GoodsData.camp_ef).order);
            }
            else
            {
                chips.gameObject.SetActive(false);
                goodsIcon.atlas = itemAtlas;
                goodsBg.spriteName = GameUtils.ItemBgSpriteName(GoodsData.order);
                goodsIcon.spriteName = GoodsData.icon;
                qualityBoard.spriteName = GameUtils.QualitySpriteNameById(GoodsData.ID);
            }

        }
        // Assigned on every refresh, so it replaces the handler instead of stacking another.
        UIEventListener.Get(gameObject).onClick = OnItemClicked;

    }

    void SetMoneyItem(MoneyReward moneyReward)
    {
        // The reward row is fetched again by id to read its type, which GetMoneyType turns into
        // the icon index.
        moneyID = GetMoneyType(Singleton<ExcelReadManager>.Instance.GetRewardByID(moneyReward.moneyId).type);
        qualityBoard.gameObject.SetActive(false);
        moneyBar.gameObject.SetActive(true);
        moneyIcon.spriteName = GameUtils.GetRewardMoneyIcon(moneyID);
    }

    /// <summary>
    /// Maps a reward type to a money index: 2 to 0, 3 to 1, 6 to 2, 7 to 3, 8 to 4, 9 to 5 and 13
    /// to 7; any other type falls through to 0, the same as type 2.
    /// </summary>
    uint GetMoneyType(int type)
    {
        uint _MType = 0;
        switch (type)
        {
            case 2:
                _MType = 0;
                break;
            case 3:
                _MType = 1;
                break;
            case 6:
                _MType = 2;
                break;
            case 7:
                _MType = 3;
                break;
            case 8:
                _MType = 4;
                break;
            case 9:
                _MType = 5;
                break;
            case 13:
                _MType = 7;
                break;
        }

        return _MType;
    }

    void OnItemClicked(GameObject go)
    {
        if (GoodsData != null)
        {
            Singleton<GUIToolTipManager>.Instance.ShowRewardItemToolTip(transform, GoodsData, toolTipOffset, sortOrder);
        }
        else
        {
            Singleton<GUIToolTipManager>.Instance.ShowRewardItemToolTip(transform, moneyID, toolTipOffset, sortOrder);
        }
        // The panel creates its data without an action, so there this check is false and only the
        // tooltip appears.
        if (action != null)
        {
            action(this);
        }
    }
}
