/*
 * Popup that shows a map reward passed in as a msgMapAward: either its diamonds or its experience,
 * its gold, and one reward item per dropped item. OnInit finds the widgets and binds the back
 * button before reading the message, since InitAward writes into those widgets.
 */
using System;
using PublicMessage;
using UnityEngine;
using Random = UnityEngine.Random;


/// <summary>
/// 领取奖励界面脚本
/// </summary>
public class UIReceiveAwardPopup : GUIPopupBase
{
    public override void OnInit(object message = null)
    {
        InitObject();
        EventAdd();
        // A message of any other type leaves award null.
        award = message as msgMapAward;
        InitAward();
        InitAwardTitle();
    }

    /// <summary>
    /// 初始化脚本
    /// </summary>
    void InitObject()
    {
        backBtn = GameUtils.FindDeepChild(gameObject, "BackBtn").GetComponent<UIButton>();
        awardTitle = GameUtils.FindDeepChild(gameObject, "AwardTitle").GetComponent<UILabel>();
        expOut = GameUtils.FindDeepChild(gameObject, "ExpOutput").gameObject;
        diamondOut = GameUtils.FindDeepChild(gameObject, "DiamondOutput").gameObject;
        diamondLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "DiamondNumLabel");
        expNumLabel = GameUtils.FindDeepChild(gameObject, "ExpNumLabel").GetComponent<UILabel>();
        goldNumLabel = GameUtils.FindDeepChild(gameObject, "GoldNumLabel").GetComponent<UILabel>();
        awardGrid = GameUtils.FindDeepChild(gameObject, "DropAwardGrid").GetComponent<UIGrid>();
        notItemLabel = GameUtils.FindDeepChild(gameObject, "NotItemLabel").GetComponent<UILabel>();
        //掉落物品预制 改造之后的通用脚本
        dropItem = ResourcesLoader.Load<GameObject>("MapPanel/DropItem");
        
    }

    /// <summary>
    /// 事件绑定
    /// </summary>
    void EventAdd()
    {
        EventDelegate.Add(backBtn.onClick, BackClick);
    }

    /// <summary>
    /// 界面标题
    /// </summary>
    void InitAwardTitle() 
    {
        awardTitle.text = "获得奖励";
        
    }

    /// <summary>
    /// 显示奖励
    /// </summary>
    void InitAward()
    {
        //判断钻石还是经验奖励
        if (award.u_adddiamond > 0 && award.u_addexp <= 0)
        {
            // Diamonds show only when some are given and no experience is: 50 diamonds with 0 exp
            // shows x50 diamonds, while 50 diamonds with 10 exp shows x10 exp and no diamond row.
            diamondOut.SetActive(true);
            expOut.SetActive(false);
            diamondLabel.text = "x" + award.u_adddiamond;
        }
        else
        {
            diamondOut.SetActive(false);
            expOut.SetActive(true);
            expNumLabel.text = "x" + award.u_addexp;
        }

        // Gold is shown in every case, including x0.
        goldNumLabel.text = "x" + award.u_addgold;


        // A null or empty id list shows the text for key Level_6 instead of items.
        if (award.u_itemid == null || award.u_itemid.Count <= 0)
        {
            notItemLabel.gameObject.SetActive(true);
            notItemLabel.text = StringManager.Instance.GetString("Level_6");
        }
        else
        {
            notItemLabel.gameObject.SetActive(false);
            for (int i = 0; i < award.u_itemid.Count; i++)
            {
                // Pairs each id with u_itemcount at the same index, so that list needs an entry
                // for every id.
                ItemAward item = new ItemAward(award.u_itemid[i],award.u_itemcount[i]);
                CommonRewardItem mItem = CommonRewardItem.Create(awardGrid.gameObject, UnityEngine.Vector3.zero, 1, true);
                // The added UIDragScrollView lets a drag that starts on an item move the enclosing
                // scroll view.
                mItem.gameObject.AddComponent<UIDragScrollView>();
                mItem.Refresh(item);
            }
        }
    }

    /// <summary>
    /// 返回按键
    /// </summary>
    void BackClick()
    {
        DoClose();
    }

    public override void PreClose()
    {
        // Closing adds no step of its own beyond the base PreClose.
        base.PreClose();
    }



    #region 界面参数
    /// <summary>
    /// 返回按键
    /// </summary>
    UIButton backBtn;
    /// <summary>
    /// 界面标题
    /// </summary>
    UILabel awardTitle;

    //界面奖励
    UILabel expNumLabel;
    UILabel goldNumLabel;
    UILabel diamondLabel;

    UIGrid awardGrid;
    GameObject diamondOut;
    GameObject expOut;

    GameObject dropItem;
    UILabel notItemLabel;
    #endregion

    msgMapAward award;



}
