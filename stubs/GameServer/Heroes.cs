// Stand-in game server: the hero jobs — the hero bag (expand, lock, level and break through, star,
// skill, equipment, devour, decompose), the outside fetters, the card draw and the hero archive
// (collection info, likes, comments). Each reply is filled from the request and the role: the hero
// changed, the heroes and items used removed, the gold, diamonds and hero coin spent or gained. What
// the role can't afford is refused with the error code the client shows (ESessionError_<code>).
// Changed items and gold reach the client as an item bag page and a user info notification; the
// role's hero collection goes with its hero bag (InitialData.cs). The costs are those of the
// DataConfig rows the client reads (tools/DataConfig): they stand below as constants beside the
// rows they mirror.
using System;
using System.Collections.Generic;
using System.Linq;
using CMD_GameServer;
using PublicMessage;

namespace StandIn
{
    public partial class StandInServer
    {
        const int HeroBagMain = (int)CMD_ID.ID_HeroBag_Base, HeroArchiveMain = (int)MSG_MAINID.MSG_MAINID_GAMESERVER;
        // Sub codes the client keeps private: the outside fetters' change (HeroFetterManager) and
        // hero decomposition (HeroDecomposeManager), under the hero main code.
        const int HeroFetterModifyReq = 21, HeroFetterModifyAck = 22, HeroDecomposeReq = 23, HeroDecomposeAck = 24;
        // The user info notification (NTFManager): the fields of msgUserInfo marked in its mask.
        const int HeroUserMain = (int)CMD_USER.QueryInfo_CMD;

        public const uint HeroNoDiamond = 30, HeroBagCapped = 31, HeroNoGold = 32, HeroNoMaterials = 33, HeroNotOwned = 34, HeroNoFreeDraw = 35;

        // The hero bag: 5 places a purchase, at most 40 purchases; the k-th purchase costs 10, 30,
        // 50 and then 100 diamonds (UserManager.GetExpandHeroBagNeedDiamond).
        const uint HeroBagPlaces = 5, HeroBagMaxBuys = 40;
        // herolevel: the break-through's gold at each level (lv_gold); an exp item (item_num 6)
        // gives a level.
        static readonly Dictionary<uint, uint> HeroBreakGold = new Dictionary<uint, uint> { { 1, 1000 } };
        // heromerge: the hero one star up and the gold it takes (star, lv_gold).
        static readonly Dictionary<uint, (uint Star, uint Gold)> HeroStarUp = new Dictionary<uint, (uint, uint)> { { 110001, (110011, 2000) } };
        // skilllevel: a skill's next level costs 100 gold a level (lv_gold); a skill's place among
        // its hero's three (skill_str) is the last digit of its id.
        const uint HeroSkillGoldPerLevel = 100;
        // heroeat: devouring a level costs this gold (lv_gold); the items go with the request.
        const uint HeroDevourGold = 1000;
        // Decomposing a hero gives this hero coin.
        const uint HeroCoinPerHero = 10;
        // The draw (setting 30, 56, 57): the free draw comes back after 30 minutes; one draw and ten
        // draws cost these diamonds; the heroes drawn come from the pool's heroes (gamble) in turn.
        const uint HeroFreeDrawSeconds = 30 * 60, HeroOneDrawDiamond = 100, HeroTenDrawDiamond = 900;
        static readonly uint[] HeroDrawPool = { 110001, 110002, 110003, 116001, 116002 };
        // Comments a page of the archive's comment list.
        const int HeroCommentPage = 10;

        // The archive's likes and comments of each hero (hero id), over every player.
        readonly Dictionary<uint, HashSet<uint>> m_HeroLikes = new Dictionary<uint, HashSet<uint>>();
        readonly Dictionary<uint, List<stHeroCommentInfo>> m_HeroComments = new Dictionary<uint, List<stHeroCommentInfo>>();
        readonly Dictionary<(uint Hero, uint User), HashSet<uint>> m_HeroCommentLikes = new Dictionary<(uint, uint), HashSet<uint>>();
        int m_HeroDraws;

