/*
 * Plays the hero features through the UI as a user would, starting from the shared LogIn. Each
 * test checks both the screen text and the role kept by the StandInServer. Tests that need a
 * different starting state edit that role through RoleOf and then call EnterAgain, because the
 * client sees server changes only at its next entry. The helpers find things in two ways. One is
 * by path in the Show() text. The other is by walking the live objects under UI Root, where list
 * items share one name and are picked by position or by their icon sprite.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The hero jobs from the main panel: the hero bag and a hero's details, expanding the bag,
    // locking, levelling and breaking through, stars, skills, equipment, devouring, drawing cards,
    // the archive, decomposing and the fetter slots, each answered by the GameServer stand-in.
    public class HeroesTests : GameRun
    {
        /// <summary>
        /// Path prefix of the hero details item. Its trailing slash lets child names be appended
        /// straight on.
        /// </summary>
        const string Details = "UIHeroBagDetailsPanel(Clone)/UIHeroDetailsItem/";
        /// <summary>
        /// Opening of an alert line in Show(). Tests close it with the message and "] so the match
        /// runs to the label's end.
        /// </summary>
        const string Alert = "DelayAlert/AlertLabel  [label \"";

        // The player comes back: the game starts again and logs in with the remembered account.
        void EnterAgain()
        {
            // The old run is quit and reset before Start builds the next one, so the new run
            // begins like a fresh launch.
            PlayerLoop.Quit();
            PlayerReset();
            Start();
            // Until never asserts, so if the screen never shows the text, the failure surfaces at
            // the next Do or assertion.
            Until("LoginBtn");
            Do("click LoginBtn");
            Until("EnterBtn");
            Do("click EnterBtn");
            Until("UIMainPanel(Clone)");
        }

        // The heroes a player draws after the first three (Heroes.cs' pool): a second Aria and Bren
        // and the six-star Dara and Eske, on no team. The client sees them at its next entry.
        void AddSpareHeroes()
        {
            // Each hero gets a uid from role.NewUid, level 1 and every skill level 1. The three
            // starting heroes plus these four make the 7 that the bag test counts.
            Role role = RoleOf();
            foreach (uint heroId in new uint[] { 110001, 110002, 116001, 116002 })
                role.Heroes.Add(new PublicMessage.msgBaseHeroInfo { u_uniqueid = role.NewUid(), u_heroid = heroId, u_level = 1, u_skilllevel_exclusive = 1, u_skilllevel_passive = 1, u_skilllevel_ultimate = 1 });
        }

        // Runs frames until the screen shows the text (at most 20 s), then half a second more for
        // the screen's opening.
        void Until(string text)
        {
            // Polls in 0.1 s steps of game time, bounded by 20 s of wall clock rather than game
            // time. Unlike WaitFor it never asserts, and the closing 0.5 s runs even when the text
            // showed at once.
            for (DateTime end = DateTime.UtcNow.AddSeconds(20); DateTime.UtcNow < end && !Show().Contains(text);) Player.Execute("wait 0.1");
            Player.Execute("wait 0.5");
        }

        // The n-th (from 0) active object whose path ends with path: list items share one name.
        void ClickNth(string path, int n)
        {
            // Keeps only objects active in the hierarchy whose path below UI Root ends in "/" +
            // path. The leading slash stops the name matching the tail of a longer name. n counts
            // in the order GetComponentsInChildren returns.
            List<GameObject> found = GameObject.Find("UI Root").GetComponentsInChildren<Transform>()
                .Select(t => t.gameObject).Where(g => g.activeInHierarchy && PathOf(g).EndsWith("/" + path)).ToList();
            // The path is the assertion message, so a failed lookup names what was sought.
            Assert.True(n < found.Count, path);
            UICamera.Click(found[n]);
        }

        // The hero card (an object named item) whose HeroIcon shows the hero's icon.
        void ClickHero(string item, string icon)
        {
            // Matches three things at once: a sprite named HeroIcon, the hero's icon, and a parent
            // named item. When the hero shows twice, the first match in hierarchy order wins.
            GameObject card = GameObject.Find("UI Root").GetComponentsInChildren<UISprite>()
                .Where(s => s.gameObject.activeInHierarchy && s.name == "HeroIcon" && s.spriteName == icon && s.transform.parent.name == item)
                .Select(s => s.transform.parent.gameObject).FirstOrDefault();
            Assert.True(card != null, icon);
            UICamera.Click(card);
        }

        static string PathOf(GameObject go)
        {
            var names = new List<string>();
            // Builds the path upward and stops before UI Root, so UI Root/Grid/Item gives
            // Grid/Item. An object outside UI Root gets its full path to the scene root.
            for (Transform t = go.transform; t != null && t.name != "UI Root"; t = t.parent) names.Insert(0, t.name);
            return string.Join("/", names);
        }

        // How often the text shows, the places of repeated names (#N) aside.
        static int Count(string screen, string text)
        {
            int n = 0;
            // Show() numbers repeated siblings as Name#N; dropping the suffix turns X#1/HeroIcon
            // into X/HeroIcon, so one pattern counts them all. Each search restarts one character
            // past the last hit, so overlapping matches count too.
            screen = System.Text.RegularExpressions.Regex.Replace(screen, "#[0-9]+", "");
            for (int i = screen.IndexOf(text); i >= 0; i = screen.IndexOf(text, i + 1)) n++;
            return n;
        }

        // The text of the label at the end of that path.
        static string Label(string path)
        {
            // Takes the first line showing that path followed by the label marker; First throws if
            // no line does. The 8 skips the eight characters of [label " and the trim drops the
            // closing quote, the bracket and any carriage return.
            string line = Show().Split('\n').First(l => l.Contains(path + "  [label"));
            return line.Substring(line.IndexOf("[label \"") + 8).TrimEnd('\r', ']', '"');
        }

        // The bag (from the main panel, or the bag shown), its profession filter (the warriors), the
        // details of its n-th hero with that icon.
        void OpenHero(int n, string icon)
        {
            // Opens the bag only when it is not already shown, so a caller can open another hero
            // from the bag after closing the details.
            if (!Show().Contains("UIHeroBagPanel(Clone)/ShowRoleNum_Label"))
            {
                Do("click HeroListBtn");
                Until("UIHeroBagPanel(Clone)/ShowRoleNum_Label");
            }
            // The filter toggle is clicked on every call. ElementAt(n) throws if fewer than n+1
            // active cards show the icon.
            Do("click ProfessionToggle");
            Do("wait 0.5");
            GameObject card = GameObject.Find("UI Root").GetComponentsInChildren<UISprite>()
                .Where(s => s.gameObject.activeInHierarchy && s.name == "HeroIcon" && s.spriteName == icon).Select(s => s.transform.parent.gameObject).ElementAt(n);
            UICamera.Click(card);
            Until(Details + "NameLabel");
        }

        // The bag's profession filter, its first warrior's details.
        void OpenWarrior()
        {
            Do("click HeroListBtn");
            Until("UIHeroBagPanel(Clone)/ShowRoleNum_Label");
            Do("click ProfessionToggle");
            Do("wait 0.5");
            // Takes the first card in the filtered grid, whatever hero it holds.
            ClickNth("ItemGrid/UICommonHeroItem(Clone)", 0);
            Until(Details + "NameLabel");
        }

        [Fact]
        public void TheHeroBagListsTheHeroesFiltersThemAndOpensAHerosDetails()
        {
            LogIn();
            AddSpareHeroes();
            EnterAgain();
            Do("click HeroListBtn");
            Until("ShowRoleNum_Label");
            string screen = Show();
            // Three heroes from LogIn plus the four spare ones, against a bag of 50 before any
            // expansion.
            Assert.Contains("ShowRoleNum_Label  [label \"7/50\"]", screen);
            Assert.Equal(7, Count(screen, "ItemGrid/UICommonHeroItem(Clone)/HeroIcon"));

            Do("click QualityToggle");
            Do("wait 0.5");
            // The quality bar's second tag button leaves only the two six-star heroes.
            ClickNth("HeroTagSelectBar/Grid/RuneSelectBtn(Clone)", 1);
            Do("wait 0.5");
            screen = Show();
            Assert.Equal(2, Count(screen, "ItemGrid/UICommonHeroItem(Clone)/HeroIcon"));
            Assert.Contains("HeroIcon  [sprite hero_116002]", screen);

            ClickHero("UICommonHeroItem(Clone)", "hero_116002");
            Until(Details + "NameLabel");
            screen = Show();
            Assert.Contains(Details + "NameLabel  [label \"Eske\"]", screen);
            Assert.Contains("UIHeroDetailsAttributePage(Clone)/FightingLabel", screen);
            Assert.Contains("SkillType_Label  [label \"Ultimate\"]", screen);
        }

        [Fact]
        public void ExpandingTheHeroBagSpendsDiamondsForFivePlacesAPurchase()
        {
            LogIn();
            Do("click HeroListBtn");
            Until("ShowRoleNum_Label");
            Do("click AddCapacity_Btn");
            Until("UIHeroBagExpandPopUp(Clone)/BG/OK");
            Do("click UIHeroBagExpandPopUp(Clone)/BG/Add");
            // With one Add press the popup buys two lots of five places. 50 becomes 60, and the
            // diamonds drop by the 40 shown, from 500 to 460.
            Assert.Contains("BG/DesLabel  [label \"Costs [7CFC00]40[-] diamonds.\"]", Show());
            Do("click UIHeroBagExpandPopUp(Clone)/BG/OK");
            Until("[label \"3/60\"]");
            string screen = Show();
            Assert.Contains("ShowRoleNum_Label  [label \"3/60\"]", screen);
            Assert.Contains("UIUserInfo/DiamondValueLable  [label \"460\"]", screen);
            Assert.DoesNotContain("UIHeroBagExpandPopUp", screen);
        }

        [Fact]
        public void TooFewDiamondsOrTheLastPurchaseRefuseTheExpansion()
        {
            LogIn();
            // The diamonds are cut on the server and the client re-enters to see it. The refusal
            // shows as an alert, and the capacity stays 3/50.
            RoleOf().Info.u_diamond = 5;
            EnterAgain();
            Do("click HeroListBtn");
            Until("ShowRoleNum_Label");
            Do("click AddCapacity_Btn");
            Until("UIHeroBagExpandPopUp(Clone)/BG/OK");
            Do("click UIHeroBagExpandPopUp(Clone)/BG/OK");
            Do("wait 0.2");
            Assert.Contains(Alert + "Not enough diamonds.\"]", Show());
            Assert.Contains("ShowRoleNum_Label  [label \"3/50\"]", Show());

            // With the buy count at 40, the game refuses at the Add Capacity press itself: the
            // alert shows and no popup opens.
            RoleOf().Info.u_herobagbuycount = 40;
            EnterAgain();
            Do("click HeroListBtn");
            Until("ShowRoleNum_Label");
            Do("click AddCapacity_Btn");
            Do("wait 0.2");
            Assert.Contains(Alert + "The hero bag cannot grow any more.\"]", Show());
            Assert.DoesNotContain("UIHeroBagExpandPopUp", Show());
        }

        [Fact]
        public void LockingAHeroSwapsItsLockAndTheBagShowsItWhileGildingStaysClosed()
        {
            LogIn();
            OpenWarrior();
            // The lock is checked on the details, then in the bag, where exactly one card has a
            // Lock child. After a fresh entry a second press unlocks it, so the lock came back
            // from the server and not only from the client.
            Do("click LockBtn");
            Until("[sprite DS_Lock]");
            Assert.Contains(Details + "LockBtn  [sprite DS_Lock]", Show());
            // The overgild tab only raises the game's alert, and its toggle stays off.
            Do("click OvergildToggle");
            Do("wait 0.2");
            Assert.Contains(Alert + "功能待开放\"]", Show());
            Assert.Contains(Details + "Toggles/OvergildToggle  [toggle off]", Show());
            Do("click CloseBtn");
            Until("UIHeroBagPanel(Clone)/ShowRoleNum_Label");
            Assert.Equal(1, Count(Show(), "UICommonHeroItem(Clone)/Lock"));
            EnterAgain();
            OpenWarrior();
            Do("click LockBtn");
            Until("[sprite DS_UnLock]");
            Assert.Contains(Details + "LockBtn  [sprite DS_UnLock]", Show());
        }

        [Fact]
        public void BreakingThroughThenLevellingSpendTheStonesGoldAndPotions()
        {
            LogIn();
            OpenWarrior();
            Do("click UpLevelToggle");
            Until("HeroBreakThroughBar/BreakThroughBtn");
            const string Page = "UIHeroDetailsUpLevelPage(Clone)/";
            // The breakthrough needs 2 of the first material, of which the role holds 4, and 1000
            // gold.
            Assert.Contains(Page + "HeroMaterialsBar/Material_0/CountLabel  [label \"4 / 2\"]", Show());
            Assert.Contains(Page + "HeroBreakThroughBar/GoldLabel  [label \"1000\"]", Show());

            Do("click BreakThroughBtn");
            Until("HeroUpLevelBar/Use_Btn");
            // Gold goes from 10000 to 9000. The same material slot now shows the level-up item's
            // count, 10.
            Assert.Contains("UIUserInfo/GoldValueLable  [label \"9000\"]", Show());
            Assert.Contains(Page + "HeroMaterialsBar/Material_0/CountLabel  [label \"10\"]", Show());

            // One use raises the hero to level 2 and leaves 9. The breakthrough bar is gone once
            // it has been passed.
            Do("click Use_Btn");
            Until("FightingUpTips(Clone)");
            string screen = Show();
            Assert.Contains(Page + "Title/LevelLabel  [label \"2\"]", screen);
            Assert.Contains(Page + "HeroMaterialsBar/Material_0/CountLabel  [label \"9\"]", screen);
            Assert.DoesNotContain("HeroBreakThroughBar", screen);
        }

        [Fact]
        public void StarringUpTakesAnotherAriaAndAnotherHeroAndGoldAndRemovesThem()
        {
            LogIn();
            AddSpareHeroes();
            EnterAgain();
            // Picks the second of the two Aria cards; the selection popup then offers exactly one
            // Aria.
            OpenHero(1, "hero_110001");
            Do("click UpStarToggle");
            Until("MaterialBar/UpStarBtn");
            const string Page = "UIHeroDetailsUpStarPage(Clone)/MaterialBar/";
            Assert.Contains(Page + "GoldLabel  [label \"2000\"]", Show());
            // The first press, with no hero chosen, is refused with the materials alert.
            Do("click UpStarBtn");
            Do("wait 0.2");
            Assert.Contains(Alert + "Not enough materials.\"]", Show());

            Do("click TheSameHeroBtn");
            Until("UILStarSelectHeroPopup(Clone)/SelectBtn");
            Assert.Equal(1, Count(Show(), "Grid/CommonGoodsAndHero(Clone)/CommonHeroItem/HeroIcon  [sprite hero_110001]"));
            ClickNth("Grid/CommonGoodsAndHero(Clone)/CommonHeroItem", 0);
            Do("click SelectBtn");
            Do("wait 0.5");
            Do("click OtherHeroBtn");
            Until("UILStarSelectHeroPopup(Clone)/SelectBtn");
            Assert.Equal(1, Count(Show(), "Grid/CommonGoodsAndHero(Clone)/CommonHeroItem/HeroIcon  [sprite hero_110002]"));
            ClickNth("Grid/CommonGoodsAndHero(Clone)/CommonHeroItem", 0);
            Do("click SelectBtn");
            Do("wait 0.5");
            Assert.Contains(Page + "TheSameHeroBtn/TheSameLabel  [label \"1 / 1\"]", Show());
            Assert.Contains(Page + "OtherHeroBtn/OtherLabel  [label \"1 / 1\"]", Show());

            // With one same hero and one other chosen, star-up spends 2000 gold (10000 to 8000),
            // shows two stars and the max-star tip, and removes both material heroes. 7 heroes
            // become 5.
            Do("click UpStarBtn");
            Until("UIComposeShowPopup(Clone)/Content/ConfirmBtn");
            string screen = Show();
            Assert.Contains("UIUserInfo/GoldValueLable  [label \"8000\"]", screen);
            Assert.Contains("UIHeroDetailsUpStarPage(Clone)/MaxStarTips", screen);
            Assert.Equal(2, Count(screen, Details + "StarTable/StarItem(Clone)"));
            Do("click UIComposeShowPopup(Clone)/Content/ConfirmBtn");
            Do("click CloseBtn");
            Until("UIHeroBagPanel(Clone)/ShowRoleNum_Label");
            // The bag comes back on the warriors' filter; all the heroes are on the level tab.
            Do("click LevelToggle");
            Until("ShowRoleNum_Label  [label \"5/50\"]");
            Assert.Contains("ShowRoleNum_Label  [label \"5/50\"]", Show());
            Assert.Equal(5, RoleOf().Heroes.Count);
        }

        [Fact]
        public void UpgradingASkillSpendsGoldAndRaisesItsLevelUpToTheHerosLevel()
        {
            LogIn();
            AddSpareHeroes();
            // Dara is set to level 2 on the server, so her skill can go from Lv.1 to Lv.2 once and
            // the next press is refused.
            RoleOf().Heroes.Find(h => h.u_heroid == 116001).u_level = 2;
            EnterAgain();
            OpenHero(0, "hero_116001");
            Do("click UpSkillToggle");
            Until("SkillGrid/Skill_2/UpBtn");
            const string Skill = "UIHeroDetailsUpSkillLevelPage(Clone)/SkillGrid/Skill_0/";
            Assert.Contains(Skill + "NameLabel  [label \"Sand Lance\"]", Show());
            Assert.Contains(Skill + "GoldLabel  [label \"100\"]", Show());

            // Lv.1 to Lv.2 costs the 100 gold shown (10000 to 9900), and the next level then reads
            // 200. The server's exclusive skill level is checked, so Skill_0 is that skill.
            Do("click Skill_0/UpBtn");
            Until("Skill_0/LevelLabel  [label \"Lv.2\"]");
            Assert.Contains("UIUserInfo/GoldValueLable  [label \"9900\"]", Show());
            Assert.Contains(Skill + "GoldLabel  [label \"200\"]", Show());
            Assert.Equal(2u, RoleOf().Heroes.Find(h => h.u_heroid == 116001).u_skilllevel_exclusive);

            Do("click Skill_0/UpBtn");
            Do("wait 0.2");
            Assert.Contains(Alert + "The hero cannot pass the player's level.\"]", Show());
            Assert.Contains(Skill + "LevelLabel  [label \"Lv.2\"]", Show());
        }

        [Fact]
        public void EquippingAWeaponAndTakingItOffChangeTheSlotAndTheFightingValue()
        {
            LogIn();
            OpenHero(0, "hero_110001");
            const string Page = "UIHeroDetailsAttributePage(Clone)/";
            // The fighting value is read as text before equipping. Only its change, then its
            // return, is asserted, not a number.
            string before = Label(Page + "FightingLabel");
            ClickNth("EquipGrid/EquipSlotItem(Clone)", 0);
            Until("UIHeroEquipShowPopup(Clone)/Scroll View/Grid/CommonGoodsItem(Clone)");
            ClickNth("Grid/CommonGoodsItem(Clone)", 0);
            Do("click EquipBtn");
            Until("EquipSlotItem(Clone)#1/CommonGoodsItem(Clone)");
            Assert.Contains("EquipSlotItem(Clone)#1/CommonGoodsItem(Clone)/Equipment/Equip_Icon  [sprite item_120001]", Show());
            Assert.NotEqual(before, Label(Page + "FightingLabel"));

            // Taking the sword off goes through its info popup and Unload. The slot shows its plus
            // sprite again, the fighting value returns to its first text, and the server sets the
            // item's equipped hero uid back to 0.
            Do("click EquipSlotItem(Clone)/CommonGoodsItem(Clone)");
            Until("UIShowEquipInfoPopup(Clone)/UnLoadEquipBtn");
            Assert.Contains("UIShowEquipInfoPopup(Clone)/Name_Lable  [label \"Iron Sword\"]", Show());
            Do("click UnLoadEquipBtn");
            Until("EquipSlotItem(Clone)/PlusSprite  [sprite EquipPlus]");
            Assert.DoesNotContain("EquipSlotItem(Clone)#1/CommonGoodsItem(Clone)", Show());
            Assert.Equal(before, Label(Page + "FightingLabel"));
            Assert.Equal(0ul, RoleOf().Items.Find(i => i.u_itemid == 120001).u_equipherouid);
        }

        [Fact]
        public void DevouringASixStarHeroGivesTheTargetAnAuraLevelForAStoneAndGold()
        {
            LogIn();
            // At the starting level the devour button only alerts that it opens at 28. Raising
            // u_level on the server and re-entering opens the panel.
            Do("click HeroDevourBtn");
            Do("wait 0.2");
            Assert.Contains(Alert + "Opens at level 28: Hero Aura.\"]", Show());
            AddSpareHeroes();
            RoleOf().Info.u_level = 28;
            EnterAgain();
            Do("click HeroDevourBtn");
            Until("UIHeroDevourPanel(Clone)/Affirm_Btn");
            ClickHero("UICommonHeroItem(Clone)", "hero_116001");
            Do("wait 0.2");
            // Affirm is pressed twice. The first press moves from picking the target to its gather
            // page. The second tries to devour and is refused while no hero material is picked.
            Do("click Affirm_Btn");
            Until("GatherPage/MaterialsPage");
            const string Materials = "UIHeroDevourPanel(Clone)/GatherPage/MaterialsPage/";
            // Shows 2 stones held against 1 needed. After the devour it shows 1, so one stone was
            // spent, along with 1000 gold (10000 to 9000).
            Assert.Contains(Materials + "ConsumableItemBG/Count_Label  [label \"[FFFFFF]([00FF00]2 / 1[-][FFFFFF])\"]", Show());
            Assert.Contains(Materials + "GoldItem/Count_Label  [label \"1000\"]", Show());
            Do("click Affirm_Btn");
            Do("wait 0.2");
            Assert.Contains(Alert + "英雄材料不足!\"]", Show());

            Do("click HeroMaterialsItem");
            Until("UIDevourSelectHeroPopup(Clone)/SelectBtn");
            // Exactly one hero is offered as material, and Eske is the one picked.
            Assert.Equal(1, Count(Show(), "UIDevourSelectHeroPopup(Clone)/ScrollView/Grid/UICommonHeroItem(Clone)/HeroIcon"));
            ClickHero("UICommonHeroItem(Clone)", "hero_116002");
            Do("click UIDevourSelectHeroPopup(Clone)/SelectBtn");
            Do("wait 0.5");
            Assert.Contains(Materials + "HeroMaterialsItem/Count_Label  [label \"[FFFFFF]([00FF00]1 / 1[-][FFFFFF])\"]", Show());
            Do("click Affirm_Btn");
            // The target's name gains +1. On the server Eske is gone, and Dara's devoured list
            // holds Eske's hero id.
            Until("NameLabel  [label \"Dara[ffff00] +1\"]");
            string screen = Show();
            Assert.Equal(9000ul, MainCtroller._instance.m_UserInfo.u_gold);
            Assert.Contains(Materials + "ConsumableItemBG/Count_Label  [label \"[FFFFFF]([00FF00]1 / 1[-][FFFFFF])\"]", screen);
            Assert.Null(RoleOf().Heroes.Find(h => h.u_heroid == 116002));
            Assert.Equal(new uint[] { 116002 }, RoleOf().Heroes.Find(h => h.u_heroid == 116001).u_devourhero);
        }

        [Fact]
        public void DrawingCardsUsesTheFreeDrawThenATicketThenDiamondsAndAddsTheHeroes()
        {
            LogIn();
            Do("click DrawCards");
            Until("UIDrawCardsPanel(Clone)/OneDrawBtn");
            Assert.Contains("UIDrawCardsPanel(Clone)/TicketNum  [label \"1\"]", Show());
            Assert.Contains("UIDrawCardsPanel(Clone)/FreeLabel", Show());
            // The three draws are expected in this order. The first is free and leaves the ticket
            // at 1, the second spends the ticket, and the third spends 100 diamonds (500 to 400).
            string[] drawn = { "hero_110001", "hero_110002", "hero_110003" };
            for (int i = 0; i < 3; i++)
            {
                Do("click OneDrawBtn");
                Until("UIDrawCardsSucceedPanel(Clone)/Btn/ConfirmBtn");
                Assert.Contains("OneDrawReward/CommonHeroItem/HeroIcon  [sprite " + drawn[i] + "]", Show());
                Assert.Contains("UIDrawCardsSucceedPanel(Clone)/TicketNum  [label \"" + (i == 0 ? 1 : 0) + "\"]", Show());
                Assert.Contains("UIDrawCardsSucceedPanel(Clone)/DiamondNum  [label \"" + (i == 2 ? 400 : 500) + "\"]", Show());
                Do("click ConfirmBtn");
                Until("UIDrawCardsPanel(Clone)/OneDrawBtn");
            }
            Assert.DoesNotContain("UIDrawCardsPanel(Clone)/FreeLabel", Show());
            Assert.Contains("UIDrawCardsPanel(Clone)/FreeCountdown", Show());
            // Three starting heroes plus three drawn, both on the server and in the client's hero
            // dictionary.
            Assert.Equal(6, RoleOf().Heroes.Count);
            Assert.Equal(6, MainCtroller._instance.AllHeroInfoDic.Count);
        }

        [Fact]
        public void TheArchiveShowsTheCollectionAndTakesLikesAndComments()
        {
            LogIn();
            Do("click HeroArchiveBtn");
            Until("UIHeroArchivePanel(Clone)/HeroTypeBar");
            Do("click HeroTypeBar/Grid/All");
            Do("wait 0.5");
            // On the All tab, 3 of the 5 archive heroes are owned, and all five are listed.
            Assert.Contains("HeroGatherBar/HeroCountLabel  [label \"3/5\"]", Show());
            Assert.Equal(5, Count(Show(), "Grid/ArchiveHeroItem(Clone)/NameBG/NameLabel"));
            ClickNth("Grid/ArchiveHeroItem(Clone)", 0);
            Until("UIHeroArchivePopup(Clone)/HeroIntroBar/LikeBtn");
            const string Intro = "UIHeroArchivePopup(Clone)/HeroIntroBar/";
            Assert.Contains(Intro + "NameLabel  [label \"名称:Aria\"]", Show());

            // A like on the hero comes first, then a comment. An empty send is refused with an
            // alert, and a typed one closes the send bar and shows the comment.
            Do("click LikeBtn");
            Until("LikeBtn/Label  [label \"点赞:1\"]");
            Do("click CommentBtn");
            Until("CommentBar/SendCommentBar/SendBtn");
            Do("click SendBtn");
            Do("wait 0.2");
            Assert.Contains(Alert + "Write a comment first.\"]", Show());
            Do("type InputBox Brave knight");
            Do("click SendBtn");
            Until("CommentLabel  [label \"Brave knight\"]");
            Assert.DoesNotContain("SendCommentBar/SendBtn", Show());

            Do("click UIHeroArchiveCommentItem(Clone)/LikeBtn");
            Until("LikeBtn/LikeLabel  [label \"1\"]");
            // Two presses of CommentBtn switch the comment view away and back, after which the
            // comment's like count still reads 1.
            Do("click CommentBtn");
            Do("wait 0.3");
            Do("click CommentBtn");
            Until("UIHeroArchiveCommentItem(Clone)/LikeBtn/LikeLabel");
            Assert.Contains("UIHeroArchiveCommentItem(Clone)/LikeBtn/LikeLabel  [label \"1\"]", Show());
            Assert.Contains(Intro + "CommentBtn/Label  [label \"故事\"]", Show());
        }

        [Fact]
        public void DecomposingAHeroOnNoTeamGivesHeroCoinAndRemovesIt()
        {
            LogIn();
            AddSpareHeroes();
            EnterAgain();
            Do("click FurnaceBtn");
            Until("UIFurnaceSelectionPanel(Clone)/HeroDecompose");
            Do("click HeroDecompose");
            Until("UIHeroDecomposePanel(Clone)/HeroChooseTitle");
            const string Panel = "UIHeroDecomposePanel(Clone)/";
            // 0 chosen out of 7 heroes.
            Assert.Contains(Panel + "HeroChooseTitle  [label \"0/7\"]", Show());
            // The first card is on a team and is refused, so slot 0 stays empty. The fourth card
            // (index 3) is an Aria that is accepted.
            ClickNth("HeroChooseGrid/CommonHeroItem", 0);
            Do("wait 0.2");
            Assert.Contains(Alert + "The hero is on a team.\"]", Show());
            Assert.DoesNotContain("Slot0/CommonHeroItem", Show());

            ClickNth("HeroChooseGrid/CommonHeroItem", 3);
            Do("wait 0.3");
            Assert.Contains(Panel + "HeroDisplayGrid/Slot0/CommonHeroItem/HeroIcon  [sprite hero_110001]", Show());
            Assert.Contains(Panel + "HeroChooseTitle  [label \"1/7\"]", Show());
            Do("click DecomposeBtn");
            // Decomposing gives 10 hero coin, clears the slot, and drops the pool to 6 heroes, on
            // screen and on the server.
            Until(Panel + "HeroCoinNum  [label \"10\"]");
            string screen = Show();
            Assert.Contains(Panel + "HeroChooseTitle  [label \"0/6\"]", screen);
            Assert.DoesNotContain("Slot0/CommonHeroItem", screen);
            Assert.Equal(6, RoleOf().Heroes.Count);
        }

        // What the hero jobs refuse, with the game's message, before anything is sent.
        [Fact]
        public void LevellingWithoutPotionsBreakingWithoutGoldAndDrawingWithoutDiamondsAreRefused()
        {
            LogIn();
            Role role = RoleOf();
            // 500 gold is below the breakthrough's 1000, and 50 diamonds are below a draw's 100.
            // The items with ids 127001 and 127018 are removed, leaving the level page without its
            // material.
            role.Info.u_gold = 500;
            role.Info.u_diamond = 50;
            role.Items.RemoveAll(i => i.u_itemid == 127001 || i.u_itemid == 127018);
            AddSpareHeroes();
            // Dara is marked as broken through, so her page opens on the level bar rather than the
            // breakthrough bar.
            role.Heroes.Find(h => h.u_heroid == 116001).u_breaklevel = 1;
            EnterAgain();
            OpenHero(0, "hero_116001");
            Do("click UpLevelToggle");
            Until("HeroUpLevelBar/Use_Btn");
            Do("click Use_Btn");
            Do("wait 0.2");
            Assert.Contains(Alert + "Not enough materials.\"]", Show());
            Assert.Contains("UIHeroDetailsUpLevelPage(Clone)/Title/LevelLabel  [label \"1\"]", Show());

            Do("click CloseBtn");
            Until("UIHeroBagPanel(Clone)/ShowRoleNum_Label");
            OpenHero(1, "hero_110001");
            Do("click UpLevelToggle");
            Until("HeroBreakThroughBar/BreakThroughBtn");
            Do("wait 1.5");
            Do("click BreakThroughBtn");
            Do("wait 0.2");
            Assert.Contains(Alert + "Not enough gold.\"]", Show());
            Assert.Contains("HeroBreakThroughBar/BreakThroughBtn", Show());

            Do("click CloseBtn");
            Until("UIHeroBagPanel(Clone)/ReturnMainPage_Btn");
            Do("click ReturnMainPage_Btn");
            Until("UIMainPanel(Clone)/NearBg/DrawCards");
            Do("click DrawCards");
            Until("UIDrawCardsPanel(Clone)/OneDrawBtn");
            // The first draw is still free. The second would cost 100 diamonds against 50 held, so
            // the top-up popup opens instead. 3 + 4 spare + 1 drawn makes 8 heroes.
            Do("click OneDrawBtn");
            Until("UIDrawCardsSucceedPanel(Clone)/Btn/ConfirmBtn");
            Do("click ConfirmBtn");
            Until("UIDrawCardsPanel(Clone)/OneDrawBtn");
            Assert.Contains("OneDraw/OneDrawExpend  [label \"100\"]", Show());
            Do("click OneDrawBtn");
            Until("UICommonPopup");
            Assert.Contains("ContentLabel  [label \"Top up diamonds?\"]", Show());
            Assert.Equal(8, RoleOf().Heroes.Count);
        }

        [Fact]
        public void AnOutsideFetterSlotTakesAHeroOffTheTeamAndGivesItBack()
        {
            LogIn();
            AddSpareHeroes();
            EnterAgain();
            // The fetter popup is reached through the level map, its first level, the challenge,
            // then the fetter button on the combat select screen.
            Do("click LevelBtn");
            Until("UIMapHangPanel(Clone)/MapBtn");
            Do("click MapBtn");
            Until("UILevelMapPanel(Clone)/WorldMapBtn");
            ClickNth("LevelChooseList/LevelItem(Clone)", 0);
            Until("UILevelDetailsPopup(Clone)/ChallengeBtn");
            Do("click ChallengeBtn");
            Until("GUICombatSelectPanel(Clone)/GameObject/Low/FetterBtn");
            Do("click FetterBtn");
            Until("UIHeroFetterShowPopup(Clone)/SlotPositionParent/0/PlusSprite");
            const string Slots = "UIHeroFetterShowPopup(Clone)/SlotPositionParent/";
            // Slot 1 shows its locked text, while slot 0 is open.
            Assert.Contains(Slots + "1/InactiveBG/Info_Label  [label \"5级开放!\"]", Show());

            Do("click SlotPositionParent/0");
            Until("UIHeroFetterSelectPopup(Clone)/Scroll View/Grid/CommonHeroItem");
            // Two heroes are offered for the slot. Picking Dara stores her uid at index 0 of the
            // role's outside fetter map.
            Assert.Equal(2, Count(Show(), "UIHeroFetterSelectPopup(Clone)/Scroll View/Grid/CommonHeroItem/HeroIcon"));
            ClickHero("CommonHeroItem", "hero_116001");
            Until(Slots + "0/HeroItem");
            Assert.DoesNotContain(Slots + "0/PlusSprite", Show());
            ulong dara = RoleOf().Heroes.Find(h => h.u_heroid == 116001).u_uniqueid;
            Assert.Equal(dara, RoleOf().OutsideFetter.u_map[0]);

            Do("click SlotPositionParent/0");
            Until("UIFetterItemToolTip(Clone)/BG/UnloadBtn");
            Assert.Contains("UIFetterItemToolTip(Clone)/BG/HeroNameLabel  [label \"Dara\"]", Show());
            // Unload sets map index 0 back to 0, and the slot shows its plus sprite again.
            Do("click UIFetterItemToolTip(Clone)/BG/UnloadBtn");
            Until(Slots + "0/PlusSprite");
            Assert.DoesNotContain(Slots + "0/HeroItem", Show());
            Assert.Equal(0ul, RoleOf().OutsideFetter.u_map[0]);
        }
    }
}
