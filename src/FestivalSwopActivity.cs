/*
 * Builds the festival-swop panel with a tab toggle for each activity whose tab type is swop, and a
 * list of that activity's condition entries. InitContent raises mIsRefreshActivity, gathers the
 * activities, records the tab in mNowToday, then finds objects, configures the grid and creates
 * the tabs. The grid starts empty. Rows come only from CreateItem, which each tab's onChange calls
 * with its own activity. DestroyContent lowers the flag again.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using cylemex;
using UnityEngine;
using UnityEngine.SceneManagement;

public class FestivalSwopActivity : BaseActivity
{
    private UISprite mTitleSprite;
    private UIFestivalSwopItemGrid mFestivalSwopGrid;
    // tag
    private UIGrid mTitleTagGrid;
    private UIScrollView mTitleTagScrol;
    private GameObject mFestivaTagPrefab;
    // source
    private List<ACTIVITY_SET> mActivitySetList;
    private List<ACTIVITY> mActivityList = new List<ACTIVITY>();

    public override void InitContent()
    {
        //重改活动，并且置换活动
        Singleton<SevenDayActivityMgr>.Instance.mIsRefreshActivity = true;
        //1. 查询当前活动所包含的小型活动
        mActivitySetList = Singleton<ExcelReadManager>.Instance.GetActivitySetList();
        // mActivityList keeps set order, which becomes the tab order below.
        for (int i = 0; i < mActivitySetList.Count; i++)
        {
            ACTIVITY activityInfo = Singleton<ExcelReadManager>.Instance.GetActivityInfoById(mActivitySetList[i].activity_id);
            if (activityInfo.tab_type == (uint)GameConst.EverydayActivityType.FestivalSwopActivity)
            {
                mActivityList.Add(activityInfo);
            }
        }
        Singleton<SevenDayActivityMgr>.Instance.mNowToday = (uint)GameConst.EverydayActivityType.FestivalSwopActivity;
        InitObject();
        InitGrid();
        InitTagData();
    }

    private IEnumerator DelayExecute()
    {
        yield return 0;
    }

    private void InitObject()
    {
        mTitleSprite = GameUtils.FindDeepChild<UISprite>(gameObject, "TitleSprite");
        mTitleTagGrid = GameUtils.FindDeepChild<UIGrid>(gameObject, "TagGrid");
        mTitleTagScrol = GameUtils.FindDeepChild<UIScrollView>(gameObject, "TitleTagScroll");
        // Every tab is instantiated from this one prefab.
        mFestivaTagPrefab = ResourcesLoader.Load<GameObject>("ActivityPanel/FestivaTagPrefab");
    }

    /// <summary>
    /// Unlike the other festival tabs, this does not fill the grid; rows appear only when a tab's
    /// toggle changes.
    /// </summary>
    private void InitGrid()
    {
        mFestivalSwopGrid = GameUtils.FindDeepChild(gameObject, "ItemGrid").gameObject.AddComponent<UIFestivalSwopItemGrid>();
        mFestivalSwopGrid.arrangement = UICustomGrid.Arrangement.Vertical;
        mFestivalSwopGrid.maxPerLine = 1;
        mFestivalSwopGrid.cellHeight = 135;
        mFestivalSwopGrid.xOffset = 480;
        mFestivalSwopGrid.yOffset = 60;
        mFestivalSwopGrid.bgScrollView = transform.Find("ScrollBg").GetComponent<UIDragScrollView>();
    }

    private void InitTagData()
    {
        for (int i = 0; i < mActivityList.Count; i++)
        {
            GameObject tagGo = NGUITools.AddChild(mTitleTagGrid.gameObject, mFestivaTagPrefab);
            UIToggle toggle = tagGo.GetComponent<UIToggle>();
            UILabel tagLabel = tagGo.transform.Find("Label").GetComponent<UILabel>();
            UILabel tagLabel1 = tagGo.transform.Find("BG/Label").GetComponent<UILabel>();
            // Only the first tab is marked to start active.
            if (i == 0)
            {
                toggle.startsActive = true;
            }
            // A per-iteration copy is captured. If the delegate captured i itself, every tab would
            // see the loop's final value, mActivityList.Count, and index past the end.
            int index = i;
            tagLabel.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(mActivityList[i].name);
            tagLabel1.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(mActivityList[i].name);
            // onChange fires when a toggle turns on or off. CreateItem returns without work unless
            // toggle.value is true, so only the newly selected tab rebuilds.
            EventDelegate.Add(toggle.onChange, delegate ()
            {
                CreateItem(toggle, mActivityList[index]);
            });
        }
    }

    /// <summary>
    /// Does nothing for a toggle that is off. isClear true first notifies the manager with this tab
    /// and then focuses the first row. Neither branch destroys the grid's child objects.
    /// </summary>
    public void CreateItem(UIToggle toggle, ACTIVITY activity ,bool isClear = true)
    {
        if (toggle.value)
        {
            mFestivalSwopGrid.ClearData();
            if (isClear)
            {
                Singleton<SevenDayActivityMgr>.Instance.GetFestivalSwopActivity(this, toggle, activity);
            }
            // The manager's id list is looked up by the chosen activity's own tab type.
            uint nCurType = (uint)activity.tab_type;
            List<Dictionary<string, uint>> dataList = new List<Dictionary<string, uint>>();
            for (int i = 0; i < Singleton<SevenDayActivityMgr>.Instance.mEverydayActivityInfoDic[nCurType].Count; i++)
            {
                ACTIVITY activityInfo = Singleton<ExcelReadManager>.Instance.GetActivityInfoById(Singleton<SevenDayActivityMgr>.Instance.mEverydayActivityInfoDic[nCurType][i]);
                // Rows come only from ids matching the chosen activity in id, tab type and param,
                // so other activities of the same type are left out.
                if (activityInfo.id == activity.id && activityInfo.tab_type == nCurType && activityInfo.param == activity.param)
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
                    uint nActivityId = dataList[i][dataList[i].Keys.First()];
                    ACTIVITY activityInfo = Singleton<ExcelReadManager>.Instance.GetActivityInfoById(nActivityId);
                    string[] conditions = activityInfo.condition.Split(';');
                    List<string> conditionList = new List<string>(conditions);
                    string info = dataList[i].Keys.First();
                    // Duplicate entries in one condition resolve to the first index.
                    int conditionIndex = conditionList.FindIndex(x => x == info);
                    // The activity id is read as a user attribute key, and GetActivityBuyCount
                    // extracts this row's value from it by index.
                    ulong nBuyCount = MainCtroller._instance.GetUserAttr((int)activityInfo.id);
                    uint leftLimit = (uint)GameUtils.GetActivityBuyCount(nBuyCount, conditionIndex);
                    UIFestivalSwopItemData festivalItemData = new UIFestivalSwopItemData(activityInfo, (uint)conditionIndex, leftLimit);
                    mFestivalSwopGrid.AddData(festivalItemData);
                }

                mFestivalSwopGrid.SetFocus(0);
            }
            else
            {
                // Same rows without the manager call or focus change.
                for (int i = 0; i < dataList.Count; i++)
                {
                    uint nActivityId = dataList[i][dataList[i].Keys.First()];
                    ACTIVITY activityInfo = Singleton<ExcelReadManager>.Instance.GetActivityInfoById(nActivityId);
                    string[] conditions = activityInfo.condition.Split(';');
                    List<string> conditionList = new List<string>(conditions);
                    string info = dataList[i].Keys.First();
                    int conditionIndex = conditionList.FindIndex(x => x == info);
                    ulong nBuyCount = MainCtroller._instance.GetUserAttr((int)activityInfo.id);
                    uint leftLimit = (uint)GameUtils.GetActivityBuyCount(nBuyCount, conditionIndex);
                    UIFestivalSwopItemData festivalItemData = new UIFestivalSwopItemData(activityInfo, (uint)conditionIndex, leftLimit);
                    mFestivalSwopGrid.AddData(festivalItemData);
                }
            }
        }
    }

    public override void RefreshContent()
    {
    }

    public override void DestroyContent()
    {
        // Resets the flag InitContent set.
        Singleton<SevenDayActivityMgr>.Instance.mIsRefreshActivity = false;
    }

}
