// Stand-in game server: the map module (MapManager, SceneCombatSubSystem) — the idle hook, its
// gains and team, the chapters' star chests, sweeping, buying attempts and the fights of a stage —
// the copies (CopySubSystem) and the skin tower (SkinTowerSubSystem), each reply filled from the
// request and the role (Role, Account.cs). The fights themselves run on the client; the server
// records what the client reports.
using System;
using System.Collections.Generic;
using CMD_GameServer;
using PublicMessage;

namespace StandIn
{
    public partial class StandInServer
    {
        // The error codes the client shows as ESessionError_<code> (StringTable.txt).
        public const uint NoStamina = 71, TooFewStars = 73, NoAttempts = 74;

        // What the stage rows (tools/DataConfig: map_info, reward, setting) give, as the client
        // reads them: the idle gains a minute (hang_reward 517001, 517002), at most 8 hours of
        // them, the stamina a fight or a sweep costs (cost_day), the gold of a win or a sweep and
        // the hero exp of a sweep (item_show 517004), the attempts a day (setting 7) and the diamonds an attempt
        // costs (setting 13), and the diamonds of a chapter's star chest.
        const uint HookExpPerMinute = 10, HookGoldPerMinute = 20, HookMaxMinutes = 480;
        const uint StageStamina = 6, StageGold = 100, StageHeroExp = 50, StageAttempts = 5, AttemptPrice = 20, ChestDiamonds = 20;

        // The copies (CopySubSystem, main Command_Main.MAIN_C_COPY): the chapter of each copy map
        // (activemap rows), the gold of a won copy fight or a sweep, the diamonds of an attempt.
        const int Copy = (int)Command_Main.MAIN_C_COPY;
        const uint CopyGold = 200, CopyAttemptPrice = 50;
        static readonly Dictionary<uint, uint> CopyChapterOf = new Dictionary<uint, uint>
        {
            { 230001, 301 }, { 230002, 301 }, { 230003, 301 }, { 230007, 302 }, { 230013, 303 },
            { 230019, 304 }, { 230024, 305 }, { 230029, 306 }, { 230034, 307 }, { 230039, 308 }, { 230040, 309 },
        };

        // The skin tower (SkinTowerSubSystem, main 207 with literal subs; the tower info query is
        // InitialData's): its floors (floor rows 220001 to 220003, a floor 0 meaning the first),
        // the water drop a fight costs, the diamonds of a drop. A floor passed gives the gold of
        // its row's rewards (FloorGold).
        public const uint NoWater = 75;
        const int TowerFightStartReq = 3, TowerFightStartAck = 4, TowerFightEndReq = 5, TowerFightEndAck = 6,
            TowerRankReq = 7, TowerRankAck = 8, BuyWaterReq = 9, BuyWaterAck = 10;
        const uint FirstFloor = 220001, LastFloor = 220003, FloorWater = 1, WaterPrice = 10;

