/*
 * Shows drop details for the current hook level in MainCtroller: its name and difficulty, its exp
 * and gold output, and the items it can drop. OnInit runs InitObject and then StartInit, in that
 * order, because StartInit writes to the labels and grid that InitObject finds. With no current
 * hook level, the popup keeps the prefab's text. The back button closes the popup.
 */
using System;
using UnityEngine;

public class UIDropDetailsPopup : GUIPopupBase
{
    UILabel levelName;//关卡名称
    UILabel levelDifficulty;//关卡难度
    UILabel outputTitle;//产出title
    UILabel dropAwardTitle;//掉落奖励title
    UILabel expOutput;//产出经验
    UILabel goldOutput;//产出金币
    UIButton backBtn;
    UIGrid dropAwardGrid;
    GameObject dropAwardItem;
    public override void OnInit(object message = null)
    {
        InitObject();
        StartInit();
    }

    private void InitObject()
    {
        levelName = GameUtils.FindDeepChild(gameObject, "LevelName").GetComponent<UILabel>();
        levelDifficulty = GameUtils.FindDeepChild(gameObject, "DifficultyLabel").GetComponent<UILabel>();
        outputTitle = GameUtils.FindDeepChild(gameObject, "OutputTitleLabel").GetComponent<UILabel>();
        dropAwardTitle = GameUtils.FindDeepChild(gameObject, "DropAwardTitleLabel").GetComponent<UILabel>();
        expOutput = GameUtils.FindDeepChild(gameObject, "ExpNumLabel").GetComponent<UILabel>();
        goldOutput = GameUtils.FindDeepChild(gameObject, "GoldNumLabel").GetComponent<UILabel>();
        dropAwardGrid = GameUtils.FindDeepChild(gameObject, "DropAwardGrid").GetComponent<UIGrid>();
        backBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn");
        dropAwardItem = ResourcesLoader.Load<GameObject>("MapPanel/DropItem");
        EventDelegate.Add(backBtn.onClick, DoClose);
    }

    private void StartInit()
    {
        // No hook level means nothing to show, so every label keeps its prefab text and no drop
        // cells are made.
        if (MainCtroller._instance.m_CurrentHookLevel == null)
        {
            return;
        }
        MainCtroller._instance.mapManager.InitLevelInfo(levelName, levelDifficulty, MainCtroller._instance.m_CurrentHookLevel);
        outputTitle.text = "关卡产出";
        dropAwardTitle.text = "关卡掉落";
        // InitOutPutInfo fills both output labels first; the hang_reward loop below can then
        // overwrite either one with a per-minute figure.
        MainCtroller._instance.mapManager.InitOutPutInfo(expOutput, goldOutput, MainCtroller._instance.m_CurrentHookLevel.mapid);
        // hang_reward is a semicolon-separated list of reward ids, and the loop runs only with at
        // least two of them. Example: "101;102", where 101 has type 2 and reward_num 30, sets gold
        // to "30/min". Rewards of other types change nothing, and a single id keeps the
        // InitOutPutInfo values.
        string[] temp = MainCtroller._instance.m_CurrentHookLevel.hang_reward.Split(';');
        if (temp.Length >= 2)
        {
            foreach (string item in temp)
            {
                if (Singleton<ExcelReadManager>.Instance.GetRewardByID(uint.Parse(item)).type == 2)
                {
                    goldOutput.text = Singleton<ExcelReadManager>.Instance.GetRewardByID(uint.Parse(item)).reward_num + "/min";
                }
                if (Singleton<ExcelReadManager>.Instance.GetRewardByID(uint.Parse(item)).type == 4)
                {
                    expOutput.text = Singleton<ExcelReadManager>.Instance.GetRewardByID(uint.Parse(item)).reward_num + "/min";
                }

            }
        }

        string itemRewards = MainCtroller._instance.m_CurrentHookLevel.item_reward;
        // item_reward is parsed as a float and cast to uint, so "5001" or "5001.0" both give
        // reward id 5001. That reward's item field is itself a semicolon-separated list of item
        // ids.
        string[] temps = Singleton<ExcelReadManager>.Instance.GetRewardByID((uint)float.Parse(itemRewards)).item.Split(';');
        foreach (string item in temps)
        {
            // Each drop cell shows only the item, so count is set to zero.
            ItemAward item1 = new ItemAward(0, 0);
            item1.itemId = uint.Parse(item);
            item1.count = 0;
            CommonRewardItem rewardItem = CommonRewardItem.Create(dropAwardGrid.gameObject, Vector3.zero, 1f, true);
            // UIDragScrollView forwards drags on the cell to the enclosing NGUI scroll view, so
            // the list still scrolls when a drag starts on an item.
            rewardItem.gameObject.AddComponent<UIDragScrollView>();
            rewardItem.Refresh(item1);
        }
        // The cells were just added as children of the grid, so it is flagged to lay them out
        // again.
        dropAwardGrid.repositionNow = true;
    }

    public override void PreClose()
    {
    }
}
