/*
 * Drives the claw machine, poker, rogue-like rooms and arena through the UI, as a user would, and
 * checks the screen text Show returns along with state held by the game's managers. Each test logs
 * in at a level that opens its feature, then opens it by clicking from the main panel. Server
 * answers arrive after a moment, so most checks go through WaitToShow or WaitUntil, which run
 * frames until the text or condition holds or ten seconds pass. OpenRogueLike, PickHero and
 * WinAFight hold steps several tests share, and each expects the screen that the step before it
 * leaves.
 */
using System.Linq;
using System.Threading;
using Xunit;

namespace Game.Tests
{
    // The claw machine, poker, the rogue-like rooms and the arena, each reached from the main panel
    // as a user does, with the GameServer stand-in answering.
    public class MinigamesTests : GameRun
    {
        // A new role is level 1 and these functions open later (FunctionOpenLevel_<n>): then the
        // role has reached the level, as the server's user info would say.
        void LogInAt(uint level)
        {
            // LogIn comes first, so the level set next overwrites what the login stored instead of
            // being replaced by it.
            LogIn();
            MainCtroller._instance.m_UserInfo.u_level = level;
        }

        // Runs frames a few milliseconds apart until the screen shows the text: for what the
        // stand-in answers after a moment (a poker rival found) or over a busy loopback.
        void WaitToShow(string text)
        {
            WaitUntil(() => Show().Contains(text));
            Assert.Contains(text, Show());
        }

        /// <summary>
        /// Polls for at most ten seconds of real time. Each turn runs a tenth of a second of game
        /// frames, then sleeps 2 ms so answers over the loopback can land. The condition is checked
        /// once more after the loop, so one that turns true at the last moment still passes;
        /// otherwise the test fails with "timed out".
        /// </summary>
        void WaitUntil(System.Func<bool> condition)
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            while (clock.Elapsed.TotalSeconds < 10 && !condition())
            {
                Do("wait 0.1");
                Thread.Sleep(2);
            }
            Assert.True(condition(), "timed out");
        }

        /// <summary>
        /// Path prefixes as Show prints them; "(Clone)" is the suffix Unity gives an instantiated
        /// panel, so these match only the opened copies.
        /// </summary>
        const string Claw = "UICatchDollPanel(Clone)/", ClawReward = "UICatchDollRewardPopup(Clone)/";

        [Fact]
        public void TheClawMachineTakesAFreePlayAndAGrabGivesTheFallbackDollInTheRewardPopup()
        {
            // Level 10 opens the claw machine. The panel starts with no coins, and FreeCount under
            // the single-play button marks the free play on offer.
            LogInAt(10);
            Do("click CatchDollBtn");
            WaitToShow(Claw + "Top/HaveCoinNum  [label \"0\"]");
            Assert.Contains(Claw + "InsertCoinOnce/FreeCount", Show());

            // Taking the free play disables the button, and the next play's price, 10 coins,
            // shows.
            Do("click InsertCoinOnce");
            WaitToShow(Claw + "InsertCoinOnce  [button disabled]");
            Assert.Contains("OnceNeedCoin  [label \"10\"]", Show());
            Do("click BeginBtn");
            Do("wait 1");
            Do("click CatchBtn");
            Do("wait 1");
            // After the grab CatchBtn stays disabled, so one play gives one grab.
            Assert.Contains(Claw + "CatchBtn  [button disabled]", Show());
            // The claw comes back through the physics, which the engine stand-in has none of: the
            // event it raises then stands in for it. No doll left the trigger, so the code's own
            // fallback doll is the catch.
            Singleton<EventManager>.Instance.DispachEvent(EventId.CheckCatchOver);
            Do("wait 3");
            WaitToShow(ClawReward + "RewardScroll/Grid/0  [button]");

            // Opening the first doll replaces it in the grid with its reward item, and the back
            // button appears.
            Do("click RewardScroll/Grid/0");
            Do("wait 0.5");
            Assert.Contains(ClawReward + "RewardScroll/Grid/CommonRewardItem(Clone)", Show());
            Assert.Contains(ClawReward + "GoAhead/BackBtn", Show());
            Do("click GoAhead/BackBtn");
            Do("wait 0.5");
            // Back closes only the popup: the claw panel stays and offers ten plays again.
            Assert.DoesNotContain("UICatchDollRewardPopup", Show());
            Assert.Contains(Claw + "InsertCoinTen  [button]", Show());
        }

