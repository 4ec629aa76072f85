// Stand-in game server: chat, friends, mail, the player card, the guild and the goddess. Each
// request is answered with the reply its handler waits for (ChatManager, FriendManager,
// MailSubSystem, GuildManager, CSGoddessMgr), filled from the request and the roles; what another
// player must see (a chat message, a friend request, a new guild member) is pushed to that
// player's connection while they are online. Players are online from their login's guild info
// query (232/1), which also brings the login's social data: the friend lists and goddess buffs
// (203/81) and the mail (212/3).
using System;
using System.Collections.Generic;
using System.IO;
using CMD_GameServer;
using PublicMessage;

namespace StandIn
{
    public partial class StandInServer
    {
        // Main codes of the chat (ChatManager), the friends (FriendManager), the mail
        // (MailSubSystem) and the goddess (CMD_GAME_SERVER); the guild's is InitialData's Guild.
        const int Chat = 230, Friend = 231, Mail = 212, Goddess = (int)CMD_GAME_SERVER.MDM_C_GS_GAME;
        const int ChatReq = 1, ChatAck = 2, MailReq = 1, MailAck = 2, MailNtf = 3;
        // The user module's push (NTFManager) of the login's extra data.
        const int UserExtraDataNtf = 81;
        // The social error codes the client shows as ESessionError_<code> (StringTable.txt).
        public const uint NoSuchPlayer = 41, AlreadyFriends = 42, NoStaminaToClaim = 43, StaminaSent = 44,
            NoSuchMail = 45, NotEnoughGold = 47, NoSuchGuild = 48, GuildNameTaken = 49,
            AlreadyInGuild = 50, NotInGuild = 51, NoAuthority = 52, GuildFull = 53,
            NoSuchTask = 55, NoBuilding = 56, EmptyName = 57;
        // Diamonds a horn message costs (ChatManager.HornCost) and the stamina a friend's gift
        // gives.
        const uint HornCost = 10, StaminaGift = 5;

        void RegisterSocial()
        {
            RegisterChat();
            RegisterFriends();
            RegisterMail();
            RegisterGuild();
            RegisterGoddess();
        }

        /// <summary>
        /// A role's friend entry as other players see it: online while it has a connection.
        /// </summary>
        static msgFriendInfo FriendInfo(Role role)
        {
            return new msgFriendInfo
            {
                user_id = role.Info.u_userid,
                nick = role.Info.s_nickname,
                level = role.Info.u_level,
                head_id = role.Info.u_headid,
                head_frame_id = role.Info.u_headframe,
                login_ts = role.Online != null ? Now() : 0,
                logout_ts = role.LogoutTime,
            };
        }

        /// <summary>The friend entry of friend as role sees it, with the stamina states between them.</summary>
        static msgFriendInfo FriendOf(Role role, Role friend)
        {
            msgFriendInfo info = FriendInfo(friend);
            uint id = friend.Info.u_userid;
            info.send_state = role.StaminaSentTo.Contains(id) ? 1u : 0u;
            info.get_state = role.StaminaWaiting.Contains(id) ? 1u : role.StaminaClaimed.Contains(id) ? 2u : 0u;
            return info;
        }

        IEnumerable<Role> AllRoles()
        {
            foreach (Account a in m_Accounts.Values)
                foreach (Role r in a.Roles.Values) yield return r;
        }

        Role FindRole(uint userId)
        {
            foreach (Role r in AllRoles()) if (r.Info.u_userid == userId) return r;
            return null;
        }

        /// <summary>Sends to the role's connection while it is online; a closed one takes it offline.</summary>
        static void Push(Role role, int main, int sub, object message)
        {
            Client c = role.Online;
            if (c == null) return;
            try { c.Send(main, sub, message); }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException)
            {
                role.Online = null;
                role.LogoutTime = Now();
            }
        }

        /// <summary>The role's friend lists and goddess buffs (203/81).</summary>
        void PushExtraData(Role role)
        {
            var ntf = new CMD_GS_S_UserExtraDataNtf();
            foreach (uint id in role.Friends) { Role f = FindRole(id); if (f != null) ntf.friend_list.Add(FriendOf(role, f)); }
            foreach (uint id in role.Applies) { Role f = FindRole(id); if (f != null) ntf.apply_list.Add(FriendInfo(f)); }
            foreach (uint id in role.Blocked) { Role f = FindRole(id); if (f != null) ntf.black_list.Add(FriendInfo(f)); }
            ntf.goddess_buff = GoddessBuffList(role);
            Push(role, User, UserExtraDataNtf, ntf);
        }

        /// <summary>The role's changed currencies (203/82): the bits of msgUserInfo.UserInfoType sent.</summary>
        static void PushUserInfo(Role role, params msgUserInfo.UserInfoType[] fields)
        {
            Push(role, User, UserInfoNtf, UserInfoChange(role, fields));
        }

        /// <summary>
        /// The login's social data, sent on the guild info query of the initial data: the role is
        /// online from here on.
        /// </summary>
        void LoginSocial(Client c)
        {
            Role role = c.Role;
            role.Online = c;
            PushExtraData(role);
            Push(role, Mail, MailNtf, MailList(role));
        }

        #region Chat
        void RegisterChat()
        {
            On<ChatManager.CMD_GS_C_ChatReq>(Chat, ChatReq, (c, req) =>
            {
                Role role = c.Role;
                if (role == null) return;
                role.Online = c;
                var chat = new CMD_GS_S_ChatAck { chat_type = req.chat_type, msg_type = req.msg_type, msg = req.msg, send_time = Now(), from_info = FriendInfo(role) };
                switch ((EChatType)req.chat_type)
                {
                    case EChatType.PToPChat:
                        // To the addressee unless they blocked the sender, and back to the sender.
                        Role to = FindRole(req.to_userid);
                        if (to == null) return;
                        if (!to.Blocked.Contains(role.Info.u_userid)) Push(to, Chat, ChatAck, chat);
                        Push(role, Chat, ChatAck, chat);
                        break;
                    case EChatType.GuildChat:
                        GuildState guild = GuildOf(role);
                        if (guild == null) return;
                        foreach (Role r in AllRoles()) if (r.GuildId == guild.Info.u_unionid) Push(r, Chat, ChatAck, chat);
                        break;
                    case EChatType.HornChat:
                        if (role.Info.u_diamond < HornCost) return;
                        role.Info.u_diamond -= HornCost;
                        foreach (Role r in AllRoles()) Push(r, Chat, ChatAck, chat);
                        break;
                    case EChatType.WorldChat:
                    case EChatType.RogueChat:
                        foreach (Role r in AllRoles()) Push(r, Chat, ChatAck, chat);
                        break;
                }
            });
        }

