using System.Collections.Generic;
using UnityEngine;
using PublicMessage;

/// <summary>
/// 符文穿戴界面. Opened with ItemType.Hero: the owned heroes, the rune slots of the chosen hero
/// and the runes in the bag (worn by no hero). A slot with a rune opens its tip, which offers
/// removing it; a bag rune opens its tip, which offers putting it in the chosen slot (or the first
/// empty open one). The tips also lead to strengthening. Slots open with the player's level: the
/// first four at 30, all at 40. The state (hero, slot, rune) lives in MainCtroller's runeManager,
/// which redraws this screen (RefreshShow) after each equip reply.
/// </summary>
public class UIRuneEquipPanel : GameUISession
{
    private UIButton backBtn;
    private UIButton decomposeBtn;
    private UIGrid heroGrid;
    private UILabel heroName;
    private UIGrid runeSlotGrid;
    private GameObject runeGridObj;
    private UIRuneInfoItemGrid runeGrid;
    private UIDragScrollView bgDrag;
    private UILabel runeCount;
    private GameObject runeItemPrefab;

    private List<CommonHeroItem> heroItems = new List<CommonHeroItem>();

    protected override void OnPostLoadGUI(object data = null)
    {
        MainCtroller._instance.userManager.DisplayUIUserInfo();
        InitObject();
        EventAdd();
        // The hero chosen on the last visit stays chosen while the player still owns it.
        UIRuneManager runeManager = MainCtroller._instance.runeManager;
        if (runeManager.mHeroItemInfo != null && !MainCtroller._instance.AllHeroInfoDic.ContainsKey(runeManager.mHeroItemInfo.u_uniqueid))
        {
            runeManager.mHeroItemInfo = null;
        }
        runeManager.mRuneItemInfo = null;
        RefreshShow();
    }

    private void InitObject()
    {
        backBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn", true);
        decomposeBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "DecomposeBtn", true);
        heroGrid = GameUtils.FindDeepChild<UIGrid>(gameObject, "HeroGrid", true);
        heroName = GameUtils.FindDeepChild<UILabel>(gameObject, "HeroName", true);
        runeSlotGrid = GameUtils.FindDeepChild<UIGrid>(gameObject, "RuneSlotGrid", true);
        runeGridObj = GameUtils.FindDeepChild(gameObject, "RuneGrid").gameObject;
        bgDrag = GameUtils.FindDeepChild<UIDragScrollView>(gameObject, "BgDrag", true);
        runeCount = GameUtils.FindDeepChild<UILabel>(gameObject, "RuneCount", true);
        runeItemPrefab = ResourcesLoader.Load<GameObject>("RunePanel/UIRuneShowItem");

