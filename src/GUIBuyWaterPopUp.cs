using UnityEngine;

/// <summary>
/// 购买: buys water drops of the skin tower, or attempts at a map, with diamonds. The message is a
/// BuyCountParameter: the unit price and the map (0 for water). Add and Min choose the count (at
/// least 1); the cost shows green when the diamonds cover it and red when not. OK refuses an
/// unaffordable count with an alert, otherwise sends the purchase (MapManager.BuyMapFightRequest
/// or SkinTowerSubSystem.RequestQueryBuyWater) and closes; the replies refresh their screens.
/// </summary>
public class GUIBuyWaterPopUp : GUIPopupBase
{
    private Transform mBG;
    private UIButton mOK;
    private UIButton mCancel;
    private UIButton mAddBtn;
    private UIButton mRemoveBtn;
    private UILabel mCountLabel;
    private UILabel mTitleLabel;
    private UILabel mDesLabel;

    private BuyCountParameter mParameter;
    private uint costNum;

    public override void OnInit(object message = null)
    {
        mParameter = message as BuyCountParameter;
        if (mParameter == null)
        {
            mParameter = new BuyCountParameter(0, 0);
        }
        // The count starts at 1 and the remove button never takes it below 1.
        costNum = 1;
        GetGameObject();
        InitData();
        OnRefreshLabel();
    }

    private void GetGameObject()
    {
        mBG = transform.Find("BG");
        mOK = mBG.Find("OK").GetComponent<UIButton>();
        mCancel = mBG.Find("Cancel").GetComponent<UIButton>();
        mCountLabel = mBG.Find("Num/Num").GetComponent<UILabel>();
        mAddBtn = mBG.Find("Add").GetComponent<UIButton>();
        mRemoveBtn = mBG.Find("Min").GetComponent<UIButton>();
        mTitleLabel = mBG.Find("TitleLabel").GetComponent<UILabel>();
        mDesLabel = mBG.Find("DesLabel").GetComponent<UILabel>();
    }

    private void InitData()
    {
        // BuyWater_0 titles the water purchase, BuyWater_3 the purchase of map attempts.
        if (mParameter.mapId == 0)
        {
            mTitleLabel.text = Singleton<StringManager>.Instance.GetString("BuyWater_0");
        }
        else
        {
            mTitleLabel.text = Singleton<StringManager>.Instance.GetString("BuyWater_3");
        }
        EventDelegate.Add(mAddBtn.onClick, OnAddClick);
        EventDelegate.Add(mRemoveBtn.onClick, OnRemoveClick);
        EventDelegate.Add(mCancel.onClick, OnCloseClick);
        EventDelegate.Add(mOK.onClick, OnBuyClick);
    }

    private uint TotalCost()
    {
        return mParameter.price > 0 ? (uint)mParameter.price * costNum : 0;
    }

    private void OnRefreshLabel()
    {
        mCountLabel.text = costNum.ToString();
        uint cost = TotalCost();
        // Green when the diamonds cover the cost, red when they do not.
        string color = cost <= MainCtroller._instance.m_UserInfo.u_diamond ? "[7CFC00]" : "[FF0000]";
        mDesLabel.text = string.Format(Singleton<StringManager>.Instance.GetString("CommonBuyInfo_1"), cost, color);
    }

    private void OnAddClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        costNum++;
        OnRefreshLabel();
    }

    private void OnRemoveClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        if (costNum > 1)
        {
            costNum--;
        }
        OnRefreshLabel();
    }

    private void OnBuyClick()
    {
        if (TotalCost() > MainCtroller._instance.m_UserInfo.u_diamond)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("BuyWater_1"), 1.5f, 20);
            return;
        }
        if (mParameter.mapId == 0)
        {
            LocalPlayer.mInstance.mSkinTowerSubSystem.RequestQueryBuyWater(costNum);
        }
        else
        {
            MainCtroller._instance.mapManager.BuyMapFightRequest(mParameter.mapId, costNum);
        }
        // The OK button is turned off first, so a second tap cannot send the purchase again.
        mOK.enabled = false;
        DoClose();
    }

    private void OnCloseClick()
    {
        DoClose();
    }
}
