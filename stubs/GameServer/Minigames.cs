// Stand-in game server: the minigames. The claw machine (KursaalManager, main 210): its coins,
// plays, dolls and free play, each answer filled from the request and the role's machine, and
// each doll's prize given. Poker (PokerManager, main 503, errors on 501): the card info, tickets
// bought with gold, and a match that a stand-in opponent takes after a moment, which spends a
// ticket and deals from the shuffled deck. The rogue-like rooms (UIRogueLikeMgr,
// main 304): rooms of five slots that the stand-in's players fill where a job needs another member
// (one joins the player's new room after a moment; a match or an invite leads into a stand-in's
// room), a hero, ready, lock, kick, the lead, leaving, the start of a run, and its moves on the
// map: each fight a win to replay that leaves the heroes' HP as its hits do, a buff cell's buff
// on their HP, a box's award and the boss's. The arena (the PVP logon 301, PVPSubSystem 302): a
// ladder of the role and the stand-in's robots, where an attack wins the rival's rank when it is
// better, with its fight to replay, the records, bought fights and the wait between fights.
using System.Collections.Generic;
using System.Threading;
using CMD_ActiveServer;
using CMD_GameServer;
using CMD_PVPServer;
using PublicMessage;

namespace StandIn
{
    public partial class StandInServer
    {
        // The error codes of the minigames (ESessionError_<code>).
        public const uint NoGameCoins = 1401, NoFreePlay = 1402, NoClaws = 1403, NoDollResets = 1404,
            NoCardTicket = 1407, RoomGone = 1408, RoomClosed = 1409, NotLeader = 1410,
            NoArenaFights = 1411, ArenaWaiting = 1412, NoFightRecord = 1413;

        const int Kursaal = 210;
        // The machine's dolls (DataConfig doll ids), its resets of a day, and the prices of
        // setting 32 (diamonds a coin), 34 (minutes between free plays) and 35 (coins for one
        // play; for ten).
        static readonly uint[] MachineDolls = { 1, 2, 3, 4, 5, 1, 2, 3, 4, 5 };
        const uint DollResets = 3, DiamondsPerCoin = 5, FreePlayMinutes = 1440, OnePlayCoins = 10, TenPlayCoins = 90;

        const int Poker = (int)AtCmd.MDM_CARD_SYSTEM, PokerError = (int)AtCmd.MDM_OPERATE;
        // The ticket item, its price in gold (setting 98), the wait for an opponent, and the cards
        // of a deal: two in the hand, one public.
        const uint CardTicket = 127019, TicketGold = 1000;
        const int MatchDelayMs = 500, HandCards = 2, PublicCards = 1;

        void RegisterMinigames()
        {
            RegisterKursaal();
            RegisterPoker();
            RegisterRogueLike();
            RegisterArena();
        }

        void RegisterKursaal()
        {
            On<CMD_GS_C_QueryKursaalInfo>(Kursaal, 1, (c, req) =>
            {
                var reply = new CMD_GS_S_QueryKursaalInfo();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else reply.m_kursaalinfo = KursaalOf(role);
                c.Send(Kursaal, 2, reply);
            });
            On<CMD_GS_C_BuyGameCoin>(Kursaal, 3, (c, req) =>
            {
                var reply = new CMD_GS_S_BuyGameCoin();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                uint cost = req.u_count * DiamondsPerCoin;
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else if (role.Info.u_diamond < cost) reply.u_errorcode = NotEnoughDiamonds;
                else
                {
                    role.Info.u_diamond -= cost;
                    KursaalOf(role).u_gamecoin += req.u_count;
                    // The client takes u_diamond off the diamonds it shows: the diamonds spent.
                    reply.u_diamond = cost;
                    reply.u_gamecoin = role.Kursaal.u_gamecoin;
                }
                c.Send(Kursaal, 4, reply);
            });
            On<CMD_GS_C_ClawDoll>(Kursaal, 5, (c, req) =>
            {
                var reply = new CMD_GS_S_ClawDoll();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else if (KursaalOf(role).u_clawcount == 0) reply.u_errorcode = NoClaws;
                else
                {
                    role.Kursaal.u_clawcount--;
                    reply.u_dollid.AddRange(req.u_dollid);
                    reply.m_iteminfo.AddRange(GiveDolls(c, req.u_dollid));
                    reply.u_clawcount = role.Kursaal.u_clawcount;
                    reply.u_gamecoin = role.Kursaal.u_gamecoin;
                    reply.u_runechip = role.Info.u_runechip;
                }
                c.Send(Kursaal, 6, reply);
            });
            On<CMD_GS_C_InsertClawCoin>(Kursaal, 7, (c, req) =>
            {
                var reply = new CMD_GS_S_InsertClawCoin();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                uint cost = req.u_count == 10 ? TenPlayCoins : req.u_count * OnePlayCoins;
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else if (req.u_isfree == 1 && KursaalOf(role).u_freeclawtime + FreePlayMinutes * 60 > Now()) reply.u_errorcode = NoFreePlay;
                else if (req.u_isfree != 1 && KursaalOf(role).u_gamecoin < cost) reply.u_errorcode = NoGameCoins;
                else
                {
                    if (req.u_isfree == 1) role.Kursaal.u_freeclawtime = Now();
                    else role.Kursaal.u_gamecoin -= cost;
                    role.Kursaal.u_clawcount += req.u_count;
                    reply.m_kursaalinfo = role.Kursaal;
                }
                c.Send(Kursaal, 8, reply);
            });
            On<CMD_GS_C_AutoClawDoll>(Kursaal, 9, (c, req) =>
            {
                // Every play left takes the next doll of the machine.
                var reply = new CMD_GS_S_AutoClawDoll();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else if (KursaalOf(role).u_clawcount == 0) reply.u_errorcode = NoClaws;
                else
                {
                    List<uint> dolls = role.Kursaal.u_dollid;
                    for (int i = 0; i < role.Kursaal.u_clawcount; i++) reply.u_dollid.Add(dolls[i % dolls.Count]);
                    role.Kursaal.u_clawcount = 0;
                    reply.m_iteminfo.AddRange(GiveDolls(c, reply.u_dollid));
                    reply.u_gamecoin = role.Kursaal.u_gamecoin;
                    reply.u_runechip = role.Info.u_runechip;
                }
                c.Send(Kursaal, 10, reply);
            });
            On<CMD_GS_C_ResetDoll>(Kursaal, 11, (c, req) =>
            {
                // A reset turns the machine's dolls one place round.
                var reply = new CMD_GS_S_ResetDoll();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else if (KursaalOf(role).u_dollresetcount == 0) reply.u_errorcode = NoDollResets;
                else
                {
                    List<uint> dolls = role.Kursaal.u_dollid;
                    dolls.Add(dolls[0]);
                    dolls.RemoveAt(0);
                    role.Kursaal.u_dollresetcount--;
                    reply.u_dollid.AddRange(dolls);
                    reply.u_dollresetcount = role.Kursaal.u_dollresetcount;
                }
                c.Send(Kursaal, 12, reply);
            });
        }

