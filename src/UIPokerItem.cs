/*
 * Shows a single playing card in NGUI. PokerItemInfo splits a packed card value into a 1-based
 * suit and a number. UIPokerCardItem.Create instantiates the prefab under a parent and runs Init,
 * which caches the child widgets. InitCardInfo then stores the state and data and renders the
 * card. The front side looks up the hero row whose race and poker match the suit and number, then
 * sets the icon, the suit sprite and a colored number. The back side hides the contents and shows
 * the back sprite. Create must run before InitCardInfo, because rendering uses the cached widgets.
 */
using UnityEngine;
using DG.Tweening;

public class PokerItemInfo
{
    private uint mHand;
    public PokerItemInfo(uint hand)
    {
        mHand = hand;
    }

    public uint GetFlowerColor()
    {
        // The suit is 1-based here, unlike the raw log in PokerManager. For the value 35, 35 / 16
        // = 2, plus 1 gives suit 3, while GetCardNum gives 35 % 16 = 3.
        uint _flowerColor = mHand / 16;
        _flowerColor++;

        return _flowerColor;
    }

    public uint GetCardNum()
    {
        uint _num = mHand % 16;

        return _num;
    }

}

/// <summary>
/// 扑克牌
/// </summary>
public class UIPokerCardItem : MonoBehaviour
{

    //********************************光牌相关信息****************************************//

    // 卡牌框
    private UISprite mCardFrame;
    // 英雄icon
    private UISprite mHeroIcon;
    // 花色
    private UISprite mFlowerColor;
    // 数字 
    private UILabel mNumLabel;
    //********************************光牌相关信息****************************************//

    //********************************光牌数据****************************************//
    private PokerCardState mCardState;
    /// <summary>
    /// Stays null until InitCardInfo runs. Front rendering returns without changing anything while
    /// it is null.
    /// </summary>
    private PokerItemInfo mCardInfo;

    // -------------------静态创建方法,供外部类创建时调用---------------------  
    public static UIPokerCardItem Create(GameObject parent, Vector3 pos)
    {
        GameObject _itemPrefab = ResourcesLoader.Load<GameObject>("Kursaal/UIPokerCardItem");
        // The method returns null when the prefab is missing, so callers must check the result
        // before using it.
        if (_itemPrefab == null)
        {
            Debug.LogError("ResourcesLoader.Load Prefabs/UIPokerCardItem error");
            return null;
        }

        GameObject _itemObj = NGUITools.AddChild(parent, _itemPrefab);
        _itemObj.SetActive(true);
        _itemObj.transform.localPosition = pos;

        UIPokerCardItem pokerCardItem = _itemObj.GetComponent<UIPokerCardItem>();
        // The component is added if the prefab lacks it, so Init always has an instance to run on.
        if (pokerCardItem == null)
        {
            pokerCardItem = _itemObj.AddComponent<UIPokerCardItem>();
        }
        
        // 初始化
        pokerCardItem.Init();

        return pokerCardItem;
    }

