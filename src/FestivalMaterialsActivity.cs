/*
 * Builds the festival-materials tab as a vertical list with one row per threshold in each matching
 * activity's condition string. InitContent first notifies SevenDayActivityMgr, then finds the
 * title sprite and sets up the grid. InitGrid calls InitData, which records the tab in mNowToday
 * and calls CreateItem. CreateItem reads the activity ids the manager holds for this tab and
 * splits each condition on ';'. For each threshold it picks a buy state from user attributes and a
 * label from StringManager.
 */
using System.Collections.Generic;
using System.Linq;
using cylemex;
using UnityEngine;
using UnityEngine.SceneManagement;

public class FestivalMaterialsActivity : BaseActivity
{
    private UISprite mTitleSprite;
    private UIFestivalMaterialsItemGrid mFestivalGrid;
    // source
    private List<ACTIVITY_SET> mActivitySetList;
    private List<ACTIVITY> mActivityList = new List<ACTIVITY>();

    public override void InitContent()
    {
        // Runs before InitGrid, so mFestivalGrid is still null at this point.
        Singleton<SevenDayActivityMgr>.Instance.GetFestivalMaterialsActivity(this);
        InitObject();
        InitGrid();
    }

    private void InitObject()
    {
        mTitleSprite = GameUtils.FindDeepChild<UISprite>(gameObject, "TitleSprite");
    }

    private void InitGrid()
    {
        // The grid component is added at runtime to the ItemGrid child and laid out as a single
        // column of 135-unit rows.
        mFestivalGrid = GameUtils.FindDeepChild(gameObject, "ItemGrid").gameObject.AddComponent<UIFestivalMaterialsItemGrid>();
        mFestivalGrid.arrangement = UICustomGrid.Arrangement.Vertical;
        mFestivalGrid.maxPerLine = 1;
        mFestivalGrid.cellHeight = 135;
        mFestivalGrid.xOffset = 485;
        mFestivalGrid.yOffset = 60;
        // ScrollBg must exist as a direct child; transform.Find returns null otherwise and
        // GetComponent then throws.
        mFestivalGrid.bgScrollView = transform.Find("ScrollBg").GetComponent<UIDragScrollView>();
        // InitData ends in CreateItem, which uses mFestivalGrid, so the grid has to be configured
        // first.
        InitData();
    }

    private void InitData()
    {
        //1. 查询当前活动所包含的小型活动
        mActivitySetList = Singleton<ExcelReadManager>.Instance.GetActivitySetList();
        // Keeps only set entries whose activity has this tab's type.
        for (int i = 0; i < mActivitySetList.Count; i++)
        {
            ACTIVITY activityInfo = Singleton<ExcelReadManager>.Instance.GetActivityInfoById(mActivitySetList[i].activity_id);
            if (activityInfo.tab_type == (uint)GameConst.EverydayActivityType.FestivalMaterialsActivity)
            {
                mActivityList.Add(activityInfo);
            }
        }
        Singleton<SevenDayActivityMgr>.Instance.mNowToday = (uint)GameConst.EverydayActivityType.FestivalMaterialsActivity;
        CreateItem();
    }

