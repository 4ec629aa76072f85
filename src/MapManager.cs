/*
 * Drives the level map and idle-play ("hook") flow on the client. It opens the map panel and
 * level-details popup, works out which maps are unlocked from table data and the player's per-map
 * stars, and exchanges map-module packets with the game server. The constructor binds one reply
 * handler per server sub-command. Each request method saves its arguments in private fields
 * (mapid, count, chapterId, star, callbacks, panel flags) for the matching handler to read when
 * the reply arrives, so a second request of the same kind sent before that reply replaces the
 * saved context. Handlers deserialize the protobuf reply and stop on a nonzero error code;
 * otherwise they update MainCtroller state, fire EventManager events and open popups or sessions.
 */
using CMD_GameServer;
using ProtoBuf;
using PublicMessage;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using cylemex;

public class MapManager
{
    /// <summary>
    /// Static chapter id, written by ShowLevelMapPanel and SetCurChapter.
    /// </summary>
    public static uint chapterT = 0;

    /// <summary>
    /// 拦截跳转关卡, 若为true, 代表需要切换关卡刷新界面
    /// </summary>
    public OnCutLevelEvent onCutLevel;

    /// <summary>
    /// 当前查看的地图关卡
    /// </summary>
    public UILevelMapData currentChapter;

    /// <summary>
    /// Static map ids, set by ShowLevelMapPanel before it switches to UILevelMapPanel.
    /// </summary>
    public static uint mapidT;
    public static uint handMapT;

    /// <summary>
    /// Hero ids from the latest hook-info or modify-hero reply; each reply replaces the whole list
    /// with Clear then AddRange.
    /// </summary>
    public List<uint> OnHookTeam = new List<uint>();
    /// <summary>
    /// Keyed by a map id named in other maps' unlock_map; the value's lockMaps lists every map that
    /// names it. Built lazily, once, by InitMapUnlockDic.
    /// </summary>
    public Dictionary<uint, MapUnlockData> mapUnLockDic = new Dictionary<uint, MapUnlockData>();

    /// <summary>
    /// Saved by MapHookStartRequest and passed on by HookSucceedAndTurn as the back flag of the
    /// hang panel.
    /// </summary>
    private bool isCanBack = true;

    #region HookStartCallBack
    /// <summary>
    /// One-shot callback from MapHookStartRequest; the start handler clears it after invoking it.
    /// </summary>
    private Action<uint> hookStartCallBack = null;
    private bool isTurn = false;
    private Action hookAwardAction = null;
    #endregion

    #region Para for chapter reward
    /// <summary>
    /// Context saved by ChapterAwardRequest for HandleChapterAward, which reads chapterId and star
    /// and clears callback after running it.
    /// </summary>
    private uint chapterId;
    private uint star;
    private Action callback;
    #endregion

    /// <summary>
    /// Saved by QueryHookInfoRequest; HandleQueryHookInfo reads them to decide whether to open
    /// UIMapHangPanel.
    /// </summary>
    private bool IsShowUIMapHangPanel = false;
    private bool IsCanBackUIMapHangPanel = false;
    /// <summary>
    /// Shared by hook start, sweep and buy-fight requests; count is shared by sweep and buy-fight.
    /// </summary>
    private uint mapid = 0;
    private uint count = 0;

    #region 新跳转关卡专用字段
    /// <summary>
    /// 切换关卡回调
    /// </summary>
    public delegate void OnCutLevelEvent(bool state);
    #endregion

    public MapManager()
    {
        // Handlers are bound at construction, so replies reach this instance as soon as it exists.
        Register();
    }

    public void SetCurChapter(UILevelMapData mapData)
    {
        // A new UILevelMapData is built from the copied fields, so later assignments to
        // currentChapter's fields leave the caller's object unchanged.
        currentChapter = new UILevelMapData(mapData.index, mapData.chapter);
        currentChapter.dataNum = mapData.dataNum;
        currentChapter.lastChapter = mapData.lastChapter;
        currentChapter.nextChpater = mapData.nextChpater;

        chapterT = mapData.chapter.ID;

        // chapterT is synced before MapLevelRefresh fires.
        EventManager.Instance.DispachEvent(EventId.MapLevelRefresh);
    }

    public void ShowLevelDetailsPopup(LevelDetailsData detailsData)
    {
        // When backClosePanel is set and the map panel is not the current session, the map panel
        // opens first, with its chapter resolved from mapId. The details popup opens only if
        // triggerEnter is set.
        if(detailsData.backClosePanel && GameUIManager.mInstance.CurUISession.GetType() != typeof(UILevelMapPanel))
        {
            ShowLevelMapPanel(true, true, 0, detailsData.mapId);
        }
        if (detailsData.triggerEnter) GUIPopupManager.Instance.CreatePopup<UILevelDetailsPopup>(null, detailsData, false, false);
    }

