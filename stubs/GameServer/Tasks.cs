// Stand-in game server: the daily and weekly quests' rewards, the achievements' stages and the
// dispatch board (the tasks a role sends its heroes on). Each reply is filled from the request
// and the role: a task's state, heroes and start time, the diamonds a refresh or a speed-up
// costs, the ticket spent, the reward given. The novice guide's step is stored by InitialData.cs,
// which tells the client with the attribute notification.
using System.Collections.Generic;
using System.Linq;
using CMD_GameServer;
using PublicMessage;

namespace StandIn
{
    public partial class StandInServer
    {
        const int Quest = (int)Command_Main.MAIN_C_QUEST;
        // The user attribute notification (module 203, NTFManager); the user info one is Social's.
        const int AttrChangeNtf = 83;
        // The client shows these as ESessionError_<code> (StringTable.txt).
        public const uint QuestClaimed = 1301, NoSuchDispatchTask = 1302, DispatchNotDone = 1303, NoSuchTicket = 1305, NoSuchQuest = 1306;
        // The claimed flag of a quest: user attribute 2001 + id (daily) or 4002 + id (weekly), as
        // GUITaskItemData reads it.
        const int DailyClaimedAttr = 2001, WeeklyClaimedAttr = 4002;
        // The stages an achievement has reached: user attribute 3001 + id (AchievementManager).
        const int AchieveAttr = 3001;
        // The dispatch tasks sent: user attribute 5201, which quest 9 counts (its attr_enum).
        const int DispatchSentAttr = 5201;

        // The DAILY_WEEKLY_QUEST rows (tools/DataConfig): id, type (0 daily, 1 weekly), and their
        // award (REWARD) as gold and diamonds.
        static readonly uint[,] Quests = { { 9, 0, 100, 0 }, { 21, 0, 0, 20 }, { 11, 1, 1000, 0 } };

        // The SEND rows: id, time in seconds, and the reward (REWARD): gold, diamonds, an item id
        // and its count. 250001-250004 make the board, 250005 and 250006 come with the tickets.
        static readonly uint[,] DispatchTasks =
        {
            { 250001, 3600, 500, 0, 0, 0 },
            { 250002, 7200, 0, 20, 0, 0 },
            { 250003, 14400, 0, 0, 127008, 5 },
            { 250004, 3600, 300, 0, 0, 0 },
            { 250005, 259200, 3000, 0, 0, 0 },
            { 250006, 7200, 2000, 0, 0, 0 },
        };
        const int BoardTaskCount = 4;
        // The tickets (FixationIDData: DispatchTicket_1, DispatchTicket_2) and their tasks.
        static readonly uint[,] DispatchTickets = { { 127016, 250005 }, { 127017, 250006 } };
        // SETTING 18: minutes of a task a diamond speeds up; SETTING 21: diamonds per open task to
        // refresh the board.
        const uint SpeedUpMinutes = 10, RefreshDiamonds = 10;
        // A task's u_state: open, locked, heroes away, done (EDispatchTaskState).
        const uint TaskOpen = 0, TaskLocked = 1, TaskAway = 2, TaskDone = 3;