        void RegisterPoker()
        {
            OnEmpty(Poker, (int)AtCmd.C_QUERY_CARD_INFO, c =>
            {
                if (c.Role == null) { PokerRefuse(c, BadDynamicPass); return; }
                c.Send(Poker, (int)AtCmd.S_QUERY_CARD_INFO, new CMD_AT_S_QueryCardInfo { m_cardinfo = c.Role.Poker });
            });
            On<CMD_AT_C_BuyTicket>(Poker, (int)AtCmd.C_BUY_TICKET, (c, req) =>
            {
                ulong cost = (ulong)req.u_count * TicketGold;
                if (c.Role == null) { PokerRefuse(c, BadDynamicPass); return; }
                if (c.Role.Info.u_gold < cost) { PokerRefuse(c, NotEnoughGold); return; }
                c.Role.Info.u_gold -= cost;
                msgItemInfo tickets = c.Role.Items.Find(i => i.u_itemid == CardTicket);
                if (tickets == null)
                {
                    tickets = new msgItemInfo { u_uniqueid = c.Role.NewUid(), u_itemid = CardTicket, u_collecttime = Now() };
                    c.Role.Items.Add(tickets);
                }
                tickets.u_count += req.u_count;
                // The stack's new count; the gold spent follows as a change of the user info.
                var reply = new CMD_AT_S_BuyTicket();
                reply.u_itemuid.Add(tickets.u_uniqueid);
                reply.u_count.Add(tickets.u_count);
                c.Send(Poker, (int)AtCmd.S_BUY_TICKET, reply);
                SendUserInfo(c, msgUserInfo.UserInfoType.GOLD);
            });
            On<CMD_AT_C_MatchOperate>(Poker, (int)AtCmd.C_MATCH_OPERATE, (c, req) =>
            {
                // u_type 1 starts a match, 0 cancels it. The match waits for the stand-in
                // opponent, then the cards are dealt and the table starts.
                Role role = c.Role;
                if (role == null) { PokerRefuse(c, BadDynamicPass); return; }
                role.PokerMatch?.Dispose();
                role.PokerMatch = null;
                if (req.u_type != 1) return;
                if (!role.Items.Exists(i => i.u_itemid == CardTicket && i.u_count > 0)) { PokerRefuse(c, NoCardTicket); return; }
                role.PokerMatch = Later(() =>
                {
                    if (role.PokerMatch == null) return;
                    role.PokerMatch.Dispose();
                    role.PokerMatch = null;
                    // The match spends a ticket. The deal goes first: the room shows the hand that
                    // PokerManager holds when it opens, which can be on the frame the start arrives.
                    msgItemInfo tickets = role.Items.Find(i => i.u_itemid == CardTicket && i.u_count > 0);
                    ItemRows.TakeItem(role, tickets, 1);
                    SendItemChange(c, new List<msgItemInfo> { tickets });
                    List<uint> deck = Deck();
                    var deal = new CMD_AT_S_SendCard { u_turn = role.Info.u_userid };
                    deal.u_hand.AddRange(deck.GetRange(0, HandCards));
                    deal.u_public.AddRange(deck.GetRange(HandCards, PublicCards));
                    c.Send(Poker, (int)AtCmd.S_SEND_CARD, deal);
                    var start = new CMD_AT_S_StartCard();
                    start.m_carduser.Add(new msgCardUser
                    {
                        u_userid = role.Info.u_userid, s_nickname = role.Info.s_nickname, u_score = role.Poker.u_score, u_grade = role.Poker.u_grade,
                        u_headid = role.Info.u_headid, u_headframe = role.Info.u_headframe, u_level = role.Info.u_level, u_seat = 0,
                    });
                    start.m_carduser.Add(new msgCardUser { u_userid = 1, s_nickname = "Rival", u_score = role.Poker.u_score, u_grade = role.Poker.u_grade, u_headid = role.Info.u_headid, u_headframe = role.Info.u_headframe, u_level = role.Info.u_level, u_seat = 1 });
                    c.Send(Poker, (int)AtCmd.S_START_CARD, start);
                });
            });
        }

