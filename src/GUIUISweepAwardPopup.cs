/*
 * Shows sweep results as one battle row per second. OnInit wires both buttons to BackClick and
 * takes the message as a list of msgMapAward; when the list has entries it starts a repeating
 * timer that calls AddAward through Repeating. AddAward reads the entry at the shared index,
 * advances it and builds a row from the DropAward prefab under the table. Once index reaches the
 * list count, the summed experience is credited to the user and the confirm button appears. A
 * click while the timer runs fills in all remaining rows at once, and both close buttons are
 * ignored while any invoke is pending.
 */
using UnityEngine;
using System.Collections.Generic;
using CMD_GameServer;
using PublicMessage;

public class UISweepAwardPopup : GUIPopupBase
{
    //返回按钮
    UIButton mBackBtn;
    //扫荡奖励标题
    UILabel mAwardTitle;
    //奖励滚动列表
    UIScrollView mAwardScroll;
    //奖励列表
    UITable mAwardTable;
    UIButton confirmBtn;
    //挂机奖励预制
    GameObject mAward;

    //扫荡奖励消息
    List<msgMapAward> mAwardList;

    //扫荡次数
    int index = 0;

    
    public override void OnInit(object message = null)
    {
        InitObject();
        EventAdd();
        StartInit();
        // A message of another type, null or an empty list leaves mAwardList without entries, so
        // no timer starts and the confirm button stays hidden.
        mAwardList = message as List<msgMapAward>;
        confirmBtn.gameObject.SetActive(false);
        
        if(mAwardList != null && mAwardList.Count > 0)
        {
            // The first row appears at once and then one per second; e.g. three entries give rows
            // at 0, 1 and 2 seconds.
            InvokeRepeating("Repeating", 0, 1.0f);
        }
    }

    //UI元素初始化
    void InitObject()
    {
        mBackBtn = GameUtils.FindDeepChild(gameObject , "BackBtn").GetComponent<UIButton>();
        mAwardTitle = GameUtils.FindDeepChild(gameObject, "AwardTitle").GetComponent<UILabel>();
        mAwardScroll = GameUtils.FindDeepChild(gameObject, "AwardScroll").GetComponent<UIScrollView>();
        mAwardTable = mAwardScroll.transform.Find("Table").GetComponent<UITable>(); 
        confirmBtn = GameUtils.FindDeepChild(gameObject, "ConfirmBtn").GetComponent<UIButton>();
        mAward = ResourcesLoader.Load<GameObject>("MapPanel/DropAward"); 
    }

    //事件初始化
    void EventAdd()
    {
        EventDelegate.Add(mBackBtn.onClick , BackClick);
        EventDelegate.Add(confirmBtn.onClick , BackClick);
    }

    void StartInit()
    {
        mAwardTitle.text = "扫荡奖励";
    }