        void RegisterMapCombat()
        {
            RegisterCopies();
            RegisterSkinTower();
            On<CMD_GS_C_MapHookStart>(Map, (int)GameServerSubCmd.CMD_SUB_GS_C_MAP_HOOK_START, (c, req) =>
            {
                var reply = new CMD_GS_S_MapHookStart { u_mapid = req.u_mapid };
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else { role.HookMap = req.u_mapid; role.HookTime = Now(); }
                c.Send(Map, (int)GameServerSubCmd.CMD_SUB_GS_S_MAP_HOOK_START, reply);
            });
            // The whole minutes hooked (at most 8 hours) give their exp and gold; the hook clock
            // keeps the part of a minute left. The exp raises the role's level as the USERLEVEL
            // rows count it (LevelUp).
            On<CMD_GS_C_MapHookAward>(Map, (int)GameServerSubCmd.CMD_SUB_GS_C_MAP_HOOK_AWARD, (c, req) =>
            {
                var reply = new CMD_GS_S_MapHookAward { m_mapaward = new msgMapAward() };
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else
                {
                    ulong now = Now();
                    ulong minutes = now > role.HookTime ? (now - role.HookTime) / 60 : 0;
                    role.HookTime = minutes >= HookMaxMinutes ? now : role.HookTime + minutes * 60;
                    minutes = Math.Min(minutes, HookMaxMinutes);
                    reply.m_mapaward.u_addexp = (uint)minutes * HookExpPerMinute;
                    reply.m_mapaward.u_addgold = (uint)minutes * HookGoldPerMinute;
                    role.Info.u_exp += reply.m_mapaward.u_addexp;
                    role.Info.u_gold += reply.m_mapaward.u_addgold;
                    reply.u_treasurehooktime = reply.u_itemhooktime = role.HookTime;
                }
                c.Send(Map, (int)GameServerSubCmd.CMD_SUB_GS_S_MAP_HOOK_AWARD, reply);
                if (role != null && LevelUp(role))
                {
                    SendUserInfo(c, msgUserInfo.UserInfoType.PHYSICALPOWER);
                    Achieve(c, role);
                }
            });
            On<CMD_GS_C_ModifyHookHero>(Map, (int)GameServerSubCmd.CMD_SUB_GS_C_MODIFY_HOOK_HERO, (c, req) =>
            {
                var reply = new CMD_GS_S_ModifyHookHero();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else
                {
                    role.HookHeroes.Clear();
                    role.BattleArray.u_hook.Clear();
                    foreach (ulong uid in req.u_herouid)
                    {
                        msgBaseHeroInfo hero = role.Heroes.Find(h => h.u_uniqueid == uid);
                        if (hero == null) continue;
                        role.HookHeroes.Add(hero.u_heroid);
                        role.BattleArray.u_hook.Add(uid);
                    }
                    reply.u_herouid.AddRange(role.BattleArray.u_hook);
                    reply.u_heroid.AddRange(role.HookHeroes);
                }
                c.Send(Map, (int)GameServerSubCmd.CMD_SUB_GS_S_MODIFY_HOOK_HERO, reply);
            });
            // A star chest (u_star 10, 20 or 30) is marked claimed and gives its diamonds.
            On<CMD_GS_C_ChapterAward>(Map, (int)GameServerSubCmd.CMD_SUB_GS_C_CHAPTER_AWARD, (c, req) =>
            {
                var reply = new CMD_GS_S_ChapterAward { m_mapaward = new msgMapAward() };
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else
                {
                    msgUserChapterInfo chapter = role.Chapters.Find(ch => ch.u_chapterid == req.u_chapterid);
                    if (chapter == null) role.Chapters.Add(chapter = new msgUserChapterInfo { u_chapterid = req.u_chapterid });
                    if (req.u_star == 10) chapter.u_star10 = 1;
                    else if (req.u_star == 20) chapter.u_star20 = 1;
                    else if (req.u_star == 30) chapter.u_star30 = 1;
                    reply.m_mapaward.u_adddiamond = ChestDiamonds;
                    role.Info.u_diamond += ChestDiamonds;
                }
                c.Send(Map, (int)GameServerSubCmd.CMD_SUB_GS_S_CHAPTER_AWARD, reply);
            });
            // Each sweep of a three-star stage costs its stamina and an attempt, and gives a win's
            // gold.
            On<CMD_GS_C_MapSweep>(Map, (int)GameServerSubCmd.CMD_SUB_GS_C_MAP_SWEEP, (c, req) =>
            {
                var reply = new CMD_GS_S_MapSweep();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                msgUserMapInfo stage = role?.Maps.Find(m => m.u_mapid == req.u_mapid);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else if (stage == null || stage.u_star < 3) reply.u_errorcode = TooFewStars;
                else if (stage.u_fightcount + req.u_sweepcount > StageAttempts + stage.u_buycount) reply.u_errorcode = NoAttempts;
                else if (role.Info.u_physicalpower < StageStamina * req.u_sweepcount) reply.u_errorcode = NoStamina;
                else
                {
                    role.Info.u_physicalpower -= StageStamina * req.u_sweepcount;
                    stage.u_fightcount += req.u_sweepcount;
                    for (uint i = 0; i < req.u_sweepcount; i++)
                    {
                        reply.m_mapaward.Add(new msgMapAward { u_addgold = StageGold, u_addheroexp = StageHeroExp });
                        role.Info.u_gold += StageGold;
                    }
                    reply.u_physicalpower = role.Info.u_physicalpower;
                    reply.u_physicalpowertime = role.Info.u_physicalpowertime;
                }
                c.Send(Map, (int)GameServerSubCmd.CMD_SUB_GS_S_MAP_SWEEP, reply);
            });
            On<CMD_GS_C_BuyMapFight>(Map, (int)GameServerSubCmd.CMD_SUB_GS_C_BUY_MAP_FIGHT, (c, req) =>
            {
                var reply = new CMD_GS_S_BuyMapFight();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                msgUserMapInfo stage = role?.Maps.Find(m => m.u_mapid == req.u_mapid);
                if (role == null || stage == null) reply.u_errorcode = BadDynamicPass;
                else if (role.Info.u_diamond < AttemptPrice * req.u_buycount) reply.u_errorcode = NotEnoughDiamonds;
                else
                {
                    role.Info.u_diamond -= AttemptPrice * req.u_buycount;
                    stage.u_buycount += req.u_buycount;
                    reply.u_addcount = req.u_buycount;
                }
                if (role != null) reply.u_diamond = role.Info.u_diamond;
                c.Send(Map, (int)GameServerSubCmd.CMD_SUB_GS_S_BUY_MAP_FIGHT, reply);
            });
            // A fight takes the stage's stamina and answers with the chosen heroes.
            On<CMD_GS_C_MapFightStart>((int)EClientOrder.OrderID_BattleMap, (int)EMapBattleSubCmd_C.SubCmd_MapFightStart, (c, req) =>
            {
                var reply = new CMD_GS_S_MapFightStart();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else if (role.Info.u_physicalpower < StageStamina) reply.u_errorcode = NoStamina;
                else
                {
                    role.Info.u_physicalpower -= StageStamina;
                    reply.m_heroinfo.AddRange(FightTeam(role, req.u_herouid));
                    reply.u_physicalpower = role.Info.u_physicalpower;
                    reply.u_physicalpowertime = role.Info.u_physicalpowertime;
                }
                c.Send((int)EClientOrder.OrderID_BattleMap, (int)EMapBattleSubCmd_S.SubCmd_MapFightStart, reply);
            });
            // The client reports its heroes' HP: some standing is a win, with 3 stars less one for
            // each fallen hero (at least 1), kept when better than the stage's record; a win gives
            // the stage's gold. Every fight counts an attempt.
            On<CMD_GS_C_MapFightEnd>((int)EClientOrder.OrderID_BattleMap, (int)EMapBattleSubCmd_C.SubCmd_MapFightEnd, (c, req) =>
            {
                var reply = new CMD_GS_S_MapFightEnd { m_mapaward = new msgMapAward() };
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else
                {
                    int standing = req.d_herohp.FindAll(hp => hp > 0).Count;
                    msgUserMapInfo stage = role.Maps.Find(m => m.u_mapid == req.u_mapid);
                    if (stage == null && standing > 0) role.Maps.Add(stage = new msgUserMapInfo { u_mapid = req.u_mapid });
                    if (stage != null) stage.u_fightcount++;
                    if (standing > 0)
                    {
                        reply.u_iswin = 1;
                        stage.u_star = Math.Max(stage.u_star, Stars(req.d_herohp));
                        reply.m_mapaward.u_addgold = StageGold;
                        role.Info.u_gold += StageGold;
                    }
                    reply.m_heroinfo.AddRange(FightTeam(role, role.FightHeroes));
                    reply.u_usergold = role.Info.u_gold;
                    reply.u_userexp = role.Info.u_exp;
                    reply.u_userlevel = role.Info.u_level;
                }
                c.Send((int)EClientOrder.OrderID_BattleMap, (int)EMapBattleSubCmd_S.SubCmd_MapFightEnd, reply);
                if (reply.u_iswin == 1) Achieve(c, role);
            });
        }

