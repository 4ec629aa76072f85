/*
 * Confirmation popup for removing a player from the room, whose brief info arrives as the open
 * message. The title includes that player's nick. Cancel closes the popup. Confirm sends
 * UIRogueLikeMgr.RequestKickUser with the player's id and closes right away without waiting for
 * the server's reply.
 */
using UnityEngine;

public class UIRogueLikeKickPopup : GUIPopupBase
{
    private UILabel mTitleLabel;
    private UIButton mCancelBtn;
    private UIButton mAffirmBtn;

    private PublicMessage.msgUserBriefInfo mUserInfo;

    public override void OnInit(object message = null)
    {
        // A null message leaves the popup unfilled and its buttons unbound, so only closing it
        // some other way works.
        if (message == null)
        {
            return;
        }
        // The as cast gives null for any other message type, and Init would then fail reading the
        // nick.
        mUserInfo = (message as PublicMessage.msgUserBriefInfo);
        
        InitGameObject();
        Init();
        BindClick();
    }

    /// <summary>
    /// Must run after InitGameObject, since it writes to the title label that method finds.
    /// </summary>
    private void Init()
    {
        mTitleLabel.text = StringManager.Instance.GetString("RogueLikeKickTitle",mUserInfo.nick);
    }

    private void InitGameObject()
    {
        mTitleLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "TitleLabel");
        mCancelBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "CancelBtn");
        mAffirmBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "AffirmBtn");
    }

    private void BindClick()
    {
        EventDelegate.Add(mCancelBtn.onClick, OnClosePopupClick);
        EventDelegate.Add(mAffirmBtn.onClick, OnKickUserClick);
    }

    private void OnClosePopupClick()
    {
        GUIPopupManager.Instance.ClosePopUp<UIRogueLikeKickPopup>("UIRogueLikeKickPopup");
    }

    private void OnKickUserClick()
    {
        Singleton<UIRogueLikeMgr>.Instance.RequestKickUser(mUserInfo.user_id);
        OnClosePopupClick();
    }

    public override void PreClose()
    {
        
    }
}
