/*
 * Popup version of the furnace menu offering compose, upgrade and decompose but not hero
 * decompose. Each choice switches the UI session, closes this popup through BackClick, and hides
 * the user info bar, in that order. InitObject runs in OnInit before EventAdd so that the buttons
 * exist when their click handlers are added.
 */
using UnityEngine;

public class UIFurnaceSelectionPopup : GUIPopupBase
{
    private UIButton equipCompose;
    private UIButton equipUpgrade;
    private UIButton equipDecompose;
    private UIButton backBtn;
    private UIButton rune;
    public override void OnInit(object message = null)
    {
        base.OnInit(message);
        InitObject();
        EventAdd();
    }

    //初始化Object
    private void InitObject()
    {
        equipCompose = GameUtils.FindDeepChild(gameObject, "EquipCompound").GetComponent<UIButton>();
        equipUpgrade = GameUtils.FindDeepChild(gameObject, "EquipUpgrade").GetComponent<UIButton>();
        equipDecompose = GameUtils.FindDeepChild(gameObject, "EquipResolve").GetComponent<UIButton>();
        backBtn = GameUtils.FindDeepChild(gameObject, "BackBtn").GetComponent<UIButton>();
    }

    //注册事件
    private void EventAdd()
    {
        EventDelegate.Add(equipCompose.onClick, EquipComposeClick);
        EventDelegate.Add(equipDecompose.onClick, EquipDecomposeClick);
        EventDelegate.Add(equipUpgrade.onClick, EquipUpgradeClick);
        EventDelegate.Add(backBtn.onClick, BackClick);
    }


    //装备合成点击
    private void EquipComposeClick()
    {
        // The session changes first, and then the popup closes itself.
        GameUIManager.mInstance.ChangeSession<UIGoodsComposePanel>();
        BackClick();
        MainCtroller._instance.userManager.HideUIUserInfo();
    }

    //装备强化点击
    private void EquipUpgradeClick()
    {
        GameUIManager.mInstance.ChangeSession<UIEquipLevelChoosePopup>();
        BackClick();
        MainCtroller._instance.userManager.HideUIUserInfo();
    }

    //装备分解点击
    private void EquipDecomposeClick()
    {
        GameUIManager.mInstance.ChangeSession<UIEquipDecomposePanel>();
        BackClick();
        MainCtroller._instance.userManager.HideUIUserInfo();
    }

    //返回点击
    private void BackClick()
    {
        // Closes this popup by its type and name through the popup manager instead of going back a
        // session.
        GUIPopupManager.Instance.ClosePopUp<UIFurnaceSelectionPopup>("UIFurnaceSelectionPopup");
    }

    /// <summary>
    /// This has no cleanup because the popup adds no global listeners.
    /// </summary>
    public override void PreClose()
    {
        
    }
}