        void RegisterCopies()
        {
            On<CMD_GS_C_QueryCopyInfo>(Copy, (int)Command_Described.SUB_GS_C_QUERYCOPYINFO, (c, req) =>
            {
                var reply = new CMD_GS_S_QueryCopyInfo();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else { reply.m_copychapterinfo.AddRange(role.CopyChapters); reply.m_copymapinfo.AddRange(role.CopyMaps); }
                c.Send(Copy, (int)Command_Described.SUB_GS_S_QUERYCOPYINFO, reply);
            });
            On<CMD_GS_C_CopyFightStart>(Copy, (int)Command_Described.SUB_GS_C_COPYFIGHTSTART, (c, req) =>
            {
                var reply = new CMD_GS_S_CopyFightStart();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else reply.m_heroinfo.AddRange(FightTeam(role, req.u_herouid));
                c.Send(Copy, (int)Command_Described.SUB_GS_S_COPYFIGHTSTART, reply);
            });
            // As a stage's end: some hero standing is a win, its stars kept when better, its gold
            // given; every fight counts an attempt of the copy's chapter.
            On<CMD_GS_C_CopyFightEnd>(Copy, (int)Command_Described.SUB_GS_C_COPYFIGHTEND, (c, req) =>
            {
                var reply = new CMD_GS_S_CopyFightEnd { m_mapaward = new msgMapAward() };
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else
                {
                    int standing = req.d_herohp.FindAll(hp => hp > 0).Count;
                    CopyChapter(role, req.u_mapid).u_fightcount++;
                    if (standing > 0)
                    {
                        reply.u_iswin = 1;
                        msgCopyMapInfo map = role.CopyMaps.Find(m => m.u_mapid == req.u_mapid);
                        if (map == null) role.CopyMaps.Add(map = new msgCopyMapInfo { u_mapid = req.u_mapid });
                        map.u_star = Math.Max(map.u_star, Stars(req.d_herohp));
                        reply.m_mapaward.u_addgold = CopyGold;
                        role.Info.u_gold += CopyGold;
                    }
                    reply.m_heroinfo.AddRange(FightTeam(role, role.FightHeroes));
                    reply.u_usergold = role.Info.u_gold;
                    reply.u_userexp = role.Info.u_exp;
                    reply.u_userlevel = role.Info.u_level;
                    reply.u_physicalpower = role.Info.u_physicalpower;
                    reply.u_physicalpowertime = role.Info.u_physicalpowertime;
                }
                c.Send(Copy, (int)Command_Described.SUB_GS_S_COPYFIGHTEND, reply);
            });
            // Each sweep of a three-star copy map counts an attempt and gives a win's gold.
            On<CMD_GS_C_CopySweep>(Copy, (int)Command_Described.SUB_GS_C_COPYSWEEP, (c, req) =>
            {
                var reply = new CMD_GS_S_CopySweep();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                msgCopyMapInfo map = role?.CopyMaps.Find(m => m.u_mapid == req.u_mapid);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else if (map == null || map.u_star < 3) reply.u_errorcode = TooFewStars;
                else
                {
                    CopyChapter(role, req.u_mapid).u_fightcount += req.u_sweepcount;
                    for (uint i = 0; i < req.u_sweepcount; i++)
                    {
                        reply.m_mapaward.Add(new msgMapAward { u_addgold = CopyGold });
                        role.Info.u_gold += CopyGold;
                    }
                    reply.u_physicalpower = role.Info.u_physicalpower;
                    reply.u_physicalpowertime = role.Info.u_physicalpowertime;
                }
                c.Send(Copy, (int)Command_Described.SUB_GS_S_COPYSWEEP, reply);
            });
            On<CMD_GS_C_BuyCopyFight>(Copy, (int)Command_Described.SUB_GS_C_BUYCOPYFIGHT, (c, req) =>
            {
                var reply = new CMD_GS_S_BuyCopyFight();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else if (role.Info.u_diamond < CopyAttemptPrice * req.u_buycount) reply.u_errorcode = NotEnoughDiamonds;
                else
                {
                    role.Info.u_diamond -= CopyAttemptPrice * req.u_buycount;
                    msgCopyChapterInfo chapter = role.CopyChapters.Find(ch => ch.u_chapterid == req.u_chapterid);
                    if (chapter == null) role.CopyChapters.Add(chapter = new msgCopyChapterInfo { u_chapterid = req.u_chapterid });
                    chapter.u_buycount += req.u_buycount;
                    reply.u_addcount = req.u_buycount;
                }
                if (role != null) reply.u_diamond = role.Info.u_diamond;
                c.Send(Copy, (int)Command_Described.SUB_GS_S_BUYCOPYFIGHT, reply);
            });
        }

