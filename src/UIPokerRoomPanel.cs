/*
 * Builds the poker room after a match starts. It takes the list of card users, treats the entry
 * whose id matches the local user as this side and any other entry as the opponent, and fills each
 * side's icon, name, score and grade sprite. It then lays out the local player's cards face up,
 * using the list from PokerManager. When PokerManager has no cards for the opponent, two face-down
 * cards are shown in their place. The back button returns to the previous session.
 */
using UnityEngine;
using CMD_ActiveServer;
using System.Collections.Generic;

public class UIPokerRoomPanel : GameUISession
{

    List<msgCardUser> mCardUserInfoList;

    UIButton mBackBtn;

    UILabel mBoutLabel;

    GameObject mThisUserBar;

    GameObject mOtherUserBar;

    GameObject mThisUserIcon;

    GameObject mOtherUserIcon;

    UILabel mThisName;

    UILabel mThisLadder;
    UILabel mOtherName;

    UILabel mOtherLadder;
    UISprite mThisUserLevelSprite;

    UISprite mOtherUserLevelSprite;

    UITable mThisTable;

    UITable mOtherTable;

    List<uint> thisCardList = new List<uint>();

    List<uint> otherCardList = new List<uint>();

    msgCardUser mUserCardInfo;

    protected override void OnPostLoadGUI(object data = null)
    {
        if (data == null)
        {
            // Null data leaves the room unbuilt, and the back button stays unbound.
            return;
        }

        mCardUserInfoList = data as List<msgCardUser>;

        // The local user's entry, or null when no id matches; nothing else in this class reads it.
        mUserCardInfo = mCardUserInfoList.Find(s => {

            if (s.u_userid ==MainCtroller._instance.m_UserInfo.u_userid)
            {
                return true;
            }
            return false;
        });
        // Controls must be found before the refresh and bind steps use them.
        InitGameObject();
        RefreshUserInfo();

        RefreshUserCardInfo();

        BindClick();

    }

    void InitGameObject()
    {


        // Looks the child up by this exact name, so it must match the prefab.
        mBackBtn = GameUtils.FindDeepChild<UIButton>(this.gameObject, "BcakBtn", true);

        mBoutLabel = GameUtils.FindDeepChild<UILabel>(this.gameObject, "BoutLabel", true);

        mThisUserBar = GameUtils.FindDeepChild(this.gameObject, "ThisUserBar").gameObject;

        mOtherUserBar = GameUtils.FindDeepChild(this.gameObject, "OtherUserBar").gameObject;

        mThisUserIcon = GameUtils.FindDeepChild(mThisUserBar, "ThisUser").gameObject;

        mOtherUserIcon = GameUtils.FindDeepChild(mOtherUserBar, "OtherUser").gameObject;

        mThisName = GameUtils.FindDeepChild<UILabel>(mThisUserBar, "UserNameLabel", true);

        mThisLadder = GameUtils.FindDeepChild<UILabel>(mThisUserBar, "UserLadderLabel", true);

        mOtherName = GameUtils.FindDeepChild<UILabel>(mOtherUserBar, "UserNameLabel", true);

        mOtherLadder = GameUtils.FindDeepChild<UILabel>(mOtherUserBar, "UserLadderLabel", true);

        mThisUserLevelSprite = GameUtils.FindDeepChild<UISprite>(mThisUserBar, "UserLevelSprite", true);

        mOtherUserLevelSprite = GameUtils.FindDeepChild<UISprite>(mOtherUserBar, "UserLevelSprite", true);

        mThisTable = GameUtils.FindDeepChild<UITable>(mThisUserBar, "ThisUserTable", true);

        mOtherTable = GameUtils.FindDeepChild<UITable>(mOtherUserBar, "OtherUserTable", true);

    }

    void RefreshUserInfo()
    {

        // Every non-local entry writes to the same opponent bar. With more than two users, the
        // last one's text and sprite remain, and each entry adds another icon.
        for (int i = 0; i < mCardUserInfoList.Count; i++)
        {
            if (mCardUserInfoList[i].u_userid == MainCtroller._instance.m_UserInfo.u_userid)
            {

                CommonPlayerIcon icon = CommonPlayerIcon.Create(mThisUserIcon, Vector3.zero, Vector3.one);

                icon.RefreshPokerUserIcon(mCardUserInfoList[i]);

                mThisName.text = mCardUserInfoList[i].s_nickname;

                mThisLadder.text = mCardUserInfoList[i].u_score.ToString();

                mThisUserLevelSprite.spriteName = mCardUserInfoList[i].u_grade.ToString();

            }
            else {

                CommonPlayerIcon icon = CommonPlayerIcon.Create(mOtherUserIcon, Vector3.zero, Vector3.one);

                icon.RefreshPokerUserIcon(mCardUserInfoList[i]);

                mOtherName.text = mCardUserInfoList[i].s_nickname;

                mOtherLadder.text = mCardUserInfoList[i].u_score.ToString();

                mOtherUserLevelSprite.spriteName = mCardUserInfoList[i].u_grade.ToString();

            }
        }



    }

    void RefreshUserCardInfo()
    {

        // The list replaces the field's initial empty list; one face-up card is created per id, in
        // list order.
        thisCardList = Singleton<PokerManager>.Instance.GetUserCardInfoList();

        for (int i = 0; i < thisCardList.Count; i++)
        {

            UIPokerCardItem mItem = UIPokerCardItem.Create(mThisTable.gameObject, Vector3.zero);

            PokerItemInfo mInfo = new PokerItemInfo(thisCardList[i]);

            mItem.InitCardInfo(PokerCardState.Front, mInfo);

        }

        otherCardList = Singleton<PokerManager>.Instance.GetOtherCardInfoList();

        // Two face-down cards with no info stand in for the opponent's hand when no cards are
        // known for them.
        if (otherCardList.Count == 0)
        {


            for (int i = 0; i < 2; i++)
            {

                UIPokerCardItem mItem = UIPokerCardItem.Create(mOtherTable.gameObject, Vector3.zero);

                mItem.InitCardInfo(PokerCardState.Verso, null);

            }
        }



    }

    void BindClick()
    {

        EventDelegate.Add(mBackBtn.onClick, OnBackClick);

    }

    void OnBackClick()
    {

        GameUIManager.mInstance.GoBackSession();

    }


    protected override void OnPreDestroyGUI()
    {


    }


}