    void AddAward()
    {
        msgMapAward itemInfo = mAwardList[index];
        ++index;
        GameObject go = NGUITools.AddChild(mAwardTable.gameObject, mAward);
        // index was already advanced above, so the first row is numbered 1.
        go.transform.Find("Label").GetComponent<UILabel>().text = Singleton<StringBuilderManager>.Instance.Require().Append("第").Append(index).Append("次战斗").ToString();
        go.transform.Find("ExpOutput/ExpNumLabel").GetComponent<UILabel>().text = Singleton<StringBuilderManager>.Instance.Require().Append("x").Append(itemInfo.u_addexp).ToString();
        go.transform.Find("GoldOutput/GoldNumLabel").GetComponent<UILabel>().text = Singleton<StringBuilderManager>.Instance.Require().Append("x").Append(itemInfo.u_addgold).ToString();
        if (itemInfo.u_addheroexp != 0)
        {
            go.transform.Find("HeroExpOutput/HeroExpNumLabel").GetComponent<UILabel>().text = Singleton<StringBuilderManager>.Instance.Require("x", itemInfo.u_addheroexp).ToString();
        }
        else
        {
            go.transform.Find("HeroExpOutput").gameObject.SetActive(false);
        }
        bool hasDropAward = false;
        if(itemInfo.u_itemid != null && itemInfo.u_itemid.Count > 0)
        {
            go.transform.Find("DropAwardView/Label").gameObject.SetActive(false);
            for (int i = 0; i < itemInfo.u_itemid.Count; i++)
            {
                // u_itemcount is read at the same position as u_itemid, so it needs at least as
                // many entries.
                ItemAward reward = new ItemAward(itemInfo.u_itemid[i], itemInfo.u_itemcount[i]);
                CommonRewardItem item = CommonRewardItem.Create(go.transform.Find("DropAwardView/DropAwardGrid").gameObject, Vector3.zero, 1f, true);
                item.Refresh(reward);
            }
            
            hasDropAward = true;
        } 

        ////符文碎片
        if(itemInfo.u_addrunechip != 0)
        {
            MoneyReward reward = new MoneyReward(MoneyTypeEnum.RuneChip, itemInfo.u_addrunechip);
            CommonRewardItem item = CommonRewardItem.Create(go.transform.Find("DropAwardView/DropAwardGrid").gameObject, Vector3.zero, 1f , true);
            item.Refresh(reward);
            hasDropAward = true;
        }
        ////装备精华
        if (itemInfo.u_addequipcoin != 0)
        {
            MoneyReward reward = new MoneyReward(MoneyTypeEnum.EquipEssence, itemInfo.u_addequipcoin);
            CommonRewardItem item = CommonRewardItem.Create(go.transform.Find("DropAwardView/DropAwardGrid").gameObject, Vector3.zero, 1f , true);
            item.Refresh(reward);
            hasDropAward = true;
        }
        // The placeholder label, hidden above when item drops exist, comes back with the no-reward
        // text only when no item, rune chip or equipment essence was added to the row.
        if (hasDropAward == false)
        {
            go.transform.Find("DropAwardView/Label").gameObject.SetActive(true);
            go.transform.Find("DropAwardView/Label").GetComponent<UILabel>().text = "本次扫荡未获得奖励";
        }
        else
        {
            go.transform.Find("DropAwardView/DropAwardGrid").GetComponent<UIGrid>().repositionNow = true;
        }

        // After the first row index is 1, so the table layout waits 0.15 seconds; every later row
        // repositions at once.
        if (index < 2)
        {
            Invoke("Reposition", 0.15f);
        }
        else
        {
            Reposition();
        } 
    }

    void Reposition()
    {
        mAwardTable.repositionNow = true;
        mAwardTable.Reposition();
    }

    //定时刷新
    void Repeating()
    {
        AddAward();
        // After the last entry the exp total is applied once, the timer stops and the confirm
        // button appears.
        if(index >= mAwardList.Count)
        {
            RefreshUserExp();
            CancelInvoke("Repeating");
            confirmBtn.gameObject.SetActive(true);
        } 
    }

    void NoRepeating()
    { 
        // Each AddAward advances index, so this adds exactly the rows not yet shown.
        for (int i = index; i < mAwardList.Count; i++)
        {
            AddAward();
        }
        RefreshUserExp();
    }
    //更新玩家经验
    void RefreshUserExp()
    {
        // Sums u_addexp over every entry, not just the rows shown so far; e.g. 100, 120 and 80
        // credit 300.
        uint num = 0;
        for (int i = 0; i < mAwardList.Count; i++)
        {
            num = num + mAwardList[i].u_addexp;
        }
        MainCtroller._instance.userManager.AddUserExp(num);
    }
    public override void OnClicked(GameObject go)
    {
        // Acts only while rows are still being added; after that this click handler does nothing.
        if(IsInvoking("Repeating"))
        {
            CancelInvoke("Repeating");
            NoRepeating();
            confirmBtn.gameObject.SetActive(true);
        }
        
    }


    void BackClick()
    {
        // While Repeating or the delayed Reposition is pending, closing is refused, so the popup
        // cannot close before the exp total is credited.
        if (IsInvoking())
        {
            return;
        }
        DoClose();
    }

    public override void PreClose()
    {
        
    }
}

/// <summary>
/// Holds an optional callback, null by default.
/// </summary>
public class SweepExpOverflowParameter
{
    public System.Action confirmEvent = null;
}