        void RegisterSkinTower()
        {
            // A fight takes its water drop at the start.
            On<CMD_GS_C_TowerFightStart>(Tower, TowerFightStartReq, (c, req) =>
            {
                var reply = new CMD_GS_S_TowerFightStart();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else if (role.WaterDrop < FloorWater) reply.u_errorcode = NoWater;
                else
                {
                    role.WaterDrop -= FloorWater;
                    reply.m_heroinfo.AddRange(FightTeam(role, req.u_herouid));
                }
                c.Send(Tower, TowerFightStartAck, reply);
            });
            // Some hero standing passes the floor: the next one is to climb, the floor and the
            // fight's time are the role's best, and the floor's gold is given.
            On<CMD_GS_C_TowerFightEnd>(Tower, TowerFightEndReq, (c, req) =>
            {
                var reply = new CMD_GS_S_TowerFightEnd { m_mapaward = new msgMapAward() };
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else
                {
                    uint floor = role.TowerFloor == 0 ? FirstFloor : role.TowerFloor;
                    if (req.d_herohp.Exists(hp => hp > 0))
                    {
                        reply.u_iswin = 1;
                        role.TowerPassed = floor;
                        role.TowerUseTime = req.u_usetime;
                        role.TowerFloor = Math.Min(floor + 1, LastFloor);
                        reply.m_mapaward.u_addgold = FloorGold(floor);
                        role.Info.u_gold += reply.m_mapaward.u_addgold;
                    }
                    reply.m_heroinfo.AddRange(FightTeam(role, role.FightHeroes));
                    reply.u_waterdrop = role.WaterDrop;
                    reply.u_waterdroptime = role.WaterDropTime;
                    reply.u_usergold = role.Info.u_gold;
                    reply.u_userexp = role.Info.u_exp;
                    reply.u_userlevel = role.Info.u_level;
                }
                c.Send(Tower, TowerFightEndAck, reply);
            });
            // The stand-in's roles that have passed a floor, the highest floor first, then the
            // quicker.
            On<CMD_GS_C_QueryTowerRank>(Tower, TowerRankReq, (c, req) =>
            {
                var reply = new CMD_GS_S_QueryTowerRank();
                if (RoleOf(c, req.u_userid, req.s_dynamicpass) == null) reply.u_errorcode = BadDynamicPass;
                else
                {
                    foreach (Account account in m_Accounts.Values)
                        foreach (Role role in account.Roles.Values)
                            if (role.TowerPassed != 0)
                                reply.m_towerrank.Add(new msgTowerRank
                                {
                                    u_userid = role.Info.u_userid, u_headid = role.Info.u_headid, u_headframe = role.Info.u_headframe, s_nickname = role.Info.s_nickname,
                                    u_level = role.Info.u_level, u_floor = role.TowerPassed, u_usetime = role.TowerUseTime,
                                });
                    reply.m_towerrank.Sort((a, b) => a.u_floor != b.u_floor ? b.u_floor.CompareTo(a.u_floor) : a.u_usetime.CompareTo(b.u_usetime));
                }
                c.Send(Tower, TowerRankAck, reply);
            });
            On<CMD_GS_C_BuyWaterDrop>(Tower, BuyWaterReq, (c, req) =>
            {
                var reply = new CMD_GS_S_BuyWaterDrop();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else if (role.Info.u_diamond < WaterPrice * req.u_count) reply.u_errorcode = NotEnoughDiamonds;
                else
                {
                    role.Info.u_diamond -= WaterPrice * req.u_count;
                    role.WaterDrop += req.u_count;
                }
                if (role != null)
                {
                    reply.u_waterdrop = role.WaterDrop;
                    reply.u_waterdroptime = role.WaterDropTime;
                    reply.u_diamond = role.Info.u_diamond;
                }
                c.Send(Tower, BuyWaterAck, reply);
            });
        }

