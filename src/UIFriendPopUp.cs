/*
 * Friend popup with four tabs: friends, recommended players, incoming requests and blacklist.
 * OnInit caches UI objects, turns each tab's Grid into a one-column FriendGrid, wires buttons and
 * toggles, subscribes to three refresh events, requests recommendations once and sets the red
 * dots; PreClose removes those subscriptions. Each tab's Set method reads a list from the friend
 * manager and rebuilds its grid only while that tab's toggle is on, tagging rows with display type
 * 0 to 3. Bulk buttons send uint.MaxValue as the user id.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIFriendPopUp : GUIPopupBase
{
    UIButton backBtn;
    UIToggle friendListTgl;
    UIToggle addFriendTgl;
    UIToggle appointFriendTgl;
    UIToggle blackListTgl;

    GameObject friendList;          //好友列表
    GameObject addFriend;           //添加好友
    GameObject appointFriend;       //申请好友（好友请求）
    GameObject blackList;           //黑名单

    UIButton receiveBtn;            //一键领取
    GameObject friendListGridObj;   //好友列表
    UILabel friendListNum;          //好友列表数量

    UIButton appointBtn;            //预约好友
    GameObject recommendFriGridObj; //推荐好友
    UIInput userIDInput;            //ID输入框

    UIButton delAllBtn;             //全部拒绝
    GameObject appointFriendGridObj;//申请好友
    UILabel receiveAppointNum;      //好友请求数量

    UIButton outAllBtn;             //全部移除
    GameObject blackListGridObj;    //黑名单
    UILabel blackListNum;           //黑名单数量

    FriendGrid friendListGrid;      //好友列表
    FriendGrid recommendListGrid;   //推荐好友
    FriendGrid appointListGrid;     //申请列表/好友请求
    FriendGrid blackListGrid;       //黑名单

    GameObject friendRed;
    GameObject appointRed;

    public override void OnInit(object message = null)
    {
        InitObject();

        // Grids must be created after InitObject, which finds their GameObjects.
        friendListGrid = InitGrid(friendListGridObj);
        recommendListGrid = InitGrid(recommendFriGridObj);
        appointListGrid = InitGrid(appointFriendGridObj);
        blackListGrid = InitGrid(blackListGridObj);

        EventBind();

        Singleton<EventManager>.Instance.AddEventListener(EventId.RefreshFriendApply, AppointListSet);
        Singleton<EventManager>.Instance.AddEventListener(EventId.RefreshFriend, FriendListSet);
        Singleton<EventManager>.Instance.AddEventListener(EventId.RefreshFriendBlackList, BlackListSet);

        // When the flag is already set, AddFriendSet shows whatever list the manager holds.
        if (!MainCtroller._instance.friendManager.isRecommended)
        {
            MainCtroller._instance.friendManager.RequestRecommendFriend();
        }

        // Dots are set here because the Set methods run only on toggle changes or events.
        SetAppointRed();
        SetFriendRed();
    }

    void InitObject()
    {
        backBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn", true);
        friendListTgl = GameUtils.FindDeepChild<UIToggle>(gameObject, "FriendListToggle", true);
        addFriendTgl = GameUtils.FindDeepChild<UIToggle>(gameObject, "AddFriendToggle", true);
        appointFriendTgl = GameUtils.FindDeepChild<UIToggle>(gameObject, "AppointFriendToggle",true);
        blackListTgl = GameUtils.FindDeepChild<UIToggle>(gameObject, "BlackListToggle", true);

        friendList = transform.Find("FriendList").gameObject;
        addFriend = transform.Find("AddFriend").gameObject;
        appointFriend = transform.Find("AppointFriend").gameObject;
        blackList = transform.Find("BlackList").gameObject;

        receiveBtn = GameUtils.FindDeepChild<UIButton>(friendList, "ReceiveBtn", true);
        friendListNum = GameUtils.FindDeepChild<UILabel>(friendList, "FriendNum", true);
        friendListGridObj = GameUtils.FindDeepChild(friendList, "Grid").gameObject;

        appointBtn = GameUtils.FindDeepChild<UIButton>(addFriend, "AppointBtn", true);
        userIDInput = GameUtils.FindDeepChild<UIInput>(addFriend, "UserIDInput", true);
        recommendFriGridObj = GameUtils.FindDeepChild(addFriend, "Grid").gameObject;

        delAllBtn = GameUtils.FindDeepChild<UIButton>(appointFriend, "DelAllBtn", true);
        receiveAppointNum = GameUtils.FindDeepChild<UILabel>(appointFriend, "ReceiveNum", true);
        appointFriendGridObj = GameUtils.FindDeepChild(appointFriend, "Grid").gameObject;

        outAllBtn = GameUtils.FindDeepChild<UIButton>(blackList, "OutAllBtn", true);
        blackListNum = GameUtils.FindDeepChild<UILabel>(blackList, "BlackListNum", true);
        blackListGridObj = GameUtils.FindDeepChild(blackList, "Grid").gameObject;

        friendRed = transform.Find("FriendRed").gameObject;
        appointRed = transform.Find("AppointRed").gameObject;
    }

    FriendGrid InitGrid(GameObject go)
    {
        FriendGrid grid = go.AddComponent<FriendGrid>();
        // One column of 110-high cells with 5 gaps between them; yOffset 55 is half a cell.
        grid.arrangement = UICustomGrid.Arrangement.Vertical;
        grid.maxPerLine = 1;
        grid.cellHeight = 110.0f;
        grid.gapHeight = 5.0f;
        grid.yOffset = 55.0f;

        // Layout precondition: the Grid's grandparent has a child named Bg; its collider and
        // UIDragScrollView let drags on empty background scroll the list.
        GameObject bg = go.transform.parent.parent.Find("Bg").gameObject;
        bg.AddComponent<BoxCollider>();
        UIDragScrollView bgScroll = bg.AddComponent<UIDragScrollView>();
        grid.bgScrollView = bgScroll;

        return grid;
    }

    void EventBind()
    {
        backBtn.onClick.Add(new EventDelegate(DoClose));

        // onChange fires for the toggle turned on and the one turned off; ToggleChange ignores the
        // latter, so a tab switch rebuilds one list.
        EventDelegate.Add(friendListTgl.onChange, () => { ToggleChange(friendListTgl); });
        EventDelegate.Add(appointFriendTgl.onChange, () => { ToggleChange(appointFriendTgl); });
        EventDelegate.Add(addFriendTgl.onChange, () => { ToggleChange(addFriendTgl); });
        EventDelegate.Add(blackListTgl.onChange, () => { ToggleChange(blackListTgl); });

        EventDelegate.Add(receiveBtn.onClick, OnReceiveClick);
        EventDelegate.Add(appointBtn.onClick, OnAppointClick);
        EventDelegate.Add(outAllBtn.onClick, OnOutAllClick);
        EventDelegate.Add(delAllBtn.onClick, OnDelAllClick);
    }

    void ToggleChange(UIToggle toggle)
    {
        if (toggle.value)
        {
            // The click sound plays only for the tab being turned on.
            Globals.Instance.AudioMgr.PlaySound("Click");

            if (friendListTgl == toggle) FriendListSet();
            if (appointFriendTgl == toggle) AppointListSet();
            if (addFriendTgl == toggle) AddFriendSet();
            if (blackListTgl == toggle) BlackListSet();
        }
    }

    /// <summary>
    /// Public so FriendItem can refresh the dot after a stamina change; with no list it reads the
    /// friend manager's.
    /// </summary>
    public void SetFriendRed(List<CMD_GameServer.msgFriendInfo> friendInfos = null)
    {
        if (friendInfos == null)
        {
            friendInfos = MainCtroller._instance.friendManager.GetFriendInfoList();
        }

        if (friendInfos == null || friendInfos.Count <= 0)
        {
            friendRed.SetActive(false);
            return;
        }

        bool hasPower = false;
        for (int i = 0; i < friendInfos.Count; ++i)
        {
            // The dot shows when any friend has get_state 1, the state that makes a row's receive
            // button clickable; null or empty lists hide it.
            if (friendInfos[i].get_state == 1)
            {
                hasPower = true;
                break;
            }
        }

        friendRed.SetActive(hasPower);
    }

    /// <summary>
    /// Shows the requests dot whenever the list, passed in or read from the manager, is non-empty.
    /// </summary>
    void SetAppointRed(List<CMD_GameServer.msgFriendInfo> friendInfos = null)
    {
        if (friendInfos == null)
        {
            friendInfos = MainCtroller._instance.friendManager.GetApplyFriendList();
        }

        if (friendInfos != null && friendInfos.Count > 0)
        {
            appointRed.SetActive(true);
        }
        else
        {
            appointRed.SetActive(false);
        }
    }

    void FriendListSet()
    {
        var friendList = MainCtroller._instance.friendManager.GetFriendInfoList();

        // The dot updates before the toggle check, so a RefreshFriend event keeps it current while
        // another tab is open.
        SetFriendRed(friendList);

        if (!friendListTgl.value) return;

        //好友列表
        int curNum = 0;
        // Setting 82 holds the friend cap; uint.Parse throws if its value is not a plain
        // non-negative integer.
        uint maxNum = uint.Parse(Singleton<ExcelReadManager>.Instance.GetSettingByID(82).value);    //最大好友数
        if (friendList == null || friendList.Count <= 0)
        {
            curNum = 0;
        }
        else
        {
            curNum = friendList.Count;
        }

        // Cleared before the empty check so an emptied list leaves no stale rows, while the label
        // still shows 0 of maxNum.
        friendListGrid.ClearData();
        friendListNum.text = string.Format(Singleton<StringManager>.Instance.GetString("FriendNum"), curNum, maxNum);

        if (friendList == null || friendList.Count <= 0) return;

        for (int i = 0; i < friendList.Count; ++i)
        {
            FriendData data = new FriendData();
            data.friendInfo = friendList[i];
            // Type 0 shows the friend panel with stamina buttons.
            data.dataType = 0;
            friendListGrid.AddData(data);
        }

        friendListGrid.SetFocusFirst();
    }

    void AppointListSet()
    {
        var friendList = MainCtroller._instance.friendManager.GetApplyFriendList();

        // As with friends, the dot updates even when this tab is hidden.
        SetAppointRed(friendList);

        if (!appointFriendTgl.value) return;

        int curNum = 0;

        if (friendList == null || friendList.Count <= 0)
        {
            curNum = 0;
        }
        else
        {
            curNum = friendList.Count;
        }

        appointListGrid.ClearData();
        receiveAppointNum.text = string.Format(Singleton<StringManager>.Instance.GetString("ApplyNum"), curNum);

        if (friendList == null || friendList.Count <= 0) return;

        for (int i = 0; i < friendList.Count; ++i)
        {
            FriendData data = new FriendData();
            data.friendInfo = friendList[i];
            // Type 2 shows the agree and reject buttons.
            data.dataType = 2;
            appointListGrid.AddData(data);
        }

        appointListGrid.SetFocusFirst();
    }

    void AddFriendSet()
    {
        // Runs only from ToggleChange, so a recommend list arriving later appears on the next
        // switch to this tab.
        if (!addFriendTgl.value) return;

        // Switching to this tab clears any typed user id.
        userIDInput.value = string.Empty;
        var friendList = MainCtroller._instance.friendManager.GetRecommendFriendList();

        recommendListGrid.ClearData();
        if (friendList == null || friendList.Count <= 0) return;

        for (int i = 0; i < friendList.Count; ++i)
        {
            FriendData data = new FriendData();
            data.friendInfo = friendList[i];
            // Type 1 shows the apply button, whose callback removes the row.
            data.dataType = 1;
            recommendListGrid.AddData(data);
        }

        recommendListGrid.SetFocusFirst();
    }

    void BlackListSet()
    {
        // The blacklist has no dot, so the whole method is skipped while its tab is off.
        if (!blackListTgl.value) return;

        var friendList = MainCtroller._instance.friendManager.GetFriendBlackList();

        int curNum = 0;
        // Setting 83 holds the blacklist cap, parsed the same way as setting 82.
        uint maxNum = uint.Parse(Singleton<ExcelReadManager>.Instance.GetSettingByID(83).value);

        if (friendList == null || friendList.Count <= 0)
        {
            curNum = 0;
        }
        else
        {
            curNum = friendList.Count;
        }

        blackListGrid.ClearData();
        blackListNum.text = string.Format(Singleton<StringManager>.Instance.GetString("BlackListNum"), curNum, maxNum);

        if (friendList == null || friendList.Count <= 0) return;

        for (int i = 0; i < friendList.Count; ++i)
        {
            FriendData data = new FriendData();
            data.friendInfo = friendList[i];
            // Type 3 shows the remove-from-blacklist button.
            data.dataType = 3;
            blackListGrid.AddData(data);
        }

        blackListGrid.SetFocusFirst();
    }

    void OnReceiveClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");

        // Passes uint.MaxValue instead of one friend's id, as the other two bulk buttons do; the
        // callback re-checks the friend dot.
        MainCtroller._instance.friendManager.RequestSendGetPhyPower(uint.MaxValue, true, () =>
        {
            SetFriendRed();
        });
    }

    void OnAppointClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");

        uint userId;
        // Empty text, letters, negative numbers or values above 4294967295 fail to parse and the
        // click does nothing; "12345" sends 12345.
        if (!uint.TryParse(userIDInput.value, out userId)) return;

        MainCtroller._instance.friendManager.RequestAddFriend(userId);
    }

    void OnDelAllClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");

        // Uses the same false flag as a row's reject button, with uint.MaxValue as the id.
        MainCtroller._instance.friendManager.RequestApplyFriend(uint.MaxValue, false);
    }

    void OnOutAllClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");

        // Same call as a blacklist row's remove button, with uint.MaxValue as the id.
        MainCtroller._instance.friendManager.RequestDelBlackList(uint.MaxValue);
    }

    public override void PreClose()
    {
        // Removes the three subscriptions made in OnInit by event id; rows unsubscribe themselves
        // in FriendItem.OnDestroy.
        Singleton<EventManager>.Instance.RemoveEventListener(EventId.RefreshFriend, EventId.RefreshFriendApply, EventId.RefreshFriendBlackList);
    }
}
