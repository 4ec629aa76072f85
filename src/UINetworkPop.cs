/*
 * Two-button dialog that fills its title and text from an optional CommonParameter passed to
 * OnInit, then, on either button, runs the matching callback and destroys itself.
 */
using UnityEngine;

public class UINetworkPop : MonoBehaviour
{
    UIButton confirmBtn;
    UIButton cancelBtn;

    UILabel contentLabel;
    UILabel titleLabel;

    private CommonParameter parameter;

    private bool isConfirm = false;

    /// <summary>
    /// Child lookup, handler wiring and label setup run in this order because each step uses fields
    /// set by the one before. A message that isn't a CommonParameter leaves parameter null, so the
    /// labels keep their prefab text.
    /// </summary>
    public void OnInit(object message = null)
    {
        if (message != null)
        {
            parameter = message as CommonParameter;
        }
        InitObject();
        EventAdd();
        LabelInit();
    }
    void InitObject()
    {
        confirmBtn = GameUtils.FindDeepChild(gameObject, "ConfirmBtn").GetComponent<UIButton>();
        cancelBtn = GameUtils.FindDeepChild(gameObject, "CancelBtn").GetComponent<UIButton>();
        contentLabel = GameUtils.FindDeepChild(gameObject, "ContentLabel").GetComponent<UILabel>();
        titleLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "Title");
    }
    /// <summary>
    /// 消息添加
    /// </summary>
    void EventAdd()
    {
        confirmBtn.onClick.Add(new EventDelegate(ConfirmClick));
        cancelBtn.onClick.Add(new EventDelegate(CancelClick));
    }
    void LabelInit()
    {
        if (parameter != null)
        {
            contentLabel.text = parameter.mContent;
            titleLabel.text = parameter.mTitle;
        }
    }
    /// <summary>
    /// 确定按钮
    /// </summary>
    void ConfirmClick()
    {
        // The button is disabled before the callback runs, and the dialog is destroyed afterwards
        // whether or not a callback was set.
        confirmBtn.enabled = false;
        if (parameter != null &&parameter.mConfirmEvent != null)
        {
            parameter.mConfirmEvent();
        }
        Destroy(gameObject);
    }
    /// <summary>
    /// 取消按钮
    /// </summary>
    void CancelClick()
    {
        // Mirrors ConfirmClick: disable, run the optional cancel callback, then destroy the
        // dialog.
        cancelBtn.enabled = false;
        if (parameter != null && parameter.mCancelEvent != null)
        {
            parameter.mCancelEvent();
        }
        Destroy(gameObject);
    }



}
