using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Buying gold with diamonds: one row per kind of purchase (BuyItem0, BuyItem1 and so on, the
/// kind being the row's number), each with its text and the times that kind was bought
/// (msgUserInfo.u_buygoldcount). A row's BuyBtn asks the server (LocalPlayer.SendBuyGoldMsg),
/// which takes the diamonds and answers with the gold; the rows then show the new counts.
/// </summary>
public class GUIDiamondToMoneyPopUp : GUIPopupBase
{
    private UIButton mBackBtn;
    private List<UILabel> mTimesLabels = new List<UILabel>();

    public override void OnInit(object message = null)
    {
        mBackBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn", true);
        EventDelegate.Add(mBackBtn.onClick, BackClick);

        for (int type = 0; ; type++)
        {
            Transform item = GameUtils.FindDeepChild(gameObject, "BuyItem" + type);
            if (item == null)
            {
                break;
            }
            GameUtils.FindDeepChild<UILabel>(item.gameObject, "DesLabel", true).text = Singleton<StringManager>.Instance.GetString("DiamondToMoney_" + type);
            mTimesLabels.Add(GameUtils.FindDeepChild<UILabel>(item.gameObject, "TimesLabel", true));
            uint buyType = (uint)type;
            EventDelegate.Add(GameUtils.FindDeepChild<UIButton>(item.gameObject, "BuyBtn", true).onClick, () => BuyClick(buyType));
        }

        LocalPlayer.mInstance.RefreshBuyGoldPopUp = RefreshTimes;
        RefreshTimes();
    }

    private void RefreshTimes()
    {
        List<uint> buyCount = MainCtroller._instance.m_UserInfo.u_buygoldcount;
        for (int type = 0; type < mTimesLabels.Count; type++)
        {
            uint count = type < buyCount.Count ? buyCount[type] : 0;
            mTimesLabels[type].text = Singleton<StringManager>.Instance.GetString("DiamondToMoney_Times", count);
        }
    }

    private void BuyClick(uint type)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        LocalPlayer.mInstance.SendBuyGoldMsg(type);
    }

    private void BackClick()
    {
        DoClose();
    }

    public override void PreClose()
    {
        if (LocalPlayer.mInstance.RefreshBuyGoldPopUp == RefreshTimes)
        {
            LocalPlayer.mInstance.RefreshBuyGoldPopUp = null;
        }
    }
}
