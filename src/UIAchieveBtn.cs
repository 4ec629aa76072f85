/*
 * Drives a top-level achievement tab button that can expand into secondary tab buttons. StartInit
 * groups the tab's achievements by their secondary tab types, wires an NGUI toggle in group 1 and
 * a click listener, and shows the name and finish reminder. The first click selects the tab and
 * shows all its achievements. Later clicks open or close the secondary tabs, which are built once
 * on the first open. The chosen tab hands its achievement list to
 * AchievementManager.SetCurrentContent.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using cylemex;

/// <summary>
/// Input for one top-level tab: its type, its achievements, its reminder and selection flags, and
/// an optional callback run after clicks and toggle changes.
/// </summary>
public class UIAchieveBtnData
{
    public UInt32 tabType;
    public List<ACHIEVE> achieveList;
    public Boolean isRemind;
    public Boolean isSelect;
    public Action clickAction;

    public UIAchieveBtnData(UInt32 tabType, List<ACHIEVE> achieves, Boolean isSelect = false, Boolean isRemind = false)
    {
        this.tabType = tabType;
        this.achieveList = achieves;
        this.isRemind = isRemind;
        this.isSelect = isSelect;
    }
}

public class UIAchieveBtn : MonoBehaviour
{
    public UIAchieveBtnData btnData;
    private Dictionary<UInt32, List<ACHIEVE>> secAchieveTabDic = new Dictionary<uint, List<ACHIEVE>>();
    private GameObject highLight;
    private GameObject finishRemind;
    private UITable secondTab;
    private UILabel nameLabel;
    private GameObject up;
    private GameObject down;
    private GameObject secTabObj;
    private UIToggle toggle;
    /// <summary>
    /// Counts clicks since the tab was last selected. While the count is 0, a click only selects
    /// the tab and does not toggle the secondary tabs.
    /// </summary>
    private Int32 count = 0;
    /// <summary>
    /// Set once the secondary buttons exist, so later opens only reactivate them.
    /// </summary>
    private Boolean isInit = false;
    private Boolean isOpen = false;
    private List<UISecAchieveTabBtn> secBtnList;

    internal void StartInit(object data)
    {
        // Order matters here: the grouping must exist before InitHighLight, and InitObject must
        // run before any method that uses the found objects.
        this.btnData = (UIAchieveBtnData)data;
        this.GetSecAchieveTabDic();
        this.InitObject();
        this.InitToggle();
        this.InitHighLight();
        this.InitName();
        this.InitFinishRemind();
        Singleton<EventManager>.Instance.AddEventListener(EventId.AchieveBtnRefresh, RefreshFinishRemind);
        up.SetActive(false);
        down.SetActive(true);
    }

    private void InitObject()
    {
        toggle = this.gameObject.AddComponent<UIToggle>();
        highLight = this.transform.Find("HighLight").gameObject;
        finishRemind = this.transform.Find("FinishRemind").gameObject;
        up = this.transform.Find("Up").gameObject;
        down = this.transform.Find("Down").gameObject;
        secondTab = GameUtils.FindDeepChild<UITable>(gameObject, "SecondTab");
        nameLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "NameLabel");
        secTabObj = ResourcesLoader.Load<GameObject>("TaskAchieve/SecAchieveBtn");
        EventDelegate.Add(toggle.onChange, new EventDelegate.Callback(this.ToggleChange));
        UIEventListener.Get(this.gameObject).onClick = new UIEventListener.VoidDelegate(this.BtnClick);
    }

    private void InitToggle()
    {
        // Toggles that share group 1 are exclusive. Selecting another top-level tab therefore
        // turns this one off and fires ToggleChange with false.
        toggle.group = 1;
        toggle.activeSprite = highLight.GetComponent<UISprite>();
    }

    private void InitName()
    {
        nameLabel.text = Singleton<StringManager>.Instance.GetString(string.Format("AchieveTab0_{0}", this.btnData.tabType));
    }

    private void InitHighLight()
    {
        if (this.btnData.isSelect)
        {
            this.SetAchieveItemList();
            this.toggle.Set(true);
        }
    }

    private void InitFinishRemind()
    {
        this.finishRemind.SetActive(this.btnData.isRemind);
    }

    public void RefreshFinishRemind()
    {
        // When the tab is open, each secondary button recomputes its own reminder. An open tab
        // with no secondary buttons returns before its own reminder is updated.
        if (btnData.isRemind && isOpen)
        {
            if (secBtnList == null || secBtnList.Count <= 0)
            {
                return;
            }
            for (Int32 i = 0; i < secBtnList.Count; i++)
            {
                secBtnList[i].RefreshFinishRemind();
            }
        }
        // The tab's own reminder is recomputed with secondary tab 0 and then shown.
        this.btnData.isRemind = Singleton<AchievementManager>.Instance.AchieveFinishRemind(this.btnData.tabType, 0);
        this.finishRemind.SetActive(this.btnData.isRemind);
    }

    private void ToggleChange()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        // Secondary tabs follow the toggle only after a first click. Turning the toggle off resets
        // the click count and the arrows, so the next click just selects the tab again.
        if (this.count > 0)
        {
            this.SecondTabState(this.toggle.value);
        }
        if (!this.toggle.value)
        {
            this.count = 0;
            this.up.SetActive(false);
            this.down.SetActive(true);
        }
        if (this.btnData.clickAction != null)
        {
            this.btnData.clickAction();
        }
    }

    private void GetSecAchieveTabDic()
    {
        foreach (ACHIEVE Achievement in this.btnData.achieveList)
        {
            // An achievement can list several secondary types separated by ';'. For example,
            // tabsec_type 2;5 adds the achievement to the lists for keys 2 and 5, at most once
            // each.
            String[] tabsecType = Achievement.tabsec_type.Split(';');
            for (Int32 i = 0; i < tabsecType.Length; i++)
            {
                if (!this.secAchieveTabDic.ContainsKey(UInt32.Parse(tabsecType[i])))
                {
                    this.secAchieveTabDic.Add(UInt32.Parse(tabsecType[i]), new List<ACHIEVE>());
                }
                if (!this.secAchieveTabDic[UInt32.Parse(tabsecType[i])].Contains(Achievement))
                {
                    this.secAchieveTabDic[UInt32.Parse(tabsecType[i])].Add(Achievement);
                }
            }
        }
    }

    private void InitSecondTab()
    {
        // Old secondary buttons are destroyed and the list is emptied, so the buttons are rebuilt
        // from the dictionary with one per key.
        NGUITools.DestroyChildren(this.secondTab.transform);
        if (secBtnList == null)
        {
            this.secBtnList = new List<UISecAchieveTabBtn>();
        }
        if (secBtnList.Count > 0)
        {
            secBtnList.Clear();
        }
        foreach (KeyValuePair<UInt32, List<ACHIEVE>> pair in this.secAchieveTabDic)
        {
            GameObject _go = NGUITools.AddChild(this.secondTab.gameObject, this.secTabObj);
            _go.AddComponent<UIDragScrollView>();
            UISecAchieveTabBtn _btn = _go.AddComponent<UISecAchieveTabBtn>();
            UISecAchieveTabData data = new UISecAchieveTabData(pair.Key, SecTabSetTrue);
            data.tabType = btnData.tabType;
            // Each secondary button gets this tab's type and its own reminder, and calls
            // SecTabSetTrue with its key when it is selected.
            data.isRemind = Singleton<AchievementManager>.Instance.AchieveFinishRemind(btnData.tabType, pair.Key);
            _btn.StartInit(data);
            secBtnList.Add(_btn);
        }
        this.secondTab.gameObject.SetActive(true);
        this.secondTab.Reposition();
        this.isInit = true;
    }

    private void BtnClick(GameObject go)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        if (this.count <= 0)
        {
            this.count++;
            this.SetAchieveItemList();
        }
        else
        {
            // When the tab is open, any selected secondary toggle is cleared and the content is
            // reset to the whole tab list before closing.
            if (this.isOpen)
            {
                UIToggle[] pairs = this.secondTab.GetComponentsInChildren<UIToggle>();
                for (Int32 i = 0; i < pairs.Length; i++)
                {
                    if (pairs[i].value)
                    {
                        pairs[i].Set(false);
                        this.SetAchieveItemList();
                    }
                }
            }
            // OpenOrClose reads the isOpen field before SecondTabState flips it. A closed tab
            // shows Up, and an open tab shows Down.
            this.OpenOrClose(this.isOpen);
            this.SecondTabState(!this.isOpen);
            if (this.btnData.clickAction != null)
            {
                this.btnData.clickAction();
            }
        }
    }

    private void SecondTabState(Boolean open)
    {
        if (open)
        {
            if (!this.isInit)
            {
                this.InitSecondTab();
            }
            else
            {
                this.secondTab.gameObject.SetActive(true);
            }
        }
        else
        {
            // Closing clears every secondary toggle before hiding the table.
            UIToggle[] pairs = this.secondTab.GetComponentsInChildren<UIToggle>();
            for (Int32 i = 0; i < pairs.Length; i++)
            {
                pairs[i].Set(false);
            }
            this.secondTab.gameObject.SetActive(false);
        }
        this.isOpen = open;
    }

    private void OpenOrClose(Boolean open)
    {
        this.up.SetActive(!this.isOpen);
        this.down.SetActive(this.isOpen);
    }

    private void SecTabSetTrue(UInt32 secTabType)
    {
        this.SetAchieveItemList(secTabType);
    }

    private void SetAchieveItemList(UInt32 secTabType = 0)
    {
        List<ACHIEVE> selectAchieves = new List<ACHIEVE>();
        // Secondary type 0 selects the whole tab list. An unknown key leaves the list empty, so
        // the content shown is cleared.
        if (secTabType == 0)
        {
            selectAchieves = this.btnData.achieveList;
        }
        else
        {
            if (this.secAchieveTabDic.ContainsKey(secTabType))
            {
                this.secAchieveTabDic.TryGetValue(secTabType, out selectAchieves);
            }
        }
        Singleton<AchievementManager>.Instance.SetCurrentContent(selectAchieves);
    }

    private void OnDestroy()
    {
        Singleton<EventManager>.Instance.RemoveEventListener(EventId.AchieveBtnRefresh);
    }
}