        /// <summary>
        /// Sums u_count over every stack with this item id, since one item can sit in several
        /// entries; no stack gives 0. The sum is taken as long, so large counts cannot wrap.
        /// </summary>
        static long Held(uint itemId) { return MainCtroller._instance.GetAllGoodsList().FindAll(i => i.u_itemid == itemId).Sum(i => (long)i.u_count); }

        [Fact]
        public void BoughtCoinsPayForTenPlaysThatTheAutoGrabSpendsAfterAReset()
        {
            LogInAt(10);
            Do("click CatchDollBtn");
            WaitToShow(Claw + "Top/HaveCoinNum  [label \"0\"]");
            Do("click AddCoinBtn");
            Do("wait 0.5");
            // 100 coins at 5 diamonds each cost 500, shown as -500; the check on the diamonds
            // below shows all 500 spent.
            Do("type BuyNumInput 100");
            Assert.Contains("ConvertDiamondNum  [label \"-500\"]", Show());
            Do("click UIBuyCoinPopup(Clone)/ConfirmBtn");
            WaitToShow(Claw + "Top/HaveCoinNum  [label \"100\"]");
            Do("wait 0.5");
            Assert.Contains(Claw + "Top/HaveDiamondNum  [label \"0\"]", Show());

            // The free play too, asked before the ten are answered: eleven plays.
            Do("click InsertCoinOnce");
            // Ten plays cost 90 coins and the free play costs none: 100 - 90 leaves 10.
            Do("click InsertCoinTen");
            WaitToShow(Claw + "Top/HaveCoinNum  [label \"10\"]");
            // The reset is confirmed by the server, and the test reads that answer from
            // kursaalInfo's reset count, not from the screen.
            Do("click ChangDolls");
            Do("wait 0.5");
            Assert.Contains("ContentLabel  [label \"Change the dolls in the machine?\"]", Show());
            Do("click BothConfirm/ConfirmBtn");
            WaitUntil(() => MainCtroller._instance.kursaalManager.kursaalInfo.u_dollresetcount == 2);
            Do("wait 0.5");

            // The auto grab spends all eleven queued plays and brings up one reward popup for
            // them.
            Do("click AutoBtn");
            // More than ten prizes: two pages of them.
            WaitToShow(ClawReward + "RewardScroll/Grid/DollRewardPages(Clone)");
            // Find takes the full path from the UI Root, so only this popup's grid is counted: two
            // children, one per page.
            Assert.Equal(2, UnityEngine.GameObject.Find("UI Root/GUIPopUp(Clone)/" + ClawReward + "RewardScroll/Grid").transform.childCount);
            Do("wait 1");
            Do("click OpenAllBtn");
            Do("wait 0.5");
            // Opening all shows the gold prize of 500; ten plays again still cost 90.
            Assert.Contains("Money/NumLabel  [label \"500\"]", Show());
            Assert.Contains(ClawReward + "GoAhead/CatchTenAgain/TenExpend  [label \"90\"]", Show());
            // The eleven dolls' prizes reach the account: twice 10 doll coins and 500 gold, twice
            // 1 and 5 Weapon Ore, three Dispatch Tickets.
            Assert.Contains(Claw + "Top/HaveCoinNum  [label \"30\"]", Show());
            // The role starts with 10000 gold (the poker test's three tickets at 1000 leave 7000);
            // two 500 prizes make 11000.
            Assert.Equal(11000UL, MainCtroller._instance.m_UserInfo.u_gold);
            // The 20 and 3 are the counts held before the plays; 12 is twice 1 and 5, 3 the three
            // tickets won.
            Assert.Equal(20 + 12, Held(127008));
            Assert.Equal(3 + 3, Held(127016));
        }

        [Fact]
        public void PlaysWithoutCoinsOpenTheCoinShopForTheShortfallAndCoinsBeyondTheDiamondsAreRefused()
        {
            LogInAt(10);
            Do("click CatchDollBtn");
            WaitToShow(Claw + "Top/HaveCoinNum  [label \"0\"]");
            // With no coins and no play inserted, the auto grab only raises an alert.
            Do("click AutoBtn");
            Do("wait 0.2");
            Assert.Contains("AlertLabel  [label \"请投币开始游戏\"]", Show());
            // Ten plays cost 90 and 0 coins are held, so the coin shop opens with the 90 short
            // filled in: 90 at 5 diamonds each is 450.
            Do("click InsertCoinTen");
            Do("wait 0.5");
            Assert.Contains("BuyNumInput  [input \"90\"]", Show());
            Assert.Contains("ConvertDiamondNum  [label \"-450\"]", Show());

            // 101 coins would take 505 diamonds, more than the 500 held. The shop closes, a common
            // popup explains, and neither coins nor diamonds change.
            Do("type BuyNumInput 101");
            Do("click UIBuyCoinPopup(Clone)/ConfirmBtn");
            Do("wait 1");
            Assert.DoesNotContain("UIBuyCoinPopup", Show());
            Assert.Contains("UICommonPopup(Clone)/ContentLabel", Show());
            Assert.Contains(Claw + "Top/HaveCoinNum  [label \"0\"]", Show());
            Assert.Contains(Claw + "Top/HaveDiamondNum  [label \"500\"]", Show());
        }

