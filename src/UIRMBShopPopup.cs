/*
 * Paid shop popup that builds one UIRMBShopItem per table row whose shoptype is 1. StartInitData
 * reads the player's purchase record, finds the widgets, binds the back button, copies the token
 * shop table into tokenShop, moves the month cards to the front and then instantiates the entries
 * in list order.
 */
using System.Collections.Generic;
using UnityEngine;
using cylemex;

/// <summary>
/// 充值商店界面
/// </summary>
public class UIRMBShopPopup : GUIPopupBase
{
    /// <summary>
    /// 返回
    /// </summary>
    private UIButton mBackBtn;


    private UIScrollView mScroll;
    private UIGrid mGrid;
    private GameObject mItemPrefab;

    private List<uint> myRecordShop;

    private List<TOKENSHOP> tokenShop = new List<TOKENSHOP>();

    public override void OnInit(object message = null)
    {
        StartInitData();

    }

    public void StartInitData()
    {
        myRecordShop = MainCtroller._instance.rmbShopManager.MyRecordShop;

        InitGameObject();
        EventBind();
        InitData();
        CreateItem();

    }

    private void InitGameObject()
    {
        mBackBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn");
        mScroll = GameUtils.FindDeepChild<UIScrollView>(gameObject, "Scroll");
        mGrid = GameUtils.FindDeepChild<UIGrid>(gameObject, "Grid");
        mItemPrefab = ResourcesLoader.Load<GameObject>("ShopPanel/UIRMBShopItem");
    }


    private void EventBind()
    {
        EventDelegate.Add(mBackBtn.onClick, OnClosePopupClick);
    }

    private void InitData()
    {

        TOKENSHOP mShop1 = ExcelReadManager.Instance.GetTokenShopInfo(270001);

        Dictionary<uint, TOKENSHOP> tokenShopDic = ExcelReadManager.Instance.TokenShopDic;

        foreach (KeyValuePair<uint, TOKENSHOP> item in tokenShopDic)
        {
            tokenShop.Add(item.Value);
        }


        List<TOKENSHOP> monthCards = new List<TOKENSHOP>();
        for (int i = 0; i < tokenShop.Count; i++)
        {
            // Ids 270001 and 270002 are the ones CreateItem gives the month card type.
            if (tokenShop[i].id == 270001 || tokenShop[i].id == 270002)
            {
                monthCards.Add(tokenShop[i]);

            }
        }
        //按照价格对月卡进行排序
        monthCards.Sort(delegate (TOKENSHOP x, TOKENSHOP y)
        {
            // The negated comparison sorts by price from highest to lowest, so a price of 3000
            // lands before 650.
            return -x.price.CompareTo(y.price);
        });

        for (int i = 0; i < monthCards.Count; i++)
        {
            // Overwrites the first monthCards.Count slots of tokenShop with the sorted month
            // cards; the rows that were in those slots are replaced, not moved.
            tokenShop[i] = monthCards[i];
        }




    }

    private void CreateItem()
    {
        for (int i = 0; i < tokenShop.Count; i++)
        {
            // Rows with any other shoptype get no entry.
            if (tokenShop[i].shoptype == 1)
            {
                GameObject go = NGUITools.AddChild(mGrid.gameObject, mItemPrefab as GameObject);
                UIRMBShopItemData data;

                if (tokenShop[i].id == 270001 || tokenShop[i].id == 270002)
                {
                    data = new UIRMBShopItemData(RMBShopItemType.MonthCard, tokenShop[i].id);

                }
                else
                {
                    data = new UIRMBShopItemData(RMBShopItemType.Diamond, tokenShop[i].id);
                }
                var pItem = go.AddComponent<UIRMBShopItem>();

                // Every entry receives the same record list reference that the popup read from the
                // shop manager.
                pItem.InitInfo(data, myRecordShop);

            }
        }

        // Runs after all children are added so the scroll view resets and the grid lays out the
        // new entries on its next update.
        mScroll.ResetPosition();
        mGrid.repositionNow = true;
    }
    private void OnClosePopupClick()
    {

        DoClose();
    }

    public override void PreClose()
    {
    }

}