        void RegisterTasks()
        {
            On<CMD_GS_C_DailyWeeklyQuestAwardReq>(Quest, (int)Command_Described.SUB_GS_C_DAILYWEEKLYQUESTAWARD, (c, req) =>
            {
                var ack = new CMD_GS_S_DailyWeeklyQuestAwardAck();
                int row = QuestRow(req.quest_id);
                if (c.Role == null) ack.error = BadDynamicPass;
                else if (row < 0) ack.error = NoSuchQuest;
                else
                {
                    int flag = (Quests[row, 1] == 0 ? DailyClaimedAttr : WeeklyClaimedAttr) + (int)req.quest_id;
                    if (c.Role.Attrs.ContainsKey(flag) && c.Role.Attrs[flag] != 0) ack.error = QuestClaimed;
                    else
                    {
                        c.Role.Attrs[flag] = 1;
                        c.Role.Info.u_gold += Quests[row, 2];
                        c.Role.Info.u_diamond += Quests[row, 3];
                    }
                }
                c.Send(Quest, (int)Command_Described.SUB_GS_S_DAILYWEEKLYQUESTAWARD, ack);
                if (ack.error == 0) SendUserInfo(c, msgUserInfo.UserInfoType.GOLD, msgUserInfo.UserInfoType.DIAMOND);
            });

            On<CMD_GS_C_DispatchStart>(Dispatch, (int)CMD_GC_DISPATCH.SUB_GC_STARTSEND, (c, req) =>
            {
                var reply = new CMD_GS_S_DispatchStart();
                msgDispatchTaskInfo task = TaskOf(c, req.u_userid, req.s_dynamicpass, req.u_uniqueid);
                if (task == null || (task.u_state != TaskOpen && task.u_state != TaskLocked)) reply.u_errorcode = NoSuchDispatchTask;
                else
                {
                    // The heroes by unique id (the client's pool) and by hero id and level (the
                    // task popup's slots).
                    task.u_herouid.Clear();
                    task.u_heroid.Clear();
                    task.u_herolevel.Clear();
                    foreach (ulong uid in req.u_herouid)
                    {
                        msgBaseHeroInfo hero = c.Role.Heroes.Find(h => h.u_uniqueid == uid);
                        if (hero == null) continue;
                        task.u_herouid.Add(uid);
                        task.u_heroid.Add(hero.u_heroid);
                        task.u_herolevel.Add(hero.u_level);
                    }
                    task.u_state = TaskAway;
                    task.u_starttime = Now();
                    reply.m_dispatchinfo = task;
                    c.Role.Attrs[DispatchSentAttr] = ActivityRules.Attr(c.Role, DispatchSentAttr) + 1;
                }
                c.Send(Dispatch, (int)CMD_GS_DISPATCH.SUB_GS_STARTSEND, reply);
                if (reply.u_errorcode == 0) ActivityRules.SendAttrs(c, DispatchSentAttr);
            });

            On<CMD_GS_C_DispatchFinish>(Dispatch, (int)CMD_GC_DISPATCH.SUB_GC_GETSENDREWARD, (c, req) =>
            {
                var reply = new CMD_GS_S_DispatchFinish { u_uniqueid = req.u_uniqueid };
                msgDispatchTaskInfo task = TaskOf(c, req.u_userid, req.s_dynamicpass, req.u_uniqueid);
                if (task == null) reply.u_errorcode = NoSuchDispatchTask;
                else if (!IsDone(task)) reply.u_errorcode = DispatchNotDone;
                else
                {
                    Role role = c.Role;
                    int row = DispatchRow(task.u_taskid);
                    var award = new msgMapAward { u_addgold = DispatchTasks[row, 2], u_adddiamond = DispatchTasks[row, 3] };
                    role.Info.u_gold += award.u_addgold;
                    role.Info.u_diamond += award.u_adddiamond;
                    if (DispatchTasks[row, 4] != 0)
                    {
                        award.u_itemid.Add(DispatchTasks[row, 4]);
                        award.u_itemcount.Add(DispatchTasks[row, 5]);
                        SendItemChange(c, ItemRows.GiveItem(role, DispatchTasks[row, 4], DispatchTasks[row, 5]));
                    }
                    foreach (ulong uid in task.u_herouid)
                    {
                        msgBaseHeroInfo hero = role.Heroes.Find(h => h.u_uniqueid == uid);
                        if (hero != null) reply.m_heroinfo.Add(new msgHeroInfo { u_uniqueid = hero.u_uniqueid, u_heroid = hero.u_heroid, u_level = hero.u_level, u_skilllevel_exclusive = hero.u_skilllevel_exclusive, u_skilllevel_passive = hero.u_skilllevel_passive, u_skilllevel_ultimate = hero.u_skilllevel_ultimate });
                    }
                    role.DispatchTasks.Remove(task);
                    reply.m_mapaward = award;
                    reply.u_usergold = role.Info.u_gold;
                    reply.u_userdiamond = role.Info.u_diamond;
                    reply.u_userlevel = role.Info.u_level;
                    reply.u_userexp = role.Info.u_exp;
                }
                c.Send(Dispatch, (int)CMD_GS_DISPATCH.SUB_GS_GETSENDREWARD, reply);
            });

            On<CMD_GS_C_DispatchCancel>(Dispatch, (int)CMD_GC_DISPATCH.SUB_GC_CANCELSEND, (c, req) =>
            {
                // The heroes come back and the task leaves the board, as the client shows it.
                var reply = new CMD_GS_S_DispatchCancel { u_uniqueid = req.u_uniqueid };
                msgDispatchTaskInfo task = TaskOf(c, req.u_userid, req.s_dynamicpass, req.u_uniqueid);
                if (task == null || task.u_state != TaskAway) reply.u_errorcode = NoSuchDispatchTask;
                else c.Role.DispatchTasks.Remove(task);
                c.Send(Dispatch, (int)CMD_GS_DISPATCH.SUB_GS_CANCELSEND, reply);
            });

            On<CMD_GS_C_UseDispatchScroll>(Dispatch, (int)CMD_GC_DISPATCH.SUB_GC_USESENDCARD, (c, req) =>
            {
                var reply = new CMD_GS_S_UseDispatchScroll { u_itemuid = req.u_itemuid };
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                msgItemInfo ticket = role == null ? null : role.Items.Find(i => i.u_uniqueid == req.u_itemuid && i.u_count > 0);
                uint taskId = ticket == null ? 0 : TicketTask(ticket.u_itemid);
                if (taskId == 0) reply.u_errorcode = NoSuchTicket;
                else
                {
                    ItemRows.TakeItem(role, ticket, 1);
                    reply.m_dispatchinfo = NewDispatchTask(role, taskId);
                    // The ticket's new count (0 when used up) as an item bag page, before the
                    // reply whose handler redraws the board's counts.
                    SendItemChange(c, new List<msgItemInfo> { ticket });
                }
                c.Send(Dispatch, (int)CMD_GS_DISPATCH.SUB_GS_USESENDCARD, reply);
            });

            On<CMD_GS_C_RefreshDispatchTask>(Dispatch, (int)CMD_GC_DISPATCH.SUB_GC_REFRESHSEND, (c, req) =>
            {
                // The open tasks are replaced by as many new ones, for RefreshDiamonds each.
                var reply = new CMD_GS_S_RefreshDispatchTask();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else
                {
                    List<msgDispatchTaskInfo> open = role.DispatchTasks.FindAll(t => t.u_state == TaskOpen);
                    uint cost = (uint)open.Count * RefreshDiamonds;
                    if (role.Info.u_diamond < cost) reply.u_errorcode = NotEnoughDiamonds;
                    else
                    {
                        role.Info.u_diamond -= cost;
                        foreach (msgDispatchTaskInfo task in open)
                        {
                            role.DispatchTasks.Remove(task);
                            reply.m_dispatchinfo.Add(NewDispatchTask(role, DispatchTasks[role.DispatchBoardNext++ % BoardTaskCount, 0]));
                        }
                    }
                    reply.u_diamond = role.Info.u_diamond;
                }
                c.Send(Dispatch, (int)CMD_GS_DISPATCH.SUB_GS_REFRESHSEND, reply);
            });

            On<CMD_GS_C_AccelerateDispatch>(Dispatch, (int)CMD_GC_DISPATCH.SUB_GC_SENDQUICK, (c, req) =>
            {
                var reply = new CMD_GS_S_AccelerateDispatch { u_uniqueid = req.u_uniqueid };
                msgDispatchTaskInfo task = TaskOf(c, req.u_userid, req.s_dynamicpass, req.u_uniqueid);
                if (task == null || task.u_state != TaskAway) reply.u_errorcode = NoSuchDispatchTask;
                else
                {
                    uint cost = SpeedUpCost(task);
                    if (c.Role.Info.u_diamond < cost) reply.u_errorcode = NotEnoughDiamonds;
                    else
                    {
                        c.Role.Info.u_diamond -= cost;
                        task.u_state = TaskDone;
                    }
                    reply.u_diamond = c.Role.Info.u_diamond;
                }
                c.Send(Dispatch, (int)CMD_GS_DISPATCH.SUB_GS_SENDQUICK, reply);
            });

            On<CMD_GS_C_ModifyDispatchState>(Dispatch, (int)CMD_GC_DISPATCH.SUB_GC_MODIFYTASKSTATE, (c, req) =>
            {
                // Locks (1) or unlocks (0) an open task.
                var reply = new CMD_GS_S_ModifyDispatchState { u_uniqueid = req.u_uniqueid, u_state = req.u_state };
                msgDispatchTaskInfo task = TaskOf(c, req.u_userid, req.s_dynamicpass, req.u_uniqueid);
                if (task == null || (task.u_state != TaskOpen && task.u_state != TaskLocked) || (req.u_state != TaskOpen && req.u_state != TaskLocked)) reply.u_errorcode = NoSuchDispatchTask;
                else task.u_state = req.u_state;
                c.Send(Dispatch, (int)CMD_GS_DISPATCH.SUB_GS_MODIFYTASKSTATE, reply);
            });
        }

