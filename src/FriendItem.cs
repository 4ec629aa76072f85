/*
 * One row of the friend popup, showing a player's icon, name and last-online time plus the button
 * panel for its tab. StartInit caches children, wires clicks and subscribes to friend-state
 * events, which OnDestroy removes; Refresh stores a FriendData and RefreshData redraws from it.
 * Button clicks send friend-manager requests with the row's user id. State events for this user
 * redraw the stamina buttons and the popup's red dot.
 */
using UnityEngine;

public class FriendItem : UICustomGridItem
{
    GameObject iconPar;
    UILabel itemName;
    UILabel state;

    GameObject friend;                  //好友
    GameObject addFriend;               //添加好友
    GameObject blackList;               //黑名单
    GameObject applyFriend;             //申请好友

    UIButton vsBtn;                     //对战
    UIButton receivePhyPower;           //领取体力
    UIButton sendPhyPower;              //赠送体力
    UIButton applyBtn;                  //申请加好友
    UIButton removeList;                //移除黑名单
    UIButton agreeBtn;                  //同意
    UIButton rejectBtn;                 //拒绝

    FriendData friendData;              //好友数据

    /// <summary>
    /// Must run once before Refresh; the buttons are looked up under the sub-panel objects found
    /// just above.
    /// </summary>
    public void StartInit()
    {
        iconPar = GameUtils.FindDeepChild(gameObject, "IconPar").gameObject;
        itemName = GameUtils.FindDeepChild<UILabel>(gameObject, "Name", true);
        state = GameUtils.FindDeepChild<UILabel>(gameObject, "State", true);

        friend = GameUtils.FindDeepChild(gameObject, "Friend").gameObject;
        addFriend = GameUtils.FindDeepChild(gameObject, "AddFriend").gameObject;
        blackList = GameUtils.FindDeepChild(gameObject, "BlackList").gameObject;
        applyFriend = GameUtils.FindDeepChild(gameObject, "ApplyFriend").gameObject;

        vsBtn = GameUtils.FindDeepChild<UIButton>(friend, "VSBtn", true);
        receivePhyPower = GameUtils.FindDeepChild<UIButton>(friend, "ReceivePhyPower", true);
        sendPhyPower = GameUtils.FindDeepChild<UIButton>(friend, "SendPhyPower", true);
        applyBtn = GameUtils.FindDeepChild<UIButton>(addFriend, "ApplyBtn", true);
        removeList = GameUtils.FindDeepChild<UIButton>(blackList, "RemoveList", true);
        agreeBtn = GameUtils.FindDeepChild<UIButton>(applyFriend, "AgreeBtn", true);
        rejectBtn = GameUtils.FindDeepChild<UIButton>(applyFriend, "RejectBtn", true);

        EventBind();
        // Every row subscribes, so each state event reaches all rows and HandleRefreshFriendState
        // filters by user id.
        Singleton<EventManager>.Instance.AddEventListener<CMD_GameServer.msgFriendStatePhyPowerInfo>(EventId.RefreshFriendState,
            HandleRefreshFriendState);
    }

    private void EventBind()
    {
        EventDelegate.Add(vsBtn.onClick, OnVSClick);
        EventDelegate.Add(applyBtn.onClick, OnApplyClick);
        EventDelegate.Add(removeList.onClick, OnRemoveListLick);
        EventDelegate.Add(agreeBtn.onClick, OnAgreeClick);
        EventDelegate.Add(rejectBtn.onClick, OnRejectClick);

        // Clicking the row itself requests the player's brief through OnItemClick.
        UIEventListener.Get(gameObject).onClick = OnItemClick;
    }

    public override void Refresh(object data)
    {
        // Reference comparison: the same FriendData object again skips the redraw, while a new
        // object with equal contents still redraws.
        if (data == friendData) return;

        friendData = (FriendData)data;

        RefreshData();
    }