    public void ShowLevelMapPanel(bool back = true,bool sortOrderUp = false , uint chapter = 0,uint mapid = 0 , uint handMap = 0)
    {
        chapterT = chapter;
        mapidT = mapid;
        handMapT = handMap;
        // An explicit chapter wins. If chapter is 0, the chapter comes from the table row of
        // mapid; if both are 0, chapter 1 is used. Example: chapter 0 with a mapid whose row has
        // chapterid 3 gives chapterT 3.
        if (chapterT == 0 && mapidT != 0)
        {
            chapterT = Singleton<ExcelReadManager>.Instance.GetMapInfoByID(mapidT).chapterid;
        }
        else if(chapterT==0 && mapidT == 0)
        {
            chapterT = 1;
        }
        GameUIManager.mInstance.ChangeSession<UILevelMapPanel>(null, back,null, sortOrderUp);
    }

    private void InitMapUnlockDic()
    {
        // Inverts each map's unlock_map. If map A lists "B;C" and map D lists "B", the result is
        // B→[A, D] and C→[A]. Zero entries are skipped, and a key that already has entries returns
        // early.
        if(mapUnLockDic == null)
        {
            mapUnLockDic = new Dictionary<uint, MapUnlockData>();
        }
        if(mapUnLockDic.Count > 0)
        {
            return;
        }
        List<MAP_INFO> temp = ExcelReadManager.Instance.GetMapListByID(0, 0); 
        for(int i = 0;i < temp.Count; i++)
        {
            string[] unlock = temp[i].unlock_map.Split(';');
            for(int j = 0;j < unlock.Length; j++)
            {
                // Every entry must parse as a uint; uint.Parse throws otherwise.
                uint tempId = uint.Parse(unlock[j]);
                if (tempId == 0) continue;
                if (!mapUnLockDic.ContainsKey(tempId))
                {
                    MapUnlockData data;
                    data = new MapUnlockData();
                    data.lockMaps = new List<uint>();
                    data.mapid = tempId;
                    data.lockMaps.Add(temp[i].mapid);
                    mapUnLockDic.Add(tempId, data);
                }
                else
                {
                    MapUnlockData token;
                    mapUnLockDic.TryGetValue(tempId, out token);
                    if(!token.lockMaps.Contains(temp[i].mapid))
                    {
                        token.lockMaps.Add(temp[i].mapid);
                    }
                    // token is a struct copy, but its lockMaps is the same list object, so the Add
                    // is already visible; the write-back stores an equal value.
                    mapUnLockDic[tempId] = token;
                }
            }
        }
    }

    /// <summary>
    /// Value type holding one unlock_map target and the maps whose unlock_map names it.
    /// </summary>
    public struct MapUnlockData
    {
        public uint mapid;
        public List<uint> lockMaps;
    }