        static int QuestRow(uint id)
        {
            for (int i = 0; i < Quests.GetLength(0); i++)
                if (Quests[i, 0] == id) return i;
            return -1;
        }

        static int DispatchRow(uint taskId)
        {
            for (int i = 0; i < DispatchTasks.GetLength(0); i++)
                if (DispatchTasks[i, 0] == taskId) return i;
            return -1;
        }

        static uint TicketTask(uint itemId)
        {
            for (int i = 0; i < DispatchTickets.GetLength(0); i++)
                if (DispatchTickets[i, 0] == itemId) return DispatchTickets[i, 1];
            return 0;
        }

        /// <summary>The role's task by its unique id, when the request names the role; else null.</summary>
        static msgDispatchTaskInfo TaskOf(Client c, uint userId, string dynamicPass, ulong uid)
        {
            Role role = RoleOf(c, userId, dynamicPass);
            return role == null ? null : role.DispatchTasks.Find(t => t.u_uniqueid == uid);
        }

        static uint SecondsLeft(msgDispatchTaskInfo task)
        {
            ulong time = DispatchTasks[DispatchRow(task.u_taskid), 1], now = Now();
            ulong gone = now > task.u_starttime ? now - task.u_starttime : 0;
            return gone >= time ? 0 : (uint)(time - gone);
        }

