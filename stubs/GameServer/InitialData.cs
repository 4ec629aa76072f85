// Stand-in game server: the initial data queries that the client sends once it has entered the
// server (GUISelectServerPopUp.EnterGame, HeroBagManager's last hero bag page, MainCtroller
// .RequestData), each answered from the role's state (Role, Account.cs), and the guide step the
// client reports. The role's starting state is made here when the role is created.
using System.Collections.Generic;
using System.IO;
using CMD_GameServer;
using CMD_PVPServer;
using PublicMessage;

namespace StandIn
{
    public partial class StandInServer
    {
        const int User = (int)CMD_USER.QueryInfo_CMD, Hero = (int)CMD_HERO.CMD_Hero_Name, ItemBag = (int)MsgType.MSG_S2C_ITEM_BAG,
            Map = (int)CMD_GS.CMD_MOUDLE_MAP, Tower = (int)CMD_TOWER.CMD_TOWER_Name, Dispatch = (int)MSG.MSG_DISPATCH;
        // Main codes the client writes as literals: the guild (GuildManager) and the RMB shop
        // (RMBShopManager).
        const int Guild = 232, RMBShop = 214;
        // The user info notice (NTFManager): the role's info with the changed fields marked.
        const int UserInfoNtf = 82;
        // Sub codes the client writes as literals or keeps private: the outside fetter query
        // (HeroFetterManager), the guide step (CSGuideMgr), the guild info (GuildManager), the
        // payment records (RMBShopManager), the tower info (SkinTowerSubSystem).
        const int OutsideFetterQuery = 19, GuideStepReq = 64, GuideStepAck = 65, GuildInfoReq = 1,
            PaymentReq = 9, PaymentAck = 10, TowerInfoReq = 1, TowerInfoAck = 2;
        // The user attribute that holds the guide step (CSGuideMgr).
        const int AttrGuideStep = 5060, AttrLoginDays = 5003;