        /// <summary>
        /// The deck shuffled: a card for each hero with a poker number, (race - 1) * 16 + number, as
        /// the room finds the hero of a card (HERO_INFO rows).
        /// </summary>
        static List<uint> Deck()
        {
            var deck = new List<uint>();
            foreach (cylemex.HERO_INFO hero in ActivityRules.Table<cylemex.HERO_INFO_ARRAY, cylemex.HERO_INFO>("hero_info", a => a.items))
                if (hero.poker > 0) deck.Add((uint)(hero.race - 1) * 16 + (uint)hero.poker);
            uint[] cards = deck.ToArray();
            System.Random.Shared.Shuffle(cards);
            return new List<uint>(cards);
        }

        const int Rogue = 304, RoomSlots = 5;
        // The stand-in's players: the one who joins the player's room, and the leader of the room a
        // match or an invite leads into. Each brings a hero of the DataConfig rows.
        static readonly (uint id, string nick, uint hero)[] RogueMembers = { (101, "Bryn", 110002), (102, "Cora", 110003) };
        // The map of a run: rows of cells (CellType: 1 walkable, 2 monster, 3 box, 4 buff, 6 boss),
        // the team on the middle cell of row 0.
        static readonly uint[][] RogueMap = { new uint[] { 0, 1, 0 }, new uint[] { 2, 1, 3 }, new uint[] { 4, 1, 2 }, new uint[] { 0, 6, 0 } };
        const uint BoxCell = 3, BuffCell = 4;

        readonly Dictionary<uint, CMD_PVP_S_RoomInfo> m_Rooms = new Dictionary<uint, CMD_PVP_S_RoomInfo>();
        // The HP of each run's heroes (room id → HP in the team's order), kept from fight to fight.
        readonly Dictionary<uint, List<double>> m_RunHp = new Dictionary<uint, List<double>>();
        readonly Dictionary<uint, uint> m_OpenRooms = new Dictionary<uint, uint>();
        uint m_NextRoomId = 1;

