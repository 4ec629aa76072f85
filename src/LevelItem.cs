/*
 * Sets up one level marker on a chapter map. Init looks up the player's record for the configured
 * map, tints the icon grey or white, fills the star grid for cleared levels, places the marker
 * from its coordinate string and binds a click handler through ItemClick. mapInfo must be assigned
 * before Init runs. A click either shows a pre-scene dialog first, keeping the click arguments in
 * fields for ItemClickCallBack, or opens the level details popup at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelItem : MonoBehaviour
{
    /// <summary>
    /// Prefab loaded in InitObject; one copy is added under levelStarGrid for each earned star.
    /// </summary>
    private GameObject levelStar;
    private UIGrid levelStarGrid;
    private UISprite levelIcon;
    private GameObject handMap;

    public cylemex.MAP_INFO mapInfo;

    public bool isHighLight = false;
    /// <summary>
    /// These fields hold the arguments of the latest click that showed a pre-scene dialog, so that
    /// ItemClickCallBack can rebuild the popup data.
    /// </summary>
    private GameObject mObj;
    private uint mMapid;
    private CMD_GameServer.msgUserMapInfo mUserMapInfo;
    private bool mTriggerEnter;

    /// <summary>
    /// 初始化对象
    /// </summary>
    private void InitObject()
    {
        // The lookups search the whole hierarchy by name, so the marker prefab must contain
        // LevelIcon, LevelStarGrid and HandMap.
        levelIcon = GameUtils.FindDeepChild(this.gameObject, "LevelIcon").GetComponent<UISprite>();
        levelStarGrid = GameUtils.FindDeepChild(this.gameObject, "LevelStarGrid").GetComponent<UIGrid>();
        handMap = GameUtils.FindDeepChild(this.gameObject, "HandMap").gameObject;
        levelStar = ResourcesLoader.Load<GameObject>("MapPanel/LevelStar");
    }

    public void Init()
    {
        // Must come first, because every step below uses the cached child references.
        InitObject();
        // A null record means the player has not opened this map yet.
        CMD_GameServer.msgUserMapInfo userMapInfo = MainCtroller._instance.GetUserMapInfoById(mapInfo.mapid);

        // Hidden by default; it is shown only for an unlocked map with no stars.
        handMap.SetActive(false);

        levelIcon.spriteName = mapInfo.icon;
        levelIcon.MakePixelPerfect();

        if (userMapInfo == null)//未开启关卡
        {
            // The grey tint marks a locked map; ItemClick without a record still binds the details
            // popup.
            levelIcon.color = new Color(111f / 255, 111f / 255, 111f / 255);
            ItemClick(mapInfo.mapid);
        }
        else if (userMapInfo.u_star <= 0)//解锁关卡
        {
            //引导或关卡地图上手指
            handMap.SetActive(true);
#region
            // An unplayed Level-type map is always white. Any other type is white only if a
            // Level-type map with a matching chapter and the same node already has stars.
            if (mapInfo.type_str == (uint)MapInfoType.Level)
            {
                levelIcon.color = new Color(255f / 255, 255f / 255, 255f / 255);
                ItemClick(mapInfo.mapid, userMapInfo);

            }
            else
            {
                List<CMD_GameServer.msgUserMapInfo> boxMapInfoList = MainCtroller._instance.GetUserMapInfoList(0, (uint)MapInfoType.Level);
                cylemex.MAP_INFO boxMapInfo = null;
                // boxMapInfo stays non-null only when the loop breaks on a match, because each
                // failed pass resets it to null.
                for (int i = 0; i < boxMapInfoList.Count; i++)
                {
                    boxMapInfo = Singleton<ExcelReadManager>.Instance.GetMapInfoByID(boxMapInfoList[i].u_mapid);
                    // The chapter is compared modulo 15, so a mapInfo.chapterid of 17 matches a
                    // level in chapter 2.
                    if (boxMapInfo.chapterid == mapInfo.chapterid%15 && boxMapInfo.node == mapInfo.node && boxMapInfoList[i].u_star > 0)
                        break;
                    boxMapInfo = null;
                }

                if (boxMapInfo == null)
                {
                    levelIcon.color = new Color(111f / 255, 111f / 255, 111f / 255);
                    ItemClick(mapInfo.mapid);
                }
                else
                {
                    levelIcon.color = new Color(255f / 255, 255f / 255, 255f / 255);
                    ItemClick(mapInfo.mapid, userMapInfo);
                }
            }

#endregion

        }
        else //过关
        {
            //填充星星数
            NGUITools.DestroyChildren(levelStarGrid.transform);
            // Old stars are destroyed first so that repeated Init calls do not pile them up. For
            // example, u_star 3 adds three stars.
            for (int i = 0; i < userMapInfo.u_star; i++)
            {
                NGUITools.AddChild(levelStarGrid.gameObject, levelStar);
            }

            // Asks the grid to lay out the new children on its next update.
            levelStarGrid.repositionNow = true;
            ItemClick(mapInfo.mapid, userMapInfo);
        }

        // The coordinate must read "x;y", so "120;-45" gives localPosition (120, -45, 0);
        // float.Parse throws if either part is missing or malformed.
        string[] cor = mapInfo.coordinate.Split(';');
        transform.localPosition = new Vector3(float.Parse(cor[0]), float.Parse(cor[1]), 0);
    }

    /// <summary>
    /// 绑定点击事件
    /// </summary>
    /// <param name="mapid"></param>
    /// <param name="mapInfo"></param>
    /// <param name="triggerEnter"></param>
    private void ItemClick(uint mapid, CMD_GameServer.msgUserMapInfo mapInfo = null, bool triggerEnter = true)
    {
        cylemex.MAP_INFO mapData = Singleton<ExcelReadManager>.Instance.GetMapInfoByID(mapid);

        LevelDetailsData levelDetails = new LevelDetailsData(mapid, mapInfo, triggerEnter, false);
        // Clearing before adding leaves exactly one handler, even when Init runs again.
        gameObject.GetComponent<UIButton>().onClick.Clear();
        EventDelegate.Add(gameObject.GetComponent<UIButton>().onClick, delegate ()
        {
            Globals.Instance.AudioMgr.PlaySound("Click");
            // ItemClickCallBack is passed as the callback. When the call returns true, the popup
            // is deferred and the arguments are stored; otherwise the popup is shown now.
            if (Globals.Instance.ActorMgr.ShowBeforeSceneStartDialog(mapData.stage_dia, ItemClickCallBack))
            {
                mObj = this.gameObject;
                mMapid = mapid;
                mUserMapInfo = mapInfo;
                mTriggerEnter = triggerEnter;
            }
            else
            {
                MainCtroller._instance.mapManager.ShowLevelDetailsPopup(levelDetails);
            }
        });
    }

    private void ItemClickCallBack()
    {
        LevelDetailsData levelDetails = new LevelDetailsData(mMapid, mUserMapInfo, mTriggerEnter, false);
        MainCtroller._instance.mapManager.ShowLevelDetailsPopup(levelDetails);
    }

    //设置关卡图标
    private string LevelIconSprite(uint type, uint state)
    {
        string spriteName = string.Empty;
        // A state of 0 picks the first name and any other state picks the second; a type outside
        // these three returns string.Empty.
        switch (type)
        {
            case (uint)MapInfoType.Level: //关卡
                if (state == 0)
                    spriteName = "38_0033";
                else
                    spriteName = "37_0032";
                break;
            case (uint)MapInfoType.Chest: //宝箱
                if (state == 0)
                    spriteName = "42_0037";
                else
                    spriteName = "41_0036";
                break;
            case (uint)MapInfoType.Back: //返回
                if (state == 0)
                    spriteName = "40_0035";
                else
                    spriteName = "39_0034";
                break;
        }
        return spriteName;
    }
}
