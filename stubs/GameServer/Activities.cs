// Stand-in game server: activities and shops. Activity award claims and festival exchanges
// (215), the growth fund (214/11), the rank lists of the rank races (205/25, the pair that
// CommonRankSubSystem also sends), the item shops (217), the payment orders of the real-money shop
// and their status (203/70, 203/72), and the time-limited pack offered after entering the server.
// Each is answered from the role's state (Role, Account.cs) and the DataConfig tables the client
// reads (src/Resources/DataConfig): claimed bits and bought counts in the user attribute keyed by
// the activity id, currencies and items spent and given. An order is paid only when a test's own
// call says so (SetPaid): its status then grants its goods, and otherwise answers it unfinished.
// The recharge pages', month cards' and growth fund's rewards are claimed only as far as the
// role's paid records reach.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CMD_GameServer;
using CMD_LogonServer;
using cylemex;
using ProtoBuf;
using PublicMessage;

namespace StandIn
{
    public partial class StandInServer
    {
        void RegisterActivities()
        {
            const int TaskActivity = ActivityRules.TaskActivity, Charge = ActivityRules.Charge, RankMain = ActivityRules.RankMain, ShopMain = ActivityRules.ShopMain;
            On<CMD_GS_C_QueryGetActivityAwardReq>(TaskActivity, (int)SUB_GS_TASK_ACTIVITY.SUB_GS_C_QUERY_GET_ACTIVITY_AWARD, (c, req) =>
            {
                var reply = new CMD_GS_S_QueryGetActivityAwardAck();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                ACTIVITY activity = ActivityRules.Table<ACTIVITY_ARRAY, ACTIVITY>("activity", a => a.items).FirstOrDefault(a => a.id == req.u_activity_id);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else if (activity == null) reply.u_errorcode = ActivityRules.NotReached;
                else reply.u_errorcode = ActivityRules.ClaimAward(c, role, activity, req.u_main_index, req.u_sub_index);
                c.Send(TaskActivity, (int)SUB_GS_TASK_ACTIVITY.SUB_GS_S_QUERY_GET_ACTIVITY_AWARD, reply);
            });
            On<CMD_GS_C_ExchangeItemReq>(TaskActivity, (int)SUB_GS_TASK_ACTIVITY.SUB_GS_C_EXCHANGE_ITEM, (c, req) =>
            {
                var reply = new CMD_GS_S_ExchangeItemAck();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                ACTIVITY activity = ActivityRules.Table<ACTIVITY_ARRAY, ACTIVITY>("activity", a => a.items).FirstOrDefault(a => a.id == req.activity_id);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else if (activity == null) reply.u_errorcode = ActivityRules.NotReached;
                else reply.u_errorcode = ActivityRules.Exchange(c, role, activity, req.u_index, req.u_count);
                c.Send(TaskActivity, (int)SUB_GS_TASK_ACTIVITY.SUB_GS_S_EXCHANGE_ITEM, reply);
            });
            On<CMD_GS_C_BuyGrowFundReq>(Charge, (int)SUB_GS_CHARGE.SUB_GS_C_BUY_GROW_FUND, (c, req) =>
            {
                var reply = new CMD_GS_S_BuyGrowFundAck();
                Role role = c.Role;
                uint price = uint.Parse(ActivityRules.Setting(ActivityRules.GrowthFundPrice));
                if (role == null) reply.errcode = BadDynamicPass;
                else if (ActivityRules.Attr(role, ActivityRules.AttrGrowthFund) != 0) reply.errcode = ActivityRules.AlreadyClaimed;
                else if (ActivityRules.Attr(role, ActivityRules.AttrBigCard) < Now()) reply.errcode = ActivityRules.NotReached;
                else if (role.Info.u_diamond < price) reply.errcode = ActivityRules.NoDiamonds;
                else
                {
                    role.Info.u_diamond -= price;
                    role.Attrs[ActivityRules.AttrGrowthFund] = 1;
                    SendUserInfo(c, msgUserInfo.UserInfoType.DIAMOND);
                    ActivityRules.SendAttrs(c, ActivityRules.AttrGrowthFund);
                }
                c.Send(Charge, (int)SUB_GS_CHARGE.SUB_GS_S_BUY_GROW_FUND, reply);
            });
            On<CMD_GS_C_QueryRankReq>(RankMain, (int)SUB_GS_RANK.SUB_GS_C_RANK, (c, req) => c.Send(RankMain, (int)SUB_GS_RANK.SUB_GS_S_RANK, ActivityRanks(c, req.type)));
            On<CMD_GS_C_QueryShopInfo>(ShopMain, (int)PacketDefine.Client2Game_Shop_SubCMD.B_GSC_C_QUERYSHOP, (c, req) =>
            {
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                c.Send(ShopMain, (int)PacketDefine.Client2Game_Shop_SubCMD.B_GSC_S_QUERYSHOP, role == null
                    ? new CMD_GS_S_QueryShopInfo { u_errorcode = BadDynamicPass } : ActivityRules.ShopReply(role, req.u_type));
            });
            // The client registers no reply of its own for a restock: the shop's state after it
            // comes as the query's reply, which redraws the shop.
            On<CMD_GS_C_RefreshShop>(ShopMain, (int)PacketDefine.Client2Game_Shop_SubCMD.C_GSC_C_REFRESHSHOP, (c, req) =>
            {
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                CMD_GS_S_QueryShopInfo reply = role == null ? new CMD_GS_S_QueryShopInfo { u_errorcode = BadDynamicPass } : ActivityRules.Restock(c, role, req.u_type);
                c.Send(ShopMain, (int)PacketDefine.Client2Game_Shop_SubCMD.B_GSC_S_QUERYSHOP, reply);
            });
            On<CMD_GS_C_BuyShopItem>(ShopMain, (int)PacketDefine.Client2Game_Shop_SubCMD.A_GSC_C_BUYSHOP, (c, req) =>
            {
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                var reply = new CMD_GS_S_BuyShopItem { u_shopitemid = req.u_shopitemid, u_count = req.u_count };
                reply.u_errorcode = role == null ? BadDynamicPass : ActivityRules.BuyShopItem(c, role, req.u_shopitemid, req.u_count);
                if (role != null)
                {
                    msgUserInfo info = role.Info;
                    reply.u_gold = info.u_gold; reply.u_diamond = info.u_diamond; reply.u_runechip = info.u_runechip;
                    reply.u_equipcoin = info.u_equipcoin; reply.u_honor = info.u_honor; reply.u_herocoin = info.u_herocoin;
                    // The reply has no guild coins: the guild shop's price goes in the user
                    // info notice, before the reply that redraws the shop.
                    if (reply.u_errorcode == 0 && ActivityRules.Table<ITEMSHOP_ARRAY, ITEMSHOP>("itemshop", a => a.items).Any(g => g.id == req.u_shopitemid && g.pricetype == 6))
                        SendUserInfo(c, msgUserInfo.UserInfoType.UNION_COIN);
                }
                c.Send(ShopMain, (int)PacketDefine.Client2Game_Shop_SubCMD.A_GSC_S_BUYSHOP, reply);
            });
            On<CMD_GS_C_PayOrderIdReq>(User, ActivityRules.PayOrderReq, (c, req) =>
            {
                var reply = new CMD_GS_S_PayOrderIdAck { goods_id = req.goods_id };
                if (c.Role == null) reply.error = (int)BadDynamicPass;
                else if (!ActivityRules.Table<TOKENSHOP_ARRAY, TOKENSHOP>("tokenshop", a => a.items).Any(t => t.id == req.goods_id)) reply.error = (int)ActivityRules.NotReached;
                else
                {
                    reply.cp_order_id = ((ulong)c.Role.Info.u_userid << 32) | (uint)(c.Role.Orders.Count + 1);
                    c.Role.Orders[reply.cp_order_id] = req.goods_id;
                }
                c.Send(User, ActivityRules.PayOrderAck, reply);
            });
            On<CMD_GS_C_QueryPayOrderStatusReq>(User, ActivityRules.PayStatusReq, (c, req) =>
            {
                var reply = new CMD_GS_S_QueryPayOrderStatusAck { cp_order_id = req.cp_order_id, platform_order_id = "" };
                if (c.Role != null && c.Role.Orders.TryGetValue(req.cp_order_id, out uint goods))
                {
                    reply.goods_id = goods;
                    reply.finish = m_PaidOrders.Contains(req.cp_order_id);
                    if (reply.finish && !c.Role.PaidOrders.Contains(req.cp_order_id)) ActivityRules.GrantPayment(c, c.Role, req.cp_order_id, goods);
                }
                c.Send(User, ActivityRules.PayStatusAck, reply);
            });
            // The time-limited pack is offered once the role has entered the server (the logon
            // reply, or the reply that makes the role).
            ActivityAfter(GameLogon, (int)ESessionSubCmd.SESSION_SUB_GS_LOGON, ActivityRules.OfferTimePack);
            ActivityAfter(GameLogon, (int)ESessionSubCmd.SESSION_SUB_GS_REGISTER_USER, ActivityRules.OfferTimePack);
        }