    /// <summary>
    /// With isClear true, the grid's child objects are destroyed and focus goes to the first row.
    /// With false, children are kept and focus is left alone. Both branches build the same rows.
    /// </summary>
    public void CreateItem(bool isClear = true)
    {
        mFestivalGrid.ClearData();
        if (isClear)
        {
            NGUITools.DestroyChildren(mFestivalGrid.transform);
        }
        uint nCurType = (uint)GameConst.EverydayActivityType.FestivalMaterialsActivity;
        // Each entry is a one-key dictionary mapping one threshold string to its activity id. For
        // example, condition "10;50;100" on activity 7 gives {"10":7}, {"50":7} and {"100":7}, in
        // that order.
        List<Dictionary<string, uint>> dataList = new List<Dictionary<string, uint>>();
        for (int i = 0; i < Singleton<SevenDayActivityMgr>.Instance.mEverydayActivityInfoDic[nCurType].Count; i++)
        {
            ACTIVITY activityInfo = Singleton<ExcelReadManager>.Instance.GetActivityInfoById(Singleton<SevenDayActivityMgr>.Instance.mEverydayActivityInfoDic[nCurType][i]);
            // Ids whose activity belongs to another tab type add no rows.
            if (activityInfo.tab_type == nCurType)
            {
                string[] conditions = activityInfo.condition.Split(';');
                for (int j = 0; j < conditions.Length; j++)
                {
                    Dictionary<string, uint> conditionTable = new Dictionary<string, uint>();
                    conditionTable.Add(conditions[j], activityInfo.id);
                    dataList.Add(conditionTable);
                }
            }
        }

        if (isClear)
        {
            for (int i = 0; i < dataList.Count; i++)
            {
                // The only key's value is the activity id stored above.
                uint nActivityId = dataList[i][dataList[i].Keys.First()];
                ACTIVITY activityInfo = Singleton<ExcelReadManager>.Instance.GetActivityInfoById(nActivityId);
                string[] conditions = activityInfo.condition.Split(';');
                List<string> conditionList = new List<string>(conditions);
                string info = dataList[i].Keys.First();
                // FindIndex returns the first match, so a condition like "10;10" gives index 0 to
                // both rows.
                int conditionIndex = conditionList.FindIndex(x => x == info);
                string activityType = GetActivityType(activityInfo.condition_type, conditions[conditionIndex]);
                // Condition types GetActivityState does not map give attribute 0.
                ulong ownValue = MainCtroller._instance.GetUserAttr(GetActivityState(activityInfo.condition_type));
                uint buyType = 0;
                //判断是否已经兑换过了
                if (GameUtils.GetPositionNValue(MainCtroller._instance.GetUserAttr((int)nActivityId), conditionIndex) == 1)
                {
                    // The activity id doubles as a user attribute key. A value of 1 at position
                    // conditionIndex of that attribute marks this threshold as already exchanged.
                    buyType = (uint)UIFestivalMaterialsItemData.FestivalMaterialsBuyType.Complete;
                }
                else if (ownValue > uint.Parse(conditions[conditionIndex]))
                {
                    // Only an owned amount strictly above the threshold counts. With threshold 50,
                    // owning 51 gives Refinement and owning 50 gives Go. uint.Parse throws if the
                    // threshold text is not a number.
                    buyType = (uint)UIFestivalMaterialsItemData.FestivalMaterialsBuyType.Refinement;
                }
                else
                {
                    buyType = (uint)UIFestivalMaterialsItemData.FestivalMaterialsBuyType.Go;
                }
                UIFestivalMaterialsItemData festivalMaterialsItemData = new UIFestivalMaterialsItemData(activityInfo, (uint)conditionIndex, buyType, activityType);
                mFestivalGrid.AddData(festivalMaterialsItemData);
            }
            mFestivalGrid.SetFocus(0);
        }
        else
        {
            // Same row computation as above, without destroying children or moving focus.
            for (int i = 0; i < dataList.Count; i++)
            {
                uint nActivityId = dataList[i][dataList[i].Keys.First()];
                ACTIVITY activityInfo = Singleton<ExcelReadManager>.Instance.GetActivityInfoById(nActivityId);
                string[] conditions = activityInfo.condition.Split(';');
                List<string> conditionList = new List<string>(conditions);
                string info = dataList[i].Keys.First();
                int conditionIndex = conditionList.FindIndex(x => x == info);
                string activityType = GetActivityType(activityInfo.condition_type, conditions[conditionIndex]);
                ulong ownValue = MainCtroller._instance.GetUserAttr(GetActivityState(activityInfo.condition_type));
                uint buyType = 0;
                //判断是否已经兑换过了
                if (GameUtils.GetPositionNValue(MainCtroller._instance.GetUserAttr((int)nActivityId), conditionIndex) == 1)
                {
                    buyType = (uint)UIFestivalMaterialsItemData.FestivalMaterialsBuyType.Complete;
                }
                else if (ownValue > uint.Parse(conditions[conditionIndex]))
                {
                    buyType = (uint)UIFestivalMaterialsItemData.FestivalMaterialsBuyType.Refinement;
                }
                else
                {
                    buyType = (uint)UIFestivalMaterialsItemData.FestivalMaterialsBuyType.Go;
                }
                UIFestivalMaterialsItemData festivalMaterialsItemData = new UIFestivalMaterialsItemData(activityInfo, (uint)conditionIndex, buyType, activityType);
                mFestivalGrid.AddData(festivalMaterialsItemData);
            }
        }
    }

    /// <summary>
    /// 获取活动对应的玩家数据
    /// </summary>
    private int GetActivityState(uint type)
    {
        // Stays 0 for any condition type not listed below.
        int actType = 0;
        switch (type)
        {
            case (uint)GameConst.HolidayActLogType.eHLA_ZhengBaDan:
                actType = (int)GameCmd.enumUserAttribute.ATTRIBUTE_53;
                break;
            case (uint)GameConst.HolidayActLogType.eHLA_OrangeEgg:
                actType = (int)GameCmd.enumUserAttribute.ATTRIBUTE_13;
                break;
            case (uint)GameConst.HolidayActLogType.eHLA_Firecracker:
                actType = (int)GameCmd.enumUserAttribute.ATTRIBUTE_14;
                break;
            case (uint)GameConst.HolidayActLogType.eHLA_Eggs:
                actType = (int)GameCmd.enumUserAttribute.ATTRIBUTE_15;
                break;
            case (uint)GameConst.HolidayActLogType.eHLA_Lantern:
                actType = (int)GameCmd.enumUserAttribute.ATTRIBUTE_18;
                break;
            case (uint)GameConst.HolidayActLogType.eHLA_YuanXiao:
                actType = (int)GameCmd.enumUserAttribute.ATTRIBUTE_19;
                break;
            case (uint)GameConst.HolidayActLogType.eHLA_ChouQian:
                actType = (int)GameCmd.enumUserAttribute.ATTRIBUTE_12;
                break;
            case (uint)GameConst.HolidayActLogType.eHLA_CelebrationCoins:
                actType = (int)GameCmd.enumUserAttribute.ATTRIBUTE_16;
                break;
            case (uint)GameConst.HolidayActLogType.eHLA_OldPhoto:
                actType = (int)GameCmd.enumUserAttribute.ATTRIBUTE_70;
                break;
        }
        return actType;
    }

    private string GetActivityType(uint type , string infos)
    {
        // The text key is built from the type, e.g. type 3 looks up "FestivalMaterials_3", and the
        // threshold text fills its {0} placeholder.
        return string.Format(Singleton<StringManager>.Instance.GetString("FestivalMaterials_" + type), infos);
    }

    public override void RefreshContent()
    {
    }
}