    public void RefreshData()
    {
        // Old icons are destroyed first so repeated refreshes do not stack icons under IconPar.
        NGUITools.DestroyChildren(iconPar.transform);
        CommonPlayerIcon playerIcon = CommonPlayerIcon.Create(iconPar, Vector3.zero, new Vector3(0.65f, 0.65f, 0.65f));
        playerIcon.Refresh(friendData.friendInfo);

        itemName.text = friendData.friendInfo.nick;

        // Online means the last login is later than the last logout; equal timestamps count as
        // offline.
        if (friendData.friendInfo.login_ts > friendData.friendInfo.logout_ts)
        {
            state.text = Singleton<StringManager>.Instance.GetString("OnLineLabel_0");
        }
        else
        {
            ulong num = 0;
            // num is unsigned, so the subtraction is guarded; a logout time at or after server
            // time leaves num at 0 and shows 1 minute.
            if (GameUtils.GetNowServerTime() > friendData.friendInfo.logout_ts)
                num = GameUtils.GetNowServerTime() - friendData.friendInfo.logout_ts;

            if (num < 60 * 60) //一小时内
            {
                // Minutes, never below 1: num = 30 shows 1, num = 600 shows 10.
                state.text = string.Format(Singleton<StringManager>.Instance.GetString("OnLineLabel_3"), num / 60 > 0? num / 60 : 1);
            }
            else if (num < 60 * 60 * 24)  //一天内
            {
                // Whole hours rounded down: num = 7200 shows 2, num = 86399 shows 23.
                state.text = string.Format(Singleton<StringManager>.Instance.GetString("OnLineLabel_1"), num / 60 / 60);
            }
            else
            {                       //多天
                // Whole days rounded down: num = 200000 shows 2.
                state.text = string.Format(Singleton<StringManager>.Instance.GetString("OnLineLabel_2"), num / 60 / 60 / 24);
            }
        }

        //好友按钮显示类型 0 好友 1 添加好友 2 申请列表 3 黑名单
        switch (friendData.dataType)
        {
            // Only type 0 sets the stamina buttons; a value outside 0 to 3 leaves all four panels
            // as they were.
            case 0:
                friend.SetActive(true);
                addFriend.SetActive(false);
                applyFriend.SetActive(false);
                blackList.SetActive(false);

                SetPhyPowerBtn();
                break;
            case 1:
                friend.SetActive(false);
                addFriend.SetActive(true);
                applyFriend.SetActive(false);
                blackList.SetActive(false);
                break;
            case 2:
                friend.SetActive(false);
                addFriend.SetActive(false);
                applyFriend.SetActive(true);
                blackList.SetActive(false);
                break;
            case 3:
                friend.SetActive(false);
                addFriend.SetActive(false);
                applyFriend.SetActive(false);
                blackList.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Ignores other users and redraws only when a different info object arrives for this user.
    /// </summary>
    void HandleRefreshFriend(CMD_GameServer.msgFriendInfo friendInfo)
    {
        if (friendData.friendInfo.user_id != friendInfo.user_id) return;

        if (friendData.friendInfo != friendInfo)
        {
            friendData.friendInfo = friendInfo;
            RefreshData();
        }
    }

    /// <summary>
    /// Updates the stored states and stamina buttons, then the popup's friend dot; requires a
    /// UIFriendPopUp above this row.
    /// </summary>
    void HandleRefreshFriendState(CMD_GameServer.msgFriendStatePhyPowerInfo stateInfo)
    {
        if (friendData.friendInfo.user_id != stateInfo.user_id) return;

        friendData.friendInfo.send_state = (uint)stateInfo.send_state;
        friendData.friendInfo.get_state = (uint)stateInfo.get_state;

        SetPhyPowerBtn();

        UIFriendPopUp panel = transform.GetComponentInParent<UIFriendPopUp>();
        // With no argument SetFriendRed re-reads the friend list from the friend manager.
        panel.SetFriendRed();
    }

	void OnItemClick(GameObject go)
	{
        MainCtroller._instance.guildManager.RequestQueryUserBrief(friendData.friendInfo.user_id);
	}

    //设置体力按钮状态
    void SetPhyPowerBtn()
    {
        // send_state 1 greys the send button with no click handler; any other value makes it
        // clickable.
        if (friendData.friendInfo.send_state == 1)
        {
            GameUtils.HighLightShow(sendPhyPower.gameObject, "GrayBtn_1");
        }
        else
        {
            GameUtils.HighLightShow(sendPhyPower.gameObject, "HighBtn_1", OnSendPhyClick);
        }

        // get_state 0 hides the receive button, 1 makes it clickable, 2 greys it; other values
        // leave it unchanged.
        if (friendData.friendInfo.get_state == 0)
        {
            receivePhyPower.gameObject.SetActive(false);
        }
        else if (friendData.friendInfo.get_state == 1)
        {
            receivePhyPower.gameObject.SetActive(true);
            GameUtils.HighLightShow(receivePhyPower.gameObject, "HighBtn_1", OnReceivePhyClick);
        }
        else if (friendData.friendInfo.get_state == 2)
        {
            receivePhyPower.gameObject.SetActive(true);
            GameUtils.HighLightShow(receivePhyPower.gameObject, "GrayBtn_1");
        }
    }

    void OnVSClick()
    {
        
    }

    void OnReceivePhyClick()
    {
        // No callback is passed, so the receive button changes later through SetPhyPowerBtn, for
        // example on a RefreshFriendState event.
        MainCtroller._instance.friendManager.RequestSendGetPhyPower(friendData.friendInfo.user_id, false, null);
    }

    void OnSendPhyClick()
    {
        // The callback greys the send button, without a handler, when the manager invokes it.
        MainCtroller._instance.friendManager.RequestSendGetPhyPower(friendData.friendInfo.user_id, true, () => {
            GameUtils.HighLightShow(sendPhyPower.gameObject, "GrayBtn_1");
        });
    }

    //申请添加好友
    void OnApplyClick()
    {
        // When the manager invokes the callback, the row leaves its grid and the user leaves the
        // cached recommend list.
        MainCtroller._instance.friendManager.RequestAddFriend(friendData.friendInfo.user_id, () => {
            RemoveItem();
            MainCtroller._instance.friendManager.RemoveItemFromRecommendList(friendData.friendInfo.user_id);
        });
    }

    //同意添加
    void OnAgreeClick()
    {
        MainCtroller._instance.friendManager.RequestApplyFriend(friendData.friendInfo.user_id, true, null);
    }

    //拒绝添加
    void OnRejectClick()
    {
        MainCtroller._instance.friendManager.RequestApplyFriend(friendData.friendInfo.user_id, false, null);
    }

    void RemoveItem()
    {
        // Requires a FriendGrid above this row; the row is removed by GetID, the friend's user id.
        transform.GetComponentInParent<FriendGrid>().RemoveData(friendData.GetID());
    }

    void OnRemoveListLick()
    {
        MainCtroller._instance.friendManager.RequestDelBlackList(friendData.friendInfo.user_id);
    }

    void OnDestroy()
    {
        // Pairs with the subscription in StartInit so destroyed rows stop receiving state events.
        Singleton<EventManager>.Instance.RemoveEventListener<CMD_GameServer.msgFriendStatePhyPowerInfo>(EventId.RefreshFriendState, HandleRefreshFriendState);
    }
}

/// <summary>
/// Row data: the server's friend info plus which button panel RefreshData shows.
/// </summary>
public class FriendData : BaseData
{
    public CMD_GameServer.msgFriendInfo friendInfo;
    public uint dataType;           //数据显示类型

    public override ulong GetID()
    {
        return friendInfo.user_id;
    }
}