        /// <summary>A message of the server (the system channel) to every player online.</summary>
        void SystemMessage(EChatType type, string text)
        {
            var chat = new CMD_GS_S_ChatAck { chat_type = (uint)type, msg = text, send_time = Now(), from_info = new msgFriendInfo { nick = "System" } };
            foreach (Role r in AllRoles()) Push(r, Chat, ChatAck, chat);
        }
        #endregion

        #region Friends
        // FriendManager's pairs: recommend 1/2, add 3/4, answer a request 5/6, remove a friend
        // 7/8, block 9/10, unblock 11/12, stamina 13/14.
        void RegisterFriends()
        {
            OnFriend(1, (role, req, ack) =>
            {
                foreach (Role r in AllRoles())
                {
                    uint id = r.Info.u_userid;
                    if (r != role && !role.Friends.Contains(id) && !role.Blocked.Contains(id) && ack.friend_list.Count < 10) ack.friend_list.Add(FriendInfo(r));
                }
                return 0;
            });
            OnFriend(3, (role, req, ack) =>
            {
                Role to = FindRole(req.user_id);
                if (to == null || to == role) return NoSuchPlayer;
                if (role.Friends.Contains(req.user_id)) return AlreadyFriends;
                if (!to.Applies.Contains(role.Info.u_userid) && !to.Blocked.Contains(role.Info.u_userid))
                {
                    to.Applies.Add(role.Info.u_userid);
                    PushExtraData(to);
                }
                return 0;
            });
            OnFriend(5, (role, req, ack) =>
            {
                List<uint> answered = req.user_id == uint.MaxValue ? new List<uint>(role.Applies) : new List<uint> { req.user_id };
                if (!role.Applies.Contains(answered.Count > 0 ? answered[0] : 0)) return NoSuchPlayer;
                foreach (uint id in answered)
                {
                    role.Applies.Remove(id);
                    Role other = FindRole(id);
                    if (req.operate != 1 || other == null || role.Friends.Contains(id)) continue;
                    role.Friends.Add(id);
                    other.Friends.Add(role.Info.u_userid);
                    other.Applies.Remove(role.Info.u_userid);
                    ack.friend_list.Add(FriendOf(role, other));
                    PushExtraData(other);
                }
                return 0;
            });
            OnFriend(7, (role, req, ack) =>
            {
                if (!role.Friends.Contains(req.user_id)) return NoSuchPlayer;
                Unfriend(role, FindRole(req.user_id));
                return 0;
            });
            OnFriend(9, (role, req, ack) =>
            {
                Role other = FindRole(req.user_id);
                if (other == null || other == role) return NoSuchPlayer;
                Unfriend(role, other);
                role.Applies.Remove(req.user_id);
                if (!role.Blocked.Contains(req.user_id)) role.Blocked.Add(req.user_id);
                ack.friend_list.Add(FriendInfo(other));
                return 0;
            });
            OnFriend(11, (role, req, ack) =>
            {
                if (req.user_id == uint.MaxValue) role.Blocked.Clear();
                else if (!role.Blocked.Remove(req.user_id)) return NoSuchPlayer;
                return 0;
            });
            OnFriend(13, (role, req, ack) =>
            {
                // Send (operate 1) to a friend, or to every friend not yet sent to and claim every
                // gift waiting (uint.MaxValue); claim (operate 0) the gift of a friend.
                bool all = req.user_id == uint.MaxValue;
                if (!all && !role.Friends.Contains(req.user_id)) return NoSuchPlayer;
                if (req.operate == 1 && !all && role.StaminaSentTo.Contains(req.user_id)) return StaminaSent;
                if (req.operate == 0 && !role.StaminaWaiting.Contains(req.user_id)) return NoStaminaToClaim;
                uint claimed = 0;
                foreach (uint id in all ? new List<uint>(role.Friends) : new List<uint> { req.user_id })
                {
                    Role friend = FindRole(id);
                    if (friend == null) continue;
                    bool changed = false;
                    if (req.operate == 1 && !role.StaminaSentTo.Contains(id))
                    {
                        role.StaminaSentTo.Add(id);
                        friend.StaminaWaiting.Add(role.Info.u_userid);
                        PushExtraData(friend);
                        changed = true;
                    }
                    if ((req.operate == 0 || all) && role.StaminaWaiting.Remove(id))
                    {
                        role.StaminaClaimed.Add(id);
                        claimed += StaminaGift;
                        changed = true;
                    }
                    if (changed)
                    {
                        msgFriendInfo state = FriendOf(role, friend);
                        ack.state_list.Add(new msgFriendStatePhyPowerInfo { user_id = id, send_state = (int)state.send_state, get_state = (int)state.get_state });
                    }
                }
                if (claimed > 0)
                {
                    role.Info.u_physicalpower += claimed;
                    PushUserInfo(role, msgUserInfo.UserInfoType.PHYSICALPOWER);
                }
                return 0;
            });
        }

        /// <summary>
        /// A friend operation: the reply echoes the request's player and operate, with the error
        /// that the handler returns (0 when done).
        /// </summary>
        void OnFriend(int sub, Func<Role, FriendManager.CMD_GS_C_FriendOperateReq, FriendManager.CMD_GS_S_FriendOperateAck, uint> handler)
        {
            On<FriendManager.CMD_GS_C_FriendOperateReq>(Friend, sub, (c, req) =>
            {
                if (c.Role == null) return;
                var ack = new FriendManager.CMD_GS_S_FriendOperateAck { user_id = req.user_id, operate = req.operate };
                ack.u_errorcode = handler(c.Role, req, ack);
                if (ack.u_errorcode != 0) { ack.friend_list.Clear(); ack.state_list.Clear(); }
                c.Send(Friend, sub + 1, ack);
            });
        }

