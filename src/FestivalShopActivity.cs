/*
 * Builds the festival-shop tab as a vertical list with one row per entry in each matching
 * activity's condition string. InitContent notifies SevenDayActivityMgr, finds the title sprite
 * and configures the grid. It then sets mNowToday to this tab and calls CreateItem. Each row
 * carries its activity, its entry index and a limit derived from the activity's user attribute.
 */
using System.Collections.Generic;
using System.Linq;
using cylemex;
using UnityEngine;
using UnityEngine.SceneManagement;

public class FestivalShopActivity : BaseActivity
{
    private UISprite mTitleSprite;
    private UIFestivalShopItemGrid mFestivalGrid;
    // source
    private List<ACTIVITY_SET> mActivitySetList;
    private List<ACTIVITY> mActivityList = new List<ACTIVITY>();

    public override void InitContent()
    {
        // Runs before InitGrid, so mFestivalGrid is still null here.
        Singleton<SevenDayActivityMgr>.Instance.GetFestivalShopActivity(this);
        InitObject();
        InitGrid();
    }

    private void InitObject()
    {
        mTitleSprite = GameUtils.FindDeepChild<UISprite>(gameObject, "TitleSprite");
    }

    private void InitGrid()
    {
        // Added to the ItemGrid child at runtime and laid out as one column of 135-unit rows.
        mFestivalGrid = GameUtils.FindDeepChild(gameObject, "ItemGrid").gameObject.AddComponent<UIFestivalShopItemGrid>();
        mFestivalGrid.arrangement = UICustomGrid.Arrangement.Vertical;
        mFestivalGrid.maxPerLine = 1;
        mFestivalGrid.cellHeight = 135;
        mFestivalGrid.xOffset = 488;
        mFestivalGrid.yOffset = 60;
        mFestivalGrid.bgScrollView = transform.Find("ScrollBg").GetComponent<UIDragScrollView>();
        InitData();
    }

    private void InitData()
    {
        Singleton<SevenDayActivityMgr>.Instance.mNowToday = (uint)GameConst.EverydayActivityType.FestivalShopActivity;
        CreateItem();
    }

    /// <summary>
    /// isClear true destroys the grid's children and focuses the first row afterwards. false only
    /// clears the data and adds rows again.
    /// </summary>
    public void CreateItem(bool isClear = true)
    {
        mFestivalGrid.ClearData();
        if (isClear)
        {
            NGUITools.DestroyChildren(mFestivalGrid.transform);
        }
        uint nCurType = (uint)GameConst.EverydayActivityType.FestivalShopActivity;
        // One single-key dictionary per condition entry maps the entry text to its activity id.
        // For example, "1;5" on activity 9 gives {"1":9} and {"5":9}.
        List<Dictionary<string, uint>> dataList = new List<Dictionary<string, uint>>();
        for (int i = 0; i < Singleton<SevenDayActivityMgr>.Instance.mEverydayActivityInfoDic[nCurType].Count; i++)
        {
            ACTIVITY activityInfo = Singleton<ExcelReadManager>.Instance.GetActivityInfoById(Singleton<SevenDayActivityMgr>.Instance.mEverydayActivityInfoDic[nCurType][i]);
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
                uint nActivityId = dataList[i][dataList[i].Keys.First()];
                ACTIVITY activityInfo = Singleton<ExcelReadManager>.Instance.GetActivityInfoById(nActivityId);
                string[] conditions = activityInfo.condition.Split(';');
                List<string> conditionList = new List<string>(conditions);
                string info = dataList[i].Keys.First();
                // The first equal entry wins, so duplicate entries in one condition share an
                // index.
                int conditionIndex = conditionList.FindIndex(x => x == info);
                // The activity id is also a user attribute key. GetActivityBuyCount reads from
                // that value at this row's index, and the result is cast to uint for the row.
                ulong nBuyCount = MainCtroller._instance.GetUserAttr((int)activityInfo.id);
                uint leftLimit = (uint)GameUtils.GetActivityBuyCount(nBuyCount, conditionIndex);
                UIFestivalShopItemData festivalShopItemData = new UIFestivalShopItemData(activityInfo, (uint)conditionIndex, leftLimit);
                mFestivalGrid.AddData(festivalShopItemData);
            }
            // Only the rebuilding branch moves focus to the first row.
            mFestivalGrid.SetFocus(0);
        }
        else
        {
            // Same rows as above, without destroying children or changing focus.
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
                UIFestivalShopItemData festivalShopItemData = new UIFestivalShopItemData(activityInfo, (uint)conditionIndex, leftLimit);
                mFestivalGrid.AddData(festivalShopItemData);
            }
        }
    }

    public override void RefreshContent()
    {
    }
}
