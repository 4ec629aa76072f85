// Stand-in game server: the minigames. The claw machine (KursaalManager, main 210): its coins,
// plays, dolls and free play, each answer filled from the request and the role's machine. Poker
// (PokerManager, main 503, errors on 501): the card info, tickets bought with gold, and a match
// that a stand-in opponent takes after a moment, with the deal.
using System.Collections.Generic;
using System.Threading;
using CMD_ActiveServer;
using CMD_GameServer;
using PublicMessage;

namespace StandIn
{
    public partial class StandInServer
    {
        // The error codes of the minigames (ESessionError_<code>).
        public const uint NoGameCoins = 1401, NoFreePlay = 1402, NoClaws = 1403, NoDollResets = 1404, NoDiamonds = 1405,
            NoGold = 1406, NoCardTicket = 1407;

        const int Kursaal = 210;
        // The machine's dolls (DataConfig doll ids), its resets of a day, and the prices of
        // setting 32 (diamonds a coin), 34 (minutes between free plays) and 35 (coins for one
        // play; for ten).
        static readonly uint[] MachineDolls = { 1, 2, 3, 4, 5, 1, 2, 3, 4, 5 };
        const uint DollResets = 3, DiamondsPerCoin = 5, FreePlayMinutes = 1440, OnePlayCoins = 10, TenPlayCoins = 90;

        const int Poker = 503, PokerError = 501;
        // The ticket item, its price in gold (setting 98), the wait for an opponent, and the cards
        // dealt ((suit - 1) * 16 + number: the hero of that race and poker number).
        const uint CardTicket = 127019, TicketGold = 1000;
        const int MatchDelayMs = 500;
        static readonly uint[] DealtHand = { 0 * 16 + 1, 1 * 16 + 12 }, DealtPublic = { 2 * 16 + 13 };

        void RegisterMinigames()
        {
            RegisterKursaal();
            RegisterPoker();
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
                else if (role.Info.u_diamond < cost) reply.u_errorcode = NoDiamonds;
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
            OnEmpty(Poker, 1, c =>
            {
                if (c.Role == null) { PokerRefuse(c, BadDynamicPass); return; }
                c.Send(Poker, 2, new CMD_AT_S_QueryCardInfo { m_cardinfo = c.Role.Poker });
            });
            On<CMD_AT_C_BuyTicket>(Poker, 9, (c, req) =>
            {
                ulong cost = (ulong)req.u_count * TicketGold;
                if (c.Role == null) { PokerRefuse(c, BadDynamicPass); return; }
                if (c.Role.Info.u_gold < cost) { PokerRefuse(c, NoGold); return; }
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
                c.Send(Poker, 10, reply);
                SendUserInfoChange(c, msgUserInfo.UserInfoType.GOLD);
            });
            On<CMD_AT_C_MatchOperate>(Poker, 3, (c, req) =>
            {
                // u_type 1 starts a match, 0 cancels it. The match waits for the stand-in
                // opponent, then the table starts and the cards are dealt.
                Role role = c.Role;
                if (role == null) { PokerRefuse(c, BadDynamicPass); return; }
                role.PokerMatch?.Dispose();
                role.PokerMatch = null;
                if (req.u_type != 1) return;
                if (!role.Items.Exists(i => i.u_itemid == CardTicket && i.u_count > 0)) { PokerRefuse(c, NoCardTicket); return; }
                role.PokerMatch = new Timer(_ =>
                {
                    lock (m_Lock)
                    {
                        if (role.PokerMatch == null) return;
                        role.PokerMatch.Dispose();
                        role.PokerMatch = null;
                        var start = new CMD_AT_S_StartCard();
                        start.m_carduser.Add(new msgCardUser
                        {
                            u_userid = role.Info.u_userid, s_nickname = role.Info.s_nickname, u_score = role.Poker.u_score, u_grade = role.Poker.u_grade,
                            u_headid = role.Info.u_headid, u_headframe = role.Info.u_headframe, u_level = role.Info.u_level, u_seat = 0,
                        });
                        start.m_carduser.Add(new msgCardUser { u_userid = 1, s_nickname = "Rival", u_score = role.Poker.u_score, u_grade = role.Poker.u_grade, u_headid = role.Info.u_headid, u_headframe = role.Info.u_headframe, u_level = role.Info.u_level, u_seat = 1 });
                        c.Send(Poker, 4, start);
                        var deal = new CMD_AT_S_SendCard { u_turn = role.Info.u_userid };
                        deal.u_hand.AddRange(DealtHand);
                        deal.u_public.AddRange(DealtPublic);
                        c.Send(Poker, 5, deal);
                    }
                }, null, MatchDelayMs, Timeout.Infinite);
            });
        }

        static void PokerRefuse(Client c, uint error)
        {
            c.Send(PokerError, 2, new CMD_AT_S_Error { u_errorcode = error });
        }

        /// <summary>Tells the client that these fields of its user info changed (NTFManager, 203/82).</summary>
        static void SendUserInfoChange(Client c, params msgUserInfo.UserInfoType[] fields)
        {
            var ntf = new CMD_GS_S_UpdateUserInfoNtf { user_info = c.Role.Info };
            foreach (msgUserInfo.UserInfoType field in fields) ntf.mask |= 1UL << (int)field;
            c.Send(User, 82, ntf);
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