        /// <summary>The two are friends no more; the other player's lists follow while online.</summary>
        void Unfriend(Role role, Role other)
        {
            if (other == null) return;
            uint id = other.Info.u_userid, self = role.Info.u_userid;
            role.Friends.Remove(id);
            other.Friends.Remove(self);
            other.Applies.Remove(self);
            PushExtraData(other);
        }
        #endregion

        #region Mail
        void RegisterMail()
        {
            On<CMD_GS_C_OperateMailReq>(Mail, MailReq, (c, req) =>
            {
                Role role = c.Role;
                if (role == null) return;
                var ack = new CMD_GS_S_OperateMailAck { mail_id = req.mail_id, type = req.type };
                // ulong.MaxValue: every mail (the client's "claim all").
                List<msgEmailInfo> mails = req.mail_id == ulong.MaxValue ? new List<msgEmailInfo>(role.Mails) : role.Mails.FindAll(m => m.u_emailid == req.mail_id);
                if (mails.Count == 0 && req.mail_id != ulong.MaxValue) ack.u_errorcode = NoSuchMail;
                uint gold = 0, diamond = 0, stamina = 0;
                foreach (msgEmailInfo mail in mails)
                {
                    switch (req.type)
                    {
                        case enumMailOperateType.MailOperateType_Read:
                            if (mail.u_state == enumMailState.MailState_Unknown) mail.u_state = enumMailState.MailState_Read;
                            break;
                        case enumMailOperateType.MailOperateType_GetAttach:
                            if (mail.awards != null && mail.awards.u_has_award > 0 && mail.u_state != enumMailState.MailState_Get)
                            {
                                gold += mail.awards.u_addgold;
                                diamond += mail.awards.u_adddiamond;
                                stamina += mail.awards.u_addphysicalpower;
                            }
                            mail.u_state = enumMailState.MailState_Get;
                            break;
                        case enumMailOperateType.MailOperateType_Delete:
                            role.Mails.Remove(mail);
                            break;
                    }
                }
                if (gold + diamond + stamina > 0)
                {
                    role.Info.u_gold += gold;
                    role.Info.u_diamond += diamond;
                    role.Info.u_physicalpower += stamina;
                    PushUserInfo(role, msgUserInfo.UserInfoType.GOLD, msgUserInfo.UserInfoType.DIAMOND, msgUserInfo.UserInfoType.PHYSICALPOWER);
                }
                c.Send(Mail, MailAck, ack);
            });
        }

        static CMD_GS_S_AddMailNtf MailList(Role role)
        {
            var ntf = new CMD_GS_S_AddMailNtf();
            ntf.mali_list.AddRange(role.Mails);
            return ntf;
        }

        /// <summary>A new role's first mail: a welcome with 100 diamonds.</summary>
        static msgEmailInfo WelcomeMail(Role role)
        {
            return new msgEmailInfo
            {
                u_emailid = role.NewUid(), s_title = "Welcome", s_content = "A gift for the road ahead.", u_state = enumMailState.MailState_Unknown,
                u_recv_time = Now(), awards = new msgMapAward { u_adddiamond = 100, u_has_award = 1 },
            };
        }
        #endregion
    
        #region Guild
        // GuildManager's pairs on main 232 (InitialData's Guild).
        const int GuildInfo = 2, GuildListReq = 3, GuildList = 4, GuildCreate = 5, GuildJoin = 7, GuildJoinAck = 8,
            GuildApplicantsReq = 9, GuildApplicants = 10, UserBriefReq = 11, UserBrief = 12, GuildJoinOperate = 13,
            GuildJoinOperateAck = 14, GuildTasksReq = 23, GuildTasks = 24, GuildSelectTasks = 25, GuildSelectTasksAck = 26,
            GuildTaskAward = 27, GuildTaskAwardAck = 28, GuildBossReq = 29, GuildBoss = 30, GuildBossStart = 31,
            GuildBossStartAck = 32, GuildBossEnd = 33, GuildBossEndAck = 34, GuildSkillsReq = 35,
            GuildSkills = 36, GuildSkillUp = 37, GuildSkillUpAck = 38, GuildCopiesReq = 39, GuildCopies = 40,
            GuildCopyStart = 41, GuildCopyStartAck = 42, GuildCopyEnd = 43, GuildCopyEndAck = 44, GuildFightAwardNtf = 63,
            GuildBuff = 49, GuildBuffAck = 50, GuildInvest = 51, GuildInvestAck = 52, GuildBuildingUp = 53,
            GuildBuildingUpAck = 54, GuildExpNtf = 55, GuildSearch = 60, GuildTaskFinishNtf = 61, GuildError = 62;
        // Ranks (msgUnionMember.u_grade): 1 master, 4 member. The member cap is setting 72; the
        // buildings of a new guild (GUILDBUILD ids 1-6) start at level 1; the guild skills are the
        // GUILDPROPERTY rows 1-3.
        const uint GradeMaster = 1, GradeMember = 4, GuildMemberCap = 30, GuildBuildings = 6, GuildSkillCount = 3;
        // The boss of a new guild (guildboss row 1) and what every guild fight gives: gold, guild
        // coins and contribution.
        const uint GuildBossId = 1, GuildFightGold = 100, GuildFightCoins = 20;
        // What the guild tasks count (GUILDTASK type): fights won, investments.
        const uint GuildTaskFights = 1, GuildTaskInvestments = 2;

