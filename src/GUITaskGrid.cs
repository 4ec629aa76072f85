/*
 * Keeps per-quest state for the task list and the grid that creates and orders its rows.
 * GUITaskItemData reads the user attribute the quest tracks as progress and turns it into a
 * fraction of the target. It reads a second attribute, chosen by quest type, to tell whether the
 * reward was already taken. The constructor and Refresh compute these fields the same way.
 * GUITaskGrid builds rows from a prefab loaded once and sorts the data so taken quests come last.
 */
using System.Collections.Generic;
using cylemex;
using UnityEngine;

/// <summary>
/// 任务信息缓存单位
/// </summary>
public class GUITaskItemData : BaseData
{
    public GUITaskPanel basePanel;
    public DAILY_WEEKLY_QUEST questInfo;
    public bool isCanGet = false;
    public bool isAlreadyReady = false;
    public ulong attrNum;
    public float sortPct;

    public GUITaskItemData(DAILY_WEEKLY_QUEST QuestInfo, GUITaskPanel panel)
    {
        basePanel = panel;
        questInfo = QuestInfo;
        attrNum = MainCtroller._instance.GetUserAttr((int)questInfo.attr_enum);
        // With progress 4 and target "10", sortPct is 0.4; progress past the target gives more
        // than 1, as in 15 / 10 = 1.5. A target that is not a number makes float.Parse throw.
        sortPct = (attrNum / float.Parse(questInfo.target));
        ulong temp = 0;
        if (questInfo.type == 0)
        {
            // Type 0 reads attribute 2001 + id and any other type reads 4002 + id, so a type 0
            // quest with id 3 reads 2004; a non-zero value sets isAlreadyReady below.
            temp = MainCtroller._instance.GetUserAttr(2001 + (int)questInfo.id);
        }
        else
        {
            temp = MainCtroller._instance.GetUserAttr(4002 + (int)questInfo.id);
        }

        // target must also parse as a uint; below the target, both flags are false even when the
        // taken attribute is non-zero.
        if (attrNum >= uint.Parse(questInfo.target))
        {
            isCanGet = true;
            if (temp == 0)
            {
                isAlreadyReady = false;
            }
            else
            {
                isAlreadyReady = true;
            }
        }
        else
        {
            isCanGet = false;
            isAlreadyReady = false;
        }
    }

    public void Refresh()
    {
        // Repeats the constructor's work from the current attributes; GUITaskItem.ForceRefresh
        // calls it before redrawing.
        attrNum = MainCtroller._instance.GetUserAttr((int)questInfo.attr_enum);
        sortPct = (attrNum / float.Parse(questInfo.target));
        ulong temp = 0;
        if (questInfo.type == 0)
        {
            temp = MainCtroller._instance.GetUserAttr(2001 + (int)questInfo.id);
        }
        else
        {
            temp = MainCtroller._instance.GetUserAttr(4002 + (int)questInfo.id);
        }

        if (attrNum >= uint.Parse(questInfo.target))
        {
            isCanGet = true;
            if (temp == 0)
            {
                isAlreadyReady = false;
            }
            else
            {
                isAlreadyReady = true;
            }
        }
        else
        {
            isCanGet = false;
            isAlreadyReady = false;
        }
    }

    public override ulong GetID()
    {
        return questInfo.id;
    }
}

/// <summary>
/// 任务奖励列表
/// </summary>
public class GUITaskGrid : UICustomGrid
{
    private Object go;

    protected override UICustomGridItem CreateGridItem()
    {
        return AddOneTragetItem();
    }

    private GUITaskItem AddOneTragetItem()
    {
        if (go == null)
        {
            // The prefab is loaded once and reused for every later row.
            go = ResourcesLoader.Load<GameObject>("TaskAchieve/GUITaskItem");
        }

        GameObject loading = (GameObject)UnityEngine.Object.Instantiate(go);

        loading.transform.parent = gameObject.transform;
        loading.transform.localPosition = Vector3.zero;
        loading.transform.localScale = Vector3.one;

        GUITaskItem sc = loading.AddComponent<GUITaskItem>();
        sc.Init();
        loading.AddComponent<UIDragScrollView>();

        return sc;
    }

    /// <summary>
    /// 排序：已完成的在后面，未完成按照进度排序，前后进度一样按照ID排序
    /// </summary>
    /// <param name="list"></param>
    protected override void Sort(List<BaseData> list)
    {
        list.Sort(Sort);
    }

    /// <summary>
    /// Orders quests by four keys in turn: not taken before taken, claimable before not claimable,
    /// higher sortPct first, then lower ID. For two quests that are neither claimable nor taken,
    /// one at 0.8 comes before one at 0.5. Distinct IDs make the order complete, so List.Sort gives
    /// the same order on every run.
    /// </summary>
    private int Sort(BaseData a, BaseData b)
    {
        var _a = (GUITaskItemData)a;
        var _b = (GUITaskItemData)b;

        if (!_a.isAlreadyReady && _b.isAlreadyReady)
        {
            return -1;
        }
        else if (_a.isAlreadyReady && !_b.isAlreadyReady)
        {
            return 1;
        }

        if (_a.isCanGet && !_b.isCanGet)
        {
            return -1;
        }
        else if (!_a.isCanGet && _b.isCanGet)
        {
            return 1;
        }

        if (_a.sortPct > _b.sortPct)
        {
            return -1;
        }
        else if (_a.sortPct < _b.sortPct)
        {
            return 1;
        }

        if (_a.GetID() < _b.GetID())
        {
            return -1;
        }
        else if (_a.GetID() > _b.GetID())
        {
            return 1;
        }

        return 0;
    }
}