    // 查找ui组件
    private void Init()
    {
        mCardFrame = transform.GetComponent<UISprite>();
        mHeroIcon = GameUtils.FindDeepChild<UISprite>(gameObject, "HeroIcon", true);
        mFlowerColor = GameUtils.FindDeepChild<UISprite>(gameObject, "FlowerColorSprite", true);
        mNumLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "NumLabel", true);
    }

    // 动画回调
    private void OnCallBack()
    {
        mCardFrame.spriteName = "pai";
        mHeroIcon.gameObject.SetActive(true);
        mFlowerColor.gameObject.SetActive(true);
        mNumLabel.gameObject.SetActive(true);
        // Shows the front contents first, then uses DOTween to rotate the card to 180 degrees
        // around Y over 0.5 seconds.
        var rotateTween = transform.DOLocalRotate(new Vector3(0,180,0), 0.5f);
    }

    // --------------- 外部调用 -----------------  

    //  传入不同状态的数据进行初始化
    public void InitCardInfo(PokerCardState state, PokerItemInfo info)
    {
        mCardState = state;
        mCardInfo = info;

        RefreshCardInfo(mCardState, mCardInfo);
    }

    // --------------- 卡牌相关信息刷新 --------------- 

    //  刷新卡牌的资源信息
    private void RefreshCardInfo(PokerCardState state, PokerItemInfo info)
    {
        switch (state)
        {
            case PokerCardState.Front:
                // The hero table loads on first use, when the dictionary is still empty.
                if(Singleton<ExcelReadManager>.Instance.HeroInfoDic.Count == 0)
                {
                    Singleton<ExcelReadManager>.Instance.LoadHeroInfoDic();
                }
                 var heroInfoDic = Singleton<ExcelReadManager>.Instance.HeroInfoDic;

                cylemex.HERO_INFO resInfo = null;

                // This branch reads the mCardInfo field set by InitCardInfo, not the info
                // parameter.
                if(mCardInfo == null)
                {
                    return;
                }
                // 首先匹配正面icon（英雄牌）
                foreach (var kv in heroInfoDic)
                {
                    // The first row in enumeration order whose race equals the suit and whose
                    // poker equals the number is used. If no row matches, an error is logged and
                    // the widgets stay as they were.
                    if (kv.Value.race == mCardInfo.GetFlowerColor() && kv.Value.poker == mCardInfo.GetCardNum())
                    {
                        resInfo = kv.Value;
                        break;
                    }
                }
                if(resInfo != null)
                {
                    // The icon and suit sprite are named from table and suit data. For suit 3, the
                    // suit sprite name is "3".
                    RefreshCardState(true);
                    mCardFrame.spriteName = "pai";
                    // 刷新英雄icon
                    mHeroIcon.spriteName = resInfo.icon;
                    // 刷新花色
                    mFlowerColor.spriteName = mCardInfo.GetFlowerColor().ToString();
                    // 刷新字体颜色
                    RefreshLabelColor(mNumLabel, mCardInfo.GetFlowerColor(), mCardInfo.GetCardNum());
                }
                else
                {
                    Debug.LogError("英雄表不存在该卡牌数据 数值: " + mCardInfo.GetCardNum() + "  花色 : " + mCardInfo.GetFlowerColor());
                }
                break;
            case PokerCardState.Verso:
                // The back shows only the "CardBg" frame, with the icon, suit and number hidden.
                RefreshCardState(false);
                mCardFrame.spriteName = "CardBg";
                break;
        }
    }

    // 刷新卡牌的状态 (自己使用)
    private void RefreshCardState()
    {
        // 如果原本获取到的状态为反面 需要进行状态改变动画
        if(mCardState == PokerCardState.Front && mCardFrame.spriteName == "CardBg")
        {
            // This runs only when the data says Front while the frame still shows the back sprite.
            CardToFront();
        }
    }

    // 卡牌翻转动画
    private void CardToFront()
    {

    }

    // 设置卡牌内容的显示状态
    private void RefreshCardState(bool isTrue)
    {
        // The three content widgets are switched together, so the number never shows without its
        // icon and suit.
        mHeroIcon.gameObject.SetActive(isTrue);
        mFlowerColor.gameObject.SetActive(isTrue);
        mNumLabel.gameObject.SetActive(isTrue);
    }

    // 传入花色确定颜色
    private void RefreshLabelColor(UILabel label, uint flowerColor, uint num)
    {
        string _color = string.Empty;
        switch (flowerColor)
        {
            case 1:
                _color = "[e80027]"; // 红色
                break;
            case 2:
                _color = "[000000]"; // 黑色
                break;
            case 3:
                _color = "[f9b30b]"; // 黄色
                break;
            case 4:
                _color = "[b84a02]"; // 棕色
                break;
            case 5:
                _color = "[df117e]"; // 粉色
                break;
            case 6:
                _color = "[4b9f00]"; // 绿色
                break;
            case 7:
                _color = "[28c6fc]"; // 蓝色
                break;
            case 8:
                _color = "[b301f3]"; // 紫色
                break;

        }
        // The color is an NGUI [rrggbb] tag placed before the number, so suit 1 with number 3
        // gives "[e80027]3". A suit outside 1–8 leaves the prefix empty, and the number shows in
        // the label's default color.
        label.text = string.Format("{0}{1}", _color, num);
    }
}
