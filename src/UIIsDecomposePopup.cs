/*
 * Shows a confirm popup whose OnInit message is a List of unique IDs. Confirm passes that list to
 * the equipment manager's EquipDecomposeRequest, and cancel closes the popup.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIIsDecomposePopup : GUIPopupBase
{
    private UIButton confirmBtn;
    private UIButton cancelBtn;

    private List<ulong> selectedList;
    public override void OnInit(object message = null)
    {
        base.OnInit(message);
        // A message of any other type leaves selectedList null, because as yields null instead of
        // throwing.
        selectedList = message as List<ulong>;
        Init();
        EventAdd();
    }

    private void Init()
    {
        confirmBtn = transform.Find("ConfirmBtn").GetComponent<UIButton>();
        cancelBtn = transform.Find("CancelBtn").GetComponent<UIButton>();
    }

    private void EventAdd()
    {
        EventDelegate.Add(confirmBtn.onClick, ConfirmDecompose);
        EventDelegate.Add(cancelBtn.onClick, BackClick);

    }
    /// <summary>
    /// 确认分解
    /// </summary>
	private void ConfirmDecompose()
	{
        MainCtroller._instance.equipManager.EquipDecomposeRequest(selectedList);
    }

    private void BackClick()
    {
        DoClose();
    }

    public override void PreClose()
    {
    }
}