        class GuildState
        {
            public CMD_PVPServer.msgUnionInfo Info;
            public readonly List<uint> Applicants = new List<uint>();
            public readonly List<uint> SkillLevels = new List<uint>();
            public readonly List<CMD_PVPServer.msgUnionCopyInfo> Copies = new List<CMD_PVPServer.msgUnionCopyInfo>();
            public readonly List<CMD_PVPServer.msgUnionBossRank> BossRank = new List<CMD_PVPServer.msgUnionBossRank>();
            // Each member's boss fights (user id → fights).
            public readonly Dictionary<uint, uint> BossFights = new Dictionary<uint, uint>();
            // The progress of the tasks chosen (task id → count), and the members' claims.
            public readonly Dictionary<uint, uint> TaskProgress = new Dictionary<uint, uint>();
            public readonly HashSet<(uint user, uint task)> TaskClaims = new HashSet<(uint user, uint task)>();
        }

        // The GUILDBUILDCOST rows (tools/DataConfig): cost id → gold, diamonds and the building
        // experience the investment brings. A building of level n rises a level with the
        // experience of its GUILDBUILD row, 100 × n.
        static readonly Dictionary<uint, uint[]> m_InvestCosts = new Dictionary<uint, uint[]> { [1] = new uint[] { 1000, 0, 20 }, [2] = new uint[] { 0, 50, 100 } };
        static uint BuildingExp(uint level) { return 100 * level; }

        readonly Dictionary<uint, GuildState> m_Guilds = new Dictionary<uint, GuildState>();
        uint m_NextGuildId = 301;

        GuildState GuildOf(Role role)
        {
            m_Guilds.TryGetValue(role.GuildId, out GuildState guild);
            return guild;
        }

        /// <summary>The guild's info with each member's entry taken from the member's role.</summary>
        CMD_PVPServer.msgUnionInfo GuildInfoOf(GuildState guild)
        {
            foreach (var m in guild.Info.m_member)
            {
                Role r = FindRole(m.u_userid);
                if (r == null) continue;
                m.s_nickname = r.Info.s_nickname;
                m.u_level = r.Info.u_level;
                m.u_headid = r.Info.u_headid;
                m.u_headframe = r.Info.u_headframe;
                m.u_logintime = r.Online != null ? Now() : 0;
                m.u_logouttime = r.LogoutTime;
            }
            return guild.Info;
        }

        static CMD_PVPServer.msgUnionMember MemberOf(Role role, uint grade)
        {
            return new CMD_PVPServer.msgUnionMember
            {
                u_userid = role.Info.u_userid, s_nickname = role.Info.s_nickname, u_level = role.Info.u_level, u_headid = role.Info.u_headid,
                u_headframe = role.Info.u_headframe, u_grade = grade, u_logintime = role.Online != null ? Now() : 0, u_logouttime = role.LogoutTime,
            };
        }

        void PushGuildInfo(Role role)
        {
            GuildState guild = GuildOf(role);
            Push(role, Guild, GuildInfo, new CMD_PVPServer.CMD_PVP_S_UnionInfo { m_info = guild != null ? GuildInfoOf(guild) : null });
        }

        CMD_PVPServer.CMD_PVP_S_UnionList GuildListFor(Role role, Predicate<GuildState> match)
        {
            var list = new CMD_PVPServer.CMD_PVP_S_UnionList();
            foreach (GuildState g in m_Guilds.Values)
                if (match(g))
                    list.m_info.Add(new CMD_PVPServer.msgUnionListInfo
                    {
                        u_unionid = g.Info.u_unionid, s_unionname = g.Info.s_unionname, u_iconid = g.Info.u_iconid, u_unionlevel = g.Info.u_unionlevel,
                        u_peoplenum = (uint)g.Info.m_member.Count, u_exp = g.Info.u_unionexp, u_isapply = g.Applicants.Contains(role.Info.u_userid) ? 1u : 0u,
                    });
            return list;
        }

        /// <summary>A guild request of a role in a guild; a refusal answers with 232/62.</summary>
        void OnGuild<T>(int sub, Func<Client, Role, GuildState, T, uint> handler)
        {
            On<T>(Guild, sub, (c, req) =>
            {
                Role role = c.Role;
                if (role == null) return;
                GuildState guild = GuildOf(role);
                uint error = guild == null ? NotInGuild : handler(c, role, guild, req);
                if (error != 0) c.Send(Guild, GuildError, new CMD_PVPServer.CMD_PVP_S_UnionError { u_errorcode = error });
            });
        }

        void OnGuildEmpty(int sub, Func<Client, Role, GuildState, uint> handler)
        {
            OnEmpty(Guild, sub, c =>
            {
                Role role = c.Role;
                if (role == null) return;
                GuildState guild = GuildOf(role);
                uint error = guild == null ? NotInGuild : handler(c, role, guild);
                if (error != 0) c.Send(Guild, GuildError, new CMD_PVPServer.CMD_PVP_S_UnionError { u_errorcode = error });
            });
        }

