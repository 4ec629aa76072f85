/*
 * Sends copy requests to the game server and applies the replies whose handlers Init registers:
 * querying chapter and map progress, starting and ending a copy fight, sweeping, and buying extra
 * fight counts. Each Request method stores context in fields (current map, hero list, chapter
 * being bought or swept, copy type, get-way map), and its reply handler reads that context back
 * instead of taking it from the reply, so a newer request overwrites it. A reply with a nonzero
 * error code only raises a delayed alert. Progress lives in copyChapterInfoDic and copyMapInfoDic,
 * which are rebuilt on each query reply and patched by buy and sweep replies; HandleQueryCopyInfo
 * also decides which copy popups open.
 */
using UnityEngine;
using CMD_GameServer;
using System.Collections.Generic;
using System;
using cylemex;
using System.IO;
using PublicMessage;

public class CopySubSystem
{
    /// <summary>
    /// Set by RequestCopyFightStart. RequestCopyFightEnd and RefreshUnLock read its mapid, so a
    /// fight must have been started before either is called.
    /// </summary>
    public ACTIVEMAP currentActiveMapInfo;
    /// <summary>
    /// Raw lists from the last query reply; the dictionaries below index these same objects by id.
    /// </summary>
    List<msgCopyChapterInfo> copyChapterInfoList;
    List<msgCopyMapInfo> copyMapInfoList;

    /// <summary>
    /// Keyed by u_chapterid and u_mapid. Both are cleared and refilled on each query reply, while
    /// HandleBuyCopyFight and HandleCopySweep change entries in place between queries.
    /// </summary>
    public Dictionary<uint, msgCopyChapterInfo> copyChapterInfoDic = new Dictionary<uint, msgCopyChapterInfo>();
    public Dictionary<uint, msgCopyMapInfo> copyMapInfoDic = new Dictionary<uint, msgCopyMapInfo>();
    public BuyCopyFightCallback buyCopyFightEvent;
    public CopySweepCallback copySweepFightEvent;
    public CopyType currentCopyType;

    /// <summary>
    /// This is the very list passed to RequestCopyFightStart, not a copy; CombatTeam is rebuilt
    /// separately from the server's reply.
    /// </summary>
    public List<ulong> CurrentHeroIDList;

    /// <summary>
    /// Base fight limits per slot, parsed from setting 24. Indexes 0 to 2 serve the three Always
    /// chains, 3 to 6 the four chains of the first Time group, and 7 to 8 the second Time group.
    /// </summary>
    public uint[] copyMaxCombatTimes;
    public uint curBuyChapterID;
    public uint curSweepChapterID;
    ACTIVEMAP GetWayActiveMapInfo;
    /// <summary>
    /// When nonzero, HandleQueryCopyInfo also opens the difficulty popups for the get-way map and
    /// then resets this to 0.
    /// </summary>
    public uint cacheSelectID;
	/// <summary>
	/// Set by RefreshUnLock to the unlock_map of the current map.
	/// </summary>
	public uint unLockID;
    /// <summary>
    /// Must run before any request so that replies reach their handlers.
    /// </summary>
    internal void Init()
    {
        Globals.Instance.CliSession.Register((ushort)Command_Main.MAIN_C_COPY
                , (ushort)Command_Described.SUB_GS_S_QUERYCOPYINFO, HandleQueryCopyInfo);
        Globals.Instance.CliSession.Register((ushort)Command_Main.MAIN_C_COPY
                , (ushort)Command_Described.SUB_GS_S_COPYFIGHTSTART, HandleCopyFightStart);
        Globals.Instance.CliSession.Register((ushort)Command_Main.MAIN_C_COPY
                , (ushort)Command_Described.SUB_GS_S_COPYFIGHTEND, HandleCopyFightEnd);
        Globals.Instance.CliSession.Register((ushort)Command_Main.MAIN_C_COPY
                , (ushort)Command_Described.SUB_GS_S_COPYSWEEP, HandleCopySweep);
        Globals.Instance.CliSession.Register((ushort)Command_Main.MAIN_C_COPY
                , (ushort)Command_Described.SUB_GS_S_BUYCOPYFIGHT, HandleBuyCopyFight);

        // Splits setting 24's value on ';' and parses each piece, so "5;3" gives [5, 3]. An empty
        // piece, such as one left by a trailing ';', makes uint.Parse throw, and Init stops with
        // the array only partly filled.
        SETTING config = ExcelReadManager.Instance.GetSettingByID(24);
        string[] values = config.value.Split(';');
        int length = values.Length;
        copyMaxCombatTimes = new uint[length];
        for (int i = 0; i < length; i++)
        {
            copyMaxCombatTimes[i] = uint.Parse(values[i]);
        }
    }

