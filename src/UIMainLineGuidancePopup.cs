/*
 * Shows the guidance entries for one main-line task and sends a click on an entry to another
 * screen, popup or request. OnInit receives a list of two objects: the task row the player
 * clicked, whose BG child carries the MainLineTaskItem with the task data, and the panel that
 * holds the task popup's model slot. That panel's depth is saved, raised while this popup is open,
 * and put back in PreClose. CreateItem builds one entry per id in the task's guidance string and
 * passes the last open_type code to each entry's click handler. After a click on any id except 18
 * or 19, the handler closes both this popup and the task popup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIMainLineGuidancePopup : GUIPopupBase
{
    private UISprite mBG;
    private UIScrollView mScrol;
    private UIGrid mGrid;
    private UIButton mCloseBtn;
    private GameObject mItemPrefab;

    private UILabel mTitleLabel;

    /// <summary>
    /// Replaced in OnInit by the message list: index 0 is the clicked task row and index 1 is the
    /// model panel.
    /// </summary>
    private List<GameObject> list = new List<GameObject>();
    private cylemex.PRIMARY_PATH mData;
    private UIPanel mPanel;
    /// <summary>
    /// Original depth of mPanel, saved in OnInit and written back in PreClose.
    /// </summary>
    private int mDepth;
    private cylemex.HERO_INFO mTempHeroInfo;
    public override void OnInit(object message = null)
    {
        // Without a message there is no task data, so no entries are built.
        if (message == null)
            return;

        list = message as List<GameObject>;
        // The task popup adds MainLineTaskItem to each row's BG child, so the task data is read
        // from that child rather than from the row root.
        mData = list[0].gameObject.FindDeepChild("BG").GetComponent<MainLineTaskItem>().Data;
        mPanel = list[1].GetComponent<UIPanel>();
        mDepth = mPanel.depth;
        // The depth is set 10 above the panel of this popup's parent; the old value stays in
        // mDepth until PreClose.
        mPanel.depth = base.transform.parent.GetComponent<UIPanel>().depth + 10;
        // InitGameObject must run first, because CreateItem uses mGrid and mItemPrefab, which it
        // looks up.
        InitGameObject();
        CreateItem();
        CreateHeroModel();
    }

    private void InitGameObject()
    {
        mBG = base.gameObject.FindDeepChild<UISprite>("BG");
        mScrol = base.gameObject.FindDeepChild<UIScrollView>("Scroll View");
        mGrid = base.gameObject.FindDeepChild<UIGrid>("Grid");
        mCloseBtn = base.gameObject.FindDeepChild<UIButton>("CloseBtn");
        mItemPrefab = ResourcesLoader.Load<GameObject>("MainLine/UIMainLineTaskGuidance");
        mTitleLabel = base.gameObject.FindDeepChild<UILabel>("TitleLabel");

        mCloseBtn.onClick.Add(new EventDelegate(() =>
        {
            OnCloseClick();
        }));
    }

    private void CreateItem()
    {
        // guidance holds semicolon-separated ids, so "3;5;12" gives [3,5,12] and three entries in
        // that order; int.Parse throws on an empty or non-numeric part.
        int[] array = Array.ConvertAll<string, int>((mData.guidance).Split(';'), int.Parse);
        string[] str1 = mData.open_type.Split(';');
        // Only the last open_type value counts, so "1;4" gives taskType 4.
        int taskType = int.Parse(str1[str1.Length - 1]);
        for (int i = 0; i < array.Length; i++)
        {
            // Copying into a per-iteration local makes each click delegate capture its own id
            // instead of the shared loop counter.
            int type = array[i];
            GameObject itemObj = NGUITools.AddChild(mGrid.gameObject, mItemPrefab);
            UILabel infoLabel = itemObj.transform.Find("InfoLabel").GetComponent<UILabel>();
            UIButton itemBtn = itemObj.transform.Find("BG").GetComponent<UIButton>();
            itemBtn.onClick.Add(new EventDelegate(() =>
            {
                OnGoGuidancePopupClick(type, taskType);
            }));
            // The text key is the id with "yindaoKEY" appended, so id 5 looks up "5yindaoKEY".
            infoLabel.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(array[i] + "yindaoKEY");
        }
        // Asks the UIGrid to lay out the newly added entries on its next update.
        mGrid.repositionNow = true;
    }

    private void CreateHeroModel()
    {
        mTempHeroInfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(110257);
    }

    /// <summary>
    /// Maps an open_type code to a MainLineTaskItemType. Codes 2 and 4 through 13 each have their
    /// own value; any other code, such as 1 or 3, falls back to UpDevour, the same value as code 8.
    /// </summary>
    private MainLineTaskItemType GetMainLineTaskType(int type)
    {
        MainLineTaskItemType typeenum;
        switch (type)
        {
            case 2:
                typeenum = MainLineTaskItemType.TOneHero;
                break;
            case 4:
                typeenum = MainLineTaskItemType.UpStar;
                break;
            case 5:
                typeenum = MainLineTaskItemType.UpLevel;
                break;
            case 6:
                typeenum = MainLineTaskItemType.UpSkillLevel;
                break;
            case 7:
                typeenum = MainLineTaskItemType.UpOvergild;
                break;
            case 8:
                typeenum = MainLineTaskItemType.UpDevour;
                break;
            case 9:
                typeenum = MainLineTaskItemType.UpEquipCompound;
                break;
            case 10:
                typeenum = MainLineTaskItemType.UpEquipLevel;
                break;
            case 11:
                typeenum = MainLineTaskItemType.UpEquipNull;
                break;
            case 12:
                typeenum = MainLineTaskItemType.UpRuneIntensify;
                break;
            case 13:
                typeenum = MainLineTaskItemType.UpRuneNull;
                break;
            default:
                typeenum = MainLineTaskItemType.UpDevour;
                break;
        }
        return typeenum;
    }

    /// <summary>
    /// type is the guidance id and taskType is the open_type code. typeenum is computed on every
    /// click, but only ids 4 and 14 use it.
    /// </summary>
    private void OnGoGuidancePopupClick(int type, int taskType)
    {
        MainLineTaskItemType typeenum = GetMainLineTaskType(taskType);
        Globals.Instance.AudioMgr.PlaySound("Click");
        switch (type)
        {
            case 1:
                GameUIManager.mInstance.ChangeSession<UIGoodsComposePanel>();
                break;
            case 2:
                GameUIManager.mInstance.ChangeSession<UIEquipLevelChoosePopup>();
                break;
            case 3:
                GameUIManager.mInstance.ChangeSession<UIBagPanel>();
                break;
            case 4:
                // The manager is refreshed with the task type before the hero bag opens with that
                // same type.
                Singleton<MainLineTaskManager>.Instance.RefreshMainLineDicInfo(typeenum, true);
                GameUIManager.mInstance.ChangeSession<UIHeroBagPanel>(null, true, typeenum);
                break;
            case 5:
                GUIPopupManager.Instance.CreatePopup<UIShopPopup>(null, ShopEnum.ItemShop, false, false);
                break;
            case 6:
                GUIPopupManager.Instance.CreatePopup<UIShopPopup>(null, ShopEnum.RuneShop, false, false);
                break;
            case 7:
                GUIPopupManager.Instance.CreatePopup<UIShopPopup>(null, ShopEnum.BlackShop, false, false);
                break;
            case 8:
                GUIPopupManager.Instance.CreatePopup<UIShopPopup>(null, ShopEnum.EquipShop, false, false);
                break;
            case 9:
                GameUIManager.mInstance.ChangeSession<UIHeroDecomposePanel>();
                break;
            case 10:
                GameUIManager.mInstance.ChangeSession<UIDrawCardsPanel>();
                break;
            case 11:
                // Ids 11, 16 and 17 each request copy info for a fixed map entry. Id 17 uses
                // CopyType.Always; the other two use CopyType.Time.
                LocalPlayer.mInstance.mCopySubSystem.RequestQueryCopyInfo(CopyType.Time, Singleton<ExcelReadManager>.Instance.GetActiveMapInfoByID(230039));
                break;
            case 12:
                GameUIManager.mInstance.ChangeSession<UIHeroDevourPanel>();
                break;
            case 13:
                GameUIManager.mInstance.ChangeSession<UICatchDollPanel>();
                break;
            case 14:
                Singleton<MainLineTaskManager>.Instance.RefreshMainLineDicInfo(typeenum, true);
                // Id 14 also stores the type on the manager before the rune equip panel opens.
                Singleton<MainLineTaskManager>.Instance.mainLineTaskType = typeenum;
                GameUIManager.mInstance.ChangeSession<UIRuneEquipPanel>(null, true, ItemType.Hero);
                break;
            case 15:
                MainCtroller._instance.mapManager.QueryHookInfoRequest(true);
                break;
            case 16:
                LocalPlayer.mInstance.mCopySubSystem.RequestQueryCopyInfo(CopyType.Time, Singleton<ExcelReadManager>.Instance.GetActiveMapInfoByID(230019));
                break;
            case 17:
                LocalPlayer.mInstance.mCopySubSystem.RequestQueryCopyInfo(CopyType.Always, Singleton<ExcelReadManager>.Instance.GetActiveMapInfoByID(230007));
                break;
            case 18:
            // Ids 18 and 19 only log a message and return early, so neither popup is closed.
            case 19:
                Debug.Log("功能开发中...");
                return;
            default:
                // An unknown id opens nothing but still reaches the two closes below.
                break;
        }
        // Every path except 18 and 19 closes this popup first and then the task popup.
        GUIPopupManager.Instance.ClosePopUp<UIMainLineGuidancePopup>("UIMainLineGuidancePopup");
        GUIPopupManager.Instance.ClosePopUp<UIMainLineTaskPopup>("UIMainLineTaskPopup");
    }

    private void OnCloseClick()
    {
        DoClose();
    }

    public override void PreClose()
    {
        // Restores the depth saved in OnInit.
        mPanel.depth = mDepth;
    }
}