        void RegisterGuild()
        {
            // The guild info: the first query of a connection is the login's (the role comes
            // online and gets its social data first).
            OnEmpty(Guild, GuildInfoReq, c =>
            {
                if (c.Role == null) { c.Send(Guild, GuildInfo, new CMD_PVPServer.CMD_PVP_S_UnionInfo()); return; }
                if (c.Role.Online != c) LoginSocial(c);
                GuildState guild = GuildOf(c.Role);
                c.Send(Guild, GuildInfo, new CMD_PVPServer.CMD_PVP_S_UnionInfo { m_info = guild != null ? GuildInfoOf(guild) : null });
            });
            OnEmpty(Guild, GuildListReq, c =>
            {
                if (c.Role != null) c.Send(Guild, GuildList, GuildListFor(c.Role, g => true));
            });
            On<CMD_PVPServer.CMD_PVP_C_SearchUnion>(Guild, GuildSearch, (c, req) =>
            {
                if (c.Role == null) return;
                string text = req.s_str ?? "";
                c.Send(Guild, GuildList, GuildListFor(c.Role, g => g.Info.s_unionname.Contains(text) || g.Info.u_unionid.ToString() == text));
            });
            On<CMD_PVPServer.CMD_PVP_C_CreateUnion>(Guild, GuildCreate, (c, req) =>
            {
                Role role = c.Role;
                if (role == null) return;
                string name = (req.s_unionname ?? "").Trim();
                uint error = name.Length == 0 ? EmptyName : role.GuildId != 0 ? AlreadyInGuild
                    : new List<GuildState>(m_Guilds.Values).Exists(g => g.Info.s_unionname == name) ? GuildNameTaken : 0;
                if (error != 0) { c.Send(Guild, GuildError, new CMD_PVPServer.CMD_PVP_S_UnionError { u_errorcode = error }); return; }
                var guild = new GuildState { Info = new CMD_PVPServer.msgUnionInfo { u_unionid = m_NextGuildId++, s_unionname = name, u_iconid = req.u_iconid, s_notice = req.s_notice ?? "", u_unionlevel = 1 } };
                for (int i = 0; i < GuildBuildings; i++) { guild.Info.u_buildinglevel.Add(1); guild.Info.u_buildingexp.Add(0); }
                for (int i = 0; i < GuildSkillCount; i++) guild.SkillLevels.Add(0);
                guild.Info.u_bossid = GuildBossId;
                foreach (cylemex.GUILDMAP map in ActivityRules.Table<cylemex.GUILDMAP_ARRAY, cylemex.GUILDMAP>("guildmap", a => a.items))
                    guild.Copies.Add(new CMD_PVPServer.msgUnionCopyInfo { u_mapid = map.mapid });
                guild.Info.m_member.Add(MemberOf(role, GradeMaster));
                m_Guilds[guild.Info.u_unionid] = guild;
                role.GuildId = guild.Info.u_unionid;
                c.Send(Guild, GuildInfo, new CMD_PVPServer.CMD_PVP_S_UnionInfo { m_info = GuildInfoOf(guild) });
                SystemMessage(EChatType.SystemChat, string.Format("{0} founded the guild {1}.", role.Info.s_nickname, name));
            });
            On<CMD_PVPServer.CMD_PVP_C_JoinUnion>(Guild, GuildJoin, (c, req) =>
            {
                Role role = c.Role;
                if (role == null) return;
                m_Guilds.TryGetValue(req.u_unionid, out GuildState guild);
                uint error = guild == null ? NoSuchGuild : role.GuildId != 0 ? AlreadyInGuild : guild.Info.m_member.Count >= GuildMemberCap ? GuildFull : 0;
                if (error == 0)
                {
                    if (guild.Info.u_allowautojoin != 0) Admit(guild, role);
                    else if (!guild.Applicants.Contains(role.Info.u_userid)) guild.Applicants.Add(role.Info.u_userid);
                }
                c.Send(Guild, GuildJoinAck, new CMD_PVPServer.CMD_PVP_S_OperateResult { u_errorcode = error });
            });
            OnGuildEmpty(GuildApplicantsReq, (c, role, guild) =>
            {
                var reply = new CMD_PVPServer.CMD_PVP_S_QueryJoinList();
                foreach (uint id in guild.Applicants) { Role r = FindRole(id); if (r != null) reply.m_member.Add(MemberOf(r, 0)); }
                c.Send(Guild, GuildApplicants, reply);
                return 0;
            });
            OnGuild<CMD_PVPServer.CMD_PVP_C_JoinOperate>(GuildJoinOperate, (c, role, guild, req) =>
            {
                if (!guild.Applicants.Remove(req.u_userid)) return NoSuchPlayer;
                Role applicant = FindRole(req.u_userid);
                var reply = new CMD_PVPServer.CMD_PVP_S_JoinOperate { u_userid = req.u_userid, u_operate = req.u_operate };
                if (req.u_operate == 1 && applicant != null)
                {
                    if (applicant.GuildId != 0) return AlreadyInGuild;
                    if (guild.Info.m_member.Count >= GuildMemberCap) return GuildFull;
                    reply.m_member = Admit(guild, applicant);
                }
                c.Send(Guild, GuildJoinOperateAck, reply);
                return 0;
            });
            On<CMD_PVPServer.CMD_PVP_C_QueryUserBrief>(Guild, UserBriefReq, (c, req) =>
            {
                Role r = FindRole(req.u_userid);
                var reply = new CMD_PVPServer.CMD_PVP_S_QueryUserBrief();
                if (r != null)
                {
                    GuildState g = GuildOf(r);
                    reply.m_userinfo = new msgUserBriefInfo
                    {
                        user_id = r.Info.u_userid, nick = r.Info.s_nickname, level = r.Info.u_level, head_id = r.Info.u_headid, head_frame_id = r.Info.u_headframe,
                        login_ts = r.Online != null ? Now() : 0, logout_ts = r.LogoutTime, u_unionid = r.GuildId, s_unionname = g != null ? g.Info.s_unionname : "",
                    };
                    foreach (var hero in r.Heroes) reply.m_userinfo.hero_info.Add(new msgHeroBriefInfo { u_heroid = hero.u_heroid, u_level = hero.u_level });
                }
                c.Send(Guild, UserBrief, reply);
            });
            OnGuildEmpty(GuildTasksReq, (c, role, guild) =>
            {
                // The tasks the guild works on, with their progress and the member's claims.
                var reply = new CMD_PVPServer.CMD_PVP_S_QueryUnionTask();
                foreach (uint id in guild.Info.u_taskid)
                {
                    guild.TaskProgress.TryGetValue(id, out uint progress);
                    reply.m_task.Add(new CMD_PVPServer.msgUnionTask { u_taskid = id, u_progress = progress, u_isaward = guild.TaskClaims.Contains((role.Info.u_userid, id)) ? 1u : 0u });
                }
                c.Send(Guild, GuildTasks, reply);
                return 0;
            });
            OnGuild<CMD_PVPServer.CMD_PVP_C_SelectUnionTask>(GuildSelectTasks, (c, role, guild, req) =>
            {
                if (role.Info.u_userid != guild.Info.m_member.Find(m => m.u_grade == GradeMaster)?.u_userid) return NoAuthority;
                guild.Info.u_taskid.Clear();
                guild.Info.u_taskid.AddRange(req.u_taskid);
                var reply = new CMD_PVPServer.CMD_PVP_S_SelectUnionTask();
                reply.u_taskid.AddRange(guild.Info.u_taskid);
                c.Send(Guild, GuildSelectTasksAck, reply);
                return 0;
            });
            OnGuild<CMD_PVPServer.CMD_PVP_C_AwardUnionTask>(GuildTaskAward, (c, role, guild, req) =>
            {
                // A chosen task done and not yet claimed by the member gives its rewards (its
                // item_show); the reply holds the claims in the order of the tasks.
                cylemex.GUILDTASK task = GuildTaskRow(req.u_taskid);
                guild.TaskProgress.TryGetValue(req.u_taskid, out uint progress);
                if (task == null || !guild.Info.u_taskid.Contains(req.u_taskid) || progress < task.times || !guild.TaskClaims.Add((role.Info.u_userid, req.u_taskid))) return NoSuchTask;
                var changed = new HashSet<msgUserInfo.UserInfoType>();
                var items = new List<msgItemInfo>();
                foreach (string reward in task.item_show.Split(';')) ActivityRules.Give(role, ActivityRules.ParseId(reward), 1, changed, items);
                SendUserInfo(c, new List<msgUserInfo.UserInfoType>(changed).ToArray());
                SendItemChange(c, items);
                var reply = new CMD_PVPServer.CMD_PVP_S_AwardUnionTask();
                foreach (uint id in guild.Info.u_taskid) reply.u_awardstate.Add(guild.TaskClaims.Contains((role.Info.u_userid, id)) ? 1u : 0u);
                c.Send(Guild, GuildTaskAwardAck, reply);
                return 0;
            });
            OnGuildEmpty(GuildBossReq, (c, role, guild) =>
            {
                var reply = new CMD_PVPServer.CMD_PVP_S_QueryUnionBoss { u_bossid = guild.Info.u_bossid, d_lefthp = guild.Info.d_bosslefthp };
                reply.m_rank.AddRange(guild.BossRank);
                guild.BossFights.TryGetValue(role.Info.u_userid, out uint fights);
                reply.u_fightcount = fights;
                c.Send(Guild, GuildBoss, reply);
                return 0;
            });
            OnGuildEmpty(GuildCopiesReq, (c, role, guild) =>
            {
                var reply = new CMD_PVPServer.CMD_PVP_S_QueryUnionCopy();
                reply.m_copyinfo.AddRange(guild.Copies);
                c.Send(Guild, GuildCopies, reply);
                return 0;
            });
            // A boss fight counts one of the member's fights; its end takes the damage off the
            // boss's HP (none left recorded is a whole boss) and adds it to the member's rank. A
            // fight that fells the boss is won.
            OnGuild<CMD_PVPServer.CMD_PVP_C_UnionBossStart>(GuildBossStart, (c, role, guild, req) =>
            {
                guild.BossFights.TryGetValue(role.Info.u_userid, out uint fights);
                guild.BossFights[role.Info.u_userid] = ++fights;
                var reply = new CMD_PVPServer.CMD_PVP_S_UnionBossStart { u_fightcount = fights, u_physicalpower = role.Info.u_physicalpower, u_physicalpowertime = role.Info.u_physicalpowertime };
                reply.m_heroinfo.AddRange(FightTeam(role, req.u_herouid));
                c.Send(Guild, GuildBossStartAck, reply);
                return 0;
            });
            OnGuild<CMD_PVPServer.CMD_PVP_C_UnionBossEnd>(GuildBossEnd, (c, role, guild, req) =>
            {
                double left = guild.Info.d_bosslefthp > 0 ? guild.Info.d_bosslefthp
                    : MonsterHP(ActivityRules.Table<cylemex.GUILDBOSS_ARRAY, cylemex.GUILDBOSS>("guildboss", a => a.items).Find(b => b.mapid == guild.Info.u_bossid).position1);
                guild.Info.d_bosslefthp = Math.Max(0, left - req.d_damage);
                CMD_PVPServer.msgUnionBossRank rank = guild.BossRank.Find(r => r.u_userid == role.Info.u_userid);
                if (rank == null) guild.BossRank.Add(rank = new CMD_PVPServer.msgUnionBossRank { u_userid = role.Info.u_userid });
                rank.s_nickname = role.Info.s_nickname;
                rank.u_level = role.Info.u_level;
                rank.d_damage += req.d_damage;
                rank.d_last_damage = req.d_damage;
                if (guild.Info.d_bosslefthp == 0) GuildTaskStep(guild, GuildTaskFights);
                GuildFightAward(c, role, guild);
                c.Send(Guild, GuildBossEndAck, new CMD_PVPServer.CMD_PVP_S_UnionBossEnd { d_bosslefthp = guild.Info.d_bosslefthp });
                return 0;
            });
            // A copy fight counts a fight of the copy; some hero standing at its end is a win, with
            // 3 stars less one for each fallen hero (at least 1), kept when better.
            OnGuild<CMD_PVPServer.CMD_PVP_C_UnionCopyFightStart>(GuildCopyStart, (c, role, guild, req) =>
            {
                CMD_PVPServer.msgUnionCopyInfo copy = guild.Copies.Find(m => m.u_mapid == req.u_mapid);
                if (copy == null) return NoSuchTask;
                copy.u_fightcount++;
                var reply = new CMD_PVPServer.CMD_PVP_S_UnionCopyFightStart { u_physicalpower = role.Info.u_physicalpower, u_physicalpowertime = role.Info.u_physicalpowertime };
                reply.m_heroinfo.AddRange(FightTeam(role, req.u_herouid));
                c.Send(Guild, GuildCopyStartAck, reply);
                return 0;
            });
            OnGuild<CMD_PVPServer.CMD_PVP_C_UnionCopyFightEnd>(GuildCopyEnd, (c, role, guild, req) =>
            {
                CMD_PVPServer.msgUnionCopyInfo copy = guild.Copies.Find(m => m.u_mapid == req.u_mapid);
                if (copy == null) return NoSuchTask;
                int standing = req.d_herohp.FindAll(hp => hp > 0).Count;
                if (standing > 0)
                {
                    copy.u_star = Math.Max(copy.u_star, Stars(req.d_herohp));
                    GuildTaskStep(guild, GuildTaskFights);
                }
                GuildFightAward(c, role, guild);
                c.Send(Guild, GuildCopyEndAck, new CMD_PVPServer.CMD_PVP_S_UnionCopyFightEnd { u_iswin = standing > 0 ? 1u : 0u, m_copyinfo = copy });
                return 0;
            });
            OnGuildEmpty(GuildSkillsReq, (c, role, guild) =>
            {
                var reply = new CMD_PVPServer.CMD_PVP_S_QueryUnionSkill();
                reply.u_level.AddRange(guild.SkillLevels);
                c.Send(Guild, GuildSkills, reply);
                return 0;
            });
            OnGuild<CMD_PVPServer.CMD_PVP_C_UpgradeUnionSkill>(GuildSkillUp, (c, role, guild, req) =>
            {
                int index = (int)req.u_skillid - 1;
                if (index < 0 || index >= guild.SkillLevels.Count) return NoSuchTask;
                guild.SkillLevels[index]++;
                var reply = new CMD_PVPServer.CMD_PVP_S_UpgradeUnionSkill { u_unioncoin = role.Info.u_unioncoin };
                reply.u_level.AddRange(guild.SkillLevels);
                c.Send(Guild, GuildSkillUpAck, reply);
                return 0;
            });
            OnGuild<CMD_PVPServer.CMD_PVP_C_UnionBuffOperate>(GuildBuff, (c, role, guild, req) =>
            {
                if (req.u_operate == 1 && !guild.Info.m_buff.Exists(b => b.u_buffid == req.u_buffid))
                    guild.Info.m_buff.Add(new CMD_PVPServer.msgUnionBuff { u_buffid = req.u_buffid, u_starttime = Now() });
                var reply = new CMD_PVPServer.CMD_PVP_S_UnionBuffOperate();
                reply.m_buff.AddRange(guild.Info.m_buff);
                c.Send(Guild, GuildBuffAck, reply);
                return 0;
            });
            OnGuild<CMD_PVPServer.CMD_PVP_C_BuildingInvest>(GuildInvest, (c, role, guild, req) =>
            {
                // The price and the experience it brings: the GUILDBUILDCOST row (tools/DataConfig).
                if (!m_InvestCosts.TryGetValue(req.u_costid, out uint[] cost)) return NoSuchTask;
                int index = (int)req.u_buildingid - 1;
                if (index < 0 || index >= guild.Info.u_buildingexp.Count) return NoBuilding;
                if (role.Info.u_gold < cost[0]) return NotEnoughGold;
                if (role.Info.u_diamond < cost[1]) return NotEnoughDiamonds;
                role.Info.u_gold -= cost[0];
                role.Info.u_diamond -= cost[1];
                guild.Info.u_buildingexp[index] += cost[2];
                guild.Info.u_unionexp += cost[2];
                GuildTaskStep(guild, GuildTaskInvestments);
                c.Send(Guild, GuildInvestAck, new CMD_PVPServer.CMD_PVP_S_BuildingInvest { u_gold = role.Info.u_gold, u_diamond = role.Info.u_diamond });
                var ntf = new CMD_PVPServer.CMD_PVP_S_UnionExpNotify { u_unionlevel = guild.Info.u_unionlevel, u_unionexp = guild.Info.u_unionexp };
                ntf.u_buildingexp.AddRange(guild.Info.u_buildingexp);
                foreach (var m in guild.Info.m_member) { Role r = FindRole(m.u_userid); if (r != null) Push(r, Guild, GuildExpNtf, ntf); }
                return 0;
            });
            OnGuild<CMD_PVPServer.CMD_PVP_C_BuildingUpgrade>(GuildBuildingUp, (c, role, guild, req) =>
            {
                // A level takes the experience of the building's GUILDBUILD row.
                int index = (int)req.u_buildingid - 1;
                if (index < 0 || index >= guild.Info.u_buildinglevel.Count) return NoBuilding;
                uint need = BuildingExp(guild.Info.u_buildinglevel[index]);
                if (guild.Info.u_buildingexp[index] < need) return NoBuilding;
                guild.Info.u_buildingexp[index] -= need;
                guild.Info.u_buildinglevel[index]++;
                var reply = new CMD_PVPServer.CMD_PVP_S_BuildingUpgrade();
                reply.u_buildinglevel.AddRange(guild.Info.u_buildinglevel);
                reply.u_buildingexp.AddRange(guild.Info.u_buildingexp);
                c.Send(Guild, GuildBuildingUpAck, reply);
                return 0;
            });
        }

