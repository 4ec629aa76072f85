/*
 * Builds the festival activity screen: a vertical column with one button per festival tab, a
 * content area rebuilt on each ActivityRefresh event, and a red dot on the materials tab. Setup is
 * spread over two one-frame delays. After the first, StartInit groups festival activities by
 * tab_type, hands per-tab progress to SevenDayActivityMgr and fills the button grid. After the
 * second, InitRedState finds the materials button and registers a red-dot callback with the
 * manager. OnPreDestroyGUI undoes the listener, callback and manager state set up here.
 */
using System.Collections;
using System.Collections.Generic;
using System;

using UnityEngine;
using cylemex;

public class UIFestivalActivityPanel : GameUISession
{
    //GlobalButtons
    private UIButton backBtn;
    private UILabel physicalNum;
    private UILabel goldNum;
    private UILabel diamondNum;

    private ActivityBtnGrid btnGrid;
    private GameObject activityContent;
    private GameObject festivalSwopGoodsItem;
    private GameObject festivalSwopGroupItem;
    //材料领取按钮红点
    private GameObject mMaterialsBtnRed;
    //所有按钮集合
    private Dictionary<uint, List<uint>> dic = new Dictionary<uint, List<uint>>();

    protected override void OnPostLoadGUI(object data = null)
    {
       
        // HandleRefresh uses activityContent, which is assigned only once StartInit has run.
        Singleton<EventManager>.Instance.AddEventListener<uint>(EventId.ActivityRefresh, HandleRefresh);
       //资源条
       MainCtroller._instance.userManager.DisplayUIUserInfo();

        StartCoroutine(DelayExecute());
    }

    IEnumerator DelayExecute() {
        // yield return 0 waits one frame before StartInit runs.
        yield return 0;

        StartInit();
    }

    //执行初始化方法
    private void StartInit()
    { 
        // ClearDic is called here and in OnPreDestroyGUI, around the Add calls
        // RefreshActivityState makes into the manager's dictionaries; Add throws on a key that is
        // already present.
        Singleton<SevenDayActivityMgr>.Instance.ClearDic();

        //初始化物体
        InitObject();

        // 资源绑定
        EventBind();

        //按钮栏
        InitBtnGrid();

        // The red-dot lookup waits one more frame after the buttons' data has been added.
        StartCoroutine(DelayGetRedDot());
    }

    IEnumerator DelayGetRedDot() {
        yield return 0;

        InitRedState();
    }
    //找到对应按钮显示红点
    private void InitRedState()
    {
        // Relies on the i-th child of the grid's transform showing mDatas[i]. Only the first
        // button of the materials tab_type gets a red dot; if there is none, mMaterialsBtnRed
        // stays null and the dot is skipped.
        for (int i = 0; i < btnGrid.mDatas.Count; i++)
        {
            ACTIVITY info = Singleton<ExcelReadManager>.Instance.GetActivityInfoById((uint)btnGrid.mDatas[i].GetID());
            if (info.tab_type == (uint)GameConst.EverydayActivityType.FestivalMaterialsActivity)
            {
                mMaterialsBtnRed = btnGrid.transform.GetChild(i).transform.Find("Red").gameObject;
                break;
            }
        }
        if (mMaterialsBtnRed != null)
        {
            mMaterialsBtnRed.SetActive(Singleton<SevenDayActivityMgr>.Instance.RefreshActivityRemind(ActivityType.Festival));
        }

        // The manager keeps this delegate, UIFestivalMaterialsItem passes it along with its claim
        // request, and OnPreDestroyGUI sets it back to null.
        Singleton<SevenDayActivityMgr>.Instance.RefreshFestivalRedDot = RefreshRedDotState;
    }

    //刷新红点状态
    private void RefreshRedDotState()
    {
        if (mMaterialsBtnRed != null)
        {
            mMaterialsBtnRed.SetActive(Singleton<SevenDayActivityMgr>.Instance.RefreshActivityRemind(ActivityType.Festival));
        }
    }

