using System.Collections.Generic;
using System.Linq;
using Player;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Activities and shops from the main panel: the activity panels and their pages, the claims,
    // the growth fund, the rank races, the festival exchange and shops, the item shops and the
    // real-money shop behind the Tap store's checks.
    public class ActivitiesTests : GameRun
    {
        const string Regular = "UIRegularActivityPanel(Clone)";

        // ---- the jobs, each from the main panel ----

        [Fact]
        public void TheActivityPanelsListTheRunningActivitiesAndOpenThePageOfTheOneSelected()
        {
            Enter();
            Do("click RegularActivity");
            Until(Regular + "/Content/SignInActivity(Clone)");
            string screen = Show();
            Assert.Equal(12, Rows(Regular + "/BtnGrid").Count);
            Assert.Contains(Regular + "/Content/SignInActivity(Clone)", screen);
            Assert.Equal("on", Row(Regular + "/BtnGrid", "Daily Sign-in").Find("Red"));
            Assert.Equal("off", Row(Regular + "/BtnGrid", "Growth Fund").Find("Red"));

            ClickIn(Regular + "/BtnGrid", "Level Rewards", "ActivityItemBtn(Clone)");
            Do("wait 0.5");
            screen = Show();
            Assert.Contains(Regular + "/Content/LevelActivity(Clone)", screen);
            Assert.DoesNotContain("SignInActivity", screen);

            Do("click " + Regular + "/BackBtn");
            Do("wait 0.5");
            Do("click FestivalActivity");
            Until("UIFestivalActivityPanel(Clone)/Content/FestivalSwopActivity(Clone)");
            Do("wait 0.2");
            screen = Show();
            Assert.Equal(new[] { "Festival Exchange", "Festival Materials", "Festival Shop" }, Rows("UIFestivalActivityPanel(Clone)/BtnGrid").Select(r => r.Label("ActivityName_N")));
            Assert.Contains("UIFestivalActivityPanel(Clone)/Content/FestivalSwopActivity(Clone)", screen);
            Assert.Equal("on", Row("UIFestivalActivityPanel(Clone)/BtnGrid", "Festival Materials").Find("Red"));

            Do("click UIFestivalActivityPanel(Clone)/BackBtn");
            Do("wait 0.5");
            Do("click SevenDayActivity");
            Until("UISevenDayActivityPanel(Clone)/Content/FestivalShopActivity(Clone)");
            Assert.Equal(new[] { "Seven-day Bargain" }, Rows("UISevenDayActivityPanel(Clone)/BtnGrid").Select(r => r.Label("ActivityName_N")));
            Assert.Single(Rows("UISevenDayActivityPanel(Clone)/Content/FestivalShopActivity(Clone)/Scroll View/ItemGrid"));
        }

        [Fact]
        public void EachPageKindClaimsItsRewardAndTheClaimedRowsStayClaimed()
        {
            Enter();
            Do("click RegularActivity");
            Until(Regular + "/Content/SignInActivity(Clone)");
            const string signIn = Regular + "/Content/SignInActivity(Clone)/Scroll View/ItemGrid";
            ClickIn(signIn, "Day 1", "ReceiveBtn");
            Until(() => Row(signIn, "Day 1").Label("Label") == "已领取", "the day claimed");
            Assert.Contains("DiamondValueLable  [label \"520\"]", Show());
            Assert.Equal("off", Row(Regular + "/BtnGrid", "Daily Sign-in").Find("Red"));

            // The seven-day sign-in's first day lets the player choose one of its rewards.
            Open(Regular, "Seven-day Sign-in", "DisSignInActivity");
            const string disSignIn = Regular + "/Content/DisSignInActivity(Clone)/Scroll View/ItemGrid";
            ClickIn(disSignIn, "Day 1", "ReceiveBtn");
            Until("UIRewardChoosePopup(Clone)/Grid");
            Assert.Equal(2, Rows("UIRewardChoosePopup(Clone)/Grid").Count);
            Rows("UIRewardChoosePopup(Clone)/Grid")[1].Click("CommonRewardItem(Clone)");
            Do("wait 0.1");
            Assert.Equal("on", Rows("UIRewardChoosePopup(Clone)/Grid")[1].Find("Select"));
            Do("click UIRewardChoosePopup(Clone)/ConfirmBtn");
            Until(() => !Show().Contains("UIRewardChoosePopup"), "the popup closed");
            Until("GoldValueLable  [label \"11000\"]");
            Assert.Equal("已领取", Row(disSignIn, "Day 1").Label("Label"));

            Open(Regular, "Level Rewards", "LevelActivity");
            const string level = Regular + "/Content/LevelActivity(Clone)/Scroll View/ItemGrid";
            ClickIn(level, "Level 1", "ReceiveBtn");
            Until("GoldValueLable  [label \"12000\"]");
            Assert.Equal("Common1_6", Row(level, "Level 1").Sprite("ReceiveBtn"));

            // A stamina slot: the day's one slot, shown in the compose popup when claimed.
            Open(Regular, "Stamina Feast", "GetPhysicalActivity");
            Do("click GetPhysicalActivity(Clone)/ReceiveBtn");
            Until("UIComposeShowPopup(Clone)");
            Until("VitValueLable  [label \"90/120\"]");
            Assert.Equal("Common1_6", Row(Regular + "/Content", "Claim 30 stamina once a day.").Sprite("ReceiveBtn"));
            Do("click UIComposeShowPopup(Clone)/Content/ConfirmBtn");
            Until(() => !Show().Contains("UIComposeShowPopup"), "the popup closed");

            // The claimed rows stay claimed when the panel opens again.
            Do("click " + Regular + "/BackBtn");
            Until("UIMainPanel(Clone)/RegularActivity");
            Do("click RegularActivity");
            Until(Regular + "/Content/SignInActivity(Clone)");
            Assert.Equal("已领取", Row(signIn, "Day 1").Label("Label"));
            Open(Regular, "Level Rewards", "LevelActivity");
            Assert.Equal("Common1_6", Row(level, "Level 1").Sprite("ReceiveBtn"));
            Do("click " + Regular + "/BackBtn");

            // The festival materials: a row whose counter is passed.
            Until("UIMainPanel(Clone)/FestivalActivity");
            Do("click FestivalActivity");
            Until("UIFestivalActivityPanel(Clone)/Content/FestivalSwopActivity(Clone)");
            Open("UIFestivalActivityPanel(Clone)", "Festival Materials", "FestivalMaterialsActivity");
            const string materials = "FestivalMaterialsActivity(Clone)/Scroll View/ItemGrid";
            ClickIn(materials, "Set off more than 0 firecrackers", "GetBtn");
            Until(() => Row(materials, "Set off more than 0 firecrackers").Label("Label") == "已领取", "the row claimed");
            Assert.Contains("DiamondValueLable  [label \"540\"]", Show());
            Assert.Equal("Common1_6", Row(materials, "Set off more than 10 firecrackers").Sprite("GetBtn"));
        }

        // ---- helpers ----

        static System.IO.StringWriter s_Log;
        static void Dump() { System.IO.File.WriteAllText("/tmp/act-tools/dump.txt", Show()); System.IO.File.WriteAllText("/tmp/act-tools/log.txt", s_Log.ToString()); }

        // LogIn's steps, each waiting for the screen it leads to: the machine may be slow to
        // answer within a fixed wait.
        void Enter()
        {
            s_Log = new System.IO.StringWriter(); System.Console.SetOut(s_Log);
            Start();
            Until("RegisterBtn");
            Do("click RegisterBtn");
            Until("GUIRegisterPopUp(Clone)/AccountInput");
            Do("type GUIRegisterPopUp(Clone)/AccountInput ann");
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
            Until("UIMainPanel(Clone)");
            Do("wait 1");
        }

        // Selects the activity's button in the panel and waits for its page (a frame more: pages
        // start their timers on the next frame).
        void Open(string panel, string activity, string page)
        {
            ClickIn(panel + "/BtnGrid", activity, "ActivityItemBtn(Clone)");
            Until(panel + "/Content/" + page + "(Clone)");
            Do("wait 0.1");
        }

        // Runs frames until the object is shown (or the text is on the screen), up to 20 s of
        // real time, then one more.
        void Until(string pathOrText)
        {
            Until(() => UnityPlayer.Find(pathOrText, out _) != null || Show().Contains(pathOrText), pathOrText);
        }

        void Until(System.Func<bool> condition, string what = "the condition")
        {
            var watch = System.Diagnostics.Stopwatch.StartNew();
            while (!condition() && watch.Elapsed.TotalSeconds < 20) Player.Frame();
            if (!condition()) Dump();
            Assert.True(condition(), "timed out waiting for " + what);
            // A frame more: what was closed in this frame goes at its end, as a user sees it.
            Player.Frame();
        }

        // A row of a list: the Player's click and show name same-named siblings alike, so a row is
        // told by a label's text.
        class ListRow
        {
            public GameObject Go;

            public IEnumerable<GameObject> All(GameObject go = null)
            {
                go = go ?? Go;
                yield return go;
                foreach (Transform child in go.transform)
                    foreach (GameObject g in All(child.gameObject)) yield return g;
            }

            // "on"/"off" for an object's active state, the path below the row.
            public string Find(string path)
            {
                Transform t = Go.transform.Find(path);
                return t == null ? "none" : t.gameObject.activeInHierarchy ? "on" : "off";
            }

            public string Label(string name)
            {
                GameObject go = All().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
                return go == null ? null : go.GetComponent<UILabel>().text;
            }

            public string Sprite(string name)
            {
                return All().First(g => g.name == name).GetComponent<UISprite>().spriteName;
            }

            public void Click(string name)
            {
                UICamera.Click(name == Go.name ? Go : All().First(g => g.name == name && g.activeInHierarchy));
            }
        }

        static List<ListRow> Rows(string list)
        {
            GameObject grid = UnityPlayer.Find(list, out string error);
            Assert.True(grid != null, error);
            var rows = new List<ListRow>();
            foreach (Transform child in grid.transform)
                if (child.gameObject.activeInHierarchy) rows.Add(new ListRow { Go = child.gameObject });
            return rows;
        }

        static ListRow Row(string list, string text)
        {
            ListRow row = Rows(list).FirstOrDefault(r => r.All().Any(g => g.activeInHierarchy && g.GetComponent<UILabel>() != null && g.GetComponent<UILabel>().text == text));
            Assert.True(row != null, "no row with " + text + " in " + list);
            return row;
        }

        static void ClickIn(string list, string text, string target)
        {
            Row(list, text).Click(target);
        }
    }
}