        /// <summary>
        /// One more of what the guild's chosen tasks of that type count (GUILDTASK rows): a task
        /// that reaches its times is pushed to the members online as finished.
        /// </summary>
        void GuildTaskStep(GuildState guild, uint type)
        {
            foreach (uint id in guild.Info.u_taskid)
            {
                cylemex.GUILDTASK task = GuildTaskRow(id);
                guild.TaskProgress.TryGetValue(id, out uint progress);
                if (task == null || task.type != type || progress >= task.times) continue;
                guild.TaskProgress[id] = ++progress;
                if (progress < task.times) continue;
                foreach (var m in guild.Info.m_member) { Role r = FindRole(m.u_userid); if (r != null) Push(r, Guild, GuildTaskFinishNtf, new CMD_PVPServer.CMD_PVP_S_UnionTaskFinish { u_taskid = id }); }
            }
        }

        static cylemex.GUILDTASK GuildTaskRow(uint id)
        {
            return ActivityRules.Table<cylemex.GUILDTASK_ARRAY, cylemex.GUILDTASK>("guildtask", a => a.items).Find(t => t.taskid == id);
        }

        /// <summary>A guild fight's award, pushed before its end's reply: gold, guild coins and the
        /// member's contribution, with the totals.</summary>
        void GuildFightAward(Client c, Role role, GuildState guild)
        {
            role.Info.u_gold += GuildFightGold;
            role.Info.u_unioncoin += GuildFightCoins;
            CMD_PVPServer.msgUnionMember member = guild.Info.m_member.Find(m => m.u_userid == role.Info.u_userid);
            if (member != null) member.u_contribution += GuildFightCoins;
            c.Send(Guild, GuildFightAwardNtf, new CMD_PB_S_CommonAwardNotify
            {
                m_award = new msgMapAward { u_addgold = GuildFightGold }, u_gold = role.Info.u_gold, u_unioncoin = role.Info.u_unioncoin,
                u_contribution = member != null ? member.u_contribution : 0,
            });
        }

