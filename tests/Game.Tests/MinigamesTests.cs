using System.Threading;
using Xunit;

namespace Game.Tests
{
    // The claw machine, poker, the rogue-like rooms and the arena, each reached from the main panel
    // as a user does, with the GameServer stand-in answering.
    public class MinigamesTests : GameRun
    {
        // LogIn's steps, each waiting for the screen it leads to (the update check and the logon go
        // over loopback, slower on a busy machine). A new role is level 1 and these functions open
        // later (FunctionOpenLevel_<n>): then the role has reached the level, as the server's user
        // info would say.
        void LogInAt(uint level)
        {
            Start();
            WaitToShow("RegisterBtn");
            Do("click RegisterBtn");
            WaitToShow("GUIRegisterPopUp(Clone)/AccountInput");
            Do("type GUIRegisterPopUp(Clone)/AccountInput ann");
            Do("type GUIRegisterPopUp(Clone)/PasswordInput pw");
            Do("type ConfirmPasswordInput pw");
            Do("click GUIRegisterPopUp(Clone)/ConfirmBtn");
            WaitToShow("GUIRegister1PopUp(Clone)/LoginBtn");
            Do("click GUIRegister1PopUp(Clone)/LoginBtn");
            WaitToShow("EnterBtn");
            Do("click EnterBtn");
            WaitToShow("NameInput");
            Do("type NameInput Hero");
            Do("click GUICreateUserPopUp(Clone)/ConfirmBtn");
            WaitToShow("UIMainPanel(Clone)/NearBg");
            Do("wait 1");
            MainCtroller._instance.m_UserInfo.u_level = level;
        }

        // Runs frames a few milliseconds apart until the screen shows the text: for what the
        // stand-in answers after a moment (a poker rival found) or over a busy loopback.
        void WaitToShow(string text)
        {
            for (int i = 0; i < 200 && !Show().Contains(text); i++)
            {
                Do("wait 0.1");
                Thread.Sleep(10);
            }
            Assert.Contains(text, Show());
        }

        const string Claw = "UICatchDollPanel(Clone)/", ClawReward = "UICatchDollRewardPopup(Clone)/";

        [Fact]
        public void TheClawMachineTakesAFreePlayAndAGrabGivesTheFallbackDollInTheRewardPopup()
        {
            LogInAt(10);
            Do("click CatchDollBtn");
            WaitToShow(Claw + "Top/HaveCoinNum  [label \"0\"]");
            Assert.Contains(Claw + "InsertCoinOnce/FreeCount", Show());

            Do("click InsertCoinOnce");
            WaitToShow(Claw + "InsertCoinOnce  [button disabled]");
            Assert.Contains("OnceNeedCoin  [label \"10\"]", Show());
            Do("click BeginBtn");
            Do("wait 1");
            Do("click CatchBtn");
            Do("wait 1");
            Assert.Contains(Claw + "CatchBtn  [button disabled]", Show());
            // The claw comes back through the physics, which the engine stand-in has none of: the
            // event it raises then stands in for it. No doll left the trigger, so the code's own
            // fallback doll is the catch.
            Singleton<EventManager>.Instance.DispachEvent(EventId.CheckCatchOver);
            Do("wait 3");
            WaitToShow(ClawReward + "RewardScroll/Grid/0  [button]");

            Do("click RewardScroll/Grid/0");
            Do("wait 0.5");
            Assert.Contains(ClawReward + "RewardScroll/Grid/CommonRewardItem(Clone)", Show());
            Assert.Contains(ClawReward + "GoAhead/BackBtn", Show());
            Do("click GoAhead/BackBtn");
            Do("wait 0.5");
            Assert.DoesNotContain("UICatchDollRewardPopup", Show());
            Assert.Contains(Claw + "InsertCoinTen  [button]", Show());
        }

        [Fact]
        public void BoughtCoinsPayForTenPlaysThatTheAutoGrabSpendsAfterAReset()
        {
            LogInAt(10);
            Do("click CatchDollBtn");
            WaitToShow(Claw + "Top/HaveCoinNum  [label \"0\"]");
            Do("click AddCoinBtn");
            Do("wait 0.5");
            Do("type BuyNumInput 100");
            Assert.Contains("ConvertDiamondNum  [label \"-500\"]", Show());
            Do("click UIBuyCoinPopup(Clone)/ConfirmBtn");
            WaitToShow(Claw + "Top/HaveCoinNum  [label \"100\"]");
            Do("wait 0.5");
            Assert.Contains(Claw + "Top/HaveDiamondNum  [label \"0\"]", Show());

            Do("click InsertCoinTen");
            WaitToShow(Claw + "Top/HaveCoinNum  [label \"10\"]");
            Do("click ChangDolls");
            Do("wait 0.5");
            Assert.Contains("ContentLabel  [label \"Change the dolls in the machine?\"]", Show());
            Do("click BothConfirm/ConfirmBtn");
            RunUntil(() => MainCtroller._instance.kursaalManager.kursaalInfo.u_dollresetcount == 2);
            Do("wait 0.5");

            Do("click AutoBtn");
            WaitToShow(ClawReward + "RewardScroll/Grid/9  [button]");
            Do("wait 0.5");
            Do("click OpenAllBtn");
            Do("wait 0.5");
            Assert.Contains("Money/NumLabel  [label \"500\"]", Show());
            Assert.Contains(ClawReward + "GoAhead/CatchTenAgain/TenExpend  [label \"90\"]", Show());
        }

