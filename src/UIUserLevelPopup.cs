/*
 * Announces a level-up. It plays a sound, shows the old and new level and the stamina gained from
 * the levels passed, and closes itself after two seconds with its confirm button hidden. Closing
 * also checks whether features unlocked across those levels, and then either refreshes the main
 * panel or shows a prompt that returns to it.
 */
using UnityEngine;
using System.Collections;

public class UIUserLevelPopup : GUIPopupBase
{
    private UIButton confirmBtn;

    private UISprite headSprite;
    private UISprite borderSprite;

    private UILabel oldLevel;
    private UILabel newLevel;
    private UILabel mPhysicalLabel;

    private uint level;
    private uint oldLevelValue;
    public override void OnInit(object message = null)
    {
        // The message must be the number of levels gained as a boxed uint; a null or any other
        // type throws on the cast.
        level = (uint)message;
        StartInit();
    }

    private void StartInit() {        
        Globals.Instance.AudioMgr.PlaySound("UserLevelUp");
        InitObject();
        EventBind();
        RefreshLevel();
        StartCoroutine(AutoClosePopup());
    }

    private void InitObject()
    {
        confirmBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "ConfirmBtn");

        headSprite = GameUtils.FindDeepChild<UISprite>(gameObject, "HeadSprite");
        borderSprite = GameUtils.FindDeepChild<UISprite>(gameObject, "BorderSprite");
        oldLevel = GameUtils.FindDeepChild<UILabel>(gameObject, "OldLevel");
        newLevel = GameUtils.FindDeepChild<UILabel>(gameObject, "NewLevel");
        mPhysicalLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "PhysicalValueLabel");
        confirmBtn.gameObject.SetActive(false);

    }

    private void EventBind() {
        EventDelegate.Add(confirmBtn.onClick, ConfirmClick);
    }

    private void RefreshHead() {
        headSprite.spriteName = Singleton<ExcelReadManager>.Instance.GetHeadImageByid(MainCtroller._instance.m_UserInfo.u_headid).path;
        borderSprite.spriteName = Singleton<ExcelReadManager>.Instance.GetHeadImageByid(MainCtroller._instance.m_UserInfo.u_headframe).path;
    }

    private void RefreshLevel() {
        // With zero levels gained, the labels keep their prefab text and oldLevelValue stays 0.
        if (level > 0)
        {
            // The old level is derived from the current one, so a current level of 7 after gaining
            // 2 gives 5.
            oldLevelValue=MainCtroller._instance.m_UserInfo.u_level-level;
            newLevel.text = (MainCtroller._instance.m_UserInfo.u_level).ToString();
            oldLevel.text = (oldLevelValue).ToString();
            uint num = 0;
            
            // 领取到了等级对应的奖励
            for (uint i = oldLevelValue; i < MainCtroller._instance.m_UserInfo.u_level; i++)
            {
                // Sums the stamina reward of each level from the old one up to but not including
                // the current one; for 5 to 7 that is levels 5 and 6.
                var info = Singleton<ExcelReadManager>.Instance.GetUserLevelByLevel(i);
                num = num + info.givepower;
            }
            mPhysicalLabel.text = num.ToString();
        }
    }

    private void ConfirmClick()
    {
        DoClose();
        CheckFunctionOpen();
    }

    /// <summary>
    /// 领取功能开启奖励
    /// </summary>
    private void CheckFunctionOpen() {
        // Uses the same old to new level range as the stamina sum.
        var items = GameUtils.GetOpenFunction(oldLevelValue, MainCtroller._instance.m_UserInfo.u_level);
        if (items == null || items.Count <= 0)
            return;

        // 主界面打开的引导所有弹窗关闭，否则关闭当前 弹出对话框，再弹出新弹窗
        var ss = GameUIManager.mInstance.CurUISession;
        // The exact type is compared, so a subclass of UIMainPanel takes the prompt branch.
        if (ss.GetType() == typeof(UIMainPanel))
        {
            GUIPopupManager.Instance.CloseAllPopUp();
            UIMainPanel mp = (UIMainPanel)ss;
            mp.RefreshFunctionOpen();
        }
        else {
            CommonParameter cp = new CommonParameter();
            cp.mContent = Singleton<StringManager>.Instance.GetString("FunctionOpen");
            cp.onlyConfirm = true;

            cp.mConfirmEvent = () => {
                // Switches to the main panel first, then clears all popups.
                GameUIManager.mInstance.ChangeSession<UIMainPanel>(null, false, null);
                GUIPopupManager.Instance.CloseAllPopUp();
            };
            GUIPopupManager.Instance.CreatePopup<UICommonPopup>(null,cp);
        }


    }

    // 2秒自动关闭
    private IEnumerator AutoClosePopup()
    {
        yield return new WaitForSeconds(2.0f);

        // Closing this way runs the same path as a confirm click, including the unlock check.
        ConfirmClick();
    }

    public override void PreClose()
    {
    }

}