        // The grid is added at runtime, so its layout is set here: four runes to a line.
        runeGrid = runeGridObj.AddComponent<UIRuneInfoItemGrid>();
        runeGrid.arrangement = UICustomGrid.Arrangement.Vertical;
        runeGrid.maxPerLine = 4;
        runeGrid.cellWidth = 110f;
        runeGrid.cellHeight = 110f;
        runeGrid.gapWidth = 8f;
        runeGrid.gapHeight = 8f;
        runeGrid.xOffset = 55f;
        runeGrid.yOffset = 55f;
        runeGrid.bgScrollView = bgDrag;
    }

    private void EventAdd()
    {
        EventDelegate.Add(backBtn.onClick, BackClick);
        EventDelegate.Add(decomposeBtn.onClick, DecomposeClick);
        for (int i = 0; i < runeSlotGrid.transform.childCount; i++)
        {
            uint slot = (uint)i;
            UIEventListener.Get(runeSlotGrid.transform.GetChild(i).gameObject).onClick = go => SlotClick(slot);
        }
    }

    /// <summary>
    /// 刷新界面: the heroes, the chosen hero's slots and the bag runes, from the current data.
    /// </summary>
    public void RefreshShow()
    {
        RefreshHeroList();
        RefreshSlots();
        RefreshRuneBag();
    }

    /// <summary>
    /// Heroes by level, highest first; the chosen one is highlighted (the first when none is
    /// chosen).
    /// </summary>
    private void RefreshHeroList()
    {
        UIRuneManager runeManager = MainCtroller._instance.runeManager;
        List<msgHeroInfo> heroes = new List<msgHeroInfo>(MainCtroller._instance.AllHeroInfoDic.Values);
        heroes.Sort((a, b) =>
        {
            if (a.u_level != b.u_level)
            {
                return -a.u_level.CompareTo(b.u_level);
            }
            return a.u_heroid.CompareTo(b.u_heroid);
        });
        if (runeManager.mHeroItemInfo == null && heroes.Count > 0)
        {
            runeManager.mHeroItemInfo = heroes[0];
        }

        NGUITools.DestroyChildren(heroGrid.transform);
        heroItems.Clear();
        foreach (msgHeroInfo hero in heroes)
        {
            CommonHeroItem heroItem = CommonHeroItem.Create(heroGrid.gameObject, 0.8f, HeroClick);
            if (heroItem == null)
            {
                continue;
            }
            heroItem.RefreshHeroItemProperty(hero);
            heroItem.ShowHighLight(runeManager.mHeroItemInfo != null && hero.u_uniqueid == runeManager.mHeroItemInfo.u_uniqueid);
            heroItems.Add(heroItem);
        }
        heroGrid.repositionNow = true;

        heroName.text = HeroName(runeManager.mHeroItemInfo);
    }

    /// <summary>
    /// Each slot: its lock while closed, the highlight when chosen, and the rune it holds (child
    /// "RuneItem").
    /// </summary>
    private void RefreshSlots()
    {
        UIRuneManager runeManager = MainCtroller._instance.runeManager;
        msgHeroInfo hero = runeManager.mHeroItemInfo;
        int openCount = SlotOpenCount();
        for (int i = 0; i < runeSlotGrid.transform.childCount; i++)
        {
            Transform slot = runeSlotGrid.transform.GetChild(i);
            slot.Find("Lock").gameObject.SetActive(i >= openCount);
            slot.Find("HighLight").gameObject.SetActive(hero != null && i < openCount && i == runeManager.mRuneSlotPartIndex);

            Transform old = slot.Find("RuneItem");
            if (old != null)
            {
                NGUITools.Destroy(old.gameObject);
            }
            msgItemInfo rune = GetSlotRune(hero, i);
            if (rune == null || runeItemPrefab == null)
            {
                continue;
            }
            GameObject runeObj = NGUITools.AddChild(slot.gameObject, runeItemPrefab);
            runeObj.name = "RuneItem";
            UIRuneInfoItem runeItem = runeObj.AddComponent<UIRuneInfoItem>();
            runeItem.Init(runeObj);
            uint slotIndex = (uint)i;
            runeItem.Refresh(new UIRuneInfoItemData(rune, i, 1f, false, item => SlotClick(slotIndex)));
        }
    }

    /// <summary>
    /// Runes no hero wears, best first.
    /// </summary>
    private void RefreshRuneBag()
    {
        runeGrid.ClearData();
        List<msgItemInfo> runes = MainCtroller._instance.GetAllGoodsList((uint)GoodsType.RUNE, true);
        runes.Sort(MainCtroller._instance.bagManager.SortByQuality);
        runeCount.text = runes.Count.ToString();
        if (runes.Count <= 0)
        {
            runeGrid.ClearGridItem();
            return;
        }
        for (int i = 0; i < runes.Count; i++)
        {
            runeGrid.AddData(new UIRuneInfoItemData(runes[i], i, 1f, false, BagRuneClick));
        }
        runeGrid.SetFocusFirst();
    }

    private string HeroName(msgHeroInfo hero)
    {
        if (hero == null)
        {
            return string.Empty;
        }
        cylemex.HERO_INFO info = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(hero.u_heroid);
        return info != null ? Singleton<ExcelReadManager>.Instance.GetTextStringByKey(info.name_key) : string.Empty;
    }

    /// <summary>
    /// Slots open by the player's level: none below 30, four from 30, all from 40.
    /// </summary>
    private int SlotOpenCount()
    {
        uint level = MainCtroller._instance.m_UserInfo.u_level;
        if (level >= 40)
        {
            return runeSlotGrid.transform.childCount;
        }
        if (level >= 30)
        {
            return Mathf.Min(4, runeSlotGrid.transform.childCount);
        }
        return 0;
    }

    /// <summary>
    /// The rune in a slot of hero, or null when the slot is empty (an empty item, or past the
    /// hero's list).
    /// </summary>
    private msgItemInfo GetSlotRune(msgHeroInfo hero, int slot)
    {
        if (hero == null || slot >= hero.m_rune.Count)
        {
            return null;
        }
        msgItemInfo rune = hero.m_rune[slot];
        if (rune == null || rune.u_uniqueid == 0)
        {
            return null;
        }
        return rune;
    }

    private void HeroClick(CommonHeroItem heroItem)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        UIRuneManager runeManager = MainCtroller._instance.runeManager;
        runeManager.mHeroItemInfo = heroItem.heroInfo;
        runeManager.mRuneSlotPartIndex = 0;
        foreach (CommonHeroItem item in heroItems)
        {
            item.ShowHighLight(item == heroItem);
        }
        heroName.text = HeroName(heroItem.heroInfo);
        RefreshSlots();
    }

    /// <summary>
    /// 符文槽点击: a closed slot tells when it opens; a slot with a rune shows its tip (remove); an
    /// empty one becomes the slot the next rune goes in.
    /// </summary>
    private void SlotClick(uint slot)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        UIRuneManager runeManager = MainCtroller._instance.runeManager;
        if (runeManager.mHeroItemInfo == null)
        {
            return;
        }
        if (slot >= SlotOpenCount())
        {
            Singleton<AlertManager>.Instance.DelayAlert(slot < 4 ? "玩家30级开启" : "玩家40级开启");
            return;
        }
        runeManager.mRuneSlotPartIndex = slot;
        msgItemInfo rune = GetSlotRune(runeManager.mHeroItemInfo, (int)slot);
        if (rune != null)
        {
            runeManager.IsSlotPosition = true;
            runeManager.mRuneItemInfo = rune;
            Singleton<GUIToolTipManager>.Instance.ShowRuneItemToolTip(transform, rune, Vector3.zero);
        }
        RefreshSlots();
    }

    /// <summary>
    /// 背包符文点击: its tip, offering to put it in the chosen slot, or in the first empty open
    /// slot when the chosen one holds a rune.
    /// </summary>
    private void BagRuneClick(UIRuneInfoItem runeItem)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        UIRuneManager runeManager = MainCtroller._instance.runeManager;
        if (runeManager.mHeroItemInfo == null)
        {
            return;
        }
        int openCount = SlotOpenCount();
        if (openCount <= 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert("玩家30级开启");
            return;
        }
        if (runeManager.mRuneSlotPartIndex >= openCount || GetSlotRune(runeManager.mHeroItemInfo, (int)runeManager.mRuneSlotPartIndex) != null)
        {
            for (int i = 0; i < openCount; i++)
            {
                if (GetSlotRune(runeManager.mHeroItemInfo, i) == null)
                {
                    runeManager.mRuneSlotPartIndex = (uint)i;
                    break;
                }
            }
        }
        if (runeManager.mRuneSlotPartIndex >= openCount)
        {
            runeManager.mRuneSlotPartIndex = 0;
        }
        runeManager.IsSlotPosition = false;
        runeManager.mRuneItemInfo = runeItem.GetRuneDataInfo();
        RefreshSlots();
        Singleton<GUIToolTipManager>.Instance.ShowRuneItemToolTip(transform, runeManager.mRuneItemInfo, Vector3.zero);
    }

    private void DecomposeClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        GameUIManager.mInstance.ChangeSession<UIRuneDecomposePanel>();
    }

    private void BackClick()
    {
        GameUIManager.mInstance.GoBackSession();
    }

    protected override void OnPreDestroyGUI()
    {
        // The tip hangs under the UI root, so it is put away with the screen.
        GameObject tip = Singleton<GUIToolTipManager>.Instance.RuneToolTipGo;
        if (tip != null)
        {
            tip.SetActive(false);
        }
        MainCtroller._instance.runeManager.mRuneItemInfo = null;
        MainCtroller._instance.userManager.HideUIUserInfo();
    }
}
