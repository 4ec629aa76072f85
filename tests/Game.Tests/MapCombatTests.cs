/*
 * Plays the map and combat features through the game's screens, then checks both the screen dump
 * and the role that RoleOf returns. Many tests first change that role through EnterAgainWith,
 * which logs in, edits the role and logs in again so the game loads the edited values; Cleared,
 * EnterAtCopyLevel and OpenSkinTower feed it. The navigation helpers chain: OpenIdleScreen leads
 * to OpenChapterMap, which OpenStage and FightStage build on, and each waits through Until for its
 * screen before the next click. Standing, TimeLeft and Count read the actors and the screen text
 * for the assertions.
 */
using System;
using Xunit;

namespace Game.Tests
{
    // Map and combat from the main panel: the idle screen and its gains, the idle team, chapters
    // and star chests, stage details, sweeps, bought attempts, fights of a stage, the copies and
    // the skin tower, with the stand-in's role checked where the server keeps the result.
    public class MapCombatTests : GameRun
    {
        // A fight's speed is the engine's time scale, which a test left at double speed would
        // pass on.
        public override void Dispose()
        {
            // Reset before the base disposal runs, whatever speed the test ended on.
            UnityEngine.Time.timeScale = 1f;
            base.Dispose();
        }

        // A player whose role the server has changed (stages played, ...) since the last session:
        // the role is made, changed, and the player logs in again.
        void EnterAgainWith(Action<StandIn.Role> change)
        {
            LogIn();
            // The change runs after the first session made the role and before the reset, so the
            // login that follows loads the changed values.
            change(RoleOf());
            PlayerReset();
            Start();
            // Each Until also lets the screen settle for half a second before the next click.
            Until("GUILoginPanel(Clone)/LoginBtn");
            Do("click LoginBtn");
            Until("EnterBtn");
            Do("click EnterBtn");
            // Ends on the main panel, where OpenIdleScreen and the copy and tower buttons start.
            Until("UIMainPanel(Clone)/NearBg/LevelBtn");
        }

        // The first chapter's stages 170001 to 170000 + count played with three stars.
        static void Cleared(StandIn.Role role, int count)
        {
            // Cleared first so the list holds only these stages: count 4 gives 170001 to 170004 at
            // three stars each, 12 stars in all; count 0 leaves no stage played.
            role.Maps.Clear();
            for (uint i = 1; i <= count; i++) role.Maps.Add(new CMD_GameServer.msgUserMapInfo { u_mapid = 170000 + i, u_star = 3, u_fightcount = 1 });
        }

        // Runs frames until the text shows on screen (10 s of real time at most, for the
        // network), then half a second more for the screen to settle.
        void Until(string text)
        {
            // The limit is real time from a Stopwatch, so it holds however long each frame takes.
            var clock = System.Diagnostics.Stopwatch.StartNew();
            while (!Show().Contains(text) && clock.Elapsed.TotalSeconds < 10)
            {
                Player.Frame();
                System.Threading.Thread.Sleep(3);
            }
            // The check is repeated after the loop, so a timeout fails with the whole screen in
            // the message.
            Assert.True(Show().Contains(text), "no " + text + " on screen:\n" + Show());
            Do("wait 0.5");
        }

        // Clicks the index-th (from 0) of the rows whose path ends with path: the rows of a list share
        // their name, and the Player tells them apart by their place (Name#N, from 1).
        void ClickNth(string path, int index)
        {
            // Index 0 becomes #1: ClickNth(path, 2) clicks path#3.
            Do("click " + path + "#" + (index + 1));
        }

        // The idle screen, opened from the main panel's level button.
        void OpenIdleScreen()
        {
            Do("click LevelBtn");
            Until("UIMapHangPanel(Clone)/GetAwardBtn");
        }

        [Fact]
        public void TheIdleScreenShowsTheGainsOfTheMinutesHookedAndItsChallengeFightsTheStage()
        {
            LogIn();
            // Moving HookTime 750 s back gives 12½ minutes hooked; the labels expect 00:12, 120
            // exp and 240 gold.
            RoleOf().HookTime -= 12 * 60 + 30;
            OpenIdleScreen();
            string screen = Show();
            Assert.Contains("UIMapHangPanel(Clone)/LevelName  [label \"Village Gate\"]", screen);
            Assert.Contains("UIMapHangPanel(Clone)/ExpLabel  [label \"120\"]", screen);
            Assert.Contains("UIMapHangPanel(Clone)/GoldLabel  [label \"240\"]", screen);
            Assert.Contains("ProgressBar/ProgressLabel  [label \"00:12\"]", screen);
            // The idle team fights the stage's monsters behind it.
            Do("wait 6");
            // At least one monster has died after the 6 s wait, and three blue actors stand, one
            // for each hero of the idle team.
            Assert.Contains(Globals.Instance.ActorMgr.Actors, a => a != null && a.ActorType == IActorController.EActorType.EMonster && a.IsDead);
            Assert.Equal(3, Globals.Instance.ActorMgr.Actors.FindAll(a => a != null && a.FactionType == IActorController.EFactionType.EBlue).Count);
            // Challenge plays its animation, whose end opens the stage's team screen.
            Do("click UIMapHangPanel(Clone)/ChallengeBtn");
            Until("GUICombatSelectPanel(Clone)/HeroBG/Title/Label  [label \"Village Gate\"]");
            Do("click Low/Start");
            Until("GUICombatPanel(Clone)/SpeedBtn");
        }

