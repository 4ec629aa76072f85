// Stand-in game server: logon, registration, the server list and entering a server.
using System;
using CMD_GameServer;
using CMD_LogonServer;
using PublicMessage;

namespace StandIn
{
    public partial class StandInServer
    {
        // The error codes the client shows as ESessionError_<code>.
        public const uint NoSuchAccount = 1, WrongPassword = 2, AccountTaken = 3, NoRole = 4, NicknameTaken = 5, NicknameEmpty = 6, BadDynamicPass = 7;

        const int Logon = (int)ESessionCmd.SESSION_CMD_LOGON, GameLogon = (int)ESessionCmd.SESSION_CMD_GS_LOGON;

        void RegisterLogon()
        {
            On<CMD_LS_C_RegisterAccount>(Logon, (int)ESessionSubCmd.SESSION_SUB_REGISTER_ACCOUNT, (c, req) =>
            {
                var result = new CMD_LS_S_RegisterResult();
                if (m_Accounts.ContainsKey(req.s_account)) result.u_errorcode = AccountTaken;
                else result.u_account_id = AddAccount(req.s_account, req.s_logonpass, false).Id;
                c.Send(Logon, (int)ESessionSubCmd.SESSION_SUB_REGISTER_RESULT, result);
            });
            On<CMD_LS_C_LogonAccount>(Logon, (int)ESessionSubCmd.SESSION_SUB_LOGON_ACCOUNT, (c, req) =>
            {
                m_Accounts.TryGetValue(req.s_account, out Account account);
                if (account == null) Refuse(c, NoSuchAccount);
                else if (account.Password != req.s_logonpass) Refuse(c, WrongPassword);
                else LogonDone(c, account);
            });
            On<CMD_LS_C_VisitorLogon>(Logon, (int)ESessionSubCmd.SESSION_SUB_VISITOR_LOGON, (c, req) =>
            {
                string name = "visitor:" + req.s_machineid;
                if (!m_Accounts.TryGetValue(name, out Account account)) account = AddAccount(name, "", true);
                LogonDone(c, account);
            });
            On<CMD_LS_C_QueryGameServerReq>(Logon, (int)ESessionSubCmd.SESSION_SUB_QUERY_GAMESERVER, (c, req) =>
            {
                var ack = new CMD_LS_S_QueryGameServerAck();
                if (req.u_region_id != Region) ack.error = 1;
                else { ack.server_ip = "127.0.0.1"; ack.server_port = (uint)Port; }
                c.Send(Logon, (int)ESessionSubCmd.SESSION_SUB_QUERY_GAMESERVER_RESULT, ack);
            });
            On<CMD_GS_C_LogonGameServer>(GameLogon, (int)ESessionSubCmd.SESSION_SUB_GS_LOGON, (c, req) =>
            {
                Account account = FindAccount(req.u_accountid);
                if (account == null || account.DynamicPass != req.s_dynamicpass)
                {
                    c.Send(GameLogon, (int)ESessionSubCmd.SESSION_SUB_GS_LOGON_ERROR, new CMD_GS_S_LogonError { u_errorcode = BadDynamicPass });
                    return;
                }
                c.Account = account;
                if (!account.Roles.TryGetValue(Region, out c.Role))
                {
                    c.Send(GameLogon, (int)ESessionSubCmd.SESSION_SUB_GS_LOGON_ERROR, new CMD_GS_S_LogonError { u_errorcode = NoRole });
                    return;
                }
                var reply = new CMD_GS_S_LogonGameServer { m_userinfo = c.Role.Info, u_servertime = Now() };
                reply.m_serverinfo.Add(ServerInfo());
                c.Send(GameLogon, (int)ESessionSubCmd.SESSION_SUB_GS_LOGON_RESULT, reply);
            });
            On<CMD_GS_C_RegisterUser>(GameLogon, (int)ESessionSubCmd.SESSION_SUB_GS_REGISTER_USER, (c, req) =>
            {
                var reply = new CMD_GS_S_RegisterUser { u_servertime = Now() };
                Account account = FindAccount(req.u_accountid);
                string nick = (req.s_nickname ?? "").Trim();
                if (account == null || account.DynamicPass != req.s_dynamicpass) reply.u_errorcode = BadDynamicPass;
                else if (nick.Length == 0) reply.u_errorcode = NicknameEmpty;
                else if (NicknameInUse(nick)) reply.u_errorcode = NicknameTaken;
                else
                {
                    c.Account = account;
                    c.Role = NewRole(nick, req.u_gender, req.s_dynamicpass);
                    account.Roles[Region] = c.Role;
                    reply.m_userinfo = c.Role.Info;
                    reply.m_serverinfo.Add(ServerInfo());
                }
                c.Send(GameLogon, (int)ESessionSubCmd.SESSION_SUB_GS_REGISTER_USER_RESULT, reply);
            });
        }

        void Refuse(Client c, uint error)
        {
            c.Send(Logon, (int)ESessionSubCmd.SESSION_SUB_LOGON_RESULT, new CMD_LS_S_LogonResult { u_errorcode = error });
        }

        void LogonDone(Client c, Account account)
        {
            account.DynamicPass = Guid.NewGuid().ToString("N");
            var result = new CMD_LS_S_LogonResult { u_account_id = account.Id, s_dynamicpass = account.DynamicPass };
            foreach (var role in account.Roles)
                result.user_list.Add(new msgServerUser { u_region_id = role.Key, u_head_id = role.Value.Info.u_headid, u_login_time = Now() });
            c.Send(Logon, (int)ESessionSubCmd.SESSION_SUB_LOGON_RESULT, result);
            var list = new CMD_LS_S_ServerList();
            list.m_serverlist.Add(ServerInfo());
            c.Send(Logon, (int)ESessionSubCmd.SESSION_SUB_SERVER_LIST, list);
        }

        bool NicknameInUse(string nick)
        {
            foreach (Account a in m_Accounts.Values)
                foreach (Role r in a.Roles.Values)
                    if (r.Info.s_nickname == nick) return true;
            return false;
        }

        // A new role: NewRoleLevel, the starting gold, diamonds and stamina, and the starting state of
        // FillNewRole (InitialData.cs).
        Role NewRole(string nick, uint gender, string dynamicPass)
        {
            var info = new msgUserInfo
            {
                u_userid = m_NextUserId++,
                s_nickname = nick,
                u_gender = gender,
                u_level = NewRoleLevel,
                u_gold = 10000,
                u_diamond = 500,
                u_physicalpower = 60,
                u_physicalpowertime = Now(),
                u_herobagcapacity = 50,
                s_dynamicpass = dynamicPass,
            };
            var role = new Role { Info = info };
            FillNewRole(role);
            return role;
        }
    }
}
