using System;
using System.IO;
using Xunit;

namespace Game.Tests
{
    public class MapCombatTests : GameRun
    {
        // LogIn's steps, each waiting (frames, real time for the network) until its screen shows:
        // the first run after a build is slow to answer.
        void Enter(string account = "ann")
        {
            Start();
            Until("RegisterBtn");
            Do("click RegisterBtn");
            Until("GUIRegisterPopUp(Clone)/AccountInput");
            Do("type GUIRegisterPopUp(Clone)/AccountInput " + account);
            Do("type GUIRegisterPopUp(Clone)/PasswordInput pw");
            Do("type ConfirmPasswordInput pw");
            Do("click GUIRegisterPopUp(Clone)/ConfirmBtn");
            Until("GUIRegister1PopUp(Clone)/LoginBtn");
            Do("click GUIRegister1PopUp(Clone)/LoginBtn");
            Until("EnterBtn");
            Do("click EnterBtn");
            Until("NameInput");
            Do("type NameInput Hero");
            Do("click GUICreateUserPopUp(Clone)/ConfirmBtn");
            Until("UIMainPanel(Clone)/NearBg/LevelBtn");
        }

        // Runs frames until the text shows on screen (10 s of real time at most, for the
        // network), then half a second more for the screen to settle.
        void Until(string text)
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            while (!Show().Contains(text) && clock.Elapsed.TotalSeconds < 10)
            {
                Player.Frame();
                System.Threading.Thread.Sleep(3);
            }
            Assert.True(Show().Contains(text), "no " + text + " on screen:\n" + Show());
            Do("wait 0.5");
        }

        // The role of the account on the stand-in server, as it keeps it.
        StandIn.Role RoleOf(string account = "ann")
        {
            var accounts = (System.Collections.IDictionary)typeof(StandIn.StandInServer)
                .GetField("m_Accounts", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(Server);
            return ((StandIn.Account)accounts[account]).Roles[StandIn.StandInServer.Region];
        }

        // The idle screen, opened from the main panel's level button.
        void OpenIdleScreen()
        {
            Do("click LevelBtn");
            Until("UIMapHangPanel(Clone)/GetAwardBtn");
        }

        [Fact]
        public void TheIdleScreenShowsTheGainsOfTheMinutesHooked()
        {
            Enter();
            RoleOf().HookTime -= 12 * 60 + 30;
            OpenIdleScreen();
            string screen = Show();
            Assert.Contains("UIMapHangPanel(Clone)/LevelName  [label \"Village Gate\"]", screen);
            Assert.Contains("UIMapHangPanel(Clone)/ExpLabel  [label \"120\"]", screen);
            Assert.Contains("UIMapHangPanel(Clone)/GoldLabel  [label \"240\"]", screen);
            Assert.Contains("ProgressBar/ProgressLabel  [label \"00:12\"]", screen);
            // The idle team fights the stage's monsters behind it.
            Do("wait 6");
            Assert.Contains(Globals.Instance.ActorMgr.Actors, a => a != null && a.ActorType == IActorController.EActorType.EMonster && a.IsDead);
            Assert.Equal(3, Globals.Instance.ActorMgr.Actors.FindAll(a => a != null && a.FactionType == IActorController.EFactionType.EBlue).Count);
        }

        [Fact]
        public void TheGainsAreCapsAtEightHours()
        {
            Enter();
            RoleOf().HookTime -= 10 * 3600;
            OpenIdleScreen();
            Assert.Contains("UIMapHangPanel(Clone)/ExpLabel  [label \"4800\"]", Show());
            Assert.Contains("UIMapHangPanel(Clone)/ProgressBar  [progress 1]", Show());
            Assert.Contains("ProgressLabel  [label \"Full: collect the gains.\"]", Show());
        }

        [Fact]
        public void CollectingTheIdleGainsShowsThemAndAddsThemToTheUser()
        {
            Enter();
            RoleOf().HookTime -= 12 * 60 + 30;
            OpenIdleScreen();
            Do("click GetAwardBtn");
            Until("UIReceiveAwardPopup(Clone)/BackBtn");
            string screen = Show();
            Assert.Contains("UIReceiveAwardPopup(Clone)/ExpOutput/ExpNumLabel  [label \"x120\"]", screen);
            Assert.Contains("UIReceiveAwardPopup(Clone)/GoldNumLabel  [label \"x240\"]", screen);
            Assert.Contains("UIUserInfo/GoldValueLable  [label \"10240\"]", screen);
            Assert.Contains("UIMapHangPanel(Clone)/GoldLabel  [label \"0\"]", screen);
            Assert.Equal(10240UL, RoleOf().Info.u_gold);
            Do("click UIReceiveAwardPopup(Clone)/BackBtn");
            Do("wait 1");
            Assert.DoesNotContain("UIReceiveAwardPopup", Show());
        }

        [Fact]
        public void GainsUnderAMinuteCannotBeCollected()
        {
            Enter();
            OpenIdleScreen();
            Do("click GetAwardBtn");
            Do("wait 1");
            Assert.DoesNotContain("UIReceiveAwardPopup", Show());
            Assert.Equal(10000UL, RoleOf().Info.u_gold);
        }

        [Fact]
        public void Scratch()
        {
            Enter();
            RoleOf().HookTime -= 12 * 60 + 30;
            var log = new StreamWriter("/tmp/mapscratch/log.txt") { AutoFlush = true };
            Console.SetOut(log);
            foreach (string line in File.ReadAllLines("/tmp/mapscratch/script.txt"))
            {
                Console.WriteLine("> " + line);
                if (line == "actors")
                {
                    foreach (var a in Globals.Instance.ActorMgr.Actors)
                        Console.WriteLine(a == null ? "null" : a.name + " " + a.FactionType + " hp " + a.CurHP + "/" + a.MaxHP + " dead " + a.IsDead);
                    continue;
                }
                Console.WriteLine(Player.Execute(line));
            }
            log.Flush();
        }
    }
}