        [Fact]
        public void TheGainsAreCapsAtEightHours()
        {
            LogIn();
            // Ten hours back, but the gains stop at eight: 4800 exp is 480 minutes at the 10 a
            // minute that 120 for 12 minutes shows, and the bar is full.
            RoleOf().HookTime -= 10 * 3600;
            OpenIdleScreen();
            Assert.Contains("UIMapHangPanel(Clone)/ExpLabel  [label \"4800\"]", Show());
            Assert.Contains("UIMapHangPanel(Clone)/ProgressBar  [progress 1]", Show());
            Assert.Contains("ProgressLabel  [label \"Full: collect the gains.\"]", Show());
        }

        [Fact]
        public void CollectingTheIdleGainsShowsThemAndAddsThemToTheUser()
        {
            LogIn();
            RoleOf().HookTime -= 12 * 60 + 30;
            OpenIdleScreen();
            Do("click GetAwardBtn");
            Until("UIReceiveAwardPopup(Clone)/BackBtn");
            string screen = Show();
            Assert.Contains("UIReceiveAwardPopup(Clone)/ExpOutput/ExpNumLabel  [label \"x120\"]", screen);
            Assert.Contains("UIReceiveAwardPopup(Clone)/GoldNumLabel  [label \"x240\"]", screen);
            // 10000 + 240 gold, while the idle screen's gold drops to 0 once collected.
            Assert.Contains("UIUserInfo/GoldValueLable  [label \"10240\"]", screen);
            Assert.Contains("UIMapHangPanel(Clone)/GoldLabel  [label \"0\"]", screen);
            // The server's role agrees with the label.
            Assert.Equal(10240UL, RoleOf().Info.u_gold);
            // The 120 exp pass level 1's 100: level 2, its stamina and its achievement stage.
            Assert.Equal(2u, RoleOf().Info.u_level);
            Assert.Equal(20u, RoleOf().Info.u_exp);
            Assert.Contains("UIUserInfo/VitValueLable  [label \"70/120\"]", screen);
            Assert.Equal(1UL, MainCtroller._instance.GetUserAttr(3002));
            Do("click UIReceiveAwardPopup(Clone)/BackBtn");
            Do("wait 1");
            Assert.DoesNotContain("UIReceiveAwardPopup", Show());
        }

        [Fact]
        public void GainsUnderAMinuteCannotBeCollected()
        {
            LogIn();
            // A fresh login has under a minute hooked, so nothing is paid and gold stays at the
            // starting 10000.
            OpenIdleScreen();
            Do("click GetAwardBtn");
            Do("wait 1");
            Assert.DoesNotContain("UIReceiveAwardPopup", Show());
            Assert.Equal(10000UL, RoleOf().Info.u_gold);
        }

        [Fact]
        public void TheIdleTeamIsChangedOnTheHeroSelectScreen()
        {
            LogIn();
            OpenIdleScreen();
            Do("click HangTeamBtn");
            Until("GUICombatSelectPanel(Clone)/GameObject/Low/EditBtn");
            Assert.Contains("HeroBG/Title/Label  [label \"Choose the idle team\"]", Show());
            // The third slot holds hero 110003 before the change.
            Assert.Contains("HeroSelectLow/2/Slot/CommonIconItem(Clone)/HeroIcon  [sprite hero_110003]", Show());
            // The grid lists the heroes by level, the last made first: Cale leaves the team.
            ClickNth("UIGrid/GUICombatSelectItem(Clone)", 0);
            Do("wait 0.5");
            Assert.DoesNotContain("HeroSelectLow/2/Slot/CommonIconItem(Clone)", Show());
            Do("click EditBtn");
            Until("UIMapHangPanel(Clone)/GetAwardBtn");
            // The saved idle team keeps the other two in order, and the idle fight now shows two
            // blue actors.
            Assert.Equal(new uint[] { 110001, 110002 }, RoleOf().HookHeroes);
            Assert.Equal(2, Globals.Instance.ActorMgr.Actors.FindAll(a => a != null && a.FactionType == IActorController.EFactionType.EBlue).Count);
        }

        [Fact]
        public void TheIconsLeftInTheTeamCloseUpWhenItsFirstHeroLeaves()
        {
            LogIn();
            OpenIdleScreen();
            Do("click HangTeamBtn");
            Until("GUICombatSelectPanel(Clone)/GameObject/Low/EditBtn");
            // Tapping the first slot's icon takes its hero out; the other two move up a slot.
            Do("click HeroSelectLow/0/Slot/CommonIconItem(Clone)");
            Do("wait 0.5");
            string screen = Show();
            Assert.Contains("HeroSelectLow/0/Slot/CommonIconItem(Clone)/HeroIcon  [sprite hero_110002]", screen);
            Assert.Contains("HeroSelectLow/1/Slot/CommonIconItem(Clone)/HeroIcon  [sprite hero_110003]", screen);
            Assert.DoesNotContain("HeroSelectLow/2/Slot/CommonIconItem(Clone)", screen);
        }

        [Fact]
        public void AnEmptyIdleTeamIsRefused()
        {
            LogIn();
            OpenIdleScreen();
            Do("click HangTeamBtn");
            Until("GUICombatSelectPanel(Clone)/GameObject/Low/EditBtn");
            // Clicking rows 0, 1 and 2 takes all three heroes out, leaving the team empty.
            for (int i = 0; i < 3; i++)
            {
                ClickNth("UIGrid/GUICombatSelectItem(Clone)", i);
                Do("wait 0.5");
            }
            Do("click EditBtn");
            Do("wait 0.5");
            Assert.Contains("AlertLabel  [label \"请选择挂机英雄\"]", Show());
            // The panel stays open and the saved team keeps its three heroes.
            Assert.Contains("GUICombatSelectPanel(Clone)", Show());
            Assert.Equal(3, RoleOf().HookHeroes.Count);
        }