        [Fact]
        public void PlaysWithoutCoinsOpenTheCoinShopForTheShortfallAndCoinsBeyondTheDiamondsAreRefused()
        {
            LogInAt(10);
            Do("click CatchDollBtn");
            WaitToShow(Claw + "Top/HaveCoinNum  [label \"0\"]");
            Do("click AutoBtn");
            Do("wait 0.2");
            Assert.Contains("AlertLabel  [label \"请投币开始游戏\"]", Show());
            Do("click InsertCoinTen");
            Do("wait 0.5");
            Assert.Contains("BuyNumInput  [input \"90\"]", Show());
            Assert.Contains("ConvertDiamondNum  [label \"-450\"]", Show());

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
        public void PokerShowsTheCardInfoSellsATicketAndARivalsMatchDealsTheHand()
        {
            LogInAt(30);
            Do("click CardGameBtn");
            WaitToShow(Poker + "LadderSprite/ValueLabel  [label \"1000\"]");
            Assert.Contains(Poker + "CardVolumeBar/CountLabel  [label \"0\"]", Show());

            Do("click addSprite");
            Do("wait 0.5");
            Assert.Contains("BG/DesLabel  [label \"Costs [7CFC00]1000[-].\"]", Show());
            Do("click BG/OK");
            WaitToShow(Poker + "CardVolumeBar/CountLabel  [label \"1\"]");
            WaitToShow("UIUserInfo/GoldValueLable  [label \"9000\"]");
            Do("wait 0.5");

            Do("click MateBtn");
            Do("wait 0.5");
            Assert.Contains("UIPokerMatePopup(Clone)/Scroll/Grid/UIPokerMateItem(Clone)/ValueLabel  [label \"Bronze ", Show());
            WaitToShow(PokerRoom + "OtherUserBar/UserNameLabel  [label \"Rival\"]");
            Do("wait 1");
            string room = Show();
            Assert.DoesNotContain("UIPokerMatePopup", room);
            Assert.Contains(PokerRoom + "ThisUserBar/UserNameLabel  [label \"Hero\"]", room);
            Assert.Contains("ThisUserTable/UIPokerCardItem(Clone)/HeroIcon  [sprite hero_110001]", room);
            Assert.Contains("ThisUserTable/UIPokerCardItem(Clone)/NumLabel  [label \"[000000]12\"]", room);
            Assert.Contains("OtherUserTable/UIPokerCardItem(Clone)  [sprite CardBg]", room);
        }

        [Fact]
        public void APokerMatchNeedsATicketCanBeCancelledAndTicketsBeyondTheGoldAreRefused()
        {
            LogInAt(30);
            Do("click CardGameBtn");
            WaitToShow(Poker + "MateBtn");
            Do("click MateBtn");
            Do("wait 0.2");
            Assert.Contains("AlertLabel  [label \"You have no card tickets.\"]", Show());
            Assert.DoesNotContain("UIPokerMatePopup", Show());
            Do("wait 2");

            Do("click addSprite");
            Do("wait 0.5");
            for (int i = 0; i < 10; i++) Do("click BG/Add");
            Assert.Contains("BG/DesLabel  [label \"Costs [FF0000]11000[-].\"]", Show());
            Do("click BG/OK");
            WaitToShow("AlertLabel  [label \"Not enough gold.\"]");
            Assert.Contains(Poker + "CardVolumeBar/CountLabel  [label \"0\"]", Show());
            Do("wait 2");

            Do("click addSprite");
            Do("wait 0.5");
            for (int i = 0; i < 9; i++) Do("click BG/Add");
            Do("click BG/OK");
            WaitToShow(Poker + "CardVolumeBar/CountLabel  [label \"10\"]");
            Do("wait 0.5");
            Do("click MateBtn");
            Do("click UIPokerMatePopup(Clone)/CloseBtn");
            Thread.Sleep(800);
            Do("wait 2");
            Assert.DoesNotContain("UIPokerMatePopup", Show());
            Assert.DoesNotContain("UIPokerRoomPanel", Show());
            Assert.Contains(Poker + "MateBtn", Show());
        }
    }
}