    //初始化组件
    void InitObject()
    {
        //GlobalButtons
        backBtn = GameUtils.FindDeepChild<UIButton>(this.gameObject, "BackBtn");

        physicalNum = GameUtils.FindDeepChild<UILabel>(this.gameObject, "PhysicalNum");
        goldNum = GameUtils.FindDeepChild<UILabel>(this.gameObject, "GoldNum");
        diamondNum = GameUtils.FindDeepChild<UILabel>(this.gameObject, "DiamondNum");

        // Content is the parent that HandleRefresh empties and refills.
        activityContent = GameUtils.FindDeepChild(this.gameObject, "Content").gameObject;

        //读取预设
      
        festivalSwopGoodsItem = ResourcesLoader.Load<GameObject>("ActivityPanel/FestivalSwopGoodsItem");
        festivalSwopGroupItem = ResourcesLoader.Load<GameObject>("ActivityPanel/FestivalSwopGroupItem");

        // The two loaded prefabs are passed to SevenDayActivityMgr rather than used here.
        Singleton<SevenDayActivityMgr>.Instance.SetFestivalPrefabItem(festivalSwopGoodsItem, festivalSwopGroupItem);

    }

    //资源绑定
    void EventBind()
    {
        EventDelegate.Add(backBtn.onClick, BackClick);
    }

    void HandleRefresh(uint id)
    {
        // Old children are destroyed first, so only the content for id is left under Content.
        NGUITools.DestroyChildren(activityContent.transform);
        Singleton<ActivityManager>.Instance.ChangeActivity(this.activityContent, id);
    }

    private void InitBtnGrid()
    {
        // Added at runtime to the BtnGrid object and laid out as one column: one cell per line, 96
        // units per row, with the given offsets.
        btnGrid = GameUtils.FindDeepChild(this.gameObject, "BtnGrid").gameObject.AddComponent<ActivityBtnGrid>();
        //设定布局方式
        btnGrid.arrangement = UICustomGrid.Arrangement.Vertical;

        btnGrid.maxPerLine = 1;
        btnGrid.cellHeight = 96;
        btnGrid.yOffset = 50;
        btnGrid.xOffset = 131;

        InitBtnData();

    }
    //初始化按钮数据
    private void InitBtnData()
    {
        // The first pass groups festival activities (non-zero festival_type) by tab_type in set
        // order; for example rows A(tab 3), B(tab 3) and C(tab 5) give {3:[A,B], 5:[C]}.
        List<ACTIVITY_SET> _set = Singleton<ExcelReadManager>.Instance.GetActivitySetList();

        for (int i = 0; i < _set.Count; i++)
        {
            ACTIVITY _info = Singleton<ExcelReadManager>.Instance.GetActivityInfoById(_set[i].activity_id);
            if (_info.festival_type != 0)                                    //条件活动
            {
                if (!dic.ContainsKey(_info.tab_type))
                {
                    List<uint> _ids = new List<uint>();
                    _ids.Add(_info.id);
                    dic.Add(_info.tab_type, _ids);
                }
                else
                {
                    dic[_info.tab_type].Add(_info.id);
                }
            }
        }




        // Runs on every grouped tab, including tabs whose time window is closed, before the
        // buttons are filtered.
        RefreshActivityState();

        // One button per tab, built from the first activity of that tab in set order; that
        // activity's dates alone decide whether the tab is shown. In the example above, the
        // buttons come from A and C.
        foreach (var item in dic)
        {
            uint _id = item.Value[0];
            int index = _set.FindIndex(x => x.activity_id == _id);

            DateTime _star = DateTime.Parse(_set[index].date1);
            DateTime _end = DateTime.Parse(_set[index].date2);
            //判断是否在玩家本身的激活时间内
            DateTime _expiration = ActivityCache.GetExpirationDate(Globals.Instance.CliSession.userid, _set[index].activity_id);
            // When the cache has a per-user expiry, it replaces the table's end date; MinValue
            // means there is none.
            if (_expiration != System.DateTime.MinValue)
                _end = _expiration;

            TimeSpan st = GameUtils.GetServerTime() - _star;
            TimeSpan et = _end - GameUtils.GetServerTime();


            // Skipped when the server time is before the start or past the end; a time exactly at
            // either bound is still shown.
            if (st.TotalSeconds < 0 || et.TotalSeconds < 0)
            {
                continue;
            }

            ActivityBtnData _btnData = new ActivityBtnData(_set[index].activity_id,
                 0,
                 new Vector3(-12.3f, 0, 0),
                 new Vector3(1.7f, 0, 0));


            ACTIVITY _info = Singleton<ExcelReadManager>.Instance.GetActivityInfoById(_set[index].activity_id);

            if (_info.festival_type != 0)                                    //条件活动
            {
                if (_info.tab_type == (uint)GameConst.EverydayActivityType.FestivalSwopActivity)
                {
                    // Only the swop tab's button is marked isSelect.
                    _btnData.isSelect = true;
                }
                else
                {
                    _btnData.isSelect = false;
                }
                btnGrid.AddData(_btnData);
            }

        }




    }