        // The orders a test's own call has paid.
        readonly HashSet<ulong> m_PaidOrders = new HashSet<ulong>();

        /// <summary>Holds the order as paid, as the store's payment would: only a test calls this
        /// (no request, setting or command line does), so a payment answers unpaid without
        /// it.</summary>
        public void SetPaid(ulong order) { lock (m_Lock) m_PaidOrders.Add(order); }

        /// <summary>Runs then after the handler already registered for the pair.</summary>
        void ActivityAfter(int main, int sub, Action<Client> then)
        {
            Action<Client, MemoryStream> first = m_Handlers[(main << 16) | sub];
            m_Handlers[(main << 16) | sub] = (c, body) => { first(c, body); then(c); };
        }

        #region Ranks
        /// <summary>
        /// Every role of this server, the highest first: by level, by power (the sum of the
        /// role's hero levels: the stand-in keeps no fight figures) or by the goddess contribution
        /// (Social.cs). self_rank is the asker's place.
        /// </summary>
        CMD_GS_S_QueryRankAck ActivityRanks(Client c, enumRankType type)
        {
            var reply = new CMD_GS_S_QueryRankAck { type = type };
            var roles = m_Accounts.Values.Where(a => a.Roles.ContainsKey(Region)).Select(a => a.Roles[Region])
                .Select(r => new { Role = r, Value = type == enumRankType.RankType_Level ? r.Info.u_level : type == enumRankType.RankType_Fight ? (uint)r.Heroes.Sum(h => h.u_level) : (uint)ActivityRules.Attr(r, AttrGoddessContr) })
                .OrderByDescending(r => r.Value).ThenBy(r => r.Role.Info.u_userid).ToList();
            for (int i = 0; i < roles.Count; i++)
            {
                msgUserInfo info = roles[i].Role.Info;
                reply.rank_info.Add(new msgRankInfo { u_userid = info.u_userid, s_nickname = info.s_nickname, u_level = info.u_level, u_rank_val = roles[i].Value, server_name = ServerInfo().s_servername, u_headid = info.u_headid, u_headframe = info.u_headframe });
                if (roles[i].Role == c.Role) reply.self_rank = (uint)(i + 1);
            }
            return reply;
        }
        #endregion

