/*
 * Drives the gold, diamond and stamina readout and its plus buttons. Init finds the labels and
 * buttons under this object and wires the buttons. BindEvent subscribes the three refresh handlers
 * and then fills the labels once from the current user info. That first fill writes nothing unless
 * Init has already run, since each refresh skips a null label. Gold opens the diamond to gold
 * exchange, diamond defers to the user manager, and stamina opens a confirm popup priced by
 * purchase count.
 */
using UnityEngine;

public class UIUserInfo : MonoBehaviour
{

    private const string mUserGoldLable = "GoldValueLable";
    private const string mUserDiamondLable = "DiamondValueLable";
    private const string mUserPhysicalPowerLable = "VitValueLable";

    private const string mGoldAddBtn = "GoldAddBtn";
    private const string mDiamondAddBtn = "DiamondAddBtn";
    private const string mPhysicalPowerAddBtn = "VitAddBtn";

    private UILabel uGoldLable;
    private UILabel uDiamondLable;
    private UILabel uPhysicalPowerLable;

    private UIButton uGoldAddBtn;
    private UIButton uDiamondAddBtn;
    private UIButton uPhysicalPowerAddBtn;

    private GameObject uBuyPhysicalPowerPopup;
    private UIButton uBuyPhysicalPower_Cancel;
    /// <summary>
    /// Sort order passed to popups opened from here: 1 while the hero bag is open, otherwise 0.
    /// </summary>
    private int mSortOrder;

    public void BindEvent()
    {
        /* 绑定 刷新用户信息 的事件 */
        Singleton<EventManager>.Instance.AddEventListener<ulong >(EventId.UserGoldRefresh, RefreshGold);
        Singleton<EventManager>.Instance.AddEventListener<uint>(EventId.UserDiamondRefresh, RefreshDiamond);
        Singleton<EventManager>.Instance.AddEventListener<uint>(EventId.UserPhysicalRefresh, RefreshPhysical);

        StartInit();
    }

    public void RemoveEvent()
    {
        // Unsubscribes the three refresh events by id; no handler is passed.
        Singleton<EventManager>.Instance.RemoveEventListener(new EventId[]{
                                                            EventId.UserGoldRefresh,
                                                            EventId.UserDiamondRefresh,
                                                            EventId.UserPhysicalRefresh
                                                                    });
    }

    public void Init()
    {
        // 获取 UI 组件
        uGoldLable = GameUtils.FindDeepChild(gameObject, mUserGoldLable).GetComponent<UILabel>();
        uDiamondLable = GameUtils.FindDeepChild(gameObject, mUserDiamondLable).GetComponent<UILabel>();
        uPhysicalPowerLable = GameUtils.FindDeepChild(gameObject, mUserPhysicalPowerLable).GetComponent<UILabel>();

        uGoldAddBtn = GameUtils.FindDeepChild(gameObject, mGoldAddBtn).GetComponent<UIButton>();
        uDiamondAddBtn = GameUtils.FindDeepChild(gameObject, mDiamondAddBtn).GetComponent<UIButton>();
        uPhysicalPowerAddBtn = GameUtils.FindDeepChild(gameObject, mPhysicalPowerAddBtn).GetComponent<UIButton>();       
        
        uBuyPhysicalPowerPopup= GameUtils.FindDeepChild(gameObject, "BuyVit").gameObject;
        uBuyPhysicalPower_Cancel= GameUtils.FindDeepChild(gameObject, "BuyVit_Cancel").GetComponent<UIButton>();
        // 绑定增加按钮
        UIEventListener.Get(uGoldAddBtn.gameObject).onClick = OnAddGlodBtnClicked;
        UIEventListener.Get(uPhysicalPowerAddBtn.gameObject).onClick = OnAddPowerBtnClicked;
        // Assigning onClick replaces any earlier listener, so calling Init again does not stack
        // handlers.
        UIEventListener.Get(uDiamondAddBtn.gameObject).onClick = (GameObject g) => {
            MainCtroller._instance.userManager.AddDiamondClick();
        };
    }

