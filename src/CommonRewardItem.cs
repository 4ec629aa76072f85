using cylemex;
using UnityEngine;

/// <summary>
/// 通用奖励图标: one reward (an ItemAward or a MoneyReward) drawn on the
/// CommonPanel/CommonRewardItem prefab. Items show on the quality board (frame, background, icon,
/// a chip mark for hero shards), currencies on the money bar; a count above 0 is written on the
/// icon. A click shows the reward's tip when isShowTip is set, then calls the callback.
/// </summary>
public class CommonRewardItem : UICustomGridItem
{
    public delegate void VoidCallBack(CommonRewardItem item);

    /// <summary>
    /// Where the tip opens, relative to this icon. Callers set it after Create.
    /// </summary>
    public Vector3 toolTipOffset = new Vector3(15, 20, 0);
    /// <summary>
    /// Called after the tip on each click, with this icon.
    /// </summary>
    public VoidCallBack OnItemClickEvent;

    private GameObject moneyBar;                        //货币
    private UISprite moneyIcon;
    private UILabel moneyCountLabel;

    private UISprite qualityBoard;                      //品质框
    private UISprite goodsBg;                           //品质背景
    private UISprite goodsIcon;
    private UISprite chips;                             //英雄碎片标记
    private UILabel goodsNumLabel;

    private bool isShowTip;
    private int sortOrder;
    private GOODSITEM_INFO goodsInfo;                   //null when a currency is shown
    private uint moneyId;

    /// <summary>
    /// 创建奖励图标: a copy of CommonPanel/CommonRewardItem under parent at pos and scale. depth is
    /// added to every widget's depth; sortOrder is the tip's sorting order (0: the open window's).
    /// Null when the prefab cannot be loaded.
    /// </summary>
    public static CommonRewardItem Create(GameObject parent, Vector3 pos = default(Vector3), float scale = 1f, bool isShowTip = true, VoidCallBack callBack = null, int depth = 0, int sortOrder = 0)
    {
        GameObject obj = ResourcesLoader.Load<GameObject>("CommonPanel/CommonRewardItem");
        if (obj == null)
        {
            Debug.LogError("ResourcesLoader.Load CommonPanel/CommonRewardItem error");
            return null;
        }
        GameObject itemObj = NGUITools.AddChild(parent, obj);
        itemObj.transform.localPosition = pos;
        itemObj.transform.localScale = new Vector3(scale, scale, 1);
        CommonRewardItem item = itemObj.AddComponent<CommonRewardItem>();
        item.InitObject();
        item.isShowTip = isShowTip;
        item.sortOrder = sortOrder;
        item.OnItemClickEvent = callBack;
        if (depth != 0)
        {
            UIWidget[] widgets = itemObj.GetComponentsInChildren<UIWidget>(true);
            for (int i = 0; i < widgets.Length; i++)
            {
                widgets[i].depth += depth;
            }
        }
        return item;
    }

    private void InitObject()
    {
        moneyBar = GameUtils.FindDeepChild(gameObject, "Money").gameObject;
        moneyIcon = GameUtils.FindDeepChild<UISprite>(moneyBar, "MoneyIcon", true);
        moneyCountLabel = GameUtils.FindDeepChild<UILabel>(moneyBar, "NumLabel", true);
        qualityBoard = GameUtils.FindDeepChild<UISprite>(gameObject, "QualityBoard", true);
        goodsBg = GameUtils.FindDeepChild<UISprite>(qualityBoard.gameObject, "GoodsBg", true);
        goodsIcon = GameUtils.FindDeepChild<UISprite>(qualityBoard.gameObject, "GoodsIcon", true);
        chips = GameUtils.FindDeepChild<UISprite>(qualityBoard.gameObject, "Chips", true);
        goodsNumLabel = GameUtils.FindDeepChild<UILabel>(qualityBoard.gameObject, "GoodsNum", true);
        UIEventListener.Get(gameObject).onClick = OnItemClick;
    }

