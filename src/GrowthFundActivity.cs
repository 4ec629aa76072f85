/*
 * Shows a growth fund. It has a total payout summed from the reward table, a purchase button gated
 * on holding a month card, and a vertical list of per-entry claim rows. RefreshBuyFund first reads
 * purchase and month-card state into fields, then rebuilds the label, button, description and grid
 * from them. A confirmed purchase calls RefreshBuyFund again through the request callback, so the
 * whole view shows the new state.
 */
using UnityEngine;
using cylemex;

public class GrowthFundActivity : BaseActivity
{

    private UISprite bg;
    private UILabel fundDes;
    private GameObject payBtn;
    private UILabel payLabel;
    private UILabel fundNum;

    private UIDragScrollView bgDrag;
    private GrowthFundItemGrid fundGrid;

    /// <summary>
    /// Set to 1 when the month card's expiry in user attribute 5021 is still ahead of server time.
    /// </summary>
    ulong monthCard;
    /// <summary>
    /// Nonzero once the fund has been bought (user attribute 5004); it is also copied into each row
    /// as isActivate.
    /// </summary>
    ulong havefund;

    public override void InitContent()
    {
        bg = transform.Find("Bg").GetComponent<UISprite>();

        fundDes = GameUtils.FindDeepChild<UILabel>(gameObject, "FundDes");
        payBtn = GameUtils.FindDeepChild(gameObject, "PayBtn").gameObject;
        payLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "PayLabel");
        fundNum = GameUtils.FindDeepChild<UILabel>(gameObject, "FundNum");

        bgDrag = GameUtils.FindDeepChild<UIDragScrollView>(gameObject, "BgDrag");


        // The grid component is added here and must exist before RefreshContent reaches InitGrid.
        fundGrid =GameUtils.FindDeepChild(gameObject, "Grid").gameObject.AddComponent<GrowthFundItemGrid>();

        RefreshContent();

    }

    private void RefreshBuyFund()
    {

        // 查询领取
        havefund = MainCtroller._instance.GetUserAttr(5004);
        // 月卡状态 
        ulong validDate = MainCtroller._instance.GetUserAttr(5021);
        if (GameUtils.GetNowServerTime() < validDate)
        {
            monthCard = 1;
        }
        RefreshFundNum();
        RefreshPayBtn();
        RefreshActivityDes();
        InitGrid();

    }

    private void RefreshFundNum()
    {
        // Sums reward_num over every ';' reward id, so ids paying 100 and 200 show 300; each id
        // and amount must parse as an unsigned integer.
        string[] rewardArray = mActivity.reward.Split(';');
        uint fundNumber = 0;
        for (int i = 0;i< rewardArray.Length;i++)
        {
            fundNumber += uint.Parse(Singleton<ExcelReadManager>.Instance.GetRewardByID(uint.Parse(rewardArray[i])).reward_num);
        }

        fundNum.text = fundNumber.ToString();
    }
    private void RefreshActivityDes()
    {
        fundDes.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(mActivity.deckey);
    }
    private void RefreshPayBtn()
    {
        // A bought fund disables the button whatever the month card state. Otherwise the month
        // card decides between buying the fund and going to the month card shop.
        if(havefund != 0)
        {
            GameUtils.SomeBtnState(payBtn, false, "已购买",null);
            return;
        }

        if (monthCard == 1)
        {
            GameUtils.SomeBtnState(payBtn, true, "立即购买", BuyFundPopup);
        }
        else
        {
            GameUtils.SomeBtnState(payBtn, true, "充值大月卡", BuyMonthCardClick);
        }


    }
    private void BuyMonthCardClick()
    {
        MainCtroller._instance.userManager.ShoppingClick();
    }
    private void BuyFundPopup()
    {
        CommonParameter parameter = new CommonParameter(null, null, null);
        // Setting 54 supplies the number shown in the confirmation text.
        string number =Singleton<ExcelReadManager>.Instance.GetSettingByID(54).value;
        parameter.mContent = string.Format(Singleton<StringManager>.Instance.GetString("Activity_GrowFund"), number);
        parameter.mConfirmEvent = BuyFund;
        GUIPopupManager.Instance.CreatePopup<UICommonPopup>(null, parameter);
    }
    private void BuyFund()
    {
        // RefreshBuyFund is passed as the callback, so it re-reads the attributes and rebuilds the
        // whole view.
        Singleton<ActivityManager>.Instance.BuyGrowthFundRequest(RefreshBuyFund);
    }
    private void InitGrid()
    {
        fundGrid.arrangement = UICustomGrid.Arrangement.Vertical;
        fundGrid.cellHeight = 130f;
        fundGrid.maxPerLine = 1;
        fundGrid.gapHeight = 10f;
        fundGrid.xOffset = 333f;

        // Lets drags on the background scroll the list.
        fundGrid.bgScrollView = bgDrag;

        InitGridData(0);

    }
    private void InitGridData(uint focus)
    {
        // Cleared first so repeated refreshes do not append duplicate rows.
        fundGrid.ClearData();
        string[] conditions = mActivity.condition.Split(';');
        for (int i = 0; i < conditions.Length; i++)
        {
            GrowthFundData data = new GrowthFundData((uint)i, mActivity);
            data.isActivate = (uint)havefund;
            data.received =(uint)BitValue(i);

            fundGrid.AddData(data);
        }
        fundGrid.SetFocus(focus);
    }
    public override void RefreshContent()
    {
        // 查询是否购买成长基金  查询是否有大月卡 

        RefreshBuyFund();

    }

    public override void DestroyContent()
    {
    }
}