        /// <summary>
        /// The rules of the activity, shop and payment answers, kept apart from the other areas'
        /// answers in this class.
        /// </summary>
        static class ActivityRules
        {
            public const int TaskActivity = (int)MainCmdID.SUB_GS_TASK_ACTIVITY, Charge = (int)MainCmdID.SUB_GS_CHARGE, RankMain = (int)MainCmdID.SUB_GS_RANK,
                ShopMain = (int)PacketDefine.ClientToGame_Shop_CMD.D_GSC_SHOP_CMD;
            // The player module's (203) pairs that the client writes as literals or keeps private:
            // the payment order (RMBShopManager) and the notifications (NTFManager; the user
            // info's is InitialData's).
            public const int PayOrderReq = 70, PayOrderAck = 71, PayStatusReq = 72, PayStatusAck = 73,
                AttrChangeNtf = 83, NewTimeShopNtf = 85;
            // The error codes the client shows (ESessionError_<code>, the server string table).
            public const uint NoDiamonds = NotEnoughDiamonds, NoGold = NotEnoughGold, NoCoins = 1203, SoldOut = 1204, AlreadyClaimed = 1205, NotReached = 1206, NoItems = 1207;
            // User attributes the activities read: paid total, paid today, the continuous recharge
            // (last day, days, days for the buttons), the growth fund, the signed-in days, the
            // month cards' expiry (small, big) and their last daily claims.
            public const int AttrPaidTotal = 5002, AttrPaidToday = 1001, AttrPaidLastDay = 5005, AttrPaidDays = 5006, AttrPaidDaysButtons = 5056,
                AttrGrowthFund = 5004, AttrSignedDays = 5007, AttrSmallCard = 5020, AttrBigCard = 5021, AttrSmallCardClaim = 5023, AttrBigCardClaim = 5024;
            // REWARD.type: 1 items, 2 gold, 3 diamonds, 5 stamina, 7 rune chips, 8 equipment coins,
            // 9 honor.
            public const int RewardItems = 1, RewardGold = 2, RewardDiamonds = 3, RewardStamina = 5, RewardRuneChips = 7, RewardEquipCoins = 8, RewardHonor = 9;
            // The ids the client writes for the month cards, the setting of the growth fund's
            // price, of the free restocks by month card and of the paid restocks' prices, and the
            // time pack offered after entering.
            public const uint SmallMonthCard = 270001, BigMonthCard = 270002, GrowthFundPrice = 54, FreeRestocks = 15, RestockPrices = 16, OfferedPack = 280001;

