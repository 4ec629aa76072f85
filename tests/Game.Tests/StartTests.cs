/*
 * Checks the game's start through its update check: each test may first write update-server files
 * under UpdateFolder, then starts the game, runs frames and inspects what the scene shows, ending
 * at the login screen, the main-version update panel or the network error text.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // LoadingCtro → LoadingPanel → UpdateManager's version check → EnterGame → the login screen.
    public class StartTests : GameRun
    {
        const string ServerVersion = "VersionFile/VersionFile.txt";

        /// <summary>
        /// Creates the missing folders first, so nested server paths such as the version file can
        /// be written into an empty folder.
        /// </summary>
        void ServerFile(string path, string text)
        {
            string file = Path.Combine(UpdateFolder, path);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, text);
        }

        [Fact]
        public void EqualVersionsEnterTheGameAtTheLoginScreen()
        {
            Start();
            WaitFor("GUILoginPanel(Clone)/LoginBtn");
            Do("wait 1");
            Assert.DoesNotContain("LoadingPanel", Show());
        }

        [Fact]
        public void ANewerAssetsVersionDownloadsTheListedFilesShowingTheProgress()
        {
            ServerFile(ServerVersion, "{\"mainVersion\":\"1\",\"subVersion\":\"0\",\"assetsVersion\":\"2\",\"versionInfoList\":[" +
                "{\"fileName\":\"Data/a.txt\",\"fileHash\":\"h2\",\"fileSize\":2048,\"fileState\":1,\"fileVersion\":\"1.0.2\"}]}");
            // The file is served under a folder built from its fileVersion 1.0.2.
            ServerFile("Android/1/0/2/Data/a.txt", "new asset");
            Start();
            bool sawProgress = false;
            // At most 600 frames, each followed by a 2 ms sleep for the download threads; the
            // progress text is sampled every frame because it is gone once the login panel shows.
            for (int frame = 0; frame < 600 && !Show().Contains("GUILoginPanel"); frame++)
            {
                Player.Frame();
                System.Threading.Thread.Sleep(2);
                sawProgress |= Show().Contains("更新资源中");
            }
            Assert.True(sawProgress);
            Assert.Contains("GUILoginPanel(Clone)/LoginBtn", Show());
            Assert.Equal("new asset", File.ReadAllText(Path.Combine(Application.persistentDataPath, "Windows", "Data", "a.txt")));
            // The local version file must be rewritten with the new assetsVersion.
            Assert.Contains("\"assetsVersion\":\"2\"", File.ReadAllText(Path.Combine(Application.persistentDataPath, "VersionFile", "VersionFile.txt")));
        }

        [Fact]
        public void ANewMainVersionShowsTheUpdatePanelInsteadOfEntering()
        {
            ServerFile(ServerVersion, "{\"mainVersion\":\"2\",\"subVersion\":\"0\",\"assetsVersion\":\"1\",\"versionInfoList\":[]}");
            Start();
            Do("wait 0.1");
            TweenPosition panel = GameObject.Find("UI Root/LoadingPanel(Clone)/MainVersionUpdate").GetComponent<TweenPosition>();
            bool played = false;
            for (int frame = 0; frame < 600 && !played; frame++)
            {
                Player.Frame();
                System.Threading.Thread.Sleep(2);
                // The panel's TweenPosition becoming enabled marks the slide-in as played.
                played = panel.enabled;
            }
            Assert.True(played);
            Assert.DoesNotContain("GUILoginPanel", Show());
        }

        [Fact]
        public void AnUnreachableUpdateServerShowsTheErrorText()
        {
            // Port 1 on the loopback address refuses the connection, so the version request fails.
            Start("http://127.0.0.1:1/ClientUpdate");
            WaitFor("请检查网络状态");
            Assert.DoesNotContain("GUILoginPanel", Show());
        }
    }
}