        void RegisterInitialData()
        {
            On<CMD_GS_C_QueryHeroBag>(Hero, (int)CMD_HeroBag.HeroBag_Query_C, (c, req) =>
            {
                // One page, the last (the client runs its follow-up queries on it).
                var reply = new CMD_GS_S_QueryHeroBag { u_issendover = 1 };
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                if (role != null) reply.m_baseheroinfo.AddRange(role.Heroes);
                c.Send(Hero, (int)CMD_HeroBag.HeroBag_Query_S, reply);
                if (role != null) HeroSendCollection(c, role);
            });
            On<CMD_GS_C_QueryItemBag>(ItemBag, (int)MsgDataType.QueryItemBag, (c, req) =>
            {
                // u_bagtype 0 is every bag; another asks for the items of that bag type only.
                var reply = new CMD_GS_S_QueryItemBag { u_issendover = 1 };
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                if (role != null)
                    foreach (msgItemInfo item in role.Items)
                        if (req.u_bagtype == 0 || BagTypeOf(item.u_itemid) == req.u_bagtype) reply.m_iteminfo.Add(item);
                c.Send(ItemBag, (int)MsgDataType.QueryItemBagResult, reply);
            });
            On<CMD_GS_C_QueryMapInfo>(Map, (int)GameServerSubCmd.CMD_SUB_GS_C_QUERY_MAP_INFO, (c, req) =>
            {
                var reply = new CMD_GS_S_QueryMapInfo();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else { reply.m_usermapinfo.AddRange(role.Maps); reply.m_userchapterinfo.AddRange(role.Chapters); }
                c.Send(Map, (int)GameServerSubCmd.CMD_SUB_GS_S_QUERY_MAP_INFO, reply);
            });
            On<CMD_GS_C_QueryHookInfo>(Map, (int)GameServerSubCmd.CMD_SUB_GS_C_QUERY_HOOK_INFO, (c, req) =>
            {
                var reply = new CMD_GS_S_QueryHookInfo();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else
                {
                    reply.u_mapid = role.HookMap;
                    reply.u_heroid.AddRange(role.HookHeroes);
                    reply.u_itemhooktime = role.HookTime;
                    reply.u_treasurehooktime = role.HookTime;
                }
                c.Send(Map, (int)GameServerSubCmd.CMD_SUB_GS_S_QUERY_HOOK_INFO, reply);
            });
            On<CMD_GS_C_QueryUserAttrReq>(User, 9, (c, req) =>
            {
                // Key 0 is every attribute; another key asks for that one.
                var reply = new CMD_GS_S_QueryUserAttrAck { n_attr_key = (uint)req.n_attr_key };
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else
                    foreach (var attr in role.Attrs)
                        if (req.n_attr_key == 0 || attr.Key == req.n_attr_key) reply.o_attr_list.Add(new msgUserAttr { attr_key = attr.Key, attr_value = attr.Value });
                c.Send(User, (int)CMD_USER.SubCmd_QueryUserAttrAck, reply);
            });
            // MainCtroller.RequestBattleArray sends a CMD_GS_C_MapFightEnd here: its first two
            // fields are those of CMD_GS_C_QueryBattleArray, the message of this pair.
            On<CMD_GS_C_QueryBattleArray>(User, (int)CMD_USER.SubCmd_QueryBattleArray, (c, req) =>
            {
                var reply = new CMD_GS_S_QueryBattleArray();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else reply.m_userbattlearray = role.BattleArray;
                c.Send(User, (int)CMD_USER.SubCmd_QueryBattleArrayAck, reply);
            });
            On<CMD_GS_C_QueryDispatchInfo>(Dispatch, (int)CMD_GC_DISPATCH.SUB_GC_OPENSENDTASK, (c, req) =>
            {
                var reply = new CMD_GS_S_QueryDispatchInfo();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else reply.m_dispatchinfo.AddRange(role.DispatchTasks);
                c.Send(Dispatch, (int)CMD_GS_DISPATCH.SUB_GS_OPENSENDTASK, reply);
            });
            On<CMD_GS_C_QueryOutsideFetter>(Hero, OutsideFetterQuery, (c, req) =>
            {
                var reply = new CMD_GS_S_QueryOutsideFetter();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else reply.m_outsidefetter = role.OutsideFetter;
                c.Send(Hero, (int)CMD_HERO.SubCmd_QueryOutsideFetterResponse, reply);
            });
            On<CMD_GS_C_QueryTowerInfo>(Tower, TowerInfoReq, (c, req) =>
            {
                var reply = new CMD_GS_S_QueryTowerInfo();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else { reply.u_floor = role.TowerFloor; reply.u_waterdrop = role.WaterDrop; reply.u_waterdroptime = role.WaterDropTime; }
                c.Send(Tower, TowerInfoAck, reply);
            });
            On<CMD_GS_C_QueryPaymentReq>(RMBShop, PaymentReq, (c, req) =>
            {
                var reply = new CMD_GS_S_QueryPaymentAck();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else reply.m_order_record.AddRange(role.PaidShopItems);
                c.Send(RMBShop, PaymentAck, reply);
            });
            // The guild info query (232/1) is answered in Social.cs.
            On<CMD_GS_C_NewbeeProcessReq>(User, GuideStepReq, (c, req) =>
            {
                var reply = new CMD_GS_S_NewbeeProcessAck();
                if (c.Role == null) reply.error = (int)BadDynamicPass;
                else c.Role.Attrs[AttrGuideStep] = req.id;
                c.Send(User, GuideStepAck, reply);
                // The client learns the stored step from the attribute notification (Tasks.cs).
                if (reply.error == 0) c.Send(User, AttrChangeNtf, new CMD_GS_S_UserAttrChangeNtf { o_attr_list = { new msgUserAttr { attr_key = AttrGuideStep, attr_value = req.id } } });
            });
        }

        /// <summary>For a handler whose request has no message.</summary>
        void OnEmpty(int main, int sub, System.Action<Client> handler)
        {
            m_Handlers[(main << 16) | sub] = (c, body) => handler(c);
        }

        /// <summary>
        /// The role the client entered with, when the request names it (its user id and the
        /// account's dynamic password); else null.
        /// </summary>
        static Role RoleOf(Client c, uint userId, string dynamicPass)
        {
            if (c.Role == null || c.Role.Info.u_userid != userId || c.Account.DynamicPass != dynamicPass) return null;
            return c.Role;
        }