        /// <summary>The role joins the guild as a member; its guild info follows while online.</summary>
        CMD_PVPServer.msgUnionMember Admit(GuildState guild, Role role)
        {
            guild.Applicants.Remove(role.Info.u_userid);
            foreach (GuildState g in m_Guilds.Values) g.Applicants.Remove(role.Info.u_userid);
            var member = MemberOf(role, GradeMember);
            guild.Info.m_member.Add(member);
            role.GuildId = guild.Info.u_unionid;
            PushGuildInfo(role);
            return member;
        }
        #endregion

        #region Goddess
        // CSGoddessMgr's pairs (CMD_GAME_SERVER). The goddess is the server's, one for every
        // player: a donation (GoddessDonateGold gold) gives her GoddessDonateExp exp, and the
        // player as much contribution (user attributes 5109 the donations, 5110 the
        // contribution). At the exp of her GODDESSLEVEL row she rises a level and every player
        // gets the level's buff: type, value and seconds from the row (tools/DataConfig).
        const uint GoddessDonateGold = 1000, GoddessDonateExp = 10;
        const int AttrGoddessDonate = (int)enumAttrList.e_AttrGoddessDonate, AttrGoddessContr = (int)enumAttrList.e_AttrGoddessContr, UserAttrChangeNtf = 83;
        // GODDESSLEVEL rows: level → exp to the next level, buff type, buff value, seconds, the
        // hero the buff names (buff type 2).
        static readonly Dictionary<uint, uint[]> m_GoddessLevels = new Dictionary<uint, uint[]>
        {
            [1] = new uint[] { 20, 1, 5, 3600, 0 }, [2] = new uint[] { 50, 2, 5, 3600, 110001 }, [3] = new uint[] { 100, 3, 10, 3600, 0 },
            [4] = new uint[] { 200, 3, 15, 3600, 0 },
        };
        uint m_GoddessLevel = 1, m_GoddessExp;