        // The chapter map, opened from the idle screen.
        void OpenChapterMap()
        {
            OpenIdleScreen();
            Do("click MapBtn");
            Until("UILevelMapPanel(Clone)/WorldMapBtn");
        }

        // The details of the chapter's index-th stage (from 0), opened from its marker.
        void OpenStage(int index)
        {
            // Stage markers share a name: OpenStage(1) clicks LevelItem(Clone)#2, the second
            // stage.
            ClickNth("LevelChooseList/LevelItem(Clone)", index);
            // HookBtn shows for open and locked stages alike, so this wait also serves
            // AStageNotYetOpenShowsItIsLocked.
            Until("UILevelDetailsPopup(Clone)/HookBtn");
        }

        [Fact]
        public void TheChapterMapShowsTheStagesStarsAndClaimsAStarChest()
        {
            // Four stages at three stars: 12 stars, and 4 of 5 stages gives the 0.4 progress.
            EnterAgainWith(r => Cleared(r, 4));
            OpenChapterMap();
            string screen = Show();
            Assert.Contains("UILevelMapPanel(Clone)/LevelName  [label \"The Border Road\"]", screen);
            // Count strips the #N places, so each of the five markers matches once.
            Assert.Equal(5, Count(screen, "LevelChooseList/LevelItem(Clone)/LevelIcon"));
            Assert.Equal(12, Count(screen, "LevelStarGrid/LevelStar(Clone)"));
            Assert.Contains("LevelMapItem(Clone)/ProgressBar  [progress 0.4]", screen);
            // 12 stars reach the first chest: 20 diamonds, 500 to 520, its button replaced by
            // ReceiveOver1 and u_star10 set to 1.
            Do("click RewardBtn1");
            Until("CommonGetRewardPopup(Clone)/ConfirmBtn");
            screen = Show();
            Assert.Contains("GetRewardItem(Clone)/Count  [label \"x20\"]", screen);
            Assert.Contains("UIUserInfo/DiamondValueLable  [label \"520\"]", screen);
            Assert.Contains("LevelMapItem(Clone)/ReceiveOver1", screen);
            Assert.DoesNotContain("LevelMapItem(Clone)/RewardBtn1", screen);
            Assert.Equal(1u, RoleOf().Chapters[0].u_star10);
            Assert.Equal(520u, RoleOf().Info.u_diamond);
        }

        [Fact]
        public void AChestOfMoreStarsThanTheChapterHasOnlyShowsItsRewards()
        {
            EnterAgainWith(r => Cleared(r, 4));
            OpenChapterMap();
            // 12 stars fall short of the second chest, so clicking it only shows its rewards and
            // u_star20 stays 0.
            Do("click RewardBtn2");
            Do("wait 1");
            Assert.DoesNotContain("CommonGetRewardPopup", Show());
            Assert.Contains("ShowRewardPopup(Clone)/RewardFrame/Grid/CommonRewardItem(Clone)/Money/NumLabel  [label \"20\"]", Show());
            Assert.Equal(0u, RoleOf().Chapters[0].u_star20);
        }

        [Fact]
        public void SwitchingToTheNextWorldCollectsTheGainsAndHooksItsFirstStage()
        {
            // All five stages cleared and five minutes hooked: switching world collects those
            // minutes, shown as the x100 gold popup.
            EnterAgainWith(r => { Cleared(r, 5); r.HookTime -= 5 * 60; });
            OpenChapterMap();
            Do("click WorldMapBtn");
            Until("UIWorldMapPanel(Clone)/World2Btn");
            // World 3 stays locked.
            Assert.Contains("UIWorldMapPanel(Clone)/World3UnLock", Show());
            Do("click World2Btn");
            Until("UICommonPopup(Clone)/BothConfirm/ConfirmBtn");
            Do("click BothConfirm/ConfirmBtn");
            Until("UIMapHangPanel(Clone)/LevelName  [label \"Marsh Path\"]");
            Assert.Contains("UIReceiveAwardPopup(Clone)/GoldNumLabel  [label \"x100\"]", Show());
            // The hook moves to 170006, one past the five stages of the first chapter.
            Assert.Equal(170006u, RoleOf().HookMap);
        }

        [Fact]
        public void AStageIsSetAsTheIdleStageFromItsDetails()
        {
            LogIn();
            OpenChapterMap();
            // Stage 1 is 170002, Old Mill: open but not yet won, so all five attempts remain and
            // no sweep is offered.
            OpenStage(1);
            string screen = Show();
            Assert.Contains("UILevelDetailsPopup(Clone)/LevelName  [label \"Old Mill\"]", screen);
            Assert.Contains("UILevelDetailsPopup(Clone)/ExpNumLabel  [label \"10/min\"]", screen);
            Assert.Contains("ResidueDegreeLabel  [label \"Attempts today: 5/5\"]", screen);
            Assert.DoesNotContain("PassedCustom/MopUp", screen);
            Do("click HookBtn");
            Until("UIMapHangPanel(Clone)/LevelName  [label \"Old Mill\"]");
            Assert.Equal(170002u, RoleOf().HookMap);
        }