            public static void OfferTimePack(Client c)
            {
                if (c.Role == null) return;
                var ntf = new CMD_GS_S_NewTimeShopItemNtf { shop_item = new msgTimeShopGoodsList(), is_refresh = true };
                ntf.shop_item.goods_list.Add(new msgTimeShopGoods { shop_goods_id = OfferedPack, expired_time = Now() + 86400, shop_index = 0 });
                c.Send(User, NewTimeShopNtf, ntf);
            }

            #region Activity awards
            /// <summary>
            /// Claims entry mainIndex of the activity: marks it claimed (a bit of the activity's
            /// attribute, or for the month cards the day of the claim) and gives its rewards. The
            /// diamond shops (tab 14) sell subIndex of the entry instead, the seven-day sign-in
            /// gives only reward subIndex of an entry whose flag lets the player choose. 0 or the
            /// error code.
            /// </summary>
            public static uint ClaimAward(Client c, Role role, ACTIVITY activity, uint mainIndex, uint subIndex)
            {
                string[] conditions = activity.condition.Split(';');
                // The first recharge holds one entry, its rewards a '|' list.
                string[] entries = activity.tab_type == 20 ? new[] { activity.reward } : activity.reward.Split(';');
                if (mainIndex >= entries.Length || !Reached(role, activity, mainIndex)) return NotReached;
                var attrs = new List<int> { (int)activity.id };
                var changed = new HashSet<msgUserInfo.UserInfoType>();
                List<uint> rewards = entries[mainIndex].Split('|').Select(ParseId).Where(id => id != 0).ToList();
                uint times = 1;
                switch (activity.tab_type)
                {
                    case 14:
                    {
                        // "price|original|limit", subIndex the number bought.
                        string[] entry = conditions[mainIndex].Split('|');
                        times = Math.Max(subIndex, 1);
                        uint price = uint.Parse(entry[0]) * times;
                        if (Slot(role, activity.id, (int)mainIndex) + times > uint.Parse(entry[2])) return SoldOut;
                        if (role.Info.u_diamond < price) return NoDiamonds;
                        role.Info.u_diamond -= price;
                        changed.Add(msgUserInfo.UserInfoType.DIAMOND);
                        AddSlot(role, activity.id, (int)mainIndex, times);
                        break;
                    }
                    case 11:
                    {
                        // Entry 0 the small card, any other the big one: claimable once a day while
                        // the card runs.
                        int expiry = mainIndex == 0 ? AttrSmallCard : AttrBigCard, claim = mainIndex == 0 ? AttrSmallCardClaim : AttrBigCardClaim;
                        if (Attr(role, expiry) < Now()) return NotReached;
                        if (Attr(role, claim) != 0 && Day(Attr(role, claim)) == Day(Now())) return AlreadyClaimed;
                        role.Attrs[claim] = Now();
                        attrs = new List<int> { claim };
                        break;
                    }
                    default:
                    {
                        // The daily sign-in keeps 30 days a block.
                        int bit = activity.tab_type == 4 ? (int)(mainIndex % 30) : (int)mainIndex;
                        if ((Attr(role, (int)activity.id) >> bit & 1) != 0) return AlreadyClaimed;
                        role.Attrs[(int)activity.id] = Attr(role, (int)activity.id) | (1UL << bit);
                        if (activity.tab_type == 4)
                        {
                            role.Attrs[AttrSignedDays] = Attr(role, AttrSignedDays) + 1;
                            attrs.Add(AttrSignedDays);
                        }
                        // The seven-day sign-in's entries start with a flag; one that is set gives
                        // the chosen reward only.
                        if (activity.tab_type == 5)
                        {
                            string[] fields = entries[mainIndex].Split('|');
                            rewards = fields.Skip(1).Select(ParseId).Where(id => id != 0).ToList();
                            if (ParseId(fields[0]) != 0 && subIndex > 0 && subIndex < fields.Length) rewards = new List<uint> { ParseId(fields[subIndex]) };
                        }
                        break;
                    }
                }
                var items = new List<msgItemInfo>();
                foreach (uint reward in rewards) Give(role, reward, times, changed, items);
                SendAttrs(c, attrs.ToArray());
                SendUserInfo(c, changed.ToArray());
                SendItemChange(c, items);
                return 0;
            }