        const string Poker = "UIPokerPopup(Clone)/", PokerRoom = "UIPokerRoomPanel(Clone)/";

        [Fact]
        public void PokerShowsTheCardInfoSellsTicketsAndEachRivalsMatchSpendsOneAndDealsAShuffledHand()
        {
            // Level 30 opens poker; the ladder value reads 1000 and no tickets are held yet.
            LogInAt(30);
            Do("click CardGameBtn");
            WaitToShow(Poker + "LadderSprite/ValueLabel  [label \"1000\"]");
            Assert.Contains(Poker + "CardVolumeBar/CountLabel  [label \"0\"]", Show());

            // The ticket shop starts at one ticket; two Adds make three, at 1000 gold each 3000,
            // with a colour tag other than the one the unaffordable cost gets.
            Do("click addSprite");
            Do("wait 0.5");
            Do("click BG/Add");
            Do("click BG/Add");
            Assert.Contains("BG/DesLabel  [label \"Cost: [7CFC00]3000[-]", Show());
            Do("click BG/OK");
            // Buying three takes 3000 of the 10000 gold, leaving 7000.
            WaitToShow(Poker + "CardVolumeBar/CountLabel  [label \"3\"]");
            WaitToShow("UIUserInfo/GoldValueLable  [label \"7000\"]");
            Do("wait 0.5");

            // Each match spends a ticket and deals from the shuffled deck: the deals differ.
            var deals = new System.Collections.Generic.List<string>();
            // Plays at most three matches and stops once two deals differ. Each match spends a
            // ticket, so the count after match n is 3 - n: 2, then 1, then 0.
            for (int match = 1; match <= 3 && deals.Distinct().Count() < 2; match++)
            {
                Do("click MateBtn");
                Do("wait 0.5");
                // The match popup lists the ladder ranks; its first item names the Bronze one
                // before the rival is found.
                Assert.Contains("UIPokerMatePopup(Clone)/Scroll/Grid/UIPokerMateItem(Clone)#1/ValueLabel  [label \"Bronze ", Show());
                WaitToShow(PokerRoom + "OtherUserBar/UserNameLabel  [label \"Rival\"]");
                Do("wait 1");
                // One snapshot serves every check below, so all of them see the same frame.
                string room = Show();
                Assert.DoesNotContain("UIPokerMatePopup", room);
                Assert.Contains(PokerRoom + "ThisUserBar/UserNameLabel  [label \"Hero\"]", room);
                // The player's own cards are face up with a hero sprite; the rival's first card
                // shows only the card back.
                Assert.Contains("ThisUserTable/UIPokerCardItem(Clone)#1/HeroIcon  [sprite hero_", room);
                Assert.Contains("OtherUserTable/UIPokerCardItem(Clone)#1  [sprite CardBg]", room);
                // The player's cards then the public cards, joined in order: two equal strings
                // mean the same deal.
                deals.Add(string.Join(",", Singleton<PokerManager>.Instance.GetUserCardInfoList().Concat(Singleton<PokerManager>.Instance.GetPublicCardInfoList())));
                Do("click BcakBtn");
                Do("wait 1");
                Do("click CardGameBtn");
                WaitToShow(Poker + "CardVolumeBar/CountLabel  [label \"" + (3 - match) + "\"]");
                Do("wait 0.5");
            }
            // Exactly 2 because the loop stops at the first differing deal; three equal deals fail
            // here.
            Assert.Equal(2, deals.Distinct().Count());
        }