        /// <summary>
        /// Raises the role's level while its exp reaches the USERLEVEL row's exp to the next, the
        /// exp left over kept, and gives the stamina of each level passed (givepower), as the
        /// client's UserManager.AddUserExp and level-up popup count them. True when it rose.
        /// </summary>
        static bool LevelUp(Role role)
        {
            uint level = role.Info.u_level;
            List<cylemex.USERLEVEL> rows = ActivityRules.Table<cylemex.USERLEVEL_ARRAY, cylemex.USERLEVEL>("userlevel", a => a.items);
            for (cylemex.USERLEVEL row; (row = rows.Find(r => r.level == role.Info.u_level)) != null && role.Info.u_exp >= row.exp;)
            {
                role.Info.u_exp -= row.exp;
                role.Info.u_level++;
                role.Info.u_physicalpower += row.givepower;
            }
            return role.Info.u_level > level;
        }

        /// <summary>The gold of a tower floor's rewards (its row's item_show, REWARD rows).</summary>
        static uint FloorGold(uint floor)
        {
            cylemex.FLOOR row = ActivityRules.Table<cylemex.FLOOR_ARRAY, cylemex.FLOOR>("floor", a => a.items).Find(f => f.mapid == floor);
            List<cylemex.REWARD> rewards = ActivityRules.Table<cylemex.REWARD_ARRAY, cylemex.REWARD>("reward", a => a.items);
            uint gold = 0;
            foreach (string id in row.item_show.Split(';'))
            {
                cylemex.REWARD reward = rewards.Find(r => r.ID == ActivityRules.ParseId(id));
                if (reward != null && reward.type == ActivityRules.RewardGold) gold += ActivityRules.ParseId(reward.reward_num);
            }
            return gold;
        }