            /// <summary>
            /// Whether the role's paid records (GrantPayment) reach entry index of a recharge page:
            /// the yuan paid in all for the first and the accumulated recharge, paid today (the
            /// second tier with a month card) for the daily one, the days paid for the continuous
            /// one; the growth fund's tiers need the fund bought and the entry's level. The month
            /// cards are checked in ClaimAward; the other pages need no payment.
            /// </summary>
            static bool Reached(Role role, ACTIVITY activity, uint index)
            {
                string[] conditions = activity.condition.Split(';');
                switch (activity.tab_type)
                {
                    case 20: return Attr(role, AttrPaidTotal) >= ParseId(activity.condition);
                    case 7: return Attr(role, AttrPaidTotal) >= ParseId(conditions[index].Split('|')[0]);
                    case 6:
                        return Day(Attr(role, AttrPaidLastDay)) == Day(Now()) && Attr(role, AttrPaidToday) >= ParseId(conditions[index])
                            && (index == 0 || Attr(role, AttrSmallCard) != 0 || Attr(role, AttrBigCard) != 0);
                    case 1: return index < Attr(role, AttrPaidDaysButtons);
                    case 2: return Attr(role, AttrGrowthFund) != 0 && role.Info.u_level >= ParseId(conditions[index]);
                    default: return true;
                }
            }

            /// <summary>
            /// Exchanges count times entry index of a festival exchange
            /// ("limit|count|item|count|item…") for its reward: the items are taken from the bag
            /// and the times exchanged counted in the entry's slot of the activity's attribute.
            /// </summary>
            public static uint Exchange(Client c, Role role, ACTIVITY activity, uint index, uint count)
            {
                string[] conditions = activity.condition.Split(';');
                if (index >= conditions.Length || count == 0) return NotReached;
                uint[] entry = conditions[index].Split('|').Select(ParseId).ToArray();
                if (Slot(role, activity.id, (int)index) + count > entry[0]) return SoldOut;
                for (int i = 1; i + 1 < entry.Length; i += 2)
                    if (Held(role, entry[i + 1]) < entry[i] * count) return NoItems;
                for (int i = 1; i + 1 < entry.Length; i += 2) Take(role, entry[i + 1], entry[i] * count);
                AddSlot(role, activity.id, (int)index, count);
                // The client takes the items paid from its bag itself; the page holds those given.
                var changed = new HashSet<msgUserInfo.UserInfoType>();
                var items = new List<msgItemInfo>();
                foreach (uint reward in activity.reward.Split(';')[index].Split('|').Select(ParseId).Where(id => id != 0)) Give(role, reward, count, changed, items);
                SendAttrs(c, (int)activity.id);
                SendUserInfo(c, changed.ToArray());
                SendItemChange(c, items);
                return 0;
            }
            #endregion


