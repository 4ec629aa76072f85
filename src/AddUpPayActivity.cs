/*
 * Shows the cumulative-recharge tiers as a vertical list, one row per condition entry, each with a
 * claim, recharge or claimed button. RefreshGrid compares attribute 5002 with each tier's
 * threshold and claim bit to set receiveState. AddUpPayGrid orders the rows by that state, then by
 * tier index. Claiming sends the tier index to ActivityManager, and once the reply arrives the row
 * is marked claimed and the grid is asked to reposition.
 */
using System.Collections.Generic;
using UnityEngine;

public class AddUpPayActivity : BaseActivity
{
    GameObject addUpPay;
    AddUpPayGrid grid;

    ulong payNum;

    public override void InitContent()
    {
        // The panel prefab must contain a child named Grid. The list component is added to it at
        // runtime.
        addUpPay = GameUtils.FindDeepChild(gameObject,"Grid").gameObject;
        grid = addUpPay.AddComponent<AddUpPayGrid>();
        RefreshContent();
    }

    public override void RefreshContent()
    {
        // The total is read again on every refresh. The layout settings are applied before
        // RefreshGrid fills the grid.
        payNum = MainCtroller._instance.GetUserAttr(5002);

        grid.arrangement = UICustomGrid.Arrangement.Vertical;
        grid.cellWidth = 90;
        grid.cellHeight = 214;
        grid.gapHeight = 10f;
        grid.maxPerLine = 1;
        grid.yOffset = 110;
        grid.xOffset = 335;

        RefreshGrid();
    }

    void RefreshGrid()
    {
        // Previous rows are cleared before the tiers are rebuilt from the config strings.
        grid.ClearData();

        string[] s = mActivity.condition.Split(';');
        // The reward list must have at least as many entries as the condition list, because r[i]
        // is read for each tier.
        string[] r = mActivity.reward.Split(';');

        for (int i = 0; i < s.Length; i++)
        {
            // Defaults to state 1, not reached. Once the threshold is met, bit 1 gives 2, claimed,
            // and bit 0 gives 0, claimable. With payNum 300 against 100|x;500|y, tier 0 gets state
            // 0 or 2 and tier 1 gets state 1.
            uint canReceive = 1;
            string[] condition = s[i].Split('|');
            if (payNum >= uint.Parse(condition[0]))
            {
                if (BitValue(i) == 1)
                {
                    canReceive = 2;
                }
                else
                {
                    canReceive = 0;
                }
            }
            AddUpPayData addUpData = new AddUpPayData((uint)i, s[i], r[i]);
            addUpData.id = mActivity.id;
            addUpData.receiveState = canReceive;
            addUpData.payNum = payNum;
            grid.AddData(addUpData);
        }
    }

    public override void DestroyContent(){}
}

/// <summary>
/// 累计充值奖励列表
/// </summary>
public class AddUpPayGrid : UICustomGrid
{
    /// <summary>
    /// Each row is instantiated from the AddUpPayItem prefab under this grid. StartInit runs before
    /// the row is returned, so its labels are found before any Refresh.
    /// </summary>
    protected override UICustomGridItem CreateGridItem()
    {
        GameObject obj = ResourcesLoader.Load<GameObject>("ActivityPanel/AddUpPayItem");
        var item = GameObject.Instantiate(obj, transform);
        var cs = item.AddComponent<AddUpPayItem>();
        item.AddComponent<UIDragScrollView>();
        cs.StartInit();

        return cs;
    }

    protected override void Sort(List<BaseData> list)
    {
       list.Sort(SortByState);
    }
    /// <summary>
    /// Sorts by ascending state, so claimable rows come before unreached and claimed ones. Ties go
    /// by tier index.
    /// </summary>
    int SortByState(BaseData x, BaseData y)
    {
        AddUpPayData a = (AddUpPayData)x;
        AddUpPayData b = (AddUpPayData)y;
        if (a.receiveState.CompareTo(b.receiveState) != 0)
        {
            return a.receiveState.CompareTo(b.receiveState);
        }
        else
        {
            return a.index.CompareTo(b.index);
        }
    }
}

