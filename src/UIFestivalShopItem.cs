/*
 * Builds festival shop rows, where a diamond price buys a reward, and the grid that lists festival
 * exchange rows. Refresh stores a UIFestivalShopItemData, and RefreshData reads the entry at its
 * index from the activity's semicolon-separated condition and reward lists. It fills the discount,
 * remaining-count, cost and reward cells, then ReceiveState sets the button. StartInit must run
 * before any Refresh, because it finds the child widgets and the shared cell prefabs. The grid
 * clones exchange rows from a loaded prefab and sorts their data by received value, then by index.
 */
using System;
using System.Collections.Generic;
using PublicMessage;
using cylemex;
using UnityEngine;

public class UIFestivalShopItem : UICustomGridItem
{
    private UISprite mDiscountBG;
    private UIButton mReceiveBtn;
    private UILabel mDiscountLabel;
    private UILabel mReceiveLabel;
    private UILabel mBuyCountLabel;
    private UITable mRewardGrid;
    private UIScrollView mRewardScroll;
    private UIFestivalShopItemData mCurData;
    private GameObject mFestivalSwopGoodsItem;
    private GameObject mFestivalSwopGroupItem;
    /// <summary>
    /// Reward row looked up from the reward list at this item's index; it supplies the reward
    /// cell's type, name and icon.
    /// </summary>
    private REWARD mReward;

    public void StartInit()
    {
        mDiscountBG = GameUtils.FindDeepChild<UISprite>(gameObject, "DiscountBG");
        mDiscountLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "DiscountLabel");

        mReceiveBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "GetBtn");
        mReceiveLabel = GameUtils.FindDeepChild<UILabel>(mReceiveBtn.gameObject, "Label");

        mBuyCountLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "BuyCountLabel");
        mRewardGrid = GameUtils.FindDeepChild<UITable>(gameObject, "Grid");
        mRewardScroll = GameUtils.FindDeepChild<UIScrollView>(gameObject, "Scroll View");

        // The cell prefabs come from the shared activity manager, so every row clones the same
        // templates.
        mFestivalSwopGoodsItem = Singleton<SevenDayActivityMgr>.Instance.mFestivalSwopGoodsItem;
        mFestivalSwopGroupItem = Singleton<SevenDayActivityMgr>.Instance.mFestivalSwopGroupItem;
    }

    public override void Refresh(object data)
    {
        if (data != null)
        {
            // This is a reference comparison. The same data object skips the rebuild, but a new
            // object with equal contents rebuilds all cells.
            if (mCurData == (UIFestivalShopItemData)data)
                return;

            mCurData = (UIFestivalShopItemData)data;
            RefreshData();
        }
    }

    private void RefreshData()
    {
        // Old cells are destroyed first because every refresh adds three new ones.
        NGUITools.DestroyChildren(mRewardGrid.transform);

        // Condition and reward are parallel semicolon lists, and GetID picks this row's entry from
        // both. A condition entry reads price|divisor|limit, e.g. 80|100|3.
        string[] conditionKey = mCurData.act_Info.condition.Split(';');
        uint[] rewards = Array.ConvertAll<string, uint>(mCurData.act_Info.reward.Split(';'), uint.Parse);
        mReward = Singleton<ExcelReadManager>.Instance.GetRewardByID(rewards[mCurData.GetID()]);
        float[] values = Array.ConvertAll<string, float>(conditionKey[mCurData.GetID()].Split('|'), float.Parse);
        // Price over divisor, e.g. 80/100 = 0.8, which is formatted with one decimal as "0.8".
        float discount = values[0] / values[1];
        string str = discount.ToString("f1");
        string strRatio = string.Empty;
        // The digit after the point becomes the shown discount, so "0.8" shows 8 and "1.0" shows
        // 0. A string without a point is used whole.
        if (str.Split('.').Length == 1)
        {
            strRatio = str.Split('.')[0];
        }
        else if (str.Split('.').Length == 2)
        {
            strRatio = str.Split('.')[1];
        }

        mDiscountLabel.text = string.Format("{0}{1}", strRatio, "折");
        // Remaining purchases are the limit minus the count the user attribute records for this
        // index, e.g. 3 - 1 = 2.
        uint MaxbuyCount = (uint)values[2];
        int count = (int)MaxbuyCount - GameUtils.GetActivityBuyCount(MainCtroller._instance.GetUserAttr((int)mCurData.act_Info.id), (int)mCurData.GetID());
        mBuyCountLabel.text = string.Format("{0}{1}", "剩余购买次数:", count);

        // Three sibling cells are added in this order: the diamond cost, a group cell carrying the
        // equal sign, and the reward.
        var festivalSwopGoodsItem = NGUITools.AddChild(mRewardGrid.gameObject, mFestivalSwopGoodsItem);
        var festivalSwopGroupItem = NGUITools.AddChild(mRewardGrid.gameObject, mFestivalSwopGroupItem);
        var reward = NGUITools.AddChild(mRewardGrid.gameObject, mFestivalSwopGoodsItem);
        GameObject node = festivalSwopGroupItem.transform.Find("GroupBG").gameObject;
        node.GetComponent<UISprite>().spriteName = "EqualSign";

        GameObject goodsItemName = festivalSwopGoodsItem.transform.Find("ItemNameLabel").gameObject;
        goodsItemName.GetComponent<UILabel>().text = "钻石";
        UILabel labelX = reward.transform.Find("ItemNameLabel").GetComponent<UILabel>();

        GameObject goodsNumLabel = festivalSwopGoodsItem.transform.Find("CountLabel").gameObject;
        // The cost cell shows the price field of this row's condition entry.
        goodsNumLabel.GetComponent<UILabel>().text = mCurData.act_Info.condition.Split(';')[mCurData.GetID()].Split('|')[0];

        // The cost cell hides its equipment frame and shows the currency icon instead.
        GameObject stoneOrder = festivalSwopGoodsItem.transform.Find("EquipOrder").gameObject;
        stoneOrder.SetActive(false);
        GameObject goldORdimond = festivalSwopGoodsItem.transform.Find("GoldOrDiamond").gameObject;
        goldORdimond.SetActive(true);

        UIButton goods1button = festivalSwopGoodsItem.GetComponent<UIButton>();
        // Clicking the cost cell opens a reward tooltip anchored at that cell.
        EventDelegate.Add(goods1button.onClick, () =>
        {
            Singleton<GUIToolTipManager>.Instance.ShowRewardItemToolTip(festivalSwopGoodsItem.transform, 1, Vector3.zero);
        });

        GameObject rewardItem = reward.transform.Find("EquipOrder").gameObject;
        rewardItem.SetActive(false);


        // Type 2 names the reward with fixed text and type 1 with the localized name of the first
        // id in the reward's item list. Any other type keeps the prefab's label.
        if (mReward.type == 2)
        {
            labelX.text = "金币";
        }
        else if (mReward.type == 1)
        {
            GOODSITEM_INFO goodsInfo = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(uint.Parse(mReward.item.Split(';')[0]));
            labelX.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(goodsInfo.name_str);
        }
        GameObject itemParent = reward.transform.Find("ItemParent").gameObject;

        GameUtils.CreatReward(itemParent, mReward.ID, 1);

        // The button state depends on the received value and the user's diamonds, and is set after
        // the cells are built.
        ReceiveState(mCurData.received);
        // Asks the UITable to lay out the newly added cells.
        mRewardGrid.repositionNow = true;
    }

    /// <summary>
    /// Picks one of three button states from the received value and the current diamond count.
    /// </summary>
    private void ReceiveState(uint state)
    {
        // When received equals the limit field, the row is sold out and the button gets the
        // inactive sprite with no click handler.
        if (state == uint.Parse(mCurData.act_Info.condition.Split(';')[(int)mCurData.GetID()].Split('|')[2]))
        {
            GameUtils.HighLightShow(mReceiveBtn.gameObject, true, "Common1_6");
            mReceiveBtn.pressedSprite = "Common1_6";
            mReceiveLabel.text = "已购买";
        }
        else
        {
            mReceiveLabel.text = "购买";
            // With diamonds at least the price, the button opens the purchase confirmation.
            // Otherwise, e.g. 50 diamonds against a price of 80, it keeps the inactive look but
            // opens the recharge prompt.
            if (MainCtroller._instance.m_UserInfo.u_diamond >= uint.Parse(mCurData.act_Info.condition.Split(';')[mCurData.GetID()].Split('|')[0]))
            {
                GameUtils.HighLightShow(mReceiveBtn.gameObject, true, "Common1_2", new EventDelegate(CreateAffirmPopup));
            }
            else
            {
                GameUtils.HighLightShow(mReceiveBtn.gameObject, true, "Common1_6", new EventDelegate(CreateGoToBuyPopup));
                mReceiveBtn.pressedSprite = "Common1_6";
            }
        }
    }
    /// <summary>
    /// Packs the activity id and entry index under the key "Buy" for UIActivityBuyPopup.
    /// </summary>
    private void CreateAffirmPopup()
    {
        ActivityItem info = new ActivityItem();
        info.ActivityID = mCurData.act_Info.id;
        info.MainIndex = (uint)mCurData.GetID();
        Dictionary<string, ActivityItem> dic = new Dictionary<string, ActivityItem>();
        dic.Add("Buy", info);
        GUIPopupManager.Instance.CreatePopup<UIActivityBuyPopup>(null,dic);
    }

    /// <summary>
    /// Shows the PayAlert_0 message, and confirming it opens the recharge shop popup.
    /// </summary>
    private void CreateGoToBuyPopup()
    {
        CommonParameter info = new CommonParameter();
        info.mContent = Singleton<StringManager>.Instance.GetString("PayAlert_0");
        info.mConfirmEvent = () =>
        {
            GUIPopupManager.Instance.CreatePopup<UIRMBShopPopup>();
        };
        GUIPopupManager.Instance.CreatePopup<UICommonPopup>(null, info);
    }
}

