// Stand-in game server: the minigames. The claw machine (KursaalManager, main 210): its coins,
// plays, dolls and free play, each answer filled from the request and the role's machine.
using System.Collections.Generic;
using CMD_GameServer;

namespace StandIn
{
    public partial class StandInServer
    {
        // The error codes of the minigames (ESessionError_<code>).
        public const uint NoGameCoins = 1401, NoFreePlay = 1402, NoClaws = 1403, NoDollResets = 1404, NoDiamonds = 1405;

        const int Kursaal = 210;
        // The machine's dolls (DataConfig doll ids), its resets of a day, and the prices of
        // setting 32 (diamonds a coin), 34 (minutes between free plays) and 35 (coins for one
        // play; for ten).
        static readonly uint[] MachineDolls = { 1, 2, 3, 4, 5, 1, 2, 3, 4, 5 };
        const uint DollResets = 3, DiamondsPerCoin = 5, FreePlayMinutes = 1440, OnePlayCoins = 10, TenPlayCoins = 90;

        void RegisterMinigames()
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