        [Fact]
        public void AStageNotYetOpenShowsItIsLocked()
        {
            LogIn();
            OpenChapterMap();
            // Stage 2 is not open on a fresh role: the locked mark shows instead of the
            // played-stage part.
            OpenStage(2);
            Assert.Contains("UILevelDetailsPopup(Clone)/NotUnlocked", Show());
            Assert.DoesNotContain("UILevelDetailsPopup(Clone)/PassedCustom", Show());
        }

        [Fact]
        public void AThreeStarStageIsSweptAfterTheExpWarningWithItsRewardsAndCosts()
        {
            LogIn();
            OpenChapterMap();
            OpenStage(0);
            // Stage 0 has one attempt used, so 4 are left and the repeat sweep offers 4.
            Assert.Contains("RepeatMopUpLabel  [label \"Sweep 4×\"]", Show());
            Do("click MopUpOnce");
            // The heroes are at the user's level: the hero exp of a sweep would be lost.
            Until("UISweepExpOverflowPopup(Clone)/ConfirmBtn");
            Do("click UISweepExpOverflowPopup(Clone)/ConfirmBtn");
            Until("UISweepAwardPopup(Clone)/ConfirmBtn");
            string screen = Show();
            Assert.Contains("DropAward(Clone)/GoldOutput/GoldNumLabel  [label \"x100\"]", screen);
            Assert.Contains("DropAward(Clone)/HeroExpOutput/HeroExpNumLabel  [label \"x50\"]", screen);
            // One sweep costs 6 stamina, 60 to 54, and one attempt, 4/5 to 3/5, with u_fightcount
            // going from 1 to 2.
            Assert.Contains("UIUserInfo/VitValueLable  [label \"54/120\"]", screen);
            Assert.Contains("ResidueDegreeLabel  [label \"Attempts today: 3/5\"]", screen);
            Assert.Equal(54u, RoleOf().Info.u_physicalpower);
            Assert.Equal(2u, RoleOf().Maps[0].u_fightcount);
        }

        [Fact]
        public void HeroesWithSomeExpAtTheUsersLevelStillGetTheExpWarning()
        {
            // Exp already gained does not make room for more: a sweep's hero exp would be lost.
            EnterAgainWith(r => r.Heroes.ForEach(h => h.u_exp = 10));
            OpenChapterMap();
            OpenStage(0);
            Do("click MopUpOnce");
            Until("UISweepExpOverflowPopup(Clone)/ConfirmBtn");
        }

        [Fact]
        public void SweepingWithoutTheStaminaIsRefused()
        {
            // 5 stamina is under the 6 a sweep costs, so the alert shows, no sweep popup opens and
            // u_fightcount stays 1.
            EnterAgainWith(r => r.Info.u_physicalpower = 5);
            OpenChapterMap();
            OpenStage(0);
            Do("click MopUpOnce");
            Do("wait 0.5");
            Assert.Contains("AlertLabel  [label \"Not enough stamina.\"]", Show());
            Assert.DoesNotContain("UISweep", Show());
            Assert.Equal(1u, RoleOf().Maps[0].u_fightcount);
        }

        [Fact]
        public void AStageWithoutThreeStarsOffersNoSweep()
        {
            // Two stars keep the attempt count at 4/5 but hide the sweep buttons.
            EnterAgainWith(r => r.Maps[0].u_star = 2);
            OpenChapterMap();
            OpenStage(0);
            Assert.Contains("ResidueDegreeLabel  [label \"Attempts today: 4/5\"]", Show());
            Assert.DoesNotContain("PassedCustom/MopUp", Show());
        }

        [Fact]
        public void AttemptsAreBoughtWithDiamonds()
        {
            LogIn();
            OpenChapterMap();
            OpenStage(0);
            Do("click AddDegreeBtn");
            Until("GUIBuyWaterPopUp(Clone)/BG/OK");
            Assert.Contains("BG/TitleLabel  [label \"Buy attempts\"]", Show());
            // One click of Add makes it two attempts for 40: 4/5 becomes 6/5, diamonds go from 500
            // to 460, u_buycount reads 2 and the buy button goes.
            Do("click BG/Add");
            Assert.Contains("BG/DesLabel  [label \"Cost: [7CFC00]40[-]\"]", Show());
            Do("click BG/OK");
            Until("Attempts today: 6/5");
            Assert.Contains("UIUserInfo/DiamondValueLable  [label \"460\"]", Show());
            Assert.DoesNotContain("PassedCustom/AddDegreeBtn", Show());
            Assert.Equal(2u, RoleOf().Maps[0].u_buycount);
        }

        [Fact]
        public void AttemptsBeyondTheDiamondsAreRefused()
        {
            EnterAgainWith(r => r.Info.u_diamond = 30);
            OpenChapterMap();
            OpenStage(0);
            Do("click AddDegreeBtn");
            Until("GUIBuyWaterPopUp(Clone)/BG/OK");
            Do("click BG/Add");
            // 30 diamonds do not cover 40, so the price shows in the other colour tag; the buy is
            // refused, the popup stays and nothing is bought.
            Assert.Contains("BG/DesLabel  [label \"Cost: [FF0000]40[-]\"]", Show());
            Do("click BG/OK");
            Do("wait 0.5");
            Assert.Contains("AlertLabel  [label \"Not enough diamonds.\"]", Show());
            Assert.Contains("GUIBuyWaterPopUp(Clone)", Show());
            Assert.Equal(0u, RoleOf().Maps[0].u_buycount);
        }

