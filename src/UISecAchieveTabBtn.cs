/*
 * Shows one secondary achievement tab under a top-level tab and reports its selection upward.
 * StartInit caches its children, joins toggle group 2, and sets the name, selection and reminder
 * from UISecAchieveTabData. Later reminder changes come through RefreshFinishRemind.
 */
using System;
using UnityEngine;

public class UISecAchieveTabData
{
    public Action<UInt32> action;
    public UInt32 secTabType;
    public Boolean isRemind;
    public Boolean isSelect;
    /// <summary>
    /// The constructor does not set this field; the creator assigns it. Reminder lookups use it
    /// together with secTabType.
    /// </summary>
    public UInt32 tabType;

    public UISecAchieveTabData(UInt32 secTabType, Action<UInt32> action, Boolean isSelect = false, Boolean isRemind = false)
    {
        this.action = action;
        this.secTabType = secTabType;
        this.isRemind = isRemind;
        this.isSelect = isSelect;
    }
}

public class UISecAchieveTabBtn : MonoBehaviour
{
    private GameObject highLight;
    private GameObject finishRemind;
    private UILabel nameLabel;
    private UIToggle toggle;

    private UISecAchieveTabData btnData;

    public void StartInit(object data)
    {
        this.btnData = (UISecAchieveTabData)data;
        this.InitObject();
        this.InitToggle();
        this.InitName();
        this.InitHighLight();
        this.InitFinishRemind();
    }

    private void InitObject()
    {
        toggle = this.gameObject.AddComponent<UIToggle>();
        highLight = this.transform.Find("HighLight").gameObject;
        finishRemind = this.transform.Find("FinishRemind").gameObject;
        nameLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "NameLabel");
        EventDelegate.Add(toggle.onChange, new EventDelegate.Callback(this.ToggleChange));
    }

    private void ToggleChange()
    {
        // Only selection triggers anything here. The toggle on the grandparent transform is turned
        // on first if it is off, and then the callback receives secTabType.
        if (this.toggle.value)
        {
            Globals.Instance.AudioMgr.PlaySound("Click");
            if (!this.transform.parent.parent.GetComponent<UIToggle>().value)
            {
                this.transform.parent.parent.GetComponent<UIToggle>().Set(true);
            }
            if (this.btnData.action != null)
            {
                this.btnData.action(this.btnData.secTabType);
            }
        }
    }

    private void InitName()
    {
        // Names come from string keys such as AchieveTab1_3 for secondary type 3.
        nameLabel.text = Singleton<StringManager>.Instance.GetString(string.Format("AchieveTab1_{0}", this.btnData.secTabType));
    }

    private void InitToggle()
    {
        // Group 2 makes the secondary tabs exclusive among themselves, separately from the
        // top-level group 1.
        toggle.group = 2;
        toggle.activeSprite = this.highLight.GetComponent<UISprite>();
    }

    private void InitHighLight()
    {
        this.toggle.Set(this.btnData.isSelect);
    }

    private void InitFinishRemind()
    {
        this.finishRemind.SetActive(this.btnData.isRemind);
    }

    public void RefreshFinishRemind()
    {
        btnData.isRemind = Singleton<AchievementManager>.Instance.AchieveFinishRemind(btnData.tabType, btnData.secTabType);
        InitFinishRemind();
    }
}