    /// <summary>
    /// 刷新奖励: data is an ItemAward or a MoneyReward; anything else is logged and leaves the icon
    /// as it was.
    /// </summary>
    public override void Refresh(object data)
    {
        ItemAward itemAward = data as ItemAward;
        if (itemAward != null)
        {
            RefreshItem(itemAward);
            return;
        }
        MoneyReward moneyReward = data as MoneyReward;
        if (moneyReward != null)
        {
            RefreshMoney(moneyReward);
            return;
        }
        Debug.LogWarning("CommonRewardItem.Refresh: no reward to show in " + (data == null ? "null" : data.GetType().Name));
    }

    /// <summary>
    /// Hero shards (bag type 3 tied to a hero by camp_ef) take the hero's icon and quality from the
    /// hero table, every other item its own icon and quality. An id missing from the table hides
    /// the board.
    /// </summary>
    private void RefreshItem(ItemAward award)
    {
        moneyBar.SetActive(false);
        goodsInfo = ExcelReadManager.Instance.GetItemInfoByID(award.itemId);
        if (goodsInfo == null)
        {
            qualityBoard.gameObject.SetActive(false);
            return;
        }
        qualityBoard.gameObject.SetActive(true);
        HERO_INFO heroInfo = null;
        if (goodsInfo.bag_type == 3 && goodsInfo.camp_ef != 0)
        {
            heroInfo = ExcelReadManager.Instance.GetHeroInfoByID(goodsInfo.camp_ef);
        }
        if (heroInfo != null)
        {
            chips.gameObject.SetActive(true);
            goodsIcon.atlas = ResourcesLoader.Load<GameObject>("Atlas/HeroIcon").GetComponent<UIAtlas>();
            goodsIcon.spriteName = heroInfo.icon;
            goodsBg.spriteName = GameUtils.HeroBgSpriteName((uint)heroInfo.order);
            qualityBoard.spriteName = GameUtils.HeroOrderSpriteName((uint)heroInfo.order);
        }
        else
        {
            chips.gameObject.SetActive(false);
            goodsIcon.atlas = ResourcesLoader.Load<GameObject>("Atlas/ItemIcon").GetComponent<UIAtlas>();
            goodsIcon.spriteName = goodsInfo.icon;
            goodsBg.spriteName = GameUtils.ItemBgSpriteName(goodsInfo.order);
            qualityBoard.spriteName = GameUtils.QualitySpriteNameById(goodsInfo.ID);
        }
        SetCount(goodsNumLabel, award.count);
    }

    private void RefreshMoney(MoneyReward reward)
    {
        goodsInfo = null;
        moneyId = reward.moneyId;
        qualityBoard.gameObject.SetActive(false);
        moneyBar.SetActive(true);
        moneyIcon.spriteName = GameUtils.GetRewardMoneyIcon(reward.moneyId);
        SetCount(moneyCountLabel, reward.count);
    }

    // A count of 0 hides the number, so an icon can stand for the kind alone.
    private void SetCount(UILabel label, uint count)
    {
        if (count > 0)
        {
            label.gameObject.SetActive(true);
            label.text = count.ToString();
        }
        else
        {
            label.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 奖励出现动画: grows from its current scale to bigScale, then settles at endScale.
    /// </summary>
    public void ShowAni(Vector3 bigScale, Vector3 endScale)
    {
        TweenScale tweenScale = TweenScale.Begin(gameObject, 0.15f, bigScale);
        tweenScale.method = UITweener.Method.QuadEaseOut;
        tweenScale.SetOnFinished(() =>
        {
            // The settle uses the same tween, so this callback is removed first; otherwise its end
            // would start the settle again.
            tweenScale.onFinished.Clear();
            TweenScale.Begin(gameObject, 0.1f, endScale);
        });
    }

    private void OnItemClick(GameObject go)
    {
        if (isShowTip)
        {
            if (goodsInfo != null)
            {
                Singleton<GUIToolTipManager>.Instance.ShowRewardItemToolTip(transform, goodsInfo, toolTipOffset, sortOrder);
            }
            else if (moneyBar.activeSelf)
            {
                Singleton<GUIToolTipManager>.Instance.ShowRewardItemToolTip(transform, moneyId, toolTipOffset, sortOrder);
            }
        }
        if (OnItemClickEvent != null)
        {
            OnItemClickEvent(this);
        }
    }
}