        void RegisterHeroes()
        {
            On<CMD_GS_C_ExtendHeroBag>(HeroBagMain, (int)CMD_HeroBag.HeroBag_Extend_C, (c, req) =>
            {
                var reply = new CMD_GS_S_ExtendHeroBag();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                uint cost = 0;
                for (uint k = 1; role != null && k <= req.u_count; k++) cost += HeroBagPrice(role.Info.u_herobagbuycount + k);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else if (req.u_count == 0 || role.Info.u_herobagbuycount + req.u_count > HeroBagMaxBuys) reply.u_errorcode = HeroBagCapped;
                else if (role.Info.u_diamond < cost) reply.u_errorcode = HeroNoDiamond;
                else
                {
                    role.Info.u_diamond -= cost;
                    role.Info.u_herobagbuycount += req.u_count;
                    role.Info.u_herobagcapacity += req.u_count * HeroBagPlaces;
                    reply.u_diamond = role.Info.u_diamond;
                    reply.u_herobagbuycount = role.Info.u_herobagbuycount;
                    reply.u_herobagcapacity = role.Info.u_herobagcapacity;
                }
                c.Send(HeroBagMain, (int)CMD_HeroBag.HeroBag_Extend_S, reply);
            });
            On<CMD_GS_C_HeroLock>(HeroBagMain, (int)CMD_HeroBag.HeroBag_Lock_C, (c, req) =>
            {
                var reply = new CMD_GS_S_HeroLock { u_herouid = req.u_herouid };
                msgBaseHeroInfo hero = HeroOf(c, req.u_userid, req.s_dynamicpass, req.u_herouid, out uint error);
                if (hero == null) reply.u_errorcode = error;
                else reply.u_islock = hero.u_islock = req.u_islock;
                c.Send(HeroBagMain, (int)CMD_HeroBag.HeroBag_Lock_S, reply);
            });
            // Type 1 levels up: a level for each exp item; type 2 breaks through the hero's level.
            On<CMD_GS_C_HeroUpgradeLevel>(HeroBagMain, (int)CMD_HeroBag.HeroBag_Upgrade_Level_C, (c, req) =>
            {
                var reply = new CMD_GS_S_HeroUpgradeLevel();
                msgBaseHeroInfo hero = HeroOf(c, req.u_userid, req.s_dynamicpass, req.u_uniqueid, out uint error);
                uint gold = 0;
                if (hero != null && req.u_upgradetype == 2) HeroBreakGold.TryGetValue(hero.u_level, out gold);
                if (hero == null) reply.u_errorcode = error;
                else if (c.Role.Info.u_gold < gold) reply.u_errorcode = HeroNoGold;
                else if (req.u_itemuid.Count == 0 || !HeroHasItems(c.Role, req.u_itemuid, req.u_itemcount)) reply.u_errorcode = HeroNoMaterials;
                else
                {
                    if (req.u_upgradetype == 2) hero.u_breaklevel = hero.u_level;
                    else hero.u_level += (uint)req.u_itemcount.Sum(n => (long)n);
                    HeroSpend(c, gold, req.u_itemuid, req.u_itemcount);
                    reply.m_heroinfo = HeroInfoOf(c.Role, hero);
                    reply.u_itemuid.AddRange(req.u_itemuid);
                    reply.u_itemcount.AddRange(req.u_itemcount);
                }
                c.Send(HeroBagMain, (int)CMD_HeroBag.HeroBag_Upgrade_Level_S, reply);
            });
            On<CMD_GS_C_HeroUpgradeStar>(HeroBagMain, (int)CMD_HeroBag.HeroBag_Upgrade_Star_C, (c, req) =>
            {
                var reply = new CMD_GS_S_HeroUpgradeStar();
                msgBaseHeroInfo hero = HeroOf(c, req.u_userid, req.s_dynamicpass, req.u_uniqueid, out uint error);
                (uint Star, uint Gold) next = default;
                if (hero == null) reply.u_errorcode = error;
                else if (!HeroStarUp.TryGetValue(hero.u_heroid, out next) || req.u_herouid.Count == 0
                    || req.u_herouid.Any(uid => uid == hero.u_uniqueid || !c.Role.Heroes.Exists(h => h.u_uniqueid == uid))
                    || !HeroHasItems(c.Role, req.u_itemuid, req.u_itemcount)) reply.u_errorcode = HeroNoMaterials;
                else if (c.Role.Info.u_gold < next.Gold) reply.u_errorcode = HeroNoGold;
                else
                {
                    hero.u_heroid = next.Star;
                    HeroRemove(c.Role, req.u_herouid);
                    HeroSpend(c, next.Gold, req.u_itemuid, req.u_itemcount);
                }
                c.Send(HeroBagMain, (int)CMD_HeroBag.HeroBag_Upgrade_Star_S, reply);
            });
            On<CMD_GS_C_HeroSkillUpgrade>(HeroBagMain, (int)CMD_HeroBag.HeroBag_Skill_Upgrade_C, (c, req) =>
            {
                var reply = new CMD_GS_S_HeroSkillUpgrade();
                msgBaseHeroInfo hero = HeroOf(c, req.u_userid, req.s_dynamicpass, req.u_uniqueid, out uint error);
                uint place = req.u_skillid % 10;
                uint level = hero == null ? 0 : place == 1 ? hero.u_skilllevel_exclusive : place == 2 ? hero.u_skilllevel_passive : hero.u_skilllevel_ultimate;
                if (hero == null) reply.u_errorcode = error;
                else if (c.Role.Info.u_gold < level * HeroSkillGoldPerLevel) reply.u_errorcode = HeroNoGold;
                else
                {
                    reply.u_skilllevel = level + 1;
                    if (place == 1) hero.u_skilllevel_exclusive = level + 1;
                    else if (place == 2) hero.u_skilllevel_passive = level + 1;
                    else hero.u_skilllevel_ultimate = level + 1;
                    HeroSpend(c, level * HeroSkillGoldPerLevel, req.u_itemuid, req.u_itemcount);
                }
                c.Send(HeroBagMain, (int)CMD_HeroBag.HeroBag_Skill_Upgrade_S, reply);
            });
            // Operate type 1 puts the items on (each into the slot of its part, taking it off the
            // hero that wore it), 0 takes them off.
            On<CMD_GS_C_HeroEquipOperate>(HeroBagMain, (int)CMD_HeroBag.HeroBag_Equip_Operate_C, (c, req) =>
            {
                var reply = new CMD_GS_S_HeroEquipOperate();
                msgBaseHeroInfo hero = HeroOf(c, req.u_userid, req.s_dynamicpass, req.u_herouid, out uint error);
                List<msgItemInfo> items = hero == null ? null : req.u_equipuid.Select(uid => c.Role.Items.Find(i => i.u_uniqueid == uid)).ToList();
                if (hero == null) reply.u_errorcode = error;
                else if (items.Contains(null) || items.Any(i => HeroEquipPart(i.u_itemid) == 0)) reply.u_errorcode = HeroNoMaterials;
                else
                {
                    foreach (msgItemInfo item in items)
                    {
                        foreach (msgBaseHeroInfo other in c.Role.Heroes) HeroSetSlot(other, item, 0, false);
                        item.u_equipherouid = req.u_operatetype == 0 ? 0 : hero.u_uniqueid;
                        if (req.u_operatetype != 0) HeroSetSlot(hero, item, item.u_uniqueid, true);
                    }
                    reply.m_heroinfo = HeroInfoOf(c.Role, hero);
                }
                c.Send(HeroBagMain, (int)CMD_HeroBag.HeroBag_Equip_Operate_S, reply);
            });
            // The devoured heroes leave; the hero takes a devour level and each one's aura skill.
            On<CMD_GS_C_HeroDevour>(HeroBagMain, (int)CMD_HeroBag.HeroBag_Devour_C, (c, req) =>
            {
                var reply = new CMD_GS_S_HeroDevour();
                msgBaseHeroInfo hero = HeroOf(c, req.u_userid, req.s_dynamicpass, req.u_uniqueid, out uint error);
                List<msgBaseHeroInfo> eaten = hero == null ? null : c.Role.Heroes.FindAll(h => req.u_herouid.Contains(h.u_uniqueid) && h != hero);
                if (hero == null) reply.u_errorcode = error;
                else if (eaten.Count == 0 || eaten.Count != req.u_herouid.Count || !HeroHasItems(c.Role, req.u_itemuid, req.u_itemcount)) reply.u_errorcode = HeroNoMaterials;
                else if (c.Role.Info.u_gold < HeroDevourGold) reply.u_errorcode = HeroNoGold;
                else
                {
                    hero.u_devour++;
                    foreach (msgBaseHeroInfo h in eaten)
                    {
                        hero.u_devourhero.Add(h.u_heroid);
                        hero.u_devourskilllevel.Add(1);
                    }
                    HeroRemove(c.Role, req.u_herouid);
                    HeroSpend(c, HeroDevourGold, req.u_itemuid, req.u_itemcount);
                    reply.m_heroinfo = HeroInfoOf(c.Role, hero);
                }
                c.Send(HeroBagMain, (int)CMD_HeroBag.HeroBag_Devour_S, reply);
            });
            On<CMD_GS_C_HeroDecompose>(HeroBagMain, HeroDecomposeReq, (c, req) =>
            {
                var reply = new CMD_GS_S_HeroDecompose();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else if (req.u_herouid.Count == 0 || req.u_herouid.Any(uid => !role.Heroes.Exists(h => h.u_uniqueid == uid))) reply.u_errorcode = HeroNotOwned;
                else
                {
                    HeroRemove(role, req.u_herouid);
                    role.Info.u_herocoin += HeroCoinPerHero * (uint)req.u_herouid.Count;
                    reply.u_herouid.AddRange(req.u_herouid);
                    reply.u_herocoin = role.Info.u_herocoin;
                }
                c.Send(HeroBagMain, HeroDecomposeAck, reply);
            });
            On<CMD_GS_C_ModifyOutsideFetter>(HeroBagMain, HeroFetterModifyReq, (c, req) =>
            {
                var reply = new CMD_GS_S_ModifyOutsideFetter();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                msgOutsideFetter fetter = req.m_outsidefetter ?? new msgOutsideFetter();
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else if (fetter.u_map.Concat(fetter.u_arenadef).Any(uid => uid != 0 && !role.Heroes.Exists(h => h.u_uniqueid == uid))) reply.u_errorcode = HeroNotOwned;
                else
                {
                    role.OutsideFetter = fetter;
                    reply.m_outsidefetter = fetter;
                    reply.m_userbattlearray = role.BattleArray;
                }
                c.Send(HeroBagMain, HeroFetterModifyAck, reply);
            });
            On<CMD_GS_C_DrawCard>(ItemBagMain, (int)MsgDataType.DrawCard, (c, req) =>
            {
                var reply = new CMD_GS_S_DrawCard { u_pool = req.u_pool };
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                uint diamonds = req.u_isfree == 1 || req.u_itemuid.Count > 0 ? 0 : req.u_count == 10 ? HeroTenDrawDiamond : HeroOneDrawDiamond * req.u_count;
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else if (req.u_isfree == 1 && (req.u_count != 1 || role.Info.u_freedrawherotime + HeroFreeDrawSeconds > Now())) reply.u_errorcode = HeroNoFreeDraw;
                else if (req.u_itemuid.Count > 0 && (!HeroHasItems(role, req.u_itemuid, req.u_itemcount) || req.u_itemcount.Sum(n => (long)n) != req.u_count)) reply.u_errorcode = HeroNoMaterials;
                else if (role.Info.u_diamond < diamonds) reply.u_errorcode = HeroNoDiamond;
                else
                {
                    if (req.u_isfree == 1) role.Info.u_freedrawherotime = Now();
                    role.Info.u_diamond -= diamonds;
                    HeroSpend(c, 0, req.u_itemuid, req.u_itemcount);
                    for (uint i = 0; i < req.u_count; i++)
                    {
                        var hero = new msgBaseHeroInfo { u_uniqueid = role.NewUid(), u_heroid = HeroDrawPool[m_HeroDraws++ % HeroDrawPool.Length], u_level = 1, u_skilllevel_exclusive = 1, u_skilllevel_passive = 1, u_skilllevel_ultimate = 1 };
                        role.Heroes.Add(hero);
                        reply.m_heroinfo.Add(HeroInfoOf(role, hero));
                    }
                    HeroCollect(role);
                    reply.u_diamond = role.Info.u_diamond;
                    reply.u_freedrawherotime = role.Info.u_freedrawherotime;
                    reply.u_freedrawequiptime = role.Info.u_freedrawequiptime;
                    reply.u_itemuid.AddRange(req.u_itemuid);
                    reply.u_itemcount.AddRange(req.u_itemcount);
                }
                c.Send(ItemBagMain, (int)MsgDataType.DrawCardsResult, reply);
                if (reply.u_errorcode == 0) Achieve(c, role);
            });
            RegisterHeroArchive();
        }