            #region Shops
            /// <summary>The shop's goods (the ITEMSHOP rows of its type) with the counts
            /// bought.</summary>
            public static CMD_GS_S_QueryShopInfo ShopReply(Role role, uint type)
            {
                RoleShop shop = ShopOf(role, type);
                var info = new msgUserShopInfo { u_shoptype = type, u_refreshtime = shop.RestockTime, u_freerefreshcount = shop.FreeRestocks, u_diamondrefreshcount = shop.PaidRestocks, u_refreshcount = shop.FreeRestocks + shop.PaidRestocks };
                foreach (ITEMSHOP goods in Table<ITEMSHOP_ARRAY, ITEMSHOP>("itemshop", a => a.items).Where(g => g.shoptype == type))
                {
                    info.u_shopitemid.Add(goods.id);
                    info.u_buycount.Add(shop.Bought.TryGetValue(goods.id, out uint n) ? n : 0);
                }
                return new CMD_GS_S_QueryShopInfo { m_shopinfo = info, u_diamond = role.Info.u_diamond };
            }

            /// <summary>
            /// Restocks the shop: its bought counts start again, free while the day's free restocks
            /// (by month card) last, then for the diamonds of the next paid restock.
            /// </summary>
            public static CMD_GS_S_QueryShopInfo Restock(Client c, Role role, uint type)
            {
                RoleShop shop = ShopOf(role, type);
                string[] free = Setting(FreeRestocks).Split(';'), prices = Setting(RestockPrices).Split(';');
                int card = Attr(role, AttrBigCard) > Now() ? 2 : Attr(role, AttrSmallCard) > Now() ? 1 : 0;
                if (shop.FreeRestocks < uint.Parse(free[Math.Min(card, free.Length - 1)])) shop.FreeRestocks++;
                else
                {
                    uint price = uint.Parse(prices[Math.Min((int)shop.PaidRestocks, prices.Length - 1)]);
                    if (role.Info.u_diamond < price) return new CMD_GS_S_QueryShopInfo { u_errorcode = NoDiamonds };
                    role.Info.u_diamond -= price;
                    shop.PaidRestocks++;
                    SendUserInfo(c, msgUserInfo.UserInfoType.DIAMOND);
                }
                shop.Bought.Clear();
                shop.RestockTime = Now();
                return ShopReply(role, type);
            }

            public static uint BuyShopItem(Client c, Role role, uint shopItemId, uint count)
            {
                ITEMSHOP goods = Table<ITEMSHOP_ARRAY, ITEMSHOP>("itemshop", a => a.items).FirstOrDefault(g => g.id == shopItemId);
                if (goods == null || count == 0) return NotReached;
                RoleShop shop = ShopOf(role, goods.shoptype);
                uint bought = shop.Bought.TryGetValue(goods.id, out uint n) ? n : 0;
                if (goods.limitbuy != 0 && bought + count > goods.limitbuy) return SoldOut;
                uint price = goods.price * count;
                msgUserInfo info = role.Info;
                switch (goods.pricetype)
                {
                    case 1: if (info.u_gold < price) return NoGold; info.u_gold -= price; break;
                    case 2: if (info.u_diamond < price) return NoDiamonds; info.u_diamond -= price; break;
                    case 3: if (info.u_honor < price) return NoCoins; info.u_honor -= price; break;
                    case 4: if (info.u_runechip < price) return NoCoins; info.u_runechip -= price; break;
                    case 5: if (info.u_equipcoin < price) return NoCoins; info.u_equipcoin -= price; break;
                    case 6: if (info.u_unioncoin < price) return NoCoins; info.u_unioncoin -= price; break;
                    case 7: if (info.u_herocoin < price) return NoCoins; info.u_herocoin -= price; break;
                    default: return NotReached;
                }
                shop.Bought[goods.id] = bought + count;
                SendItemChange(c, ItemRows.GiveItem(role, goods.itemid, goods.sellnum * count));
                return 0;
            }

