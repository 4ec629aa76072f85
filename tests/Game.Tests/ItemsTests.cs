/*
 * Drives the game client through the bag, furnace and rune screens, frame by frame, and checks
 * both the screen text and the client's own state after each action. Each test starts a session
 * with LogIn, or with EnterGameAtLevel when a screen needs a higher level. EnterGameAtLevel first
 * lets the server make the role, then rewrites its level in the server's private account table and
 * logs in again. Actions go through Do commands and NGUI clicks. Results are awaited with Until,
 * which runs frames against a twenty-second clock, and are read back from Show()'s lines or from
 * MainCtroller's lists and user info.
 */
using System.Collections;
using System.Diagnostics;
using System.Reflection;
using StandIn;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The item jobs from the main panel: the bag (browsing, searching, tidying, expanding, an
    // item's details and sources, using, selling, hero chips), the furnace (crafting, equipment
    // levels, salvage) and the runes (worn, taken off, strengthened, salvaged). A new role starts
    // with a sword, 20 weapon ore, 3 dispatch tickets, 5 gold pouches, 15 of Aria's shards and three
    // runes, 10000 gold and 500 diamonds, the equipment bag at 50 cells.
    public class ItemsTests : GameRun
    {
        // Runs frames until the screen shows text, by the clock: the first login of a test run
        // waits for the runtime to warm up.
        void Until(string text)
        {
            // UntilTrue never fails on its own, so this assert is what turns a timeout into a
            // failure, with the missing text as its message.
            UntilTrue(() => Show().Contains(text));
            // Show() is read again here rather than reused, so the assert sees the screen after
            // the last frame that ran.
            Assert.Contains(text, Show());
        }

        void UntilTrue(System.Func<bool> condition)
        {
            // The limit is real time rather than a frame count, because frames on a cold runtime
            // can be slow. A condition already true returns at once without running a frame.
            var clock = Stopwatch.StartNew();
            while (!condition() && clock.ElapsedMilliseconds < 20000) Player.Frame();
        }

        void Step(string command, string next)
        {
            Do(command);
            Until(next);
            Do("wait 0.5");
        }

        // The same player comes back another day at the given level (the role as the server
        // keeps it).
        void EnterGameAtLevel(uint level)
        {
            // The first login makes the role on the server; only after that does the account table
            // hold a role whose level can be set.
            LogIn();
            // m_Accounts is read by reflection because it is private to StandInServer. If the
            // field is renamed, GetField returns null and the GetValue call throws.
            var accounts = (IDictionary)typeof(StandInServer).GetField("m_Accounts", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Server);
            // Every role of every account gets the level, so the test does not depend on which
            // account LogIn created.
            foreach (Account account in accounts.Values)
                foreach (Role role in account.Roles.Values) role.Info.u_level = level;
            // The client state is reset and the game restarted, so the new level arrives the way a
            // fresh login would bring it from the server.
            PlayerReset();
            Start();
            Until("LoginBtn");
            Step("click LoginBtn", "EnterBtn");
            Step("click EnterBtn", "UIMainPanel(Clone)");
        }

        // NGUI's click on the shown cell of a list whose icon is that sprite (the cells share one
        // name), or on its first cell.
        void ClickCell(string list, string sprite = null)
        {
            // Find reports in error why the path failed, and that text becomes the assert message.
            GameObject parent = global::Player.UnityPlayer.Find(list, out string error);
            // If the list is missing, the test stops here, before the loop could throw on a null
            // parent.
            Assert.True(parent != null, error);
            foreach (Transform child in parent.transform)
            {
                // Only the cell's own active flag is checked. Hidden cells that a list keeps for
                // reuse are skipped, so the first match is a shown one.
                if (!child.gameObject.activeSelf) continue;
                // Any sprite under the cell may match, not just its icon. With no sprite given,
                // the first active cell that has any UISprite is clicked, and a cell without
                // sprites is passed over.
                foreach (UISprite icon in child.GetComponentsInChildren<UISprite>())
                    if (sprite == null || icon.spriteName == sprite)
                    {
                        // The click goes to the cell itself, not to the sprite that matched,
                        // because the cell is the object that takes the click.
                        UICamera.Click(child.gameObject);
                        return;
                    }
            }
            // Reached only when no active cell has the sprite. The message names both the sprite
            // and the list.
            Assert.Fail("no cell " + sprite + " in " + list);
        }

        // The screen shows line, once the answers it waits for have come.
        void Sees(string line) { Until(line); }

        /// <summary>
        /// The prefix of an alert's label line. Callers append the quoted alert text and a closing
        /// bracket to make the whole line.
        /// </summary>
        static string Alert() { return "AlertPanel(Clone)/DelayAlert/AlertLabel  [label "; }

        void OpenBag()
        {
            // The bag opens with its All tab on, and the first item's details are shown in the
            // info popup.
            Do("click BagBtn");
            Do("wait 1");
        }

        [Fact]
        public void TheBagOpensOnAllAndShowsEachTabAndTheSearchHits()
        {
            LogIn();
            OpenBag();
            Sees("UIBagPanel(Clone)/Type_All  [toggle on]");
            // The sword is the first item and is shown without a click.
            Sees("ShowInfo_Popup/Info_Name  [label \"Iron Sword\"]");
            foreach (string icon in new[] { "item_120001", "item_127008", "item_128001", "hero_110001", "item_140001", "item_140002" })
                Sees("_Icon  [sprite " + icon + "]");
            // The count label is checked against the number of cell boards on the screen, so the
            // test holds whatever the All list contains.
            Sees("UIBagPanel(Clone)/HaveGoods  [label \"" + Count(Show(), "ItemGrid/CommonGoodsItem(Clone)/Quality_Board") + "/350\"]");

            Do("click Type_Equip");
            Do("wait 0.3");
            // The equipment tab counts one sword against its 50 cells.
            Sees("UIBagPanel(Clone)/HaveGoods  [label \"1/50\"]");
            Sees("Equipment/Equip_Icon  [sprite item_120001]");
            // A tab shows only its own kind of item, so runes must be gone from the equipment tab.
            Assert.DoesNotContain("Rune_Icon", Show());

            Do("click Type_Rune");
            Do("wait 0.3");
            Sees("UIBagPanel(Clone)/HaveGoods  [label \"3/100\"]");
            // The three rune cells share a path and carry #N suffixes, which Count strips so they
            // count as three.
            Assert.Equal(3, Count(Show(), "Rune/Rune_Icon"));
            // Switching to the rune tab turns the equipment toggle off.
            Sees("UIBagPanel(Clone)/Type_Equip  [toggle off]");

            // Searching switches back to All and narrows it: the label reads hits over hits, one
            // pouch here.
            Do("type Search_Box Pouch");
            Do("wait 0.3");
            Sees("UIBagPanel(Clone)/Type_All  [toggle on]");
            Sees("UIBagPanel(Clone)/HaveGoods  [label \"1/1\"]");
            Sees("Consumable/Consumable_Icon  [sprite item_128001]");
            Assert.DoesNotContain("Rune_Icon", Show());
        }

        // How often the text shows, the places of repeated names (#N) aside.
        static int Count(string text, string part)
        {
            int n = 0;
            // Repeated names show as name#2, name#3 and so on. Without this step, a part like
            // "ItemGrid/CommonGoodsItem(Clone)/" would miss every cell but the first.
            text = System.Text.RegularExpressions.Regex.Replace(text, "#[0-9]+", "");
            // The search restarts one character after each hit, so overlapping hits are counted
            // too. Text with no hit returns 0.
            for (int i = text.IndexOf(part); i >= 0; i = text.IndexOf(part, i + 1)) n++;
            return n;
        }

        [Fact]
        public void TidyingTheBagSortsItByKindThenByQualityAndCount()
        {
            LogIn();
            OpenBag();
            // Untidied, newest first: the tickets, the runes, then the pouches and shards.
            string before = Show();
            // Before tidying, the tickets come ahead of the first rune, and that rune ahead of the
            // pouches and the shards.
            Assert.True(before.IndexOf("item_127016") < before.IndexOf("item_140001"));
            Assert.True(before.IndexOf("item_140001") < before.IndexOf("item_128001"));
            Assert.True(before.IndexOf("item_140001") < before.IndexOf("hero_110001"));

            // Settle tidies the bag. The order changes only once the answer has come, so the test
            // waits for it rather than for a fixed time.
            Do("click Settle");
            // Tidied: the consumables by count, 20 ore, 5 pouches, 3 tickets.
            UntilTrue(() => Show().IndexOf("item_128001") < Show().IndexOf("item_127016"));
            string after = Show();
            // After tidying, the ore comes first, then the pouches, the tickets, the shards, and
            // the runes last.
            Assert.True(after.IndexOf("item_127008") < after.IndexOf("item_128001"));
            Assert.True(after.IndexOf("item_128001") < after.IndexOf("item_127016"));
            Assert.True(after.IndexOf("item_127016") < after.IndexOf("hero_110001"));
            Assert.True(after.IndexOf("hero_110001") < after.IndexOf("item_140001"));
        }

        [Fact]
        public void ExpandingABagSpendsDiamondsForItsCells()
        {
            LogIn();
            OpenBag();
            // The equipment bag is the one expanded, starting from 50 cells.
            Do("click Type_Equip");
            Do("click Expand_Btn");
            Do("wait 0.5");
            // One purchase of five cells costs 10 diamonds, shown in green while the diamonds
            // suffice.
            Sees("BG/DesLabel  [label \"Costs [7CFC00]10[-] diamonds.\"]");
            // Four more clicks make five purchases: 5 × 5 = 25 cells.
            for (int i = 0; i < 4; i++) Do("click Add");
            // Five purchases of five cells: 10 + 30 + 50 + 100 + 100 diamonds.
            Sees("BG/Num/Num  [label \"25\"]");
            // 10 + 30 + 50 + 100 + 100 = 290.
            Sees("BG/DesLabel  [label \"Costs [7CFC00]290[-] diamonds.\"]");
            Do("click OK");
            Do("wait 1");
            // 50 + 25 = 75 cells.
            Sees("UIBagPanel(Clone)/HaveGoods  [label \"1/75\"]");
            // 500 − 290 = 210 diamonds left.
            Sees("UIUserInfo/DiamondValueLable  [label \"210\"]");
        }

        [Fact]
        public void AnItemShowsItsDetailsAndWhereToGetIt()
        {
            LogIn();
            OpenBag();
            Do("click Type_PieceOfCard");
            Do("wait 0.3");
            // The shard tab's cells share a name, so the shard is found by its icon.
            ClickCell("ItemGrid", "hero_110001");
            Do("wait 0.3");
            Sees("ShowInfo_Popup/Info_Name  [label \"Aria Shard\"]");
            Sees("ShowInfo_Popup/Info_Count  [label \"数量：15\"]");
            Sees("ShowInfo_Popup/Info_Intro  [label \"Ten shards call Aria to your side.\"]");
            // A shard offers composing rather than using, so the popup has ComposeBtn and no
            // UseBtn.
            Sees("ShowInfo_Popup/ComposeBtn  [button]");
            Assert.DoesNotContain("ShowInfo_Popup/UseBtn", Show());

            // The sources popup names the item and lists the maps that drop it.
            Do("click GetWayBtn");
            Do("wait 0.5");
            Sees("UIItemGetWayPopup(Clone)/ItemName  [label \"Aria Shard\"]");
            Sees("GetWayItem(Clone)/MapName  [label \"Village Gate\"]");
        }

        [Fact]
        public void UsingAndSellingTakeTheItemsAndPayOut()
        {
            LogIn();
            OpenBag();
            Do("click Type_Consumable");
            Do("wait 0.3");
            // The pouch is picked by its icon among the consumables.
            ClickCell("ItemGrid", "item_128001");
            Do("wait 0.3");
            Sees("ShowInfo_Popup/Info_Name  [label \"Gold Pouch\"]");
            Do("click UseBtn");
            Do("wait 0.5");
            // One click of the count button raises the count from one to two pouches.
            Do("click CountAddBtn");
            Do("click ConfirmBtn");
            Do("wait 1");
            // Two pouches add 200 gold: 10000 → 10200.
            Sees("UIUserInfo/GoldValueLable  [label \"10200\"]");
            // 5 − 2 = 3 pouches left. The details popup stays open with the new count.
            Sees("ShowInfo_Popup/Info_Count  [label \"数量：3\"]");

            // The details popup changes to the ore picked in the same grid.
            ClickCell("ItemGrid", "item_127008");
            Do("wait 0.3");
            Sees("ShowInfo_Popup/Info_Name  [label \"Weapon Ore\"]");
            Do("click SellBtn");
            Do("wait 0.5");
            Sees("UISellItemPopup(Clone)/Item/Consumable_Icon  [sprite item_127008]");
            // The count is typed into the sell popup's field.
            Do("type Sell_Count 3");
            Do("click Sell_Btn");
            Do("wait 1");
            // Three ore sell for 30 gold: 10200 → 10230.
            Sees("UIUserInfo/GoldValueLable  [label \"10230\"]");
            // 20 − 3 = 17 ore, shown in the details popup and on the cell's own label alike.
            Sees("ShowInfo_Popup/Info_Count  [label \"数量：17\"]");
            Sees("Consumable/Consumable_Lable  [label \"17\"]");
        }

        [Fact]
        public void TenShardsMakeAHero()
        {
            LogIn();
            OpenBag();
            Do("click Type_PieceOfCard");
            Do("wait 0.3");
            ClickCell("ItemGrid", "hero_110001");
            Do("click ComposeBtn");
            Do("wait 0.5");
            // The compose popup reads 15 shards owned against 10 needed.
            Sees("CompoundHaveLabel  [label \"当前数量15/10\"]");
            // The hero count is taken before composing, so the check holds whatever heroes the
            // role starts with.
            int heroes = MainCtroller._instance.AllHeroInfoDic.Count;
            Do("click Compound");
            Do("wait 1");
            Sees("UIComposeShowPopup(Clone)/Content/Grid/CommonHeroItem/HeroIcon  [sprite hero_110001]");
            // 15 − 10 = 5 shards left, on the cell's number label.
            Sees("PieceOfCard/Card_NumberLable  [label \"5\"]");
            // Composing adds one entry to the client's hero dictionary.
            Assert.Equal(heroes + 1, MainCtroller._instance.AllHeroInfoDic.Count);
        }

        void OpenFurnaceCrafting()
        {
            Do("click FurnaceBtn");
            Do("wait 1");
            Do("click EquipCompound");
            Do("wait 1");
            // The armour is picked by its icon in the furnace's equipment list, which also opens
            // its recipe.
            ClickCell("EquipChooseGrid", "item_120002");
            Do("wait 0.5");
        }

        [Fact]
        public void TheFurnaceCraftsArmourFromOre()
        {
            LogIn();
            OpenFurnaceCrafting();
            Sees("GoodsProperty/GoodsName  [label \"Leather Armour\"]");
            // 20 ore owned against 5 needed for one piece, which costs 200 gold.
            Sees("MaterialObj(Clone)/HaveNum  [label \"20\"]");
            Sees("MaterialObj(Clone)/NeedNum  [label \"5\"]");
            Sees("MaterialAddBar/GoldNum  [label \"200\"]");
            // The equipment count is taken before crafting, so the later check is relative.
            int equipment = MainCtroller._instance.mEquipGoodsList.Count;
            Do("click ComposeBtn");
            Do("wait 1");
            Sees("UIComposeShowPopup(Clone)/Content/Grid/CommonRewardItem(Clone)/QualityBoard/GoodsIcon  [sprite item_120002]");
            // 20 − 5 = 15 ore left.
            Sees("MaterialObj(Clone)/HaveNum  [label \"15\"]");
            Assert.Equal(equipment + 1, MainCtroller._instance.mEquipGoodsList.Count);
            Assert.Contains(MainCtroller._instance.mEquipGoodsList, item => item.u_itemid == 120002);
            // 10000 − 200 = 9800 gold.
            Assert.Equal(9800UL, MainCtroller._instance.m_UserInfo.u_gold);
        }

        void OpenUpgrade()
        {
            Do("click FurnaceBtn");
            Do("wait 1");
            Do("click EquipUpgrade");
            Do("wait 1");
            // The sword is the piece chosen for levelling.
            ClickCell("EquipChooseGrid", "item_120001");
            Do("wait 1");
        }

        [Fact]
        public void UpgradingEquipmentRaisesItsLevelForOreAndGold()
        {
            // Level 5 lets the sword rise above level 1. At level 1 the upgrade is refused, as the
            // later test shows.
            EnterGameAtLevel(5);
            OpenUpgrade();
            Sees("UIEquipLevelPanel(Clone)/EquipName  [label \"Iron Sword\"]");
            Sees("EquipMaterialTool/MaterialOneNum  [label \"20\"]");
            // One click makes the level field read 2. The cost shown is 4 ore and 200 gold.
            Do("click AddNumBtn");
            Sees("UIEquipLevelPanel(Clone)/LevelNum  [input \"2\"]");
            Sees("MaterialOne/NeedOneNum  [label \"4\"]");
            Sees("UIEquipLevelPanel(Clone)/GoldNum  [label \"200\"]");
            Do("click LevelUpBtn");
            Do("wait 1");
            // The sword goes from level 1 to 3: 1 + 2.
            Sees("CurPropertyScroll/Table/BasePro/Title  [label \"当前等级：3\"]");
            Sees("AddEquipPar/CommonGoodsItem(Clone)/Equipment/Equip_GradeLable  [label \"3\"]");
            // 20 − 4 = 16 ore left.
            Sees("EquipMaterialTool/MaterialOneNum  [label \"16\"]");
            // 10000 − 200 = 9800 gold.
            Assert.Equal(9800UL, MainCtroller._instance.m_UserInfo.u_gold);
            Assert.Equal(3u, MainCtroller._instance.mEquipGoodsList.Find(item => item.u_itemid == 120001).u_level);
        }

        [Fact]
        public void SalvagingEquipmentReturnsOreAndGold()
        {
            LogIn();
            Do("click FurnaceBtn");
            Do("wait 1");
            Do("click EquipResolve");
            Do("wait 1");
            // Salvage starts with none of the one piece chosen.
            Sees("UIEquipDecomposePanel(Clone)/EquipChooseTitle  [label \"0/1\"]");
            ClickCell("EquipChooseGrid", "item_120001");
            Do("wait 0.3");
            // The picked sword lands in the first display slot.
            Sees("EquipDisplayGrid/Slot0/CommonGoodsItem(Clone)/Equipment/Equip_Icon  [sprite item_120001]");
            Do("click DecomposeBtn");
            Do("wait 0.5");
            // Salvaging asks for confirmation before the request is sent.
            Do("click ConfirmBtn");
            Do("wait 1");
            Sees("UIReturnItemPopup(Clone)/ItemGrid/CommonRewardItem(Clone)/QualityBoard/GoodsIcon  [sprite item_127008]");
            // The sword returns 2 ore, listed in the returned-items popup.
            Sees("UIReturnItemPopup(Clone)/ItemGrid/CommonRewardItem(Clone)/QualityBoard/GoodsNum  [label \"2\"]");
            // With the sword gone, no equipment is left to choose: 0/0.
            Sees("UIEquipDecomposePanel(Clone)/EquipChooseTitle  [label \"0/0\"]");
            // Salvaging pays 50 gold: 10000 → 10050.
            Assert.Equal(10050UL, MainCtroller._instance.m_UserInfo.u_gold);
            Assert.DoesNotContain(MainCtroller._instance.mEquipGoodsList, item => item.u_itemid == 120001);
        }

        void OpenRunes()
        {
            Do("click RuneBtn");
            Do("wait 1");
        }

        [Fact]
        public void ARuneIsWornInAHerosSlotAndTakenOff()
        {
            // Level 30 opens runes, which are refused at level 1, as the later test shows.
            EnterGameAtLevel(30);
            OpenRunes();
            Sees("UIRuneEquipPanel(Clone)/HeroName  [label \"Aria\"]");
            // The rune count shown is 3 while no rune is worn.
            Sees("UIRuneEquipPanel(Clone)/RuneCount  [label \"3\"]");
            // The rune grid's cells share a name, so the rune is picked by its icon. That opens
            // its tooltip.
            ClickCell("RuneGrid", "item_140001");
            Do("wait 0.5");
            Sees("RuneItemToolTip(Clone)/Name  [label \"Might Rune\"]");
            Sees("RuneItemToolTip(Clone)/Scroll View/Grid/RuneToolTipLabel(Clone)  [label \"Attack+10\"]");
            Do("click Equipped");
            Do("wait 1");
            // The worn rune takes the first slot and leaves the count at 2.
            Sees("RuneSlotGrid/Slot0/RuneItem/Icon  [sprite item_140001]");
            Sees("UIRuneEquipPanel(Clone)/RuneCount  [label \"2\"]");

            // Clicking the worn rune's slot opens it for taking off.
            Do("click RuneSlotGrid/Slot0");
            Do("wait 0.5");
            Do("click Uninstall");
            Do("wait 1");
            // The slot is empty again and the rune is back in the count.
            Assert.DoesNotContain("Slot0/RuneItem", Show());
            Sees("UIRuneEquipPanel(Clone)/RuneCount  [label \"3\"]");
        }

        [Fact]
        public void ARuneIsStrengthenedWithAnotherAndRunesAreSalvagedForChips()
        {
            EnterGameAtLevel(30);
            OpenRunes();
            // The rune picked here, not the one picked as material below, is the one strengthened.
            ClickCell("RuneGrid", "item_140001");
            Do("wait 0.5");
            Do("click Intensify");
            Do("wait 1");
            // Strengthening starts at 0 of 100 experience.
            Sees("UIRuneIntensifyPanel(Clone)/RuneExp  [label \"0/100\"]");
            // The other rune is picked as the material, and the chosen count reads 1.
            ClickCell("MaterialGrid", "item_140002");
            Sees("UIRuneIntensifyPanel(Clone)/ChooseLabel  [label \"已选择：1\"]");
            Do("click IntensifyBtn");
            Do("wait 1");
            // Level 2 raises the attack from 10 to 12.
            Sees("UIRuneIntensifyPanel(Clone)/RuneLevel  [label \"等级：2\"]");
            Sees("UIRuneIntensifyPanel(Clone)/PropertyGrid/RuneToolTipLabel(Clone)  [label \"Attack+12\"]");
            // Strengthening costs 100 gold: 10000 → 9900.
            Assert.Equal(9900UL, MainCtroller._instance.m_UserInfo.u_gold);

            Do("click UIRuneIntensifyPanel(Clone)/BackBtn");
            Do("wait 1");
            Do("click DecomposeBtn");
            Do("wait 1");
            // Two runes are left to salvage: three, less the one used as material.
            Sees("UIRuneDecomposePanel(Clone)/RuneChooseTitle  [label \"符文数量：0/2\"]");
            // Only the attack runes: the strengthened one.
            Do("click UIRuneDecomposePanel(Clone)/FilterBtn");
            Do("wait 0.5");
            Do("click AttackPart");
            Sees("UIRuneDecomposePanel(Clone)/RuneChooseTitle  [label \"符文数量：0/1\"]");
            // The filtered list's first cell, the strengthened rune, is picked without naming its
            // icon.
            ClickCell("RuneChooseScroll/Content");
            Sees("UIRuneDecomposePanel(Clone)/RuneChooseTitle  [label \"符文数量：1/1\"]");
            // The picked rune fills the first display slot.
            Sees("RuneDisplayGrid/Slot0/");
            Do("click UIRuneDecomposePanel(Clone)/DecomposeBtn");
            // Salvaging empties the choice, and the count of the filtered runes falls to 0.
            Sees("UIRuneDecomposePanel(Clone)/RuneChooseTitle  [label \"符文数量：0/0\"]");
            // Salvaging the strengthened rune yields 10 rune chips.
            Assert.Equal(10u, MainCtroller._instance.m_UserInfo.u_runechip);
            // The one rune left is the second rune kind.
            Assert.Equal(140002u, Assert.Single(MainCtroller._instance.mRuneGoodsList).u_itemid);
        }

        [Fact]
        public void ExpandingIsRefusedWithTooFewDiamondsOrAFullBag()
        {
            LogIn();
            OpenBag();
            Do("click Type_Equip");
            Do("click Expand_Btn");
            Do("wait 0.5");
            // Ten purchases, the most the bag takes: 790 diamonds of 500.
            for (int i = 0; i < 12; i++) Do("click Add");
            Sees("BG/Num/Num  [label \"50\"]");
            // 10 + 30 + 50 + 7 × 100 = 790, shown in red because it exceeds the 500 diamonds.
            Sees("BG/DesLabel  [label \"Costs [FF0000]790[-] diamonds.\"]");
            Do("click OK");
            Do("wait 0.5");
            Sees(Alert() + "\"Not enough diamonds.\"]");
            // A refused purchase spends nothing.
            Sees("UIUserInfo/DiamondValueLable  [label \"500\"]");
            Do("click Cancel");
            // The longer wait lets the alert fade before the next tab is used.
            Do("wait 2");

            // The consumables' bag is at its 100 cells.
            Do("click Type_Consumable");
            Do("click Expand_Btn");
            Do("wait 0.5");
            // The full consumables bag is refused at the button, with an alert, and no expand
            // popup opens.
            Sees(Alert() + "\"已达到最大购买数量\"]");
            Assert.DoesNotContain("UIHeroBagExpandPopUp", Show());
        }

        [Fact]
        public void CraftingWantsTheMaterialsAndUpgradingStopsAtThePlayersLevel()
        {
            LogIn();
            OpenFurnaceCrafting();
            // Five pieces need 5 × 5 = 25 ore, more than the 20 owned.
            Do("type ComposeNum 5");
            Sees("MaterialObj(Clone)/NeedNum  [label \"25\"]");
            Do("click ComposeBtn");
            Do("wait 0.5");
            Sees(Alert() + "\"Not enough materials.\"]");
            // A refused craft opens no result popup.
            Assert.DoesNotContain("UIComposeShowPopup", Show());
            // Both panels are backed out of, so that OpenUpgrade starts again from the furnace
            // button.
            Do("click UIGoodsComposePanel(Clone)/BackBtn");
            Do("wait 1");
            Do("click UIFurnaceSelectionPanel(Clone)/BackBtn");
            Do("wait 2");

            // The sword is at level 1, the player too: no level to add.
            OpenUpgrade();
            // The level field starts at 0 when no level can be added.
            Sees("UIEquipLevelPanel(Clone)/LevelNum  [input \"0\"]");
            Do("click LevelUpBtn");
            Do("wait 0.5");
            Sees(Alert() + "\"The equipment cannot go higher at your level.\"]");
            // A refused upgrade leaves the sword at level 1.
            Assert.Equal(1u, MainCtroller._instance.mEquipGoodsList.Find(item => item.u_itemid == 120001).u_level);
        }

        [Fact]
        public void TooFewShardsOpenTheirSourcesAndRunesWaitForTheirLevel()
        {
            LogIn();
            Do("click RuneBtn");
            Do("wait 0.5");
            // At level 1 the rune button answers with an alert and opens no panel.
            Sees(Alert() + "\"Opens at level 20: Runes.\"]");
            Assert.DoesNotContain("UIRuneEquipPanel", Show());
            Do("wait 2");

            OpenBag();
            Do("click Type_PieceOfCard");
            Do("wait 0.3");
            ClickCell("ItemGrid", "hero_110001");
            Do("click ComposeBtn");
            Do("wait 0.5");
            // The first compose spends ten of the 15 shards. The result popup and the compose
            // popup are then closed.
            Do("click Compound");
            Do("wait 1");
            Do("click UIComposeShowPopup(Clone)/Content/ConfirmBtn");
            Do("click CardCompound_BackBtn");
            Do("wait 0.5");
            // Five shards left: the popup opens on the sources, and compose is refused.
            Do("click ComposeBtn");
            Do("wait 0.5");
            // With five shards left, the compose popup opens on its sources toggle.
            Sees("UICardCompoundPopup(Clone)/CardGetToogle  [toggle on]");
            Do("click CardCompoundToogle");
            Do("wait 0.3");
            Sees(Alert() + "\"碎片不足！\"]");
            // The refused compose leaves the compose toggle off.
            Sees("UICardCompoundPopup(Clone)/CardCompoundToogle  [toggle off]");
        }

        [Fact]
        public void RunesAreStrengthenedAndSalvagedOnlyWithAPick()
        {
            EnterGameAtLevel(30);
            OpenRunes();
            ClickCell("RuneGrid", "item_140001");
            Do("wait 0.5");
            Do("click Intensify");
            Do("wait 1");
            // Strengthening with no material picked is refused before any gold is spent.
            Do("click IntensifyBtn");
            Sees(Alert() + "\"请选择强化材料\"]");
            // The gold is unchanged at 10000.
            Assert.Equal(10000UL, MainCtroller._instance.m_UserInfo.u_gold);
            Do("wait 2");

            Do("click UIRuneIntensifyPanel(Clone)/BackBtn");
            Do("wait 1");
            Do("click DecomposeBtn");
            Do("wait 1");
            // Salvaging with nothing picked is refused, and all three runes stay.
            Do("click UIRuneDecomposePanel(Clone)/DecomposeBtn");
            Sees(Alert() + "\"请放入分解符文\"]");
            Assert.Equal(3, MainCtroller._instance.mRuneGoodsList.Count);
        }
    }
}