        void RegisterRogueLike()
        {
            On<CMD_PVP_C_CreateRoom>(Rogue, 1, (c, req) =>
            {
                if (c.Role == null) { RogueRefuse(c, BadDynamicPass); return; }
                LeaveRoom(c);
                CMD_PVP_S_RoomInfo room = NewRoom(req.u_copyid, Brief(c.Role.Info));
                c.Role.RoomId = room.u_roomid;
                c.Send(Rogue, 2, room);
                // Another player finds the open room a moment later and brings a hero.
                Role role = c.Role;
                Later(() =>
                {
                    if (role.RoomId != room.u_roomid || room.u_islock == (uint)RoomLockState.lock_in) return;
                    int slot = FreeSlot(room);
                    if (slot < 0) return;
                    var member = RogueMembers[0];
                    room.m_userinfo[slot] = new msgUserBriefInfo { user_id = member.id, nick = member.nick, level = role.Info.u_level, head_id = role.Info.u_headid };
                    room.m_heroinfo[slot] = new msgHeroBriefInfo { u_uniqueid = ((ulong)member.id << 32) | 1, u_heroid = member.hero, u_level = 1 };
                    c.Send(Rogue, 4, new CMD_PVP_S_UserEnter { m_userinfo = room.m_userinfo[slot] });
                    c.Send(Rogue, 15, new CMD_PVP_S_SelectHero { u_userid = member.id, m_heroinfo = room.m_heroinfo[slot] });
                });
            });
            On<CMD_PVP_C_EnterRoom>(Rogue, 3, (c, req) =>
            {
                if (c.Role == null) { RogueRefuse(c, BadDynamicPass); return; }
                m_Rooms.TryGetValue(req.u_roomid, out CMD_PVP_S_RoomInfo room);
                if (room == null) { RogueRefuse(c, RoomGone); return; }
                if (room.u_islock == (uint)RoomLockState.lock_in || FreeSlot(room) < 0) { RogueRefuse(c, RoomClosed); return; }
                JoinRoom(c, room);
            });
            On<CMD_PVP_C_AutoMatch>(Rogue, 5, (c, req) =>
            {
                // A match leads into a stand-in's open room of that copy.
                if (c.Role == null) { RogueRefuse(c, BadDynamicPass); return; }
                JoinRoom(c, StandInRoom(req.u_copyid));
            });
            // Cancelling a match: nothing is waiting on this stand-in.
            OnEmpty(Rogue, 6, c => { });
            OnEmpty(Rogue, 7, c =>
            {
                if (c.Role == null) { RogueRefuse(c, BadDynamicPass); return; }
                uint userId = c.Role.Info.u_userid;
                LeaveRoom(c);
                c.Send(Rogue, 11, new CMD_PVP_S_KickUser { u_kickuserid = userId });
            });
            On<CMD_PVP_C_LockRoom>(Rogue, 8, (c, req) =>
            {
                CMD_PVP_S_RoomInfo room = LeadersRoom(c);
                if (room == null) return;
                room.u_islock = req.u_islock;
                c.Send(Rogue, 9, new CMD_PVP_S_LockRoom { u_islock = room.u_islock });
            });
            On<CMD_PVP_C_KickUser>(Rogue, 10, (c, req) =>
            {
                CMD_PVP_S_RoomInfo room = LeadersRoom(c);
                if (room == null) return;
                int slot = room.m_userinfo.FindIndex(u => u.user_id == req.u_kickuserid && u.user_id != 0);
                if (slot < 0) { RogueRefuse(c, RoomGone); return; }
                room.m_userinfo[slot] = new msgUserBriefInfo();
                room.m_heroinfo[slot] = new msgHeroBriefInfo();
                c.Send(Rogue, 11, new CMD_PVP_S_KickUser { u_kickuserid = req.u_kickuserid });
            });
            On<CMD_PVP_C_GiveMaster>(Rogue, 12, (c, req) =>
            {
                CMD_PVP_S_RoomInfo room = LeadersRoom(c);
                if (room == null) return;
                if (!room.m_userinfo.Exists(u => u.user_id == req.u_giveuserid && u.user_id != 0)) { RogueRefuse(c, RoomGone); return; }
                room.u_userid = req.u_giveuserid;
                c.Send(Rogue, 13, new CMD_PVP_S_GiveMaster { u_masteruserid = room.u_userid });
            });
            On<CMD_PVP_C_SelectHero>(Rogue, 14, (c, req) =>
            {
                CMD_PVP_S_RoomInfo room = RoomOf(c);
                msgBaseHeroInfo hero = c.Role?.Heroes.Find(h => h.u_uniqueid == req.u_herouid);
                if (room == null) { RogueRefuse(c, RoomGone); return; }
                if (hero == null) { RogueRefuse(c, BadDynamicPass); return; }
                int slot = room.m_userinfo.FindIndex(u => u.user_id == c.Role.Info.u_userid);
                room.m_heroinfo[slot] = new msgHeroBriefInfo { u_uniqueid = hero.u_uniqueid, u_heroid = hero.u_heroid, u_level = hero.u_level };
                c.Send(Rogue, 15, new CMD_PVP_S_SelectHero { u_userid = c.Role.Info.u_userid, m_heroinfo = room.m_heroinfo[slot] });
            });
            On<CMD_PVP_C_Ready>(Rogue, 16, (c, req) =>
            {
                // Ready, or back to a member who has picked a hero.
                if (RoomOf(c) == null) { RogueRefuse(c, RoomGone); return; }
                uint state = req.u_ready == (uint)RogueLikeUserReadyState.Ready ? (uint)StaticValue.UITeamMode.RogueLikeUserState.Ready : (uint)StaticValue.UITeamMode.RogueLikeUserState.SelectHero;
                c.Send(Rogue, 17, new CMD_PVP_S_UserState { u_userid = c.Role.Info.u_userid, u_state = state });
            });
            OnEmpty(Rogue, 18, c =>
            {
                // The run starts on the map, with each member's hero at full HP.
                CMD_PVP_S_RoomInfo room = LeadersRoom(c);
                if (room == null) return;
                var start = new CMD_PVP_S_Start { u_row = 0, u_col = 1 };
                foreach (uint[] row in RogueMap)
                {
                    var cells = new msgRowInfo();
                    cells.u_cell.AddRange(row);
                    start.m_rowinfo.Add(cells);
                }
                for (int i = 0; i < RoomSlots; i++)
                {
                    if (room.m_userinfo[i].user_id == 0) continue;
                    msgHeroBriefInfo hero = room.m_heroinfo[i];
                    start.m_heroinfo.Add(new msgHeroInfo { u_uniqueid = hero.u_uniqueid, u_heroid = hero.u_heroid, u_level = hero.u_level });
                    start.d_herohp.Add(HeroHp);
                    start.d_fullhp.Add(HeroHp);
                }
                m_RunHp[room.u_roomid] = new List<double>(start.d_herohp);
                c.Send(Rogue, 19, start);
            });
            On<CMD_PVP_C_Move>(Rogue, 20, (c, req) =>
            {
                // The team goes to the cell asked for, whose contents come from the copy's
                // ROGUELIKE row. On a monster's, the fog's or the boss's cell it fights, and wins
                // with the HP the fight leaves; the boss's fight ends the run with its award. A
                // buff cell's buff adds to the heroes' HP; a box gives its award.
                CMD_PVP_S_RoomInfo room = RoomOf(c);
                if (room == null || !m_RunHp.TryGetValue(room.u_roomid, out List<double> hp)) { RogueRefuse(c, RoomGone); return; }
                c.Send(Rogue, 21, new CMD_PVP_S_Move { u_row = req.u_row, u_col = req.u_col });
                uint cell = req.u_row < RogueMap.Length && req.u_col < RogueMap[req.u_row].Length ? RogueMap[req.u_row][req.u_col] : 0;
                cylemex.ROGUELIKE copy = ActivityRules.Table<cylemex.ROGUELIKE_ARRAY, cylemex.ROGUELIKE>("roguelike", a => a.items).Find(r => r.id == room.u_copyid);
                bool boss = cell == (uint)CellType.CellType_Boss;
                if (cell == (uint)CellType.CellType_Monster || cell == (uint)CellType.CellType_Smog || boss)
                {
                    var end = new CMD_PVP_S_FightEnd { u_issendover = 1, m_fightdata = RogueFight(room, ActivityRules.ParseId(boss ? copy.boss : copy.monster1), hp) };
                    end.d_herohp.AddRange(hp);
                    c.Send(Rogue, 23, end);
                    if (boss) c.Send(Rogue, 24, new CMD_PVP_S_Award { m_mapaward = MapAward(c, ActivityRules.ParseId(copy.boss_reward)) });
                }
                else if (cell == BoxCell) c.Send(Rogue, 24, new CMD_PVP_S_Award { m_mapaward = MapAward(c, ActivityRules.ParseId(copy.box_reward)) });
                else if (cell == BuffCell)
                {
                    var buff = new CMD_PVP_S_Buff();
                    buff.u_buffid.Add(ActivityRules.ParseId(copy.buff));
                    c.Send(Rogue, 22, buff);
                    // The buff's attribute (buff_nature 1: HP) raises the standing heroes' HP, to
                    // full at most.
                    cylemex.SKILL_INFO skill = ActivityRules.Table<cylemex.SKILL_INFO_ARRAY, cylemex.SKILL_INFO>("skill_info", a => a.items).Find(k => k.ID == buff.u_buffid[0]);
                    for (int i = 0; i < hp.Count; i++)
                        if (skill.buff_nature == "1" && hp[i] > 0) hp[i] = System.Math.Min(HeroHp, hp[i] + ActivityRules.ParseId(skill.buff_nature_value));
                    var update = new CMD_PVP_S_UpdateHp();
                    update.d_herohp.AddRange(hp);
                    c.Send(Rogue, 25, update);
                }
            });
        }

