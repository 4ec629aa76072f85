using System.IO;
using Player;
using StandIn;
using Xunit;

namespace Game.Tests
{
    // The game as a user runs it: the GameServer stand-in in-process on free loopback ports, and
    // the Player's start scene, driven by the Player's commands.
    public abstract class GameRun : TestScene
    {
        protected readonly string UpdateFolder;
        protected readonly StandInServer Server;
        protected UnityPlayer Player;

        protected GameRun()
        {
            UpdateFolder = Directory.CreateTempSubdirectory("game-update").FullName;
            Directory.CreateDirectory(Path.Combine(UpdateFolder, "VersionFile"));
            File.Copy(Path.Combine(RepoRoot, "stubs", "GameServer", "ClientUpdate", "VersionFile", "VersionFile.txt"), Path.Combine(UpdateFolder, "VersionFile", "VersionFile.txt"));
            Server = new StandInServer(0, 0, UpdateFolder);
            Server.Start();
        }

        public override void Dispose()
        {
            try { base.Dispose(); }
            finally { Server.Stop(); }
        }

        protected void Start(string updateServer = null)
        {
            Player = new UnityPlayer(new PlayerSettings
            {
                Resources = Path.Combine(RepoRoot, "src", "Resources"),
                PersistentData = UnityEngine.Application.persistentDataPath,
                StreamingAssets = Path.Combine(UnityEngine.Application.persistentDataPath, "streaming"),
                LogonServer = "127.0.0.1:" + Server.Port,
                UpdateServer = updateServer ?? "http://127.0.0.1:" + Server.HttpPort + "/ClientUpdate",
            }) { Fast = true };
            Player.StartScene();
        }

        // Starts the game, registers the account, logs in, enters the server, makes the role and
        // taps the guide's last talk on the main panel: the way a new player reaches it.
        protected void LogIn(string account = "ann", string password = "pw", string nickname = "Hero")
        {
            Start();
            WaitFor("GUILoginPanel(Clone)/RegisterBtn");
            Do("click RegisterBtn");
            WaitFor("GUIRegisterPopUp(Clone)/AccountInput");
            Do("type GUIRegisterPopUp(Clone)/AccountInput " + account);
            Do("type GUIRegisterPopUp(Clone)/PasswordInput " + password);
            Do("type ConfirmPasswordInput " + password);
            Do("click GUIRegisterPopUp(Clone)/ConfirmBtn");
            WaitFor("GUIRegister1PopUp(Clone)/LoginBtn");
            Do("click GUIRegister1PopUp(Clone)/LoginBtn");
            WaitFor("ServerItem(Clone)/Name");
            Do("click EnterBtn");
            PassTheFirstFight();
            Do("type NameInput " + nickname);
            Do("click GUICreateUserPopUp(Clone)/ConfirmBtn");
            WaitFor("UIUserInfo/GoldValueLable");
            TapTheGuide("Welcome to your realm, hero.", "The realm is yours. Good luck!");
            Do("wait 0.5");
        }

        // A new account's first logon: the first fight, the novice guide's talk over it tapped at
        // each step, until the last tap opens the popup that makes the role, where the guide
        // points at its confirm.
        protected void PassTheFirstFight()
        {
            TapTheGuide("Demons are at the gate! Stand and fight.", "Their lord comes. A light breaks over the field!", "The light has driven them off, for now.", "Tap to enter the game.");
            WaitFor("UINoviceGuidePanel(Clone)/FingerControl/FingerSprite");
        }

        // Taps the novice guide's talk at each of its steps, once the step shows.
        protected void TapTheGuide(params string[] talks)
        {
            foreach (string talk in talks)
            {
                WaitFor("TalkLabel  [label \"" + talk + "\"]");
                Do("click TalkControl");
            }
        }

        // Runs frames until the shown screen holds the text (up to the given seconds of game time,
        // and of real time on a busy machine, giving the network threads time between frames).
        protected void WaitFor(string text, float seconds = 10f)
        {
            var watch = System.Diagnostics.Stopwatch.StartNew();
            for (float t = 0f; (t < seconds || watch.Elapsed.TotalSeconds < seconds) && !Show().Contains(text); t += UnityPlayer.FrameTime)
            {
                Player.Frame();
                System.Threading.Thread.Sleep(2);
            }
            Assert.Contains(text, Show());
        }

        protected string Do(string command)
        {
            string output = Player.Execute(command);
            Assert.False(output.StartsWith("no ") || output.StartsWith("unknown") || output.StartsWith("more than one"), output);
            return output;
        }

        protected static string Show() { return UnityPlayer.Show(); }

        // The role of the account on the stand-in server, as it keeps it.
        protected Role RoleOf(string account = "ann")
        {
            var accounts = (System.Collections.Generic.Dictionary<string, Account>)typeof(StandInServer)
                .GetField("m_Accounts", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(Server);
            return accounts[account].Roles[StandInServer.Region];
        }
    }
}
