// Stand-in game server: the item jobs (BagManager, GoodsCompoundManager, EquipManager,
// UIRuneManager, RuneManager): tidying, using, selling and expanding the bag, hero chips made into
// heroes, the furnace's crafting, equipment levels and salvage, runes worn, strengthened and
// salvaged. Each answer is filled from the request and the role: the items taken or added, the
// gold and diamonds spent; what the role lacks is refused with the client's ESessionError_<code>.
// The item facts it needs (sale prices, what a pouch holds, a chip's hero, salvage returns, the
// level tables) are the rows of tools/DataConfig, as the real server holds them.
using System.Collections.Generic;
using CMD_GameServer;
using PublicMessage;

namespace StandIn
{
    public partial class StandInServer
    {
        // The forge messages and the rune salvage share the item bag's main command (MsgType,
        // MDM_GS); the rune salvage's subs are RuneManager's literals; the rune slots go with the
        // hero bag (CMD_HeroBag).
        const int Forge = (int)MDM_GS.MDM_GS_TRAIN, RuneSalvageReq = 17, RuneSalvageAck = 18;

        void RegisterItems()
        {
            On<CMD_GS_C_TidyItemBag>(ItemBag, (int)MsgDataType.TidyItemBag, (c, req) =>
            {
                // The whole bag in one packet, each item marked tidied.
                var reply = new CMD_GS_S_TidyItemBag { u_issendover = 1 };
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                if (role != null)
                    foreach (msgItemInfo item in role.Items) { item.u_istidy = 1; reply.m_iteminfo.Add(item); }
                c.Send(ItemBag, (int)MsgDataType.TidyItemBagResult, reply);
            });
            On<CMD_GS_C_UseItem>(ItemBag, (int)MsgDataType.UseItem, (c, req) =>
            {
                var reply = new CMD_GS_S_UseItem();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                msgItemInfo item = role == null ? null : ItemRows.ItemOf(role, req.u_uniqueid);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else if (item == null || req.u_count == 0 || item.u_count < req.u_count) reply.u_errorcode = ItemRows.NotEnoughItems;
                else
                {
                    ItemRows.TakeItem(role, item, req.u_count);
                    if (ItemRows.UseGold.TryGetValue(item.u_itemid, out uint gold)) role.Info.u_gold += gold * req.u_count;
                    reply.u_gold = role.Info.u_gold;
                    reply.u_diamond = role.Info.u_diamond;
                    reply.u_physicalpower = role.Info.u_physicalpower;
                    reply.u_physicalpowertime = role.Info.u_physicalpowertime;
                }
                c.Send(ItemBag, (int)MsgDataType.UseItemResult, reply);
            });
            On<CMD_GS_C_ExtendItemBag>(ItemBag, (int)MsgDataType.ExtendBag, (c, req) =>
            {
                // Five cells a purchase; the diamonds as the client prices them (10, 30, 50, then
                // 100 each); a bag of 100 cells takes no more.
                var reply = new CMD_GS_S_ExtendItemBag { u_bagtype = req.u_bagtype };
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                int slot = ItemRows.CapacitySlot(req.u_bagtype);
                uint cost = 0;
                for (uint i = 0; i < req.u_count; i++) cost += i < 3 ? new uint[] { 10, 30, 50 }[i] : 100;
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else if (slot < 0 || req.u_count == 0 || role.Info.u_itembagcapacity[slot] + 5 * req.u_count > 100) reply.u_errorcode = ItemRows.BagAtLargest;
                else if (role.Info.u_diamond < cost) reply.u_errorcode = ItemRows.NotEnoughDiamonds;
                else
                {
                    role.Info.u_diamond -= cost;
                    role.Info.u_itembagcapacity[slot] += 5 * req.u_count;
                    reply.u_itembagcapacity = role.Info.u_itembagcapacity[slot];
                }
                if (role != null) reply.u_diamond = role.Info.u_diamond;
                c.Send(ItemBag, (int)MsgDataType.ExtendBagResult, reply);
            });
            On<CMD_GS_C_ItemSale>(ItemBag, (int)MsgDataType.SaleItem, (c, req) =>
            {
                var reply = new CMD_GS_S_ItemSale();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                reply.u_errorcode = role == null ? BadDynamicPass : 0;
                uint gold = 0;
                for (int i = 0; reply.u_errorcode == 0 && i < req.u_itemuid.Count; i++)
                {
                    msgItemInfo item = ItemRows.ItemOf(role, req.u_itemuid[i]);
                    uint count = i < req.u_itemcount.Count ? req.u_itemcount[i] : 0;
                    if (item == null || count == 0 || item.u_count < count) reply.u_errorcode = ItemRows.NotEnoughItems;
                    else if (item.u_equipherouid != 0) reply.u_errorcode = ItemRows.WornByHero;
                    else if (!ItemRows.SalePrices.TryGetValue(item.u_itemid, out uint price) || price == 0) reply.u_errorcode = ItemRows.CannotBeSold;
                    else gold += price * count;
                }
                if (reply.u_errorcode == 0)
                {
                    for (int i = 0; i < req.u_itemuid.Count; i++) ItemRows.TakeItem(role, ItemRows.ItemOf(role, req.u_itemuid[i]), req.u_itemcount[i]);
                    role.Info.u_gold += gold;
                    reply.u_addgold = gold;
                    reply.u_usergold = role.Info.u_gold;
                }
                c.Send(ItemBag, (int)MsgDataType.SaleItemResult, reply);
            });
            On<CMD_GS_C_HeroChipCompose>(ItemBag, (int)MsgDataType.ChipCompose, (c, req) =>
            {
                var reply = new CMD_GS_S_HeroChipCompose();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                msgItemInfo chip = role == null ? null : ItemRows.ItemOf(role, req.u_itemuid);
                uint[] hero = chip != null && ItemRows.Chips.TryGetValue(chip.u_itemid, out uint[] pair) ? pair : null;
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else if (hero == null || req.u_composecount == 0 || chip.u_count < hero[1] * req.u_composecount) reply.u_errorcode = ItemRows.NotEnoughItems;
                else
                {
                    ItemRows.TakeItem(role, chip, hero[1] * req.u_composecount);
                    for (uint i = 0; i < req.u_composecount; i++)
                    {
                        var made = new msgBaseHeroInfo { u_uniqueid = role.NewUid(), u_heroid = hero[0], u_level = 1, u_skilllevel_exclusive = 1, u_skilllevel_passive = 1, u_skilllevel_ultimate = 1 };
                        role.Heroes.Add(made);
                        reply.m_heroinfo.Add(new msgHeroInfo { u_uniqueid = made.u_uniqueid, u_heroid = made.u_heroid, u_level = 1, u_skilllevel_exclusive = 1, u_skilllevel_passive = 1, u_skilllevel_ultimate = 1 });
                    }
                }
                c.Send(ItemBag, (int)MsgDataType.ChipComposeResult, reply);
                if (reply.u_errorcode == 0) Achieve(c, role);
            });
            On<CMD_GS_C_EquipCompose>(Forge, (int)SUB_C_S.SUB_GS_C_EQUIP_COMPOSE_REQUEST, (c, req) =>
            {
                // The materials the request names, the recipe's gold; the new items in m_iteminfo.
                var reply = new CMD_GS_S_EquipCompose { u_newequipid = req.u_newequipid, u_composecount = req.u_composecount };
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                ItemRows.RecipeGold.TryGetValue(req.u_newequipid, out uint gold);
                gold *= req.u_composecount;
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else if (!ItemRows.RecipeGold.ContainsKey(req.u_newequipid) || req.u_composecount == 0 || !ItemRows.Owns(role, req.u_itemuid, req.u_itemcount)) reply.u_errorcode = ItemRows.NotEnoughItems;
                else if (role.Info.u_gold < gold) reply.u_errorcode = ItemRows.NotEnoughGold;
                else
                {
                    ItemRows.Take(role, req.u_itemuid, req.u_itemcount);
                    role.Info.u_gold -= gold;
                    reply.m_iteminfo.AddRange(ItemRows.GiveItem(role, req.u_newequipid, req.u_composecount));
                }
                c.Send(Forge, (int)SUB_S_C.SUB_GS_S_EQUIP_COMPOSE_RESULT, reply);
                // The reply carries no gold: the player's gold follows as a notification.
                if (reply.u_errorcode == 0) SendUserInfo(c, msgUserInfo.UserInfoType.GOLD);
            });
            On<CMD_GS_C_EquipUpgrade>(Forge, (int)SUB_C_S.SUB_GS_C_EQUIP_UPGRADE_REQUEST, (c, req) =>
            {
                // u_level is the levels added; the reply's the item's new level.
                var reply = new CMD_GS_S_EquipUpgrade();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                msgItemInfo item = role == null ? null : ItemRows.ItemOf(role, req.u_uniqueid);
                uint gold = ItemRows.EquipLevelGold * req.u_level;
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else if (item == null || req.u_level == 0 || item.u_level + req.u_level > ItemRows.EquipMaxLevel || !ItemRows.Owns(role, req.u_itemuid, req.u_itemcount)) reply.u_errorcode = ItemRows.NotEnoughItems;
                else if (role.Info.u_gold < gold) reply.u_errorcode = ItemRows.NotEnoughGold;
                else
                {
                    ItemRows.Take(role, req.u_itemuid, req.u_itemcount);
                    role.Info.u_gold -= gold;
                    item.u_level += req.u_level;
                    reply.u_level = item.u_level;
                }
                c.Send(Forge, (int)SUB_S_C.SUB_GS_S_EQUIP_UPGRADE_RESULT, reply);
            });
            On<CMD_GS_C_EquipDecompose>(Forge, (int)SUB_C_S.SUB_GS_C_EQUIP_DECOMPOSE_REQUEST, (c, req) =>
            {
                // The equipment goes; m_iteminfo holds the returned items as they now stand.
                var reply = new CMD_GS_S_EquipDecompose();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                reply.u_errorcode = role == null ? BadDynamicPass : 0;
                foreach (ulong uid in req.u_equipuid)
                {
                    msgItemInfo item = role == null ? null : ItemRows.ItemOf(role, uid);
                    if (reply.u_errorcode != 0) break;
                    if (item == null || !ItemRows.Salvage.ContainsKey(item.u_itemid)) reply.u_errorcode = ItemRows.NotEnoughItems;
                    else if (item.u_equipherouid != 0) reply.u_errorcode = ItemRows.WornByHero;
                }
                if (reply.u_errorcode == 0)
                {
                    var returned = new List<msgItemInfo>();
                    foreach (ulong uid in req.u_equipuid)
                    {
                        msgItemInfo item = ItemRows.ItemOf(role, uid);
                        uint[] back = ItemRows.Salvage[item.u_itemid];
                        role.Items.Remove(item);
                        foreach (msgItemInfo got in ItemRows.GiveItem(role, back[0], back[1]))
                            if (!returned.Contains(got)) returned.Add(got);
                        reply.u_addgold += back[2];
                    }
                    role.Info.u_gold += reply.u_addgold;
                    reply.u_usergold = role.Info.u_gold;
                    reply.m_iteminfo.AddRange(returned);
                }
                c.Send(Forge, (int)SUB_S_C.SUB_GS_S_EQUIP_DECOMPOSE_RESULT, reply);
            });
            On<CMD_GS_C_HeroRuneOperate>((int)CMD_ID.ID_HeroBag_Base, (int)CMD_HeroBag.HeroBag_Rune_Operate_C, (c, req) =>
            {
                // Operate type 1 puts the rune in the hero's slot u_position, 0 takes it out.
                var reply = new CMD_GS_S_HeroRuneOperate();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                msgItemInfo rune = role == null ? null : ItemRows.ItemOf(role, req.u_runeuid);
                msgBaseHeroInfo hero = role == null ? null : role.Heroes.Find(h => h.u_uniqueid == req.u_herouid);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else if (rune == null || hero == null || (req.u_operatetype == 1 && rune.u_equipherouid != 0 && rune.u_equipherouid != hero.u_uniqueid)) reply.u_errorcode = ItemRows.NotEnoughItems;
                else
                {
                    while (hero.u_rune.Count <= req.u_position) hero.u_rune.Add(0);
                    if (req.u_operatetype == 1)
                    {
                        msgItemInfo old = ItemRows.ItemOf(role, hero.u_rune[(int)req.u_position]);
                        if (old != null) old.u_equipherouid = 0;
                        hero.u_rune[(int)req.u_position] = rune.u_uniqueid;
                        rune.u_equipherouid = hero.u_uniqueid;
                    }
                    else
                    {
                        int slot = hero.u_rune.IndexOf(rune.u_uniqueid);
                        if (slot >= 0) hero.u_rune[slot] = 0;
                        rune.u_equipherouid = 0;
                    }
                }
                c.Send((int)CMD_ID.ID_HeroBag_Base, (int)CMD_HeroBag.HeroBag_Rune_Operate_S, reply);
            });
            On<CMD_GS_C_RuneUpgrade>(Forge, (int)SUB_C_S.SUB_GS_C_RUNE_UPGRADE_REQUEST, (c, req) =>
            {
                // The material runes' experience raises the rune through the level table.
                var reply = new CMD_GS_S_RuneUpgrade();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                msgItemInfo rune = role == null ? null : ItemRows.ItemOf(role, req.u_uniqueid);
                uint gold = rune != null && rune.u_level < ItemRows.RuneLevelGold.Length ? ItemRows.RuneLevelGold[rune.u_level] : 0;
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else if (rune == null || gold == 0 || req.u_itemuid.Count == 0 || req.u_itemuid.Contains(rune.u_uniqueid)
                    || !req.u_itemuid.TrueForAll(uid => { msgItemInfo m = ItemRows.ItemOf(role, uid); return m != null && m.u_equipherouid == 0 && ItemRows.BagOf(m.u_itemid) == 4; }))
                    reply.u_errorcode = ItemRows.NotEnoughItems;
                else if (role.Info.u_gold < gold) reply.u_errorcode = ItemRows.NotEnoughGold;
                else
                {
                    foreach (ulong uid in req.u_itemuid) role.Items.Remove(ItemRows.ItemOf(role, uid));
                    role.Info.u_gold -= gold;
                    rune.u_exp += ItemRows.RuneMaterialExp * (uint)req.u_itemuid.Count;
                    while (rune.u_level < ItemRows.RuneLevelExp.Length && rune.u_exp >= ItemRows.RuneLevelExp[rune.u_level])
                    {
                        rune.u_exp -= ItemRows.RuneLevelExp[rune.u_level];
                        rune.u_level++;
                    }
                    reply.u_level = rune.u_level;
                    reply.u_exp = rune.u_exp;
                }
                c.Send(Forge, (int)SUB_S_C.SUB_GS_S_RUNE_UPGRADE_RESULT, reply);
            });
            On<CMD_GS_C_RuneDecompose>(ItemBag, RuneSalvageReq, (c, req) =>
            {
                var reply = new CMD_GS_S_RuneDecompose();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else if (req.u_itemuid.Count == 0 || !req.u_itemuid.TrueForAll(uid => { msgItemInfo m = ItemRows.ItemOf(role, uid); return m != null && ItemRows.BagOf(m.u_itemid) == 4; }))
                    reply.u_errorcode = ItemRows.NotEnoughItems;
                else if (req.u_itemuid.Exists(uid => ItemRows.ItemOf(role, uid).u_equipherouid != 0)) reply.u_errorcode = ItemRows.WornByHero;
                else
                {
                    foreach (ulong uid in req.u_itemuid) role.Items.Remove(ItemRows.ItemOf(role, uid));
                    reply.u_addrunechip = ItemRows.RuneChipsPerRune * (uint)req.u_itemuid.Count;
                    role.Info.u_runechip += reply.u_addrunechip;
                }
                if (role != null) reply.u_userrunechip = role.Info.u_runechip;
                c.Send(ItemBag, RuneSalvageAck, reply);
            });
        }