            public static RoleShop ShopOf(Role role, uint type)
            {
                if (!role.Shops.TryGetValue(type, out RoleShop shop)) role.Shops[type] = shop = new RoleShop();
                return shop;
            }
            #endregion

            #region Payments
            /// <summary>
            /// A paid order: the payment is recorded (the first purchase of the goods, the totals
            /// paid and the days of the continuous recharge, in yuan), a month card runs 30 days
            /// more, other goods give their rewards, the additional diamonds and, on the first
            /// purchase, the first purchase's diamonds.
            /// </summary>
            public static void GrantPayment(Client c, Role role, ulong order, uint goodsId)
            {
                TOKENSHOP goods = Table<TOKENSHOP_ARRAY, TOKENSHOP>("tokenshop", a => a.items).First(t => t.id == goodsId);
                role.PaidOrders.Add(order);
                bool first = !role.PaidShopItems.Contains(goodsId);
                if (first) role.PaidShopItems.Add(goodsId);
                uint yuan = goods.price / 100;
                var changed = new HashSet<msgUserInfo.UserInfoType>();
                var items = new List<msgItemInfo>();
                if (Attr(role, AttrPaidLastDay) == 0 || Day(Attr(role, AttrPaidLastDay)) != Day(Now()))
                {
                    role.Attrs[AttrPaidToday] = 0;
                    role.Attrs[AttrPaidDays] = Attr(role, AttrPaidDays) + 1;
                    role.Attrs[AttrPaidDaysButtons] = Attr(role, AttrPaidDaysButtons) + 1;
                }
                role.Attrs[AttrPaidLastDay] = Now();
                role.Attrs[AttrPaidToday] = Attr(role, AttrPaidToday) + yuan;
                role.Attrs[AttrPaidTotal] = Attr(role, AttrPaidTotal) + yuan;
                var attrs = new List<int> { AttrPaidToday, AttrPaidTotal, AttrPaidLastDay, AttrPaidDays, AttrPaidDaysButtons };
                if (goodsId == SmallMonthCard || goodsId == BigMonthCard)
                {
                    int key = goodsId == SmallMonthCard ? AttrSmallCard : AttrBigCard;
                    role.Attrs[key] = Math.Max(Attr(role, key), Now()) + 30UL * 86400;
                    attrs.Add(key);
                }
                else
                {
                    foreach (uint reward in goods.rewardid.Split(';').Select(ParseId).Where(id => id != 0)) Give(role, reward, 1, changed, items);
                    role.Info.u_diamond += goods.additional + (first ? goods.first_acquire : 0);
                    changed.Add(msgUserInfo.UserInfoType.DIAMOND);
                }
                SendAttrs(c, attrs.ToArray());
                SendUserInfo(c, changed.ToArray());
                SendItemChange(c, items);
            }
            #endregion

            #region Role state
            public static ulong Attr(Role role, int key) { return role.Attrs.TryGetValue(key, out ulong v) ? v : 0; }

            // A count of 0 to 255 per slot, slot 0 the lowest byte (GameUtils.GetActivityBuyCount).
            public static uint Slot(Role role, uint activityId, int slot) { return (uint)(Attr(role, (int)activityId) >> (8 * slot) & 0xFF); }

            public static void AddSlot(Role role, uint activityId, int slot, uint count)
            {
                ulong value = Attr(role, (int)activityId);
                ulong n = Math.Min(255UL, (value >> (8 * slot) & 0xFF) + count);
                role.Attrs[(int)activityId] = value & ~(0xFFUL << (8 * slot)) | n << (8 * slot);
            }

            public static DateTime Day(ulong unix) { return DateTimeOffset.FromUnixTimeSeconds((long)unix).LocalDateTime.Date; }

            public static uint ParseId(string text) { return uint.TryParse(text.Trim(), out uint v) ? v : 0; }