    /// <summary>
    /// 检查对应ID关卡是否已解锁
    /// </summary>
    /// <param name="mapid"></param>
    /// <returns></returns>
    public bool MapIsUnLocked(uint mapid)
    {
        // Rebuilds the table if it is empty. Returns true only when mapid is a key, its lockMaps
        // is non-empty, and every listed map has a user record with u_star above 0. Example: with
        // B→[A, D], B is unlocked only when both A and D have stars. A map that no unlock_map
        // names always returns false.
        if(mapUnLockDic == null || mapUnLockDic.Count <= 0)
        {
            InitMapUnlockDic();
        }
        if (mapUnLockDic.ContainsKey(mapid))
        {
            MapUnlockData token;
            mapUnLockDic.TryGetValue(mapid, out token);
            if (token.lockMaps == null || token.lockMaps.Count <= 0) return false;
            for (int i = 0; i < token.lockMaps.Count; i++)
            {
                msgUserMapInfo temp = MainCtroller._instance.GetUserMapInfoById(token.lockMaps[i]);
                if (temp == null || temp.u_star <= 0)
                {
                    return false;
                }
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// 获取当前解锁章节列表
    /// </summary>
    /// <returns>The current unlock level.</returns>
    /// <param name="type">Type.</param>
    public List<MAP_INFO> GetCurrentUnlockLevel(uint type)
    {
        // Starts from the player's map records of the given type. If there are none, type 1
        // returns only the fixed table map 170001; other types fall back to the records of the
        // previous type and return null if those are empty too.
        List<msgUserMapInfo> token = MainCtroller._instance.GetUserMapInfoList(0, type);
        List<MAP_INFO> retVal = new List<MAP_INFO>();
        //没有关卡时加载第一关
        if (token == null || token.Count <= 0)
        {
            if (type == 1)
            {
                retVal.Add(ExcelReadManager.Instance.GetMapInfoByID(170001));
                return retVal;
            }
            token = MainCtroller._instance.GetUserMapInfoList(0, type - 1);
            if (token == null || token.Count <= 0)
            {
                return null;
            }
        }
        // Each recorded map of the requested type is added once, along with every map of that type
        // named in its unlock_map.
        for (int i = 0; i < token.Count; i++)
        {
            MAP_INFO curMap = ExcelReadManager.Instance.GetMapInfoByID(token[i].u_mapid);
            if (curMap.type_str == type && !retVal.Exists(x => x.mapid == curMap.mapid))
            {
                retVal.Add(curMap);
            }
            string[] unlock = curMap.unlock_map.Split(';');
            for (int j = 0; j < unlock.Length; j++)
            {
                if (uint.Parse(unlock[j]) == 0) continue;
                MAP_INFO unlockMap = ExcelReadManager.Instance.GetMapInfoByID(uint.Parse(unlock[j]));
                if (unlockMap.type_str == type && !retVal.Exists(x => x.mapid == unlockMap.mapid))
                {
                    if (!MapIsUnLocked(unlockMap.mapid))
                    {
                    }
                    // For types above 1, once the list holds at least one map, the first
                    // still-locked candidate ends the scan of that map's unlock list; the break
                    // leaves only the inner loop.
                    if (type > 1 && retVal.Count > 0 && !MapIsUnLocked(unlockMap.mapid))
                    {
                        //高级装备本关卡未通关时停止添加第二关
                        break;
                    }
                    retVal.Add(unlockMap);
                }
            }
        }
        // Sorting ascending by mapid makes the result independent of record order.
        retVal.Sort((MAP_INFO a, MAP_INFO b) =>
        {
            return a.mapid.CompareTo(b.mapid);
        });
        return retVal;
    }

    /// <summary>
    /// 弹出奖励界面
    /// </summary>
    /// <param name="mapAward">Map award.</param>
    public void AwardPopup(msgMapAward mapAward)
    {
        // When the award carries no gold, diamond, exp or items, only a delayed "Level_5" alert is
        // shown. Otherwise the popup opens and exp, diamond and gold are added locally; items are
        // not added here.
        if (mapAward.u_addgold <= 0 && mapAward.u_adddiamond <= 0 && mapAward.u_addexp <= 0 && mapAward.u_itemid.Count <= 0)
        {
            AlertManager.Instance.DelayAlert(StringManager.Instance.GetString("Level_5"), 0.8f, 20);
        }
        else
        {
            GUIPopupManager.Instance.CreatePopup<UIReceiveAwardPopup>(null, mapAward, false, false);
            MainCtroller._instance.userManager.AddUserExp(mapAward.u_addexp);
            MainCtroller._instance.userManager.AddDiamond(mapAward.u_adddiamond);
            MainCtroller._instance.userManager.AddGold(mapAward.u_addgold);
        }
    }

    /// <summary>
    /// 获取当前挂机输出信息
    /// </summary>
    /// <param name="exp">Exp.</param>
    /// <param name="gold">Gold.</param>
    /// <param name="mapid">Mapid.</param>
    public void InitOutPutInfo(UILabel exp, UILabel gold, uint mapid)
    {
        // Each hang_reward id is looked up as a REWARD. Type 2 writes the gold label and type 4
        // the exp label, both formatted with "Level_Min"; other types are ignored. Repeated types
        // overwrite, so the last entry wins.
        MAP_INFO map = ExcelReadManager.Instance.GetMapInfoByID(mapid);
        if (map == null)
        {
            return;
        }
        string[] reward = map.hang_reward.Split(';');
        if (reward.Length <= 0)
        {
            return;
        }
        for (int i = 0; i < reward.Length; i++)
        {
            REWARD reci = ExcelReadManager.Instance.GetRewardByID(uint.Parse(reward[i]));
            if (reci.type == 2)
            {
                gold.text = StringManager.Instance.GetString("Level_Min", new System.Object[] { reci.reward_num });
            }
            else if (reci.type == 4)
            {
                exp.text = StringManager.Instance.GetString("Level_Min", new System.Object[] { reci.reward_num });
            }
        }
    }

    /// <summary>
    /// 初始化title和Diff
    /// </summary>
    /// <param name="nameLabel">Name label.</param>
    /// <param name="diffLabel">Diff label.</param>
    public void InitLevelInfo(UILabel nameLabel, UILabel diffLabel, uint mapid)
    {
        // Loads the row by id, then fills the labels the same way as the MAP_INFO overload.
        MAP_INFO map = ExcelReadManager.Instance.GetMapInfoByID(mapid);
        if (map == null)
        {
            return;
        }
        string diff = string.Empty;
        // type_str 1, 2 and 3 each pick a fixed difficulty text; any other value falls back to the
        // type-1 text.
        switch (map.type_str)
        {
            case 1:
                diff = "简单";
                break;
            case 2:
                diff = "英雄";
                break;
            case 3:
                diff = "挑战";
                break;
            default:
                diff = "简单";
                break;
        }
        diffLabel.text = diff;
        // The name label shows the localized text for the row's name key.
        nameLabel.text = ExcelReadManager.Instance.GetTextStringByKey(map.name);
    }

    /// <summary>
    /// 初始化title和Diff
    /// </summary>
    /// <param name="nameLabel">Name label.</param>
    /// <param name="diffLabel">Diff label.</param>
    public void InitLevelInfo(UILabel nameLabel, UILabel diffLabel, MAP_INFO map)
    {
        // Takes an already loaded row; a null row leaves both labels untouched.
        if (map == null)
        {
            return;
        }
        string diff = string.Empty;
        switch (map.type_str)
        {
            case 1:
                diff = "简单";
                break;
            case 2:
                diff = "英雄";
                break;
            case 3:
                diff = "挑战";
                break;
            default:
                diff = "简单";
                break;
        }
        diffLabel.text = diff;
        nameLabel.text = ExcelReadManager.Instance.GetTextStringByKey(map.name);
    }
    #region 请求消息

    #region 总请求及回复消息
    /// <summary>
    /// 注册消息处理
    /// </summary>
    private void Register()
    {
        // Binds each map-module reply sub-command to its handler. The handler receives the raw
        // payload stream.
        Globals.Instance.CliSession.Register((ushort)CMD_GS.CMD_MOUDLE_MAP, (ushort)CMD_GameServer.GameServerSubCmd.CMD_SUB_GS_S_QUERY_MAP_INFO, HandleQueryMap);

        //回复挂机关卡开始
        //opcode = 206,subopcode = 8
        Globals.Instance.CliSession.Register((ushort)CMD_GS.CMD_MOUDLE_MAP, (ushort)GameServerSubCmd.CMD_SUB_GS_S_MAP_HOOK_START, HandleMapHookStart);

        //回复挂机关卡奖励
        //opcode = 206,subopcode = 10
        Globals.Instance.CliSession.Register((ushort)CMD_GS.CMD_MOUDLE_MAP, (ushort)GameServerSubCmd.CMD_SUB_GS_S_MAP_HOOK_AWARD, HandleMapHookAward);

        //处理回复查询当前挂机关卡信息
        //opcode = 206,subopcode = 16
        Globals.Instance.CliSession.Register((ushort)CMD_GS.CMD_MOUDLE_MAP, (ushort)GameServerSubCmd.CMD_SUB_GS_S_QUERY_HOOK_INFO, HandleQueryHookInfo);

        //回复章节奖励
        //opcode = 206,subopcode = 12
        Globals.Instance.CliSession.Register((ushort)CMD_GS.CMD_MOUDLE_MAP, (ushort)GameServerSubCmd.CMD_SUB_GS_S_CHAPTER_AWARD, HandleChapterAward);

        //处理回复买关卡挑战次数
        //opcode = 206,subopcode = 20
        Globals.Instance.CliSession.Register((ushort)CMD_GS.CMD_MOUDLE_MAP, (ushort)GameServerSubCmd.CMD_SUB_GS_S_BUY_MAP_FIGHT, HandleBuyMapFight);

        //处理回复闯关扫荡
        //opcode = 206,subopcode = 18
        Globals.Instance.CliSession.Register((ushort)CMD_GS.CMD_MOUDLE_MAP, (ushort)GameServerSubCmd.CMD_SUB_GS_S_MAP_SWEEP, HandleMapSweep);

        //处理回复修改关卡英雄
        //opcode = 206,subopcode = 21
        Globals.Instance.CliSession.Register((ushort)CMD_GS.CMD_MOUDLE_MAP, (ushort)GameServerSubCmd.CMD_SUB_GS_S_MODIFY_HOOK_HERO, HandleModifyHookHero);
    }

    /// <summary>
    /// 发送总地图到服务器
    /// </summary>
    public void QueryMapRequest()
    {
        // Every request carries the session's userid and dynamic pass. The bool from SendPacket
        // only decides whether a log line is written.
        CMD_GS_C_QueryMapInfo cmd = new CMD_GS_C_QueryMapInfo();
        cmd.u_userid = Globals.Instance.CliSession.userid;
        cmd.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        if (Globals.Instance.CliSession.SendPacket((ushort)CMD_GS.CMD_MOUDLE_MAP, (ushort)GameServerSubCmd.CMD_SUB_GS_C_QUERY_MAP_INFO, cmd))
        {
            Debug.Log("QueryMapRequest Succeed");
        }
    }

    /// <summary>
    /// 查询总地图结果
    /// </summary>
    /// <param name="stream">Stream.</param>
    private void HandleQueryMap(Stream stream)
    {
        // On success, the map and chapter records are merged into MainCtroller. On error, the
        // localized server message is only logged, with no alert.
        CMD_GS_S_QueryMapInfo cmd = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_QueryMapInfo), stream) as CMD_GS_S_QueryMapInfo;
        if (cmd.u_errorcode != 0)
        {
            Debug.Log(StringManager.Instance.GetServerString("ESessionError_" + cmd.u_errorcode));
            return;
        }
        MainCtroller._instance.AddUserMapInfo(cmd.m_usermapinfo);
        MainCtroller._instance.AddUserChapterInfoList(cmd.m_userchapterinfo);
    }
    #endregion

    #region 挂机关卡（烧饼前置）
    /// <summary>
    /// 请求开始挂机
    /// </summary>
    public void MapHookStartRequest(uint mapId, bool isTurn = false, bool isCanBack = true, Action<uint> callBack = null)
    {
        CMD_GS_C_MapHookStart cmd = new CMD_GS_C_MapHookStart();
        cmd.u_userid = Globals.Instance.CliSession.userid;
        cmd.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        cmd.u_mapid = mapId;
        // Saved before sending so HandleMapHookStart can retry with the same map and pass on
        // isTurn and isCanBack.
        this.mapid = mapId;
        this.isCanBack = isCanBack;
        this.isTurn = isTurn;
        this.hookStartCallBack = callBack;
        if (Globals.Instance.CliSession.SendPacket((ushort)CMD_GS.CMD_MOUDLE_MAP, (ushort)GameServerSubCmd.CMD_SUB_GS_C_MAP_HOOK_START, cmd))
        {
            Debug.Log("MapHookStartRequest Succeed!");
        }
    }

    /// <summary>
    /// 查询回复开始挂机结果
    /// </summary>
    /// <param name="stream">Stream.</param>
    private void HandleMapHookStart(Stream stream)
    {
        CMD_GS_S_MapHookStart cmd = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_MapHookStart), stream) as CMD_GS_S_MapHookStart;