    private void OnAddPowerBtnClicked(GameObject go) {
        Globals.Instance.AudioMgr.PlaySound("Click");
        CommonParameter cp = new CommonParameter();
        cylemex.SETTING price = Singleton<ExcelReadManager>.Instance.GetSettingByID(63);
        cylemex.SETTING limitNum = Singleton<ExcelReadManager>.Instance.GetSettingByID(65);
        // If either setting is missing, the button does nothing after its click sound.
        if (price != null && limitNum != null)
        {
            // Setting 63 holds one price per purchase, separated by semicolons, and the player's
            // purchase count indexes it. With "10;20;40", count 1 gives 20 and count 5 gives 40.
            string[] everyTimesPrice = price.value.Split(';');
            uint buyCountNumber = MainCtroller._instance.m_UserInfo.u_buyphysicalcount;
            int tmp = 0;
            if (buyCountNumber < everyTimesPrice.Length) //如果玩家的购买次数小于表里面的次数，说明玩家还可以购买暂时
            {
                tmp = int.Parse(everyTimesPrice[buyCountNumber]);
            }
            else // 否则直接按照表格的最大次数计算
            {
                tmp = int.Parse(everyTimesPrice[everyTimesPrice.Length - 1]);
            }
            // The message gets the price, the value of setting 65 and the current purchase count;
            // the purchase itself is sent only when the player confirms.
            cp.mContent = Singleton<StringManager>.Instance.GetString("BuyPhysics", tmp, limitNum.value,
                MainCtroller._instance.m_UserInfo.u_buyphysicalcount);
            cp.mConfirmEvent = () => {
                LocalPlayer.mInstance.SendBuyPhysicalMsg();
            };
            if (MainCtroller._instance.isHeroBag)
            {
                mSortOrder = 1;
            }
            else
            {
                mSortOrder = 0;
            }
            GUIPopupManager.Instance.CreatePopup<UICommonPopup>(null, cp,false,false, mSortOrder);
        }
         
    }
    private void OnAddGlodBtnClicked(GameObject go)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        if (MainCtroller._instance.isHeroBag)
        {
            mSortOrder = 1;
        }
        else
        {
            mSortOrder = 0;
        }
        /* 跳转到钻石兑换 */
        GUIPopupManager.Instance.CreatePopup<GUIDiamondToMoneyPopUp>(null, null, false, false, mSortOrder);
    }

    private void StartInit()
    {
        // Seeds the labels from the cached user info so they show values before any refresh event
        // arrives.
        RefreshGold(MainCtroller._instance.m_UserInfo.u_gold);
        RefreshDiamond(MainCtroller._instance.m_UserInfo.u_diamond);
        RefreshPhysical(MainCtroller._instance.m_UserInfo.u_physicalpower);
    }

    private void RefreshGold(ulong num)
    {
        // Each refresh skips an inactive or not yet found label, so an event arriving while it is
        // hidden leaves the old text until the next refresh.
        if (uGoldLable != null && uGoldLable.gameObject.activeSelf)
            uGoldLable.text = num.ToString();
    }

    private void RefreshDiamond(uint num)
    {
        if (uDiamondLable != null && uDiamondLable.gameObject.activeSelf)
            uDiamondLable.text = num.ToString();
    }

    private void RefreshPhysical(uint num)
    {
        if (uPhysicalPowerLable ==null || !uPhysicalPowerLable.gameObject.activeSelf)
            return;

        // 体力的最大值
        string limitNum = Singleton<ExcelReadManager>.Instance.GetSettingByID(1).value;
       
        // Builds "current/max", so for example 45 and 120 give "45/120"; the maximum is read from
        // the table on every refresh.
        uPhysicalPowerLable.text = Singleton<StringBuilderManager>.Instance.Require(num, "/", limitNum).ToString();
    }

}