            /// <summary>Gives a reward times over, noting the currencies and the items
            /// changed.</summary>
            public static void Give(Role role, uint rewardId, uint times, HashSet<msgUserInfo.UserInfoType> changed, List<msgItemInfo> given)
            {
                REWARD reward = Table<REWARD_ARRAY, REWARD>("reward", a => a.items).FirstOrDefault(r => r.ID == rewardId);
                if (reward == null) return;
                string[] counts = reward.reward_num.Split(';');
                uint amount = ParseId(counts[0]) * times;
                msgUserInfo info = role.Info;
                switch (reward.type)
                {
                    case RewardItems:
                        string[] items = reward.item.Split(';');
                        for (int i = 0; i < items.Length; i++) given.AddRange(ItemRows.GiveItem(role, ParseId(items[i]), ParseId(counts[counts.Length == items.Length ? i : 0]) * times).Except(given).ToList());
                        break;
                    case RewardGold: info.u_gold += amount; changed.Add(msgUserInfo.UserInfoType.GOLD); break;
                    case RewardDiamonds: info.u_diamond += amount; changed.Add(msgUserInfo.UserInfoType.DIAMOND); break;
                    case RewardStamina: info.u_physicalpower += amount; changed.Add(msgUserInfo.UserInfoType.PHYSICALPOWER); break;
                    case RewardRuneChips: info.u_runechip += amount; changed.Add(msgUserInfo.UserInfoType.RUNECHIP); break;
                    case RewardEquipCoins: info.u_equipcoin += amount; break;
                    case RewardHonor: info.u_honor += amount; changed.Add(msgUserInfo.UserInfoType.HONOR); break;
                }
            }

            public static uint Held(Role role, uint itemId) { return (uint)role.Items.Where(i => i.u_itemid == itemId).Sum(i => i.u_count); }

            public static void Take(Role role, uint itemId, uint count)
            {
                foreach (msgItemInfo item in role.Items.Where(i => i.u_itemid == itemId).ToList())
                {
                    uint taken = Math.Min(item.u_count, count);
                    item.u_count -= taken;
                    count -= taken;
                    if (item.u_count == 0) role.Items.Remove(item);
                    if (count == 0) return;
                }
            }

            /// <summary>The attributes changed (NTFManager: 203/83).</summary>
            public static void SendAttrs(Client c, params int[] keys)
            {
                var ntf = new CMD_GS_S_UserAttrChangeNtf();
                foreach (int key in keys.Distinct()) ntf.o_attr_list.Add(new msgUserAttr { attr_key = key, attr_value = Attr(c.Role, key) });
                c.Send(User, AttrChangeNtf, ntf);
            }
            #endregion

            #region Tables
            // The DataConfig tables the client reads, loaded once.
            static readonly Dictionary<string, object> s_Tables = new Dictionary<string, object>();

            public static List<TRow> Table<TArray, TRow>(string name, Func<TArray, List<TRow>> rows)
            {
                lock (s_Tables)
                {
                    if (!s_Tables.TryGetValue(name, out object table))
                    {
                        using (FileStream file = File.OpenRead(Path.Combine(DataConfigFolder(), name + ".bytes")))
                            s_Tables[name] = table = Serializer.Deserialize<TArray>(file);
                    }
                    return rows((TArray)table);
                }
            }

            public static string Setting(uint id) { return Table<SETTING_ARRAY, SETTING>("setting", a => a.items).First(s => s.id == id).value; }

            public static string DataConfigFolder()
            {
                string dir = AppContext.BaseDirectory;
                while (!File.Exists(Path.Combine(dir, "src", "Game.csproj"))) dir = Path.GetDirectoryName(dir);
                return Path.Combine(dir, "src", "Resources", "DataConfig");
            }
            #endregion
        }
    }

    /// <summary>A role's state of one shop: counts bought since the last restock, restocks
    /// made.</summary>
    public class RoleShop
    {
        public readonly Dictionary<uint, uint> Bought = new Dictionary<uint, uint>();
        public uint FreeRestocks, PaidRestocks;
        public ulong RestockTime;
    }
}
