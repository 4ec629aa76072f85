/*
 * Lets the player choose the heroes and consumable materials spent on a star upgrade, or just
 * lists the materials returned from an upgrade. OnInit picks the mode from its message. A
 * HeroLStarSystem payload leads to hero-and-material selection in TheSame or OtherHero mode. A
 * bare WindowShowHeroType of Goods shows only the returned-goods grid. In selection mode the
 * chosen lists are taken from heroBagManager, changed by the click callbacks, and then written
 * back on confirm or cleared on close, while the title shows selected against needed counts.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using PublicMessage;
using cylemex;
using UnityEngine.Events;

public class UILStarSelectHeroPopup : GUIPopupBase
{
    #region 界面组件

    private UIButton mCloseBtn;

    private UILabel mTitleLabel;

    private GameObject mHeroItemParent;

    private UIButton mSelectBtn;

    #endregion

    /// <summary>
    /// Chooses the branch taken in InitData, OnSelectHeroClick and OnCloseClick; the Goods value
    /// only reaches the returned-goods setup in OnInit.
    /// </summary>
    private WindowShowHeroType mHeroType;

    private msgHeroInfo msgheroinfo;

    //被选择升星的宠物数据//
    private HERO_INFO mHeroInfo;

    /// <summary>
    /// Merge row whose lv_num string supplies the required selection counts parsed in InitData.
    /// </summary>
    private HEROMERGE mHeroMerge;

    //引导的Label//
    private UILabel mLabel;

    //当前展示的英雄//
    private List<msgHeroInfo> mHeroInfoList = new List<msgHeroInfo>();

    //选中英雄的数量--根据升级用的英雄数量不同//
    private int[] mSelectHeroCount;

    //升星需要的英雄//
    private int mNeedHeroCount;

    //选中的英雄//
    private List<ulong> mSelectHeroList = new List<ulong>();

    //选中的道具 [ID]
    private List<ulong> mSelectGoodsList = new List<ulong>();

    //选中道具的数量
    private List<uint> mSelectGoodsCount = new List<uint>();

    //放置英雄的Grid//
    private CommonGoodsAndHeroGrid goodsAndHeroGrid;

    //UIDrag拖拽界面时的背景
    private UIDragScrollView mDragBg;

    private CommonGoodsGrid itemGrid;

    /// <summary>
    /// Stays null in returned-goods mode, so StartOnClick has no callback to run there.
    /// </summary>
    private HeroLStarSystem mSystemData = null;

    /// <summary>
    /// The message may be a HeroLStarSystem or a boxed WindowShowHeroType; the as-cast yields null
    /// for the boxed enum, which is then unboxed, and any other payload type makes that unboxing
    /// cast throw.
    /// </summary>
    public override void OnInit(object message = null)
    {
        if (message != null)
        {
            mSystemData = message as HeroLStarSystem;
            if (mSystemData == null)
            {
                // A boxed mode other than Goods returns without finding components or binding any
                // button.
                mHeroType = (WindowShowHeroType)message;
                if (mHeroType == WindowShowHeroType.Goods)
                {
                    InitObject();
                    ReturnGoodsEventBind();
                    InitReturnGoodsData();
                }
                return;
            }
            else
            {
                msgheroinfo = mSystemData.mHeroInfo;
                mHeroType = mSystemData.Type;
                mLabel = mSystemData.Label;
            }
        }
        else
        {
            // With a null message nothing is initialised, so the popup has no bound buttons.
            return;
        }
        // InitObject must come first because EventBind and InitData both use the components it
        // finds.
        InitObject();
        EventBind();
        InitData();
    }

    /// <summary>
    /// 初始化面板组件
    /// </summary>
    private void InitObject()
    {
        mCloseBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "CloseBtn");
        mTitleLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "TitleLabel");
        // Both modes add their grid component to this child, so it must exist under the popup.
        mHeroItemParent = GameUtils.FindDeepChild(gameObject, "Grid").gameObject;
        mSelectBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "SelectBtn");
        mDragBg = GameUtils.FindDeepChild<UIDragScrollView>(gameObject, "ScrolDragBG");
    }

    /// <summary>
    /// Returned-goods mode hides the close button and relabels the select button, so that button
    /// becomes the only way out.
    /// </summary>
    private void InitReturnGoodsData()
    {
        mCloseBtn.gameObject.SetActive(false);
        mSelectBtn.transform.GetChild(0).GetComponent<UILabel>().text = "确认";
        mTitleLabel.text = Singleton<StringManager>.Instance.GetString("HeroLStarReturnMaterials");
        // A fresh CommonGoodsGrid is added here each time this method runs.
        itemGrid = mHeroItemParent.AddComponent<CommonGoodsGrid>();
        itemGrid.arrangement = global::UICustomGrid.Arrangement.Vertical;
        itemGrid.maxPerLine = 5;
        itemGrid.cellWidth = 100f;
        itemGrid.cellHeight = 100f;
        itemGrid.yOffset = 50f;
        itemGrid.xOffset = 50f;
        itemGrid.bgScrollView = mDragBg;
        CreateReturnGoodsItem();
    }

    private void CreateReturnGoodsItem()
    {
        // The ID and count lists are read in parallel by index, so a count list shorter than the
        // ID list throws ArgumentOutOfRangeException in the loop below.
        List<uint> itemIDList = MainCtroller._instance.heroBagManager.HeroUpStarReturnGoodsID;
        List<uint> countList = MainCtroller._instance.heroBagManager.HeroUpStarReturnGoodsCount;

        List<msgItemInfo> itemInfoList = new List<msgItemInfo>();
        for (int i = 0; i < itemIDList.Count; i++)
        {
            msgItemInfo itemInfo = new msgItemInfo();
            itemInfo.u_itemid = itemIDList[i];
            itemInfo.u_count = countList[i];
            itemInfoList.Add(itemInfo);
        }

        for (int i = 0; i < itemInfoList.Count; i++)
        {
            // The loop index becomes the item's data id, so ids run 0, 1, 2 in list order.
            CommonGoodsData data = new CommonGoodsData((uint)i, 0.6451613f, false, OnReturnItemClick);
            data.itemInfo = itemInfoList[i];
            itemGrid.AddData(data);
        }
        itemGrid.SetFocus(0, 0.02f);
    }

    private void OnReturnItemClick(CommonGoodsItem goodsItem)
    {
        Singleton<GUIToolTipManager>.Instance.ShowRewardItemToolTip(goodsItem.transform, goodsItem.itemInfo, Vector3.zero, 25, HeroToolTipType.Special);
    }

    private void ReturnGoodsEventBind()
    {
        // Confirming in this mode only closes the popup, which still runs StartOnClick through
        // ClosePopup.
        EventDelegate.Add(mSelectBtn.onClick, delegate ()
        {
            ClosePopup();
        });
    }

    private void EventBind()
    {
        EventDelegate.Add(mCloseBtn.onClick, delegate ()
        {
            OnCloseClick();
        });
        EventDelegate.Add(mSelectBtn.onClick, delegate ()
        {
            OnSelectHeroClick();
        });
    }

    /// <summary>
    /// 初始化展示数据
    /// </summary>
    private void InitData()
    {
        mSelectBtn.transform.GetChild(0).GetComponent<UILabel>().text = "选中";
        // Grid cells here are larger than the returned-goods layout, with 120 by 120 cells instead
        // of 100 by 100.
        goodsAndHeroGrid = mHeroItemParent.AddComponent<CommonGoodsAndHeroGrid>();
        goodsAndHeroGrid.arrangement = global::UICustomGrid.Arrangement.Vertical;
        goodsAndHeroGrid.maxPerLine = 5;
        goodsAndHeroGrid.cellWidth = 120f;
        goodsAndHeroGrid.cellHeight = 120f;
        goodsAndHeroGrid.yOffset = 60f;
        goodsAndHeroGrid.xOffset = 90f;
        //拖拽界面是触发的背景
        goodsAndHeroGrid.bgScrollView = mDragBg;
        mHeroInfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(msgheroinfo.u_heroid);
        mHeroMerge = Singleton<ExcelReadManager>.Instance.GetHeroMergeByID(mHeroInfo.id); //UI界面选择猎魂的数量//
        // lv_num is split on semicolons and parsed as ints, e.g. "2;3" gives {2, 3}, and only
        // element 0 becomes mNeedHeroCount; an empty or non-numeric entry makes int.Parse throw
        // FormatException.
        mSelectHeroCount = Array.ConvertAll<string, int>(mHeroMerge.lv_num.Split(';'), int.Parse);
        if (mHeroType == WindowShowHeroType.TheSame)
        {
            // In this mode the title counts only mSelectHeroList, because the material lists are
            // not loaded from the manager here.
            mHeroInfoList = MainCtroller._instance.heroBagManager.GetTheSameStarHero(mHeroInfo.id, msgheroinfo.u_uniqueid);
            mSelectHeroList = MainCtroller._instance.heroBagManager.SelectTheSameHeroList;
            mNeedHeroCount = mSelectHeroCount[0];
            MainCtroller._instance.heroBagManager.SetUILabelValueAndColour(mTitleLabel, mNeedHeroCount, mSelectHeroList.Count, string.Format(Singleton<StringManager>.Instance.GetString("HeroLStarTitle_1"), Singleton<ExcelReadManager>.Instance.GetTextStringByKey(mHeroInfo.name_key)), default(Color));
        }
        else if (mHeroType == WindowShowHeroType.OtherHero)
        {
            mHeroInfoList = MainCtroller._instance.heroBagManager.GetAtWillTSHero(mHeroInfo.id, msgheroinfo.u_uniqueid);
            mSelectHeroList = MainCtroller._instance.heroBagManager.SelectAtWillTSHeroList;

            // OtherHero mode also restores earlier material picks and their counts, so
            // SelectItemNum starts from the previous total.
            mSelectGoodsList = MainCtroller._instance.heroBagManager.SelectUpStarMaterialList;
            mSelectGoodsCount = MainCtroller._instance.heroBagManager.SelectUpStarMaterialCount;

            mNeedHeroCount = mSelectHeroCount[0];
            MainCtroller._instance.heroBagManager.SetUILabelValueAndColour(mTitleLabel, mNeedHeroCount, SelectItemNum(), Singleton<StringManager>.Instance.GetString("HeroLStarTitle_2"), default(Color));
        }

        CreateUpStarMaterial();
    }

    /// <summary>
    /// 创建升星所需要的材料
    /// </summary>
    private void CreateUpStarMaterial()
    {
        // Clearing first keeps a rebuild from duplicating cells.
        goodsAndHeroGrid.ClearData();

        //获得消耗品列表//
        List<msgItemInfo> itemList = MainCtroller._instance.GetAllGoodsList(2u);

        // A null consumables list skips the goods section, and only heroes are shown.
        if (itemList != null)
        {
            foreach (msgItemInfo itemInfo in itemList)
            {
                GOODSITEM_INFO mInfo = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(itemInfo.u_itemid);
                // An item is listed only when its item_num is 7 and its camp_ef_num equals the
                // star of the hero being upgraded.
                if (mInfo.item_num == 7u && mInfo.camp_ef_num == mHeroInfo.star)
                {
                    // The id is the grid's current cell count, so goods and heroes share one
                    // running index; two goods get ids 0 and 1, and the first hero gets 2.
                    CommonGoodsData data = new CommonGoodsData((uint)goodsAndHeroGrid.mDatas.Count, 1f, false, OnGoodsItemClick);
                    data.itemInfo = itemInfo;
                    // Items picked on an earlier opening come back highlighted.
                    if (mSelectGoodsList != null && mSelectGoodsList.Contains(itemInfo.u_uniqueid))
                    {
                        data.isSelect = true;
                    }

                    CommonGoodsAndHeroData goodsData = new CommonGoodsAndHeroData();
                    // Type 0 marks a goods cell and type 1 a hero cell.
                    goodsData.type = 0;
                    goodsData.goodsData = data;
                    goodsData.size = 120;
                    goodsAndHeroGrid.AddData(goodsData);
                }
            }
        }

        for (int i = 0; i < mHeroInfoList.Count; i++)
        {
            CommonHeroData data = new CommonHeroData((uint)goodsAndHeroGrid.mDatas.Count, 1f, OnHeroItemClick);
            data.msgHero = mHeroInfoList[i];
            data.isShowHavePlay = true;
            // Heroes already in the restored selection list open highlighted.
            if (mSelectHeroList.Contains(mHeroInfoList[i].u_uniqueid))
            {
                data.isSelect = true;
            }

            CommonGoodsAndHeroData goodsAndHeroData = new CommonGoodsAndHeroData();
            goodsAndHeroData.type = 1;
            goodsAndHeroData.heroData = data;
            goodsAndHeroData.size = 120;
            goodsAndHeroGrid.AddData(goodsAndHeroData);
        }
        // Layout runs once after every cell is added.
        goodsAndHeroGrid.Reposition();
    }

    /// <summary>
    /// 道具点击回调
    /// </summary>
    /// <param name="goodsItem"></param>
    private void OnGoodsItemClick(CommonGoodsItem goodsItem)
    {
        //取消材料
        if (goodsItem.isSelect)
        {
            goodsItem.ShowHighLight(false);
            // mSelectGoodsList and mSelectGoodsCount are parallel lists, so the same index is
            // removed from both to keep IDs and counts aligned.
            int index = mSelectGoodsList.FindIndex(x => x == goodsItem.msgItem.u_uniqueid);
            if (index >= 0)
            {
                mSelectGoodsList.RemoveAt(index);
                mSelectGoodsCount.RemoveAt(index);
            }
        }
        else  //选择材料
        {
            // Once the total already meets the requirement, further material clicks are ignored.
            if (mNeedHeroCount <= SelectItemNum())
                return;

            goodsItem.ShowHighLight(true);
            // Only the smaller of the stack size and the remaining need is taken. With a need of 5
            // and 2 heroes chosen, 3 remain: a stack of 2 adds 2, and a stack of 10 adds 3, which
            // brings the total to exactly 5.
            if (goodsItem.msgItem.u_count < (mNeedHeroCount - SelectItemNum()))  //物品数量小于需要的数量
            {
                if (!mSelectGoodsList.Contains(goodsItem.msgItem.u_uniqueid))
                {
                    mSelectGoodsList.Add(goodsItem.msgItem.u_uniqueid);
                    mSelectGoodsCount.Add(goodsItem.msgItem.u_count);
                }
            }
            else  //物品数量满足需要的数量
            {
                if (!mSelectGoodsList.Contains(goodsItem.msgItem.u_uniqueid))
                {
                    mSelectGoodsList.Add(goodsItem.msgItem.u_uniqueid);
                    mSelectGoodsCount.Add((uint)(mNeedHeroCount - SelectItemNum()));
                }
            }
        }
        // The title is refreshed after both selecting and deselecting, and shows the total against
        // the requirement.
        MainCtroller._instance.heroBagManager.SetUILabelValueAndColour(mTitleLabel, mNeedHeroCount, SelectItemNum(), Singleton<StringManager>.Instance.GetString("HeroLStarTitle_2"), default(Color));
    }

    /// <summary>
    /// 英雄点击回调
    /// </summary>
    /// <param name="heroItem"></param>
    private void OnHeroItemClick(CommonHeroItem heroItem)
    {
        // Deselecting passes false to ShowHighLight, because isSelect is still true at that
        // moment.
        if (heroItem.heroData.isSelect)
        {
            heroItem.ShowHighLight(!heroItem.heroData.isSelect);
            mSelectHeroList.Remove(heroItem.heroInfo.u_uniqueid);
        }
        else
        {
            if (SelectItemNum() >= mNeedHeroCount)
                return;
            // A hero that cannot be decomposed is not selected, though the title below is still
            // refreshed.
            if (heroItem.heroData.isCanDecompose)
            {
                heroItem.ShowHighLight(!heroItem.heroData.isSelect);
                mSelectHeroList.Add(heroItem.heroInfo.u_uniqueid);
            }
        }
        MainCtroller._instance.heroBagManager.SetUILabelValueAndColour(mTitleLabel, mNeedHeroCount, SelectItemNum(), Singleton<StringManager>.Instance.GetString("HeroLStarTitle_2"), default(Color));
    }

    /// <summary>
    /// Adds every stored material count and one per selected hero; for example, counts {2, 1} with
    /// 2 heroes give 5.
    /// </summary>
    private int SelectItemNum()
    {
        int mCount = 0;

        if (mSelectGoodsCount != null)
        {
            for (int i = 0; i < mSelectGoodsCount.Count; i++)
            {
                mCount += (int)mSelectGoodsCount[i];
            }
        }

        mCount += mSelectHeroList.Count;

        return mCount;
    }

    #region 被废弃的方法
    /// <summary>
    /// 在宠物这片区域里面选中英雄
    /// </summary>
    /// <param name="heroItem"></param>
    private void OnItemClick(UICommonHeroItem heroItem)
    {
        if (heroItem.mShade.activeSelf)
        {
            heroItem.heroData.isRefreshItemShade = false;
            heroItem.mShade.SetActive(false);
            mSelectHeroList.Remove(heroItem.msgheroInfo.u_uniqueid);
        }
        else
        {
            if (mSelectHeroList.Count >= mNeedHeroCount)
                return;

            heroItem.heroData.isRefreshItemShade = true;
            heroItem.mShade.SetActive(true);
            mSelectHeroList.Add(heroItem.msgheroInfo.u_uniqueid);
        }

        if (mHeroType == WindowShowHeroType.OtherHero)
        {
            MainCtroller._instance.heroBagManager.SetUILabelValueAndColour(mTitleLabel, mNeedHeroCount, mSelectHeroList.Count, Singleton<StringManager>.Instance.GetString("HeroLStarTitle_2"), default(Color));
        }
        else if (mHeroType == WindowShowHeroType.TheSame)
        {
            MainCtroller._instance.heroBagManager.SetUILabelValueAndColour(mTitleLabel, mNeedHeroCount, mSelectHeroList.Count, string.Format(Singleton<StringManager>.Instance.GetString("HeroLStarTitle_1"), Singleton<ExcelReadManager>.Instance.GetTextStringByKey(mHeroInfo.name_key)), default(Color));
        }
    }
    #endregion

    private void OnSelectHeroClick()
    {
        if (mHeroType == WindowShowHeroType.TheSame)
        {
            // The chosen lists are assigned back to the manager, so the next opening restores them
            // through InitData.
            MainCtroller._instance.heroBagManager.SelectTheSameHeroList = mSelectHeroList;
        }
        else if (mHeroType == WindowShowHeroType.OtherHero)
        {
            MainCtroller._instance.heroBagManager.SelectAtWillTSHeroList = mSelectHeroList;
            MainCtroller._instance.heroBagManager.SelectUpStarMaterialList = mSelectGoodsList;
            MainCtroller._instance.heroBagManager.SelectUpStarMaterialCount = mSelectGoodsCount;
        }

        // The caller's guide label gets the final selected-against-needed count before the popup
        // closes.
        MainCtroller._instance.heroBagManager.SetUILabelValueAndColour(mLabel, mNeedHeroCount, SelectItemNum(), "Icon", default(Color));
        ClosePopup();
    }

    private void OnCloseClick()
    {
        //清空当前界面的选择英雄ID
        if (mHeroType == WindowShowHeroType.TheSame)
        {
            // Closing clears the manager's stored selections for the current mode instead of
            // saving them.
            MainCtroller._instance.heroBagManager.SelectTheSameHeroList.Clear();
        }
        else if (mHeroType == WindowShowHeroType.OtherHero)
        {
            MainCtroller._instance.heroBagManager.SelectAtWillTSHeroList.Clear();
            MainCtroller._instance.heroBagManager.SelectUpStarMaterialList.Clear();
            MainCtroller._instance.heroBagManager.SelectUpStarMaterialCount.Clear();
        }

        MainCtroller._instance.heroBagManager.SetUILabelValueAndColour(mLabel, mNeedHeroCount, SelectItemNum(), "Icon", default(Color));
        ClosePopup();
    }

    /// <summary>
    /// The payload callback runs before DoClose.
    /// </summary>
    private void ClosePopup()
    {
        StartOnClick();
        DoClose();
    }

    private void StartOnClick()
    {
        // mSystemData is set only in selection mode, and its callback is optional.
        if (mSystemData != null)
        {
            if (mSystemData.mAction != null)
            {
                mSystemData.mAction();
            }
        }
    }

    public override void DoPrePosTween()
    {
    }

    public override void PreClose()
    {
    }
}
