/*
 * Lets the player type a new nickname and pay a diamond cost read from setting 33. Confirming
 * checks the diamond balance first. It then ignores an empty entry and rejects one equal to the
 * current nickname. Otherwise it sends a rename request, and the popup stays open until the user
 * info popup closes it on the name refresh event.
 */
using UnityEngine;

// 修改昵称的弹窗
public class UIRenamePopup :GUIPopupBase
{

    private UIButton backBtn;
    private UIButton confirmBtn;

    private UILabel expendDiamond;
    private UIInput inputName;

    private uint needDiamod;

    public override void OnInit(object message = null)
    {
        StartInit();
    }

    private void StartInit()
    {
        InitObject();
        EventBind();
        // Runs after InitObject because it writes into the label found there.
        RefreshNeedDiamond();
    }

    private void InitObject()
    {
        backBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn");
        confirmBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "ConfirmBtn");

        expendDiamond = GameUtils.FindDeepChild<UILabel>(gameObject, "RenameDiamond");
        inputName = GameUtils.FindDeepChild<UIInput>(gameObject, "InputName");        
    }

    private void EventBind()
    {
        EventDelegate.Add(backBtn.onClick, BackClick);
        EventDelegate.Add(confirmBtn.onClick, ConfirmClick);
    }

    private void RefreshNeedDiamond()
    {
        needDiamod = uint.Parse(Singleton<ExcelReadManager>.Instance.GetSettingByID((uint)33).value);
        expendDiamond.text = needDiamod.ToString();
    }

    private void ConfirmClick()
    {
        // Cost is compared before any input check, so a player short of diamonds sees the shortage
        // prompt even with an empty name field.
        if (needDiamod > MainCtroller._instance.m_UserInfo.u_diamond)
        {
            MainCtroller._instance.userManager.DiamondInsuffice();
        }
        else
        {
            // An empty field does nothing and gives no feedback.
            if (inputName.value != string.Empty)
            {
                if(inputName.value == MainCtroller._instance.m_UserInfo.s_nickname)
                {
                    Singleton<AlertManager>.Instance.DelayAlert("该昵称已存在！", 1.0f, 20);
                } 
                else
                {
                    MainCtroller._instance.userManager.ModifyNicknameRequest(inputName.value);
                } 
                 
            }
        }
    }

    private void BackClick()
    {
        DoClose();
    }

    public override void PreClose()
    {
    }
}