    public void RequestBuyCopyFight(uint chapterID, uint buyCount)
    {
        CMD_GS_C_BuyCopyFight req = new CMD_GS_C_BuyCopyFight();
        // Like every copy request here, this carries the session's user id and dynamic pass.
        req.u_userid = Globals.Instance.CliSession.userid;
        req.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        req.u_chapterid = chapterID;
        req.u_buycount = buyCount;
        // The buy reply is not read for a chapter id, so HandleBuyCopyFight credits whichever
        // chapter this field holds when the reply arrives.
        this.curBuyChapterID = chapterID;
        if (Globals.Instance.CliSession.SendPacket((ushort)Command_Main.MAIN_C_COPY,
               (ushort)Command_Described.SUB_GS_C_BUYCOPYFIGHT, req))
        {
        }
    }

    private void HandleBuyCopyFight(MemoryStream stream)
    {
        CMD_GS_S_BuyCopyFight rsp = (CMD_GS_S_BuyCopyFight)ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_BuyCopyFight), stream);
        if (rsp.u_errorcode != 0)
        {
            AlertManager.Instance.DelayAlert(StringManager.Instance.GetServerString("ESessionError_" + rsp.u_errorcode));
            return;
        }
        MainCtroller._instance.userManager.RefeshDiamond(rsp.u_diamond);

        msgCopyChapterInfo msgInfo;
        copyChapterInfoDic.TryGetValue(this.curBuyChapterID,out msgInfo);
        // A chapter with no record yet gets a new one with zero fights. For example, buying 2 for
        // an unseen chapter stores u_buycount 2 and u_fightcount 0, so later lookups by that
        // chapter find the purchase.
        if (msgInfo !=null)
        {
            msgInfo.u_buycount += rsp.u_addcount;
        }
        else
        {
            msgInfo = new msgCopyChapterInfo();
            msgInfo.u_chapterid = this.curBuyChapterID;
            msgInfo.u_fightcount = 0;
            msgInfo.u_buycount = rsp.u_addcount;
            copyChapterInfoDic.Add(this.curBuyChapterID, msgInfo);
        }
        // The listener receives the updated record, whether it already existed or was just
        // created.
        if (this.buyCopyFightEvent != null)
            buyCopyFightEvent(msgInfo);
    }

    internal void RefreshUnLock()
    {
        // Does nothing unless ActorMgr.Score is 3.
        if (Globals.Instance.ActorMgr.Score != 3)
            return;
        msgCopyMapInfo msgInfo;
        LocalPlayer.mInstance.mCopySubSystem.copyMapInfoDic.TryGetValue(currentActiveMapInfo.mapid, out msgInfo); 
        // unLockID is set when the current map has no record or its recorded u_star is not 3; a
        // map already at 3 stars leaves unLockID unchanged.
        if (msgInfo == null || msgInfo.u_star != 3)
            this.unLockID = currentActiveMapInfo.unlock_map;

    }

    public void RequestCopySweep(uint mapID,uint chapterID,uint count)
    {
        CMD_GS_C_CopySweep req = new CMD_GS_C_CopySweep();
        req.u_userid = Globals.Instance.CliSession.userid;
        req.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        req.u_mapid = mapID;
        req.u_sweepcount = count;
        // Only the chapter is remembered; HandleCopySweep uses it to raise that chapter's fight
        // count.
        curSweepChapterID = chapterID;
        if (Globals.Instance.CliSession.SendPacket((ushort)Command_Main.MAIN_C_COPY,
                (ushort)Command_Described.SUB_GS_C_COPYSWEEP, req))
        {
        }
    }

    private void HandleCopySweep(System.IO.MemoryStream stream)
    {
        CMD_GS_S_CopySweep rsp = (CMD_GS_S_CopySweep)ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_CopySweep), stream);
        if (rsp.u_errorcode != 0)
        {
            AlertManager.Instance.DelayAlert(StringManager.Instance.GetServerString("ESessionError_" + rsp.u_errorcode));
            return;
        }
        
         msgCopyChapterInfo msgInfo;
         copyChapterInfoDic.TryGetValue(curSweepChapterID, out msgInfo);
        if (msgInfo != null)
        {
            // Each award entry counts as one run, so a reply with 5 entries adds 5 to
            // u_fightcount. No record is created when the chapter is unknown.
            msgInfo.u_fightcount += (uint)rsp.m_mapaward.Count;
        }
        // The popup gets the raw award list before any of its values are applied to the player.
        GUIPopupManager.Instance.CreatePopup<UISweepAwardPopup>(null, rsp.m_mapaward);
        // Gold, rune chips and equip coins are added per entry. Experience is summed first and
        // added once, after the physical-power update.
        uint addExp = 0;
        for (int i = 0; i < rsp.m_mapaward.Count; i++)
        {
            MainCtroller._instance.userManager.AddGold(rsp.m_mapaward[i].u_addgold);
            MainCtroller._instance.userManager.AddRuneChip(rsp.m_mapaward[i].u_addrunechip);
            MainCtroller._instance.userManager.AddEquipCoin(rsp.m_mapaward[i].u_addequipcoin);
            addExp += rsp.m_mapaward[i].u_addexp;
        }
        MainCtroller._instance.userManager.RefeshPhysicalPower(rsp.u_physicalpower);
        MainCtroller._instance.m_UserInfo.u_physicalpowertime = rsp.u_physicalpowertime;
        MainCtroller._instance.userManager.AddUserExp(addExp);

        // Only heroes already in AllHeroInfoDic are replaced by the reply's data; unknown ids are
        // ignored.
        for (int i = 0; i < rsp.m_heroinfo.Count; i++)
        {
            msgHeroInfo heroInfo;
            ulong heroID = rsp.m_heroinfo[i].u_uniqueid;
            MainCtroller._instance.AllHeroInfoDic.TryGetValue(heroID, out heroInfo);
            if (heroInfo != null)
            {
                MainCtroller._instance.AllHeroInfoDic[heroID] = rsp.m_heroinfo[i];
            }
        }

        if(copySweepFightEvent!=null)
            copySweepFightEvent();
    }

    // 战斗结束保存状态
    public void RequestCopyFightEnd(List<double> HeroHPList, uint bossPercent)
    {
        CMD_GS_C_CopyFightEnd req = new CMD_GS_C_CopyFightEnd();
        req.u_userid = Globals.Instance.CliSession.userid;
        req.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        // The map id comes from currentActiveMapInfo, which RequestCopyFightStart sets, so this
        // request must follow a start request.
        req.u_mapid = currentActiveMapInfo.mapid;
        req.u_percent = bossPercent;
        for (int i = 0; i < HeroHPList.Count; i++)
        {
            req.d_herohp.Add(HeroHPList[i]);
        }
        if (Globals.Instance.CliSession.SendPacket((ushort)Command_Main.MAIN_C_COPY,
                (ushort)Command_Described.SUB_GS_C_COPYFIGHTEND, req))
        {
        }
    }

    private void HandleCopyFightEnd(System.IO.MemoryStream stream)
    {
        CMD_GS_S_CopyFightEnd rsp = (CMD_GS_S_CopyFightEnd)ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_CopyFightEnd), stream);
        if (rsp.u_errorcode != 0)
        {
            AlertManager.Instance.DelayAlert(StringManager.Instance.GetServerString("ESessionError_" + rsp.u_errorcode));
            return;
        }
        // Player and hero stats change only when the reply lists heroes. The result screen below
        // opens in either case.
        if (rsp.m_heroinfo.Count != 0)
        {
            MainCtroller._instance.userManager.RefeshGold(rsp.u_usergold);
            MainCtroller._instance.userManager.RefeshPhysicalPower(rsp.u_physicalpower);
            if(rsp.m_mapaward != null)
            {
                // Experience and currencies are added first, and then RefreshUserExp is called
                // with the server's level and exp.
                MainCtroller._instance.userManager.AddUserExp(rsp.m_mapaward.u_addexp);
                MainCtroller._instance.userManager.AddRuneChip(rsp.m_mapaward.u_addrunechip);
                MainCtroller._instance.userManager.AddEquipCoin(rsp.m_mapaward.u_addequipcoin);
                MainCtroller._instance.userManager.RefreshUserExp(rsp.u_userlevel, rsp.u_userexp);
            }
            MainCtroller._instance.m_UserInfo.u_physicalpowertime = rsp.u_physicalpowertime;
            for (int i = 0; i < rsp.m_heroinfo.Count; i++)
            {
                msgHeroInfo heroInfo;
                ulong heroID = rsp.m_heroinfo[i].u_uniqueid;
                MainCtroller._instance.AllHeroInfoDic.TryGetValue(heroID, out heroInfo);
                if (heroInfo != null)
                {
                    MainCtroller._instance.AllHeroInfoDic[heroID] = rsp.m_heroinfo[i];
                }
            }
        }
    
        // The success screen receives the whole reply.
        GameUIManager.mInstance.ChangeSession<GUIAlwaysCopySuccess>(null, false, rsp);
   

    }

    // 副本战斗开始
    public void RequestCopyFightStart(ACTIVEMAP mapInfo, List<ulong> HeroIDList)
    {
        CMD_GS_C_CopyFightStart req = new CMD_GS_C_CopyFightStart();
        req.u_userid = Globals.Instance.CliSession.userid;
        req.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        req.u_mapid = mapInfo.mapid;
        // Stored as soon as the request is built, whether or not the start reply later succeeds.
        currentActiveMapInfo = mapInfo;
        for (int i = 0; i < HeroIDList.Count; i++)
        {
            req.u_herouid.Add(HeroIDList[i]);
        }
        CurrentHeroIDList = HeroIDList;
        if (Globals.Instance.CliSession.SendPacket((ushort)Command_Main.MAIN_C_COPY,
                (ushort)Command_Described.SUB_GS_C_COPYFIGHTSTART, req))
        {
        }
    }

    private void HandleCopyFightStart(System.IO.MemoryStream stream)
    {
        CMD_GS_S_CopyFightStart rsp = (CMD_GS_S_CopyFightStart)ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_CopyFightStart), stream);
        if (rsp.u_errorcode != 0)
        {
            AlertManager.Instance.DelayAlert(StringManager.Instance.GetServerString("ESessionError_" + rsp.u_errorcode));
            return;
        }
        // CombatTeam is rebuilt from the heroes in the server's reply, not from the requested ids,
        // before the scene load starts.
        MainCtroller._instance.CombatTeam.Clear();
        for (int i = 0; i < rsp.m_heroinfo.Count; i++)
        {
            MainCtroller._instance.CombatTeam.Add(rsp.m_heroinfo[i].u_uniqueid);
        }
        Globals.Instance.ActorMgr.DoLoadScene(rsp.m_heroinfo, BaseScene.SceneType.CopyScene);
    }
    public void GetWayRequestQueryCopyInfo(ACTIVEMAP activityMap)
    {
        // activetype 1 selects the Always copy and 2 the Time copy; any other value sends nothing.
        if (activityMap.activetype == 1)
        {
            LocalPlayer.mInstance.mCopySubSystem.RequestQueryCopyInfo(CopyType.Always, activityMap);
        }
        else if (activityMap.activetype == 2)
        {
            LocalPlayer.mInstance.mCopySubSystem.RequestQueryCopyInfo(CopyType.Time, activityMap);
        }
    }
    // 入口请求信息
    public void RequestQueryCopyInfo(CopyType copyType, ACTIVEMAP activityMap = null)
    {
        CMD_GS_C_QueryCopyInfo req = new CMD_GS_C_QueryCopyInfo();
        req.u_userid = Globals.Instance.CliSession.userid;
        req.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        this.currentCopyType = copyType;
        // With a null map (the default), the reply only opens the panel for copyType. With a map,
        // the reply also finds that map's chain and slot.
        GetWayActiveMapInfo = activityMap;
        if (Globals.Instance.CliSession.SendPacket((ushort)Command_Main.MAIN_C_COPY,
                (ushort)Command_Described.SUB_GS_C_QUERYCOPYINFO, req))
        {
        }
    }

    private void HandleQueryCopyInfo(MemoryStream stream)
    {
        CMD_GS_S_QueryCopyInfo info = (CMD_GS_S_QueryCopyInfo)ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_QueryCopyInfo), stream);
        if (info.u_errorcode != 0)
        {
            AlertManager.Instance.DelayAlert(StringManager.Instance.GetServerString("ESessionError_" + info.u_errorcode));
            return;
        }
        copyChapterInfoList = info.m_copychapterinfo;
        copyMapInfoList = info.m_copymapinfo;

        // Both indexes are rebuilt from scratch, so records made locally by HandleBuyCopyFight are
        // replaced by the server's. A duplicate id in the reply makes Dictionary.Add throw.
        copyChapterInfoDic.Clear();
        copyMapInfoDic.Clear();

        int length = copyChapterInfoList.Count;
        for (int i = 0; i < length; i++)
        {
            copyChapterInfoDic.Add(copyChapterInfoList[i].u_chapterid, copyChapterInfoList[i]);
        }
        length = copyMapInfoList.Count;
        for (int i = 0; i < length; i++)
        {
            copyMapInfoDic.Add(copyMapInfoList[i].u_mapid, copyMapInfoList[i]);
        }

        // currentCopyType and GetWayActiveMapInfo both come from the latest RequestQueryCopyInfo.
        switch (currentCopyType)
        {
            case CopyType.Always:
                if (GetWayActiveMapInfo != null)
                {
                    CopyPanelPopUpdData tempData = new CopyPanelPopUpdData();
                    tempData.activeMapInfo = GetWayActiveMapInfo;
                    bool isChildMap = false;
                    // The chains starting at 230001, 230007 and 230013 are tried in that order,
                    // and the first one containing the map gives slot 0, 1 or 2.
                    isChildMap = IsInTheActiveMap(230001, tempData.activeMapInfo.mapid);
                    if (isChildMap)
                    {
                        tempData.slot = 0;
                    }
                    else
                    {
                        isChildMap = IsInTheActiveMap(230007, tempData.activeMapInfo.mapid);
                        if (isChildMap)
                        {
                            tempData.slot = 1;
                        }
                        else
                        {
                            isChildMap = IsInTheActiveMap(230013, tempData.activeMapInfo.mapid);
                            if (isChildMap)
                            {
                                tempData.slot = 2;
                            }
                            else
                            {
                                Debug.LogError("GetWayActiveMapInfo tempData.activeMapInfo.mapid is error");
                                // This break leaves the switch, so no popup opens for a map
                                // outside all three chains.
                                break;
                            }
                        }
                    }
                    GUIPopupManager.Instance.CreatePopup<GUIAlwaysCopyPopUp>(null, null, false);
                    if (cacheSelectID != 0)
                    {
                        ACTIVEMAP mapInfo1 = null;
                        switch (tempData.slot)
                        {
                            case 0:
                                mapInfo1 = ExcelReadManager.Instance.GetActiveMapInfoByID(230001);
                                break;
                            case 1:
                                mapInfo1 = ExcelReadManager.Instance.GetActiveMapInfoByID(230007);
                                break;
                            case 2:
                                mapInfo1 = ExcelReadManager.Instance.GetActiveMapInfoByID(230013);
                                break;

                        }
                        // The select popup gets the chain's head map, while the description popup
                        // gets the map that was asked for. For example, slot 1 yields head 230007
                        // and the limit copyMaxCombatTimes[1].
                        ACTIVEMAP originActiveMapInfo = tempData.activeMapInfo;
                        tempData.activeMapInfo = mapInfo1;
                        // TimesSlot follows the matched chain's slot.
                        tempData.TimesSlot = tempData.slot;
                        GUIPopupManager.Instance.CreatePopup<GUIDifficultySelectPopUp>(null, tempData);
                        GUIDifficultySelectData tempData2 = new GUIDifficultySelectData();
                        tempData2.Info = originActiveMapInfo;
                        uint combatTimes = LocalPlayer.mInstance.mCopySubSystem.copyMaxCombatTimes[tempData.TimesSlot];
                        tempData2.combatTimes = combatTimes;
                        tempData2.isCanSweep = true;
                        GUIPopupManager.Instance.CreatePopup<GUIDifficultyDesPopUp>(null, tempData2);
                        // Reset so the difficulty popups open once per cached selection.
                        cacheSelectID = 0;
                    }
                }
                else
                {
                    GUIPopupManager.Instance.CreatePopup<GUIAlwaysCopyPopUp>(null, null, false);
                }
                break;
            case CopyType.Time:
                // 周常
                if (GetWayActiveMapInfo != null)
                {
                    CopyPanelPopUpdData tempData = new CopyPanelPopUpdData();
                    tempData.activeMapInfo = GetWayActiveMapInfo;
                    // Time maps take their base limits from index 3 onward in copyMaxCombatTimes.
                    int timesSlot = 3;
                    tempData.isLoopCopy = true;
                    Dictionary<uint, List<uint>> mapList = new Dictionary<uint, List<uint>>();
                    List<uint> tempList;
                    uint tempCombatTimes = 0;
                    uint tempFightTimes = 0;
                    bool isChildMap = false;
                    int childIndex = -1;
                    // Each check overwrites childIndex, so if the map lies in more than one of
                    // these chains, the last match wins.
                    isChildMap = IsInTheActiveMap(230019, tempData.activeMapInfo.mapid);
                    if (isChildMap)
                        childIndex = 0;
                    isChildMap = IsInTheActiveMap(230024, tempData.activeMapInfo.mapid);
                    if (isChildMap)
                        childIndex = 1;
                    isChildMap = IsInTheActiveMap(230029, tempData.activeMapInfo.mapid);
                    if (isChildMap)
                        childIndex = 2;
                    isChildMap = IsInTheActiveMap(230034, tempData.activeMapInfo.mapid);
                    if (isChildMap)
                        childIndex = 3;
                    if (childIndex != -1)
                    {
                        tempData.TimesSlot = timesSlot;
                        // mapList holds a single list keyed by its first id. That list drives the
                        // totals loop and is also passed on as tempData.mapList.
                        mapList.Add(230019, new List<uint>() { 230019, 230024, 230029, 230034 });
                        tempList = mapList[230019];
                        for (int i = 0; i < tempList.Count; i++)
                        {
                            ACTIVEMAP tempActiveMap = ExcelReadManager.Instance.GetActiveMapInfoByID(tempList[i]);
                            // Only maps whose start string contains the formatted current server
                            // week-day time are counted. For example, if two maps are open with
                            // base limits 3 and 2, and one has 1 bought and 2 fought, combatTimes
                            // is 3 + 2 + 1 = 6 and fightTimes is 2.
                            string weekTime = GameUtils.ServerWeekDayTimeFormat(LocalPlayer.mInstance.GetTimeStamp());
                            if (tempActiveMap.start.Contains(weekTime))
                            {
                                tempCombatTimes += LocalPlayer.mInstance.mCopySubSystem.copyMaxCombatTimes[timesSlot + i];
                                msgCopyChapterInfo tempMsgCopyChapterInfo;
                                LocalPlayer.mInstance.mCopySubSystem.copyChapterInfoDic.TryGetValue(tempActiveMap.chapterid, out tempMsgCopyChapterInfo);
                                if (tempMsgCopyChapterInfo != null)
                                {
                                    tempCombatTimes += tempMsgCopyChapterInfo.u_buycount;
                                    tempFightTimes += tempMsgCopyChapterInfo.u_fightcount;
                                }

                            }
                        }
                        tempData.fightTimes = tempFightTimes;
                        tempData.combatTimes = tempCombatTimes;
                        tempData.mapList = mapList[230019];
                        GUIPopupManager.Instance.CreatePopup<GUILoopCopyPanelPopUp>(null, null, false);
                        GUIPopupManager.Instance.CreatePopup<GUILoopCopyType1PopUp>(null, tempData);
                        if (cacheSelectID != 0)
                        {
                            ACTIVEMAP mapInfo1 = null;
                            switch (childIndex)
                            {
                                case 0:
                                    mapInfo1 = ExcelReadManager.Instance.GetActiveMapInfoByID(230019);
                                    break;
                                case 1:
                                    mapInfo1 = ExcelReadManager.Instance.GetActiveMapInfoByID(230024);
                                    break;
                                case 2:
                                    mapInfo1 = ExcelReadManager.Instance.GetActiveMapInfoByID(230029);
                                    break;
                                case 3:
                                    mapInfo1 = ExcelReadManager.Instance.GetActiveMapInfoByID(230034);
                                    break;
                            }
                            ACTIVEMAP originActiveMapInfo = tempData.activeMapInfo;
                            tempData.activeMapInfo = mapInfo1;
                            GUIPopupManager.Instance.CreatePopup<GUIDifficultySelectPopUp>(null, tempData);
                            GUIDifficultySelectData tempData2 = new GUIDifficultySelectData();
                            tempData2.Info = originActiveMapInfo;
                            // The index is 3 + childIndex, so childIndex 2 reads
                            // copyMaxCombatTimes[5].
                            uint combatTimes = LocalPlayer.mInstance.mCopySubSystem.copyMaxCombatTimes[tempData.TimesSlot + childIndex];
                            tempData2.combatTimes = combatTimes;
                            tempData2.isCanSweep = true;
                            GUIPopupManager.Instance.CreatePopup<GUIDifficultyDesPopUp>(null, tempData2);
                            cacheSelectID = 0;
                        }
                    }
                    else if (IsInTheActiveMap(230039, tempData.activeMapInfo.mapid) || IsInTheActiveMap(230040, tempData.activeMapInfo.mapid))
                    {
                        // 230039 is checked first, so a map in both chains gets slot 0.
                        int slot = -1;
                        if (IsInTheActiveMap(230039, tempData.activeMapInfo.mapid))
                        {
                            slot = 0;
                        }
                        else if (IsInTheActiveMap(230040, tempData.activeMapInfo.mapid))
                        {
                            slot = 1;
                        }
                        // Slot 7 is recorded for this group. The totals loop below indexes
                        // from it.
                        tempData.TimesSlot = timesSlot + 4;
                        mapList.Add(230039, new List<uint>() { 230039, 230040 });
                        tempList = mapList[230039];
                        for (int i = 0; i < tempList.Count; i++)
                        {
                            ACTIVEMAP tempActiveMap = ExcelReadManager.Instance.GetActiveMapInfoByID(tempList[i]);
                            string weekTime = GameUtils.ServerWeekDayTimeFormat(LocalPlayer.mInstance.GetTimeStamp());
                            if (tempActiveMap.start.Contains(weekTime))
                            {
                                tempCombatTimes += LocalPlayer.mInstance.mCopySubSystem.copyMaxCombatTimes[tempData.TimesSlot + i];
                                msgCopyChapterInfo tempMsgCopyChapterInfo;
                                LocalPlayer.mInstance.mCopySubSystem.copyChapterInfoDic.TryGetValue(tempActiveMap.chapterid, out tempMsgCopyChapterInfo);
                                if (tempMsgCopyChapterInfo != null)
                                {
                                    tempCombatTimes += tempMsgCopyChapterInfo.u_buycount;
                                    tempFightTimes += tempMsgCopyChapterInfo.u_fightcount;
                                }
                            }
                        }
                        tempData.fightTimes = tempFightTimes;
                        tempData.combatTimes = tempCombatTimes;
                        tempData.mapList = mapList[230039];
                        GUIPopupManager.Instance.CreatePopup<GUILoopCopyPanelPopUp>(null, null, false);
                        GUIPopupManager.Instance.CreatePopup<GUILoopCopyType2PopUp>(null, tempData);
                        ACTIVEMAP mapInfo1 = null;
                        // Unlike the first group, no select popup opens here, and the description
                        // popup shows the asked-for map with sweeping turned off.
                        if (cacheSelectID != 0)
                        {
                            GUIDifficultySelectData tempData2 = new GUIDifficultySelectData();
                            switch (slot)
                            {
                                case 0:
                                    mapInfo1 = ExcelReadManager.Instance.GetActiveMapInfoByID(230039);
                                    break;
                                case 1:
                                    mapInfo1 = ExcelReadManager.Instance.GetActiveMapInfoByID(230040);
                                    break;
                            }
                            tempData2.Info = tempData.activeMapInfo;
                            // The index is 7 + slot, so slot 1 reads copyMaxCombatTimes[8].
                            uint combatTimes = LocalPlayer.mInstance.mCopySubSystem.copyMaxCombatTimes[tempData.TimesSlot + slot];
                            tempData2.combatTimes = combatTimes;
                            tempData2.isCanSweep = false;
                            GUIPopupManager.Instance.CreatePopup<GUIDifficultyDesPopUp>(null, tempData2);
                            cacheSelectID = 0;
                        }
                    }

                    else
                    {
                        Debug.LogError("GetWayActiveMapInfo tempData.activeMapInfo.mapid is error");
                        // Leaves the switch without opening any popup for a map in neither group.
                        break;
                    }
                }
                else // 周常
                {
                    // Without a get-way map, only the loop panel opens.
                    GUIPopupManager.Instance.CreatePopup<GUILoopCopyPanelPopUp>(null, null, false);
                }
                break;
        }
    }

    /// <summary>
    /// Follows unlock_map links from startMapID and reports whether MapID appears in that chain,
    /// startMapID included; a link of 0 ends the search with false. For example, if A unlocks B and
    /// B's unlock_map is 0, asking from A about B returns true on the second call, while asking
    /// about C returns false there.
    /// </summary>
    bool IsInTheActiveMap(uint startMapID, uint MapID)
    {
        bool isInMap = false;
        if (startMapID == MapID)
        {
            isInMap = true;
            return isInMap;
        }
        ACTIVEMAP tempData = ExcelReadManager.Instance.GetActiveMapInfoByID(startMapID);
        if (tempData.unlock_map == 0)
        {
            return false;
        }
        isInMap = IsInTheActiveMap(tempData.unlock_map, MapID);
        return isInMap;

    }
    /// <summary>
    /// buyCopyFightEvent receives the updated chapter record. copySweepFightEvent fires after the
    /// sweep's rewards and hero data have been applied.
    /// </summary>
    public delegate void BuyCopyFightCallback(msgCopyChapterInfo msgInfo);
    public delegate void CopySweepCallback();
}