/// <summary>
/// 累计充值奖励
/// </summary>
public class AddUpPayItem : UICustomGridItem
{
    UILabel payNum;
    UILabel value;
    GameObject receiveBtn;
    UILabel receiveLabel;
    //奖励
    UIGrid grid;
    //进度
    UILabel progressLabel;

    AddUpPayData curData;
    
    public void StartInit()
    {
        payNum = GameUtils.FindDeepChild<UILabel>(gameObject,"PayNum");
        value = GameUtils.FindDeepChild<UILabel>(gameObject,"Value");
        receiveBtn = GameUtils.FindDeepChild(gameObject,"ReceiveBtn").gameObject;
        receiveLabel = GameUtils.FindDeepChild<UILabel>(gameObject,"ReceiveLabel");
        grid = GameUtils.FindDeepChild<UIGrid>(gameObject,"Grid");
        progressLabel = GameUtils.FindDeepChild<UILabel>(gameObject,"ProgressLabel");
    }
    public override void Refresh(object data)
    {
        if (data == null)
        {
            return;
        }
        // The same data object is already shown, so nothing is redrawn.
        if ((AddUpPayData)data == curData)
        { 
            return;
        }
        
        curData = (AddUpPayData)data;
        RefreshData();
    }
    void RefreshData()
    {
        // Condition field 0 is the threshold, shown in PayNum and as the progress target. Field 1
        // fills Value. The reward string is a |-separated list of reward ids.
        string[] reward = curData.condition.Split('|');
        string[] rewarnId = curData.reward.Split('|');
        payNum.text = reward[0];
        value.text = reward[1];

        GameUtils.CreatReward(grid.gameObject, rewarnId);
        grid.repositionNow = true;
        progressLabel.text = string.Format("{0}/{1}", curData.payNum, reward[0]);

        //满足条件
        switch (curData.receiveState)
        {
            //0->领取,1->充值,2->已领取
            case 0:
                GameUtils.HighLightShow(receiveBtn, "Common1_2", ReceiveClick);
                receiveLabel.text = "领取";
                break;
            case 1:
                GameUtils.HighLightShow(receiveBtn, "Common1_2", PayClick);
                receiveLabel.text = "充值";
                break;
            case 2:
                GameUtils.HighLightShow(receiveBtn, "Common1_6", null);
                receiveLabel.text = "已领取";
                break;
            default:
                break;
        }
    }

    void PayClick()
    {
        MainCtroller._instance.userManager.AddDiamondClick();
    }

    void ReceiveClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Reward");
        // GetID returns the tier index, which is sent as the main index with sub index 0. The
        // callback runs after the reply whatever its error code, and marks this row claimed.
        Singleton<ActivityManager>.Instance.QueryGetActivityAwardRequest(curData.id, (uint)curData.GetID(), 0, ()=>
        {
            curData.receiveState = 2;
            // Assumes the item's direct parent carries the AddUpPayGrid that created it.
            transform.parent.GetComponent<AddUpPayGrid>().repositionNow = true;
        });
    }
}

public class AddUpPayData : BaseData
{
    /// <summary>
    /// 奖励列表下标
    /// </summary>
    public uint index;
    /// <summary>
    /// 0->领取,1->充值,2->已领取
    /// </summary>
    public uint receiveState;
    public string condition;
    public string reward;
    public ulong payNum;
    public uint id;

    public AddUpPayData(uint index, string condition, string reward)
    {
        this.index = index;
        this.condition = condition;
        this.reward = reward;
    }

    /// <summary>
    /// The tier index doubles as the row id and the claim bit position.
    /// </summary>
    public override ulong GetID()
    {
        return (ulong)index;
    }
}
