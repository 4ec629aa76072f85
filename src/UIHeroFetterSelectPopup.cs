using System.Collections.Generic;
using cylemex;
using PublicMessage;
using UnityEngine;

/// <summary>
/// 外援选择: the heroes that may fill the outside fetter slot the show popup (or the slot's tip)
/// was opened for (heroFetterManager.SlotPositionIndex). A hero may help when it is not on the team
/// (heroFetterManager.mSelectedHero), not in another slot, and shares its group (heromutex) with no
/// team hero and no other outside hero. A click sends the slots with that hero in place and closes
/// the popup; the manager redraws the show popup on the reply.
/// </summary>
public class UIHeroFetterSelectPopup : GUIPopupBase
{
    private UIButton mCloseBtn;
    private UILabel mTitleLabel;
    private GameObject mGridObj;
    private UIDragScrollView mDragBg;
    private GameObject mEmptyTips;

    private CommonHeroGrid mHeroGrid;

    public override void OnInit(object message = null)
    {
        InitObject();
        EventDelegate.Add(mCloseBtn.onClick, OnCloseClick);
        InitGrid();
        CreateHeroItem();
    }

    private void InitObject()
    {
        mCloseBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "CloseBtn", true);
        mTitleLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "TitleLabel", true);
        mGridObj = GameUtils.FindDeepChild(gameObject, "Grid").gameObject;
        mDragBg = GameUtils.FindDeepChild<UIDragScrollView>(gameObject, "ScrollDragBG", true);
        mEmptyTips = GameUtils.FindDeepChild(gameObject, "EmptyTips").gameObject;
    }

    private void InitGrid()
    {
        mHeroGrid = mGridObj.AddComponent<CommonHeroGrid>();
        mHeroGrid.arrangement = UICustomGrid.Arrangement.Vertical;
        mHeroGrid.maxPerLine = 5;
        mHeroGrid.cellWidth = 120f;
        mHeroGrid.cellHeight = 120f;
        mHeroGrid.xOffset = 90f;
        mHeroGrid.yOffset = 60f;
        mHeroGrid.bgScrollView = mDragBg;
    }

    private void CreateHeroItem()
    {
        HeroFetterManager fetterManager = MainCtroller._instance.heroFetterManager;
        mTitleLabel.text = string.Format("选择外援英雄({0})", fetterManager.SlotPositionIndex + 1);

        List<msgHeroInfo> heroList = GetCanSelectHero(fetterManager);
        MainCtroller._instance.heroBagManager.SortHeroList(heroList);

        mHeroGrid.ClearData();
        for (int i = 0; i < heroList.Count; i++)
        {
            CommonHeroData data = new CommonHeroData((uint)i, 0.84745765f, OnHeroItemClick);
            data.msgHero = heroList[i];
            mHeroGrid.AddData(data);
        }
        mHeroGrid.Reposition();
        mHeroGrid.SetDragAmount(0f, 0f);
        mEmptyTips.SetActive(heroList.Count == 0);
    }

    /// <summary>
    /// The owned heroes that may take the slot: the slot's own hero (being replaced) does not
    /// block anyone.
    /// </summary>
    private List<msgHeroInfo> GetCanSelectHero(HeroFetterManager fetterManager)
    {
        List<int> lockMutex = new List<int>();
        List<ulong> lockUID = new List<ulong>();
        for (int i = 0; i < fetterManager.mSelectedHero.Count; i++)
        {
            lockUID.Add(fetterManager.mSelectedHero[i].u_uniqueid);
            AddMutex(lockMutex, fetterManager.mSelectedHero[i]);
        }
        for (int i = 0; i < fetterManager.mOutsideFetterHeroUID.Count; i++)
        {
            ulong uid = fetterManager.mOutsideFetterHeroUID[i];
            msgHeroInfo outsideHero;
            if (i == fetterManager.SlotPositionIndex || uid == 0 || !MainCtroller._instance.AllHeroInfoDic.TryGetValue(uid, out outsideHero))
            {
                continue;
            }
            lockUID.Add(uid);
            AddMutex(lockMutex, outsideHero);
        }

        List<msgHeroInfo> heroList = new List<msgHeroInfo>();
        foreach (var item in MainCtroller._instance.AllHeroInfoDic)
        {
            HERO_INFO info = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(item.Value.u_heroid);
            if (info == null || lockUID.Contains(item.Key) || lockMutex.Contains(info.heromutex))
            {
                continue;
            }
            heroList.Add(item.Value);
        }
        return heroList;
    }

    private static void AddMutex(List<int> lockMutex, msgHeroInfo heroInfo)
    {
        HERO_INFO info = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(heroInfo.u_heroid);
        if (info != null && info.heromutex != 0 && !lockMutex.Contains(info.heromutex))
        {
            lockMutex.Add(info.heromutex);
        }
    }

    private void OnHeroItemClick(CommonHeroItem heroItem)
    {
        if (heroItem.heroInfo == null)
        {
            return;
        }
        Globals.Instance.AudioMgr.PlaySound("Click");
        HeroFetterManager fetterManager = MainCtroller._instance.heroFetterManager;
        List<ulong> uids = new List<ulong>(fetterManager.mOutsideFetterHeroUID);
        uids[fetterManager.SlotPositionIndex] = heroItem.heroInfo.u_uniqueid;
        fetterManager.HeroModifyOutsideFetterRequest(uids);
        DoClose();
    }

    private void OnCloseClick()
    {
        DoClose();
    }
}