        [Fact]
        public void APokerMatchNeedsATicketCanBeCancelledAndTicketsBeyondTheGoldAreRefused()
        {
            LogInAt(30);
            Do("click CardGameBtn");
            WaitToShow(Poker + "MateBtn");
            Do("click MateBtn");
            Do("wait 0.2");
            // Without a ticket the match button only alerts and opens no match popup.
            Assert.Contains("AlertLabel  [label \"You have no card tickets.\"]", Show());
            Assert.DoesNotContain("UIPokerMatePopup", Show());
            Do("wait 2");

            Do("click addSprite");
            Do("wait 0.5");
            // Ten Adds from one make eleven tickets, 11000 gold, more than the 10000 held: the
            // cost takes the other colour tag and OK buys nothing.
            for (int i = 0; i < 10; i++) Do("click BG/Add");
            Assert.Contains("BG/DesLabel  [label \"Cost: [FF0000]11000[-]", Show());
            Do("click BG/OK");
            WaitToShow("AlertLabel  [label \"Not enough gold.\"]");
            Assert.Contains(Poker + "CardVolumeBar/CountLabel  [label \"0\"]", Show());
            Do("wait 2");

            Do("click addSprite");
            Do("wait 0.5");
            // Nine Adds make ten tickets, 10000 gold, exactly what is held, so the buy goes
            // through.
            for (int i = 0; i < 9; i++) Do("click BG/Add");
            Do("click BG/OK");
            WaitToShow(Poker + "CardVolumeBar/CountLabel  [label \"10\"]");
            Do("wait 0.5");
            // The match is asked for and cancelled at once, before any rival can be found.
            Do("click MateBtn");
            Do("click UIPokerMatePopup(Clone)/CloseBtn");
            // Real time for any answer to the match request to arrive, so the checks below would
            // see a room the cancel did not stop.
            Thread.Sleep(800);
            Do("wait 2");
            Assert.DoesNotContain("UIPokerMatePopup", Show());
            Assert.DoesNotContain("UIPokerRoomPanel", Show());
            Assert.Contains(Poker + "MateBtn", Show());
        }

        const string Rogue = "UIRogueLikePanel(Clone)/", Room = "UIRogueLikeRoomPanel(Clone)/TeamBg/";
        /// <summary>
        /// The first user item is always the player's own slot in these rooms.
        /// </summary>
        const string MySlot = Room + "UserInfoBg/UserTable/UIRogueLikeUserItem(Clone)#1/";

        void OpenRogueLike()
        {
            // Level 25 opens the rogue-like panel; the wait ends once the chapter's room item
            // carries its title.
            LogInAt(25);
            Do("click AlwaysCopy");
            WaitToShow(Rogue + "CreateRoomPortion/RoomScroll/Grid/UIRogueLikeRoomItem(Clone)/TitleNameLabel  [label \"The Border Catacombs\"]");
            Do("wait 0.5");
        }

        // The player's slot (the first) opens the hero bag; the first hero there is picked and
        // comes back on the slot.
        void PickHero()
        {
            Do("click " + MySlot + "EmptyHeroFrame");
            const string FirstHero = "UIHeroBagPanel(Clone)/HeroItemShowBar/HeroScroll/ItemGrid/UICommonHeroItem(Clone)#1";
            WaitToShow(FirstHero + "/HeroIcon  [sprite ");
            string bag = Show();
            // Reads the first hero's sprite name: the text between the icon's prefix and the next
            // ']'.
            int at = bag.IndexOf(FirstHero + "/HeroIcon  [sprite ") + FirstHero.Length + "/HeroIcon  [sprite ".Length;
            string icon = bag.Substring(at, bag.IndexOf(']', at) - at);
            Do("click " + FirstHero);
            Do("wait 0.5");
            Do("click ReturnMainPage_Btn");
            // Waiting for that same sprite on the slot proves the hero picked, not just some hero,
            // reached it.
            WaitToShow(MySlot + "HeroQualityFrame/HeroIcon  [sprite " + icon + "]");
        }