    private void RefreshActivityState()
    {
        Singleton<SevenDayActivityMgr>.Instance.GetActivityReward(dic);

        List<uint> keys = new List<uint>();
        foreach (var item in dic)
        {
            keys.Add(item.Key);
        }

        // For each tab, every activity of that tab in mAllSevenDayActivitySetList gets a list with
        // one single-entry dictionary per ';' segment of its condition. Each entry maps the
        // segment text to that segment's progress decoded from the user attribute, or to 0 when
        // the decoded values lack that index.
        for (int i = 0; i < keys.Count; i++)
        {
            List<uint> ids = new List<uint>();
            Dictionary<uint, List<Dictionary<string, uint>>> activityConditionDic = new Dictionary<uint, List<Dictionary<string, uint>>>();
            
            List<Dictionary<string, uint>> cdic = null;
            for (int j = 0; j < Singleton<SevenDayActivityMgr>.Instance.mAllSevenDayActivitySetList.Count; j++)
            {
                ACTIVITY _info = Singleton<ExcelReadManager>.Instance.GetActivityInfoById(Singleton<SevenDayActivityMgr>.Instance.mAllSevenDayActivitySetList[j].activity_id);  
                if (keys[i] == _info.tab_type)
                {
                    // For example, condition "a;b;c" with decoded progress {0:2, 2:1} gives
                    // [{a:2}, {b:0}, {c:1}].
                    string[] split = _info.condition.Split(';');
                    cdic = new List<Dictionary<string, uint>>();
                    Dictionary<string, uint> cd = null;
                    for (uint num = 0; num < split.Length; num++)
                    {
                        // Both branches build the entry the same way, so the tab type does not
                        // change the result.
                        if (_info.tab_type == (uint)GameConst.EverydayActivityType.FestivalSwopActivity || _info.tab_type == (uint)GameConst.EverydayActivityType.FestivalShopActivity)           
                        {                          
                            if (GameUtils.GetValueDicFormUlong(MainCtroller._instance.GetUserAttr((int)_info.id)).ContainsKey(num))
                            {
                                Dictionary<string, uint> value = new Dictionary<string, uint>();
                                value.Add(split[num], GameUtils.GetValueDicFormUlong(MainCtroller._instance.GetUserAttr((int)_info.id))[num]);
                                cd = value;
                            }
                            else
                            {                             
                                Dictionary<string, uint> value = new Dictionary<string, uint>();
                                value.Add(split[num], 0);
                                cd = value;
                            }                           
                        }
                        else
                        {                          
                            if (GameUtils.GetValueDicFormUlong(MainCtroller._instance.GetUserAttr((int)_info.id)).ContainsKey(num))
                            {
                                Dictionary<string, uint> value = new Dictionary<string, uint>();
                                value.Add(split[num], GameUtils.GetValueDicFormUlong(MainCtroller._instance.GetUserAttr((int)_info.id))[num]);
                                cd = value;                              
                            }
                            else
                            {
                                Dictionary<string, uint> value = new Dictionary<string, uint>();
                                value.Add(split[num], 0);
                                cd = value;
                            }                           
                        }                                             
                        cdic.Add(cd);                       
                    }                 
                    ids.Add(_info.id);
                    // Add throws if an activity id appears twice in the manager's set list for the
                    // same tab.
                    activityConditionDic.Add(_info.id, cdic);
                }              
            }          
            // One entry per tab key goes into each manager dictionary; Add throws if the key is
            // already there.
            Singleton<SevenDayActivityMgr>.Instance.mSortConditionDic.Add(keys[i], activityConditionDic);            
            Singleton<SevenDayActivityMgr>.Instance.mEverydayActivityInfoDic.Add(keys[i], ids);
        }
    }

    private void BackClick()
    {
        GameUIManager.mInstance.GoBackSession();
    }

    protected override void OnPreDestroyGUI()
    {
        // Teardown mirrors setup: manager state, the refresh listener, the resource bar and the
        // built content. The red-dot delegate is set to null so the manager no longer calls into
        // this panel.
        Singleton<SevenDayActivityMgr>.Instance.ClearDic();
        
        Singleton<EventManager>.Instance.RemoveEventListener(EventId.ActivityRefresh);

        //资源条
        MainCtroller._instance.userManager.HideUIUserInfo();

        Singleton<ActivityManager>.Instance.ClearActivity();
        Singleton<SevenDayActivityMgr>.Instance.RefreshFestivalRedDot = null;
    }
}
