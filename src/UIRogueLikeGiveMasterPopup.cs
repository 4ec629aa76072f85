/*
 * Confirmation popup for handing the room captain role to another player, whose brief info arrives
 * as the open message. Cancel only closes the popup. Confirm calls
 * UIRogueLikeMgr.RequestGiveCaptain with that player's id and then closes.
 */
using UnityEngine;

public class UIRogueLikeGiveMasterPopup : GUIPopupBase
{
    private UILabel mTitleLabel;
    private UILabel mInfoLabel;
    private UIButton mCancelBtn;
    private UIButton mAffirmBtn;

    private PublicMessage.msgUserBriefInfo mUserInfo;

    public override void OnInit(object message = null)
    {
        // A null message leaves the popup with no labels filled and no buttons bound.
        if (message == null)
        {
            return;
        }
        // The as cast yields null for any other message type, which Init would then dereference
        // through mUserInfo.nick.
        mUserInfo = (message as PublicMessage.msgUserBriefInfo);
        
        InitGameObject();
        Init();
        BindClick();
    }

    private void InitGameObject()
    {
        mTitleLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "TitleLabel");
        mInfoLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "InfoLabel");
        mCancelBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "CancelBtn");
        mAffirmBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "AffirmBtn");
    }

    public void Init()
    {
        mTitleLabel.text = StringManager.Instance.GetString("RogueLikeGiveMaster_0");
        // The player's nick is passed into the localized string as its argument.
        mInfoLabel.text = StringManager.Instance.GetString("RogueLikeGiveMaster_1",mUserInfo.nick);
    }
    
    private void BindClick()
    {
        EventDelegate.Add(mCancelBtn.onClick, OnClosePopupClick);
        EventDelegate.Add(mAffirmBtn.onClick, OnKickUserClick);
    }

    private void OnClosePopupClick()
    {
        GUIPopupManager.Instance.ClosePopUp<UIRogueLikeGiveMasterPopup>("UIRogueLikeGiveMasterPopup");
    }

    /// <summary>
    /// Sends the captain transfer, not a kick, despite the handler's name, and closes without
    /// waiting for a reply.
    /// </summary>
    private void OnKickUserClick()
    {
        Singleton<UIRogueLikeMgr>.Instance.RequestGiveCaptain(mUserInfo.user_id);
        OnClosePopupClick();
    }

    public override void PreClose()
    {
        
    }
}
