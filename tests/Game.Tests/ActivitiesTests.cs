using System.Collections.Generic;
using System.Linq;
using Player;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Activities and shops from the main panel: the activity panels and their pages, the claims,
    // the growth fund, the rank races, the festival exchange and shops, the item shops and the
    // real-money shop behind the Tap store's checks.
    public class ActivitiesTests : GameRun
    {
        const string Regular = "UIRegularActivityPanel(Clone)";

        // ---- the jobs, each from the main panel ----

        [Fact]
        public void TheActivityPanelsListTheRunningActivitiesAndOpenThePageOfTheOneSelected()
        {
            LogIn();
            // The hub's dots: rewards waiting among the regular activities and the festival's
            // materials, none in the seven-day event.
            string screen = Show();
            Assert.Contains("UIMainPanel(Clone)/RegularActivity/Red", screen);
            Assert.Contains("UIMainPanel(Clone)/FestivalActivity/Red", screen);
            Assert.DoesNotContain("UIMainPanel(Clone)/SevenDayActivity/Red", screen);

            Do("click RegularActivity");
            Until(Regular + "/Content/SignInActivity(Clone)");
            screen = Show();
            Assert.Equal(12, Rows(Regular + "/BtnGrid").Count);
            Assert.Contains(Regular + "/Content/SignInActivity(Clone)", screen);
            Assert.Equal("on", Row(Regular + "/BtnGrid", "Daily Sign-in").Find("Red"));
            Assert.Equal("off", Row(Regular + "/BtnGrid", "Growth Fund").Find("Red"));

            Open(Regular, "Level Rewards", "LevelActivity");
            Assert.DoesNotContain("SignInActivity", Show());

            Do("click " + Regular + "/BackBtn");
            Until("UIMainPanel(Clone)/FestivalActivity");
            Do("click FestivalActivity");
            Until("UIFestivalActivityPanel(Clone)/Content/FestivalSwopActivity(Clone)");
            Do("wait 0.2");
            screen = Show();
            Assert.Equal(new[] { "Festival Exchange", "Festival Materials", "Festival Shop" }, Rows("UIFestivalActivityPanel(Clone)/BtnGrid").Select(r => r.Label("ActivityName_N")));
            Assert.Contains("UIFestivalActivityPanel(Clone)/Content/FestivalSwopActivity(Clone)", screen);
            Assert.Equal("on", Row("UIFestivalActivityPanel(Clone)/BtnGrid", "Festival Materials").Find("Red"));

            Do("click UIFestivalActivityPanel(Clone)/BackBtn");
            Until("UIMainPanel(Clone)/SevenDayActivity");
            Do("click SevenDayActivity");
            Until("UISevenDayActivityPanel(Clone)/Content/FestivalShopActivity(Clone)");
            Assert.Equal(new[] { "Seven-day Bargain" }, Rows("UISevenDayActivityPanel(Clone)/BtnGrid").Select(r => r.Label("ActivityName_N")));
            Assert.Single(Rows("UISevenDayActivityPanel(Clone)/Content/FestivalShopActivity(Clone)/Scroll View/ItemGrid"));
        }

        [Fact]
        public void EachPageKindClaimsItsRewardAndTheClaimedRowsStayClaimed()
        {
            LogIn();
            Do("click RegularActivity");
            Until(Regular + "/Content/SignInActivity(Clone)");
            const string signIn = Regular + "/Content/SignInActivity(Clone)/Scroll View/ItemGrid";
            ClickIn(signIn, "Day 1", "ReceiveBtn");
            Until(() => Row(signIn, "Day 1").Label("Label") == "已领取", "the day claimed");
            Assert.Contains("DiamondValueLable  [label \"520\"]", Show());
            Assert.Equal("off", Row(Regular + "/BtnGrid", "Daily Sign-in").Find("Red"));

            // The seven-day sign-in's first day lets the player choose one of its rewards.
            Open(Regular, "Seven-day Sign-in", "DisSignInActivity");
            const string disSignIn = Regular + "/Content/DisSignInActivity(Clone)/Scroll View/ItemGrid";
            ClickIn(disSignIn, "Day 1", "ReceiveBtn");
            Until("UIRewardChoosePopup(Clone)/Grid");
            Assert.Equal(2, Rows("UIRewardChoosePopup(Clone)/Grid").Count);
            Rows("UIRewardChoosePopup(Clone)/Grid")[1].Click("CommonRewardItem(Clone)");
            Do("wait 0.1");
            Assert.Equal("on", Rows("UIRewardChoosePopup(Clone)/Grid")[1].Find("Select"));
            Do("click UIRewardChoosePopup(Clone)/ConfirmBtn");
            Until(() => !Show().Contains("UIRewardChoosePopup"), "the popup closed");
            Until("GoldValueLable  [label \"11000\"]");
            Assert.Equal("已领取", Row(disSignIn, "Day 1").Label("Label"));

            Open(Regular, "Level Rewards", "LevelActivity");
            const string level = Regular + "/Content/LevelActivity(Clone)/Scroll View/ItemGrid";
            ClickIn(level, "Level 1", "ReceiveBtn");
            Until("GoldValueLable  [label \"12000\"]");
            Assert.Equal("Common1_6", Row(level, "Level 1").Sprite("ReceiveBtn"));

            // A stamina slot: the day's one slot, shown in the compose popup when claimed.
            Open(Regular, "Stamina Feast", "GetPhysicalActivity");
            Do("click GetPhysicalActivity(Clone)/ReceiveBtn");
            Until("UIComposeShowPopup(Clone)");
            Until("VitValueLable  [label \"90/120\"]");
            Assert.Equal("Common1_6", Row(Regular + "/Content", "Claim 30 stamina once a day.").Sprite("ReceiveBtn"));
            Do("click UIComposeShowPopup(Clone)/Content/ConfirmBtn");
            Until(() => !Show().Contains("UIComposeShowPopup"), "the popup closed");

            // The claimed rows stay claimed when the panel opens again.
            Do("click " + Regular + "/BackBtn");
            Until("UIMainPanel(Clone)/RegularActivity");
            Do("click RegularActivity");
            Until(Regular + "/Content/SignInActivity(Clone)");
            Assert.Equal("已领取", Row(signIn, "Day 1").Label("Label"));
            Open(Regular, "Level Rewards", "LevelActivity");
            Assert.Equal("Common1_6", Row(level, "Level 1").Sprite("ReceiveBtn"));
            Do("click " + Regular + "/BackBtn");

            // The festival materials: a row whose counter is passed.
            Until("UIMainPanel(Clone)/FestivalActivity");
            Do("click FestivalActivity");
            Until("UIFestivalActivityPanel(Clone)/Content/FestivalSwopActivity(Clone)");
            Open("UIFestivalActivityPanel(Clone)", "Festival Materials", "FestivalMaterialsActivity");
            const string materials = "FestivalMaterialsActivity(Clone)/Scroll View/ItemGrid";
            ClickIn(materials, "Set off more than 0 firecrackers", "GetBtn");
            Until(() => Row(materials, "Set off more than 0 firecrackers").Label("Label") == "已领取", "the row claimed");
            Assert.Contains("DiamondValueLable  [label \"540\"]", Show());
            Assert.Equal("Common1_6", Row(materials, "Set off more than 10 firecrackers").Sprite("GetBtn"));
        }

        [Fact]
        public void TheRealMoneyShopStaysBehindTheTapStoreAndOnlyAPaidOrderIsGranted()
        {
            LogIn();
            string screen = Show();
            Assert.DoesNotContain("UIMainPanel(Clone)/RMBShop", screen);
            Assert.DoesNotContain("UIMainPanel(Clone)/TimeActivity", screen);
            Assert.DoesNotContain("UIMainPanel(Clone)/FristShopin", screen);

            // Topping up asks first, then the shop is refused on the Tap store.
            Do("click UIUserInfo/DiamondAddBtn");
            Until("UICommonPopup(Clone)/ContentLabel  [label \"Top up diamonds?\"]");
            Do("click UICommonPopup(Clone)/BothConfirm/ConfirmBtn");
            Until("AlertLabel  [label \"The shop is closed in this version.\"]");
            Assert.DoesNotContain("UIRMBShopPopup", Show());

            // The time-limited pack the server offered, opened with the call its hidden button
            // makes: buying asks for an order, which the store SDK leaves unpaid.
            GameUIManager.mInstance.ChangeSession<UITimeActivityPanel>();
            Until("UITimeActivityPanel(Clone)/Content/LimitSellActivity(Clone)");
            Do("wait 0.1");
            Assert.Equal("Starter Pack", Row("UITimeActivityPanel(Clone)/BtnGrid", "Starter Pack").Label("ActivityName_N"));
            screen = Show();
            Assert.Contains("LimitSellActivity(Clone)/BuyBtn/SellPrice  [label \"￥6\"]", screen);
            Assert.Contains("LimitSellActivity(Clone)/OldPrice  [label \"￥18\"]", screen);
            Assert.Matches("LimitSellActivity\\(Clone\\)/CountDown  \\[label \"Ends in (24:00:00|23:59:[0-9]{2})\"\\]", screen);
            Do("click LimitSellActivity(Clone)/BuyBtn");
            Until(() => MainCtroller._instance.rmbShopManager.mOrderID != 0, "the order");
            Do("wait 2");
            Assert.Contains("DiamondValueLable  [label \"500\"]", Show());
            Assert.DoesNotContain(280001u, MainCtroller._instance.rmbShopManager.MyRecordShop);

            // The store SDK's report alone grants nothing: the order's status answers unfinished.
            SDKManager._instance.OnSDKPayCallBack("20001_280001");
            Do("wait 2");
            Assert.False(SDKManager._instance.mPaySuccess);
            Assert.Contains("DiamondValueLable  [label \"500\"]", Show());

            // Only a test's own call pays it; then the order's status grants the pack.
            Server.SetPaid(MainCtroller._instance.rmbShopManager.mOrderID);
            Until("DiamondValueLable  [label \"520\"]");
            Assert.True(SDKManager._instance.mPaySuccess);
            Assert.Contains(280001u, MainCtroller._instance.rmbShopManager.MyRecordShop);

            // The first recharge's popup (its button hidden too) now has its reward to claim.
            GUIPopupManager.Instance.CreatePopup<FirstRechargePopup>();
            Until("FirstRechargePopup(Clone)/ReceiveBtn/ReceiveLabel  [label \"领取\"]");
            Do("click FirstRechargePopup(Clone)/ReceiveBtn");
            Until("FirstRechargePopup(Clone)/ReceiveBtn/ReceiveLabel  [label \"已领取\"]");
            Until("DiamondValueLable  [label \"540\"]");
        }

        [Fact]
        public void TheRechargePagesClaimWhatAPaidOrderReached()
        {
            LogIn();
            Do("click RegularActivity");
            Until(Regular + "/Content/SignInActivity(Clone)");
            Open(Regular, "First Recharge", "FirstRechargeActivity");
            Assert.Contains("FirstRechargeActivity(Clone)/ReceiveBtn/ReceiveLabel  [label \"Recharge 6\"]", Show());
            Open(Regular, "Month Cards", "BackDiamondActivity");
            Assert.All(Rows(Regular + "/Content/BackDiamondActivity(Clone)/Grid"), r => Assert.Equal("Common1_6", r.Sprite("ReceiveBtn")));

            // The big month card and 60 diamonds, each paid by the test's own call.
            Pay(270002);
            Pay(270003);
            Until("DiamondValueLable  [label \"626\"]");
            Open(Regular, "Daily Sign-in", "SignInActivity");
            Open(Regular, "Month Cards", "BackDiamondActivity");
            const string cards = Regular + "/Content/BackDiamondActivity(Clone)/Grid";
            Assert.Matches("^Big card days left: (29|30)$", Row(cards, "大月卡").Label("ResidueDays"));
            Assert.Equal("Common1_6", Row(cards, "小月卡").Sprite("ReceiveBtn"));
            ClickIn(cards, "大月卡", "ReceiveBtn");
            Until(() => Row(cards, "大月卡").Label("ReceiveLabel") == "已领取", "the card's diamonds claimed");
            Until("DiamondValueLable  [label \"926\"]");

            Open(Regular, "First Recharge", "FirstRechargeActivity");
            Do("click FirstRechargeActivity(Clone)/ReceiveBtn");
            Until("FirstRechargeActivity(Clone)/ReceiveBtn/ReceiveLabel  [label \"已领取\"]");
            Until("DiamondValueLable  [label \"946\"]");

            // 104 paid today with a month card: the daily page's second tier.
            Open(Regular, "Daily Recharge", "RechargePerDayActivity");
            Assert.Contains("RechargePerDayActivity(Clone)/RechargeNum  [label \"104/30\"]", Show());
            Do("click RechargePerDayActivity(Clone)/ReceiveBtn");
            Until("RechargePerDayActivity(Clone)/ReceiveBtn/ReceiveLabel  [label \"已领取\"]");
            Until("GoldValueLable  [label \"11000\"]");
            Until("DiamondValueLable  [label \"966\"]");

            Open(Regular, "Accumulated Recharge", "AddUpPayActivity");
            const string addUp = Regular + "/Content/AddUpPayActivity(Clone)/Scroll View/Grid";
            Assert.Equal("104/30", Row(addUp, "300").Label("ProgressLabel"));
            ClickIn(addUp, "60", "ReceiveBtn");
            Until(() => Row(addUp, "60").Label("ReceiveLabel") == "已领取", "the row claimed");
            Until("DiamondValueLable  [label \"986\"]");
            Assert.Equal("领取", Row(addUp, "300").Label("ReceiveLabel"));

            // One day of the continuous recharge: its first button.
            Open(Regular, "Continuous Recharge", "ContinuePayActivity");
            Do("click ContinuePayActivity(Clone)/BtnParent/0/NormalReceive");
            Until("ContinuePayActivity(Clone)/BtnParent/0/NormalReceiveOver");
            Until("DiamondValueLable  [label \"1006\"]");
            Assert.DoesNotContain("ContinuePayActivity(Clone)/BtnParent/1/NormalReceiveOver", Show());
            // A day not reached shows its reward over its button.
            Do("click ContinuePayActivity(Clone)/BtnParent/1/NormalReceive");
            Until("ShowRewardPopup(Clone)/RewardFrame/Grid/CommonRewardItem(Clone)/Money/NumLabel  [label \"1000\"]");
        }

        [Fact]
        public void TheGrowthFundNeedsTheBigMonthCardAndThenPaysItsTiers()
        {
            LogIn();
            Do("click RegularActivity");
            Until(Regular + "/Content/SignInActivity(Clone)");
            Open(Regular, "Growth Fund", "GrowthFundActivity");
            Assert.Contains("GrowthFundActivity(Clone)/FundNum  [label \"300\"]", Show());
            Assert.Contains("GrowthFundActivity(Clone)/PayBtn/PayLabel  [label \"充值大月卡\"]", Show());
            const string tiers = Regular + "/Content/GrowthFundActivity(Clone)/Scroll View/Grid";
            Assert.All(Rows(tiers), r => Assert.Equal("未激活", r.Label("ReceiveLabel")));

            // Without the card: the way to the real-money shop, refused on the Tap store.
            Do("click GrowthFundActivity(Clone)/PayBtn");
            Until("UICommonPopup(Clone)/ContentLabel  [label \"Buy diamonds in the shop?\"]");
            Do("click UICommonPopup(Clone)/BothConfirm/ConfirmBtn");
            Until("AlertLabel  [label \"The shop is closed in this version.\"]");
            Assert.DoesNotContain("UIRMBShopPopup", Show());
            Do("wait 2");
            Singleton<ActivityManager>.Instance.BuyGrowthFundRequest();
            Until("AlertLabel  [label \"Not reached yet.\"]");

            // With the big month card (the test's own paid order) the fund is bought with
            // diamonds, and its reached tier pays out.
            Pay(270002);
            Until("DiamondValueLable  [label \"500\"]");
            Open(Regular, "Daily Sign-in", "SignInActivity");
            Open(Regular, "Growth Fund", "GrowthFundActivity");
            Assert.Contains("GrowthFundActivity(Clone)/PayBtn/PayLabel  [label \"立即购买\"]", Show());
            Do("click GrowthFundActivity(Clone)/PayBtn");
            Until("UICommonPopup(Clone)/ContentLabel  [label \"Buy the growth fund for 300 diamonds?\"]");
            Do("click UICommonPopup(Clone)/BothConfirm/ConfirmBtn");
            Until("GrowthFundActivity(Clone)/PayBtn/PayLabel  [label \"已购买\"]");
            Until("DiamondValueLable  [label \"200\"]");
            Assert.Equal("领取", Row(tiers, "Level 1").Label("ReceiveLabel"));
            Assert.Equal("Common1_6", Row(tiers, "Level 3").Sprite("ReceiveBtn"));
            ClickIn(tiers, "Level 1", "ReceiveBtn");
            Until(() => Row(tiers, "Level 1").Label("ReceiveLabel") == "已领取", "the tier claimed");
            Until("DiamondValueLable  [label \"300\"]");
            // The level 3 tier, asked at level 1.
            Singleton<ActivityManager>.Instance.QueryGetActivityAwardRequest(180907064, 1);
            Until("AlertLabel  [label \"Not reached yet.\"]");
        }

        [Fact]
        public void TheRankRacesListTheServersRolesWithTheOwnRowAndTheirCountdown()
        {
            LogIn();
            Do("click RegularActivity");
            Until(Regular + "/Content/SignInActivity(Clone)");
            Open(Regular, "Power Race", "StartCombatRankActivity");
            Until(() => Rows("StartCombatRankActivity(Clone)/Scroll/ItemGrid").Count == 1, "the power list");
            string screen = Show();
            // The list from the server (its power: the role's hero levels), the own row with the
            // power the client reckons, both ranked first with the first tier's reward.
            Assert.Contains("ItemGrid/StartCombatRankActivityItem(Clone)/Name  [label \"Hero\"]", screen);
            Assert.Contains("ItemGrid/StartCombatRankActivityItem(Clone)/CombatValue  [label \"3\"]", screen);
            Assert.Contains("StartCombatRankActivity(Clone)/SelfItem/Rank  [label \"1\"]", screen);
            Assert.Contains("StartCombatRankActivity(Clone)/SelfItem/CombatValue  [label \"715\"]", screen);
            Assert.Contains("SelfItem/Grid/CommonRewardItem(Clone)/Money/NumLabel  [label \"20\"]", screen);
            // Days, hours and minutes to the race's end (2099).
            Assert.Matches("StartCombatRankActivity\\(Clone\\)/Time  \\[label \"[0-9]+天 [0-9]+时 [0-9]+分\"\\]", screen);

            Open(Regular, "Level Race", "StartLevelRankActivity");
            Until(() => Rows("StartLevelRankActivity(Clone)/Scroll/ItemGrid").Count == 1, "the level list");
            screen = Show();
            Assert.Contains("ItemGrid/StartLevelRankActivityItem(Clone)/CombatValue  [label \"1\"]", screen);
            Assert.Contains("StartLevelRankActivity(Clone)/SelfItem/Rank  [label \"1\"]", screen);
            Assert.Matches("StartLevelRankActivity\\(Clone\\)/Time  \\[label \"[0-9]+天 [0-9]+时 [0-9]+分\"\\]", screen);
        }

        [Fact]
        public void TheFestivalExchangesItemsAndItsShopAndTheSevenDayBuysSellForDiamonds()
        {
            LogIn();
            Do("click FestivalActivity");
            Until("UIFestivalActivityPanel(Clone)/Content/FestivalSwopActivity(Clone)");
            Do("wait 0.2");
            // Two ore for a sword, five times at most: the bag pays.
            const string swop = "FestivalSwopActivity(Clone)/Scroll View/ItemGrid";
            ClickIn(swop, "20/2", "GetBtn");
            Until("UIActivityBuyPopup(Clone)/TitleLabel  [label \"兑换\"]");
            Do("click UIActivityBuyPopup(Clone)/ConfirmBtn");
            Until(() => !Show().Contains("UIActivityBuyPopup"), "the popup closed");
            Until(() => Row(swop, "18/2").Label("CountLabel") == "剩余兑换次数:4", "the exchange counted");
            Until(() => MainCtroller._instance.GetItemsInfoByid(120001).Count == 2, "the sword in the bag");

            // The festival's diamond shop: a row for 100 diamonds, twice at most.
            Open("UIFestivalActivityPanel(Clone)", "Festival Shop", "FestivalShopActivity");
            const string shop = "FestivalShopActivity(Clone)/Scroll View/ItemGrid";
            ClickIn(shop, "CountLabel=100", "GetBtn");
            Until("UIActivityBuyPopup(Clone)/SelectBG/ConfirmCountLabel  [label \"确认使用100钻石购买\"]");
            Do("click UIActivityBuyPopup(Clone)/ConfirmBtn");
            Until(() => !Show().Contains("UIActivityBuyPopup"), "the popup closed");
            Until("DiamondValueLable  [label \"400\"]");
            Until("GoldValueLable  [label \"11000\"]");
            Until(() => Row(shop, "CountLabel=100").Label("BuyCountLabel") == "剩余购买次数:1", "the buy counted");

            // A row dearer than the diamonds held sends the player to top up, which the Tap store
            // refuses.
            Assert.Equal("Common1_6", Row(shop, "CountLabel=1000").Sprite("GetBtn"));
            ClickIn(shop, "CountLabel=1000", "GetBtn");
            Until("UICommonPopup(Clone)/ContentLabel  [label \"Not enough diamonds. Top up now?\"]");
            Do("click UICommonPopup(Clone)/BothConfirm/ConfirmBtn");
            Until("AlertLabel  [label \"The shop is closed in this version.\"]");
            Do("click UIFestivalActivityPanel(Clone)/BackBtn");

            // The seven-day buy, confirmed in its popup (opened with the call its page would make:
            // no file of the first commit opens it).
            Until("UIMainPanel(Clone)/SevenDayActivity");
            Do("click SevenDayActivity");
            Until("UISevenDayActivityPanel(Clone)/Content/FestivalShopActivity(Clone)");
            GUIPopupManager.Instance.CreatePopup<UISevenDayActivityBuyPopup>(null, new ActivityItem { ActivityID = 180907091, MainIndex = 0 });
            Until("UISevenDayActivityBuyPopup(Clone)/BuyConfirmLabel  [label \"Spend 50 diamonds on this offer?\"]");
            Do("click UISevenDayActivityBuyPopup(Clone)/ConfirmBtn");
            Until("DiamondValueLable  [label \"350\"]");
            Until(() => !Show().Contains("UISevenDayActivityBuyPopup"), "the popup closed");
            Until(() => Row("UISevenDayActivityPanel(Clone)/Content/" + shop, "CountLabel=50").Label("BuyCountLabel") == "剩余购买次数:0", "the buy counted");
            Until(() => MainCtroller._instance.GetItemsInfoByid(127008).Sum(i => i.u_count) == 23, "its five ore in the bag");
        }

        [Fact]
        public void TheShopsListBuyAndRestockAndRefuseWhatIsSoldOutOrUnaffordable()
        {
            LogIn();
            Do("click ItemShop");
            const string goods = "UIShopPopup(Clone)/Scroll View/Grid";
            Until(goods + "/UIShopItem(Clone)");
            Assert.Equal(new[] { "Weapon Ore X5", "Dispatch Ticket" }, Rows(goods).Select(r => r.Label("ItemName")));
            Assert.Equal("Left: 2", Row(goods, "Dispatch Ticket").Label("LimitNum"));

            // Five ore for 500 gold, confirmed in the buy popup.
            Buy(goods, "Weapon Ore X5");
            Until("UIShopPopup(Clone)/Gold/GoldNumber  [label \"9500\"]");
            Assert.Contains("GoldValueLable  [label \"9500\"]", Show());
            Until(() => MainCtroller._instance.GetItemsInfoByid(127008).Sum(i => i.u_count) == 25, "the ore in the bag");

            // The ticket sells twice: then it is sold out, until the shop is restocked.
            Buy(goods, "Dispatch Ticket");
            Until(() => Row(goods, "Dispatch Ticket").Label("LimitNum") == "Left: 1", "one bought");
            Buy(goods, "Dispatch Ticket");
            Until(() => Row(goods, "Dispatch Ticket").Find("SellOut") == "on", "sold out");
            Assert.Equal("off", Row(goods, "Dispatch Ticket").Find("LimitBuy"));
            Assert.Contains("UIShopPopup(Clone)/Money/MoneyNumber  [label \"400\"]", Show());
            Do("click UIShopPopup(Clone)/RefreshBtn");
            Until("UICommonPopup(Clone)/ContentLabel  [label \"Restock now for free?\"]");
            Do("click UICommonPopup(Clone)/BothConfirm/ConfirmBtn");
            Until(() => Row(goods, "Dispatch Ticket").Label("LimitNum") == "Left: 2", "restocked");
            Assert.StartsWith("1/2 Restocks", Show().Split('\n').First(l => l.Contains("RefreshCount")).Split('"')[1]);
            Do("click UIShopPopup(Clone)/BackBtn");
            Until(() => !Show().Contains("UIShopPopup"), "the shop closed");

            // The equipment shop's sword costs equipment coins the new player has none of.
            Do("click EquipShop");
            Until(goods + "/UIShopItem(Clone)");
            Assert.Contains("UIShopPopup(Clone)/Money/MoneyNumber  [label \"0\"]", Show());
            Buy(goods, "Iron Sword");
            Until("AlertLabel  [label \"Not enough coins for this shop.\"]");
            Do("click UIShopPopup(Clone)/BackBtn");
            Until(() => !Show().Contains("UIShopPopup"), "the shop closed");

            // The mystery shop opens at level 15.
            Do("wait 2");
            Do("click BlackShop");
            Until("AlertLabel  [label \"Opens at level 15: Mystery Shop.\"]");
            Assert.DoesNotContain("UIShopPopup", Show());
        }

        // ---- the rules and refusals these jobs rest on ----

        [Fact]
        public void ARepeatedClaimAnUnpaidRewardAndABuyPastItsLimitAreRefused()
        {
            LogIn();
            ActivityManager activities = Singleton<ActivityManager>.Instance;
            // The requests the pages send, sent again where the page would not let the player.
            activities.QueryGetActivityAwardRequest(180907061, 0);
            Until("DiamondValueLable  [label \"520\"]");
            activities.QueryGetActivityAwardRequest(180907061, 0);
            Until("AlertLabel  [label \"Already claimed.\"]");
            Assert.Contains("DiamondValueLable  [label \"520\"]", Show());
            Do("wait 2");

            // A role that has not paid claims the month card, the first, continuous, daily and
            // accumulated recharge and the growth fund in vain (its diamonds and gold, below).
            foreach (uint id in new uint[] { 180907070, 180907065, 180907066, 180907067, 180907068, 180907064 })
                activities.QueryGetActivityAwardRequest(id, 0);
            Until("AlertLabel  [label \"Not reached yet.\"]");
            Do("wait 2");

            // The seven-day bargain sells once: two at a time is past its limit.
            activities.QueryGetActivityAwardRequest(180907091, 0, 2);
            Until("AlertLabel  [label \"Sold out.\"]");
            Assert.Contains("DiamondValueLable  [label \"520\"]", Show());
            Assert.Contains("GoldValueLable  [label \"10000\"]", Show());
            Do("wait 2");

            // The exchange of a ticket for ore, five times at most: three with the three tickets
            // held, then one more without a ticket, then three more past the five.
            var ticket = MainCtroller._instance.GetAllGoodsList(2).First(i => i.u_itemid == 127016);
            SevenDayActivityMgr festival = Singleton<SevenDayActivityMgr>.Instance;
            festival.QueryExchangeItemRequest(180907081, 1, new List<CMD_GameServer.stItemData> { new CMD_GameServer.stItemData { item_uid = ticket.u_uniqueid, item_count = 3 } }, 3);
            Until(() => MainCtroller._instance.GetUserAttr(180907081) != 0, "the exchange");
            Assert.DoesNotContain(MainCtroller._instance.GetAllGoodsList(2), i => i.u_itemid == 127016);
            festival.QueryExchangeItemRequest(180907081, 1, new List<CMD_GameServer.stItemData>(), 1);
            Until("AlertLabel  [label \"Not enough items to exchange.\"]");
            Do("wait 2");
            festival.QueryExchangeItemRequest(180907081, 1, new List<CMD_GameServer.stItemData>(), 3);
            Until("AlertLabel  [label \"Sold out.\"]");
        }

        [Fact]
        public void EachShopPaysInItsOwnCurrencyAndARestockPastTheFreeOnesCostsDiamonds()
        {
            LogIn();
            const string goods = "UIShopPopup(Clone)/Scroll View/Grid";
            // The mystery, rune and hero shops, opened with the calls of the screens that open
            // them (the main panel's rune and hero shop handlers are bound to no button).
            GUIPopupManager.Instance.CreatePopup<UIShopPopup>(null, ShopEnum.BlackShop, false, false);
            Until(goods + "/UIShopItem(Clone)");
            Assert.Equal("on", Row(goods, "Iron Sword").Find("Hot"));
            Buy(goods, "Iron Sword");
            Until("AlertLabel  [label \"Not enough diamonds.\"]");
            Assert.Contains("UIShopPopup(Clone)/Money/MoneyNumber  [label \"500\"]", Show());

            // Two free restocks a day without a month card, then 20 diamonds.
            for (int i = 0; i < 2; i++)
            {
                Do("click UIShopPopup(Clone)/RefreshBtn");
                Until("UICommonPopup(Clone)/ContentLabel  [label \"Restock now for free?\"]");
                Do("click UICommonPopup(Clone)/BothConfirm/ConfirmBtn");
                Until(() => !Show().Contains("UICommonPopup"), "the restock confirmed");
                Until("UIShopPopup(Clone)/RefreshCount  [label \"" + (1 - i) + "/2");
            }
            Do("click UIShopPopup(Clone)/RefreshBtn");
            Until("UICommonPopup(Clone)/ContentLabel  [label \"Restock now for 20 diamonds?\"]");
            Do("click UICommonPopup(Clone)/BothConfirm/ConfirmBtn");
            Until("UIShopPopup(Clone)/Money/MoneyNumber  [label \"480\"]");
            Do("click UIShopPopup(Clone)/BackBtn");
            Until(() => !Show().Contains("UIShopPopup"), "the shop closed");
            Do("wait 2");

            GUIPopupManager.Instance.CreatePopup<UIShopPopup>(null, ShopEnum.RuneShop, false, false);
            Until(goods + "/UIShopItem(Clone)");
            Assert.Contains("UIShopPopup(Clone)/Money/MoneyIcon  [sprite " + GameUtils.MoneyIconSpriteName((uint)Bag_enmu.RuneChipItem) + "]", Show());
            Buy(goods, "Weapon Ore");
            Until("AlertLabel  [label \"Not enough coins for this shop.\"]");
            Do("click UIShopPopup(Clone)/BackBtn");
            Until(() => !Show().Contains("UIShopPopup"), "the shop closed");

            GUIPopupManager.Instance.CreatePopup<UIShopPopup>(null, ShopEnum.HeroShop);
            Until(goods + "/UIShopItem(Clone)");
            Assert.Equal(new[] { "Dispatch Ticket" }, Rows(goods).Select(r => r.Label("ItemName")));
            Assert.Contains("UIShopPopup(Clone)/Money/MoneyNumber  [label \"0\"]", Show());
        }

        // ---- helpers ----

        // An item of the shop, bought once in its buy popup.
        void Buy(string goods, string name)
        {
            ClickIn(goods, name, "ItemBtn");
            Until("UIShopRefreshPopup(Clone)/ItemName  [label \"" + name + "\"]");
            Do("click UIShopRefreshPopup(Clone)/ConfirmBtn");
            Until(() => !Show().Contains("UIShopRefreshPopup"), "the buy popup closed");
        }

        // Buys the real-money goods with the calls the shop's buy button makes: the test's own
        // call pays the order, and the store SDK reports it paid (the Tap SDK never does).
        void Pay(uint goods)
        {
            ulong before = MainCtroller._instance.rmbShopManager.mOrderID;
            MainCtroller._instance.rmbShopManager.QueryBuyOrderID(goods, "goods " + goods);
            Until(() => MainCtroller._instance.rmbShopManager.mOrderID != before, "the order");
            Server.SetPaid(MainCtroller._instance.rmbShopManager.mOrderID);
            SDKManager._instance.OnSDKPayCallBack("20001_" + goods);
            Until(() => SDKManager._instance.mPaySuccess, "the payment granted");
        }



        // Selects the activity's button in the panel and waits for its page (a frame more: pages
        // start their timers on the next frame).
        void Open(string panel, string activity, string page)
        {
            ClickIn(panel + "/BtnGrid", activity, "ActivityItemBtn(Clone)");
            Until(panel + "/Content/" + page + "(Clone)");
            Do("wait 0.1");
        }

        // Runs frames until the object is shown (or the text is on the screen), up to 20 s of
        // real time, then one more.
        void Until(string pathOrText)
        {
            Until(() => UnityPlayer.Find(pathOrText, out _) != null || Show().Contains(pathOrText), pathOrText);
        }

        void Until(System.Func<bool> test, string what = "the condition")
        {
            // A row not there yet is a condition not met.
            System.Func<bool> condition = () => { try { return test(); } catch (Xunit.Sdk.XunitException) { return false; } };
            var watch = System.Diagnostics.Stopwatch.StartNew();
            while (!condition() && watch.Elapsed.TotalSeconds < 20) Player.Frame();
            Assert.True(condition(), "timed out waiting for " + what);
            // A frame more: what was closed in this frame goes at its end, as a user sees it.
            Player.Frame();
        }

        // A row of a list: the Player's click and show name same-named siblings alike, so a row is
        // told by a label's text.
        class ListRow
        {
            public GameObject Go;

            public IEnumerable<GameObject> All(GameObject go = null)
            {
                go = go ?? Go;
                yield return go;
                foreach (Transform child in go.transform)
                    foreach (GameObject g in All(child.gameObject)) yield return g;
            }

            // "on"/"off" for an object's active state, the path below the row.
            public string Find(string path)
            {
                Transform t = Go.transform.Find(path);
                return t == null ? "none" : t.gameObject.activeInHierarchy ? "on" : "off";
            }

            public string Label(string name)
            {
                GameObject go = All().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
                return go == null ? null : go.GetComponent<UILabel>().text;
            }

            public string Sprite(string name)
            {
                return All().First(g => g.name == name).GetComponent<UISprite>().spriteName;
            }

            public void Click(string name)
            {
                UICamera.Click(name == Go.name ? Go : All().First(g => g.name == name && g.activeInHierarchy));
            }
        }

        static List<ListRow> Rows(string list)
        {
            GameObject grid = UnityPlayer.Find(list, out string error);
            Assert.True(grid != null, error);
            var rows = new List<ListRow>();
            foreach (Transform child in grid.transform)
                if (child.gameObject.activeInHierarchy) rows.Add(new ListRow { Go = child.gameObject });
            return rows;
        }

        // The row with a label of that text (a label of that name, when given as "Name=text").
        static ListRow Row(string list, string text)
        {
            string name = text.Contains('=') ? text.Substring(0, text.IndexOf('=')) : null;
            text = name == null ? text : text.Substring(name.Length + 1);
            ListRow row = Rows(list).FirstOrDefault(r => r.All().Any(g => g.activeInHierarchy && (name == null || g.name == name) && g.GetComponent<UILabel>() != null && g.GetComponent<UILabel>().text == text));
            Assert.True(row != null, "no row with " + text + " in " + list);
            return row;
        }

        static void ClickIn(string list, string text, string target)
        {
            Row(list, text).Click(target);
        }
    }
}