        // Nonzero error codes other than ClaimChapterAward return silently.
        if (cmd.u_errorcode != 0)
        {
            if (cmd.u_errorcode == (uint)ESessionError.ClaimChapterAward)
            {
                if (mapid != 0)
                {
                    // On ClaimChapterAward with a saved map, the hook award is claimed first and
                    // its completion retries the start with isTurn true. Because the retry sets
                    // mapid and the lambda then zeroes it, a second ClaimChapterAward reply
                    // reaches the alert branch instead of looping.
                    Action callback = () =>
                    {
                        MapHookStartRequest(mapid, true);
                        mapid = 0;
                    };
                    if (hookStartCallBack != null)
                    {
                        // With a start callback, the callback runs with the server's map id, and
                        // the award claim waits 1.0 s.
                        hookStartCallBack.Invoke(cmd.u_mapid);
                        MainCtroller._instance.TimeMgr.DelayDoSomething(() => { MapHookAwardRequest(callback); }, 1.0f);
                        hookStartCallBack = null;
                    }
                    else
                    {
                        MapHookAwardRequest(callback);
                    }
                }
                else
                {
                    AlertManager.Instance.DelayAlert("获取关卡失败", 1.5f);
                }
            }
            return;
        }

        // On success with a callback, the callback runs first and HookSucceedAndTurn waits 1.0 s;
        // without one, it runs at once.
        if (hookStartCallBack != null)
        {
            hookStartCallBack.Invoke(cmd.u_mapid);
            MainCtroller._instance.TimeMgr.DelayDoSomething(HookSucceedAndTurn, 1.0f);
            hookStartCallBack = null;
            return;
        }
        HookSucceedAndTurn();
    }

    private void HookSucceedAndTurn()
    {
        // isTurn decides whether the hook-info reply opens the hang panel. The map panel session
        // and the level-details popup are then closed.
        QueryHookInfoRequest(isTurn, isCanBack);
        GameUIManager.mInstance.RemoveSession(typeof(UILevelMapPanel));
        if (GUIPopupManager.Instance.ExistsPopUp<UILevelDetailsPopup>("UILevelDetailsPopup"))
        {
            GUIPopupManager.Instance.ClosePopUp<UILevelDetailsPopup>("UILevelDetailsPopup");
        }
    }
    #endregion

    #region 挂机关卡奖励
    /// <summary>
    /// 请求挂机关卡奖励
    /// </summary>
    public void MapHookAwardRequest(Action callback = null)
    {
        CMD_GS_C_MapHookAward cmd = new CMD_GS_C_MapHookAward();
        cmd.u_userid = Globals.Instance.CliSession.userid;
        cmd.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        // Saved for HandleMapHookAward, which invokes it once on success. On error it stays saved
        // until the next request overwrites it.
        hookAwardAction = callback;
        if (Globals.Instance.CliSession.SendPacket((ushort)CMD_GS.CMD_MOUDLE_MAP, (ushort)GameServerSubCmd.CMD_SUB_GS_C_MAP_HOOK_AWARD, cmd))
        {
            Debug.Log("MapHookAwardRequest Succeed!");
        }
    }

    /// <summary>
    /// 查询回复挂机关卡奖励结果
    /// </summary>
    /// <param name="stream">Stream.</param>
    private void HandleMapHookAward(Stream stream)
    {
        CMD_GS_S_MapHookAward cmd = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_MapHookAward), stream) as CMD_GS_S_MapHookAward;

        if (cmd.u_errorcode != 0)
        {
            AlertManager.Instance.DelayAlert(GameUITools.GetErrorContent(cmd.u_errorcode), 1.5f);
            return;
        }

        // The treasure hook time is taken from the server on every successful reply.
        MainCtroller._instance.m_TreasureHookTime = cmd.u_treasurehooktime;

        // If CutChapaterReward has listeners, it fires once and its listeners are removed. The
        // award popup then shows only when both gold and exp are above 0. Without listeners,
        // AwardPopup always runs and handles the empty case itself.
        if (EventManager.Instance.CheckEventListener(EventId.CutChapaterReward))
        {
            EventManager.Instance.DispachEvent(EventId.CutChapaterReward);
            EventManager.Instance.RemoveEventListener(new EventId[] { EventId.CutChapaterReward });
            if (cmd.m_mapaward.u_addgold > 0 && cmd.m_mapaward.u_addexp > 0)
            {
                AwardPopup(cmd.m_mapaward);
            }
        }
        else
        {
            AwardPopup(cmd.m_mapaward);
        }
        // MapExtraHookResponse fires only when gold was awarded.
        if (cmd.m_mapaward.u_addgold > 0)
        {
            EventManager.Instance.DispachEvent(EventId.MapExtraHookResponse);
        }

        LocalPlayer.mInstance.combatShowSystemNew.RefreshState();

        if (hookAwardAction != null)
        {
            hookAwardAction.Invoke();
            hookAwardAction = null;
        }
    }
    #endregion

    #region 章节奖励
    /// <summary>
    /// 请求章节奖励
    /// </summary>
    /// <param name="chapterId">Chapter identifier.</param>
    /// <param name="star">Star.</param>
    public void ChapterAwardRequest(uint chapterId, uint star, Action callback)
    {
        CMD_GS_C_ChapterAward cmd = new CMD_GS_C_ChapterAward();
        cmd.u_userid = Globals.Instance.CliSession.userid;
        cmd.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        cmd.u_chapterid = chapterId;
        cmd.u_star = star;
        // Saved for HandleChapterAward: chapterId picks the record, star picks the flag, and
        // callback runs on success.
        this.chapterId = chapterId;
        this.star = star;
        this.callback = callback;
        if (Globals.Instance.CliSession.SendPacket((ushort)CMD_GS.CMD_MOUDLE_MAP, (ushort)GameServerSubCmd.CMD_SUB_GS_C_CHAPTER_AWARD, cmd))
        {
            Debug.Log("ChapterAwardRequest Succeed!");
        }
    }

    /// <summary>
    /// 查询章节奖励结果
    /// </summary>
    /// <param name="stream">Stream.</param>
    private void HandleChapterAward(Stream stream)
    {
        CMD_GS_S_ChapterAward cmd = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_ChapterAward), stream) as CMD_GS_S_ChapterAward;        
        if (cmd.u_errorcode != 0)
        {
            AlertManager.Instance.DelayAlert(GameUITools.GetErrorContent(cmd.u_errorcode), 1.5f);
            return;
        }
        // The map award is wrapped in a CommonAwardNotify so the generic reward popup can show it.
        CMD_PB_S_CommonAwardNotify award = new CMD_PB_S_CommonAwardNotify();
        award.m_award = cmd.m_mapaward;
        GUIPopupManager.Instance.CreatePopup<CommonGetRewardPopup>(null, award, false, true);
        if (chapterId != 0)
        {
                msgUserChapterInfo temp = MainCtroller._instance.GetUserChapterInfoById(chapterId);
                // star 10, 20 or 30 sets the matching claimed flag. Any other value leaves the
                // flags unchanged, yet the record is still written back.
                switch (star)
                {
                    case 10:
                    temp.u_star10 = 1;
                    break;
                    case 20:
                        temp.u_star20 = 1;
                    break;
                    case 30:
                        temp.u_star30 = 1;
                    break;
                }
            MainCtroller._instance.AddUserChapterInfoList(temp);
        }
        // The callback runs only on success; an error return leaves it saved.
        if (callback != null)
        {
            callback();
        }
        callback = null;
    }
    #endregion

    #region 重复请求
    /// <summary>
    /// 查询当前挂机关卡信息
    /// </summary>
    public void QueryHookInfoRequest(bool isShowUIMapHangPanel = false, bool isCanBackUIMapHangPanel = true)
    {
        CMD_GS_C_QueryHookInfo cmd = new CMD_GS_C_QueryHookInfo();
        cmd.u_userid = Globals.Instance.CliSession.userid;
        cmd.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        // Saved for HandleQueryHookInfo; the show flag is one-shot.
        IsShowUIMapHangPanel = isShowUIMapHangPanel;
        IsCanBackUIMapHangPanel = isCanBackUIMapHangPanel;
        if (Globals.Instance.CliSession.SendPacket((ushort)CMD_GS.CMD_MOUDLE_MAP, (ushort)GameServerSubCmd.CMD_SUB_GS_C_QUERY_HOOK_INFO, cmd))
        {
            Debug.Log("QueryHookInfoRequest Succeed!");
        }
    }

    /// <summary>
    /// 查询当前挂机关卡信息结果
    /// </summary>
    /// <param name="stream">Stream.</param>
    private void HandleQueryHookInfo(Stream stream)
    {
        CMD_GS_S_QueryHookInfo cmd = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_QueryHookInfo), stream) as CMD_GS_S_QueryHookInfo;
        if (cmd.u_errorcode != 0)
        {
            AlertManager.Instance.DelayAlert(GameUITools.GetErrorContent(cmd.u_errorcode), 1.5f);
            return;
        }
        // The current hook level, extra-hook time and count, and treasure hook time are all
        // replaced from the reply.
        MAP_INFO map = ExcelReadManager.Instance.GetMapInfoByID(cmd.u_mapid);

        MainCtroller._instance.m_CurrentHookLevel = map;
        MainCtroller._instance.m_ExtraHookTime = cmd.u_extrahooktime;
        MainCtroller._instance.u_ExtraHookAwardCount = cmd.u_extrahookawardcount;     
        MainCtroller._instance.m_TreasureHookTime = cmd.u_treasurehooktime;
        OnHookTeam.Clear();
        OnHookTeam.AddRange(cmd.u_heroid);
        // The show flag is cleared before opening UIMapHangPanel, so later hook-info replies only
        // refresh data.
        if(IsShowUIMapHangPanel)
        {
            IsShowUIMapHangPanel = false;
            GameUIManager.mInstance.ChangeSession<UIMapHangPanel>(null, IsCanBackUIMapHangPanel, null);
        }
    }
    #endregion

    #region 挑战和购买关卡挑战次数
    /// <summary>
    /// 挑战关卡
    /// </summary>
    /// <param name="mapid">Mapid.</param>
    /// <param name="count">Count.</param>
    public void MapSweepRequest(uint mapid,uint count)
    {
        CMD_GS_C_MapSweep cmd = new CMD_GS_C_MapSweep();
        cmd.u_userid = Globals.Instance.CliSession.userid;
        cmd.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        cmd.u_mapid = mapid;
        cmd.u_sweepcount = count;
        // Saved so HandleMapSweep can pass this map and sweep count to RefreshUserMapInfo.
        this.mapid = mapid;
        this.count = count;
        if (Globals.Instance.CliSession.SendPacket((ushort)CMD_GameServer.CMD_GS.CMD_MOUDLE_MAP, (ushort)GameServerSubCmd.CMD_SUB_GS_C_MAP_SWEEP, cmd))
        {
            Debug.Log("MapSweepRequest Succeed!");
        }
    }

    /// <summary>
    /// 回复挑战关卡
    /// </summary>
    /// <param name="stream">Stream.</param>
    private void HandleMapSweep(Stream stream)
    {
        CMD_GS_S_MapSweep cmd = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_MapSweep), stream) as CMD_GS_S_MapSweep;
        if (cmd.u_errorcode != 0)
        {
            AlertManager.Instance.DelayAlert(GameUITools.GetErrorContent(cmd.u_errorcode), 1.5f);
            return;
        }
        // One award entry per sweep. Gold, rune chips and equip coins from every entry are added,
        // and physical power is set to the server's value.
        GUIPopupManager.Instance.CreatePopup<UISweepAwardPopup>(null, cmd.m_mapaward);
        for (int i = 0; i < cmd.m_mapaward.Count; i++)
        {
            MainCtroller._instance.userManager.AddGold(cmd.m_mapaward[i].u_addgold);
            MainCtroller._instance.userManager.AddRuneChip(cmd.m_mapaward[i].u_addrunechip);
            MainCtroller._instance.userManager.AddEquipCoin(cmd.m_mapaward[i].u_addequipcoin);
        }
        MainCtroller._instance.userManager.RefeshPhysicalPower(cmd.u_physicalpower);
        // The sweep count goes in the second count argument; the buy-fight handler uses the third.
        MainCtroller._instance.RefreshUserMapInfo(this.mapid,this.count, 0,0);
        // A returned hero replaces only an entry already in AllHeroInfoDic; unknown unique ids are
        // ignored.
        for (int i = 0; i < cmd.m_heroinfo.Count; i++)
        {
            msgHeroInfo token;
            ulong id = cmd.m_heroinfo[i].u_uniqueid; ;
            MainCtroller._instance.AllHeroInfoDic.TryGetValue(id, out token);
            if (token != null)
            {
                MainCtroller._instance.AllHeroInfoDic[id] = cmd.m_heroinfo[i];
            }
        }
        EventManager.Instance.DispachEvent(EventId.LevelDetailResponse);
    }

    /// <summary>
    /// 购买挑战关卡次数
    /// </summary>
    /// <param name="mapid">Mapid.</param>
    /// <param name="count">Count.</param>
    public void BuyMapFightRequest(uint mapid, uint count)
    {
        CMD_GS_C_BuyMapFight cmd = new CMD_GS_C_BuyMapFight();
        cmd.u_userid = Globals.Instance.CliSession.userid;
        cmd.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        cmd.u_mapid = mapid;
        cmd.u_buycount = count;
        // Saved so HandleBuyMapFight can pass this map and purchase count to RefreshUserMapInfo.
        this.mapid = mapid;
        this.count = count;
        if (Globals.Instance.CliSession.SendPacket((ushort)CMD_GameServer.CMD_GS.CMD_MOUDLE_MAP, (ushort)GameServerSubCmd.CMD_SUB_GS_C_BUY_MAP_FIGHT, cmd))
        {
            Debug.Log("BuyMapFightRequest Succeed!");
        }
    }

    /// <summary>
    /// 回复购买关卡挑战次数
    /// </summary>
    /// <param name="stream">Stream.</param>
    private void HandleBuyMapFight(Stream stream)
    {
        CMD_GS_S_BuyMapFight cmd = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_BuyMapFight), stream) as CMD_GS_S_BuyMapFight;
        if (cmd.u_errorcode != 0)
        {
            // This handler shows the localized server string for the error code, not
            // GameUITools.GetErrorContent.
            AlertManager.Instance.DelayAlert(StringManager.Instance.GetServerString("ESessionError_" + cmd.u_errorcode), 1.5f);
            return;
        }
        // Diamonds are set to the server's absolute value, not adjusted by a delta.
        MainCtroller._instance.userManager.RefeshDiamond(cmd.u_diamond);
        MainCtroller._instance.RefreshUserMapInfo(this.mapid, 0, this.count,0);
        EventManager.Instance.DispachEvent(EventId.LevelDetailResponse);
    }
    #endregion

    #region 修改关卡英雄(重组后旧挂机界面将停用)
    /// <summary>
    /// 修改关卡英雄
    /// </summary>
    /// <param name="heroid">Heroid.</param>
    public void ModifyHookHeroRequest(List<ulong> heroid)
    {
        CMD_GS_C_ModifyHookHero cmd = new CMD_GS_C_ModifyHookHero();
        cmd.u_userid = Globals.Instance.CliSession.userid;
        cmd.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        // The hero unique ids are copied into the command's u_herouid list.
        GameUtils.ListAToListB(heroid, cmd.u_herouid);
        if (Globals.Instance.CliSession.SendPacket((ushort)CMD_GameServer.CMD_GS.CMD_MOUDLE_MAP, (ushort)GameServerSubCmd.CMD_SUB_GS_C_MODIFY_HOOK_HERO, cmd))
        {
            Debug.Log("ModifyHookHeroRequest Succeed!");
        }
    }

    /// <summary>
    /// 回复修改关卡英雄
    /// </summary>
    /// <param name="stream">Stream.</param>
    private void HandleModifyHookHero(Stream stream)
    {
        CMD_GS_S_ModifyHookHero cmd = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_ModifyHookHero), stream) as CMD_GS_S_ModifyHookHero;
        if (cmd.u_errorcode != 0)
        {
            AlertManager.Instance.DelayAlert(GameUITools.GetErrorContent(cmd.u_errorcode), 1.5f);
            return;
        }
        // OnHookTeam is filled from u_heroid and GuaJiTeam from u_herouid; the two lists come from
        // different reply fields.
        OnHookTeam.Clear();
        OnHookTeam.AddRange(cmd.u_heroid);
        MainCtroller._instance.GuaJiTeam.Clear();
        int count = cmd.u_herouid.Count;
        for (int i = 0; i < count; i++)
        {
            MainCtroller._instance.GuaJiTeam.Add(cmd.u_herouid[i]);

        }
        // Re-queries hook info with show true and back false, so the hang panel reopens without a
        // back option.
        MainCtroller._instance.mapManager.QueryHookInfoRequest(true, false);
    }
    #endregion
    #endregion
}
