/*
 * Runs the rune decomposition screen: a scrolling list of runes filtered by quality toggles, a
 * grid of runes chosen for decomposition, and buttons to auto-fill, filter and decompose.
 * Selection state lives in RuneManager (mAllRuneList, mSelectRuneDic, mRuneItemList), and this
 * panel reads and renders it. OnPostLoadGUI finds the widgets, calls
 * RuneManager.RuneDecomposeInit, binds events, and then fills the list for the all-quality toggle.
 * curToggle and curOrder remember the active filter, so later rebuilds reuse it. Keys of
 * mSelectRuneDic double as child indexes of the selection grid. Destroying the panel calls
 * RuneManager.ListClear.
 */
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Security;
using PublicMessage;
using UnityEngine;


public class UIRuneDecomposePanel : GameUISession
{
    UIButton backBtn;
    UIButton filterBtn;
    UIButton fastIntoBtn;
    UIButton decomposeBtn;

    UIGrid selectRuneGrid;
    GameObject runePrefabs;

    UIToggle allQuality;
    UIToggle redQuality;
    UIToggle orangeQuality;
    UIToggle purpleQuality;
    UIToggle blueQuality;
    UIToggle greenQuality;
    UIToggle whiteQuality;

    UILabel runeChooseTitle;
    UIScrollViewLoop runeChooseScroll;
    /// <summary>
    /// Last checked toggle; together with curOrder, it lets HandleDoSomething and DecomposeFinish
    /// rebuild the same filtered list.
    /// </summary>
    UIToggle curToggle;
    /// <summary>
    /// Order value passed to GetSortRuneList: 0 for the all toggle and 1 through 6 for white
    /// through red, as bound in EventAdd.
    /// </summary>
    uint curOrder;
    /// <summary>
    /// Replaced on every RefreshSelectGrid pass with a delegate bound to a fresh
    /// UIRuneSelectGridItem.
    /// </summary>
    DelegateHandler handle;

    protected override void OnPostLoadGUI(object data = null)
    {
        // Widgets must be looked up before StartInit binds events to them, or the
        // EventDelegate.Add calls would get null buttons.
        InitObject();
        RuneManager.Instance.RuneDecomposeInit();
        StartInit();
    }
    void InitObject()
    {
        backBtn = GameUtils.FindDeepChild(gameObject,"BackBtn").GetComponent<UIButton>();
        fastIntoBtn = GameUtils.FindDeepChild(gameObject, "FastIntoBtn").GetComponent<UIButton>();
        decomposeBtn = GameUtils.FindDeepChild(gameObject, "DecomposeBtn").GetComponent<UIButton>();
        allQuality = GameUtils.FindDeepChild(gameObject, "AllQualityToggle").GetComponent<UIToggle>();
        redQuality = GameUtils.FindDeepChild(gameObject, "RedQualityToggle").GetComponent<UIToggle>();
        orangeQuality = GameUtils.FindDeepChild(gameObject, "OrangeQualityToggle").GetComponent<UIToggle>();
        purpleQuality = GameUtils.FindDeepChild(gameObject, "PurpleQualityToggle").GetComponent<UIToggle>();
        blueQuality = GameUtils.FindDeepChild(gameObject, "BlueQualityToggle").GetComponent<UIToggle>();
        greenQuality = GameUtils.FindDeepChild(gameObject, "GreenQualityToggle").GetComponent<UIToggle>();
        whiteQuality = GameUtils.FindDeepChild(gameObject, "WhiteQualityToggle").GetComponent<UIToggle>();
        selectRuneGrid = GameUtils.FindDeepChild(gameObject, "RuneDisplayGrid").GetComponent<UIGrid>();
        runeChooseTitle = GameUtils.FindDeepChild(gameObject, "RuneChooseTitle").GetComponent<UILabel>();
        runeChooseScroll = GameUtils.FindDeepChild(gameObject, "RuneChooseScroll").GetComponent<UIScrollViewLoop>();
        filterBtn = GameUtils.FindDeepChild(gameObject, "FilterBtn").GetComponent<UIButton>();
        runePrefabs = ResourcesLoader.Load<GameObject>("RunePanel/RuneItem");
    }
    void EventAdd()
    {
        EventDelegate.Add(backBtn.onClick, BackClick);
        EventDelegate.Add(decomposeBtn.onClick, DecomposeClick);
        EventDelegate.Add(fastIntoBtn.onClick, FastIntoClick);
        EventDelegate.Add(filterBtn.onClick, FilterClick);
        // onChange also fires when a toggle turns off; InitScroll returns early for an unchecked
        // toggle, so only the newly checked one rebuilds the list.
        EventDelegate.Add(allQuality.onChange, () => { InitScroll(allQuality, 0); });
        EventDelegate.Add(redQuality.onChange, () => { InitScroll(redQuality, 6); });
        EventDelegate.Add(orangeQuality.onChange, () => { InitScroll(orangeQuality, 5); });
        EventDelegate.Add(purpleQuality.onChange, () => { InitScroll(purpleQuality, 4); });
        EventDelegate.Add(blueQuality.onChange, () => { InitScroll(blueQuality, 3); });
        EventDelegate.Add(greenQuality.onChange, () => { InitScroll(greenQuality, 2); });
        EventDelegate.Add(whiteQuality.onChange, () => { InitScroll(whiteQuality, 1); });
    }
    void StartInit()
    {
        EventAdd();
        // Builds the first list without waiting for a toggle change; the list is filled only if
        // the all toggle is already checked.
        InitScroll(allQuality, 0);
    }

    
    void FilterClick()
    {
        GUIPopupManager.Instance.CreatePopup<UIFilterPopup>(gameObject);
    }
    void NeedRefresh()
    {
        RefreshSelectGrid();
        RefreshChooseTitle();
    }
    void HandleDoSomething()
    {
        InitScroll(curToggle, curOrder);
    }