/// <summary>
/// Row data for the shop list: the activity, the entry index and the received value that the row
/// compares with the limit.
/// </summary>
public class UIFestivalShopItemData : BaseData
{
    public ACTIVITY act_Info;
    public uint received;
    private uint mIndex;
    public UIFestivalShopItemData(ACTIVITY info, uint index,uint received)
    {
        act_Info = info;
        mIndex = index;
        this.received = received;
    }

    /// <summary>
    /// The entry index doubles as the id; it picks entries from the activity's lists and breaks
    /// ties when sorting.
    /// </summary>
    public override ulong GetID()
    {
        return mIndex;
    }
}

public class UIFestivalSwopItemGrid : UICustomGrid
{
    public UIFestivalSwopItemGrid()
    {
    }

    protected override UICustomGridItem CreateGridItem()
    {
        return AddGridItem();
    }

    /// <summary>
    /// Clones the prefab under this grid and initializes the item component before it gets data. It
    /// adds NGUI drag forwarding so dragging a cell scrolls the list. A failed load is logged.
    /// </summary>
    UIFestivalSwopItem AddGridItem()
    {
        GameObject itemPrefab = ResourcesLoader.Load<GameObject>("ActivityPanel/FestivalSwopItem");
        if (itemPrefab == null)
        {
            Debug.LogErrorFormat("Load Prefabs Error ...'FestivalSwopItem'");
        }
        GameObject item = Instantiate(itemPrefab, transform) as GameObject;
        UIFestivalSwopItem itemComponent = item.AddComponent<UIFestivalSwopItem>();
        itemComponent.StartInit();
        item.AddComponent<UIDragScrollView>();
        return itemComponent;
    }

    protected override void Sort(List<BaseData> list)
    {
        list.Sort(SortInfo);
    }

    /// <summary>
    /// Rows whose received value is 10 sort after all others, and each group is ordered by
    /// ascending index. E.g. (index 0, received 10) against (index 2, received 3) ranks 1 against
    /// 0, so index 2 comes first.
    /// </summary>
    int SortInfo(BaseData x, BaseData y)
    {
        UIFestivalSwopItemData mineInfo = (UIFestivalSwopItemData)x;
        UIFestivalSwopItemData otherInfo = (UIFestivalSwopItemData)y;

        if (RefreshInfo(mineInfo.received).CompareTo(RefreshInfo(otherInfo.received)) != 0)
        {
            return RefreshInfo(mineInfo.received).CompareTo(RefreshInfo(otherInfo.received));
        }

        return mineInfo.GetID().CompareTo(otherInfo.GetID());
    }

    /// <summary>
    /// Maps a received value to a sort rank: 10 gives 1 and anything else gives 0.
    /// </summary>
    int RefreshInfo(uint count)
    {
        int status = 0;

        if (count == 10)
        {
            status = 1;
        }
        else
        {
            status = 0;
        }

        return status;
    }
}
