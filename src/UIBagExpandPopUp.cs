/*
 * Popup that, on OnInit, finds its cancel button, confirm button and label by child name and wires
 * the two buttons to BackClick and Expand.
 */
using UnityEngine;

using PublicMessage;


/// <summary>
/// 背包扩展弹窗
/// </summary>
public class UIBagExpandPopUp : GUIPopupBase
{
    UIButton bExpand_CancelBtn;
    UIButton bExpand_ConfirmBtn;
    UILabel bExpand_Label;

    private void Init()
    {
        bExpand_CancelBtn = transform.Find("BagExpand_Cancel").GetComponent<UIButton>();
        bExpand_ConfirmBtn = transform.Find("BagExpand_Confirm").GetComponent<UIButton>();
        bExpand_Label = transform.Find("BagExPand_Popup_Lable").GetComponent<UILabel>();
    }

    private void EventAdd()
    {
        EventDelegate.Add(bExpand_CancelBtn.onClick, BackClick);
        EventDelegate.Add(bExpand_ConfirmBtn.onClick, Expand);
    }

    private void Expand()
    {
    }

    /// <summary>
    /// The base initialisation runs first. Init must come before EventAdd because EventAdd
    /// subscribes to the buttons that Init finds.
    /// </summary>
    public override void OnInit(object message = null)
    {
        base.OnInit(message);
        Init();
        EventAdd();
    }

    private void BackClick()
    {
    }

    public override void PreClose() { }
}
