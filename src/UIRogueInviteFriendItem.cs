/*
 * Builds the friend rows of the rogue-like invite list and runs each row's invite button with a
 * shared cooldown. The grid instantiates the row prefab and attaches the row component. Each data
 * object bundles a friend, the room info and the rogue-like config row looked up by the room's
 * copy id. The row shows the friend's name, online or offline time and icon. Its button sends a
 * point-to-point chat carrying "roomid:copyid", then stores the send time in a dictionary on the
 * UIRogueLikeMgr singleton. Every row checks that dictionary against mLimitTime, both on refresh
 * and each frame in Update.
 */
using System;
using System.Collections.Generic;
using CMD_GameServer;
using CMD_PVPServer;
using cylemex;
using UnityEngine;

public class UIRogueInviteFriendItemGrid : UICustomGrid
{
    /// <summary>
    /// Returns null when the prefab fails to load. A drag-scroll component is added only if the
    /// prefab lacks one, so dragging a row still scrolls the list.
    /// </summary>
    protected override UICustomGridItem CreateGridItem()
    {
        GameObject prefab = ResourcesLoader.Load<GameObject>("RogueLike/UIRogueFriendItem");
        if (prefab == null)
        {
            Debug.LogError("ResourcesLoader.Load Prefabs/UIRogueFriendItem error");
            return null;
        }
        GameObject itemObj = GameObject.Instantiate(prefab, transform);
        UIRogueInviteFriendItem item = itemObj.AddComponent<UIRogueInviteFriendItem>();
        if (!itemObj.GetComponent<UIDragScrollView>())
        {
            itemObj.AddComponent<UIDragScrollView>();
        }
        item.Init(itemObj);
        return item;
    }
}

public class UIRogueInviteFriendItemData : BaseData
{
    private int index;
    private msgFriendInfo friendInfo;
    private ROGUELIKE rogueInfo;
    private CMD_PVP_S_RoomInfo roomInfo;

    /// <summary>
    /// The config row is looked up once here from roomInfo.u_copyid, so every row built for the
    /// same room resolves the same config.
    /// </summary>
    public UIRogueInviteFriendItemData(int index, msgFriendInfo friendInfo,CMD_PVP_S_RoomInfo roomInfo)
    {
        this.index = index;
        this.friendInfo = friendInfo;
        this.roomInfo = roomInfo;
        this.rogueInfo = Singleton<ExcelReadManager>.Instance.GetRogueLikeInfoById(roomInfo.u_copyid);
    }

    public CMD_PVP_S_RoomInfo GetRoomInfo()
    {
        return roomInfo;
    }
    
    public int GetIndex()
    {
        return index;
    }

    public msgFriendInfo GetFriendInfo()
    {
        return friendInfo;
    }

    public ROGUELIKE GetRogueInfo()
    {
        return rogueInfo;
    }
}

public class UIRogueInviteFriendItem : UICustomGridItem
{
    private UILabel mUserNameLabel;
    private UILabel UserStateLabel;
    private UIButton mInviteBtn;
    
    private GameObject mUserIconBar;
    
    private CMD_PVP_S_RoomInfo mRoomInfo;
    private UIRogueInviteFriendItemData mItemData;
    private msgFriendInfo mFriendInfo;
    private ROGUELIKE mRogueInfo;

    /// <summary>
    /// Cooldown in minutes between two invites to the same friend; the button checks, the click
    /// handler and Update all compare elapsed whole minutes against this value.
    /// </summary>
    private int mLimitTime = 5;//两次邀请时间间隔 单位分钟
    