        static bool IsDone(msgDispatchTaskInfo task)
        {
            return task.u_state == TaskDone || (task.u_state == TaskAway && SecondsLeft(task) == 0);
        }

        /// <summary>
        /// A diamond for each SpeedUpMinutes whole minutes left, rounded up, as the task row
        /// prices it.
        /// </summary>
        static uint SpeedUpCost(msgDispatchTaskInfo task)
        {
            uint minutes = SecondsLeft(task) / 60;
            return (minutes + SpeedUpMinutes - 1) / SpeedUpMinutes;
        }

        static msgDispatchTaskInfo NewDispatchTask(Role role, uint taskId)
        {
            var task = new msgDispatchTaskInfo { u_uniqueid = role.NewUid(), u_taskid = taskId, u_state = TaskOpen };
            role.DispatchTasks.Add(task);
            return task;
        }

        /// <summary>
        /// A new role's dispatch board, and the stages of the achievements its start already
        /// reaches.
        /// </summary>
        void FillNewRoleTasks(Role role)
        {
            for (int i = 0; i < BoardTaskCount; i++) NewDispatchTask(role, DispatchTasks[i, 0]);
            Achieve(null, role);
        }

        /// <summary>
        /// Raises the stages each achievement (ACHIEVE row) has reached to the targets that the
        /// role's count meets, and tells the client, when there is one, of those raised.
        /// </summary>
        static void Achieve(Client c, Role role)
        {
            var raised = new List<int>();
            foreach (cylemex.ACHIEVE row in ActivityRules.Table<cylemex.ACHIEVE_ARRAY, cylemex.ACHIEVE>("achieve", a => a.items))
            {
                ulong count = AchieveCount(role, row.id);
                ulong stages = (ulong)row.target.Split(';').Count(t => ActivityRules.ParseId(t) <= count);
                if (stages <= ActivityRules.Attr(role, AchieveAttr + (int)row.id)) continue;
                role.Attrs[AchieveAttr + (int)row.id] = stages;
                raised.Add(AchieveAttr + (int)row.id);
            }
            if (c != null && raised.Count > 0) ActivityRules.SendAttrs(c, raised.ToArray());
        }

        /// <summary>
        /// What achievement id counts (the rows' names): 1 the role's level, 2 its heroes, 3 the
        /// stages it has cleared, 4 the stars it has earned on them.
        /// </summary>
        static ulong AchieveCount(Role role, uint id)
        {
            switch (id)
            {
                case 1: return role.Info.u_level;
                case 2: return (ulong)role.Heroes.Count;
                case 3: return (ulong)role.Maps.Count(m => m.u_star > 0);
                case 4: return (ulong)role.Maps.Sum(m => (long)m.u_star);
                default: return 0;
            }
        }
    }
}