        [Fact]
        public void ARogueLikeChapterShowsItsDropsAndItsNewRoomTakesAMemberAndLocks()
        {
            OpenRogueLike();
            Assert.Contains("RecommendLabel  [label \"Opens at level 25\"]", Show());
            Assert.Contains(Rogue + "BossPortion/BossNameLabel  [label \"The Bone Warden\"]", Show());
            Do("click RewardBtn");
            Do("wait 0.5");
            // The chapter's drops list gold first and item 127016 third.
            Assert.Contains("RewardBar/Scroll/Grid/CommonRewardItem(Clone)#1/Money/MoneyIcon  [sprite Money_Gold]", Show());
            Assert.Contains("RewardBar/Scroll/Grid/CommonRewardItem(Clone)#3/QualityBoard/GoodsIcon  [sprite item_127016]", Show());

            // Creating a room makes the player its leader: the captain mark on the own slot and
            // the start label show it.
            Do("click CreateRoomBtn");
            WaitToShow(Room + "CopyInfoBg/StartBtn/Label  [label \"开始\"]");
            Assert.Contains(MySlot + "UserIconFrame/CaptainSprite", Show());
            // Another player finds the open room and brings a hero.
            WaitToShow("UserIconFrame/UserNameLabel  [label \"Bryn\"]");
            Assert.Contains("HeroQualityFrame/HeroNameLabel  [label \"Bren\"]", Show());
            // With no friends the invite popup counts zero; clicking its backdrop closes it.
            Do("click FriendInviteBtn");
            WaitToShow("UIRogueInviteFriendPopup(Clone)/FriendCountLbael  [label \"当前好友数:0\"]");
            Do("click FadeBg");
            Do("wait 1");

            PickHero();
            // Each click on the lock swaps the button's sprite; the second click brings back the
            // other one.
            Do("click RoomLockBtn");
            WaitToShow(Room + "RoomLockBtn  [sprite 74__0006]");
            Do("click RoomLockBtn");
            WaitToShow(Room + "RoomLockBtn  [sprite 74__2_0007]");
        }

        const string Map = "GUIRouGeLikeCombatSelectPanel(Clone)/Map/";

        [Fact]
        public void ARunsLeaderMovesOnTheMapThroughAMonstersFightAndABuffToTheBossAndTheRunsAward()
        {
            OpenRogueLike();
            Do("click CreateRoomBtn");
            WaitToShow("UserIconFrame/UserNameLabel  [label \"Bryn\"]");
            PickHero();
            Do("click StartBtn");
            // The map: the team's cell (row 0, column 1) marked, the walkable cell ahead offered,
            // a monster on the cell ahead to the left, the boss on the last row.
            WaitToShow(Map + "0_1/Green");
            string map = Show();
            Assert.DoesNotContain("UIRogueLikeRoomPanel", map);
            Assert.Contains(Map + "1_1/Green", map);
            Assert.Contains(Map + "1_0/Monster_180001", map);
            Assert.Contains(Map + "3_1/Monster_180003", map);
            // The cell two rows ahead is not offered until the team moves.
            Assert.DoesNotContain(Map + "2_1/Green", map);
            // Only a cell of the next row beside the team's is a way on: the boss's is not yet.
            Do("click " + Map + "3_1");
            Do("wait 1");
            Assert.Contains(Map + "0_1/Green", Show());
            Assert.DoesNotContain("GUICombatLoadingPanel", Show());

            // The monster's cell is a way on: clicking it loads the fight, which ends on the win
            // panel.
            Do("click " + Map + "1_0");
            WaitToShow("GUICombatPanel(Clone)");
            WaitToShow("GUIRougeLikeJieSuanPanel(Clone)/Win");
            Assert.DoesNotContain("GUIRougeLikeJieSuanPanel(Clone)/Lose", Show());
            Do("click GUIRougeLikeJieSuanPanel(Clone)/Sure");
            // The team moves onto the won cell: its monster is gone, the cell ahead of it is
            // offered, and the old cell is unmarked.
            WaitToShow(Map + "1_0/Green");
            Do("wait 0.5");
            map = Show();
            Assert.DoesNotContain(Map + "1_0/Monster_180001", map);
            Assert.Contains(Map + "2_1/Green", map);
            Assert.DoesNotContain(Map + "0_1/Green", map);

            // The buff cell's buff shows and adds 20 HP to what the monster's hit of 40 left; the
            // boss's fight starts from there and its award ends the run.
            Do("click " + Map + "2_0");
            WaitFor("GUICommonAlertPopUp(Clone)/RogueLikeAlert/Icon/Label  [label \"Second Wind\"]");
            Do("wait 1");
            Do("click " + Map + "3_1");
            WaitToShow("GUICombatPanel(Clone)");
            // The list holds one HP per hero on the team, read as the boss fight begins: both at
            // 980, the 40 lost to the monster less the 20 the buff gave back.
            Assert.Equal(new double[] { 980, 980 }, Singleton<UIRogueLikeMgr>.Instance.OldheroHpList);
            WaitToShow("GUIRougeLikeJieSuanPanel(Clone)/Win");
            Assert.Contains("CommonGetRewardPopup(Clone)/Scroll View/Grid/GetRewardItem(Clone)#2/Name  [label \"Dispatch Ticket\"]", Show());
            // 3 tickets held before the run plus the one in the award.
            Assert.Equal(3 + 1, Held(127016));
        }