        void RegisterGoddess()
        {
            OnEmpty(Goddess, (int)CMD_GAME_SERVER.SUB_C_GS_GAME_QUERYGODDESSINFO_REQ, c =>
                c.Send(Goddess, (int)CMD_GAME_SERVER.SUB_S_GS_GAME_QUERYGODDESSINFO_ACK, new CMD_GS_S_QueryGoddessInfoAck { level = m_GoddessLevel, exp = m_GoddessExp }));
            OnEmpty(Goddess, (int)CMD_GAME_SERVER.SUB_C_GS_GAME_NEWGODDESSLEVEL_REQ, c =>
            {
                Role role = c.Role;
                var ack = new CMD_GS_S_NewbeeProcessAck();
                if (role == null) ack.error = (int)BadDynamicPass;
                else if (role.Info.u_gold < GoddessDonateGold) ack.error = (int)NotEnoughGold;
                else
                {
                    role.Info.u_gold -= GoddessDonateGold;
                    PushUserInfo(role, msgUserInfo.UserInfoType.GOLD);
                    role.Attrs.TryGetValue(AttrGoddessDonate, out ulong donated);
                    role.Attrs.TryGetValue(AttrGoddessContr, out ulong contribution);
                    role.Attrs[AttrGoddessDonate] = donated + GoddessDonateGold;
                    role.Attrs[AttrGoddessContr] = contribution + GoddessDonateExp;
                    var attrs = new CMD_GS_S_UserAttrChangeNtf();
                    attrs.o_attr_list.Add(new msgUserAttr { attr_key = AttrGoddessDonate, attr_value = role.Attrs[AttrGoddessDonate] });
                    attrs.o_attr_list.Add(new msgUserAttr { attr_key = AttrGoddessContr, attr_value = role.Attrs[AttrGoddessContr] });
                    Push(role, User, UserAttrChangeNtf, attrs);
                    m_GoddessExp += GoddessDonateExp;
                    if (m_GoddessLevels.TryGetValue(m_GoddessLevel, out uint[] row) && m_GoddessExp >= row[0]) GoddessLevelUp(row);
                }
                c.Send(Goddess, (int)CMD_GAME_SERVER.SUB_S_GS_GAME_NEWGODDESSLEVEL_ACK, ack);
            });
        }

        void GoddessLevelUp(uint[] row)
        {
            m_GoddessExp -= row[0];
            m_GoddessLevel++;
            uint expires = Now() + row[3];
            foreach (Role r in AllRoles())
            {
                r.GoddessBuffs.RemoveAll(b => b.buff_type == row[1] || b.expired_ts <= Now());
                r.GoddessBuffs.Add(new msgGoddessBuff { buff_type = row[1], buff_value = row[2], param1 = (uint)eGodessBuffOwener.eGODDESS_BUFF_OWENER_HERO, param2 = row[4], expired_ts = expires });
                // The push holds the buff's seconds; the client adds them to its server time.
                Push(r, Goddess, (int)CMD_GAME_SERVER.SUB_S_GS_GODDESS_BUFF_INFO, new msgGoddessBuff { buff_type = row[1], buff_value = row[2], param1 = (uint)eGodessBuffOwener.eGODDESS_BUFF_OWENER_HERO, param2 = row[4], expired_ts = row[3] });
            }
            SystemMessage(EChatType.GoddessLevelUpChat, string.Format("The goddess reached level {0}.", m_GoddessLevel));
        }

        /// <summary>The role's goddess buffs still running, for the login's extra data (expiry absolute).</summary>
        msgGoddessBuffList GoddessBuffList(Role role)
        {
            var list = new msgGoddessBuffList();
            role.GoddessBuffs.RemoveAll(b => b.expired_ts <= Now());
            foreach (msgGoddessBuff buff in role.GoddessBuffs) ProtoBuf.Extensible.AppendValue(list, 1, buff);
            return list;
        }
        #endregion
}
}
