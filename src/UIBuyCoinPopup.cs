/*
 * Popup for choosing how many game coins to buy, showing the diamond cost as the count changes. On
 * confirm it either sends a purchase through KursaalManager or reports too few diamonds, and then
 * closes in both cases. Setting 32 gives the diamond price of one coin.
 */
using CMD_GameServer;
using UnityEngine;

public class UIBuyCoinPopup : GUIPopupBase
{
    private UIInput buyCoinNum;
    private UIButton confirmBtn;
    private UIButton cancelBtn;
    private UIButton addNumBtn;
    private UIButton minusNumBtn;
    private UILabel diamondNum;

    /// <summary>
    /// Default quantity when the popup opens without a message.
    /// </summary>
    private uint initNum = 1;
    public override void OnInit(object message = null)
    {
        // A message must be a boxed uint, or the cast throws.
        if (message != null)
        {
            initNum = (uint)message;
        }

        // Widgets must be found before events are bound and the initial value is set.
        InitObject();
        EventBind();
        StartRefresh();
    }

    private void InitObject()
    {
        buyCoinNum = GameUtils.FindDeepChild<UIInput>(this.gameObject, "BuyNumInput", true);
        confirmBtn = GameUtils.FindDeepChild<UIButton>(this.gameObject, "ConfirmBtn", true);
        cancelBtn = GameUtils.FindDeepChild<UIButton>(this.gameObject, "CancelBtn", true);
        addNumBtn = GameUtils.FindDeepChild<UIButton>(this.gameObject, "AddNumBtn", true);
        minusNumBtn = GameUtils.FindDeepChild<UIButton>(this.gameObject, "MinusNumBtn", true);
        diamondNum = GameUtils.FindDeepChild<UILabel>(this.gameObject, "ConvertDiamondNum", true);
    }

    private void EventBind()
    {
        EventDelegate.Add(buyCoinNum.onChange, InputChangeVaule);
        EventDelegate.Add(confirmBtn.onClick, ConfirmClick);
        EventDelegate.Add(cancelBtn.onClick, CancelClick);
        EventDelegate.Add(addNumBtn.onClick, AddNumClick);
        EventDelegate.Add(minusNumBtn.onClick, MinusNumClick);
    }

    private void StartRefresh()
    {
        buyCoinNum.value = initNum.ToString();
        // Integer validation limits typed input to whole numbers.
        buyCoinNum.validation = UIInput.Validation.Integer;
    }

    private void InputChangeVaule()
    {
        // Empty or non-positive input is forced to "0".
        if (string.IsNullOrEmpty(buyCoinNum.value) || int.Parse(buyCoinNum.value) <= 0)
        {
            buyCoinNum.value = "0";
        }
        // Leading zeros are stripped once the text has two or more characters, e.g. "05" → "5".
        if (buyCoinNum.value.Length >= 2)
        {
            buyCoinNum.value = buyCoinNum.value.TrimStart('0');
        }
        // Cost is shown as a negative amount, e.g. 3 coins at a price of 20 gives "-60".
        diamondNum.text = "-" + NeedDiamondNum();
    }

    private uint NeedDiamondNum()
    {
        uint singleGamecoinDiamondNum = uint.Parse(Singleton<ExcelReadManager>.Instance.GetSettingByID(32).value);
        // Count times unit price from setting 32, both parsed as uint.
        return (uint.Parse(buyCoinNum.value) * singleGamecoinDiamondNum);
    }

    private void ConfirmClick()
    {
        // Diamonds are checked on the client before sending; the server reply still decides the
        // result.
        if (NeedDiamondNum() <= MainCtroller._instance.m_UserInfo.u_diamond)
        {
            MainCtroller._instance.kursaalManager.BuyGameCoinRequest(uint.Parse(buyCoinNum.value));
        }
        else
        {
           MainCtroller._instance.userManager.DiamondInsuffice();
        }
        DoClose();
    }

    private void CancelClick()
    {
        DoClose();
    }
    private void AddNumClick()
    {
        // Steps the current value by one and writes it back as text.
        buyCoinNum.value = (int.Parse(buyCoinNum.value)+1).ToString();
    }
    private void MinusNumClick()
    {
        buyCoinNum.value = (int.Parse(buyCoinNum.value) - 1).ToString();
    }

    public override void PreClose()
    {
    }
}