        /// <summary>
        /// The items jobs' starting bag: the equipment bag at 50 cells, five gold pouches and
        /// fifteen of Aria's chips found an hour ago, three runes found half an hour ago.
        /// </summary>
        void FillNewRoleItems(Role role)
        {
            role.Info.u_itembagcapacity[0] = 50;
            foreach (msgItemInfo item in ItemRows.GiveItem(role, 128001, 5)) item.u_collecttime = Now() - 3600;
            foreach (msgItemInfo item in ItemRows.GiveItem(role, 130001, 15)) item.u_collecttime = Now() - 3600;
            foreach (msgItemInfo item in ItemRows.GiveItem(role, 140001, 1)) item.u_collecttime = Now() - 1800;
            foreach (msgItemInfo item in ItemRows.GiveItem(role, 140002, 2)) item.u_collecttime = Now() - 1800;
        }

        /// <summary>
        /// Items that another job added or took, as they now stand (a used-up one at count 0): an
        /// item bag page, which BagManager merges into the bag by unique id.
        /// </summary>
        static void SendItemChange(Client c, List<msgItemInfo> items)
        {
            if (items.Count == 0) return;
            var page = new CMD_GS_S_QueryItemBag { u_issendover = 1 };
            page.m_iteminfo.AddRange(items);
            c.Send(ItemBag, (int)MsgDataType.QueryItemBagResult, page);
        }