        // The archive's requests name no user: they are the entered role's.
        void RegisterHeroArchive()
        {
            On<CMD_GS_C_HeroCollectInfoReq>(HeroArchiveMain, (int)CMD_SUB_GAMESERVER.CMD_SUB_GS_C_HEROCOLLECTINFOREQ, (c, req) =>
            {
                var reply = new CMD_GS_S_HeroCollectInfoAck();
                if (c.Role == null) reply.error = BadDynamicPass;
                else
                {
                    List<stHeroCommentInfo> comments = HeroCommentsOf(req.hero_id);
                    HashSet<uint> likes = HeroLikesOf(req.hero_id);
                    reply.info = new stHeroCollectInfo
                    {
                        hero_id = req.hero_id,
                        thumbs_up_cnt = (uint)likes.Count,
                        is_thumbs_up = likes.Contains(c.Role.Info.u_userid),
                        comment_cnt = (uint)comments.Count,
                        is_give_comment = comments.Exists(x => x.user_id == c.Role.Info.u_userid),
                    };
                }
                c.Send(HeroArchiveMain, (int)CMD_SUB_GAMESERVER.CMD_SUB_GS_S_HEROCOLLECTINFOACK, reply);
            });
            On<CMD_GS_C_HeroThumbsUpReq>(HeroArchiveMain, (int)CMD_SUB_GAMESERVER.CMD_SUB_GS_C_HEROTHUMBSUPREQ, (c, req) =>
            {
                var reply = new CMD_GS_S_HeroThumbsUpAck();
                if (c.Role == null) reply.error = BadDynamicPass;
                else HeroLikesOf(req.hero_id).Add(c.Role.Info.u_userid);
                c.Send(HeroArchiveMain, (int)CMD_SUB_GAMESERVER.CMD_SUB_GS_S_HEROTHUMBSUPACK, reply);
            });
            // A player's comment on a hero replaces the one given before, and comes first.
            On<CMD_GS_C_HeroGiveCommentReq>(HeroArchiveMain, (int)CMD_SUB_GAMESERVER.CMD_SUB_GS_C_HEROGIVECOMMENTREQ, (c, req) =>
            {
                var reply = new CMD_GS_S_HeroGiveCommentAck();
                if (c.Role == null) reply.error = BadDynamicPass;
                else
                {
                    msgUserInfo user = c.Role.Info;
                    List<stHeroCommentInfo> comments = HeroCommentsOf(req.hero_id);
                    comments.RemoveAll(x => x.user_id == user.u_userid);
                    comments.Insert(0, new stHeroCommentInfo { user_id = user.u_userid, nick = user.s_nickname, level = user.u_level, icon = user.u_headid, icon_frame = user.u_headframe, comment = req.comment, comment_ts = Now() });
                    m_HeroCommentLikes.Remove((req.hero_id, user.u_userid));
                }
                c.Send(HeroArchiveMain, (int)CMD_SUB_GAMESERVER.CMD_SUB_GS_S_HEROGIVECOMMENTACK, reply);
            });
            On<CMD_GS_C_HeroCommentListReq>(HeroArchiveMain, (int)CMD_SUB_GAMESERVER.CMD_SUB_GS_C_HEROCOMMENTLISTREQ, (c, req) =>
            {
                var reply = new CMD_GS_S_HeroCommentListAck();
                foreach (stHeroCommentInfo comment in HeroCommentsOf(req.hero_id).Skip((int)Math.Min(req.start_index, int.MaxValue)).Take(HeroCommentPage))
                {
                    m_HeroCommentLikes.TryGetValue((req.hero_id, comment.user_id), out HashSet<uint> likes);
                    reply.comment_list.Add(new stHeroCommentInfo
                    {
                        user_id = comment.user_id, nick = comment.nick, level = comment.level, icon = comment.icon, icon_frame = comment.icon_frame,
                        comment = comment.comment, comment_ts = comment.comment_ts, thumbs_up_cnt = (uint)(likes?.Count ?? 0),
                        is_thumbs_up = likes != null && c.Role != null && likes.Contains(c.Role.Info.u_userid),
                    });
                }
                c.Send(HeroArchiveMain, (int)CMD_SUB_GAMESERVER.CMD_SUB_GS_S_HEROCOMMENTLISTACK, reply);
            });
            On<CMD_GS_C_HeroCommentThumbsUpReq>(HeroArchiveMain, (int)CMD_SUB_GAMESERVER.CMD_SUB_GS_C_HEROCOMMENTTHUMBSUPREQ, (c, req) =>
            {
                var reply = new CMD_GS_S_HeroCommentThumbsUpAck();
                if (c.Role == null) reply.error = BadDynamicPass;
                else if (!HeroCommentsOf(req.hero_id).Exists(x => x.user_id == req.user_id)) reply.error = HeroNotOwned;
                else
                {
                    if (!m_HeroCommentLikes.TryGetValue((req.hero_id, req.user_id), out HashSet<uint> likes))
                        m_HeroCommentLikes[(req.hero_id, req.user_id)] = likes = new HashSet<uint>();
                    likes.Add(c.Role.Info.u_userid);
                }
                c.Send(HeroArchiveMain, (int)CMD_SUB_GAMESERVER.CMD_SUB_GS_S_HEROCOMMENTTHUMBSUPACK, reply);
            });
        }

