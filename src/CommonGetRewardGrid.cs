/*
 * Builds reward list rows: the grid creates one row per data entry from the GetRewardItem prefab.
 * Each row shows an icon, a localized name and an x-prefixed count. Item ids 0 to 8 stand for
 * currencies with fixed name keys and money icons; any other id is looked up in the item table.
 */
using UnityEngine;
using PublicMessage;

public class CommonGetRewardGrid : UICustomGrid
{
    /// <summary>
    /// Returns null when the prefab cannot be loaded. Otherwise it attaches the row script, caches
    /// its parts through StartInit, and adds UIDragScrollView so dragging a row scrolls the
    /// enclosing scroll view.
    /// </summary>
    protected override UICustomGridItem CreateGridItem()
    {
        GameObject createObj = ResourcesLoader.Load<GameObject>("RewardPanel/GetRewardItem");
        if (createObj == null)
        {
            return null;
        }
        GameObject childItem = NGUITools.AddChild(gameObject, createObj);
        CommonGetRewardItem script = childItem.AddComponent<CommonGetRewardItem>();
        script.StartInit();
        childItem.AddComponent<UIDragScrollView>();
        return script;
    }
}

public class CommonGetRewardItem : UICustomGridItem
{
    private UISprite mIcon;
    private UILabel mNum;
    private UILabel mName;

    private CommonGetRewardData curData;
    private CommonRewardItem rewardItem;

    /// <summary>
    /// Must run before Refresh: finds the Item, Name and Count children and builds the icon view on
    /// the Item sprite at 0.8 scale.
    /// </summary>
    public void StartInit()
    {
        mIcon = transform.Find("Item").GetComponent<UISprite>();
        mName = transform.Find("Name").GetComponent<UILabel>();
        mNum = transform.Find("Count").GetComponent<UILabel>();

        rewardItem = CommonRewardItem.Create(mIcon.gameObject, Vector3.zero, 0.8f);
    }

    /// <summary>
    /// Skips the redraw when handed the same data object it already shows.
    /// </summary>
    public override void Refresh(object data)
    {
        if ((CommonGetRewardData)data == curData)
        {
            return;
        }

        curData = (CommonGetRewardData)data;
        RefreshData();
    }

    /// <summary>
    /// Maps the id to a name key and a MoneyReward type. The types match the id for 0 to 6, but id
    /// 7 uses 9 and id 8 uses 7. For example, itemId 8 with count 40 shows the DollCoin text, x40
    /// and money type 7.
    /// </summary>
    private void RefreshData()
    {
        if (curData.itemId == 0)
        {
            mName.text = Singleton<StringManager>.Instance.GetString("Coin");
            mNum.text = string.Format("x{0}", curData.count);

            MoneyReward reward = new MoneyReward(0, 0);
            rewardItem.Refresh(reward);
        }
        else if (curData.itemId == 1)
        {
            mName.text = Singleton<StringManager>.Instance.GetString("Diamond");
            mNum.text = string.Format("x{0}", curData.count);

            MoneyReward reward = new MoneyReward(1, 0);
            rewardItem.Refresh(reward);
        }
        else if (curData.itemId == 2)
        {
            mName.text = Singleton<StringManager>.Instance.GetString("Exp");
            mNum.text = string.Format("x{0}", curData.count);

            MoneyReward reward = new MoneyReward(2, 0);
            rewardItem.Refresh(reward);
        }
        else if (curData.itemId == 3)
        {
            mName.text = Singleton<StringManager>.Instance.GetString("RuneChip");
            mNum.text = string.Format("x{0}", curData.count);

            MoneyReward reward = new MoneyReward(3, 0);
            rewardItem.Refresh(reward);
        }
        else if (curData.itemId == 4)
        {
            mName.text = Singleton<StringManager>.Instance.GetString("EquipCoin");
            mNum.text = string.Format("x{0}", curData.count);

            MoneyReward reward = new MoneyReward(4, 0);
            rewardItem.Refresh(reward);
        }
        else if (curData.itemId == 5)
        {
            mName.text = Singleton<StringManager>.Instance.GetString("Honor");
            mNum.text = string.Format("x{0}", curData.count);

            MoneyReward reward = new MoneyReward(5, 0);
            rewardItem.Refresh(reward);
        }
        else if (curData.itemId == 6)
        {
            mName.text = Singleton<StringManager>.Instance.GetString("Physics");
            mNum.text = string.Format("x{0}", curData.count);

            MoneyReward reward = new MoneyReward(6, 0);
            rewardItem.Refresh(reward);
        }
        else if (curData.itemId == 7)
        {
            mName.text = Singleton<StringManager>.Instance.GetString("GuildCoin");
            mNum.text = string.Format("x{0}", curData.count);

            MoneyReward reward = new MoneyReward(9, 0);
            rewardItem.Refresh(reward);
        }
        else if (curData.itemId == 8)
        {
            mName.text = Singleton<StringManager>.Instance.GetString("DollCoin");
            mNum.text = string.Format("x{0}", curData.count);

            MoneyReward reward = new MoneyReward(7, 0);
            rewardItem.Refresh(reward);
        }
        else
        {
            // Other ids take the item's name key from the item table and resolve it through the
            // text table.
            string itemName = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(curData.itemId).name_str;
            string itemText = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(itemName);

            mName.text = itemText;
            mNum.text = string.Format("x{0}", curData.count);

            // The icon gets count 0; the amount appears only in the Count label.
            ItemAward reward = new ItemAward(0, 0);
            reward.itemId = curData.itemId;
            reward.count = 0;
            rewardItem.Refresh(reward);
        }
    }
}

public class CommonGetRewardData : BaseData
{
    /// <summary>
    /// Position in the list, returned as the row's ID.
    /// </summary>
    private uint index;
    public uint count;
    public uint itemId;

    public CommonGetRewardData(uint index, uint itemid, uint count)
    {
        this.index = index;
        this.itemId = itemid;
        this.count = count;
    }

    public override ulong GetID()
    {
        return index;
    }
}