        /// <summary>
        /// The item facts the answers need, as the DataConfig rows hold them, the error codes, and
        /// the bag's bookkeeping.
        /// </summary>
        static class ItemRows
        {
            public const uint NotEnoughDiamonds = 2051, BagAtLargest = 2052, NotEnoughItems = 2053, NotEnoughGold = 2054,
                CannotBeSold = 2055, WornByHero = 2056;

            // Item id to the gold it sells for (goodsitem_info's sale).
            public static readonly Dictionary<uint, uint> SalePrices = new Dictionary<uint, uint>
            {
                { 120001, 100 }, { 120002, 120 }, { 127008, 10 }, { 128001, 5 }, { 130001, 20 }, { 140001, 50 }, { 140002, 30 },
            };
            // What using one of an item gives: gold.
            public static readonly Dictionary<uint, uint> UseGold = new Dictionary<uint, uint> { { 128001, 100 } };
            // A hero chip: its hero and the chips one hero takes (camp_ef, camp_ef_num).
            public static readonly Dictionary<uint, uint[]> Chips = new Dictionary<uint, uint[]> { { 130001, new uint[] { 110001, 10 } } };
            // Equipment salvage: the item returned, its count and the gold.
            public static readonly Dictionary<uint, uint[]> Salvage = new Dictionary<uint, uint[]>
            {
                { 120001, new uint[] { 127008, 2, 50 } }, { 120002, new uint[] { 127008, 3, 60 } },
            };
            // The furnace's recipes' gold (equipmerge's lv_gold), one crafting.
            public static readonly Dictionary<uint, uint> RecipeGold = new Dictionary<uint, uint> { { 120002, 200 } };
            // The equipment level table: gold for one level (equiplevel's lv_gold, levels 1 to 9).
            public const uint EquipLevelGold = 100, EquipMaxLevel = 10;
            // The rune level table (runelevel): experience to the next level and gold of one
            // strengthening, by level; a rune given as material adds its experience.
            public static readonly uint[] RuneLevelExp = { 0, 100, 200, 300 }, RuneLevelGold = { 0, 100, 150, 200 };
            public const uint RuneMaterialExp = 100, RuneChipsPerRune = 10;

