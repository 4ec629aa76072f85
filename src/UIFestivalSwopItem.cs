/*
 * Shows one festival exchange row: the items the user must hand in with owned/needed counts, the
 * reward they get, and an exchange button. StartInit finds the widgets, loads the shared
 * reward-icon prefab and subscribes RefreshData to the festival refresh event, which OnDestroy
 * removes. Refresh then stores the data and rebuilds. RefreshData checks each needed item against
 * the bag. Any shortfall gives the button its inactive state; otherwise ReceiveState compares the
 * received value with the cap.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using PigeonCoopToolkit.Effects.Trails;
using PublicMessage;
using cylemex;
using UnityEngine;
using UnityEngine.UI;
using Component = UnityEngine.Component;
using GameObject = UnityEngine.GameObject;
using Text = UnityEngine.UI.Text;

public class UIFestivalSwopItem : UICustomGridItem
{
    private UIButton mReceiveBtn;
    private UILabel mCountLabel;
    private UILabel mReceiveLabel;
    private UITable mRewardGrid;
    private UIScrollView mRewardScroll;
    private UIFestivalSwopItemData mCurData;
    private GameObject mFestivalSwopGoodsItem;
    private GameObject mFestivalSwopGroupItem;
    /// <summary>
    /// Common reward icon prefab, cloned once for each needed item.
    /// </summary>
    private GameObject mReawrdPrefab;
    /// <summary>
    /// Loaded the first time a multi-item reward is shown and reused on later refreshes.
    /// </summary>
    private UIAtlas mSevenDayAtlas;

    public void StartInit()
    {
        mCountLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "CountLabel");
        mReceiveBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "GetBtn");
        mReceiveLabel = GameUtils.FindDeepChild<UILabel>(mReceiveBtn.gameObject, "Label");
        mRewardGrid = GameUtils.FindDeepChild<UITable>(gameObject, "Grid");
        mRewardScroll = GameUtils.FindDeepChild<UIScrollView>(gameObject, "Scroll View");

        mFestivalSwopGoodsItem = Singleton<SevenDayActivityMgr>.Instance.mFestivalSwopGoodsItem;
        mFestivalSwopGroupItem = Singleton<SevenDayActivityMgr>.Instance.mFestivalSwopGroupItem;
        mReawrdPrefab = ResourcesLoader.Load<GameObject>("CommonPanel/CommonRewardItem");
        // The event calls RefreshData directly, so it relies on Refresh having already set
        // mCurData.
        Singleton<EventManager>.Instance.AddEventListener(EventId.RefreshFestivalActivity, RefreshData);
    }

    public override void Refresh(object data)
    {
        if (data != null)
        {
            // The same instance skips the rebuild, but the refresh event calls RefreshData without
            // this check.
            if (mCurData == (UIFestivalSwopItemData)data)
                return;

            mCurData = (UIFestivalSwopItemData)data;
            RefreshData();
        }
    }

    /// <summary>
    /// Deactivates each named descendant of parent; every name is expected to exist there.
    /// </summary>
    void FindChildNodeAndHideInfo(GameObject parent, params string[] names)
    {
        foreach (string childName in names)
        {
            GameUtils.FindDeepChild(parent, childName).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Clones the reward icon under parent at a uniform scale and hides the category and count
    /// nodes so only the quality board shows. It then sets the frame, background and icon from the
    /// item's order and icon.
    /// </summary>
    void InitRewardItemInfo(GameObject parent,GOODSITEM_INFO itemInfo, float scale)
    {
        GameObject item = NGUITools.AddChild(parent, mReawrdPrefab);
        item.transform.localScale = new Vector3(scale, scale, scale);

        FindChildNodeAndHideInfo(item, "Money", "Equipment", "Consumable", "PieceOfCard", "Rune", "Select");

        GameObject qualityNode = GameUtils.FindDeepChild(item, "QualityBoard").gameObject;

        FindChildNodeAndHideInfo(qualityNode, "GoodsNum", "Chips");

        qualityNode.SetActive(true);

        UISprite orderSprite = qualityNode.GetComponent<UISprite>();
        UISprite itemBgSprite = qualityNode.transform.Find("GoodsBg").GetComponent<UISprite>();
        UISprite itemSprite = qualityNode.transform.Find("GoodsIcon").GetComponent<UISprite>();

        orderSprite.spriteName = GameUtils.ItemOrderSpriteName(itemInfo.order);
        itemBgSprite.spriteName = GameUtils.ItemBgSpriteName(itemInfo.order);
        itemSprite.spriteName = itemInfo.icon;
        UIButton itemButton = item.GetComponent<UIButton>();
        // Clearing first leaves a single tooltip handler on the clone.
        itemButton.onClick.Clear();
        EventDelegate.Add(itemButton.onClick, () => { OnCreateToolTip(item.transform, itemInfo); });

    }

    private void RefreshData()
    {
        // Stays true while every needed item is in stock; any shortfall sets it false.
        bool hasGoodsToSwop = true;
        NGUITools.DestroyChildren(mRewardGrid.transform);

        string[] condition = mCurData.act_Info.condition.Split(';');
        // An exchange condition is "maxCount|need|id|need|id..." read as unsigned ints: field 0
        // is the cap, and each odd field holds the count needed of the item whose id follows it
        // (as UIActivityBuyPopup reads it).
        uint[] values = Array.ConvertAll<string, uint>(condition[mCurData.GetID()].Split('|'), uint.Parse);


        ulong attribute = MainCtroller._instance.GetUserAttr((int)mCurData.act_Info.id);
        // Remaining exchanges are the cap minus the count stored in the user attribute for this
        // index, e.g. 5 - 2 = 3.
        int count = (int)values[0] - GameUtils.GetActivityBuyCount(attribute, (int)mCurData.GetID());
        mCountLabel.text = string.Format("{0}{1}", "剩余兑换次数:", count);

        List<uint> consumptionItemKey = new List<uint>();
        List<uint> consumptionItemValue = new List<uint>();


        // For example 5|3|101|2|102 gives keys 101,102 and counts 3,2, so the count for key i
        // sits at index i.
        for (int i = 0; i < values.Length; i++)
        {
            if (i != 0)
            {
                if (i % 2 == 0)
                {
                    consumptionItemKey.Add(values[i]);
                }
                else
                {
                    consumptionItemValue.Add(values[i]);
                }
            }
        }


        int num = consumptionItemKey.Count;

        // Each needed item adds a cell followed by a sign cell: sprite 28_0023 between items and
        // the equal sign after the last. E.g. two items give cell, 28_0023, cell, equal sign, then
        // the reward cell.
        for (int i = 0; i < num; i++)
        {
            var festivalSwopGoodsItem = NGUITools.AddChild(mRewardGrid.gameObject, mFestivalSwopGoodsItem);
            var festivalSwopGroupItem = NGUITools.AddChild(mRewardGrid.gameObject, mFestivalSwopGroupItem);

            GameObject rewardItem = festivalSwopGoodsItem.transform.Find("EquipOrder").gameObject;
            rewardItem.SetActive(false);

            GameObject goodsItem = festivalSwopGoodsItem.transform.Find("ItemParent").gameObject;
            GOODSITEM_INFO info = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(consumptionItemKey[i]);
            InitRewardItemInfo(goodsItem, info, 1);

            UILabel goodsNumLabel = festivalSwopGoodsItem.transform.Find("ItemNameLabel").GetComponent<UILabel>();

            UISprite rewardSprite = festivalSwopGroupItem.transform.Find("GroupBG").GetComponent<UISprite>();

            if (num == 1)
            {
                rewardSprite.spriteName = "EqualSign";
            }
            else
            {
                if (i == num - 1)
                {
                    rewardSprite.spriteName = "EqualSign";
                }
                else
                {
                    rewardSprite.spriteName = "28_0023";
                }
            }

            // Bag stacks from goods list 2 are summed by matching item-info ID, so two stacks of 4
            // and 3 count as 7.
            List<msgItemInfo> lsGoods = MainCtroller._instance.GetAllGoodsList(2);

            uint currentValue = 0;

            for (int j = 0; j < lsGoods.Count; j++)
            {
                GOODSITEM_INFO goods = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(lsGoods[j].u_itemid);
                if (goods.ID == info.ID)
                {
                    currentValue += lsGoods[j].u_count;
                }
            }

            // Shows owned/needed, e.g. 1/3, in red when short and white otherwise.
            goodsNumLabel.text = string.Format("{0}/{1}", currentValue, consumptionItemValue[i]);

            if (currentValue >= consumptionItemValue[i])
            {
                goodsNumLabel.color = Color.white;
            }
            else
            {
                hasGoodsToSwop = false;
                goodsNumLabel.color = Color.red;
            }
        }

        // A shortfall passes 1001, the value ReceiveState checks first, so the cap comparison is
        // skipped.
        if (hasGoodsToSwop == true)
        {
            ReceiveState(mCurData.received);
        }
        else
        {
            ReceiveState(1001);
        }

        // The reward list entry at this index names a reward row whose item field holds one or
        // several ids.
        uint[] rewards = Array.ConvertAll<string, uint>(mCurData.act_Info.reward.Split(';'), uint.Parse);

        REWARD reward = Singleton<ExcelReadManager>.Instance.GetRewardByID(rewards[mCurData.GetID()]);

        uint[] rewardItems = Array.ConvertAll<string, uint>(reward.item.Split(';'), uint.Parse);

        var goodsx = NGUITools.AddChild(mRewardGrid.gameObject, mFestivalSwopGoodsItem);

        UILabel labelX = goodsx.transform.Find("ItemNameLabel").GetComponent<UILabel>();
        UISprite rewardItem1 = goodsx.transform.Find("EquipOrder").GetComponent<UISprite>();

        // One id builds its icon from the reward row and shows that item's name. Several ids get a
        // generic frame and icon, a name from the activity's param list at this index, and a click
        // that opens a popup with the reward.
        if (rewardItems.Length == 1)
        {
            rewardItem1.gameObject.SetActive(false);
            GameObject itemParent = goodsx.transform.Find("ItemParent").gameObject;
            GameUtils.CreatReward(itemParent, reward.ID, 1);

            GOODSITEM_INFO goodsInfo = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(rewardItems[0]);
            labelX.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(goodsInfo.name_str);
        }
        else
        {
            if (mSevenDayAtlas == null)
                mSevenDayAtlas = ResourcesLoader.Load<GameObject>("Atlas/SevenDayActivity").
                    GetComponent<UIAtlas>();
            labelX.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(mCurData.act_Info.param.Split(';')[mCurData.GetID()]);
            rewardItem1.atlas = mSevenDayAtlas;
            rewardItem1.spriteName = "GoodsFrame";
            GameObject rewardIcon = rewardItem1.transform.Find("Icon").GetComponent<UISprite>().gameObject;
            rewardIcon.GetComponent<UISprite>().spriteName = "21_0016";

            UIButton rewardButton = goodsx.GetComponent<UIButton>();
            EventDelegate.Add(rewardButton.onClick, () =>
            {
                GUIPopupManager.Instance.CreatePopup<UIActivitySwopShowItemPopup>(null, reward);
            });
        }


        // Lays out the new cells and scrolls the list back to its start.
        mRewardGrid.repositionNow = true;
        mRewardScroll.ResetPosition();
    }

    void OnCreateToolTip(Transform go, GOODSITEM_INFO goodsInfo)
    {
        Singleton<GUIToolTipManager>.Instance.ShowRewardItemToolTip(go, goodsInfo, Vector3.zero, 0);
    }

    /// <summary>
    /// Both 1001 and the cap give the inactive look with no click handler; any other value makes
    /// the button open the exchange confirmation.
    /// </summary>
    private void ReceiveState(uint state)
    {
        if (state == 1001)
        {
            mReceiveLabel.text = "兑换";
            GameUtils.HighLightShow(mReceiveBtn.gameObject, true, "Common1_6");
            mReceiveBtn.pressedSprite = "Common1_6";
        }
        else if (state == uint.Parse(mCurData.act_Info.condition.Split(';')[(int)mCurData.GetID()].Split('|')[0]))
        {
            // Reached when received equals field 0 of the entry, the cap, so every exchange is
            // used.
            GameUtils.HighLightShow(mReceiveBtn.gameObject, true, "Common1_6");
            mReceiveLabel.text = "已兑换";
            mReceiveBtn.pressedSprite = "Common1_6";
        }
        else
        {
            mReceiveLabel.text = "兑换";
            GameUtils.HighLightShow(mReceiveBtn.gameObject, true, "Common1_2", new EventDelegate(CreateAffirmPopup));
        }
    }

    /// <summary>
    /// Same payload as the shop purchase, but under the key "Convert".
    /// </summary>
    private void CreateAffirmPopup()
    {
        ActivityItem info = new ActivityItem();
        info.ActivityID = mCurData.act_Info.id;
        info.MainIndex = (uint)mCurData.GetID();
        Dictionary<string, ActivityItem> dic = new Dictionary<string, ActivityItem>();
        dic.Add("Convert", info);

        GUIPopupManager.Instance.CreatePopup<UIActivityBuyPopup>(null, dic);
    }

    /// <summary>
    /// Removes the event listener so a destroyed row no longer rebuilds on the event.
    /// </summary>
    private void OnDestroy()
    {
        Singleton<EventManager>.Instance.RemoveEventListener(EventId.RefreshFestivalActivity, RefreshData);
    }

    
}

/// <summary>
/// Same layout as the shop data: activity, entry index returned by GetID, and received value.
/// </summary>
public class UIFestivalSwopItemData : BaseData
{
    public ACTIVITY act_Info;
    public uint received;
    private uint mIndex;
    public UIFestivalSwopItemData(ACTIVITY info, uint index, uint received)
    {
        act_Info = info;
        mIndex = index;
        this.received = received;
    }

    public override ulong GetID()
    {
        return mIndex;
    }
}