    void RefreshChooseTitle()
    {
        int totalRuneCount = 0;
        int chooseRuneCount = 0;
        // Counts against the active filter without the false argument that InitScroll passes. For
        // example, 10 runes in the filter with 3 of them in the selection dictionary shows 3/10.
        List<msgItemInfo> allList = RuneManager.Instance.GetSortRuneList(RuneManager.Instance.mAllRuneList,curOrder);
        if (allList == null)
        {
            chooseRuneCount = 0;
            totalRuneCount = 0;
        }
        else
        {
            // Each rune is matched by ContainsValue against the selection dictionary, so selected
            // runes outside the current filter are not counted in either number.
            List<msgItemInfo> chooseList = allList.FindAll(s =>
            {
                if (RuneManager.Instance.mSelectRuneDic.ContainsValue(s))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            });
            chooseRuneCount = chooseList.Count;
            totalRuneCount = allList.Count;
        }
        runeChooseTitle.text = "符文数量：" + chooseRuneCount + "/" + totalRuneCount;
    }

    void FastIntoClick()
    {
        RuneManager.Instance.FastIntoRune();
    }
    /// <summary>
    /// Does nothing when the toggle is unchecked, so curToggle and curOrder change only for the
    /// toggle that became active.
    /// </summary>
    void InitScroll(UIToggle toggle, uint order)
    {
        if (toggle.value == true)
        {
            curToggle = toggle;
            curOrder = order;
            List<msgItemInfo> runeList = RuneManager.Instance.GetSortRuneList(RuneManager.Instance.mAllRuneList,order,false);
            if (runeList == null)
            {
                // With no runes, the scroll's first child is emptied directly because Init is not
                // called, and the title drops to 0/0.
                NGUITools.DestroyChildren(runeChooseScroll.transform.GetChild(0));
                RuneManager.Instance.mRuneItemList.Clear();
                RefreshChooseTitle();
                return;
            }
            List<object> list = runeList.ConvertAll(s =>
            {
                return (object)s;
            });
            // The shared item list is cleared before the scroll is reinitialised, and the empty
            // branch does the same.
            RuneManager.Instance.mRuneItemList.Clear();
            runeChooseScroll.Init(runePrefabs, list, new UIRuneDecomposeItem());
            // Moves the scroll view back to its start, so a newly filtered list is not shown at
            // the previous offset.
            runeChooseScroll.GetComponent<UIScrollView>().ResetPosition();
            RefreshChooseTitle();
        }
    }
    void RefreshSelectGrid()
    {
        // In each grid slot, the child at index 1 (a rune added by an earlier pass) is destroyed,
        // and the slot's first child is kept.
        for(int i = 0; i < selectRuneGrid.transform.childCount;i++)
        {
            if(selectRuneGrid.transform.GetChild(i).childCount > 1)
            {
                NGUITools.Destroy(selectRuneGrid.transform.GetChild(i).GetChild(1));
            }
        }
        UIRuneSelectGridItem gridItem = new UIRuneSelectGridItem();
        handle = new DelegateHandler(gridItem.InitItem);
        // Keys are slot indexes. A rune stored under key 2 is added under grid child 2, so every
        // key must be below the grid's child count. Null values leave their slot empty.
        foreach (int i in RuneManager.Instance.mSelectRuneDic.Keys)
        {
            if (RuneManager.Instance.mSelectRuneDic[i] != null)
            {
                GameObject obj = NGUITools.AddChild(selectRuneGrid.transform.GetChild(i).gameObject, runePrefabs);
                if (handle != null)
                {
                    handle(obj, RuneManager.Instance.mSelectRuneDic[i]);
                }
            }
        }
    }

    void DecomposeClick()
    {
        // Decomposition needs at least one selected rune; otherwise an alert is shown and nothing
        // is sent.
        if (RuneManager.Instance.GetSelectRuneDicCount() <= 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert("请放入分解符文");
            return;
        }
        List<ulong> idList = new List<ulong>();
        // Null slots are skipped, so idList holds only the unique ids of filled slots, in
        // dictionary order.
        foreach (msgItemInfo item in RuneManager.Instance.mSelectRuneDic.Values)
        {
            if (item != null)
            {
                idList.Add(item.u_uniqueid);
            }
        }
        RuneManager.Instance.RuneDecomposeRequest(idList);
    }
    void DecomposeFinish()
    {
        // Rebuilds the list with the remembered filter first, then redraws the selection grid.
        InitScroll(curToggle, curOrder);
        RefreshSelectGrid();
    }
    void BackClick()
    {
        GameUIManager.mInstance.GoBackSession();
        // After leaving the session, the user info display is refreshed with null data.
        MainCtroller._instance.userManager.DisplayUIUserInfo(null);
    }
    protected override void OnPreDestroyGUI()
    {
        // Releases RuneManager's lists when the panel goes away, so the next open starts from
        // RuneDecomposeInit.
        RuneManager.Instance.ListClear();
    }
  
}

/// <summary>
/// Fills a rune view placed in a selection grid slot and wires its click to
/// RuneManager.SelectItemClick with the same rune, passing the data object through as msgItemInfo.
/// </summary>
public class UIRuneSelectGridItem : UIGridTools.GridItemObj
{
    public void InitItem(GameObject obj,object data)
    {
        msgItemInfo temp = data as msgItemInfo;
        RuneManager.Instance.InitRuneItem(obj, temp);

        EventDelegate.Add(obj.GetComponent<UIButton>().onClick, () =>
        {
            RuneManager.Instance.SelectItemClick(temp);
        });
    }
}
