using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Daily and weekly quests, achievements, the dispatch board, the "get stronger" tips and the
    // novice guide, each from the main panel.
    public class TasksTests : GameRun
    {
        // Frames run until the screen shows the text, the network threads given time between
        // them: up to ten seconds of real time, as a busy machine may need; then two more, so
        // that what appeared has started.
        static string Await(string text, bool shown = true)
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            // With shown false, the loop waits for the text to go instead of to come. Both cases
            // stop at ten seconds.
            while (Show().Contains(text) != shown && clock.ElapsedMilliseconds < 10000)
            {
                // Each frame advances the game by a 30th of a second, whatever the real time
                // taken.
                PlayerLoop.Step(1f / 30f);
                // The short sleep gives the network threads real time to deliver answers between
                // frames.
                System.Threading.Thread.Sleep(2);
            }
            PlayerLoop.Step(1f / 30f);
            PlayerLoop.Step(1f / 30f);
            string screen = Show();
            // The message carries the whole screen, so a failure shows what was there instead.
            Assert.True(screen.Contains(text) == shown, (shown ? "not shown: " : "still shown: ") + text + "\n" + screen);
            // The screen returned is the one after the two extra frames, so callers can check more
            // lines on it without reading it again.
            return screen;
        }

        // GameRun's LogIn, each step given its time and then awaiting its screen.
        void ReachTheHub()
        {
            ReachTheFirstFight();
            // PassTheFirstFight is GameRun's. The name popup it leads to is filled in here.
            PassTheFirstFight();
            Do("type NameInput Hero");
            Do("click GUICreateUserPopUp(Clone)/ConfirmBtn");
            Do("wait 2");
            // The hub is awaited through its quest button, the first button the tests use.
            Await("UIMainPanel(Clone)/TaskBtn");
        }

        // A new account registers, logs in and enters the server, where it has no role yet.
        void ReachTheFirstFight()
        {
            Start();
            Do("wait 2");
            // A fresh start shows the register button, since no account is remembered yet.
            Await("RegisterBtn");
            Do("click RegisterBtn");
            Do("wait 0.5");
            Await("GUIRegisterPopUp(Clone)/AccountInput");
            // The popup's path is given in full, since the register and later popups share field
            // names.
            Do("type GUIRegisterPopUp(Clone)/AccountInput ann");
            Do("type GUIRegisterPopUp(Clone)/PasswordInput pw");
            Do("type ConfirmPasswordInput pw");
            Do("click GUIRegisterPopUp(Clone)/ConfirmBtn");
            Do("wait 1");
            // A second popup after registration carries its own login button.
            Await("GUIRegister1PopUp(Clone)/LoginBtn");
            Do("click GUIRegister1PopUp(Clone)/LoginBtn");
            Do("wait 1");
            Await("ServerGrid/ServerItem(Clone)/Name");
            // Entering on a new account goes to the first fight, not to the hub.
            Do("click EnterBtn");
        }

        // The player's next session: the remembered account logs in and enters the server.
        void EnterAgain()
        {
            Start();
            Do("wait 2");
            // The account remembered from the last session offers LoginBtn directly, with no
            // register step.
            Await("LoginBtn");
            Do("click LoginBtn");
            Do("wait 1");
            Await("ServerGrid/ServerItem(Clone)/Name");
            Do("click EnterBtn");
            Do("wait 2");
            Await("UIMainPanel(Clone)/TaskBtn");
        }

        // The rows of a list share their paths: a row is picked by the text one of its labels
        // shows, and NGUI's click (the Player's) goes to its named part, or to the row itself.
        static void ClickRow(string text, string part = null)
        {
            // Labels are matched by exact text, in hierarchy order, so the first active row
            // showing the text wins.
            foreach (UILabel label in GameObject.Find("UI Root").GetComponentsInChildren<UILabel>())
            {
                if (!label.gameObject.activeInHierarchy || label.text != text) continue;
                // The search climbs from the label's parent upward, so the nearest ancestor that
                // fits is used.
                for (Transform t = label.transform.parent; t != null; t = t.parent)
                {
                    // With no part, the first ancestor that has an NGUI event listener counts as
                    // the row. With a part, the first ancestor having that child path counts, and
                    // the click goes to the child.
                    Transform target = part == null ? (t.GetComponent<UIEventListener>() != null ? t : null) : t.Find(part);
                    // An inactive target is passed over and the climb goes on, so a hidden button
                    // of the same name does not take the click.
                    if (target != null && target.gameObject.activeInHierarchy)
                    {
                        UICamera.Click(target.gameObject);
                        return;
                    }
                }
            }
            // Reached when no active label shows the text, or no ancestor of any such label fits.
            Assert.Fail("no row showing " + text);
        }

        // The n-th active object whose path ends with the given end.
        static GameObject Nth(string end, int n)
        {
            foreach (Transform t in GameObject.Find("UI Root").GetComponentsInChildren<Transform>())
            {
                string path = t.name;
                // The path is rebuilt up to, but not including, UI Root. That makes it match the
                // paths Show() prints.
                for (Transform p = t.parent; p != null && p.name != "UI Root"; p = p.parent) path = p.name + "/" + path;
                // n is decremented only on a match, so n = 1 skips the first match and returns the
                // second. The end is matched as plain text, so it may also match the tail of a
                // longer name.
                if (t.gameObject.activeInHierarchy && path.EndsWith(end) && n-- == 0) return t.gameObject;
            }
            Assert.Fail("no " + end);
            // Never reached, because Assert.Fail throws. It satisfies the compiler's need for a
            // return value.
            return null;
        }

        // The active labels and sprites of the row that shows the text: name "text", name sprite.
        static string Row(string text)
        {
            foreach (UILabel label in GameObject.Find("UI Root").GetComponentsInChildren<UILabel>())
            {
                // The first active label with the text fixes the row. Its parent's widgets, the
                // label itself among them, make up the row.
                if (!label.gameObject.activeInHierarchy || label.text != text) continue;
                string row = "";
                foreach (UIWidget w in label.transform.parent.GetComponentsInChildren<UIWidget>())
                    if (w.gameObject.activeInHierarchy) row += w.name + (w is UILabel l ? " \"" + l.text + "\"" : w is UISprite sp ? " " + sp.spriteName : "") + "\n";
                return row;
            }
            // An empty string when no active label shows the text, so Contains checks on it fail
            // rather than throw.
            return "";
        }

        void OpenDispatchFromTheQuests()
        {
            Do("click TaskBtn");
            Await("Send heroes on a dispatch task");
            // The quest row's Reward button leads to the dispatch panel, even below the level that
            // opens the hub's own dispatch button.
            ClickRow("Send heroes on a dispatch task", "Reward");
            // The panel opens with four of its eight task places filled.
            Await("UIDispatchPanel(Clone)/TaskTitle/Num  [label \"4/8\"]");
        }

        void StartWithOneKey(string task)
        {
            ClickRow(task);
            // The details popup's one-key button fills the team before the task begins.
            Await("UIDispatchTaskDesPopup(Clone)/AKeyToSend");
            Do("click AKeyToSend");
            Do("wait 0.5");
            Do("click BeginBtn");
            // The popup must close before the row's timer is awaited; otherwise the row text could
            // still be the popup's.
            Await("UIDispatchTaskDesPopup", false);
            Await("InProgress/TimeLabel");
        }

        // A popup leaves the popup list when its close ends, half a second on: the next one opens
        // after that.
        void Confirm()
        {
            Await("BothConfirm/ConfirmBtn");
            Do("click BothConfirm/ConfirmBtn");
            Do("wait 0.5");
        }

        [Fact]
        public void ADailyQuestShowsItsProgressAndItsClaimedRewardStaysClaimed()
        {
            ReachTheHub();
            // A new role has an unclaimed daily quest, so the quest button shows its red dot.
            Assert.Contains("TaskBtn/Red", Show());
            Do("click TaskBtn");
            string screen = Await("Log in today");
            // The login quest is done at 1/1, while another quest still stands at 0/1.
            Assert.Contains("Slider/Label  [label \"1/1\"]", screen);
            Assert.Contains("Slider/Label  [label \"0/1\"]", screen);
            ClickRow("Log in today", "Reward");
            Await("Reward/Label  [label \"Claimed\"]");
            // Row reads the claimed state from the same row, not from any Claimed label on the
            // screen.
            Assert.Contains("Label \"Claimed\"", Row("Log in today"));
            Do("click GUITaskPanel(Clone)/BackBtn");
            // Claiming pays 20 diamonds: 500 → 520. The dot goes once nothing is left to claim.
            screen = Await("UIUserInfo/DiamondValueLable  [label \"520\"]");
            Assert.DoesNotContain("TaskBtn/Red", screen);

            // The next session reads the claim back from the server.
            PlayerLoop.Quit();
            // PlayerReset clears the client, so what comes back can come only from the server.
            PlayerReset();
            EnterAgain();
            Assert.DoesNotContain("TaskBtn/Red", Show());
            Do("click TaskBtn");
            Await("Log in today");
            Assert.Contains("Label \"Claimed\"", Row("Log in today"));
            // The dispatch quest is still open and offers Go.
            Assert.Contains("Label \"Go\"", Row("Send heroes on a dispatch task"));
        }

        [Fact]
        public void AchievementTabsAndSubTabsShowTheStagesReachedAndSeeingThemClearsTheRedDots()
        {
            // A role made at level 30 has reached every stage of "Reach level".
            Server.NewRoleLevel = 30;
            // NewRoleLevel must be set before ReachTheHub makes the role.
            ReachTheHub();
            Assert.Contains("Achievement/Red", Show());
            Do("click Achievement");
            string screen = Await("Name  [label \"Reach level 10\"]");
            // All three stages of the level achievement are reached, while the heroes achievement
            // stands at 1 of 3.
            Assert.Contains("Progress  [label \"3/3\"]", screen);
            Assert.Contains("Name  [label \"Own 10 heroes\"]", screen);
            Assert.Contains("Progress  [label \"1/3\"]", screen);
            Assert.Contains("NameLabel  [label \"Adventure\"]", screen);
            // The second tab's FinishRemind marks a stage ready there.
            Assert.Contains("AchieveBtn(Clone)#2/FinishRemind", screen);

            // Index 1 is the second tab. Opening it clears its FinishRemind.
            UICamera.Click(Nth("TabTable/AchieveBtn(Clone)", 1));
            screen = Await("Name  [label \"Clear 5 stages\"]");
            Assert.DoesNotContain("AchieveBtn(Clone)#2/FinishRemind", screen);
            // The second click on the same tab is followed by waiting for its sub-tabs, the second
            // of which is Stars.
            UICamera.Click(Nth("TabTable/AchieveBtn(Clone)", 1));
            Await("SecAchieveBtn(Clone)#2/NameLabel  [label \"Stars\"]");
            UICamera.Click(Nth("SecondTab/SecAchieveBtn(Clone)", 1));
            // The Stars sub-tab replaces the stage list, so the stage-clear achievement goes.
            screen = Await("Clear 5 stages", false);
            Assert.Contains("Name  [label \"Earn 15 stars\"]", screen);

            Do("click UIAchievementPanel(Clone)/BackBtn");
            screen = Await("UIMainPanel(Clone)/TaskBtn");
            // With its tabs seen, the hub's achievement dot is gone.
            Assert.DoesNotContain("Achievement/Red", screen);
        }

        [Fact]
        public void ADispatchTaskIsSentSpedUpWithDiamondsAndClaimed()
        {
            ReachTheHub();
            OpenDispatchFromTheQuests();
            StartWithOneKey("Patrol the Village");
            string row = Row("Patrol the Village");
            // The patrol runs an hour and costs 6 diamonds to finish now. It shows as locked while
            // under way.
            Assert.Contains("TimeLabel \"01:00:00\"", row);
            Assert.Contains("DiamondNum \"6\"", row);
            Assert.Contains("LockBtn DS_Lock", row);

            Do("click Expedite");
            Await("[label \"Finish the task now for 6 diamonds?\"]");
            Confirm();
            // 500 − 6 = 494 diamonds.
            Await("Diamond/Num  [label \"494\"]");
            Do("click FinishBtn");
            // The patrol's reward is 500 gold.
            Await("UIReceiveDispatchRewardPopup(Clone)/Reward/Grid/CommonRewardItem(Clone)/Money/NumLabel  [label \"500\"]");
            Do("click Reward/ConfirmBtn");
            Do("wait 0.5");
            string screen = Await("Patrol the Village", false);
            // Claiming removes the task: 4/8 → 3/8.
            Assert.Contains("UIDispatchPanel(Clone)/TaskTitle/Num  [label \"3/8\"]", screen);
            Do("click UIDispatchPanel(Clone)/BackBtn");
            Await("GUITaskPanel(Clone)/BackBtn");
            // Claiming one dispatch task completes the dispatch quest.
            Assert.Contains("Label \"1/1\"", Row("Send heroes on a dispatch task"));
            Do("click GUITaskPanel(Clone)/BackBtn");
            // 10000 + 500 = 10500 gold, read once the hub is back.
            Await("UIUserInfo/GoldValueLable  [label \"10500\"]");
        }

        [Fact]
        public void TheGetStrongerTipsOpenFromTheHubAndATipLeadsToItsScreen()
        {
            ReachTheHub();
            Do("click MainLineTaskBtn");
            // The tips panel lists Runes, Levels and New heroes.
            string screen = Await("TitleLabel  [label \"Runes\"]");
            Assert.Contains("TitleLabel  [label \"Levels\"]", screen);
            Assert.Contains("TitleLabel  [label \"New heroes\"]", screen);
            // The heroes are at the player's level: the tip to level them up is not offered.
            Assert.DoesNotContain("Hero levels", screen);

            // The first tip opens its details. The next wait finds the idle map entry within it.
            UICamera.Click(Nth("Grid/MainLineTaskItem(Clone)", 0));
            Await("InfoLabel  [label \"The idle map\"]");
            // The entry's BG takes the click that leads to the idle map screen.
            ClickRow("The idle map", "BG");
            Await("UIMapHangPanel(Clone)/ChallengeBtn");
            screen = Await("UIMainLineTaskPopup", false);
            // Following a tip closes the tips popup without opening the guidance popup.
            Assert.DoesNotContain("UIMainLineGuidancePopup", screen);
        }

        [Fact]
        public void ANewRolesFirstFightIsGuidedTapByTapToTheMainPanelWhereTheGuideEnds()
        {
            // Console output is captured, because the guide's reports to the server are read from
            // the log.
            var log = new StringWriter();
            TextWriter console = Console.Out;
            // The test's own asserts stay inside try so that the console is restored even if one
            // fails.
            Console.SetOut(log);
            try
            {
                ReachTheFirstFight();
                string screen = Await("TalkLabel  [label \"Demons are at the gate! Stand and fight.\"]");
                Assert.Contains("GUICombatPanel(Clone)/TimeLabel", screen);
                // The fight waits for the first tap.
                Assert.Equal(0f, Time.timeScale);
                Do("click TalkControl");
                Await("TalkLabel  [label \"Their lord comes. A light breaks over the field!\"]");
                Assert.Equal(1f, Time.timeScale);
                Do("click TalkControl");
                // The white screen comes with the light, before the next line of talk.
                Await("GUICombatPanel(Clone)/WhiteScreen");
                Await("TalkLabel  [label \"The light has driven them off, for now.\"]");
                Do("click TalkControl");
                Await("TalkLabel  [label \"Tap to enter the game.\"]");
                Do("click TalkControl");
                // The name popup's step points at its confirm once the popup has opened.
                screen = Await("UINoviceGuidePanel(Clone)/FingerControl/FingerSprite");
                // The finger shows while the name popup is open.
                Assert.Contains("GUICreateUserPopUp(Clone)/NameInput", screen);
                Do("type NameInput Hero");
                Do("click GUICreateUserPopUp(Clone)/ConfirmBtn");
                // Its tap reports the step and leaves the fight for the main panel, where the
                // guide's last two steps talk once the panel has opened.
                screen = Await("TalkLabel  [label \"Welcome to your realm, hero.\"]");
                Assert.Contains("UIMainPanel(Clone)/TaskBtn", screen);
                Assert.DoesNotContain("GUICombatPanel", screen);
                // The tap on confirm reports guide step 12.
                Assert.Contains("SendGuideInfo Success! id is 12", log.ToString());
                Do("click TalkControl");
                Await("TalkLabel  [label \"The realm is yours. Good luck!\"]");
                Do("click TalkControl");
                Await("UINoviceGuidePanel", false);
                // The last step, 131, is reported exactly once, counted by log line.
                Assert.Single(log.ToString().Split('\n'), l => l.Contains("SendGuideInfo Success! id is 131"));

                // The next session shows none and reports nothing: the stored step comes back as
                // user attribute 5060.
                PlayerLoop.Quit();
                PlayerReset();
                // The log is cleared, so the checks after the session see only the second session.
                log.GetStringBuilder().Clear();
                EnterAgain();
                Do("click Achievement");
                Await("UIAchievementPanel(Clone)/BackBtn");
                // The stored step, 131, comes back to the guide manager without being sent again.
                Assert.Equal(131UL, Singleton<CSGuideMgr>.Instance.GuideID);
            }
            finally { Console.SetOut(console); }
            // Nothing in the second session is reported, and no guide panel shows.
            Assert.DoesNotContain("SendGuideInfo", log.ToString());
            Assert.DoesNotContain("UINoviceGuidePanel", Show());
        }

        // The rules and refusals these jobs rest on.

        [Fact]
        public void AGuideLeftBeforeItsEndIsEndedAtTheNextStart()
        {
            ReachTheHub();
            // Capturing starts after the first session, so the log holds only the next start.
            var log = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(log);
            try
            {
                PlayerLoop.Quit();
                PlayerReset();
                EnterAgain();
                Do("click TaskBtn");
                Await("GUITaskPanel(Clone)/BackBtn");
            }
            finally { Console.SetOut(console); }
            // A guide left unfinished is reported as ended, with step 131, once at the next start.
            Assert.Single(log.ToString().Split('\n'), l => l.Contains("SendGuideInfo Success! id is 131"));
            // The guide manager holds 131, and no guide panel opens.
            Assert.Equal(131UL, Singleton<CSGuideMgr>.Instance.GuideID);
            Assert.DoesNotContain("UINoviceGuidePanel", Show());
        }

        [Fact]
        public void AQuestClaimedAgainIsRefusedAndTheWeeklyGoToLeadsToTheDailyTab()
        {
            ReachTheHub();
            Do("click TaskBtn");
            Await("Log in today");
            ClickRow("Log in today", "Reward");
            Await("Reward/Label  [label \"Claimed\"]");
            // The claim is sent straight to the quest subsystem, because the row's button now
            // shows Claimed. The server's refusal comes back as an alert.
            LocalPlayer.mInstance.mQuestSubSystem.RequestQueryDailyWeeklyReward(21, 0);
            Await("AlertLabel  [label \"The reward is already claimed.\"]");

            Do("click WeekBtn");
            // The weekly login quest stands at one day of three.
            Await("Slider/Label  [label \"1/3\"]");
            ClickRow("Log in on 3 days this week", "Reward");
            // The weekly row's Go leads to the daily tab, marked selected, where the login quest
            // shows.
            string screen = Await("GUITaskPanel(Clone)/DayBtn/Select");
            Assert.Contains("Log in today", screen);
        }

        [Fact]
        public void TheHubsDispatchDoorOpensAtLevelFiveAndATeamMustMeetTheTasksConditions()
        {
            ReachTheHub();
            Do("click DispatchBtn");
            // At level 1 the hub's dispatch button is refused with an alert.
            string screen = Await("AlertLabel  [label \"Opens at level 5: Tavern.\"]");
            Assert.DoesNotContain("UIDispatchPanel", screen);
            // The wait lets the alert fade before the quest route opens the panel.
            Do("wait 2");

            OpenDispatchFromTheQuests();
            ClickRow("Escort the Merchant");
            Await("UIDispatchTaskDesPopup(Clone)/BeginBtn");
            Do("click BeginBtn");
            // Beginning with empty hero slots is refused.
            Await("AlertLabel  [label \"Fill every hero slot first.\"]");

            // Two heroes, neither of the human race the task asks for.
            UICamera.Click(Nth("TaskHero/DispatchBattleHero(Clone)/Bg", 0));
            Await("HeroScroll/Grid/CommonHeroItem");
            // The second shown hero is clicked twice, a second apart. The race count then reads 1.
            UICamera.Click(Nth("HeroScroll/Grid/CommonHeroItem", 1));
            Do("wait 1");
            UICamera.Click(Nth("HeroScroll/Grid/CommonHeroItem", 1));
            Do("wait 1");
            Assert.Contains("RaceIcon/Num  [label \"1\"]", Show());
            Do("click BeginBtn");
            Await("AlertLabel  [label \"The team lacks heroes of the race asked for.\"]");
            // The race refusal starts no task.
            Assert.DoesNotContain("InProgress", Show());
        }

        [Fact]
        public void ACancelledTaskFreesItsHeroesALockedOneIsKeptAndNotChargedByARefresh()
        {
            ReachTheHub();
            OpenDispatchFromTheQuests();
            StartWithOneKey("Scout the Pine Wood");
            ClickRow("Scout the Pine Wood", "InProgress/CancelBtn");
            // Cancelling asks for confirmation. The cancelled task leaves the list: 4/8 → 3/8.
            Confirm();
            string screen = Await("Scout the Pine Wood", false);
            Assert.Contains("UIDispatchPanel(Clone)/TaskTitle/Num  [label \"3/8\"]", screen);
            // Its heroes are free again for the next task.
            StartWithOneKey("Escort the Merchant");
            // One-key can fill this task's team only if the cancelled task's heroes are free
            // again.
            Assert.Contains("TimeLabel \"02:00:00\"", Row("Escort the Merchant"));

            // Of Patrol the Village and Guard the Ford, only the open one is charged and replaced.
            Assert.Contains("RefreshBtn/Num  [label \"20\"]", Show());
            ClickRow("Guard the Ford", "LockBtn");
            // Locking one task halves the refresh price to 10.
            Await("RefreshBtn/Num  [label \"10\"]");
            Assert.Contains("LockBtn DS_Lock", Row("Guard the Ford"));
            Do("click RefreshBtn");
            // 500 − 10 = 490. The locked task and the running one both stay, and the count stays
            // at 3/8.
            screen = Await("Diamond/Num  [label \"490\"]");
            Assert.Contains("LockBtn DS_Lock", Row("Guard the Ford"));
            Assert.Contains("TimeLabel \"02:00:00\"", Row("Escort the Merchant"));
            Assert.Contains("UIDispatchPanel(Clone)/TaskTitle/Num  [label \"3/8\"]", screen);
        }

        [Fact]
        public void ATaskCancelledAtTheNextStartFreesItsHeroBesideTheOthers()
        {
            ReachTheHub();
            OpenDispatchFromTheQuests();
            StartWithOneKey("Patrol the Village");
            // At the next start, from the hub's door (open at level 5), before any task's details.
            PlayerLoop.Quit();
            PlayerReset();
            // The level is set on the server's role while the client is reset, so the next session
            // opens the hub's door.
            RoleOf().Info.u_level = 5;
            EnterAgain();
            Do("click DispatchBtn");
            // The running task from the last session shows its cancel button from the server's
            // data.
            Await("InProgress/CancelBtn");
            ClickRow("Patrol the Village", "InProgress/CancelBtn");
            Confirm();
            Await("Patrol the Village", false);
            StartWithOneKey("Escort the Merchant");
            // The cancelled task's heroes can be sent again.
            Assert.Contains("TimeLabel \"02:00:00\"", Row("Escort the Merchant"));
        }

        [Fact]
        public void ATicketAddsItsTaskAndTooFewDiamondsRefuseASpeedUpAndARefresh()
        {
            ReachTheHub();
            OpenDispatchFromTheQuests();
            Do("click HightTicketUseBtn");
            // With no side ticket, using one is refused.
            Await("AlertLabel  [label \"You have no side dispatch ticket.\"]");

            Do("click LowTicketUseBtn");
            // Using a ticket asks for confirmation and adds its task: 4/8 → 5/8, with tickets 3 →
            // 2.
            Confirm();
            Await("UIDispatchPanel(Clone)/TaskTitle/Num  [label \"5/8\"]");
            Assert.Contains("LowTicket/Num  [label \"2\"]", Show());
            // Seventy-two hours at ten minutes a diamond: 432 of the 500.
            StartWithOneKey("Hold the Border Keep");
            // 72 × 60 / 10 = 432 diamonds.
            Assert.Contains("DiamondNum \"432\"", Row("Hold the Border Keep"));
            Do("click Expedite");
            Confirm();
            // 500 − 432 = 68 diamonds.
            Await("Diamond/Num  [label \"68\"]");
            Do("click FinishBtn");
            Await("UIReceiveDispatchRewardPopup(Clone)/Reward/ConfirmBtn");
            Do("click Reward/ConfirmBtn");
            Do("wait 0.5");
            Await("Hold the Border Keep", false);

            Do("click LowTicketUseBtn");
            Confirm();
            // The second ticket leaves one, and brings back the same task.
            Await("LowTicket/Num  [label \"1\"]");
            StartWithOneKey("Hold the Border Keep");
            Do("click Expedite");
            Confirm();
            Await("AlertLabel  [label \"Not enough diamonds.\"]");
            // The refused speed-up leaves the price at 432 and the diamonds at 68.
            Assert.Contains("DiamondNum \"432\"", Row("Hold the Border Keep"));
            Assert.Contains("Diamond/Num  [label \"68\"]", Show());

            // The four open tasks cost 40 to replace; then too few are left.
            Do("click RefreshBtn");
            // Four open tasks at 10 each cost 40: 68 − 40 = 28.
            Await("Diamond/Num  [label \"28\"]");
            // The wait lets the refresh finish before the next click.
            Do("wait 2");
            Do("click RefreshBtn");
            // Another 40 exceeds the 28 left, so the refresh is refused and nothing is spent.
            Await("AlertLabel  [label \"Not enough diamonds.\"]");
            Assert.Contains("Diamond/Num  [label \"28\"]", Show());
        }

        [Fact]
        public void ARerolledTipCannotBeOpenedUntilItsCooldownIsOver()
        {
            ReachTheHub();
            Do("click MainLineTaskBtn");
            Await("Grid/MainLineTaskItem(Clone)");
            // The tip is held before its reroll, so the same object is checked after it.
            GameObject tip = Nth("Grid/MainLineTaskItem(Clone)", 0);
            // The reroll button inside the first tip is clicked.
            UICamera.Click(Nth("MainLineTaskItem(Clone)/BG/RefreshBtn", 0));
            Do("wait 1");
            // While its cooldown runs, the tip's collider is off, so it cannot be clicked.
            Assert.False(tip.GetComponent<BoxCollider>().enabled);
            Do("wait 10");
            // After ten seconds of game time, the collider is on again and the tip opens its
            // guidance popup.
            Assert.True(tip.GetComponent<BoxCollider>().enabled);
            UICamera.Click(tip);
            Await("UIMainLineGuidancePopup(Clone)");
        }
    }
}