            // Bag types of the items this file hands out (goodsitem_info's bag_type).
            public static readonly Dictionary<uint, uint> ItemBags = new Dictionary<uint, uint>
            {
                { 120002, 1 }, { 128001, 2 }, { 130001, 3 }, { 140001, 4 }, { 140002, 4 },
            };

            public static uint BagOf(uint itemId)
            {
                return ItemBags.TryGetValue(itemId, out uint bag) ? bag : StandInServer.BagTypeOf(itemId);
            }

            // The index of a bag in u_itembagcapacity, as BagManager's extend reply reads it.
            public static int CapacitySlot(uint bagType)
            {
                switch (bagType)
                {
                    case 1: return 0;
                    case 2: return 1;
                    case 5: return 2;
                    case 3: return 3;
                    default: return -1;
                }
            }

            public static msgItemInfo ItemOf(Role role, ulong uid)
            {
                return uid == 0 ? null : role.Items.Find(i => i.u_uniqueid == uid);
            }

            /// <summary>Takes count of the item; a used-up one leaves the bag at count 0, as an item
            /// bag page reports it (SendItemChange).</summary>
            public static void TakeItem(Role role, msgItemInfo item, uint count)
            {
                item.u_count -= count;
                if (item.u_count == 0) role.Items.Remove(item);
            }