        const int ItemBagMain = (int)MsgType.MSG_S2C_ITEM_BAG;
        // The hero collection notification (NTFManager) and the handbook entry of each hero
        // (hero_info's handbook).
        const int HeroCollectionNtf = 84;
        static readonly Dictionary<uint, int> HeroHandbook = new Dictionary<uint, int> { { 110001, 1 }, { 110011, 1 }, { 110002, 2 }, { 110003, 3 }, { 116001, 4 }, { 116002, 5 } };

        static void HeroCollect(Role role)
        {
            foreach (msgBaseHeroInfo hero in role.Heroes) role.HeroesCollected.Add(hero.u_heroid);
        }

        /// <summary>
        /// The role's collection: a digit a handbook entry, the last entry first, and one more
        /// character that the client drops.
        /// </summary>
        void HeroSendCollection(Client c, Role role)
        {
            HeroCollect(role);
            var owned = new HashSet<int>(role.HeroesCollected.Where(HeroHandbook.ContainsKey).Select(id => HeroHandbook[id]));
            var digits = new System.Text.StringBuilder();
            for (int entry = HeroHandbook.Values.Max(); entry >= 1; entry--) digits.Append(owned.Contains(entry) ? '1' : '0');
            var ntf = new CMD_GS_S_UserColloctInfoNtf();
            ntf.collect_info.Add(new msgUserCollectInfo { type = enumCollectType.CollectType_Hero, collect_info = digits.Append('0').ToString() });
            c.Send(HeroUserMain, HeroCollectionNtf, ntf);
        }

