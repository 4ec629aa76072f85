/*
 * Generic confirm dialog. CommonParameter carries the content, title, confirm and cancel
 * delegates, whether the popup closes itself, and whether a single confirm button replaces the
 * confirm/cancel pair. UICommonPopup reads it in OnInit, finds its controls, fills the labels and
 * activates one button group. Init is a separate entry point: it fills the labels and binds cancel
 * to quitting the application and confirm to running the given action and destroying the popup's
 * object.
 */
using UnityEngine;

public class CommonParameter
{
    public delegate void OnClickEvent();

    public string mContent;
    public OnClickEvent mConfirmEvent;
    public string mTitle;
    public OnClickEvent mCancelEvent;
    /// <summary>
    /// Defaults to closing on click. The constructor sets only content, confirm event and title, so
    /// mCancelEvent and onlyConfirm must be assigned afterwards.
    /// </summary>
    public bool mCloseSelf = true;

    public bool onlyConfirm = false;

    public CommonParameter(string content = null, OnClickEvent confirmEvent = null , string title = null)
    {
        mContent = content;
        mConfirmEvent = confirmEvent;
        mTitle = title;
    }
}

public class UICommonPopup : GUIPopupBase
{
    private UIButton confirmBtn;
    private UIButton cancelBtn;

    private UILabel contentLabel;
    private UILabel titleLabel;
    private GameObject onlyConfirm;
    private GameObject bothConfirm;
    private UIButton onlyConBtn;

    private CommonParameter parameter;

    private bool isConfirm = false;

    public UICommonPopup()
    {
    }

    /// <summary>
    /// This path skips EventAdd and InitOnlyOrBoth, so only the two lambdas handle clicks on the
    /// two-button group.
    /// </summary>
    public void Init(object message, System.Action action)
    {
        parameter = message as CommonParameter;
        InitObject();
        LabelInit();

        cancelBtn.onClick.Add(new EventDelegate(() => { Application.Quit(); }));

        confirmBtn.onClick.Add(new EventDelegate(() => { action(); Destroy(this.gameObject); }));
    }

    public override void OnInit(object message = null)
    {
        // A null message keeps any parameter already assigned.
        if(message != null)
        {
            parameter = message as CommonParameter;
        }
        InitObject();
        EventAdd();
        LabelInit();
        InitOnlyOrBoth();
    }

    /// <summary>
    /// 初始化控件
    /// </summary>
    private void InitObject()
    {
        onlyConfirm = transform.Find("OnlyConfirm").gameObject;
        bothConfirm = transform.Find("BothConfirm").gameObject;
        confirmBtn = GameUtils.FindDeepChild<UIButton>(bothConfirm, "ConfirmBtn");
        cancelBtn = GameUtils.FindDeepChild<UIButton>(bothConfirm, "CancelBtn");

        contentLabel = GameUtils.FindDeepChild(gameObject, "ContentLabel").GetComponent<UILabel>();
        titleLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "Title");
        onlyConBtn = onlyConfirm.transform.Find("ConfirmBtn").GetComponent<UIButton>();
    }

    /// <summary>
    /// 添加事件
    /// </summary>
    private void EventAdd()
    {
        confirmBtn.onClick.Add(new EventDelegate(ConfirmClick));
        cancelBtn.onClick.Add(new EventDelegate(CancelClick));
        onlyConBtn.onClick.Add(new EventDelegate(ConfirmClick));
    }

    private void InitOnlyOrBoth()
    {
        // Without a parameter, both groups keep the active state they have in the prefab.
        if (parameter != null)
        {
            onlyConfirm.SetActive(parameter.onlyConfirm);
            bothConfirm.SetActive(!parameter.onlyConfirm);
        }
    }

    private void LabelInit()
    {
        if (parameter != null)
        {
            contentLabel.text = parameter.mContent;
            titleLabel.text = parameter.mTitle;
        }
    }

    private void ConfirmClick()
    {
        // The popup closes before the confirm delegate runs. Both confirm buttons are disabled
        // whichever one was clicked.
        if (parameter != null && parameter.mCloseSelf)
        {
            DoClose();
        }
        confirmBtn.enabled = false;
        onlyConBtn.enabled = false;
        if (parameter != null && parameter.mConfirmEvent != null)
        {
            parameter.mConfirmEvent();
        }
    }

    private void CancelClick()
    {
        // Only the cancel button is disabled here; the confirm buttons stay enabled.
        if (parameter != null && parameter.mCloseSelf)
        {
            DoClose();
        }
        cancelBtn.enabled = false;
        if (parameter != null && parameter.mCancelEvent != null)
        {
            parameter.mCancelEvent();
        }
    }

    public override void PreClose()
    {

    }
}