        // From a stage's details to the fight with the team as it stands.
        void FightStage(int index)
        {
            // Starts with whatever team the select panel offers and returns once the battle
            // screen's speed button is up.
            OpenChapterMap();
            OpenStage(index);
            Do("click UILevelDetailsPopup(Clone)/ChallengeBtn");
            Until("GUICombatSelectPanel(Clone)/GameObject/Low/Start");
            Do("click Low/Start");
            Until("GUICombatPanel(Clone)/SpeedBtn");
        }

        static int Standing(IActorController.EFactionType side)
        {
            // Null entries and dead actors are skipped, so a won fight reads 0 for the enemy side.
            return Globals.Instance.ActorMgr.Actors.FindAll(a => a != null && a.FactionType == side && !a.IsDead).Count;
        }

        [Fact]
        public void AStageIsFoughtToAWinThatTheServerRecordsAndTheNextStageOpens()
        {
            LogIn();
            FightStage(1);
            string screen = Show();
            Assert.Contains("GUICombatPanel(Clone)/Heroes/2/Head  [sprite hero_110003]", screen);
            Assert.Contains("GUICombatPanel(Clone)/TimeLabel  [label \"03:00\"]", screen);
            // Entering the fight has already taken 6 stamina, and two enemies stand.
            Assert.Equal(54u, RoleOf().Info.u_physicalpower);
            Assert.Equal(2, Standing(IActorController.EFactionType.ERed));
            // The win pays 100 gold, 10000 to 10100, and gives 170002 three stars.
            Until("GUIWorldSuccess(Clone)/NextCombat");
            screen = Show();
            Assert.Equal(0, Standing(IActorController.EFactionType.ERed));
            Assert.Contains("GUIWorldSuccess(Clone)/LV/Coin/Label  [label \"+100\"]", screen);
            Assert.Equal(3u, RoleOf().Maps.Find(m => m.u_mapid == 170002).u_star);
            Assert.Equal(10100UL, RoleOf().Info.u_gold);
            Do("click NextCombat");
            Until("UILevelMapPanel(Clone)/WorldMapBtn");
            // The third stage is open now: its marker points the way.
            Assert.Contains("LevelChooseList/LevelItem(Clone)#3/HandMap", Show());
            // Two stages at three stars: 6 stars on the grid.
            Assert.Equal(6, Count(Show(), "LevelStarGrid/LevelStar(Clone)"));
            Assert.Contains("UIUserInfo/GoldValueLable  [label \"10100\"]", Show());
        }

        [Fact]
        public void WinningTheChaptersLastStageShowsTheNextWorldOpening()
        {
            EnterAgainWith(r => Cleared(r, 4));
            // Stage index 4 is the chapter's fifth and last, with three enemies; winning it leads
            // to the next-chapter popup, then world 2 on the world map while world 3 stays locked.
            FightStage(4);
            Assert.Equal(3, Standing(IActorController.EFactionType.ERed));
            Until("GUIWorldSuccess(Clone)/NextCombat");
            Do("click NextCombat");
            Until("ChapterUnlockPopup(Clone)/SureBtn");
            Assert.Contains("ChapterUnlockPopup(Clone)/NextChapter/NextChapterName  [label \"The Salt Marsh\"]", Show());
            Do("click SureBtn");
            Until("UIWorldMapPanel(Clone)/World2Btn");
            Assert.DoesNotContain("UIWorldMapPanel(Clone)/World3Btn", Show());
            Assert.Contains("UIWorldMapPanel(Clone)/World3UnLock", Show());
        }

        [Fact]
        public void AFightLostOnTimeShowsTheFailureScreenAndRecordsNoStars()
        {
            // A team that hits for 1 and outlasts the clock, at double speed.
            EnterAgainWith(r => r.Heroes.ForEach(h => { h.d_extrahp = 100000; h.d_extraattack = h.d_extramattack = -1000; }));
            FightStage(1);
            Do("click SpeedBtn");
            // WaitFor gets 120 s here: even at double speed, the 03:00 clock needs about 90 s of
            // real time to run out.
            WaitFor("GUIWorldSceneFailure(Clone)/ReCombat", 120);
            // All three heroes still stand, 170002 gets no record and gold stays 10000.
            Assert.Equal(3, Standing(IActorController.EFactionType.EBlue));
            Assert.DoesNotContain(RoleOf().Maps, m => m.u_mapid == 170002);
            Assert.Equal(10000UL, RoleOf().Info.u_gold);
            Do("click GUIWorldSceneFailure(Clone)/Exit");
            Until("UILevelMapPanel(Clone)/WorldMapBtn");
        }

        [Fact]
        public void AFightWithoutTheStaminaIsRefused()
        {
            // 5 stamina is under the 6 a fight takes, so the select panel stays open and no battle
            // starts.
            EnterAgainWith(r => r.Info.u_physicalpower = 5);
            OpenChapterMap();
            OpenStage(1);
            Do("click UILevelDetailsPopup(Clone)/ChallengeBtn");
            Until("GUICombatSelectPanel(Clone)/GameObject/Low/Start");
            Do("click Low/Start");
            Until("AlertLabel  [label \"Not enough stamina.\"]");
            Assert.Contains("GUICombatSelectPanel(Clone)", Show());
            Assert.DoesNotContain("GUICombatPanel", Show());
        }

