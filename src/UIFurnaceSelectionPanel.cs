/*
 * Furnace menu screen whose buttons each play a click sound and switch to another UI session:
 * equipment compose, equipment upgrade (the level choose popup session), equipment decompose, or
 * hero decompose. The back button returns to the previous session. InitObject must run before
 * EventAdd because EventAdd subscribes to the buttons that InitObject finds.
 */
using UnityEngine;

public class UIFurnaceSelectionPanel : GameUISession
{
    private UIButton equipCompose;
    private UIButton equipUpgrade;
    private UIButton equipDecompose;
    private UIButton heroDecompose;
    private UIButton backBtn;
    private UIButton rune;
    protected override void OnPostLoadGUI(object data = null)
    {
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
        // This lookup uses the generic FindDeepChild overload, which returns the UIButton directly
        // instead of a transform.
        heroDecompose = GameUtils.FindDeepChild<UIButton>(gameObject, "HeroDecompose");
    }

    //注册事件
    private void EventAdd()
    {
        EventDelegate.Add(equipCompose.onClick, EquipComposeClick);
        EventDelegate.Add(equipDecompose.onClick, EquipDecomposeClick);
        EventDelegate.Add(equipUpgrade.onClick, EquipUpgradeClick);
        EventDelegate.Add(backBtn.onClick, BackClick);
        EventDelegate.Add(heroDecompose.onClick, HeroDecomposeClick);
    }


    //装备合成点击
    private void EquipComposeClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        GameUIManager.mInstance.ChangeSession<UIGoodsComposePanel>();
    }

    //装备强化点击
    private void EquipUpgradeClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        // Upgrade opens the level choose popup session rather than UIEquipLevelPanel itself.
        GameUIManager.mInstance.ChangeSession<UIEquipLevelChoosePopup>();
    }

    //装备分解点击
    private void EquipDecomposeClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        GameUIManager.mInstance.ChangeSession<UIEquipDecomposePanel>();
    }

    private void HeroDecomposeClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        GameUIManager.mInstance.ChangeSession<UIHeroDecomposePanel>();
    }

    //返回点击
    private void BackClick()
    {
        GameUIManager.mInstance.GoBackSession();
    }

    /// <summary>
    /// The panel subscribes to no global events, so nothing needs releasing here.
    /// </summary>
    protected override void OnPreDestroyGUI()
    {
        
    }
}
