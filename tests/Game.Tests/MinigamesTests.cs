using Xunit;

namespace Game.Tests
{
    // The claw machine, poker, the rogue-like rooms and the arena, each reached from the main panel
    // as a user does, with the GameServer stand-in answering.
    public class MinigamesTests : GameRun
    {
        // A new role is level 1 and these functions open later (FunctionOpenLevel_<n>): the role
        // has reached the level, as the server's user info would say.
        void LogInAt(uint level)
        {
            LogIn();
            MainCtroller._instance.m_UserInfo.u_level = level;
        }

        const string Claw = "UICatchDollPanel(Clone)/", ClawReward = "UICatchDollRewardPopup(Clone)/";

        [Fact]
        public void TheClawMachineTakesAFreePlayAndAGrabGivesTheFallbackDollInTheRewardPopup()
        {
            LogInAt(10);
            Do("click CatchDollBtn");
            Do("wait 1");
            Assert.Contains(Claw + "Top/HaveCoinNum  [label \"0\"]", Show());
            Assert.Contains(Claw + "InsertCoinOnce/FreeCount", Show());

            Do("click InsertCoinOnce");
            Do("wait 1");
            Assert.Contains(Claw + "InsertCoinOnce  [button disabled]", Show());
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
            Do("wait 4");
            Assert.Contains(ClawReward + "RewardScroll/Grid/0  [button]", Show());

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
            Do("wait 1");
            Do("click AddCoinBtn");
            Do("wait 0.5");
            Do("type BuyNumInput 100");
            Assert.Contains("ConvertDiamondNum  [label \"-500\"]", Show());
            Do("click UIBuyCoinPopup(Clone)/ConfirmBtn");
            Do("wait 1");
            Assert.Contains(Claw + "Top/HaveCoinNum  [label \"100\"]", Show());
            Assert.Contains(Claw + "Top/HaveDiamondNum  [label \"0\"]", Show());

            Do("click InsertCoinTen");
            Do("wait 1");
            Assert.Contains(Claw + "Top/HaveCoinNum  [label \"10\"]", Show());
            Do("click ChangDolls");
            Do("wait 0.5");
            Assert.Contains("ContentLabel  [label \"Change the dolls in the machine?\"]", Show());
            Do("click BothConfirm/ConfirmBtn");
            Do("wait 1");
            Assert.Equal(2u, MainCtroller._instance.kursaalManager.kursaalInfo.u_dollresetcount);

            Do("click AutoBtn");
            Do("wait 1");
            string popup = Show();
            Assert.Contains(ClawReward + "RewardScroll/Grid/9  [button]", popup);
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
            Do("wait 1");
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
            Assert.Contains("UICommonPopup(Clone)", Show());
            Assert.Contains(Claw + "Top/HaveCoinNum  [label \"0\"]", Show());
            Assert.Contains(Claw + "Top/HaveDiamondNum  [label \"500\"]", Show());
        }
    }
}