        [Fact]
        public void TheBattleScreenDoublesTheFightsSpeed()
        {
            // A team that hits for 1: the fight lasts.
            EnterAgainWith(r => r.Heroes.ForEach(h => h.d_extraattack = h.d_extramattack = -1000));
            FightStage(1);
            // One second waited at x2 takes two seconds off the clock, e.g. 02:58 to 02:56; the
            // second click puts it back to x1 and timeScale to 1.
            string before = TimeLeft();
            Do("click SpeedBtn");
            string speed = Show();
            Do("wait 1");
            string after = TimeLeft();
            Do("click SpeedBtn");
            Assert.Contains("GUICombatPanel(Clone)/SpeedBtn/Label  [label \"x2\"]", speed);
            // The clock is parsed as mm:ss so that the 2 s gap can be compared as time spans.
            Assert.Equal(TimeSpan.ParseExact(before, @"mm\:ss", null) - TimeSpan.FromSeconds(2), TimeSpan.ParseExact(after, @"mm\:ss", null));
            Assert.Contains("GUICombatPanel(Clone)/SpeedBtn/Label  [label \"x1\"]", Show());
            Assert.Equal(1f, UnityEngine.Time.timeScale);
        }

        // The battle screen's clock.
        static string TimeLeft()
        {
            string screen = Show();
            const string label = "GUICombatPanel(Clone)/TimeLabel  [label \"";
            // The five characters after the label's opening quote are the mm:ss clock, e.g. 03:00.
            int at = screen.IndexOf(label) + label.Length;
            return screen.Substring(at, 5);
        }

        // A player at level 12, where the daily and the weekly copies are open.
        void EnterAtCopyLevel(Action<StandIn.Role> change = null)
        {
            // change runs after the level is set, so it can alter the role further, the level
            // included.
            EnterAgainWith(r => { r.Info.u_level = 12; change?.Invoke(r); });
        }

        // The first daily copy's difficulty index, from the main panel's daily button.
        void OpenDailyCopy(int difficulty)
        {
            Do("click DailyBtn");
            Until("GUIAlwaysCopyPopUp(Clone)/Grid/Copy0");
            Do("click Copy0");
            Until("GUIDifficultySelectPopUp(Clone)/TimesLabel");
            // Difficulty0 is the first difficulty; each later one stays locked until the one
            // before it has three stars.
            Do("click Difficulty" + difficulty);
        }

        [Fact]
        public void ADailyCopyIsFoughtAndItsClearOpensTheNextDifficulty()
        {
            EnterAtCopyLevel();
            OpenDailyCopy(0);
            Until("GUIDifficultyDesPopUp(Clone)/ChallengeBtn");
            Assert.Contains("GUIDifficultyDesPopUp(Clone)/NameLabel  [label \"Goblin Warren\"]", Show());
            // Three attempts a day; the clear pays 200 gold, 10000 to 10200, records three stars
            // for 230001, leaves 2 attempts and opens Difficulty1 while Difficulty2 stays locked.
            Assert.Contains("GUIDifficultyDesPopUp(Clone)/TimesLabel  [label \"3\"]", Show());
            Do("click GUIDifficultyDesPopUp(Clone)/ChallengeBtn");
            Until("GUICombatSelectPanel(Clone)/GameObject/Low/SkinTowerStart");
            Assert.Contains("HeroBG/Title/Label  [label \"Goblin Warren\"]", Show());
            Do("click Low/SkinTowerStart");
            Until("GUIAlwaysCopySuccess(Clone)/Sure");
            Assert.Contains("GUIAlwaysCopySuccess(Clone)/Coin/Label  [label \"+200\"]", Show());
            Assert.Contains("GUIAlwaysCopySuccess(Clone)/Star/Star3", Show());
            Assert.Equal(3u, RoleOf().CopyMaps.Find(m => m.u_mapid == 230001).u_star);
            Do("click Sure");
            Until("GUIAlwaysCopyPopUp(Clone)/Grid/Copy0/Times  [label \"2\"]");
            Do("click Copy0");
            Until("GUIDifficultySelectPopUp(Clone)/TimesLabel  [label \"2\"]");
            Assert.DoesNotContain("Difficulty1/Lock", Show());
            Assert.Contains("Difficulty2/Lock", Show());
            Assert.Contains("UIUserInfo/GoldValueLable  [label \"10200\"]", Show());
        }

        [Fact]
        public void ALockedDifficultyIsRefused()
        {
            EnterAtCopyLevel();
            OpenDailyCopy(1);
            // A fresh role has no copy cleared, so Difficulty1 only alerts and no description
            // popup opens.
            Until("AlertLabel  [label \"Clear the difficulty before with three stars first.\"]");
            Assert.DoesNotContain("GUIDifficultyDesPopUp", Show());
        }

        [Fact]
        public void ACopyWithoutAttemptsLeftIsNotFought()
        {
            // u_fightcount 3 for chapter 301 uses up the three daily attempts, so the popup shows
            // 0 and Challenge is refused.
            EnterAtCopyLevel(r => r.CopyChapters.Add(new CMD_GameServer.msgCopyChapterInfo { u_chapterid = 301, u_fightcount = 3 }));
            OpenDailyCopy(0);
            Until("GUIDifficultyDesPopUp(Clone)/TimesLabel  [label \"0\"]");
            Do("click GUIDifficultyDesPopUp(Clone)/ChallengeBtn");
            Until("AlertLabel  [label \"No attempts left today.\"]");
            Assert.DoesNotContain("GUICombatSelectPanel", Show());
        }

