/*
 * Popup for buying extra map fights: it takes a msgUserMapInfo as its message, finds its confirm
 * and cancel buttons and content label by child name, and binds the buttons to its click methods.
 */
using CMD_GameServer;
using cylemex;
using UnityEngine;

public class UIBuyMapFightPopup : GUIPopupBase
{
    private UIButton confirmBtn;
    private UIButton cancelBtn;

    private UILabel contentLabel;

    private msgUserMapInfo mapInfo;

    public UIBuyMapFightPopup()
    {
    }

    public override void OnInit(object message = null)
    {
        // The cast uses as, so any other message type leaves mapInfo null.
        mapInfo = message as msgUserMapInfo;
        InitObject();
        EventAdd();
        StartRefresh();
    }

    /// <summary>
    /// 初始化控件
    /// </summary>
    private void InitObject()
    {
        // The prefab needs children named ConfirmBtn, CancelBtn and ContentLabel; GetComponent is
        // called on the result of each search.
        confirmBtn = GameUtils.FindDeepChild(gameObject, "ConfirmBtn").GetComponent<UIButton>();
        cancelBtn = GameUtils.FindDeepChild(gameObject, "CancelBtn").GetComponent<UIButton>();

        contentLabel = GameUtils.FindDeepChild(gameObject, "ContentLabel").GetComponent<UILabel>();
    }

    /// <summary>
    /// 添加事件
    /// </summary>
    private void EventAdd()
    {
        confirmBtn.onClick.Add(new EventDelegate(ConfirmClick));
        cancelBtn.onClick.Add(new EventDelegate(CancelClick));
    }

    /// <summary>
    /// 刷新
    /// </summary>
    private void StartRefresh()
    {

    }

    private void ConfirmClick()
    {
    }

    private void CancelClick()
    {
        
    }

    public override void PreClose()
    {
        base.PreClose();
    }
}