        /// <summary>
        /// A fight of the run: the cell's monster (its MONSTER_INFO row) hits each standing hero
        /// once for its attack half a second in, then their hit skill fells it; the heroes' HP is
        /// what the hits leave.
        /// </summary>
        static msgFightData RogueFight(CMD_PVP_S_RoomInfo room, uint monsterId, List<double> hp)
        {
            cylemex.MONSTER_INFO monster = ActivityRules.Table<cylemex.MONSTER_INFO_ARRAY, cylemex.MONSTER_INFO>("monster_info", a => a.items).Find(m => m.monsterid == monsterId);
            var fight = new msgFightData();
            for (int i = 0, member = 0; i < RoomSlots; i++)
            {
                msgHeroBriefInfo hero = room.m_heroinfo[i];
                if (room.m_userinfo[i].user_id == 0) continue;
                fight.m_atkhero.Add(new msgFightHero { u_herouid = hero.u_uniqueid, u_heroid = hero.u_heroid, u_side = 1, d_hp = HeroHp, u_level = hero.u_level });
                if (hp[member] > 0)
                {
                    hp[member] = System.Math.Max(0, hp[member] - monster.attack);
                    fight.m_fightinfo.Add(new msgFightInfo { u_time = 500, u_herouid = hero.u_uniqueid, i_damage = monster.attack, u_sufferskillid = HitSkill, i_lefthp = (int)hp[member], i_hplimit = (int)HeroHp });
                }
                member++;
            }
            fight.m_defhero.Add(new msgFightHero { u_herouid = 1, u_heroid = monsterId, u_side = 2, d_hp = monster.hp, u_level = 1 });
            fight.m_fightinfo.Add(new msgFightInfo { u_time = 1000, u_herouid = 1, i_damage = monster.hp, u_sufferskillid = HitSkill, i_lefthp = 0, i_hplimit = monster.hp });
            return fight;
        }

        /// <summary>
        /// A REWARD row given to the role, as the map award that the client's reward popup shows
        /// and credits: its currency, or its items, whose stacks go out as an item bag page.
        /// </summary>
        msgMapAward MapAward(Client c, uint rewardId)
        {
            var award = new msgMapAward();
            cylemex.REWARD reward = ActivityRules.Table<cylemex.REWARD_ARRAY, cylemex.REWARD>("reward", a => a.items).Find(r => r.ID == rewardId);
            if (reward == null) return award;
            var items = new List<msgItemInfo>();
            ActivityRules.Give(c.Role, rewardId, 1, new HashSet<msgUserInfo.UserInfoType>(), items);
            SendItemChange(c, items);
            string[] counts = reward.reward_num.Split(';');
            uint amount = ActivityRules.ParseId(counts[0]);
            switch (reward.type)
            {
                case ActivityRules.RewardItems:
                    string[] ids = reward.item.Split(';');
                    for (int i = 0; i < ids.Length; i++)
                    {
                        award.u_itemid.Add(ActivityRules.ParseId(ids[i]));
                        award.u_itemcount.Add(ActivityRules.ParseId(counts[counts.Length == ids.Length ? i : 0]));
                    }
                    break;
                case ActivityRules.RewardGold: award.u_addgold = amount; break;
                case ActivityRules.RewardDiamonds: award.u_adddiamond = amount; break;
                case ActivityRules.RewardStamina: award.u_addphysicalpower = amount; break;
                case ActivityRules.RewardRuneChips: award.u_addrunechip = amount; break;
                case ActivityRules.RewardEquipCoins: award.u_addequipcoin = amount; break;
                case ActivityRules.RewardHonor: award.u_addhonor = amount; break;
            }
            return award;
        }

        static msgUserBriefInfo Brief(msgUserInfo info)
        {
            return new msgUserBriefInfo { user_id = info.u_userid, nick = info.s_nickname, level = info.u_level, head_id = info.u_headid };
        }

        /// <summary>A room of five slots, the leader in the first, the others empty (user id 0).</summary>
        CMD_PVP_S_RoomInfo NewRoom(uint copyId, msgUserBriefInfo leader)
        {
            var room = new CMD_PVP_S_RoomInfo { u_roomid = m_NextRoomId++, u_copyid = copyId, u_userid = leader.user_id };
            room.m_userinfo.Add(leader);
            room.m_heroinfo.Add(new msgHeroBriefInfo());
            for (int i = 1; i < RoomSlots; i++)
            {
                room.m_userinfo.Add(new msgUserBriefInfo());
                room.m_heroinfo.Add(new msgHeroBriefInfo());
            }
            m_Rooms[room.u_roomid] = room;
            return room;
        }