        static uint HeroBagPrice(uint purchase)
        {
            return purchase == 1 ? 10u : purchase == 2 ? 30u : purchase == 3 ? 50u : 100u;
        }

        List<stHeroCommentInfo> HeroCommentsOf(uint heroId)
        {
            if (!m_HeroComments.TryGetValue(heroId, out List<stHeroCommentInfo> list)) m_HeroComments[heroId] = list = new List<stHeroCommentInfo>();
            return list;
        }

        HashSet<uint> HeroLikesOf(uint heroId)
        {
            if (!m_HeroLikes.TryGetValue(heroId, out HashSet<uint> set)) m_HeroLikes[heroId] = set = new HashSet<uint>();
            return set;
        }

        /// <summary>The role's hero that the request names; null with the error code otherwise.</summary>
        static msgBaseHeroInfo HeroOf(Client c, uint userId, string dynamicPass, ulong heroUid, out uint error)
        {
            Role role = RoleOf(c, userId, dynamicPass);
            msgBaseHeroInfo hero = role?.Heroes.Find(h => h.u_uniqueid == heroUid);
            error = role == null ? BadDynamicPass : hero == null ? HeroNotOwned : 0;
            return hero;
        }

        static bool HeroHasItems(Role role, List<ulong> uids, List<uint> counts)
        {
            if (uids.Count != counts.Count) return false;
            for (int i = 0; i < uids.Count; i++)
            {
                msgItemInfo item = role.Items.Find(x => x.u_uniqueid == uids[i]);
                if (item == null || item.u_count < uids.Select((uid, j) => uid == uids[i] ? counts[j] : 0).Sum(n => (long)n)) return false;
            }
            return true;
        }

