/*
 * Popup that lets the player pick material heroes to devour into the hero passed as the message.
 * OnInit reads the hero's table row, caches the UI, loads the next devour level's row, then fills
 * a five-column grid with candidates from heroBagManager. The selection list is the same List
 * object as heroBagManager.HeroDevourMaterialsUniqueID, so each click edits the manager's list
 * directly. The select button closes and keeps those ids, the close button clears them first, and
 * PreClose asks the devour panel to refresh on both paths.
 */
using UnityEngine;
using PublicMessage;
using System;
using System.Collections.Generic;
using cylemex;

public class UIDevourSelectHeroPopup : GUIPopupBase
{
    UIHeroDevourPanel uIHeroDevourPanel;

    UIButton mCloseBtn;

    UILabel mTitleLabel;

    GameObject mScro;

    GameObject mHeroItemParent;

    UIButton mSelectBtn;

    UIDragScrollView mDragBg;

    UICommonHeroItemGrid mHeroItemGrid;

    msgHeroInfo mHeroInfo;

    HERO_INFO mHeroItemInfo;

    HEROEAT mHeroEat;

    List<msgHeroInfo> mHeroInfoList = new List<msgHeroInfo>();

    List<ulong> mSelectHeroList = new List<ulong>(); 

    /// <summary>
    /// A null message returns before anything is built. A message that is not a msgHeroInfo leaves
    /// mHeroInfo null, and the table lookup below then throws.
    /// </summary>
    public override void OnInit(object message = null)
    {
        if(message != null)
        {
            mHeroInfo = message as msgHeroInfo;
        }
        else
        {
            return;
        }

        mHeroItemInfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(mHeroInfo.u_heroid);

        GetGameObejct();

        // At u_devour 10 no HEROEAT row is loaded, so mHeroEat stays null and every limit below
        // counts as zero.
        if (mHeroInfo.u_devour == 10u)
        {
            MainCtroller._instance.heroBagManager.SetUILabelValueAndColour(mTitleLabel, 0, 0 ,Singleton<StringManager>.Instance.GetString("HeroDevourTitle"));        
        }
        else
        {
            // Loads the row for the next level, so u_devour 3 reads level 4.
            mHeroEat = Singleton<ExcelReadManager>.Instance.GetHeroEatByLevel((int)mHeroInfo.u_devour + 1);
        }
    
        StartInit();
        BindClickEvent();
        CreateHeroItem();

    }

    /// <summary>
    /// Must run before StartInit and BindClickEvent, which read these fields.
    /// </summary>
    void GetGameObejct()
    {

        uIHeroDevourPanel = MainCtroller._instance.heroBagManager.DevourPanel; 

        mDragBg = GameUtils.FindDeepChild<UIDragScrollView>(gameObject, "ScrolDragBG");

        mCloseBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "CloseBtn");

        mTitleLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "TitleLabel");

        mScro = GameUtils.FindDeepChild(gameObject, "ScrollView").gameObject;

        mHeroItemParent = GameUtils.FindDeepChild(gameObject, "Grid").gameObject;

        mSelectBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "SelectBtn");

    }

    void StartInit()
    {
        mHeroInfoList = MainCtroller._instance.heroBagManager.GetDevourHero(mHeroInfo);

        // Assigns the manager's list by reference, not as a copy.
        mSelectHeroList = MainCtroller._instance.heroBagManager.HeroDevourMaterialsUniqueID;

        // The title shows this limit against the current pick count.
        int mHeroNum = (mHeroEat != null)?(int)mHeroEat.hero_num:0;

        MainCtroller._instance.heroBagManager.SetUILabelValueAndColour(mTitleLabel, mHeroNum, mSelectHeroList.Count, Singleton<StringManager>.Instance.GetString("HeroDevourTitle"));

        mHeroItemGrid = mHeroItemParent.AddComponent<UICommonHeroItemGrid>();

        mHeroItemGrid.arrangement = UICustomGrid.Arrangement.Vertical;

        mHeroItemGrid.maxPerLine = 5;

        mHeroItemGrid.cellWidth = 120f;

        mHeroItemGrid.cellHeight = 120f;

        mHeroItemGrid.yOffset = 60;

        mHeroItemGrid.xOffset = 90;

        mHeroItemGrid.bgScrollView = mDragBg;

    }

    void BindClickEvent()
    {
        EventDelegate.Add(mCloseBtn.onClick, delegate ()
        {
            OnClosePopup();
        });

        EventDelegate.Add(mSelectBtn.onClick, delegate ()
        {
            OnSelectHeroClick();
        });
    }

    void OnSelectHeroClick()
    {
        if (MainCtroller._instance.heroBagManager.HeroDevourMaterialsUniqueID.Count != 0)
        {
            uIHeroDevourPanel.isShowAddAttribute = true;
        }
        else
        {
            uIHeroDevourPanel.isShowAddAttribute = false;
        }
        DoClose();
    }


    //创建item
    void CreateHeroItem()
    {
        //清空数据
        mHeroItemGrid.ClearData();

        //创建item
        for (int i = 0; i < mHeroInfoList.Count; i++)
        {
            // The index i is passed to the data object and OnItemClick is registered as each
            // item's callback.
            UICommonHeroData mHeroData = new UICommonHeroData(i, 1, true, OnItemClick);

            mHeroData.heroInfo = mHeroInfoList[i];

            // Heroes already in the selection start shaded.
            if (mSelectHeroList.Contains(mHeroInfoList[i].u_uniqueid))
            {
                mHeroData.isRefreshItemShade = true;
            }

            mHeroItemGrid.AddData(mHeroData);
        }

        mHeroItemGrid.Reposition(true, true);

        // Focuses on the first selected id if any, otherwise SetFocus is given 0.
        if (mSelectHeroList.Count > 0)
        {
            mHeroItemGrid.SetFocus(mSelectHeroList[0], 0.02f);
        }else
        {
            mHeroItemGrid.SetFocus(0, 0.02f);
        }
    }

    void OnItemClick(UICommonHeroItem heroItem)
    {
        // An active shade marks the hero as selected, so this click deselects it.
        if (heroItem.mShade.activeSelf)
        {
            heroItem.heroData.isRefreshItemShade = false;

            heroItem.mShade.SetActive(false);

            mHeroItemGrid.RefreshData(heroItem.heroData.GetID(), heroItem.heroData, true);

            mSelectHeroList.Remove(heroItem.msgheroInfo.u_uniqueid);
        }
        else
        {
            heroItem.heroData.isRefreshItemShade = true;

            heroItem.mShade.SetActive(true);

            mHeroItemGrid.RefreshData(heroItem.heroData.GetID(), heroItem.heroData, true);

            // Appending puts new ids at the end, which keeps index 0 as the oldest pick.
            mSelectHeroList.Add(heroItem.msgheroInfo.u_uniqueid);

            int mMaxHeroNum = (mHeroEat != null) ? (int)mHeroEat.hero_num : 0;

            // Over the limit, the oldest id is dropped and every other item no longer in the list loses
            // its shade. E.g. with limit 2, picking A, B, C leaves the list as B, C with B and C shaded.
            if (mSelectHeroList.Count > mMaxHeroNum)
            {
                mSelectHeroList.RemoveAt(0);

                List<BaseData> tempList = mHeroItemGrid.mDatas;

                for (int i = 0; i < tempList.Count; i++)
                {
                    UICommonHeroData tempData = (UICommonHeroData)tempList[i];

                    // For each data entry, every child item is checked. Visible items other than
                    // the clicked one whose ids are no longer listed lose their shade.
                    for (int j = 0; j < mHeroItemGrid.transform.childCount; j++)
                    {
                        UICommonHeroItem tempItem = mHeroItemGrid.transform.GetChild(j).GetComponent<UICommonHeroItem>();

                        if (tempItem.heroData.GetID() != heroItem.heroData.GetID() && !mSelectHeroList.Contains(tempItem.msgheroInfo.u_uniqueid))
                        {
                            tempItem.heroData.isRefreshItemShade = false;

                            mHeroItemGrid.RefreshData(tempItem.heroData.GetID(), tempItem.heroData, true);

                            tempItem.mShade.SetActive(false);
                        }
                    }

                    // Clears the flag on data entries too, including those with no visible item.
                    if (tempData.GetID() != heroItem.heroData.GetID() && tempData.isRefreshItemShade && !mSelectHeroList.Contains(tempData.heroInfo.u_uniqueid))
                    {
                        tempData.isRefreshItemShade = false;
                    }
                }

            }

        }
        // The title is refreshed after every click, in both branches.
        int mHeroNum = (mHeroEat != null) ? (int)mHeroEat.hero_num : 0; 

        MainCtroller._instance.heroBagManager.SetUILabelValueAndColour(mTitleLabel, mHeroNum, mSelectHeroList.Count, Singleton<StringManager>.Instance.GetString("HeroDevourTitle"));
    }

    void OnClosePopup()
    {
        // Because the list is shared, clearing it discards the picks in heroBagManager as well.
        mSelectHeroList.Clear();
        DoClose();
    }

    public override void PreClose()
    {
        // Runs on both close paths, so the devour panel refreshes whether the selection was kept
        // or cleared.
        uIHeroDevourPanel.RefreshDevourData(null,false);
    }
}