        /// <summary>
        /// The open room of a stand-in player for the copy, who leads it with a hero picked: the
        /// room a match leads into, and the one an invite names. It stays open while its leader is
        /// the stand-in.
        /// </summary>
        CMD_PVP_S_RoomInfo StandInRoom(uint copyId)
        {
            if (m_OpenRooms.TryGetValue(copyId, out uint id) && m_Rooms.TryGetValue(id, out CMD_PVP_S_RoomInfo open)) return open;
            var leader = RogueMembers[1];
            CMD_PVP_S_RoomInfo room = NewRoom(copyId, new msgUserBriefInfo { user_id = leader.id, nick = leader.nick, level = 30 });
            room.m_heroinfo[0] = new msgHeroBriefInfo { u_uniqueid = ((ulong)leader.id << 32) | 1, u_heroid = leader.hero, u_level = 1 };
            m_OpenRooms[copyId] = room.u_roomid;
            return room;
        }

        void JoinRoom(Client c, CMD_PVP_S_RoomInfo room)
        {
            LeaveRoom(c);
            int slot = FreeSlot(room);
            room.m_userinfo[slot] = Brief(c.Role.Info);
            room.m_heroinfo[slot] = new msgHeroBriefInfo();
            c.Role.RoomId = room.u_roomid;
            c.Send(Rogue, 2, room);
        }

        static int FreeSlot(CMD_PVP_S_RoomInfo room)
        {
            return room.m_userinfo.FindIndex(u => u.user_id == 0);
        }

        CMD_PVP_S_RoomInfo RoomOf(Client c)
        {
            if (c.Role == null || !m_Rooms.TryGetValue(c.Role.RoomId, out CMD_PVP_S_RoomInfo room)) return null;
            return room.m_userinfo.Exists(u => u.user_id == c.Role.Info.u_userid) ? room : null;
        }

        /// <summary>The player's room when the player leads it; else the refusal is sent and null.</summary>
        CMD_PVP_S_RoomInfo LeadersRoom(Client c)
        {
            CMD_PVP_S_RoomInfo room = RoomOf(c);
            if (room == null) RogueRefuse(c, RoomGone);
            else if (room.u_userid != c.Role.Info.u_userid) { RogueRefuse(c, NotLeader); return null; }
            return room;
        }

        /// <summary>The player's slot is emptied; a room that the player led is gone.</summary>
        void LeaveRoom(Client c)
        {
            CMD_PVP_S_RoomInfo room = RoomOf(c);
            c.Role.RoomId = 0;
            if (room == null) return;
            int slot = room.m_userinfo.FindIndex(u => u.user_id == c.Role.Info.u_userid);
            room.m_userinfo[slot] = new msgUserBriefInfo();
            room.m_heroinfo[slot] = new msgHeroBriefInfo();
            if (room.u_userid != c.Role.Info.u_userid) return;
            m_Rooms.Remove(room.u_roomid);
            m_RunHp.Remove(room.u_roomid);
        }

        static void RogueRefuse(Client c, uint error)
        {
            c.Send(Rogue, 26, new CMD_PVP_S_RogueError { u_errorcode = error });
        }

        const int PVPLogon = 301, Arena = 302;
        // Fights a day (setting 47), what a bought fight and clearing the wait cost in diamonds,
        // the wait after a fight, and the role's first rank below the robots' (PVPROBOT rows by
        // rank), each robot with two heroes.
        const uint ArenaFights = 5, FightDiamonds = 50, ClearWaitDiamonds = 20, ArenaWaitSeconds = 600, ArenaStartRank = 7;
        static readonly string[] RobotNames = { "Ivo", "Juna", "Kael", "Lise", "Moro", "Nell" };
        static readonly uint[] RobotHeroes = { 110001, 110002 };
        const double HeroHp = 1000, RobotHeroHp = 800;
        const uint HitSkill = 310011;