        [Fact]
        public void ALeaderNeedsAHeroToStartAndRemovesAMember()
        {
            OpenRogueLike();
            Do("click CreateRoomBtn");
            WaitToShow("UserIconFrame/UserNameLabel  [label \"Bryn\"]");
            // Without a hero of its own the leader cannot start.
            Do("click StartBtn");
            Do("wait 0.2");
            Assert.Contains("AlertLabel  [label \"Pick a hero first.\"]", Show());

            // Kicking asks first, naming the member; once Bryn is gone no kick button is left, as
            // no other member remains.
            Do("click KickBtn");
            WaitToShow("UIRogueLikeKickPopup(Clone)/TitleLabel  [label \"Remove Bryn from the room?\"]");
            Do("click AffirmBtn");
            Do("wait 1");
            Assert.DoesNotContain("Bryn", Show());
            Assert.DoesNotContain("KickBtn", Show());
        }

        [Fact]
        public void ALeaderGivesTheLeadAndThenReadiesWithAHeroCancelsAndLeaves()
        {
            OpenRogueLike();
            Do("click CreateRoomBtn");
            WaitToShow("UserIconFrame/UserNameLabel  [label \"Bryn\"]");
            // Giving the lead asks first; the start button then turns into the non-leader's
            // button, and the kick button goes with the lead.
            Do("click TeamSprite");
            WaitToShow("UIRogueLikeGiveMasterPopup(Clone)/InfoLabel  [label \"Make Bryn the room's leader?\"]");
            Do("click AffirmBtn");
            WaitToShow(Room + "CopyInfoBg/StartBtn/Label  [label \"准备\"]");
            Assert.DoesNotContain("KickBtn", Show());
            Do("wait 1");
            Do("click StartBtn");
            Do("wait 0.2");
            Assert.Contains("AlertLabel  [label \"Pick a hero first.\"]", Show());

            PickHero();
            // A member with a hero can ready: the slot shows PrepareBg and the button turns to
            // cancel; a second click takes the ready back.
            Do("click StartBtn");
            WaitToShow(Room + "CopyInfoBg/StartBtn/Label  [label \"取消准备\"]");
            Assert.Contains(MySlot + "PrepareBg", Show());
            Do("click StartBtn");
            WaitToShow(Room + "CopyInfoBg/StartBtn/Label  [label \"准备\"]");

            // Closing the room panel leaves the room and returns to the chapter list.
            Do("click UIRogueLikeRoomPanel(Clone)/CloseBtn");
            WaitToShow(Rogue + "CreateRoomPortion");
            Assert.DoesNotContain("UIRogueLikeRoomPanel", Show());
        }

        [Fact]
        public void AMatchLeadsIntoAnOpenRoomThatAnInviteJoinsAgainAndAGoneRoomIsRefused()
        {
            OpenRogueLike();
            // Matching puts the player in another player's room, not as leader: the non-leader's
            // button shows, and inviting is refused.
            Do("click MatchingBtn");
            WaitToShow(MySlot + "UserIconFrame/UserNameLabel  [label \"Cora\"]");
            Assert.Contains(Room + "CopyInfoBg/StartBtn/Label  [label \"准备\"]", Show());
            Do("click FriendInviteBtn");
            Do("wait 0.2");
            Assert.Contains("AlertLabel  [label \"Only the leader can do that.\"]", Show());
            Assert.DoesNotContain("UIRogueInviteFriendPopup", Show());

            // Kept before leaving, so the invite below can name the same room.
            uint roomId = Singleton<UIRogueLikeMgr>.Instance.mRoomInfo.u_roomid;
            Do("click UIRogueLikeRoomPanel(Clone)/CloseBtn");
            WaitToShow(Rogue + "CreateRoomPortion");
            Do("wait 2");
            // An invite in the chat ("room:copy") joins as GUIChatMessageItem's click does.
            Singleton<UIRogueLikeMgr>.Instance.RequestInviteFriend(roomId, () => GameUIManager.mInstance.ChangeSession<UIRogueLikeRoomPanel>(null, true, null, false, false));
            WaitToShow(MySlot + "UserIconFrame/UserNameLabel  [label \"Cora\"]");
            // Adding 100 gives an id with no open room behind it, so the join is refused with an
            // alert.
            Singleton<UIRogueLikeMgr>.Instance.RequestInviteFriend(roomId + 100, () => { });
            WaitToShow("AlertLabel  [label \"The room is gone.\"]");
        }

