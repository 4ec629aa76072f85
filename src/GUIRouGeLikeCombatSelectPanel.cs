using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The map of a rogue-like run, where the team picks the cell it goes to next: a RogueLikeMapItem
/// for each cell of the map that the run's start gave, named "row_column". The team's cell is
/// marked and shows no more what the team has met there; a click on a cell the team can go to
/// moves it there.
/// </summary>
public class GUIRouGeLikeCombatSelectPanel : GameUISession
{
    private List<RogueLikeMapItem> mMapItemList = new List<RogueLikeMapItem>();
    private cylemex.ROGUELIKE mRogueLikeInfo;

    protected override void OnPostLoadGUI(object data = null)
    {
        UIRogueLikeMgr mgr = Singleton<UIRogueLikeMgr>.Instance;
        if (mgr.mRoomInfo != null)
        {
            mRogueLikeInfo = Singleton<ExcelReadManager>.Instance.GetRogueLikeInfoById(mgr.mRoomInfo.u_copyid);
        }
        GameObject map = GameUtils.FindDeepChild(gameObject, "Map").gameObject;
        GameObject mapItemPrefab = ResourcesLoader.Load<GameObject>("RogueLike/RogueLikeMapItem");
        for (int y = 0; y < mgr.mRowInfo.Count; y++)
        {
            for (int x = 0; x < mgr.mRowInfo[y].u_cell.Count; x++)
            {
                GameObject go = NGUITools.AddChild(map, mapItemPrefab);
                go.name = y + "_" + x;
                RogueLikeMapItem item = go.GetComponent<RogueLikeMapItem>();
                item.Init(x, y);
                UIEventListener.Get(go).onClick = OnMapItemClick;
                mMapItemList.Add(item);
            }
        }
        Refresh();
    }

    /// <summary>
    /// Draws every cell again for the team's cell now.
    /// </summary>
    public void Refresh()
    {
        UIRogueLikeMgr mgr = Singleton<UIRogueLikeMgr>.Instance;
        for (int i = 0; i < mMapItemList.Count; i++)
        {
            RogueLikeMapItem item = mMapItemList[i];
            item.UpdateItem(6);
            item.RefreshData(mgr.mRowInfo[item.Y].u_cell[item.X], mRogueLikeInfo);
            if (item.Y == mgr.mRow && item.X == mgr.mCol)
            {
                item.HideAni();
                item.RefreshBorn();
            }
        }
    }

    private void OnMapItemClick(GameObject go)
    {
        RogueLikeMapItem item = go.GetComponent<RogueLikeMapItem>();
        if (Singleton<UIRogueLikeMgr>.Instance.GetMapGridWay(item.X, item.Y) == 1)
        {
            Singleton<UIRogueLikeMgr>.Instance.RequestMove(item.Y, item.X);
        }
    }

    protected override void OnPreDestroyGUI()
    {
    }
}
