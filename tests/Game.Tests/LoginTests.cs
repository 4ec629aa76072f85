/*
 * Drives the game through its login screens as a player would: each test starts from LogIn, or
 * from a reset and restart of the player, types into fields and clicks buttons by their scene
 * paths, waits for text to appear and then checks the screen dump that Show returns. The first
 * test only reads labels after LogIn. The others bring up a second session at the login panel,
 * where they meet the refusals, the remembered account and a taken nickname.
 */
using Xunit;

namespace Game.Tests
{
    // From the login screen to the main panel with the user's data.
    public class LoginTests : GameRun
    {
        [Fact]
        public void ANewPlayerRegistersCreatesARoleAndReachesTheMainPanelWithTheirData()
        {
            LogIn();
            string screen = Show();
            // A new user is expected to start with 10000 gold, 500 diamonds, 60 of 120 stamina and
            // level 1; the map and combat tests count their sums from these values.
            Assert.Contains("UIUserInfo/GoldValueLable  [label \"10000\"]", screen);
            Assert.Contains("UIUserInfo/DiamondValueLable  [label \"500\"]", screen);
            Assert.Contains("UIUserInfo/VitValueLable  [label \"60/120\"]", screen);
            Assert.Contains("CommonPlayerIcon(Clone)/LevelLabel  [label \"1\"]", screen);
            // No popup may be left open over the main panel.
            Assert.DoesNotContain("GUIPopUp", screen);
        }

        [Fact]
        public void AWrongPasswordOrAnEmptyFieldIsRefusedWithTheGamesMessage()
        {
            LogIn();
            // PlayerReset and Start bring a second session up at the login panel, with the account
            // from LogIn already made.
            PlayerReset();
            Start();
            WaitFor("GUILoginPanel(Clone)/LoginBtn");
            // Nothing follows the field's path, so the password is typed empty and the first click
            // meets the empty-field alert.
            Do("type GUILoginPanel(Clone)/PasswordInput ");
            Do("click LoginBtn");
            Do("wait 0.5");
            Assert.Contains("AlertLabel  [label \"Please enter the account and the password.\"]", Show());
            Do("wait 2");

            // The same field then gets a wrong password; the server select popup must not open.
            Do("type GUILoginPanel(Clone)/PasswordInput wrong");
            Do("click LoginBtn");
            WaitFor("AlertLabel  [label \"Wrong password.\"]");
            Assert.DoesNotContain("GUISelectServerPopUp", Show());
        }

        [Fact]
        public void AReturningPlayerIsRememberedAndEntersStraightToTheMainPanel()
        {
            LogIn();
            // The game is quit before the reset, so the second session starts as a returning
            // player's would.
            UnityEngine.PlayerLoop.Quit();
            PlayerReset();
            Start();
            WaitFor("GUILoginPanel(Clone)/LoginBtn");
            // The account from the default LogIn, ann, is expected back in the field without being
            // typed.
            Assert.Contains("GUILoginPanel(Clone)/AccountInput  [input \"ann\"]", Show());
            Do("click LoginBtn");
            WaitFor("ServerItem(Clone)/Name");
            Do("click EnterBtn");
            WaitFor("UIMainPanel(Clone)");
            // The role already exists, so no create-user popup appears on the way in.
            Assert.DoesNotContain("GUICreateUserPopUp", Show());
        }

        [Fact]
        public void ATakenNicknameIsRefused()
        {
            // The first player takes the nickname Hero; the second, bob, registers afresh and asks
            // for the same name after the first fight.
            LogIn("ann", "pw", "Hero");
            PlayerReset();
            Start();
            WaitFor("GUILoginPanel(Clone)/LoginBtn");
            Do("click RegisterBtn");
            WaitFor("GUIRegisterPopUp(Clone)/AccountInput");
            Do("type GUIRegisterPopUp(Clone)/AccountInput bob");
            Do("type GUIRegisterPopUp(Clone)/PasswordInput pw");
            Do("type ConfirmPasswordInput pw");
            Do("click GUIRegisterPopUp(Clone)/ConfirmBtn");
            WaitFor("GUIRegister1PopUp(Clone)/LoginBtn");
            Do("click GUIRegister1PopUp(Clone)/LoginBtn");
            WaitFor("ServerItem(Clone)/Name");
            Do("click EnterBtn");
            PassTheFirstFight();
            Do("type NameInput Hero");
            Do("click GUICreateUserPopUp(Clone)/ConfirmBtn");
            WaitFor("AlertLabel  [label \"The nickname is taken.\"]");
            Assert.DoesNotContain("UIMainPanel", Show());
        }
    }
}