        // The hero, item, stage and tower ids of the starting role: rows of the DataConfig tables
        // (tools/DataConfig).
        static readonly uint[] StartHeroes = { 110001, 110002, 110003 };
        // Item id, count, bag type (goodsitem_info's bag_type).
        static readonly uint[,] StartItems = { { 120001, 1, 1 }, { 127008, 20, 2 }, { 127016, 3, 2 },
            // The hero jobs' materials: exp potions, break stones, aura stones, a draw ticket.
            { 127001, 10, 2 }, { 127002, 4, 2 }, { 127007, 2, 2 }, { 127018, 1, 2 } };
        const uint FirstStage = 170001, FirstChapter = 1;
        const uint StartHeadId = 230001, StartHeadFrame = 240001;

        static uint BagTypeOf(uint itemId)
        {
            for (int i = 0; i < StartItems.GetLength(0); i++)
                if (StartItems[i, 0] == itemId) return StartItems[i, 2];
            return 0;
        }

        /// <summary>
        /// A new role's starting state: the first head and frame, the bag sizes, three heroes at
        /// level 1 in the map, idle and arena teams, a weapon and two stacks of materials, the
        /// first stage of the first chapter played with three stars and the idle team hooking on
        /// it, one login day, the guide step not yet reported, the tower not climbed, no dispatch
        /// task, no payment, no guild, a welcome mail.
        /// it, one login day, the guide step not yet reported, the tower not climbed, the dispatch
        /// board and the achievement stages reached (Tasks.cs), no payment, no guild.
        /// </summary>
        void FillNewRole(Role role)
        {
            role.Info.u_headid = StartHeadId;
            role.Info.u_headframe = StartHeadFrame;
            // The item bags' sizes (equipment, props, equipment chips, hero chips) and the gold
            // bought today by each of the three offers.
            role.Info.u_itembagcapacity.AddRange(new uint[] { 100, 100, 100, 100 });
            role.Info.u_buygoldcount.AddRange(new uint[] { 0, 0, 0 });
            foreach (uint heroId in StartHeroes)
            {
                var hero = new msgBaseHeroInfo { u_uniqueid = role.NewUid(), u_heroid = heroId, u_level = 1, u_skilllevel_exclusive = 1, u_skilllevel_passive = 1, u_skilllevel_ultimate = 1 };
                role.Heroes.Add(hero);
                role.BattleArray.u_map.Add(hero.u_uniqueid);
                role.BattleArray.u_hook.Add(hero.u_uniqueid);
                role.BattleArray.u_arenadef.Add(hero.u_uniqueid);
                role.HookHeroes.Add(heroId);
            }
            for (int i = 0; i < StartItems.GetLength(0); i++)
                role.Items.Add(new msgItemInfo { u_uniqueid = role.NewUid(), u_itemid = StartItems[i, 0], u_count = StartItems[i, 1], u_level = StartItems[i, 2] == 1 ? 1u : 0u, u_collecttime = Now() });
            role.Maps.Add(new msgUserMapInfo { u_mapid = FirstStage, u_star = 3, u_fightcount = 1 });
            role.Chapters.Add(new msgUserChapterInfo { u_chapterid = FirstChapter });
            role.HookMap = FirstStage;
            role.HookTime = Now();
            role.Attrs[AttrLoginDays] = 1;
            role.WaterDropTime = Now();
            role.Mails.Add(WelcomeMail(role));
            FillNewRoleItems(role);
            FillNewRoleTasks(role);
            // Five firecrackers, the festival counter of the festival materials activity.
            role.Attrs[(int)GameCmd.enumUserAttribute.ATTRIBUTE_14] = 5;
            // Five water drops for the skin tower's fights.
            role.WaterDrop = 5;
        }
    
        static CMD_GS_S_UpdateUserInfoNtf UserInfoChange(Role role, msgUserInfo.UserInfoType[] fields)
        {
            var ntf = new CMD_GS_S_UpdateUserInfoNtf { user_info = role.Info };
            foreach (msgUserInfo.UserInfoType field in fields) ntf.mask |= 1UL << (int)field;
            return ntf;
        }

        /// <summary>Tells the client that these fields of its user info changed (203/82).</summary>
        static void SendUserInfo(Client c, params msgUserInfo.UserInfoType[] fields)
        {
            if (fields.Length > 0) c.Send(User, UserInfoNtf, UserInfoChange(c.Role, fields));
        }
}
}