    /// <summary>
    /// Children are searched under this component's own gameObject rather than the obj argument;
    /// the grid passes the same object, so both resolve alike.
    /// </summary>
    internal void Init(GameObject obj)
    {
        mUserNameLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "UserNameLabel");
        UserStateLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "UserStateLabel");
        mInviteBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "InviteBtn");
        mUserIconBar = GameUtils.FindDeepChild(gameObject, "IconBar").gameObject;
    }
    
    public override void Refresh(object data)
    {
        // Skips all work when the grid hands back the same data reference, which avoids rebuilding
        // the icon and rebinding the button.
        if (mItemData == (UIRogueInviteFriendItemData)data)
        {
            return;
        }

        mItemData = (UIRogueInviteFriendItemData) data;
        mFriendInfo = mItemData.GetFriendInfo();
        mRogueInfo = mItemData.GetRogueInfo();
        mRoomInfo = mItemData.GetRoomInfo();

        mUserNameLabel.text = mFriendInfo.nick;
        // A login stamp newer than the logout stamp counts as online; anything else is shown as
        // offline with an elapsed time.
        if (mFriendInfo.login_ts>mFriendInfo.logout_ts)
        {
            UserStateLabel.text = StringManager.Instance.GetString("OnLineLabel_0");
            UserStateLabel.color = Color.green;
        }
        else
        {
            UserStateLabel.color = Color.red;
            // Stays 0 when the logout stamp is not in the past, which avoids unsigned underflow;
            // that case then shows as 1 minute.
            ulong nTime = 0;
            if (GameUtils.GetNowServerTime() > mFriendInfo.logout_ts)
            {
                nTime = GameUtils.GetNowServerTime() - mFriendInfo.logout_ts;
            }
            // Elapsed seconds pick the unit. For example, 30 s gives 30/60 = 0, which is raised to
            // 1 minute; 7200 s gives 2 hours; 172800 s gives 172800/3600/24 = 2 days.
            if (nTime < 3600) //小时内位离线
            {
                UserStateLabel.text = string.Format(StringManager.Instance.GetString("OnLineLabel_3"),
                    nTime / 60 > 0 ? nTime / 60 : 1);
            }
            else if (nTime < 3600 * 24) //天内小时为离线
            {
                UserStateLabel.text =
                    string.Format(StringManager.Instance.GetString("OnLineLabel_1"), nTime / 3600);
            }
            else
            {
                UserStateLabel.text =
                    string.Format(StringManager.Instance.GetString("OnLineLabel_2"), nTime / 3600 / 24);
            }
        }

        // Old icons are destroyed before a new one is created, so a recycled row never stacks
        // icons.
        NGUITools.DestroyChildren(mUserIconBar.transform);
        CommonPlayerIcon ico =
            CommonPlayerIcon.Create(mUserIconBar, new Vector3(0, 5, 0), new Vector3(0.65f, 0.65f, 0.65f));
        ico.Refresh(mFriendInfo);
        
        // Clearing before adding keeps one click handler per row even after many refreshes.
        mInviteBtn.onClick.Clear();
        EventDelegate.Add(mInviteBtn.onClick, OnItemClick);
        RefreshInviteBtnState();
    }
    
    
    /// <summary>
    /// A default DateTime means this friend was never invited, so the invite goes through.
    /// Otherwise c = 5 - (int)elapsedMinutes; after 3.7 minutes c = 2 and the click does nothing,
    /// and from 5 minutes on c &lt;= 0 and the invite is sent.
    /// </summary>
    private void OnItemClick()
    {
        //检测时间
        bool nIsTrue = false;
        DateTime time = GetTime(mFriendInfo.user_id);
        if (time == new DateTime())
        {
            nIsTrue = true;   
        }
        else
        {
            TimeSpan ts = GameUtils.GetDateTime(GameUtils.GetNowServerTime()) - (time);
            double a = ts.TotalMinutes;
            int c = mLimitTime - (int)a;
            if (c <= 0)
            {
                nIsTrue = true;
            }
        }

        if (nIsTrue)
        {
            string nStrValue = string.Format("{0}:{1}", mRoomInfo.u_roomid, mRoomInfo.u_copyid);
            // The send time is recorded and the button disabled only inside the chat callback, so
            // the cooldown starts once the request completes.
            MainCtroller._instance.chatManager.RequestChat(EChatType.PToPChat, mFriendInfo, nStrValue, 3, 0,
                () =>
                {
                    RefreshUserTime(mFriendInfo.user_id, DateTime.Now);
                    RefreshInviteBtnState();
                });
        }
    }

    /// <summary>
    /// The dictionary lives on the singleton manager, so cooldowns are shared by all rows and last
    /// past this popup being closed and reopened.
    /// </summary>
    Dictionary<uint, DateTime> mTimeDic => Singleton<UIRogueLikeMgr>.Instance.mInviteUserTimeDic;
    
    /// <summary>
    /// Inserts a default DateTime for an unknown user, so the later indexer never throws and
    /// callers treat the default as "never invited".
    /// </summary>
    private DateTime GetTime(uint userID)
    {
        if (!mTimeDic.ContainsKey(userID))
        {
            Singleton<UIRogueLikeMgr>.Instance.mInviteUserTimeDic.Add(userID, new DateTime());
        }

        return mTimeDic[userID];
    }

    //刷新邀请时间
    private void RefreshUserTime(uint userID, DateTime time)
    {
        if (mTimeDic.ContainsKey(userID))
        {
            Singleton<UIRogueLikeMgr>.Instance.mInviteUserTimeDic[userID] = time;
        }
        else
        {
            Singleton<UIRogueLikeMgr>.Instance.mInviteUserTimeDic.Add(userID,time);
        }
    }
    
    //邀请按钮状态切换
    private void RefreshInviteBtnState()
    {
        //检测时间
        bool nIsTrue = false;
        DateTime time = GetTime(mFriendInfo.user_id);
        if (time == new DateTime())
        {
            nIsTrue = true;   
        }
        else
        {
            TimeSpan ts = GameUtils.GetDateTime(GameUtils.GetNowServerTime()) - (time);
            double a = ts.TotalMinutes;
            int c = mLimitTime - (int)a;
            if (c <= 0)
            {
                nIsTrue = true;
            }
        }

        if (nIsTrue)
        {
            mInviteBtn.enabled = true;
            mInviteBtn.GetComponent<UISprite>().spriteName = SpriteName(true);
        }
        else
        {
            mInviteBtn.enabled = false;
            mInviteBtn.GetComponent<UISprite>().spriteName = SpriteName(false);
        }
    }
    
    /// <summary>
    /// Chooses the sprite for the enabled (true) or disabled (false) look of the invite button.
    /// </summary>
    private string SpriteName(bool isTrue)
    {
        if (isTrue)
        {
            return "__0008";
        }
        else
        {
            return "__2_0010";
        }
    }

    /// <summary>
    /// Runs every frame so the button unlocks by itself once the cooldown ends. It writes to the
    /// button only when isEnabled differs from the wanted state, and it does nothing for friends
    /// never invited.
    /// </summary>
    private void Update()
    {
        //检测时间
        DateTime time = GetTime(mFriendInfo.user_id);
        if (time == new DateTime())
        {
            return;
        }

        TimeSpan ts = GameUtils.GetDateTime(GameUtils.GetNowServerTime()) - (time);
        double a = ts.TotalMinutes;
        int c = mLimitTime - (int)a;
        if (c <= 0)
        {
            if (!mInviteBtn.isEnabled)
            {
                mInviteBtn.enabled = true;
                mInviteBtn.GetComponent<UISprite>().spriteName = SpriteName(true);
            }
        }
        else
        {
            if (mInviteBtn.isEnabled)
            {
                mInviteBtn.enabled = false;
                mInviteBtn.GetComponent<UISprite>().spriteName = SpriteName(false);
            }
        }
    }
}