        void RegisterArena()
        {
            On<CMD_PVP_C_RegUser>(PVPLogon, 1, (c, req) =>
            {
                if (c.Role == null || c.Role.Info.u_userid != req.u_userid) c.Send(PVPLogon, 4, new CMD_PVP_S_LogonError { u_errorcode = BadDynamicPass });
                else c.Send(PVPLogon, 2, new CMD_PVP_S_RegUser { u_userid = req.u_userid });
            });
            On<CMD_PVP_C_QueryArenaInfo>(Arena, 1, (c, req) =>
            {
                var reply = new CMD_PVP_S_QueryArenaInfo();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else reply.m_arenainfo = ArenaInfo(role);
                c.Send(Arena, 2, reply);
            });
            On<CMD_PVP_C_AttackArenaUser>(Arena, 3, (c, req) =>
            {
                var reply = new CMD_PVP_S_AttackArenaUser { u_issendover = 1 };
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                msgArenaUserInfo rival = role == null ? null : ArenaRobots(role).Find(r => r.u_rank == req.u_attackrank);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else if (ArenaFights - role.Arena.u_fightcount + role.Arena.u_buycount == 0) reply.u_errorcode = NoArenaFights;
                else if (role.Arena.u_fighttime > Now()) reply.u_errorcode = ArenaWaiting;
                else if (rival == null) reply.u_errorcode = NoFightRecord;
                else
                {
                    msgFightData fight = ArenaFight(role, req.u_herouid, rival);
                    // The rival falls; a better rank is the attacker's now.
                    uint oldRank = role.Arena.u_rank;
                    if (rival.u_rank < oldRank)
                    {
                        role.Arena.u_rank = rival.u_rank;
                        rival.u_rank = oldRank;
                    }
                    role.Arena.u_lastrank = oldRank;
                    role.Arena.u_bestrank = System.Math.Min(role.Arena.u_bestrank, role.Arena.u_rank);
                    role.Arena.u_fightcount++;
                    role.Arena.u_fighttime = Now() + ArenaWaitSeconds;
                    var record = new msgFightRecord
                    {
                        u_isatk = 1, u_oldrank = oldRank, u_newrank = role.Arena.u_rank, u_rivaluserid = rival.u_userid, u_headid = rival.u_headid,
                        u_headframe = rival.u_headframe, u_level = rival.u_level, s_nickname = rival.s_nickname, u_datauniqueid = (ulong)role.ArenaFights.Count + 1, u_collecttime = Now(),
                    };
                    foreach (msgFightHero hero in fight.m_atkhero)
                        record.m_herofightdata.Add(new msgHeroFightData { u_heroid = hero.u_heroid, u_side = 1, u_level = hero.u_level, d_atkdamage = RobotHeroHp * fight.m_defhero.Count / fight.m_atkhero.Count, d_lefthp = hero.d_hp });
                    foreach (msgFightHero hero in fight.m_defhero)
                        record.m_herofightdata.Add(new msgHeroFightData { u_heroid = hero.u_heroid, u_side = 2, u_level = hero.u_level, d_lefthp = 0 });
                    role.ArenaRecords.Add(record);
                    role.ArenaFights.Add(fight);
                    reply.m_arenainfo = ArenaInfo(role);
                    reply.m_fightdata = fight;
                }
                c.Send(Arena, 4, reply);
            });
            On<CMD_PVP_C_ChangeArenaDef>(Arena, 5, (c, req) =>
            {
                var reply = new CMD_PVP_S_ChangeArenaDef();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else
                {
                    role.BattleArray.u_arenadef.Clear();
                    role.BattleArray.u_arenadef.AddRange(req.u_herouid);
                    reply.u_herouid.AddRange(req.u_herouid);
                }
                c.Send(Arena, 6, reply);
            });
            On<CMD_PVP_C_RefreshArenaUser>(Arena, 7, (c, req) =>
            {
                // The next ones of the players ranked above.
                var reply = new CMD_PVP_S_RefreshArenaUser();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else
                {
                    role.ArenaRivalOffset += 3;
                    reply.m_arenauserinfo.AddRange(ArenaInfo(role).m_arenauserinfo);
                }
                c.Send(Arena, 8, reply);
            });
            On<CMD_PVP_C_QueryArenaRank>(Arena, 9, (c, req) =>
            {
                var reply = new CMD_PVP_S_QueryArenaRank();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else
                {
                    reply.m_arenauserinfo.AddRange(ArenaRobots(role));
                    reply.m_arenauserinfo.Add(new msgArenaUserInfo
                    {
                        u_userid = role.Info.u_userid, s_nickname = role.Info.s_nickname, u_level = role.Info.u_level, u_headid = role.Info.u_headid,
                        u_headframe = role.Info.u_headframe, u_rank = role.Arena.u_rank,
                    });
                }
                c.Send(Arena, 10, reply);
            });
            On<CMD_PVP_C_QueryArenaFightRecord>(Arena, 11, (c, req) =>
            {
                var reply = new CMD_PVP_S_QueryArenaFightRecord();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else reply.m_fightrecord.AddRange(role.ArenaRecords);
                c.Send(Arena, 12, reply);
            });
            On<CMD_PVP_C_QueryArenaFightInfo>(Arena, 13, (c, req) =>
            {
                var reply = new CMD_PVP_S_QueryArenaFightInfo { u_issendover = 1 };
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else if (req.u_recordid == 0 || req.u_recordid > (ulong)role.ArenaFights.Count) reply.u_errorcode = NoFightRecord;
                else reply.m_fightdata = role.ArenaFights[(int)req.u_recordid - 1];
                c.Send(Arena, 14, reply);
            });
            On<CMD_PVP_C_BuyArenaFight>(Arena, 15, (c, req) =>
            {
                var reply = new CMD_PVP_S_BuyArenaFight();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                uint cost = req.u_buycount * FightDiamonds;
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else if (role.Info.u_diamond < cost) reply.u_errorcode = NotEnoughDiamonds;
                else
                {
                    role.Info.u_diamond -= cost;
                    ArenaInfo(role).u_buycount += req.u_buycount;
                    reply.u_buycount = role.Arena.u_buycount;
                    reply.u_diamond = cost;
                }
                c.Send(Arena, 16, reply);
            });
            On<CMD_PVP_C_RefreshAttackTime>(Arena, 17, (c, req) =>
            {
                var reply = new CMD_PVP_S_RefreshAttackTime();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else if (role.Info.u_diamond < ClearWaitDiamonds) reply.u_errorcode = NotEnoughDiamonds;
                else
                {
                    role.Info.u_diamond -= ClearWaitDiamonds;
                    ArenaInfo(role).u_fighttime = 0;
                    reply.u_diamond = ClearWaitDiamonds;
                }
                c.Send(Arena, 18, reply);
            });
        }

