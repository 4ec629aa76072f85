/*
 * Popup for composing card pieces into a hero card, opened with the piece stack's msgItemInfo as
 * its message. OnInit looks up the piece's item row and finds the widgets. It then picks the
 * compose tab or the get-way tab by whether the owned count reaches camp_ef_num, wires events, and
 * fills the card view and labels. The compose tab keeps a quantity input bounded by the add/minus
 * buttons and by InputLabelChange, and sends that quantity to the bag manager. The get-way tab
 * lists sources taken from falling_value.
 */
using UnityEngine;
using System;
using PublicMessage;
using cylemex;

/// <summary>
/// 卡牌碎片合成界面
/// </summary>
public class UICardCompoundPopup : GUIPopupBase {

    UIToggle cardCompoundToggle;
    UIButton cardCompoundBack;
    GameObject cardInfo;

    UIButton cardCompoundAdd;
    UIButton cardCompoundMinus;
    UIInput cardCompoundInput;
    UIButton cardCompound;
    UILabel cardCompoundHaveLabel;
    UILabel cardCompoundNumLabel;

    UIToggle cardGetToggle;
    UIScrollView cardGetScroll;
    UIButton cardGetBack;

    GameObject getWayPrefabs;

    msgItemInfo currentItem;
    GOODSITEM_INFO currentItemInfo;

    UILabel cardCount;
    UISprite cardBoard;
    Transform cardStarParent;
    UISprite cardIcon;
    UISprite cardCompound_Icon;
    DelegateHandler handle;


    public override void OnInit(object message = null)
    {
        base.OnInit(message);
        // The message must be a msgItemInfo. Its item row supplies camp_ef, the hero id looked up
        // in InitCard and sent with the request, and camp_ef_num, the number of pieces per
        // compose.
        currentItem = message as msgItemInfo;
        currentItemInfo = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(currentItem.u_itemid);
        InitObject();
        // The tabs are chosen before EventAdd registers the toggle handlers, so those handlers do
        // not run for this first choice.
        ShowCompoundOrGet();
        EventAdd();
        InitCard();
        RefreshCompoundLabel();
    }

    private void InitObject()
    {
        cardCompoundToggle = GameUtils.FindDeepChild(gameObject, "CardCompoundToogle").GetComponent<UIToggle>();
        cardCompoundBack = GameUtils.FindDeepChild(gameObject,"CardCompound_BackBtn").GetComponent<UIButton>();
        cardCompound = GameUtils.FindDeepChild(gameObject,"Compound").GetComponent<UIButton>();
        cardCompoundAdd = GameUtils.FindDeepChild(gameObject,"CompoundNumber_Add").GetComponent<UIButton>();
        cardCompoundMinus = GameUtils.FindDeepChild(gameObject,"CompoundNumber_Minus").GetComponent<UIButton>();
        cardCompoundInput = GameUtils.FindDeepChild(gameObject,"CompoundNumber_Input").GetComponent<UIInput>();
        cardCompoundHaveLabel = GameUtils.FindDeepChild(gameObject,"CompoundHaveLabel").GetComponent<UILabel>();
        cardCompoundNumLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "CompoundNumLabel");
        cardInfo = GameUtils.FindDeepChild(gameObject, "PieceOfCard").gameObject;

        cardGetToggle = GameUtils.FindDeepChild(gameObject,"CardGetToogle").GetComponent<UIToggle>();
        cardGetBack = GameUtils.FindDeepChild(gameObject, "CardGet_BackBtn").GetComponent<UIButton>();
        cardGetScroll = GameUtils.FindDeepChild(gameObject,"CardGetScroll").GetComponent<UIScrollView>();
        getWayPrefabs = ResourcesLoader.Load<GameObject>("ItemBag/GetWayItem");


