using System;
using System.Collections.Generic;
using cylemex;
using PublicMessage;
using UnityEngine;

/// <summary>
/// One material slot of UIHeroDetailsUpLevelPage (a child of HeroMaterialsBar). When levelling, slot
/// i holds the i-th hero experience item of the item table (item_num HeroExpItemNum, by id); when
/// breaking through, the i-th item of the level's row (HEROLEVEL lv_ID, needing lv_num of it). A
/// slot without an item is hidden. The slot shows the item and how many the bag holds (breaking
/// through: "held / needed"); a click selects it (SelectBG) and tells the page, or, with none held,
/// opens the item's ways to get it.
/// </summary>
public class HeroUpLevelMaterialsItem : MonoBehaviour
{
    /// <summary>
    /// item_num of the items that give a hero experience.
    /// </summary>
    public const uint HeroExpItemNum = 6;

    public msgHeroInfo mHeroInfo;
    public UISprite mSelectBG;

    private int mIndex;
    private GameObject[] mParents;
    private HeroUpOrBreak mType;
    private UIHeroDetailsUpLevelPage mPage;
    private Action<HeroUpLevelMaterialsItem> mAction;

    private uint mItemID;
    private uint mBreakCount;

    private UISprite mQuality;
    private UISprite mIcon;
    private UILabel mCountLabel;

    public void InitInfo(int index, GameObject[] parents, HeroUpOrBreak type, UIHeroDetailsUpLevelPage page, Action<HeroUpLevelMaterialsItem> action)
    {
        if (mSelectBG == null)
        {
            mSelectBG = GameUtils.FindDeepChild<UISprite>(gameObject, "SelectBG", true);
            mQuality = GameUtils.FindDeepChild<UISprite>(gameObject, "Quality", true);
            mIcon = GameUtils.FindDeepChild<UISprite>(gameObject, "Icon", true);
            mCountLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "CountLabel", true);
            UIEventListener.Get(gameObject).onClick = OnItemClick;
        }
        mIndex = index;
        mParents = parents;
        mType = type;
        mPage = page;
        mAction = action;
        mSelectBG.gameObject.SetActive(false);

        mItemID = 0;
        mBreakCount = 0;
        if (type == HeroUpOrBreak.Break)
        {
            HEROLEVEL levelInfo = Singleton<ExcelReadManager>.Instance.GetHeroLevelByID(mHeroInfo.u_level);
            if (levelInfo != null && levelInfo.lv_ID != "0")
            {
                string[] ids = levelInfo.lv_ID.Split(';');
                string[] nums = levelInfo.lv_num.Split(';');
                if (index < ids.Length)
                {
                    uint.TryParse(ids[index], out mItemID);
                    if (index < nums.Length)
                    {
                        uint.TryParse(nums[index], out mBreakCount);
                    }
                }
            }
        }
        else
        {
            List<uint> expItems = GetExpItemIDs();
            if (index < expItems.Count)
            {
                mItemID = expItems[index];
            }
        }

        gameObject.SetActive(mItemID != 0);
        if (mItemID != 0)
        {
            RefreshView();
        }
    }

    /// <summary>
    /// How many of the slot's item the bag holds, over all its stacks.
    /// </summary>
    public int GetCount()
    {
        int count = 0;
        List<msgItemInfo> list = GetGoodsList();
        for (int i = 0; i < list.Count; i++)
        {
            count += (int)list[i].u_count;
        }
        return count;
    }

    public int GetIndex()
    {
        return mIndex;
    }

    /// <summary>
    /// The bag's stacks of the slot's item, in the bag's order.
    /// </summary>
    public List<msgItemInfo> GetGoodsList()
    {
        List<msgItemInfo> list = new List<msgItemInfo>();
        if (mItemID == 0)
        {
            return list;
        }
        List<msgItemInfo> consumables = MainCtroller._instance.mConsumableGoodsList;
        for (int i = 0; i < consumables.Count; i++)
        {
            if (consumables[i].u_itemid == mItemID && consumables[i].u_count > 0)
            {
                list.Add(consumables[i]);
            }
        }
        return list;
    }

    /// <summary>
    /// How many of the item a break-through takes; 0 when levelling.
    /// </summary>
    public uint GetBreakCount()
    {
        return mBreakCount;
    }

    private void RefreshView()
    {
        GOODSITEM_INFO info = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(mItemID);
        if (info != null)
        {
            mIcon.spriteName = info.icon;
            mQuality.spriteName = GameUtils.QualitySpriteNameById(info.ID);
        }
        if (mType == HeroUpOrBreak.Break)
        {
            MainCtroller._instance.heroBagManager.SetUILabelValueAndColour(mCountLabel, (int)mBreakCount, GetCount(), "Icon");
        }
        else
        {
            mCountLabel.text = GetCount().ToString();
        }
    }

    private void OnItemClick(GameObject go)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        if (GetCount() <= 0)
        {
            GUIPopupManager.Instance.CreatePopup<UIItemGetWayPopup>(null, mItemID, false, false, 20);
            return;
        }
        for (int i = 0; i < mParents.Length; i++)
        {
            HeroUpLevelMaterialsItem item = mParents[i].GetComponent<HeroUpLevelMaterialsItem>();
            if (item != null && item.mSelectBG != null)
            {
                item.mSelectBG.gameObject.SetActive(item == this);
            }
        }
        mPage.mTempMaterialsItemIndex = mIndex;
        if (mAction != null)
        {
            mAction(this);
        }
    }

    /// <summary>
    /// The hero experience items of the item table, by id.
    /// </summary>
    private static List<uint> GetExpItemIDs()
    {
        ExcelReadManager excel = Singleton<ExcelReadManager>.Instance;
        if (excel.ItemInfoDic.Count == 0)
        {
            excel.LoadItemInfo();
        }
        List<uint> ids = new List<uint>();
        foreach (var item in excel.ItemInfoDic)
        {
            if (item.Value.item_num == HeroExpItemNum)
            {
                ids.Add(item.Key);
            }
        }
        ids.Sort();
        return ids;
    }
}