        [Fact]
        public void ACopyClearedWithThreeStarsIsSwept()
        {
            // Cleared on an earlier day.
            EnterAtCopyLevel(r =>
            {
                r.CopyMaps.Add(new CMD_GameServer.msgCopyMapInfo { u_mapid = 230001, u_star = 3 });
                r.CopyChapters.Add(new CMD_GameServer.msgCopyChapterInfo { u_chapterid = 301 });
            });
            OpenDailyCopy(0);
            Until("GUIDifficultyDesPopUp(Clone)/SweepBtn");
            // With 230001 already at three stars and no attempts used today, the sweep pays 200
            // gold, leaves 2 attempts and sets u_fightcount to 1.
            Do("click GUIDifficultyDesPopUp(Clone)/SweepBtn");
            Until("UISweepAwardPopup(Clone)/ConfirmBtn");
            Assert.Contains("DropAward(Clone)/GoldOutput/GoldNumLabel  [label \"x200\"]", Show());
            Assert.Contains("GUIDifficultyDesPopUp(Clone)/TimesLabel  [label \"2\"]", Show());
            Assert.Equal(1u, RoleOf().CopyChapters[0].u_fightcount);
            Assert.Equal(10200UL, RoleOf().Info.u_gold);
        }

        [Fact]
        public void ACopyWithoutThreeStarsIsNotSwept()
        {
            // A fresh role has no stars on the copy, so the sweep is refused.
            EnterAtCopyLevel();
            OpenDailyCopy(0);
            Until("GUIDifficultyDesPopUp(Clone)/SweepBtn");
            Do("click GUIDifficultyDesPopUp(Clone)/SweepBtn");
            Until("AlertLabel  [label \"Sweeping needs three stars.\"]");
            Assert.DoesNotContain("UISweepAwardPopup", Show());
        }

        [Fact]
        public void TheWeeklyCopiesShowWhichAreOpenTodayAndSellAttempts()
        {
            EnterAtCopyLevel();
            // Moon Shrine opens every day, one of the other three every day but Sunday: two
            // attempts each. Tide Caves opens on Mondays and Thursdays.
            int day = (int)System.DateTime.Now.DayOfWeek;
            // Sunday, day 0, has only Moon Shrine open: 2 attempts; the other days have two copies
            // open: 4.
            int open = day == 0 ? 2 : 4;
            Do("click TimeCopy");
            Until("GUILoopCopyPanelPopUp(Clone)/Type1Btn/Times  [label \"" + open + "\"]");
            Do("click Type1Btn");
            Until("GUILoopCopyType1PopUp(Clone)/Grid/Copy0/Open");
            // A Monday (day 1) or Thursday (day 4) expects Copy1 Open; any other day expects
            // Close.
            Assert.Contains("Grid/Copy1/" + (day == 1 || day == 4 ? "Open" : "Close"), Show());
            Do("click Copy0");
            Until("GUIDifficultySelectPopUp(Clone)/TitleLabel  [label \"Moon Shrine\"]");
            Do("click Difficulty0");
            Until("GUIDifficultyDesPopUp(Clone)/BuyBtn");
            Do("click GUIDifficultyDesPopUp(Clone)/BuyBtn");
            Until("UICommonPopup(Clone)/ContentLabel  [label \"Buy an attempt for 50 diamonds?\"]");
            // One attempt for 50 diamonds, 500 to 450: the copy's count goes from 2 to 3, the
            // panel's total rises by one and chapter 304's u_buycount becomes 1.
            Do("click BothConfirm/ConfirmBtn");
            Until("GUIDifficultyDesPopUp(Clone)/TimesLabel  [label \"3\"]");
            Assert.Contains("GUILoopCopyType1PopUp(Clone)/TimesLabel  [label \"" + (open + 1) + "\"]", Show());
            Assert.Contains("UIUserInfo/DiamondValueLable  [label \"450\"]", Show());
            Assert.Equal(1u, RoleOf().CopyChapters.Find(ch => ch.u_chapterid == 304).u_buycount);
        }

        [Fact]
        public void TheCopiesAreClosedBelowTheirLevel()
        {
            LogIn();
            Do("click DailyBtn");
            // A fresh role is below level 8, so the daily button only alerts.
            Until("AlertLabel  [label \"Opens at level 8: Daily Copies.\"]");
            Assert.DoesNotContain("GUIAlwaysCopyPopUp", Show());
        }

        // The skin tower from the main panel, for a player at level 14, where it opens.
        void OpenSkinTower(Action<StandIn.Role> change = null)
        {
            // As in EnterAtCopyLevel, change runs after the level is set.
            EnterAgainWith(r => { r.Info.u_level = 14; change?.Invoke(r); });
            Do("click SkinTower");
            Until("GUISkinTowerPanel(Clone)/RankBtn");
        }

