/*
 * Shows the popup that lists the player's friends for inviting into the current rogue-like room.
 * OnInit takes the room info from UIRogueLikeMgr and the friend list from the friend manager. It
 * then finds the widgets, sets up a single-column grid, writes the friend count and adds one row
 * data entry per friend.
 */
using System;
using System.Collections.Generic;
using CMD_GameServer;
using CMD_PVPServer;
using cylemex;
using UnityEngine;

public class UIRogueInviteFriendPopup : GUIPopupBase
{
    private UILabel mFriendCountLabel;
    private UIRogueInviteFriendItemGrid mGrid;
    private UIDragScrollView mDragScrollBg;

    private List<msgFriendInfo> msgFriendInfoList = new List<msgFriendInfo>();
    private CMD_PVP_S_RoomInfo mRoomInfo = new CMD_PVP_S_RoomInfo();
    
    public override void OnInit(object message = null)
    {
        // Both sources must be read before CreateUserItem runs, since every row is built from this
        // room and this list.
        mRoomInfo = Singleton<UIRogueLikeMgr>.Instance.mRoomInfo;

        msgFriendInfoList = MainCtroller._instance.friendManager.GetFriendInfoList();
        InitGameObject();
        Init();
        CreateUserItem();
    }

    private void InitGameObject()
    {
        mFriendCountLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "FriendCountLbael");
        GameObject mItemGrid = GameUtils.FindDeepChild(gameObject, "Grid").gameObject;
        mDragScrollBg = GameUtils.FindDeepChild<UIDragScrollView>(gameObject, "bg");
        
        // One column of 518 by 106 cells, with offsets of half a cell width and about half a cell
        // height; the background drag view lets empty space scroll the list too.
        mGrid = mItemGrid.AddComponent<UIRogueInviteFriendItemGrid>();
        mGrid.arrangement = UICustomGrid.Arrangement.Vertical;
        mGrid.maxPerLine = 1;
        mGrid.cellWidth = 518;
        mGrid.cellHeight = 106;
        mGrid.xOffset = 259;
        mGrid.yOffset = 55;
        mGrid.bgScrollView = mDragScrollBg;
    }

    private void Init()
    {
        mFriendCountLabel.text = string.Format("当前好友数:{0}", msgFriendInfoList.Count);
    }

    private void CreateUserItem()
    {
        for (int i = 0; i < msgFriendInfoList.Count; i++)
        {
            int index = i;
            var dataend = new UIRogueInviteFriendItemData(index, msgFriendInfoList[index],mRoomInfo);
            mGrid.AddData(dataend);
        }

        // Asks the grid to lay out the added rows; with an empty friend list the grid stays empty
        // and the count shows 0.
        mGrid.repositionNow = true;
    }
    
    public override void PreClose()
    {
        
    }
}