            public static bool Owns(Role role, List<ulong> uids, List<uint> counts)
            {
                for (int i = 0; i < uids.Count; i++)
                {
                    msgItemInfo item = ItemOf(role, uids[i]);
                    if (item == null || i >= counts.Count || item.u_count < counts[i] || item.u_equipherouid != 0) return false;
                }
                return uids.Count > 0;
            }

            public static void Take(Role role, List<ulong> uids, List<uint> counts)
            {
                for (int i = 0; i < uids.Count; i++) TakeItem(role, ItemOf(role, uids[i]), counts[i]);
            }

            /// <summary>
            /// Adds count of an item: equipment and runes one item each (level 1), others onto their
            /// stack. Returns the items as they now stand.
            /// </summary>
            public static List<msgItemInfo> GiveItem(Role role, uint itemId, uint count)
            {
                var given = new List<msgItemInfo>();
                uint bag = BagOf(itemId);
                if (bag == 1 || bag == 4)
                {
                    for (uint i = 0; i < count; i++)
                    {
                        var item = new msgItemInfo { u_uniqueid = role.NewUid(), u_itemid = itemId, u_count = 1, u_level = 1, u_collecttime = (uint)System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() };
                        role.Items.Add(item);
                        given.Add(item);
                    }
                    return given;
                }
                msgItemInfo stack = role.Items.Find(i => i.u_itemid == itemId);
                if (stack == null)
                {
                    stack = new msgItemInfo { u_uniqueid = role.NewUid(), u_itemid = itemId, u_collecttime = (uint)System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() };
                    role.Items.Add(stack);
                }
                stack.u_count += count;
                given.Add(stack);
                return given;
            }
        }
    }
}