        [Fact]
        public void ATowerFloorIsClimbedForAWaterDropAndTheRankShowsIt()
        {
            OpenSkinTower();
            string screen = Show();
            Assert.Contains("GUISkinTowerPanel(Clone)/Floor/FloorName  [label \"Corridor 1\"]", screen);
            Assert.Contains("GUISkinTowerPanel(Clone)/Floor/BossName  [label \"Keep Captain\"]", screen);
            Assert.Contains("GUISkinTowerPanel(Clone)/Water/WaterNum  [label \"5\"]", screen);
            Do("click GUISkinTowerPanel(Clone)/ChallengeBtn");
            Until("GUICombatSelectPanel(Clone)/GameObject/Low/SkinTowerStart");
            Assert.Contains("HeroBG/Title/Label  [label \"Corridor 1\"]", Show());
            Do("click Low/SkinTowerStart");
            Until("GUICombatPanel(Clone)/SpeedBtn");
            // Starting the floor takes one water drop, 5 to 4, before the fight ends.
            Assert.Equal(4u, RoleOf().WaterDrop);
            Until("GUISkinTowerSuccess(Clone)/Sure");
            Assert.Contains("GUISkinTowerSuccess(Clone)/Coin/Label  [label \"+20\"]", Show());
            Do("click Sure");
            Until("GUISkinTowerPanel(Clone)/Floor/FloorName  [label \"Corridor 2\"]");
            Assert.Contains("GUISkinTowerPanel(Clone)/Water/WaterNum  [label \"4\"]", Show());
            // The win pays 20 gold, and the server's role and the client's own user info both read
            // 10020.
            Assert.Equal(10020UL, RoleOf().Info.u_gold);
            Assert.Equal(10020UL, MainCtroller._instance.m_UserInfo.u_gold);
            Do("click RankBtn");
            // The rank lists the floor passed, Corridor 1, with the player first.
            Until("GUICommonRankPopUp(Clone)/Scroll View/Grid/RankItem(Clone)/Value  [label \"Corridor 1\"]");
            Assert.Contains("GUICommonRankPopUp(Clone)/Self/Medal  [sprite rank_1]", Show());
            Assert.Contains("GUICommonRankPopUp(Clone)/Self/Name  [label \"Hero\"]", Show());
        }

        [Fact]
        public void AFailedFloorIsNotPassed()
        {
            // Heroes with these extras lose the floor: TowerPassed stays 0, while the drop spent
            // on entry is not given back.
            OpenSkinTower(r => r.Heroes.ForEach(h => { h.d_extrahp = -1190; h.d_extraattack = h.d_extramattack = -1000; }));
            Do("click GUISkinTowerPanel(Clone)/ChallengeBtn");
            Until("GUICombatSelectPanel(Clone)/GameObject/Low/SkinTowerStart");
            Do("click Low/SkinTowerStart");
            Until("GUIWorldSceneFailure(Clone)/Exit");
            Assert.Equal(0u, RoleOf().TowerPassed);
            Assert.Equal(4u, RoleOf().WaterDrop);
            // Exit opens the tower, whose Back leads to the main panel.
            Do("click GUIWorldSceneFailure(Clone)/Exit");
            Until("GUISkinTowerPanel(Clone)/BackBtn");
            Do("click GUISkinTowerPanel(Clone)/BackBtn");
            Until("UIMainPanel(Clone)/NearBg/SkinTower");
            Assert.DoesNotContain("GUIWorldSceneFailure", Show());
        }

        [Fact]
        public void TheTowerRankWithNoFloorPassedShowsThePlayerUnranked()
        {
            OpenSkinTower();
            Do("click RankBtn");
            // With no floor passed, the self row reads Not ranked and no rank rows are listed.
            Until("GUICommonRankPopUp(Clone)/Self/Rank  [label \"Not ranked\"]");
            Assert.Contains("GUICommonRankPopUp(Clone)/TitleLabel  [label \"Time Corridor\"]", Show());
            Assert.DoesNotContain("RankItem(Clone)", Show());
        }

        [Fact]
        public void WaterDropsAreBoughtWithDiamondsAndAFightNeedsOne()
        {
            // With no drops, Challenge only alerts; two clicks of Add then buy three drops for 30
            // diamonds, 500 to 470, after which Challenge reaches the select panel.
            OpenSkinTower(r => r.WaterDrop = 0);
            Do("click GUISkinTowerPanel(Clone)/ChallengeBtn");
            Until("AlertLabel  [label \"Not enough water drops.\"]");
            Assert.DoesNotContain("GUICombatSelectPanel", Show());
            Do("click AddWaterBtn");
            Until("GUIBuyWaterPopUp(Clone)/BG/OK");
            Assert.Contains("BG/TitleLabel  [label \"Buy water drops\"]", Show());
            Do("click BG/Add");
            Do("click BG/Add");
            Assert.Contains("BG/DesLabel  [label \"Cost: [7CFC00]30[-]\"]", Show());
            Do("click BG/OK");
            Until("GUISkinTowerPanel(Clone)/Water/WaterNum  [label \"3\"]");
            Assert.Equal(470u, RoleOf().Info.u_diamond);
            Do("click GUISkinTowerPanel(Clone)/ChallengeBtn");
            Until("GUICombatSelectPanel(Clone)/GameObject/Low/SkinTowerStart");
        }

        [Fact]
        public void TheTowerIsClosedBelowItsLevel()
        {
            LogIn();
            Do("click SkinTower");
            // A fresh role is below level 14, so the tower button only alerts.
            Until("AlertLabel  [label \"Opens at level 14: Time Corridor.\"]");
            Assert.DoesNotContain("GUISkinTowerPanel", Show());
        }

        // How often the text shows, the places of repeated names (#N) aside.
        static int Count(string screen, string text)
        {
            int n = 0;
            // Repeated names carry #N (from 1); stripping it lets LevelItem(Clone)#3/LevelIcon
            // match LevelItem(Clone)/LevelIcon.
            screen = System.Text.RegularExpressions.Regex.Replace(screen, "#[0-9]+", "");
            // Searching again from at + 1 counts overlapping matches too; text that never shows
            // gives 0.
            for (int at = screen.IndexOf(text); at >= 0; at = screen.IndexOf(text, at + 1)) n++;
            return n;
        }
    }
}
