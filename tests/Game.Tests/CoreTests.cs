/*
 * Checks the game's core services through what they do on screen and in their data: a table lookup
 * by ID, the server list grid's row reuse, a popup and an alert shown over the login screen, and
 * settings that last across a quit. The UI tests start the game through GameRun and wait for the
 * login button before calling any manager. The settings test reads the file back into a fresh data
 * object, so its assertions see only what was written at quit.
 */
using System;
using System.IO;
using PublicMessage;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The game's core: its tables, its list grid, popups, alerts and settings.
    public class CoreTests : GameRun
    {
        [Fact]
        public void TablesComeFromTheDataConfigBytesAndAMissingRowIsLoggedAsNull()
        {
            // Console output is captured because the lookup of a missing ID reports through
            // Console and returns null rather than throwing. The old writer is put back in
            // finally, so a failed assertion does not leave later tests writing into this buffer.
            var log = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(log);
            try
            {
                Assert.Equal("120", ExcelReadManager.Instance.GetSettingByID(1).value);
                Assert.Null(ExcelReadManager.Instance.GetSettingByID(9999));
            }
            finally { Console.SetOut(console); }
            // Checked after the writer is restored, against the text collected while ID 9999 was
            // looked up.
            Assert.Contains("setting is Error,id = 9999", log.ToString());
        }

        /// <summary>
        /// Builds a grid row's data holding only a server name, which is all the Name label this
        /// test reads needs.
        /// </summary>
        static ServerItemData Server(string name)
        {
            return new ServerItemData { msgGameServer = new ServerData(new msgServerInfo { s_servername = name }, false) };
        }

        [Fact]
        public void TheServerListGridShowsRefreshesAndClearsItsRows()
        {
            var grid = new GameObject("ServerGrid").AddComponent<ServerItemGrid>();
            grid.AddData(Server("S1"));
            grid.AddData(Server("S2"));
            Assert.Equal(2, grid.transform.childCount);
            Assert.Equal("S2", grid.transform.GetChild(1).Find("Name").GetComponent<UILabel>().text);

            grid.RefreshData(0, Server("S9"));
            Assert.Equal("S9", grid.transform.GetChild(0).Find("Name").GetComponent<UILabel>().text);

            // Clearing hides the rows rather than destroying them: the next AddData reuses the
            // first hidden row, so the child count stays 2 and that row is active again.
            grid.ClearData();
            Assert.False(grid.transform.GetChild(0).gameObject.activeSelf);
            grid.AddData(Server("S3"));
            Assert.Equal(2, grid.transform.childCount);
            Assert.True(grid.transform.GetChild(0).gameObject.activeSelf);
        }

        [Fact]
        public void APopupOpensInItsContainerAndItsConfirmRunsAndClosesIt()
        {
            Start();
            WaitFor("GUILoginPanel(Clone)/LoginBtn");
            bool confirmed = false;
            // The popup gets its text and a callback that only flips the local flag, so the later
            // assertion proves the confirm button ran it.
            GUIPopupManager.Instance.CreatePopup<UICommonPopup>(Message: new CommonParameter("Sure?", () => confirmed = true));
            Do("wait 0.5");
            Assert.Contains("UICommonPopup(Clone)/ContentLabel  [label \"Sure?\"]", Show());

            Do("click BothConfirm/ConfirmBtn");
            Do("wait 1");
            Assert.True(confirmed);
            Assert.DoesNotContain("UICommonPopup", Show());
        }

        [Fact]
        public void AnAlertShowsItsText()
        {
            Start();
            WaitFor("GUILoginPanel(Clone)/LoginBtn");
            Singleton<AlertManager>.Instance.DelayAlert("Saved");
            Do("wait 0.5");
            Assert.Contains("DelayAlert/AlertLabel  [label \"Saved\"]", Show());
        }

        [Fact]
        public void ChangedSettingsAreWrittenAtQuitAndReadBack()
        {
            Start();
            WaitFor("GUILoginPanel(Clone)/LoginBtn");
            GameSetting.SetMusic(true);
            GameSetting.SetAudio(true);
            // Quit is what writes the changed settings. Replacing Data with a new object before
            // ReadConfigFile makes the true values come from the file and not from memory.
            PlayerLoop.Quit();

            GameSetting.Data = new Ixnotia.GameSettingData();
            GameSetting.ReadConfigFile();
            Assert.True(GameSetting.Data.EnableMusic);
            Assert.True(GameSetting.Data.EnableAudio);
        }
    }
}
