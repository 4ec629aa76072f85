using System.Collections.Generic;
using UnityEngine;
using cylemex;

/// <summary>
/// 七日活动: the activities of the seven-day event (ACTIVITY.festival_type 2) of ACTIVITY_SET whose
/// dates hold the server time, one button each, the first one selected. The selected activity
/// opens in Content as the page its tab type picks (ActivityManager.ChangeActivity). The festival
/// page types (exchange, materials, diamond shop) show every activity of their tab in one page, so
/// such a tab gets a single button; SevenDayActivityMgr holds the grouping they read while the
/// panel is open.
/// </summary>
public class UISevenDayActivityPanel : UIActivityTabPanel
{
    /// <summary>
    /// ACTIVITY.festival_type of the seven-day event.
    /// </summary>
    private const uint SevenDayFestivalType = 2;

    //按钮集合: tab type → activity ids
    private Dictionary<uint, List<uint>> dic = new Dictionary<uint, List<uint>>();

    protected override void StartInit()
    {
        Singleton<SevenDayActivityMgr>.Instance.ClearDic();
        // The exchange and diamond shop pages build their cells from these.
        GameObject goodsItem = ResourcesLoader.Load<GameObject>("ActivityPanel/FestivalSwopGoodsItem");
        GameObject groupItem = ResourcesLoader.Load<GameObject>("ActivityPanel/FestivalSwopGroupItem");
        Singleton<SevenDayActivityMgr>.Instance.SetFestivalPrefabItem(goodsItem, groupItem);
        base.StartInit();
    }

    protected override void InitBtnData()
    {
        List<ACTIVITY_SET> _set = Singleton<ExcelReadManager>.Instance.GetActivitySetList();
        for (int i = 0; i < _set.Count; i++)
        {
            ACTIVITY _info = Singleton<ExcelReadManager>.Instance.GetActivityInfoById(_set[i].activity_id);
            if (_info == null || _info.festival_type != SevenDayFestivalType || !IsRunning(_set[i]))
            {
                continue;
            }
            if (!dic.ContainsKey(_info.tab_type))
            {
                dic.Add(_info.tab_type, new List<uint>());
            }
            dic[_info.tab_type].Add(_info.id);
        }

        // The grouping the festival pages read, kept by the manager until the panel closes.
        Singleton<SevenDayActivityMgr>.Instance.GetActivityReward(dic);
        foreach (var item in dic)
        {
            Singleton<SevenDayActivityMgr>.Instance.mEverydayActivityInfoDic.Add(item.Key, item.Value);
        }

        List<uint> groupedTabs = new List<uint>();
        bool isFirst = true;
        List<ACTIVITY_SET> list = Singleton<SevenDayActivityMgr>.Instance.mAllSevenDayActivitySetList;
        for (int i = 0; i < list.Count; i++)
        {
            ACTIVITY _info = Singleton<ExcelReadManager>.Instance.GetActivityInfoById(list[i].activity_id);
            if (IsGroupedTab(_info.tab_type))
            {
                if (groupedTabs.Contains(_info.tab_type))
                {
                    continue;
                }
                groupedTabs.Add(_info.tab_type);
            }
            ActivityBtnData _btnData = new ActivityBtnData(_info.id);
            _btnData.isSelect = isFirst;
            isFirst = false;
            btnGrid.AddData(_btnData);
        }
    }

    /// <summary>
    /// The festival page types list all activities of their tab.
    /// </summary>
    private bool IsGroupedTab(uint tabType)
    {
        return tabType == (uint)GameConst.EverydayActivityType.FestivalSwopActivity
            || tabType == (uint)GameConst.EverydayActivityType.FestivalMaterialsActivity
            || tabType == (uint)GameConst.EverydayActivityType.FestivalShopActivity;
    }

    protected override void OnPreDestroyGUI()
    {
        base.OnPreDestroyGUI();
        Singleton<SevenDayActivityMgr>.Instance.ClearDic();
    }
}