        /// <summary>
        /// The role's arena: its rank, fights and wait, with three of the players ranked above it
        /// as opponents (the closest first; a refresh moves on to the next three).
        /// </summary>
        static msgArenaInfo ArenaInfo(Role role)
        {
            if (role.Arena == null) role.Arena = new msgArenaInfo { u_rank = ArenaStartRank, u_bestrank = ArenaStartRank, u_lastrank = ArenaStartRank };
            List<msgArenaUserInfo> above = ArenaRobots(role).FindAll(r => r.u_rank < role.Arena.u_rank);
            above.Sort((a, b) => b.u_rank.CompareTo(a.u_rank));
            role.Arena.m_arenauserinfo.Clear();
            for (int i = 0; i < 3 && i < above.Count; i++) role.Arena.m_arenauserinfo.Add(above[(role.ArenaRivalOffset + i) % above.Count]);
            return role.Arena;
        }

        /// <summary>The robots of the role's ladder (user id 0), by their first ranks 1 to 6.</summary>
        static List<msgArenaUserInfo> ArenaRobots(Role role)
        {
            if (role.ArenaRobots.Count == 0)
                for (int i = 0; i < RobotNames.Length; i++)
                    role.ArenaRobots.Add(new msgArenaUserInfo { u_rank = (uint)i + 1, s_nickname = RobotNames[i], u_level = 20, u_headid = 230001, u_headframe = 240001, u_fightpower = 9000 / ((uint)i + 1) });
            return role.ArenaRobots;
        }

        /// <summary>
        /// The attack's fight: the attackers' heroes against the rival's, each defender felled in
        /// turn half a second apart by the attackers' hit skill.
        /// </summary>
        static msgFightData ArenaFight(Role role, List<ulong> heroUids, msgArenaUserInfo rival)
        {
            var fight = new msgFightData();
            foreach (ulong uid in heroUids)
            {
                msgBaseHeroInfo hero = role.Heroes.Find(h => h.u_uniqueid == uid);
                if (hero != null) fight.m_atkhero.Add(new msgFightHero { u_herouid = uid, u_heroid = hero.u_heroid, u_side = 1, d_hp = HeroHp, u_level = hero.u_level });
            }
            for (int i = 0; i < RobotHeroes.Length; i++)
            {
                ulong uid = ((ulong)rival.u_rank << 8) | (uint)i + 1;
                fight.m_defhero.Add(new msgFightHero { u_herouid = uid, u_heroid = RobotHeroes[i], u_side = 2, d_hp = RobotHeroHp, u_level = rival.u_level });
                fight.m_fightinfo.Add(new msgFightInfo { u_time = 1000 + 500 * (uint)i, u_herouid = uid, i_damage = (int)RobotHeroHp, u_sufferskillid = HitSkill, i_lefthp = 0, i_hplimit = (int)RobotHeroHp });
            }
            return fight;
        }

        /// <summary>
        /// What a stand-in player does a moment later (MatchDelayMs), under the server's lock; a
        /// client gone by then is left alone. The timers are held until they fire.
        /// </summary>
        Timer Later(System.Action action)
        {
            Timer timer = null;
            timer = new Timer(_ =>
            {
                lock (m_Lock)
                {
                    m_Timers.Remove(timer);
                    try { action(); }
                    catch (System.Exception e) when (e is System.ObjectDisposedException || e is System.IO.IOException || e is System.InvalidOperationException) { }
                }
            });
            lock (m_Lock) m_Timers.Add(timer);
            timer.Change(MatchDelayMs, Timeout.Infinite);
            return timer;
        }

        readonly HashSet<Timer> m_Timers = new HashSet<Timer>();

        static void PokerRefuse(Client c, uint error)
        {
            c.Send(PokerError, (int)AtCmd.S_ERROR, new CMD_AT_S_Error { u_errorcode = error });
        }

        /// <summary>
        /// Each doll's prize (its DOLL row) to the role: type 3 doll coins, 4 gold (the user info
        /// notification follows), else `num` of the item `rewards`, whose stacks go out as an item
        /// bag page and are returned.
        /// </summary>
        List<msgItemInfo> GiveDolls(Client c, List<uint> dollIds)
        {
            Role role = c.Role;
            var items = new List<msgItemInfo>();
            bool gold = false;
            foreach (uint id in dollIds)
            {
                cylemex.DOLL doll = ActivityRules.Table<cylemex.DOLL_ARRAY, cylemex.DOLL>("doll", a => a.items).Find(d => d.id == id);
                if (doll == null) continue;
                if (doll.type == 3) role.Kursaal.u_gamecoin += doll.num;
                else if (doll.type == 4) { role.Info.u_gold += doll.num; gold = true; }
                else foreach (msgItemInfo item in ItemRows.GiveItem(role, doll.rewards, doll.num)) if (!items.Contains(item)) items.Add(item);
            }
            if (gold) SendUserInfo(c, msgUserInfo.UserInfoType.GOLD);
            SendItemChange(c, items);
            return items;
        }

        /// <summary>The role's claw machine: no coins, no plays, a free play ready, full dolls.</summary>
        static msgKursaalInfo KursaalOf(Role role)
        {
            if (role.Kursaal == null)
            {
                role.Kursaal = new msgKursaalInfo { u_dollresetcount = DollResets };
                role.Kursaal.u_dollid.AddRange(MachineDolls);
            }
            return role.Kursaal;
        }
    }
}