        /// <summary>
        /// The first opponent in the challenge grid, which every challenge here targets.
        /// </summary>
        const string Arena = "GUIPVPPanel(Clone)/", Opponent = Arena + "Players/PlayerGrid/PVPPlayerItem(Clone)#1/";

        void OpenArena()
        {
            // Level 18 opens the arena; the player starts at rank 7.
            LogInAt(18);
            Do("click PVP");
            WaitToShow(Arena + "Info/RankLabel  [label \"7\"]");
        }

        // Challenges the first opponent with the team the picker offers, and waits for the fight's
        // replay to end on the win.
        void WinAFight()
        {
            // The challenge opens the team picker; Start sends the fight and its replay runs to
            // the success panel.
            Do("click " + Opponent + "Combat");
            WaitToShow("GUICombatSelectPanel(Clone)/HeroBG/Title/Label  [label \"Attack team\"]");
            Do("click Start");
            WaitToShow("GUICombatPanel(Clone)");
            WaitToShow("GUIPVPSuccessPanel(Clone)/Sure");
        }

        [Fact]
        public void TheArenaShowsTheRankAndOpponentsAChallengeReplaysItsFightToTheWinAndTheRecordReplaysIt()
        {
            OpenArena();
            // All five of the day's fights are left and no wait is running yet.
            Assert.Contains(Arena + "Info/FightCountLabel  [label \"5/5\"]", Show());
            Assert.Contains(Opponent + "Name  [label \"Nell\"]", Show());
            Assert.DoesNotContain("CoolTimeLabel", Show());

            WinAFight();
            // Beating the player ranked above takes that rank: 7 becomes 6.
            Assert.Contains("GUIPVPSuccessPanel(Clone)/Rank/NewRank  [label \"6\"]", Show());
            Assert.Contains("GUIPVPSuccessPanel(Clone)/Rank/OldRank  [label \"7\"]", Show());
            Do("click Sure");
            WaitToShow(Arena + "Info/RankLabel  [label \"6\"]");
            // One fight spent, the wait timer now runs, and the grid shows the next opponent up.
            Assert.Contains(Arena + "Info/FightCountLabel  [label \"4/5\"]", Show());
            Assert.Contains(Arena + "Info/CoolTimeLabel  [label \"00:", Show());
            Assert.Contains(Opponent + "Name  [label \"Moro\"]", Show());

            Do("wait 1");
            Do("click RecordBtn");
            // The record holds the won fight against the opponent beaten.
            WaitToShow("PVPRecordItem(Clone)/ResultLabel  [label \"Won\"]");
            Assert.Contains("PVPRecordItem(Clone)/NameLabel  [label \"Nell\"]", Show());
            Do("click AnalysisBtn");
            WaitToShow("GUIPVPAnalysisPopUp(Clone)/SelfGrid/HeroItem(Clone)#1/NameLabel  [label \"Aria\"]");
            // The analysis lists both teams; the rival's first hero ends at 0 HP, as the win
            // needs.
            Assert.Contains("GUIPVPAnalysisPopUp(Clone)/RivalGrid/HeroItem(Clone)#1/HpLabel  [label \"0\"]", Show());
            Do("click GUIPVPAnalysisPopUp(Clone)/CloseBtn");
            Do("wait 1");
            // The record's replay runs the same fight again to the success panel.
            Do("click ReplayBtn");
            WaitToShow("GUICombatPanel(Clone)");
            WaitToShow("GUIPVPSuccessPanel(Clone)/Sure");
        }

