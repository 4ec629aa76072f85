using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using CMD_GameServer;
using StandIn;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The main panel's own jobs, each from the start: the player info popup and what it opens
    // (rename, head and frame, settings, bind), the level-up popup, gold and stamina bought with
    // diamonds, Escape and G, stamina growing back over time, and the count of the initial replies.
    // A step that waits for the server runs frames until its answer shows (Until).
    public class HubTests : GameRun
    {
        [Fact]
        public void ThePlayerInfoPopupShowsTheNameIdHeadLevelAndExp()
        {
            EnterTheMainPanel();
            Do("click PlayInfoBtn");
            Do("wait 0.5");
            string popup = Show();
            Assert.Contains("UIUserInfoPopup(Clone)/NameLabel  [label \"Hero\"]", popup);
            Assert.Contains("UIUserInfoPopup(Clone)/IDLabel  [label \"ID: 20001\"]", popup);
            Assert.Contains("HeadBtn/CommonPlayerIcon(Clone)/HeadFrame/Head  [sprite head_230001]", popup);
            Assert.Contains("HeadBtn/CommonPlayerIcon(Clone)/LevelLabel  [label \"1\"]", popup);
            Assert.Contains("UIUserInfoPopup(Clone)/ExpLabel  [label \"0/100\"]", popup);
            // A registered account is not a guest, so the bind button is absent; the guest test
            // checks the opposite case.
            Assert.DoesNotContain("BindBtn", popup);
            Do("click UIUserInfoPopup(Clone)/BackBtn");
            Do("wait 1");
            Assert.DoesNotContain("UIUserInfoPopup", Show());
        }

        [Fact]
        public void ARenameCostsItsDiamondsAndShowsTheNewName()
        {
            EnterTheMainPanel();
            OpenRename();
            // The role starts with 500 diamonds and the popup prices a rename at 100, so a
            // successful rename leaves 400.
            Assert.Contains("RenameDiamond  [label \"100\"]", Show());
            Do("type InputName Zed");
            Do("click UIRenamePopup(Clone)/ConfirmBtn");
            // Until returns the screen on which the new name first shows, so the diamond and alert
            // checks read that same screen.
            string screen = Until("UIUserInfoPopup(Clone)/NameLabel  [label \"Zed\"]");
            Assert.Contains("DiamondValueLable  [label \"400\"]", screen);
            Assert.Contains("AlertLabel  [label \"Nickname changed.\"]", screen);
            // After a second the rename popup has gone, while the info popup behind it stays.
            Do("wait 1");
            Assert.DoesNotContain("UIRenamePopup", Show());
        }

        [Fact]
        public void AnEmptyNameOrTheSameNameIsRefusedAndCostsNothing()
        {
            EnterTheMainPanel();
            OpenRename();
            // Empty: the popup sends nothing and stays open.
            Do("click UIRenamePopup(Clone)/ConfirmBtn");
            Do("wait 1");
            Assert.Contains("UIRenamePopup(Clone)", Show());
            Do("type InputName Hero");
            Do("click UIRenamePopup(Clone)/ConfirmBtn");
            // The unchanged name Hero is sent and refused with this alert; the popup stays open
            // and the diamonds stay at 500.
            string screen = Until("AlertLabel  [label \"该昵称已存在！\"]");
            Assert.Contains("UIRenamePopup(Clone)", screen);
            Assert.Contains("DiamondValueLable  [label \"500\"]", screen);
        }

        [Fact]
        public void ANewHeadAndANewFrameShowOnTheInfoPopupAndTheMainPanel()
        {
            EnterTheMainPanel();
            Do("click PlayInfoBtn");
            Do("wait 0.5");
            Do("click HeadBtn");
            Do("wait 0.5");
            // The items of both grids share one name, so the item is picked by its icon sprite and
            // not by a path given to Do.
            ClickItemShowing("HeadGrid", "head_230002");
            // Picking an item closes the head popup; Until waits for that instead of for a fixed
            // time.
            Until(() => !Show().Contains("UIUserHeadPopup"));
            // Each refresh adds an icon under its holder, so the newest child is read, both on the
            // info popup and on the main panel.
            Assert.Equal("head_230002", NewestIconSprite("UIUserInfoPopup(Clone)/HeadBtn", "HeadFrame/Head"));
            Assert.Equal("head_230002", NewestIconSprite("UIMainPanel(Clone)/PlayInfoBtn", "HeadFrame/Head"));

            Do("click HeadBtn");
            Do("wait 0.5");
            // The toggle switches the popup from HeadGrid to FrameGrid, whose second item shows
            // frame_240002.
            Do("click HeadFrameToggle");
            Do("wait 0.5");
            Assert.Contains("FrameGrid/UserHeadFrame(Clone)#2/Icon  [sprite frame_240002]", Show());
            ClickItemShowing("FrameGrid", "frame_240002");
            Until(() => !Show().Contains("UIUserHeadPopup"));
            Assert.Equal("frame_240002", NewestIconSprite("UIUserInfoPopup(Clone)/HeadBtn", "HeadFrame"));
            // The head chosen earlier stays under the new frame.
            Assert.Equal("head_230002", NewestIconSprite("UIUserInfoPopup(Clone)/HeadBtn", "HeadFrame/Head"));

            // The popup closed and opened again: a new head still reaches the main panel.
            Do("click UIUserInfoPopup(Clone)/BackBtn");
            Do("wait 0.5");
            Do("click PlayInfoBtn");
            Do("wait 0.5");
            Do("click HeadBtn");
            Do("wait 0.5");
            ClickItemShowing("HeadGrid", "head_230001");
            Until(() => !Show().Contains("UIUserHeadPopup"));
            Assert.Equal("head_230001", NewestIconSprite("UIMainPanel(Clone)/PlayInfoBtn", "HeadFrame/Head"));
        }

        [Fact]
        public void TheLevelUpPopupOpensWhenTheExpPassesALevelAndClosesByItself()
        {
            EnterTheMainPanel();
            // The exp of a fight's award (MapManager's award goes through AddUserExp).
            MainCtroller._instance.userManager.AddUserExp(60);
            Do("wait 1");
            Assert.DoesNotContain("UIUserLevelPopup", Show());

            // The popup follows half a second later.
            MainCtroller._instance.userManager.AddUserExp(90);
            Do("wait 0.3");
            Assert.DoesNotContain("UIUserLevelPopup", Show());
            Do("wait 0.7");
            // 60 + 90 = 150 exp passes the 100 of level 1, giving level 2 with 50 exp over, which
            // later reads 50/200.
            string popup = Show();
            Assert.Contains("UIUserLevelPopup(Clone)/OldLevel  [label \"1\"]", popup);
            Assert.Contains("UIUserLevelPopup(Clone)/NewLevel  [label \"2\"]", popup);
            Assert.Contains("UIUserLevelPopup(Clone)/PhysicalValueLabel  [label \"10\"]", popup);
            // Two more seconds and the popup has closed with no click.
            Do("wait 2");
            Assert.DoesNotContain("UIUserLevelPopup", Show());

            Do("click PlayInfoBtn");
            Do("wait 0.5");
            Assert.Contains("UIUserInfoPopup(Clone)/ExpLabel  [label \"50/200\"]", Show());
            Assert.Contains("HeadBtn/CommonPlayerIcon(Clone)/LevelLabel  [label \"2\"]", Show());
        }

        [Fact]
        public void GoldIsBoughtWithDiamondsUpToItsDailyLimit()
        {
            EnterTheMainPanel();
            Do("click GoldAddBtn");
            Do("wait 0.5");
            // BuyItem2 costs 100 diamonds for 13000 gold: gold goes from 10000 to 23000 and
            // diamonds go from 500 to 400.
            Do("click BuyItem2/BuyBtn");
            string screen = Until("GetRewardItem(Clone)/Count  [label \"x13000\"]");
            Assert.Contains("GoldValueLable  [label \"23000\"]", screen);
            Assert.Contains("DiamondValueLable  [label \"400\"]", screen);
            Assert.Contains("BuyItem2/TimesLabel  [label \"Bought today: 1\"]", screen);
            Do("click CommonGetRewardPopup(Clone)/ConfirmBtn");
            Do("wait 1");

            // The chest is sold once a day.
            Do("click BuyItem2/BuyBtn");
            // The refused second try costs nothing: gold and diamonds stay as they were after the
            // first purchase, and no reward popup opens.
            screen = Until("AlertLabel  [label \"No purchases of this kind are left today.\"]");
            Assert.Contains("GoldValueLable  [label \"23000\"]", screen);
            Assert.Contains("DiamondValueLable  [label \"400\"]", screen);
            Assert.DoesNotContain("CommonGetRewardPopup", screen);
        }

        [Fact]
        public void StaminaIsBoughtAtThePriceOfThatPurchaseOfTheDay()
        {
            EnterTheMainPanel();
            Do("click VitAddBtn");
            Do("wait 0.5");
            // The first purchase of the day costs 50; stamina starts at 60 of 120.
            Assert.Contains("ContentLabel  [label \"Buy stamina for 50 diamonds? Bought today: 0/5.\"]", Show());
            Do("click BothConfirm/ConfirmBtn");
            // Each purchase adds 60 stamina: 60 + 60 = 120, and 500 - 50 = 450 diamonds.
            string screen = Until("GetRewardItem(Clone)/Count  [label \"x60\"]");
            Assert.Contains("VitValueLable  [label \"120/120\"]", screen);
            Assert.Contains("DiamondValueLable  [label \"450\"]", screen);
        }

        [Fact]
        public void PastTheStaminaLimitOrTheDiamondsEachPurchaseAndTheRenameIsRefused()
        {
            EnterTheMainPanel();
            // 50 + 50 + 100 + 100 + 200: the five purchases of the day take the 500 diamonds.
            string[] diamondsLeft = { "450", "400", "300", "200", "0" };
            foreach (string left in diamondsLeft)
            {
                Do("click VitAddBtn");
                Do("wait 0.5");
                Do("click BothConfirm/ConfirmBtn");
                // Each round waits for its diamond count, then closes the reward popup before the
                // next round opens the question.
                Until("DiamondValueLable  [label \"" + left + "\"]");
                Do("click CommonGetRewardPopup(Clone)/ConfirmBtn");
                Do("wait 1");
            }
            // Five purchases of 60 each take stamina from 60 to 360, above the cap of 120: the cap
            // does not limit purchases.
            Assert.Contains("VitValueLable  [label \"360/120\"]", Show());

            Do("click VitAddBtn");
            Do("wait 0.5");
            Assert.Contains("Bought today: 5/5.", Show());
            // A sixth try is refused and stamina stays at 360.
            Do("click BothConfirm/ConfirmBtn");
            Until("AlertLabel  [label \"No purchases of this kind are left today.\"]");
            Assert.Contains("VitValueLable  [label \"360/120\"]", Show());
            // The alert gets time to leave before the gold popup is used.
            Do("wait 2");

            Do("click GoldAddBtn");
            Do("wait 0.5");
            // With no diamonds left, BuyItem0 is refused and gold stays at its starting 10000.
            Do("click BuyItem0/BuyBtn");
            Until("AlertLabel  [label \"Not enough diamonds.\"]");
            Assert.Contains("GoldValueLable  [label \"10000\"]", Show());
            Do("click GUIDiamondToMoneyPopUp(Clone)/BackBtn");
            Do("wait 1");

            OpenRename();
            Do("type InputName Zed");
            Do("click UIRenamePopup(Clone)/ConfirmBtn");
            Do("wait 0.5");
            // The rename asks the player to top up, and the name stays Hero.
            Assert.Contains("ContentLabel  [label \"Not enough diamonds. Top up now?\"]", Show());
            Assert.Contains("UIUserInfoPopup(Clone)/NameLabel  [label \"Hero\"]", Show());
        }

        [Fact]
        public void MusicAndSoundStayAsSetAtTheNextStart()
        {
            EnterTheMainPanel();
            Do("click UIMainPanel(Clone)/Setting");
            Do("wait 0.5");
            // Music starts off; switching it on starts the first AudioSource on Globals.
            Assert.Contains("MusicToggle  [toggle off]", Show());
            Do("click MusicToggle");
            Do("wait 0.5");
            Assert.Contains("MusicToggle  [toggle on]", Show());
            Assert.True(MusicSource().isPlaying);
            Do("click UISettingPopup(Clone)/BackBtn");
            Do("wait 1");

            // Quit, reset and Start begin a new run in the same test, so the toggles read
            // afterwards come from what the first run stored.
            PlayerLoop.Quit();
            PlayerReset();
            Start();
            Until("GUILoginPanel(Clone)/LoginBtn");
            Do("click LoginBtn");
            Until(ServerListed);
            Do("click EnterBtn");
            Until("UIUserInfo/VitValueLable");
            Assert.True(MusicSource().isPlaying);
            Do("click UIMainPanel(Clone)/Setting");
            Do("wait 0.5");
            Assert.Contains("MusicToggle  [toggle on]", Show());
            // Sound was never touched, so it stays off.
            Assert.Contains("AudioToggle  [toggle off]", Show());
            Do("click MusicToggle");
            Do("wait 0.5");
            Assert.False(MusicSource().isPlaying);
        }

        [Fact]
        public void EscapeAsksToQuitASecondEscapeClosesTheQuestionAndGOpensTheGMPopup()
        {
            EnterTheMainPanel();
            Do("key Escape");
            Do("wait 0.5");
            Assert.Contains("UICommonPopup(Clone)/ContentLabel  [label \"Quit the game?\"]", Show());
            Do("key Escape");
            Do("wait 1");
            Assert.DoesNotContain("UICommonPopup", Show());

            Do("key G");
            Do("wait 0.5");
            Assert.Contains("GUIGMPopUp(Clone)", Show());
            Do("click GUIGMPopUp(Clone)/BackBtn");
            Do("wait 1");
            Assert.DoesNotContain("GUIGMPopUp", Show());

            // quitRequested is set through reflection in finally, so the confirm's quit does not
            // carry over into the following tests.
            PropertyInfo quit = typeof(Application).GetProperty(nameof(Application.quitRequested));
            try
            {
                Do("key Escape");
                Do("wait 0.5");
                // The question alone does not quit; its confirm does.
                Assert.False(Application.quitRequested);
                Do("click BothConfirm/ConfirmBtn");
                Assert.True(Application.quitRequested);
            }
            finally { quit.SetValue(null, false); }
        }

        [Fact]
        public void StaminaGrowsBackAPointEverySixMinutesUpToItsCap()
        {
            EnterTheMainPanel();
            // Stamina regrowth counts from this time stamp, so each clock setting below is
            // relative to it.
            ulong since = MainCtroller._instance.m_UserInfo.u_physicalpowertime;
            // Five minutes add nothing, six minutes add one point (61) and twelve minutes add two
            // (62).
            ClockAt(since + 5 * 60);
            Assert.Contains("VitValueLable  [label \"60/120\"]", Show());
            ClockAt(since + 6 * 60);
            Assert.Contains("VitValueLable  [label \"61/120\"]", Show());
            ClockAt(since + 12 * 60);
            Assert.Contains("VitValueLable  [label \"62/120\"]", Show());

            Do("click VitAddBtn");
            Do("wait 0.5");
            Do("click BothConfirm/ConfirmBtn");
            Until("VitValueLable  [label \"120/120\"]");
            // With stamina at the cap, an hour past the start adds nothing.
            ClockAt(since + 60 * 60);
            Assert.Contains("VitValueLable  [label \"120/120\"]", Show());
        }

        [Fact]
        public void AGuestBindsItsAccountAndLogsOnWithItAtTheNextStart()
        {
            EnterAsGuest();
            Do("click PlayInfoBtn");
            Do("wait 0.5");
            Do("click BindBtn");
            Do("wait 0.5");
            // The account is gus with matching passwords; a second after the alert the popup has
            // closed.
            Do("type GUIUserBindPopUp(Clone)/AccountInput gus");
            Do("type GUIUserBindPopUp(Clone)/PasswordInput pw");
            Do("type GUIUserBindPopUp(Clone)/ConfirmPasswordInput pw");
            Do("click GUIUserBindPopUp(Clone)/BindBtn");
            Until("AlertLabel  [label \"Account bound.\"]");
            Do("wait 1");
            Assert.DoesNotContain("GUIUserBindPopUp", Show());

            PlayerLoop.Quit();
            PlayerReset();
            Start();
            // At the next start, the login panel shows the bound account gus in its input and the
            // Visitor button is not used.
            Until("GUILoginPanel(Clone)/AccountInput  [input \"gus\"]");
            Do("click LoginBtn");
            Until(ServerListed);
            Do("click EnterBtn");
            Until("UIUserInfo/VitValueLable");
            Do("click PlayInfoBtn");
            Do("wait 0.5");
            Assert.Contains("UIUserInfoPopup(Clone)/NameLabel  [label \"Guest\"]", Show());
            // The bound player is no longer a guest, so no bind button shows.
            Assert.DoesNotContain("BindBtn", Show());
        }

        [Fact]
        public void ABindToATakenAccountOrWithDifferingPasswordsIsRefused()
        {
            // ann is registered first, so that account is already taken when the guest tries to
            // bind to it.
            EnterTheMainPanel("ann");
            PlayerReset();
            EnterAsGuest();
            Do("click PlayInfoBtn");
            Do("wait 0.5");
            Do("click BindBtn");
            Do("wait 0.5");
            Do("type GUIUserBindPopUp(Clone)/AccountInput ann");
            Do("type GUIUserBindPopUp(Clone)/PasswordInput pw");
            // With differing passwords the alert shows after a fixed half second.
            Do("type GUIUserBindPopUp(Clone)/ConfirmPasswordInput pw2");
            Do("click GUIUserBindPopUp(Clone)/BindBtn");
            Do("wait 0.5");
            Assert.Contains("AlertLabel  [label \"The two passwords differ.\"]", Show());
            Do("wait 2");
            // With matching passwords the taken account is refused; the popup stays open and the
            // stored data still marks a visitor.
            Do("type GUIUserBindPopUp(Clone)/ConfirmPasswordInput pw");
            Do("click GUIUserBindPopUp(Clone)/BindBtn");
            Until("AlertLabel  [label \"The account already exists.\"]");
            Assert.Contains("GUIUserBindPopUp(Clone)", Show());
            Assert.True(GameSetting.Data.IsVisitor);
        }

        // The request of each of the eight counted initial replies: item bag, battle array, map,
        // hook, user attributes, dispatch, outside fetter, tower.
        [Theory]
        [InlineData((int)MsgType.MSG_S2C_ITEM_BAG, (int)MsgDataType.QueryItemBag)]
        [InlineData((int)CMD_USER.QueryInfo_CMD, (int)CMD_USER.SubCmd_QueryBattleArray)]
        [InlineData((int)CMD_GS.CMD_MOUDLE_MAP, (int)GameServerSubCmd.CMD_SUB_GS_C_QUERY_MAP_INFO)]
        [InlineData((int)CMD_GS.CMD_MOUDLE_MAP, (int)GameServerSubCmd.CMD_SUB_GS_C_QUERY_HOOK_INFO)]
        [InlineData((int)CMD_USER.QueryInfo_CMD, 9)]
        [InlineData((int)MSG.MSG_DISPATCH, (int)CMD_GC_DISPATCH.SUB_GC_OPENSENDTASK)]
        [InlineData((int)CMD_HERO.CMD_Hero_Name, 19)]
        [InlineData((int)CMD_TOWER.CMD_TOWER_Name, 1)]
        public void TheMainPanelOpensOnlyWhenAllEightInitialRepliesCameBack(int main, int sub)
        {
            // The reply is held before Register, so it is caught when creating the role sends the
            // initial requests.
            Func<bool> held = HoldReply(main, sub, out Action release);
            Register("ann");
            Until("GUICreateUserPopUp(Clone)/NameInput");
            Do("type NameInput Hero");
            Do("click GUICreateUserPopUp(Clone)/ConfirmBtn");
            // The held one and the other seven are in: one reply is still to come.
            Until(() => held() && InitialRepliesToCome() == 1);
            Do("wait 1");
            // A second later the main panel is still missing while the one reply is held.
            Assert.DoesNotContain("UIMainPanel", Show());

            // Release sends the held answer; the count falls to zero and the panel opens.
            release();
            Until("UIMainPanel(Clone)");
            Assert.Equal(0, InitialRepliesToCome());
        }

        // The server answers that request only once release runs; the function tells whether it
        // came.
        Func<bool> HoldReply(int main, int sub, out Action release)
        {
            var handlers = (Dictionary<int, Action<StandInServer.Client, MemoryStream>>)typeof(StandInServer)
                .GetField("m_Handlers", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Server);
            // A key packs the main command into the high 16 bits and the sub command into the low
            // 16: main 3 with sub 9 gives 0x30009.
            int key = (main << 16) | sub;
            Action<StandInServer.Client, MemoryStream> answer = handlers[key];
            Action held = null;
            // The replacement stores the answer instead of sending it; a second request with the
            // same key replaces the stored one.
            handlers[key] = (c, body) => held = () => answer(c, body);
            // release calls the stored answer, so it needs the request to have come first (held()
            // true), since held starts as null.
            release = () => held();
            return () => held != null;
        }

        static int InitialRepliesToCome()
        {
            // requestCount is the private count of initial replies still to come: 1 while one
            // reply is held, 0 once the main panel opens.
            return (int)typeof(MainCtroller).GetField("requestCount", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(MainCtroller._instance);
        }

        // LogIn's steps, each waiting for its answer: registers the account and logs in with it.
        void Register(string account)
        {
            Start();
            Until("GUILoginPanel(Clone)/RegisterBtn");
            Do("click RegisterBtn");
            Do("wait 0.5");
            Do("type GUIRegisterPopUp(Clone)/AccountInput " + account);
            Do("type GUIRegisterPopUp(Clone)/PasswordInput pw");
            Do("type ConfirmPasswordInput pw");
            Do("click GUIRegisterPopUp(Clone)/ConfirmBtn");
            // A successful registration opens GUIRegister1PopUp, which carries its own login
            // button.
            Until("GUIRegister1PopUp(Clone)/LoginBtn");
            Do("click GUIRegister1PopUp(Clone)/LoginBtn");
            Until(ServerListed);
            Do("click EnterBtn");
            // Entering leads into the first fight before any role exists; PassTheFirstFight takes
            // the run past it.
            PassTheFirstFight();
        }

        // A new player with a role named Hero on the main panel.
        void EnterTheMainPanel(string account = "ann")
        {
            Register(account);
            // The stamina label on UIUserInfo marks the main panel as reached.
            Until("GUICreateUserPopUp(Clone)/NameInput");
            Do("type NameInput Hero");
            Do("click GUICreateUserPopUp(Clone)/ConfirmBtn");
            Until("UIUserInfo/VitValueLable");
        }

        void EnterAsGuest()
        {
            Start();
            Until("GUILoginPanel(Clone)/VisitorBtn");
            Do("click VisitorBtn");
            Until(ServerListed);
            Do("click EnterBtn");
            PassTheFirstFight();
            // The guest's role is named Guest, the name the bind test reads after the restart.
            Do("type NameInput Guest");
            Do("click GUICreateUserPopUp(Clone)/ConfirmBtn");
            Until("UIUserInfo/VitValueLable");
        }

        void OpenRename()
        {
            Do("click PlayInfoBtn");
            Do("wait 0.5");
            Do("click RenameBtn");
            Do("wait 0.5");
        }

        // The server list has come: the server to enter is chosen.
        const string ServerListed = "CurServerName  [label \"S1\"]";

        // Runs frames until the screen shows that text, for ten seconds at most; the screen then.
        string Until(string text)
        {
            // If ten seconds pass without the text, the Assert fails and reports the screen as it
            // was then.
            Until(() => Show().Contains(text));
            string screen = Show();
            Assert.Contains(text, screen);
            return screen;
        }

        void Until(Func<bool> condition)
        {
            // The ten seconds are wall-clock time, so slow frames mean fewer frames before the
            // limit.
            var clock = Stopwatch.StartNew();
            while (!condition() && clock.Elapsed.TotalSeconds < 10) Player.Frame();
        }

        // The server's clock as the game reads it, moved to that time; then a frame runs.
        void ClockAt(ulong time)
        {
            // Setting the stamp moves the game's sense of now without real time passing; the wait
            // runs a frame so the stamina label is redrawn.
            LocalPlayer.mInstance.ServerTimeStamp = time;
            Do("wait 0.1");
        }

        static AudioSource MusicSource()
        {
            // The music is the first AudioSource on the Globals object.
            return GameObject.Find("Globals").GetComponents<AudioSource>()[0];
        }

        // A head or frame grid's items share one name: the Player's click on the one showing that
        // sprite.
        static void ClickItemShowing(string grid, string sprite)
        {
            // Find reports a failure through error, so a null error is asserted before the object
            // is used.
            GameObject gridObject = global::Player.UnityPlayer.Find(grid, out string error);
            Assert.Null(error);
            foreach (Transform item in gridObject.transform)
                if (item.Find("Icon").GetComponent<UISprite>().spriteName == sprite)
                {
                    UICamera.Click(item.gameObject);
                    return;
                }
            Assert.Fail("no item shows " + sprite);
        }

        // Each refresh adds a player icon after the earlier ones: the sprite of the newest.
        static string NewestIconSprite(string parent, string sprite)
        {
            Transform holder = global::Player.UnityPlayer.Find(parent, out string error).transform;
            Assert.Null(error);
            // The last child is the newest icon; the earlier ones stay under the holder.
            Transform icon = holder.GetChild(holder.childCount - 1);
            return icon.Find(sprite).GetComponent<UISprite>().spriteName;
        }
    }
}