        /// <summary>A monster's HP, as its MONSTER_INFO row gives it.</summary>
        static double MonsterHP(uint monsterId)
        {
            return ActivityRules.Table<cylemex.MONSTER_INFO_ARRAY, cylemex.MONSTER_INFO>("monster_info", a => a.items).Find(m => m.monsterid == monsterId).hp;
        }

        /// <summary>The stars of a won fight: 3 less one for each fallen hero, at least 1.</summary>
        static uint Stars(List<double> heroHp)
        {
            return (uint)Math.Max(1, 3 - heroHp.FindAll(hp => hp <= 0).Count);
        }

        /// <summary>The role's record of the chapter of a copy map, made when missing.</summary>
        static msgCopyChapterInfo CopyChapter(Role role, uint mapId)
        {
            CopyChapterOf.TryGetValue(mapId, out uint chapterId);
            msgCopyChapterInfo chapter = role.CopyChapters.Find(ch => ch.u_chapterid == chapterId);
            if (chapter == null) role.CopyChapters.Add(chapter = new msgCopyChapterInfo { u_chapterid = chapterId });
            return chapter;
        }

        /// <summary>
        /// The heroes of a fight the client starts, kept as the role's fight team: those of the
        /// given ids that the role has, in that order.
        /// </summary>
        static List<msgHeroInfo> FightTeam(Role role, List<ulong> heroIds)
        {
            var team = new List<msgHeroInfo>();
            foreach (ulong uid in heroIds)
            {
                msgBaseHeroInfo hero = role.Heroes.Find(h => h.u_uniqueid == uid);
                if (hero != null) team.Add(HeroInfo(role, hero));
            }
            if (heroIds != role.FightHeroes)
            {
                role.FightHeroes.Clear();
                team.ForEach(h => role.FightHeroes.Add(h.u_uniqueid));
            }
            return team;
        }

        /// <summary>A hero of the role with its equipment and runes as items.</summary>
        static msgHeroInfo HeroInfo(Role role, msgBaseHeroInfo b)
        {
            msgItemInfo Item(ulong uid) => uid == 0 ? null : role.Items.Find(i => i.u_uniqueid == uid);
            var hero = new msgHeroInfo
            {
                u_uniqueid = b.u_uniqueid, u_heroid = b.u_heroid, u_level = b.u_level, u_devour = b.u_devour, u_breaklevel = b.u_breaklevel, u_exp = b.u_exp,
                m_weapon = Item(b.u_weapon), m_helmet = Item(b.u_helmet), m_clothes = Item(b.u_clothes), m_glove = Item(b.u_glove),
                m_pants = Item(b.u_pants), m_shoe = Item(b.u_shoe), m_necklace = Item(b.u_necklace), m_special = Item(b.u_special),
                u_skilllevel_exclusive = b.u_skilllevel_exclusive, u_skilllevel_passive = b.u_skilllevel_passive, u_skilllevel_ultimate = b.u_skilllevel_ultimate,
                u_levelgold = b.u_levelgold, u_islock = b.u_islock,
                d_extraattack = b.d_extraattack, d_extramattack = b.d_extramattack, d_extradef = b.d_extradef, d_extramdef = b.d_extramdef,
                d_extrahp = b.d_extrahp, d_extraspeed = b.d_extraspeed, d_extrahit = b.d_extrahit, d_extrabaoji = b.d_extrabaoji,
                d_extrabaojidm = b.d_extrabaojidm, d_extrashanbi = b.d_extrashanbi, d_extraxixue = b.d_extraxixue,
                d_extrazhenshidm = b.d_extrazhenshidm, d_extraenergy = b.d_extraenergy, d_extrabaojidef = b.d_extrabaojidef,
            };
            foreach (ulong rune in b.u_rune) { msgItemInfo item = Item(rune); if (item != null) hero.m_rune.Add(item); }
            return hero;
        }
    }
}
