/*
 * Keeps the client's view of hero dispatch tasks in step with the game server. It tracks which
 * heroes are free to send out, both grouped by race and as one list sorted by fighting capacity,
 * and it owns the UI items that show each task under a grid parent. Creating the manager registers
 * eight reply handlers on the client session. Each public ...Request method sends one packet, and
 * the matching Handle... method then acts on the reply: with error code zero it updates the shared
 * task list on MainCtroller._instance, the free-hero collections and the task items together, then
 * raises a dispatch event; with any other code it only shows an alert. InitCanDisHero reads the
 * global hero dictionary and task list, so it has to run after those are filled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using CMD_GameServer;
using PublicMessage;
using cylemex;

public class DispatchManager
{
    /// <summary>
    /// Task UI items that have been added, one per task, looked up by the unique id in each item's
    /// msgDispatch.
    /// </summary>
    public List<DispatchTaskItem> taskItems = new List<DispatchTaskItem>();
    //记录可派遣的英雄字典
    public Dictionary<int, List<msgHeroInfo>> canDisHeroDicByRace = new Dictionary<int, List<msgHeroInfo>>();
    /// <summary>
    /// Flat view of the same hero objects, ordered by fighting capacity with the highest first.
    /// GetCanDispatchHero rebuilds it from the race dictionary only when it is empty; otherwise the
    /// Add and Remove methods keep it in step.
    /// </summary>
    public List<msgHeroInfo> canDisHeroList = new List<msgHeroInfo>();   //可派遣英雄
    //派遣任务物体父
    public GameObject taskItemParent;
    /// <summary>
    /// HandleQueryDispatch reads this when the reply arrives, so the value in force is the one
    /// given by the most recent QueryDispatchRequest.
    /// </summary>
    private bool mIsRefreshInfo;   //请求英雄派遣时是否需要刷新派遣任务
    public DispatchManager()
    {
        // Reply handlers are hooked up at construction, so no separate setup call is needed before
        // sending requests.
        Register();
    }

    /// <summary>
    /// The race dictionary is only added to here and never cleared, so heroes already in it stay;
    /// call ClearCanDisHeroDic first for a full rebuild.
    /// </summary>
    public void InitCanDisHero()
    {
        //刚登录时初始化可派遣的英雄字典
        GetCanDisHeroDicByRace();
        // Clearing the flat list forces GetCanDispatchHero to rebuild it from the freshly filled
        // race dictionary, because it returns the existing list whenever that list is non-empty.
        canDisHeroList.Clear();
        GetCanDispatchHero();
    }

    public void ClearCanDisHeroDic()
    {
        canDisHeroDicByRace.Clear();
        canDisHeroList.Clear();
    }

    /// <summary>
    /// Finds the task item by unique id and maps each of its hero uids to the record in the global
    /// hero dictionary, skipping uids no longer there. If no item has that id, nothing changes.
    /// Callers must run this before RemoveTaskItem, since the hero uids are read from the item.
    /// </summary>
    public void AddCanDisHeroDic(ulong taskid)
    {
        //召回任务时将任务派遣的英雄加入派遣字典
        DispatchTaskItem disTaskItem = taskItems.Find(taskitem =>
        {
            return taskitem.msgDispatch.u_uniqueid == taskid;
        });
        if (disTaskItem == null)
            return;
        List<ulong> reHeroUids = disTaskItem.msgDispatch.u_herouid;
        List<msgHeroInfo> reHeroInfos = new List<msgHeroInfo>();
        for (int i = 0; i < reHeroUids.Count; i++)
        {
            msgHeroInfo heroInfo = null;
            MainCtroller._instance.AllHeroInfoDic.TryGetValue(reHeroUids[i], out heroInfo);
            if (heroInfo != null)
            {
                reHeroInfos.Add(heroInfo);
            }
        }
        if (reHeroInfos.Count > 0)
        {
            AddCanDisHeroDic(reHeroInfos);
        }

    }

    /// <summary>
    /// A null list is ignored. Heroes are added one at a time, so the flat list is re-sorted once
    /// for each newly added hero.
    /// </summary>
    public void AddCanDisHeroDic(List<msgHeroInfo> heroInfos)
    {
        if (heroInfos == null)
            return;
        for (int i = 0; i < heroInfos.Count; i++)
        {
            AddCanDisHeroDic(heroInfos[i]);
        }
    }

    /// <summary>
    /// Puts one hero into its race list and into the flat list, skipping either one if a hero with
    /// the same unique id is already there. The race comes from the config row for the hero id.
    /// Example: adding uid 7 of race 2 when race 2 has no entry creates the entry [7]; adding it
    /// again changes nothing.
    /// </summary>
    public void AddCanDisHeroDic(msgHeroInfo heroInfo)
    {
        if (heroInfo == null)
            return;
        HERO_INFO heroInfoSet = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(heroInfo.u_heroid);
        if (canDisHeroDicByRace.ContainsKey(heroInfoSet.race))
        {
            msgHeroInfo canDisAdd = canDisHeroDicByRace[heroInfoSet.race].Find(x =>
            {
                return x.u_uniqueid == heroInfo.u_uniqueid;
            });
            if (canDisAdd == null)
                canDisHeroDicByRace[heroInfoSet.race].Add(heroInfo);
        }
        else
        {
            canDisHeroDicByRace.Add(heroInfoSet.race, new List<msgHeroInfo>() { heroInfo });
        }

        msgHeroInfo disList = canDisHeroList.Find(x =>
        {
            return x.u_uniqueid == heroInfo.u_uniqueid;
        });
        if (disList == null)
        {
            canDisHeroList.Add(heroInfo);
            // Re-sorting after each insert keeps the list strongest-first, which
            // GetConditionRaceHeros relies on when it takes the first N heroes.
            canDisHeroList.Sort(SortByFight);
        }

    }

    /// <summary>
    /// A null list is ignored; otherwise each uid is removed in turn.
    /// </summary>
    public void RemoveCanDisHeroDic(List<ulong> herouids)
    {
        if (herouids == null)
            return;
        for (int i = 0; i < herouids.Count; i++)
        {
            RemoveCanDisHeroDic(herouids[i]);
        }
    }

    //派遣精灵后将精灵在可派遣字典中删除
    public void RemoveCanDisHeroDic(ulong herouid)
    {
        // The race is resolved from the uid through MainCtroller, not from a hero record. The race
        // list and the flat list are searched separately, and a uid found in neither leaves both
        // unchanged. RemoveAt keeps the flat list's existing order.
        HERO_INFO heroInfoSet = MainCtroller._instance.GetHEROINFOByUid(herouid);
        if (canDisHeroDicByRace.ContainsKey(heroInfoSet.race))
        {
            int index = canDisHeroDicByRace[heroInfoSet.race].FindIndex(x =>
            {
                return x.u_uniqueid == herouid;
            });
            if (index >= 0)
            {
                canDisHeroDicByRace[heroInfoSet.race].RemoveAt(index);
            }
        }
        int disIndex = canDisHeroList.FindIndex(x =>
        {
            return x.u_uniqueid == herouid;
        });
        if (disIndex >= 0)
        {
            canDisHeroList.RemoveAt(disIndex);
        }

    }

    /// <summary>
    /// Starts from every known hero and drops those listed on tasks, then files the rest by race.
    /// Tasks with state 1 or Empty are skipped, so their heroes count as free. A hero is added only
    /// when its race list has no entry with the same unique id, and existing entries are never
    /// removed.
    /// </summary>
    public void GetCanDisHeroDicByRace()
    {
        //先从总列表中找出正在派遣的精灵删除
        List<msgHeroInfo> heroList = new List<msgHeroInfo>();
        foreach (msgHeroInfo info in MainCtroller._instance.AllHeroInfoDic.Values)
        {
            heroList.Add(info);
        }
        foreach (msgDispatchTaskInfo taskinfo in MainCtroller._instance.dispatchTaskList)
        {
            if (taskinfo.u_state == 1 || taskinfo.u_state == (uint)EDispatchTaskState.Empty)
                continue;
            foreach (ulong herouid in taskinfo.u_herouid)
            {
                bool isExist = false;
                // The flag ends true exactly when FindIndex stops on a match, so it always agrees
                // with remIndex >= 0.
                int remIndex = heroList.FindIndex(hero =>
                 {
                     if (hero.u_uniqueid == herouid)
                     {
                         isExist = true;
                         return true;
                     }
                     else
                     {
                         isExist = false;
                         return false;
                     }
                 });
                if (remIndex < 0)
                    continue;
                if (isExist)
                    heroList.RemoveAt(remIndex);
            }
        }

        //然后再按种族分类
        List<msgHeroInfo> disInfos = null;
        for (int i = 0; i < heroList.Count; i++)
        {
            // A fresh list is made on each pass but is kept only when the race has no entry yet;
            // otherwise it is replaced by the existing list.
            disInfos = new List<msgHeroInfo>();
            HERO_INFO heroInfoSet = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(heroList[i].u_heroid);
            if (!canDisHeroDicByRace.ContainsKey(heroInfoSet.race))
            {
                disInfos.Add(heroList[i]);
                canDisHeroDicByRace.Add(heroInfoSet.race, disInfos);
            }
            else
            {
                disInfos = canDisHeroDicByRace[heroInfoSet.race];
                int heroIndex = disInfos.FindIndex(x =>
                 {
                     return x.u_uniqueid == heroList[i].u_uniqueid;
                 });
                if (heroIndex < 0)
                {
                    disInfos.Add(heroList[i]);
                    canDisHeroDicByRace[heroInfoSet.race] = disInfos;
                }

            }
        }
    }

    /// <summary>
    /// Returns the live cached list rather than a copy, so callers that change it change the
    /// manager's state. When the list is empty it is rebuilt and sorted. Example: race 1 holds
    /// heroes of capacity 300 and 100 and race 2 one of 200, giving the order 300, 200, 100. With
    /// no free heroes the rebuild runs on every call and returns an empty list.
    /// </summary>
    public List<msgHeroInfo> GetCanDispatchHero()
    {
        if (canDisHeroList != null && canDisHeroList.Count > 0)
        {
            return canDisHeroList;
        }
        else
        {
            canDisHeroList.Clear();
            foreach (List<msgHeroInfo> heroInfos in canDisHeroDicByRace.Values)
            {
                canDisHeroList.AddRange(heroInfos);
            }
            canDisHeroList.Sort(SortByFight);
            return canDisHeroList;
        }
    }

    /// <summary>
    /// Proposes a team for a task from its config row. Race 0 means there is no race requirement.
    /// Otherwise the first racenum heroes are taken from that race's list, in the order they were
    /// added to it, and the team is then topped up to num with the strongest remaining free heroes.
    /// Returns null when too few heroes are free. Example: num 3, racenum 1, race list [A], flat
    /// list [B 500, A 400, C 300] gives [A], then B is added, A is skipped and C is added.
    /// </summary>
    public List<msgHeroInfo> GetConditionRaceHeros(msgDispatchTaskInfo taskInfo)
    {
        List<msgHeroInfo> infos = GetCanDispatchHero();
        //先从全部的可派遣精灵里取出满足最少容量的精灵并在被推荐种族里筛选
        List<msgHeroInfo> raceHeros = new List<msgHeroInfo>();
        SEND taskitem = Singleton<ExcelReadManager>.Instance.GetDispatchInfoByID(taskInfo.u_taskid);
        if (taskitem.race == 0)
        {
            if (infos.Count < taskitem.num)
            {
                return null;
            }
            // The flat list is sorted strongest-first, so this takes the num strongest free
            // heroes.
            raceHeros.AddRange(infos.GetRange(0, (int)taskitem.num));
            return raceHeros;
        }

        List<msgHeroInfo> temprace = null;
        canDisHeroDicByRace.TryGetValue((int)taskitem.race, out temprace);
        // A missing race entry is treated the same as having too few heroes of that race.
        if (temprace == null || temprace.Count < taskitem.racenum)
        {
            return null;
        }
        raceHeros.AddRange(temprace.GetRange(0, (int)taskitem.racenum));
        //如果容量不够，从剩下的可派遣精灵里补齐容量
        int tempnum = 0;
        // When racenum already reaches num, tempnum stays 0 and no top-up happens.
        if (raceHeros.Count < taskitem.num)
        {
            tempnum = (int)taskitem.num - raceHeros.Count;
        }
        if (tempnum > 0)
        {
            for (int i = 0; i < infos.Count; i++)
            {
                if (tempnum == 0)
                    break;
                // The flat list holds the same objects as the race lists, so a hero already picked
                // in the race pass is found here and skipped.
                if (!raceHeros.Contains(infos[i]))
                {
                    raceHeros.Add(infos[i]);
                    tempnum--;
                }
            }
        }

        return raceHeros;
    }

    //组成满足条件的英雄组
    private void GetFullHeroDic(ref uint index, int startIndex, List<msgHeroInfo> targetList, Dictionary<uint, msgHeroInfo> fullDic, SEND taskInfo)
    {
        // Depth-first search over targetList. fullDic maps slots 0..num-1 to heroes, and index
        // counts the filled slots. Each deeper call starts after the last chosen position, so each
        // combination is tried only once. It returns with fullDic filled once IsFullTaskCondition
        // passes.
        if (index >= taskInfo.num)
            return;
        for (int i = startIndex; i < targetList.Count; i++)
        {
            // For the first slot, a start position past Count - num cannot leave enough heroes to
            // fill the remaining slots. Example: 5 heroes with num 3 tries first positions 0 to 2
            // only.
            if (index == 0 && i > targetList.Count - taskInfo.num)
                return;
            fullDic.Add(index, targetList[i]);
            index++;
            //添加完毕之后判断是否满足条件，满足则跳出
            if (index < taskInfo.num)
            {
                //寻找精灵
                GetFullHeroDic(ref index, i + 1, targetList, fullDic, taskInfo);

            }
            else
            {
                // After the last slot is filled, the whole group is checked; on success, returning
                // leaves fullDic filled for every caller up the chain.
                if (IsFullTaskCondition(fullDic, taskInfo))
                {
                    return;
                }
                // Otherwise the last slot is freed and the loop tries the next hero for it.
                index--;
                RemoveDicByIndex(index, fullDic);
            }
        }
        // Reached when this level's candidates are used up. A full matching group left by a deeper
        // call is kept; otherwise the dictionary is emptied and index is stepped back one for the
        // caller.
        if (IsFullTaskCondition(fullDic, taskInfo))
            return;
        fullDic.Clear();
        index--;
    }

    /// <summary>
    /// Frees the slot at index and every later slot, because all keys at or above index are
    /// dropped.
    /// </summary>
    private void RemoveDicByIndex(uint index, Dictionary<uint, msgHeroInfo> fullDic)
    {
        //回退处理，清除一轮循环存入字典的元素
        List<uint> removeKeys = new List<uint>();
        // Keys are collected first because removing entries from a Dictionary while enumerating
        // its Keys throws InvalidOperationException.
        foreach (uint key in fullDic.Keys)
        {
            if (key >= index)
            {
                removeKeys.Add(key);
            }
        }
        //不能一个个删除，如果删除第一个没删除的话，第一个之后的就补位了，
        //计数已经走到后面去，造成漏删除
        foreach (uint removeKey in removeKeys)
        {
            fullDic.Remove(removeKey);
        }
    }

    private bool IsFullTaskCondition(Dictionary<uint, msgHeroInfo> fullDic, SEND taskInfo)
    {
        // The four requirements are checked in this order: order, race, career and star. A
        // required count of 0 always passes.
        uint[] conditionnums = new uint[] { taskInfo.ordernum, taskInfo.racenum, taskInfo.careernum, taskInfo.herostarnum };
        for (int i = 0; i < conditionnums.Length; i++)
        {
            int count = 0;
            // Counts the heroes in the group whose config value equals the task's value for the
            // current requirement. Example: racenum 2 with only one hero of the task race fails at
            // i == 1.
            foreach (msgHeroInfo info in fullDic.Values)
            {
                HERO_INFO heroitem = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(info.u_heroid);
                if (i == 0)
                {
                    if (heroitem.order == taskInfo.order)
                        count++;
                }
                else if (i == 1)
                {
                    if (heroitem.race == taskInfo.race)
                        count++;
                }
                else if (i == 2)
                {
                    if (heroitem.career == taskInfo.career)
                        count++;
                }
                else if (i == 3)
                {
                    if (heroitem.star == taskInfo.herostar)
                        count++;
                }
            }
            if (count < conditionnums[i])
            {
                return false;
            }
        }
        return true;
    }

    //将战斗力由大到小排序
    private int SortByFight(msgHeroInfo info1, msgHeroInfo info2)
    {
        // Comparison passed to List.Sort. Capacity is looked up by unique id on every comparison,
        // and comparing fight2 to fight1 reverses the usual order so the higher capacity sorts
        // first.
        double fight1 = Singleton<HeroFightingCapacityManager>.Instance.GetHeroFightingCapacity(info1.u_uniqueid, false);
        double fight2 = Singleton<HeroFightingCapacityManager>.Instance.GetHeroFightingCapacity(info2.u_uniqueid, false);
        return fight2.CompareTo(fight1);
    }

    //从选择的精灵列表里删减
    public void RemoveHeroInfoItem(List<msgHeroInfo> targetList, msgHeroInfo heroInfo)
    {
        // Only the first entry equal by == to heroInfo is removed; nothing happens if there is no
        // such entry.
        int removeIndex = -1;
        for (int i = 0; i < targetList.Count; i++)
        {
            if (targetList[i] == heroInfo)
            {
                removeIndex = i;
                break;
            }
        }
        if (removeIndex >= 0)
        {
            targetList.RemoveAt(removeIndex);
        }
    }

    //更新任务物体item
    public void RefreshTaskItem(msgDispatchTaskInfo newTaskInfo)
    {
        // Replaces the first matching item's task data with the new info and redraws it; no item
        // is touched if none matches.
        foreach (DispatchTaskItem taskItem in taskItems)
        {
            if (taskItem.msgDispatch.u_uniqueid == newTaskInfo.u_uniqueid)
            {
                taskItem.msgDispatch = newTaskInfo;
                taskItem.Refresh();
                break;
            }
        }
    }

    //移除任务物体item
    public void RemoveTaskItem(ulong taskuint)
    {
        int index = taskItems.FindIndex(taskitem =>
        {
            if (taskitem.msgDispatch.u_uniqueid == taskuint)
                return true;
            return false;
        });
        // FindIndex gives -1 when no item matches, and in that case nothing is destroyed.
        if (taskItems.Count > index && index >= 0)
        {
            taskItems[index].DestorySelf();
            taskItems.RemoveAt(index);
        }
        // Layout is refreshed only while items remain. The callback resets the scroll view
        // expected on the grid parent's parent once the grid has repositioned.
        if (taskItems.Count > 0)
        {
            //刷新布局
            taskItemParent.GetComponent<UIGrid>().onReposition = delegate ()
            {
                taskItemParent.transform.parent.GetComponent<UIScrollView>().ResetPosition();
            };
            taskItemParent.GetComponent<UIGrid>().repositionNow = true;
        }

    }

    //增加派遣任务物体item
    public void AddTaskItem(msgDispatchTaskInfo addTaskInfo)
    {
        // Creates and draws one item under the grid parent and records it; setting repositionNow
        // makes the grid lay out again. The shared task list is not touched here, so callers add
        // the task to it separately.
        DispatchTaskItem task = DispatchTaskItem.CreateTask(taskItemParent, addTaskInfo);
        task.Refresh();
        taskItems.Add(task);
        taskItemParent.GetComponent<UIGrid>().repositionNow = true;
    }

    //增加派遣任务物体item
    public void AddTaskItem(List<msgDispatchTaskInfo> addTaskInfos)
    {
        // Same steps as the single-task overload, with repositionNow set on every pass. An empty
        // list adds nothing.
        foreach (msgDispatchTaskInfo addTaskInfo in addTaskInfos)
        {
            DispatchTaskItem task = DispatchTaskItem.CreateTask(taskItemParent, addTaskInfo);
            task.Refresh();
            taskItems.Add(task);
            taskItemParent.GetComponent<UIGrid>().repositionNow = true;
        }
    }

    /// <summary>
    /// Rebuilds every item from the shared task list. The tracked list is cleared and all children
    /// of the parent are destroyed first, so no stale item remains.
    /// </summary>
    public void RefreshAllTaskItem()
    {
        taskItems.Clear();
        NGUITools.DestroyChildren(taskItemParent.transform);
        foreach (msgDispatchTaskInfo msgTaskUnit in MainCtroller._instance.dispatchTaskList)
        {
            DispatchTaskItem task = DispatchTaskItem.CreateTask(taskItemParent, msgTaskUnit);
            task.Refresh();
            taskItems.Add(task);
        }
        taskItemParent.GetComponent<UIGrid>().repositionNow = true;
    }

    /// <summary>
    /// Sets the item's task data to CompleteDispatch locally and redraws the item; only the first
    /// match is updated.
    /// </summary>
    public void FinishTaskItem(ulong taskuid)
    {
        foreach (DispatchTaskItem taskItem in taskItems)
        {
            if (taskItem.msgDispatch.u_uniqueid == taskuid)
            {
                taskItem.msgDispatch.u_state = (uint)EDispatchTaskState.CompleteDispatch;
                taskItem.Refresh();
                break;
            }
        }
    }

    //更新任务列表
    public void RefreshTaskList(msgDispatchTaskInfo newTaskInfo)
    {
        // Replaces the shared list entry with the same unique id; nothing is added if there is no
        // such entry.
        for (int i = 0; i < MainCtroller._instance.dispatchTaskList.Count; i++)
        {
            if (MainCtroller._instance.dispatchTaskList[i].u_uniqueid == newTaskInfo.u_uniqueid)
            {
                MainCtroller._instance.dispatchTaskList[i] = newTaskInfo;
                break;
            }
        }

    }

    //移除任务列表
    public void RemoveTaskList(ulong taskuid)
    {
        // Only the first task with the id is removed, and a missing id leaves the list unchanged.
        int index = MainCtroller._instance.dispatchTaskList.FindIndex(taskitem =>
        {
            if (taskitem.u_uniqueid == taskuid)
                return true;
            return false;
        });
        if (index >= 0)
        {
            MainCtroller._instance.dispatchTaskList.RemoveAt(index);
        }
    }

    #region socket网络管理

    void Register()
    {
        // Each dispatch sub-command reply is bound to its handler; every handler receives the raw
        // reply stream.
        Globals.Instance.CliSession.Register((ushort)(MSG.MSG_DISPATCH), (ushort)(CMD_GS_DISPATCH.SUB_GS_OPENSENDTASK), HandleQueryDispatch);
        Globals.Instance.CliSession.Register((ushort)(MSG.MSG_DISPATCH), (ushort)(CMD_GS_DISPATCH.SUB_GS_STARTSEND), HandleDispatchStart);
        Globals.Instance.CliSession.Register((ushort)(MSG.MSG_DISPATCH), (ushort)(CMD_GS_DISPATCH.SUB_GS_GETSENDREWARD), HandleDispatchFinish);
        Globals.Instance.CliSession.Register((ushort)(MSG.MSG_DISPATCH), (ushort)(CMD_GS_DISPATCH.SUB_GS_CANCELSEND), HandleDispathCancel);
        Globals.Instance.CliSession.Register((ushort)(MSG.MSG_DISPATCH), (ushort)(CMD_GS_DISPATCH.SUB_GS_USESENDCARD), HandleUseDispatchTicket);
        Globals.Instance.CliSession.Register((ushort)(MSG.MSG_DISPATCH), (ushort)(CMD_GS_DISPATCH.SUB_GS_REFRESHSEND), HandleRefreshDispatchTask);
        Globals.Instance.CliSession.Register((ushort)(MSG.MSG_DISPATCH), (ushort)(CMD_GS_DISPATCH.SUB_GS_SENDQUICK), HandleAccelerateDiapatch);
        Globals.Instance.CliSession.Register((ushort)(MSG.MSG_DISPATCH), (ushort)(CMD_GS_DISPATCH.SUB_GS_MODIFYTASKSTATE), HandleModifyDispatchState);

    }
    /// <summary>
    /// 开启派遣任务请求
    /// </summary>
    public void QueryDispatchRequest(bool isRefresh = true)
    {
        // Every request carries the session's user id and dynamic pass, and the log line runs only
        // when SendPacket returns true.
        CMD_GS_C_QueryDispatchInfo msgCenter = new CMD_GS_C_QueryDispatchInfo();
        msgCenter.u_userid = Globals.Instance.CliSession.userid;
        msgCenter.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        // The flag is stored before sending so the handler can read it when the reply arrives.
        mIsRefreshInfo = isRefresh;
        if (Globals.Instance.CliSession.SendPacket((ushort)(MSG.MSG_DISPATCH), (ushort)(CMD_GC_DISPATCH.SUB_GC_OPENSENDTASK), msgCenter))
        {
            Debug.Log("QueryDispatch Succeed!");
        }
    }

    void HandleQueryDispatch(System.IO.MemoryStream stream)
    {
        MemoryStream msStream = stream as MemoryStream;

        // Replies are protobuf-deserialized. A non-zero error code shows its error text as a
        // delayed alert and leaves all state unchanged, the same as in every other handler here.
        CMD_GS_S_QueryDispatchInfo msg = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_QueryDispatchInfo), msStream) as CMD_GS_S_QueryDispatchInfo;
        if (msg.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(msg.u_errorcode), 1, 20);
        }
        else
        {
            // The server's list replaces the shared list wholesale. With the refresh flag off, the
            // UI items are left as they are and no event is raised.
            MainCtroller._instance.dispatchTaskList = msg.m_dispatchinfo;
            //刷新派遣任务
            if (mIsRefreshInfo)
            {
                RefreshAllTaskItem();
                Singleton<EventManager>.Instance.DispachEvent(EventId.DispatchQuery);
            }

        }
    }
    /// <summary>
    /// 开始派遣任务请求
    /// </summary>
    public void DispatchStartRequest(ulong taskuid, List<ulong> herouids)
    {
        CMD_GS_C_DispatchStart msgCenter = new CMD_GS_C_DispatchStart();
        msgCenter.u_userid = Globals.Instance.CliSession.userid;
        msgCenter.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        msgCenter.u_uniqueid = taskuid;
        // The hero uids are copied into the message's own list through the GameUtils helper.
        GameUtils.ListAToListB(herouids, msgCenter.u_herouid);
        if (Globals.Instance.CliSession.SendPacket((ushort)(MSG.MSG_DISPATCH), (ushort)(CMD_GC_DISPATCH.SUB_GC_STARTSEND), msgCenter))
        {
            Debug.Log("DispatchStart Succeed!");
        }
    }

    void HandleDispatchStart(System.IO.MemoryStream stream)
    {
        MemoryStream msStream = stream as MemoryStream;

        CMD_GS_S_DispatchStart msg = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_DispatchStart), msStream) as CMD_GS_S_DispatchStart;
        if (msg.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(msg.u_errorcode), 1, 20);
        }
        else
        {
            //从派遣字典中删除派遣的精灵
            RemoveCanDisHeroDic(msg.m_dispatchinfo.u_herouid);
            GUIPopupManager.Instance.ClosePopUp<UIDispatchTaskDesPopup>("UIDispatchTaskDesPopup");
            // The heroes leave the free collections first, then the popup closes, and then the
            // shared list entry and its UI item are both replaced with the task the server
            // returned.
            RefreshTaskList(msg.m_dispatchinfo);
            RefreshTaskItem(msg.m_dispatchinfo);
            Singleton<EventManager>.Instance.DispachEvent(EventId.DispatchRefresh);
        }
    }
    /// <summary>
    /// 领取派遣任务奖励
    /// </summary>
    public void DispatchFinishRequest(ulong taskuid)
    {
        CMD_GS_C_DispatchFinish msgCenter = new CMD_GS_C_DispatchFinish();
        msgCenter.u_userid = Globals.Instance.CliSession.userid;
        msgCenter.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        msgCenter.u_uniqueid = taskuid;
        if (Globals.Instance.CliSession.SendPacket((ushort)(MSG.MSG_DISPATCH), (ushort)(CMD_GC_DISPATCH.SUB_GC_GETSENDREWARD), msgCenter))
        {
            Debug.Log("DispatchFinishRequest Succeed!");
        }
    }

    void HandleDispatchFinish(System.IO.MemoryStream stream)
    {
        MemoryStream msStream = stream as MemoryStream;

        CMD_GS_S_DispatchFinish msg = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_DispatchFinish), msStream) as CMD_GS_S_DispatchFinish;
        if (msg.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(msg.u_errorcode), 1, 20);
        }
        else
        {
            // Here the returned heroes come from the reply's hero records, unlike cancel, which
            // reads them from the task item. They go back into the free collections before the
            // task is removed.
            AddCanDisHeroDic(msg.m_heroinfo);
            //显示奖励弹窗
            UIReceiveDispatchRewardPopup popup = GUIPopupManager.Instance.CreatePopup<UIReceiveDispatchRewardPopup>(null, msg.m_mapaward, false);
            //任务完成
            RemoveTaskItem(msg.u_uniqueid);
            // The task leaves both the UI and the shared list, and then the reply's gold,
            // diamonds, level and experience are applied.
            RemoveTaskList(msg.u_uniqueid);
            //更新金币
            MainCtroller._instance.userManager.RefeshGold(msg.u_usergold);
            MainCtroller._instance.userManager.RefeshDiamond(msg.u_userdiamond);
            MainCtroller._instance.userManager.RefreshUserExp(msg.u_userlevel, msg.u_userexp);
            Singleton<EventManager>.Instance.DispachEvent(EventId.DispatchRefresh);
        }
    }
    /// <summary>
    /// 派遣任务取消
    /// </summary>
    public void DispatchCancelRequest(ulong taskuid)
    {
        CMD_GS_C_DispatchCancel msgCenter = new CMD_GS_C_DispatchCancel();
        msgCenter.u_userid = Globals.Instance.CliSession.userid;
        msgCenter.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        msgCenter.u_uniqueid = taskuid;
        if (Globals.Instance.CliSession.SendPacket((ushort)(MSG.MSG_DISPATCH), (ushort)(CMD_GC_DISPATCH.SUB_GC_CANCELSEND), msgCenter))
        {
            Debug.Log("DispatchCancelRequest Succeed!");
        }
    }

    void HandleDispathCancel(System.IO.MemoryStream stream)
    {
        MemoryStream msStream = stream as MemoryStream;

        CMD_GS_S_DispatchCancel msg = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_DispatchCancel), msStream) as CMD_GS_S_DispatchCancel;
        if (msg.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(msg.u_errorcode), 1, 20);
        }
        else
        {
            //派遣精灵退回派遣列表
            AddCanDisHeroDic(msg.u_uniqueid);
            // AddCanDisHeroDic on the previous line reads the hero uids from this task item, so
            // the item can only be removed after that call.
            RemoveTaskItem(msg.u_uniqueid);
            RemoveTaskList(msg.u_uniqueid);
            Singleton<EventManager>.Instance.DispachEvent(EventId.DispatchRefresh);
        }
    }
    /// <summary>
    /// 使用派遣卷
    /// </summary>
    public void UseDispatchTicketRequest(ulong itemuid)
    {
        CMD_GS_C_UseDispatchScroll msgCenter = new CMD_GS_C_UseDispatchScroll();
        msgCenter.u_userid = Globals.Instance.CliSession.userid;
        msgCenter.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        msgCenter.u_itemuid = itemuid;
        if (Globals.Instance.CliSession.SendPacket((ushort)(MSG.MSG_DISPATCH), (ushort)(CMD_GC_DISPATCH.SUB_GC_USESENDCARD), msgCenter))
        {
            Debug.Log("UseDispatchTicketRequest Succeed!");
        }
    }

    void HandleUseDispatchTicket(System.IO.MemoryStream stream)
    {
        MemoryStream msStream = stream as MemoryStream;

        CMD_GS_S_UseDispatchScroll msg = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_UseDispatchScroll), msStream) as CMD_GS_S_UseDispatchScroll;
        if (msg.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(msg.u_errorcode), 1, 20);
        }
        else
        {
            // A task gained from a ticket is shown and appended to the shared list.
            AddTaskItem(msg.m_dispatchinfo);
            MainCtroller._instance.dispatchTaskList.Add(msg.m_dispatchinfo);
            Singleton<EventManager>.Instance.DispachEvent(EventId.DispatchRefresh);
        }
    }
    /// <summary>
    /// 刷新派遣任务
    /// </summary>
    public void RefreshDispatchTaskRequest()
    {
        CMD_GS_C_RefreshDispatchTask msgCenter = new CMD_GS_C_RefreshDispatchTask();
        msgCenter.u_userid = Globals.Instance.CliSession.userid;
        msgCenter.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        if (Globals.Instance.CliSession.SendPacket((ushort)(MSG.MSG_DISPATCH), (ushort)(CMD_GC_DISPATCH.SUB_GC_REFRESHSEND), msgCenter))
        {
            Debug.Log("RefreshDispatchTaskRequest Succeed!");
        }
    }

    void HandleRefreshDispatchTask(System.IO.MemoryStream stream)
    {
        MemoryStream msStream = stream as MemoryStream;

        CMD_GS_S_RefreshDispatchTask msg = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_RefreshDispatchTask), msStream) as CMD_GS_S_RefreshDispatchTask;
        if (msg.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(msg.u_errorcode), 1, 20);
        }
        else
        {
            //先从可接任务开始清除
            List<msgDispatchTaskInfo> temptasks = MainCtroller._instance.dispatchTaskList.FindAll(taskinfo =>
            {
                // Only tasks in the Empty state are cleared; tasks that are running or finished
                // stay.
                if (taskinfo.u_state == (uint)EDispatchTaskState.Empty)
                    return true;
                return false;
            });
            // FindAll returns a separate list, so removing from the shared list inside this loop
            // does not disturb the iteration.
            foreach (msgDispatchTaskInfo tempinfo in temptasks)
            {
                RemoveTaskItem(tempinfo.u_uniqueid);
                RemoveTaskList(tempinfo.u_uniqueid);
            }

            // The new tasks are appended to the shared list and then shown, and the reply's
            // diamond total is applied.
            GameUtils.ListAToListB(msg.m_dispatchinfo, MainCtroller._instance.dispatchTaskList);
            AddTaskItem(msg.m_dispatchinfo);
            MainCtroller._instance.userManager.RefeshDiamond(msg.u_diamond);
            Singleton<EventManager>.Instance.DispachEvent(EventId.DispatchRefresh);
        }
    }
    /// <summary>
    /// 加速派遣
    /// </summary>
    public void AccelerateDipatchRequest(ulong taskuid)
    {
        CMD_GS_C_AccelerateDispatch msgCenter = new CMD_GS_C_AccelerateDispatch();
        msgCenter.u_userid = Globals.Instance.CliSession.userid;
        msgCenter.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        msgCenter.u_uniqueid = taskuid;
        if (Globals.Instance.CliSession.SendPacket((ushort)(MSG.MSG_DISPATCH), (ushort)(CMD_GC_DISPATCH.SUB_GC_SENDQUICK), msgCenter))
        {
            Debug.Log("AccelerateDispatchRequest  Succeed!");
        }
    }

    void HandleAccelerateDiapatch(System.IO.MemoryStream stream)
    {
        MemoryStream msStream = stream as MemoryStream;

        CMD_GS_S_AccelerateDispatch msg = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_AccelerateDispatch), msStream) as CMD_GS_S_AccelerateDispatch;
        if (msg.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(msg.u_errorcode), 1, 20);
        }
        else
        {
            // FinishTaskItem sets the completed state on the matching item's task data and redraws
            // it.
            MainCtroller._instance.userManager.RefeshDiamond(msg.u_diamond);
            FinishTaskItem(msg.u_uniqueid);
            Singleton<EventManager>.Instance.DispachEvent(EventId.DispatchRefresh);
        }
    }
    //修改派遣任务完成状态
    public void ModifyDispatchStateRequest(ulong taskuid, uint state)
    {
        CMD_GS_C_ModifyDispatchState msgCenter = new CMD_GS_C_ModifyDispatchState();
        msgCenter.u_userid = Globals.Instance.CliSession.userid;
        msgCenter.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        msgCenter.u_uniqueid = taskuid;
        // The requested state is sent as given; the handler applies whatever state the server
        // returns.
        msgCenter.u_state = state;
        if (Globals.Instance.CliSession.SendPacket((ushort)(MSG.MSG_DISPATCH), (ushort)(CMD_GC_DISPATCH.SUB_GC_MODIFYTASKSTATE), msgCenter))
        {
            Debug.Log("ModifyDispatchStateRequest  Succeed!");
        }
    }

    void HandleModifyDispatchState(System.IO.MemoryStream stream)
    {
        MemoryStream msStream = stream as MemoryStream;

        CMD_GS_S_ModifyDispatchState msg = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_ModifyDispatchState), msStream) as CMD_GS_S_ModifyDispatchState;
        if (msg.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(msg.u_errorcode), 1, 20);
        }
        else
        {
            //更新任务状态刷新列表
            int index = MainCtroller._instance.dispatchTaskList.FindIndex(task =>
            {
                if (task.u_uniqueid == msg.u_uniqueid)
                    return true;
                return false;
            });
            // Writes the server's state into the shared list entry and passes that same object to
            // the matching task item for redrawing.
            MainCtroller._instance.dispatchTaskList[index].u_state = msg.u_state;
            RefreshTaskItem(MainCtroller._instance.dispatchTaskList[index]);
            Singleton<EventManager>.Instance.DispachEvent(EventId.DispatchRefresh);
        }
    }

    #endregion
}