        cardCount = GameUtils.FindDeepChild(gameObject,"Card_NumberLable").GetComponent<UILabel>();
        cardBoard = GameUtils.FindDeepChild(gameObject,"Quality_Board").GetComponent<UISprite>();
        cardStarParent = GameUtils.FindDeepChild(gameObject,"Card_SolidStar");
        cardIcon = GameUtils.FindDeepChild(gameObject,"Card_Icon").GetComponent<UISprite>();
        cardCompound_Icon = GameUtils.FindDeepChild(gameObject, "Compound_Icon").GetComponent<UISprite>();

    }

    private void EventAdd()
    {
        EventDelegate.Add(cardCompoundToggle.onChange, GetToCompound);
        EventDelegate.Add(cardCompoundBack.onClick, BackClick);
        EventDelegate.Add(cardCompoundAdd.onClick, CountAdd);
        EventDelegate.Add(cardCompoundMinus.onClick,CountMinus);
        EventDelegate.Add(cardGetBack.onClick, BackClick);
        EventDelegate.Add(cardCompound.onClick, CompoundClick);
        EventDelegate.Add(cardGetToggle.onChange, InitCardGetScroll);
        EventDelegate.Add(cardCompoundInput.onChange,InputLabelChange);


    }

    private void InitCardGetScroll()
    {
        // The scroll view's first child holds the rows, and it is emptied on every change of this
        // toggle, whether on or off.
        NGUITools.DestroyChildren(cardGetScroll.transform.GetChild(0));
        if (cardGetToggle.value)
        {
            string getWayID = currentItemInfo.falling_value.ToString();
            // Only falling_type "1" produces rows. falling_value is split on ';', so "101;102"
            // gives two rows, initialised with "1;101" and "1;102".
            if(currentItemInfo.falling_type !="1")
            {
                return;
            }
            else
            {
                UIGetWayItem getway = new UIGetWayItem();
                // The InitItem of a single UIGetWayItem instance, stored in handle, initialises
                // every row.
                handle = getway.InitItem;
                string[] getID = getWayID.Split(';');
                for (int i = 0; i < getID.Length; i++)
                {
                   GameObject go =  NGUITools.AddChild(cardGetScroll.transform.GetChild(0).gameObject,getWayPrefabs);
                   if (handle!=null)
                   {
                       handle(go,1+";"+getID[i]);
                   }
                }
            }
        }
    }

    private void InitCard() {
        HERO_INFO cardItemInfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(currentItemInfo.camp_ef);
        cardCount.text = currentItem.u_count.ToString();
        cardBoard.spriteName = GameUtils.HeroOrderSpriteName((uint)cardItemInfo.order);
        // This turns on the first star children under Card_SolidStar; for example, star 3 enables
        // children 0 to 2.
        for (int index = 0; index < currentItemInfo.star; index++)
        {
            cardStarParent.GetChild(index).gameObject.SetActive(true);
        }
    }

    private void RefreshCompoundLabel()
    {
        cardCompoundHaveLabel.text = (Singleton<StringBuilderManager>.Instance.Require("当前数量",currentItem.u_count,"/",currentItemInfo.camp_ef_num)).ToString();
        cardCompoundNumLabel.text = (Singleton<StringBuilderManager>.Instance.Require("请输入合成数量")).ToString();
    }

    private void InputLabelChange()
    {
        // The maximum uses integer division: 25 pieces with camp_ef_num 10 gives 2. Inputs above 2
        // snap to 2, and inputs below 1 snap to 1.
        uint maxCount =  currentItem.u_count / currentItemInfo.camp_ef_num;
        if(uint.Parse(cardCompoundInput.value)> maxCount)
        {
            cardCompoundInput.value = (maxCount).ToString();
        }
        else if(uint.Parse(cardCompoundInput.value)<1)
        {
            cardCompoundInput.value = (1).ToString();
        }
    }

    private void CompoundClick()
    {
        // Sends the item id, unique id, requested count and target hero id; the count is parsed
        // directly from the input text.
        MainCtroller._instance.bagManager.ChipComposeRequest(currentItem.u_itemid, currentItem.u_uniqueid, uint.Parse(cardCompoundInput.value), currentItemInfo.camp_ef);
    }

    private void CountAdd()
    {
        // Add and minus clamp to 1..999 on their own, while the limit based on owned pieces lives
        // in InputLabelChange on the input's onChange.
        cardCompoundInput.value = Mathf.Clamp(int.Parse(cardCompoundInput.value) + 1, 1, 999).ToString();
    }

    private void CountMinus()
    {
        cardCompoundInput.value = Mathf.Clamp(int.Parse(cardCompoundInput.value) - 1, 1, 999).ToString();
    }

    private void ShowCompoundOrGet()
    {
        // The compose tab opens when at least one compose is possible: 10 pieces with camp_ef_num
        // 10 opens it, while 9 opens the get-way tab.
        if (currentItem.u_count >= currentItemInfo.camp_ef_num)
        {
            cardCompoundToggle.Set(true);
            cardGetToggle.Set(false);
        }
        else
        {
            cardCompoundToggle.Set(false);
            cardGetToggle.Set(true);
        }
    }

    private void GetToCompound()
    {
        if (cardCompoundToggle.value)
        {
            // Choosing compose without enough pieces switches back to the get-way tab and shows a
            // delayed alert.
            if (currentItem.u_count < currentItemInfo.camp_ef_num)
            {
                cardCompoundToggle.Set(false);
                cardGetToggle.Set(true);
                Singleton<AlertManager>.Instance.DelayAlert("碎片不足！",1.5f, 20);
            }
        }
        else
        {
            return;
        }
    }

    private void BackClick()
    {
        // Both back buttons use this handler to close the popup by type and name.
        GUIPopupManager.Instance.ClosePopUp<UICardCompoundPopup>("UICardCompoundPopup");
    }
    public override void PreClose() { }

}