        /// <summary>
        /// Takes the gold and the items off the role and tells the client: its gold (the user info
        /// notification) and each item's new count (an item bag page; a used-up item's count is 0).
        /// </summary>
        void HeroSpend(Client c, uint gold, List<ulong> uids, List<uint> counts)
        {
            Role role = c.Role;
            var changed = new List<msgItemInfo>();
            for (int i = 0; i < uids.Count; i++)
            {
                msgItemInfo item = role.Items.Find(x => x.u_uniqueid == uids[i]);
                ItemRows.TakeItem(role, item, counts[i]);
                changed.Remove(item);
                changed.Add(item);
            }
            SendItemChange(c, changed);
            if (gold > 0)
            {
                role.Info.u_gold -= gold;
                SendUserInfo(c, msgUserInfo.UserInfoType.GOLD);
            }
        }

        /// <summary>The heroes leave the role, with the items they wore, the teams and the fetters.</summary>
        static void HeroRemove(Role role, IEnumerable<ulong> uids)
        {
            var gone = new HashSet<ulong>(uids);
            role.Heroes.RemoveAll(h => gone.Contains(h.u_uniqueid));
            foreach (msgItemInfo item in role.Items) if (gone.Contains(item.u_equipherouid)) item.u_equipherouid = 0;
            foreach (List<ulong> slots in new[] { role.BattleArray.u_map, role.BattleArray.u_hook, role.BattleArray.u_arenadef, role.OutsideFetter.u_map, role.OutsideFetter.u_arenadef })
                for (int i = 0; i < slots.Count; i++) if (gone.Contains(slots[i])) slots[i] = 0;
        }