        [Fact]
        public void TheArenaBringsNewOpponentsListsTheRankingShowsItsRulesAndKeepsANewDefenceTeam()
        {
            OpenArena();
            // Refreshing replaces the opponents in the grid.
            Do("click RefreshBtn");
            WaitToShow(Opponent + "Name  [label \"Kael\"]");
            Do("click RankBtn");
            WaitToShow(Arena + "RankList/RankScroll/RankGrid/PVPPlayerItem(Clone)#1/Name  [label \"Ivo\"]");
            // The player sits in row 7, matching rank 7.
            Assert.Contains(Arena + "RankList/RankScroll/RankGrid/PVPPlayerItem(Clone)#7/Name  [label \"Hero\"]", Show());
            // The ranking is only a list: no row has a Combat button. The regex escapes the
            // parentheses of "(Clone)".
            Assert.DoesNotMatch("RankGrid/PVPPlayerItem\\(Clone\\)#[0-9]+/Combat", Show());
            Do("click CloseRankBtn");
            Do("wait 0.5");
            Assert.DoesNotContain("RankList", Show());

            Do("click RuleBtn");
            WaitToShow("GUIPVPRuleInfoItem(Clone)#2/RankLabel  [label \"2-10\"]");
            Do("click RuleEmpty");
            Do("wait 0.5");
            // Clicking outside the rule rows shows the rule text panel.
            Assert.Contains("RulePanel/Label  [label \"Beat a player ranked above you to take their rank. Five fights a day.\"]", Show());
            Do("click GUIPVPRuleInfoPopUp(Clone)/Close");
            Do("wait 1");

            // The same picker saves a defence team instead of fighting; the saved team holds three
            // heroes.
            Do("click DefenceBtn");
            WaitToShow("GUICombatSelectPanel(Clone)/HeroBG/Title/Label  [label \"Defence team\"]");
            Do("click Start");
            WaitToShow(Arena + "Info/RankLabel");
            Assert.Equal(3, MainCtroller._instance.PVPDefTeam.Count);
        }

        [Fact]
        public void AChallengeDuringTheWaitIsRefusedAndDiamondsClearTheWaitAndBuyAFight()
        {
            OpenArena();
            WinAFight();
            Do("click Sure");
            WaitToShow(Arena + "Info/CoolTimeLabel");
            Do("wait 1");
            Do("click " + Opponent + "Combat");
            WaitToShow("GUICombatSelectPanel(Clone)");
            Do("click Start");
            // During the wait the picker still opens, but Start is refused.
            WaitToShow("AlertLabel  [label \"The next fight is not ready yet.\"]");
            Do("click GUICombatSelectPanel(Clone)/Back/Back");
            WaitToShow(Arena + "Info/ClearTimeBtn");
            Do("wait 2");

            Do("click ClearTimeBtn");
            WaitToShow("UICommonPopup(Clone)/ContentLabel  [label \"Clear the wait before the next fight with diamonds?\"]");
            Do("click BothConfirm/ConfirmBtn");
            // Clearing the wait takes 20 diamonds, 500 down to 480, and removes the timer.
            WaitToShow("UIUserInfo/DiamondValueLable  [label \"480\"]");
            Assert.DoesNotContain("CoolTimeLabel", Show());
            Do("wait 1");
            Do("click BuyBtn");
            WaitToShow("UICommonPopup(Clone)/ContentLabel  [label \"Buy one more arena fight with diamonds?\"]");
            Do("click BothConfirm/ConfirmBtn");
            WaitToShow(Arena + "Info/FightCountLabel  [label \"5/5\"]");
            // The bought fight takes 50 more, 480 down to 430, and brings the count from 4/5 back
            // to 5/5.
            Assert.Contains("UIUserInfo/DiamondValueLable  [label \"430\"]", Show());
        }

        [Fact]
        public void AfterTheDaysFiveFightsAChallengeIsRefused()
        {
            OpenArena();
            // Each win lowers the count from 5 - 1 down to 0. Between fights the wait is cleared
            // with diamonds, and the next challenge waits until the clear button is gone.
            for (int fight = 1; fight <= 5; fight++)
            {
                WinAFight();
                Do("click Sure");
                WaitToShow(Arena + "Info/FightCountLabel  [label \"" + (5 - fight) + "/5\"]");
                Do("wait 1");
                // After the fifth fight the wait is left running; the refusal below must then name
                // the spent fights, not the wait.
                if (fight == 5) break;
                Do("click ClearTimeBtn");
                WaitToShow("UICommonPopup(Clone)/BothConfirm/ConfirmBtn");
                Do("click BothConfirm/ConfirmBtn");
                WaitUntil(() => !Show().Contains("ClearTimeBtn"));
                Do("wait 1");
            }
            // At the second rank the one opponent left stands alone in the grid.
            Do("click " + Arena + "Players/PlayerGrid/PVPPlayerItem(Clone)/Combat");
            Do("wait 0.2");
            // This refusal comes before the picker opens, unlike the wait's, which came from the
            // picker's Start.
            Assert.Contains("AlertLabel  [label \"No arena fights left today.\"]", Show());
            Assert.DoesNotContain("GUICombatSelectPanel", Show());
        }
    }
}