        // goodsitem_info's part of the equipment the stand-in deals: the weapon.
        static uint HeroEquipPart(uint itemId)
        {
            return itemId == 120001 ? 5u : 0u;
        }

        /// <summary>Puts the item's uid into the hero's slot of its part, or clears that slot if it holds the item.</summary>
        static void HeroSetSlot(msgBaseHeroInfo hero, msgItemInfo item, ulong uid, bool put)
        {
            switch (HeroEquipPart(item.u_itemid))
            {
                case 5:
                    if (put || hero.u_weapon == item.u_uniqueid) hero.u_weapon = uid;
                    break;
            }
        }

        /// <summary>The hero as the client keeps it: the base info with the items it wears.</summary>
        static msgHeroInfo HeroInfoOf(Role role, msgBaseHeroInfo hero)
        {
            msgItemInfo Item(ulong uid) { return uid == 0 ? null : role.Items.Find(i => i.u_uniqueid == uid); }
            var info = new msgHeroInfo
            {
                u_uniqueid = hero.u_uniqueid, u_heroid = hero.u_heroid, u_level = hero.u_level, u_devour = hero.u_devour, u_breaklevel = hero.u_breaklevel,
                u_exp = hero.u_exp, u_islock = hero.u_islock, u_skilllevel_exclusive = hero.u_skilllevel_exclusive,
                u_skilllevel_passive = hero.u_skilllevel_passive, u_skilllevel_ultimate = hero.u_skilllevel_ultimate,
                m_weapon = Item(hero.u_weapon), m_helmet = Item(hero.u_helmet), m_clothes = Item(hero.u_clothes), m_glove = Item(hero.u_glove),
                m_pants = Item(hero.u_pants), m_shoe = Item(hero.u_shoe), m_necklace = Item(hero.u_necklace), m_special = Item(hero.u_special),
            };
            info.u_devourhero.AddRange(hero.u_devourhero);
            info.u_devourskilllevel.AddRange(hero.u_devourskilllevel);
            return info;
        }
    }
}
