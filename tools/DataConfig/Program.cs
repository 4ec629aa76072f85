// Writes the DataConfig tables that ExcelReadManager reads (src/Resources/DataConfig/*.bytes):
// each table's *_ARRAY, serialised with protobuf-net, holding the rows the jobs need. The rows are
// the initialisers below; rerun after changing one (dotnet run --project tools/DataConfig) and
// commit both.
using System;
using System.IO;
using System.Text;
using cylemex;
using ProtoBuf;

namespace DataConfig
{
    public static class Program
    {
        static string s_Folder;

        public static void Main(string[] args)
        {
            s_Folder = args.Length > 0 ? args[0] : Path.Combine(FindRepo(), "src", "Resources", "DataConfig");
            Directory.CreateDirectory(s_Folder);
            Write("achieve", new ACHIEVE_ARRAY
            {
                items =
                {
                    // Two tabs; tabsec_type lists the sub-tabs an achievement shows under, target
                    // its stages.
                    new ACHIEVE { id = 1, tab_type = 1, tabsec_type = "1", name_KEY = "Achieve_1", target = "2;5;10" },
                    new ACHIEVE { id = 2, tab_type = 1, tabsec_type = "2", name_KEY = "Achieve_2", target = "3;10;20" },
                    new ACHIEVE { id = 3, tab_type = 2, tabsec_type = "3", name_KEY = "Achieve_3", target = "1;5" },
                    new ACHIEVE { id = 4, tab_type = 2, tabsec_type = "3;4", name_KEY = "Achieve_4", target = "3;15" },
                },
            });
            Write("activity", new ACTIVITY_ARRAY
            {
                items =
                {
                    // The regular activities (festival_type 0), by tab_type: 4 daily sign-in, 5
                    // seven-day sign-in (an entry "1|…" lets the player choose one reward), 3 level,
                    // 2 growth fund, 20 first recharge (the id the code writes), 1 continuous, 6
                    // daily and 7 accumulated recharge, 8 stamina slots, 11 month-card diamonds, 9
                    // and 10 the power and level races. condition and reward are ';' lists, one
                    // entry per row, rewards '|' lists of reward ids.
                    Activity(180907061, 4, 0, "1;2;3", "260001;260002;260003"),
                    Activity(180907062, 5, 0, "1;2;3;4;5;6;7", "1|260001|260002;0|260002;0|260003;0|260001;0|260002;0|260003;0|260010"),
                    Activity(180907063, 3, 0, "1;5", "260002;260001|260003"),
                    Activity(180907064, 2, 0, "1;3", "260004;260005"),
                    Activity(180907065, 20, 0, "6", "260001|260010"),
                    Activity(180907066, 1, 0, "1;2;3", "260001;260002;260003|260001", "6"),
                    Activity(180907067, 6, 0, "6;30", "260002;260001|260002"),
                    Activity(180907068, 7, 0, "6|60;30|300", "260001;260010"),
                    Activity(180907069, 8, 0, "00:00-23:59:59", "260006"),
                    Activity(180907070, 11, 0, "0;1", "260007;260008"),
                    Activity(180907071, 9, 0, "3;10", "260001;260002"),
                    Activity(180907072, 10, 0, "3;10", "260001;260002"),
                    // The festival (festival_type 1): 12 exchange ("limit|count|item…"), 13
                    // materials (condition_type 3, the firecrackers counter; a row is claimable
                    // above its number), 14 diamond shop ("price|original|limit"). The exchange's
                    // rewards are items (its page names them).
                    Activity(180907081, 12, 1, "5|2|127008;5|1|127016", "260010;260003"),
                    Activity(180907082, 13, 1, "0;10", "260001;260002", "0", 3),
                    Activity(180907083, 14, 1, "100|200|2;1000|2000|1", "260002;260010"),
                    // The seven-day event (festival_type 2): a diamond buy. The festival panel
                    // lists every activity whose festival_type is not 0, so while both run its
                    // row also shows on the festival shop's page.
                    Activity(180907091, 14, 2, "50|100|1", "260003"),
                },
            });
            Write("activity_set", new ACTIVITY_SET_ARRAY
            {
                items =
                {
                    Running(180907061), Running(180907062), Running(180907063), Running(180907064), Running(180907065),
                    Running(180907066), Running(180907067), Running(180907068), Running(180907069), Running(180907070),
                    Running(180907071), Running(180907072), Running(180907081), Running(180907082), Running(180907083),
                    Running(180907091),
                },
            });
            Write("arenarank", new ARENARANK_ARRAY
            {
                items =
                {
                    // The arena's daily rewards by rank band (reward ids).
                    new ARENARANK { rankid = 1, rank_min = 1, rank_max = 1, award = "1400002" },
                    new ARENARANK { rankid = 2, rank_min = 2, rank_max = 10, award = "1400001" },
                },
            });
            Write("activemap", new ACTIVEMAP_ARRAY
            {
                items =
                {
                    // The three daily copies (activetype 1; their chains start at 230001, 230007
                    // and 230013, as CopySubSystem knows them): the first has three difficulties,
                    // each opened by the one before. Each copy's attempts are those of its chapter.
                    Copy(230001, 301, 1, "1;2;3;4;5;6;7", 230002),
                    Copy(230002, 301, 1, "1;2;3;4;5;6;7", 230003),
                    Copy(230003, 301, 1, "1;2;3;4;5;6;7", 0),
                    Copy(230007, 302, 1, "1;2;3;4;5;6;7", 0),
                    Copy(230013, 303, 1, "1;2;3;4;5;6;7", 0),
                    // The weekly copies (activetype 2): four that take turns through the week
                    // (start: the weekdays, 7 Sunday), the first open every day, and two boss
                    // copies.
                    Copy(230019, 304, 2, "1;2;3;4;5;6;7", 0),
                    Copy(230024, 305, 2, "1;4", 0),
                    Copy(230029, 306, 2, "2;5", 0),
                    Copy(230034, 307, 2, "3;6", 0),
                    Copy(230039, 308, 2, "1;2;3;4;5;6;7", 0),
                    Copy(230040, 309, 2, "1;2;3;4;5;6;7", 0),
                },
            });
            Write("chapter", new CHAPTER_ARRAY
            {
                items =
                {
                    new CHAPTER { ID = 1, world = 1, type = 1, name = "Chapter_1", prefabs = "Chapter_1", star10 = "517005", star20 = "517005", star30 = "517005" },
                    // The second world's first chapter, opened by the first chapter's last stage.
                    new CHAPTER { ID = 2, world = 2, type = 1, name = "Chapter_2", prefabs = "Chapter_2", star10 = "517005", star20 = "517005", star30 = "517005" },
                },
            });
            Write("daily_weekly_quest", new DAILY_WEEKLY_QUEST_ARRAY
            {
                items =
                {
                    // type 0 daily, 1 weekly; attr_enum the user attribute counted against target
                    // (5003 the login days, 5201 the dispatch tasks started today); award REWARD ids.
                    new DAILY_WEEKLY_QUEST { id = 9, type = 0, title_KEY = "Quest_Daily", name_KEY = "Quest_9", attr_enum = 5201, target = "1", award = "130101" },
                    new DAILY_WEEKLY_QUEST { id = 21, type = 0, title_KEY = "Quest_Daily", name_KEY = "Quest_21", attr_enum = 5003, target = "1", award = "130102" },
                    new DAILY_WEEKLY_QUEST { id = 11, type = 1, title_KEY = "Quest_Weekly", name_KEY = "Quest_11", attr_enum = 5003, target = "3", award = "130103" },
                },
            });
            Write("describe_text", new DESCRIBE_TEXT_ARRAY
            {
                items =
                {
                    Text("Hero_110001", "Aria"),
                    Text("Hero_110001_intro", "A knight of the border keep."),
                    Text("Hero_110002", "Bren"),
                    Text("Hero_110002_intro", "A scholar of fire and frost."),
                    Text("Hero_110003", "Cale"),
                    Text("Hero_110003_intro", "A hunter from the pine hills."),
                    Text("Skill_310011", "Shield Bash"),
                    Text("Skill_310012", "Steady Guard"),
                    Text("Skill_310013", "Last Stand"),
                    Text("Skill_310021", "Fire Bolt"),
                    Text("Skill_310022", "Frost Skin"),
                    Text("Skill_310023", "Meteor"),
                    Text("Skill_310031", "Aimed Shot"),
                    Text("Skill_310032", "Keen Eye"),
                    Text("Skill_310033", "Arrow Rain"),
                    Text("Skill_340001", "Second Wind"),
                    Text("Hero_110011", "Aria"),
                    Text("Hero_116001", "Dara"),
                    Text("Hero_116001_intro", "A queen of the old dunes."),
                    Text("Hero_116002", "Eske"),
                    Text("Hero_116002_intro", "A storm caller of the north."),
                    Text("Skill_316011", "Sand Lance"),
                    Text("Skill_316012", "Dune Ward"),
                    Text("Skill_316013", "Sandstorm"),
                    Text("Skill_316021", "Gale"),
                    Text("Skill_316022", "Cold Wind"),
                    Text("Skill_316023", "Thunderhead"),
                    Text("Item_127001", "Hero Exp Potion"),
                    Text("Item_127001_desc", "Gives a hero a level."),
                    Text("Item_127002", "Break Stone"),
                    Text("Item_127002_desc", "Breaks a hero through its level."),
                    Text("Item_127007", "Aura Stone"),
                    Text("Item_127007_desc", "Feeds a hero's aura."),
                    Text("Item_127018", "Draw Ticket"),
                    Text("Item_127018_desc", "One draw of the hero pool."),
                    Text("Item_120001", "Iron Sword"),
                    Text("Item_120001_desc", "A plain blade of iron."),
                    Text("Item_127008", "Weapon Ore"),
                    Text("Item_127008_desc", "Ore for forging weapons."),
                    Text("Item_127016", "Dispatch Ticket"),
                    Text("Item_127016_desc", "Sends a team on a main dispatch task."),
                    Text("Item_120002", "Leather Armour"),
                    Text("Item_120002_desc", "Boiled leather, light and tough."),
                    Text("Item_120002_story", "Made at the furnace from weapon ore."),
                    Text("Item_128001", "Gold Pouch"),
                    Text("Item_128001_desc", "Use it for 100 gold."),
                    Text("Item_130001", "Aria Shard"),
                    Text("Item_130001_desc", "Ten shards call Aria to your side."),
                    Text("Item_140001", "Might Rune"),
                    Text("Item_140001_desc", "A rune that sharpens blows."),
                    Text("Item_140002", "Guard Rune"),
                    Text("Item_140002_desc", "A rune that hardens skin."),
                    Text("Chapter_1", "The Border Road"),
                    Text("Map_170001", "Village Gate"),
                    Text("Map_170002", "Old Mill"),
                    Text("Map_170003", "Pine Wood"),
                    Text("Map_170004", "River Ford"),
                    Text("Map_170005", "Border Keep"),
                    Text("Chapter_2", "The Salt Marsh"),
                    Text("Map_170006", "Marsh Path"),
                    Text("Map_170007", "Heron Tower"),
                    Text("Copy_230001", "Goblin Warren"),
                    Text("Copy_230002", "Goblin Warren II"),
                    Text("Copy_230003", "Goblin Warren III"),
                    Text("Copy_230007", "Sunken Vault"),
                    Text("Copy_230013", "Ash Quarry"),
                    Text("Copy_230019", "Moon Shrine"),
                    Text("Copy_230024", "Tide Caves"),
                    Text("Copy_230029", "Ember Halls"),
                    Text("Copy_230034", "Storm Peak"),
                    Text("Copy_230039", "Bone Tyrant"),
                    Text("Copy_230040", "Frost Wyrm"),
                    Text("Floor_220001", "Corridor 1"),
                    Text("Floor_220002", "Corridor 2"),
                    Text("Floor_220003", "Corridor 3"),
                    Text("Floor_220001_desc", "A captain guards the way up."),
                    Text("Monster_180001", "Gate Guard"),
                    Text("Monster_180002", "Mill Archer"),
                    Text("Monster_180003", "Keep Captain"),
                    Text("Image_230001", "Squire"),
                    Text("Image_230001_desc", "The head every player starts with."),
                    Text("Image_240001", "Wooden Frame"),
                    Text("Image_240001_desc", "The frame every player starts with."),
                    Text("Image_250001", "Lion"),
                    Text("Image_250002", "Tower"),
                    Text("Goddess_1", "Join a guild"),
                    Text("GuildBoss_1", "Marsh Troll"),
                    Text("GuildCopy_240001", "The Old Mine"),
                    Text("GuildBuff_1", "War Drums"),
                    Text("GuildBuff_1_desc", "Attack +5% for an hour."),
                    Text("GuildBuff_2", "Iron Wall"),
                    Text("GuildBuff_2_desc", "Defence +5% for an hour."),
                    Text("GuildInvest_1", "Gold"),
                    Text("GuildInvest_2", "Diamonds"),
                    Text("GuildSkill_1", "Sharp Blades"),
                    Text("GuildSkill_2", "Stout Shields"),
                    Text("GuildSkill_3", "Hardy Hearts"),
                    Text("GuildTask_1", "Fighters"),
                    Text("GuildTask_1_desc", "Win {0} fights."),
                    Text("GuildTask_2", "Builders"),
                    Text("GuildTask_2_desc", "Invest {0} times."),
                    Text("Image_230002", "Ranger"),
                    Text("Image_230002_desc", "A head to change to."),
                    Text("Image_240002", "Silver Frame"),
                    Text("Image_240002_desc", "A frame to change to."),
                    Text("Quest_Daily", "Daily"),
                    Text("Quest_Weekly", "Weekly"),
                    Text("Quest_9", "Send heroes on a dispatch task"),
                    Text("Quest_21", "Log in today"),
                    Text("Quest_11", "Log in on 3 days this week"),
                    Text("Guide_1", "Demons are at the gate! Stand and fight."),
                    Text("Guide_7", "Their lord comes. A light breaks over the field!"),
                    Text("Guide_8", "The light has driven them off, for now."),
                    Text("Guide_10", "Tap to enter the game."),
                    Text("Guide_12", "Name your hero and confirm."),
                    Text("Guide_13", "Welcome to your realm, hero."),
                    Text("Guide_131", "The realm is yours. Good luck!"),
                    Text("Achieve_1", "Reach level {0}"),
                    Text("Achieve_2", "Own {0} heroes"),
                    Text("Achieve_3", "Clear {0} stages"),
                    Text("Achieve_4", "Earn {0} stars"),
                    Text("Path_1", "Runes"),
                    Text("Path_1_des", "Equip runes on your team"),
                    Text("Path_2", "Levels"),
                    Text("Path_2_des", "Win stages to level up"),
                    Text("Path_3", "New heroes"),
                    Text("Path_3_des", "Summon heroes for your team"),
                    Text("Path_4", "Hero levels"),
                    Text("Path_4_des", "Level your heroes up to yours"),
                    Text("14yindaoKEY", "Rune equipment"),
                    Text("15yindaoKEY", "The idle map"),
                    Text("10yindaoKEY", "Draw cards"),
                    Text("5yindaoKEY", "The item shop"),
                    Text("4yindaoKEY", "The hero list"),
                    Text("Send_250001", "Patrol the Village"),
                    Text("Send_250002", "Escort the Merchant"),
                    Text("Send_250003", "Scout the Pine Wood"),
                    Text("Send_250004", "Guard the Ford"),
                    Text("Send_250005", "Hold the Border Keep"),
                    Text("Send_250006", "Search the Old Mill"),
                    Text("Item_127019", "Card Ticket"),
                    Text("Item_127019_desc", "A seat at the card table."),
                    Text("Jeu_1", "Bronze "),
                    Text("paishenname1", "Knight"),
                    Text("paishenname2", "Mage"),
                    Text("paishenname3", "Hunter"),
                    Text("paishenname4", "Rogue"),
                    Text("paishenname5", "Priest"),
                    Text("paishenname6", "King"),
                    Text("PVP_Rule", "Beat a player ranked above you to take their rank. Five fights a day."),
                    Text("Rogue_1401", "The Border Catacombs"),
                    Text("RogueBoss_1401", "The Bone Warden"),
                    Text("Item_2", "Stamina"),
                    Text("Item_2_desc", "Spent to fight on the map."),
                    Text("Activity_180907061", "Daily Sign-in"),
                    Text("Activity_180907062", "Seven-day Sign-in"),
                    Text("Activity_180907063", "Level Rewards"),
                    Text("Activity_180907064", "Growth Fund"),
                    Text("Activity_180907064_desc", "Buy the fund once; each level tier pays diamonds."),
                    Text("Activity_180907065", "First Recharge"),
                    Text("Activity_180907066", "Continuous Recharge"),
                    Text("Activity_180907067", "Daily Recharge"),
                    Text("Activity_180907068", "Accumulated Recharge"),
                    Text("Activity_180907069", "Stamina Feast"),
                    Text("Activity_180907069_desc", "Claim 30 stamina once a day."),
                    Text("Activity_180907070", "Month Cards"),
                    Text("Activity_180907071", "Power Race"),
                    Text("Activity_180907072", "Level Race"),
                    Text("Activity_180907081", "Festival Exchange"),
                    Text("Activity_180907082", "Festival Materials"),
                    Text("Activity_180907083", "Festival Shop"),
                    Text("Activity_180907091", "Seven-day Bargain"),
                    Text("TokenShop_270001", "Small Month Card"),
                    Text("TokenShop_270002", "Big Month Card"),
                    Text("TokenShop_270003", "60 Diamonds"),
                    Text("TokenShop_280001", "Starter Pack"),
                },
            });
            Write("doll", new DOLL_ARRAY
            {
                items =
                {
                    // The claw machine's prizes; type picks the doll's look and how the prize
                    // shows (3 doll coins, 4 gold, else the item `rewards`). The fallback doll
                    // of an empty grab is an id from 1 to the row count less one.
                    new DOLL { id = 1, type = 0, rewards = 127008, num = 1, weight = 30 },
                    new DOLL { id = 2, type = 1, rewards = 127016, num = 1, weight = 30 },
                    new DOLL { id = 3, type = 2, rewards = 127008, num = 5, weight = 20 },
                    new DOLL { id = 4, type = 3, rewards = 0, num = 10, weight = 10 },
                    new DOLL { id = 5, type = 4, rewards = 0, num = 500, weight = 10 },
                },
            });
            Write("effect", new EFFECT_ARRAY());
            Write("equiplevel", new EQUIPLEVEL_ARRAY
            {
                // Row L: from level L to L + 1 (levels 1 to 9, so 10 is the top).
                items =
                {
                    EquipLevel(1), EquipLevel(2), EquipLevel(3), EquipLevel(4), EquipLevel(5),
                    EquipLevel(6), EquipLevel(7), EquipLevel(8), EquipLevel(9),
                },
            });
            Write("equipmerge", new EQUIPMERGE_ARRAY
            {
                items =
                {
                    // The furnace's one recipe: leather armour from five weapon ore.
                    new EQUIPMERGE { id = 120002, name = Encoding.UTF8.GetBytes("Item_120002"), lv_ID = "127008", lv_num = "5", lv_gold = 200 },
                },
            });
            Write("fetter", new FETTER_ARRAY());
            Write("floor", new FLOOR_ARRAY
            {
                items =
                {
                    // The tower's floors, each opened by the one below; a fight costs a water
                    // drop (cost_day). monster is the boss the panel shows.
                    new FLOOR { mapid = 220001, name = "Floor_220001", monster = 180003, miaoshu = "Floor_220001_desc", item_show = "517002", power = 1000, cost_day = 1, unlock_map = 220002, position1 = 180001, position2 = 180003 },
                    new FLOOR { mapid = 220002, name = "Floor_220002", monster = 180003, miaoshu = "Floor_220001_desc", item_show = "517002", power = 1500, cost_day = 1, unlock_map = 220003, position1 = 180002, position2 = 180003 },
                    new FLOOR { mapid = 220003, name = "Floor_220003", monster = 180003, miaoshu = "Floor_220001_desc", item_show = "517002", power = 2000, cost_day = 1, unlock_map = 0, position1 = 180003, position2 = 180003 },
                },
            });
            Write("goddess", new GODDESS_ARRAY
            {
                items =
                {
                    // A goal of the goddess window: type 2, joining a guild.
                    new GODDESS { id = 1, type = 2, target = "1", reward_exp = "10", name_KEY = "Goddess_1" },
                },
            });
            Write("goddesslevel", new GODDESSLEVEL_ARRAY
            {
                items =
                {
                    // exp to the next level; the buff a level grants: type;owner;item, value, seconds
                    // (the GameServer stand-in's goddess rows).
                    new GODDESSLEVEL { level = 1, exp = 20, bufftype = "1;1;0", buffvalue = 5, duration = 3600 },
                    new GODDESSLEVEL { level = 2, exp = 50, bufftype = "2;1;110001", buffvalue = 5, duration = 3600 },
                    new GODDESSLEVEL { level = 3, exp = 100, bufftype = "3;1;0", buffvalue = 10, duration = 3600 },
                    new GODDESSLEVEL { level = 4, exp = 200, bufftype = "3;1;0", buffvalue = 15, duration = 3600 },
                },
            });
            Write("gamble", new GAMBLE_ARRAY
            {
                items =
                {
                    // The hero pool's heroes (type 1), each shown in the pool's carousel.
                    new GAMBLE { ID = 1, rewardid = 110001, type = 1, pool = 1, show = 1, weight = 1 },
                    new GAMBLE { ID = 2, rewardid = 110002, type = 1, pool = 1, show = 1, weight = 1 },
                    new GAMBLE { ID = 3, rewardid = 110003, type = 1, pool = 1, show = 1, weight = 1 },
                    new GAMBLE { ID = 4, rewardid = 116001, type = 1, pool = 1, show = 1, weight = 1 },
                    new GAMBLE { ID = 5, rewardid = 116002, type = 1, pool = 1, show = 1, weight = 1 },
                },
            });
            Write("gamble_set", new GAMBLE_SET_ARRAY
            {
                items =
                {
                    new GAMBLE_SET { pool_id = 1, card_pool_img = "pool_1", card_pool_icon = "pool_icon_1", introduce_img = "pool_intro_1" },
                },
            });
            Write("goodsitem_info", new GOODSITEM_INFO_ARRAY
            {
                items =
                {
                    // bag_type 1 equipment (part 5 the weapon), 2 consumables.
                    new GOODSITEM_INFO { ID = 120001, name_str = "Item_120001", desc = "Item_120001_desc", story_desc = "0", icon = "item_120001", sale = 100, part = 5, hero_type = 1, stack = 1, bag_type = 1, star = 1, order = 1, attack = 30, falling_type = "0", falling_value = "0", inc = "0" },
                    new GOODSITEM_INFO { ID = 127008, name_str = "Item_127008", desc = "Item_127008_desc", story_desc = "0", icon = "item_127008", sale = 10, stack = 999, bag_type = 2, star = 1, order = 1, falling_type = "0", falling_value = "0", inc = "0" },
                    new GOODSITEM_INFO { ID = 120002, name_str = "Item_120002", desc = "Item_120002_desc", story_desc = "Item_120002_story", icon = "item_120002", sale = 120, part = 1, stack = 1, bag_type = 1, star = 1, order = 2, def = 20, def_add = 3f, hp = 100, hp_add = 10f, falling_type = "0", falling_value = "0", inc = "0" },
                    // 3 hero chips (camp_ef the hero, camp_ef_num the chips one takes; dropped
                    // at the first stage), 4 runes (part 9 attack, 10 defence).
                    new GOODSITEM_INFO { ID = 128001, name_str = "Item_128001", desc = "Item_128001_desc", story_desc = "0", icon = "item_128001", sale = 5, stack = 999, bag_type = 2, star = 1, order = 1, falling_type = "0", falling_value = "0", inc = "0" },
                    new GOODSITEM_INFO { ID = 130001, name_str = "Item_130001", desc = "Item_130001_desc", story_desc = "0", icon = "item_130001", sale = 20, stack = 999, bag_type = 3, star = 1, order = 1, camp_ef = 110001, camp_ef_num = 10, falling_type = "1", falling_value = "170001", inc = "0" },
                    new GOODSITEM_INFO { ID = 140001, name_str = "Item_140001", desc = "Item_140001_desc", story_desc = "0", icon = "item_140001", sale = 50, part = 9, stack = 1, bag_type = 4, star = 1, order = 2, attack = 10, attack_add = 2f, falling_type = "0", falling_value = "0", inc = "0" },
                    new GOODSITEM_INFO { ID = 140002, name_str = "Item_140002", desc = "Item_140002_desc", story_desc = "0", icon = "item_140002", sale = 30, part = 10, stack = 1, bag_type = 4, star = 1, order = 1, def = 8, def_add = 2f, falling_type = "0", falling_value = "0", inc = "0" },
                    new GOODSITEM_INFO { ID = 127019, name_str = "Item_127019", desc = "Item_127019_desc", story_desc = "0", icon = "item_127019", sale = 0, stack = 999, bag_type = 2, star = 1, order = 1, falling_type = "0", falling_value = "0", inc = "0" },
                    // item_num 6 gives a hero experience, 8 feeds an aura (devour).
                    new GOODSITEM_INFO { ID = 127001, name_str = "Item_127001", desc = "Item_127001_desc", story_desc = "0", icon = "item_127001", sale = 10, stack = 999, bag_type = 2, item_num = 6, star = 1, order = 1, falling_type = "0", falling_value = "0", inc = "0" },
                    new GOODSITEM_INFO { ID = 127002, name_str = "Item_127002", desc = "Item_127002_desc", story_desc = "0", icon = "item_127002", sale = 10, stack = 999, bag_type = 2, star = 2, order = 2, falling_type = "0", falling_value = "0", inc = "0" },
                    new GOODSITEM_INFO { ID = 127007, name_str = "Item_127007", desc = "Item_127007_desc", story_desc = "0", icon = "item_127007", sale = 10, stack = 999, bag_type = 2, item_num = 8, star = 3, order = 3, falling_type = "0", falling_value = "0", inc = "0" },
                    new GOODSITEM_INFO { ID = 127018, name_str = "Item_127018", desc = "Item_127018_desc", story_desc = "0", icon = "item_127018", sale = 0, stack = 999, bag_type = 2, star = 3, order = 3, falling_type = "0", falling_value = "0", inc = "0" },
                    // Id 2 is stamina (ItemType.Stamina), as the compose popup shows a stamina
                    // claim.
                    new GOODSITEM_INFO { ID = 2, name_str = "Item_2", desc = "Item_2_desc", story_desc = "0", icon = "item_2", sale = 0, stack = 999, bag_type = 0, star = 1, order = 1, falling_type = "0", falling_value = "0", inc = "0" },
                    new GOODSITEM_INFO { ID = 127016, name_str = "Item_127016", desc = "Item_127016_desc", story_desc = "0", icon = "item_127016", sale = 0, stack = 999, bag_type = 2, star = 2, order = 1, falling_type = "0", falling_value = "0", inc = "0" },
                },
            });
            Write("guildboss", new GUILDBOSS_ARRAY
            {
                // The boss of every guild: its monster (position1) and the fights a day.
                items = { new GUILDBOSS { mapid = 1, level = 10, name = "GuildBoss_1", icon = "guildboss_1", buildlevel = 1, cost_day = 2, position1 = 180003, reward = "0" } },
            });
            Write("guildbossrank", new GUILDBOSSRANK_ARRAY());
            Write("guildbuff", new GUILDBUFF_ARRAY
            {
                items =
                {
                    // Buffs of the buff hall (building 5): the hall's level that opens each, minutes.
                    new GUILDBUFF { ID = 1, name_str = "GuildBuff_1", icon = "guildbuff_1", level = 1, name_discrb = "GuildBuff_1_desc", buffup = 5, min = 60 },
                    new GUILDBUFF { ID = 2, name_str = "GuildBuff_2", icon = "guildbuff_2", level = 2, name_discrb = "GuildBuff_2_desc", buffup = 5, min = 60 },
                },
            });
            Write("guildbuild", new GUILDBUILD_ARRAY
            {
                // A building's levels: the exp to the next (100 × level), buffs at once, shop refreshes.
                items =
                {
                    new GUILDBUILD { level = 1, exp = 100, skill_num = 1, reset = 1 }, new GUILDBUILD { level = 2, exp = 200, skill_num = 1, reset = 2 },
                    new GUILDBUILD { level = 3, exp = 300, skill_num = 2, reset = 2 }, new GUILDBUILD { level = 4, exp = 400, skill_num = 2, reset = 3 },
                    new GUILDBUILD { level = 5, exp = 500, skill_num = 2, reset = 3 }, new GUILDBUILD { level = 6, exp = 600, skill_num = 3, reset = 4 },
                    new GUILDBUILD { level = 7, exp = 700, skill_num = 3, reset = 4 }, new GUILDBUILD { level = 8, exp = 800, skill_num = 3, reset = 5 },
                    new GUILDBUILD { level = 9, exp = 900, skill_num = 4, reset = 5 }, new GUILDBUILD { level = 10, exp = 1000, skill_num = 4, reset = 6 },
                },
            });
            Write("guildbuildcost", new GUILDBUILDCOST_ARRAY
            {
                items =
                {
                    // An investment: type 1 gold, 2 diamonds (the stand-in gives 20 and 100 exp).
                    new GUILDBUILDCOST { costid = 1, type = 1, money_num = 1000, reward = "0", desc = "GuildInvest_1" },
                    new GUILDBUILDCOST { costid = 2, type = 2, money_num = 50, reward = "0", desc = "GuildInvest_2" },
                },
            });
            Write("guildlevel", new GUILDLEVEL_ARRAY());
            Write("guildmap", new GUILDMAP_ARRAY
            {
                // The guild copies; their monsters are the map_info row of the same id.
                items = { new GUILDMAP { mapid = 240001, name = "GuildCopy_240001" } },
            });
            Write("guildproperty", new GUILDPROPERTY_ARRAY
            {
                items =
                {
                    // The guild skills: the guild level that opens each and the attribute it raises
                    // (tenths of a percent, and per level).
                    new GUILDPROPERTY { ID = 1, name_str = "GuildSkill_1", icon = "guildskill_1", level = 1, attack = 10, attack_add = 10 },
                    new GUILDPROPERTY { ID = 2, name_str = "GuildSkill_2", icon = "guildskill_2", level = 1, def = 10, def_add = 10 },
                    new GUILDPROPERTY { ID = 3, name_str = "GuildSkill_3", icon = "guildskill_3", level = 3, hp = 10, hp_add = 10 },
                },
            });
            Write("guildpropertylevel", new GUILDPROPERTYLEVEL_ARRAY
            {
                // Guild coins a skill level costs.
                items = { new GUILDPROPERTYLEVEL { level = 1, cost = 0 }, new GUILDPROPERTYLEVEL { level = 2, cost = 100 }, new GUILDPROPERTYLEVEL { level = 3, cost = 200 } },
            });
            Write("guildsign", new GUILDSIGN_ARRAY());
            Write("guildsignreward", new GUILDSIGNREWARD_ARRAY());
            Write("guildtask", new GUILDTASK_ARRAY
            {
                items =
                {
                    // Type 1 counts the guild's fights won, 2 its investments; item_show is the
                    // reward a member claims (REWARD ids). A stand-in guild stays at level 1.
                    new GUILDTASK { taskid = 1, type = 1, target = 5, times = 5, icon = "guildtask_1", name_key = "GuildTask_1", dec_key = "GuildTask_1_desc", item_show = "1500001", level = 1 },
                    new GUILDTASK { taskid = 2, type = 2, target = 3, times = 3, icon = "guildtask_2", name_key = "GuildTask_2", dec_key = "GuildTask_2_desc", item_show = "1500002", level = 1 },
                },
            });
            Write("hero_info", new HERO_INFO_ARRAY
            {
                items =
                {
                    new HERO_INFO { id = 110001, career = 1, name_key = "Hero_110001", race = 1, icon = "hero_110001", file = 1001, card = "card_110001", intro = "Hero_110001_intro", un_lock_str = "0", handbook = 1, star = 1, heromutex = 11, order = 1, hero_type = 1, energy_slot = 1, attack = 120, mattck = 20, def = 80, mdef = 50, hp = 1200, speed = 95, hit = 90, baoji = 5, baojidm = 150, shanbi = 5, energy = 100, attack_add = 12f, mattck_add = 2f, def_add = 8f, mdef_add = 5f, hp_add = 120f, speed_add = 1f, fetter = "0", skill_str = "310011;310012;310013", race_skill = 310014, aidatexiao = "0", pugongtexiao = "0", player_design = "0", poker = 1 },
                    new HERO_INFO { id = 110002, career = 2, name_key = "Hero_110002", race = 2, icon = "hero_110002", file = 1002, card = "card_110002", intro = "Hero_110002_intro", un_lock_str = "0", handbook = 2, star = 1, heromutex = 12, order = 1, hero_type = 1, energy_slot = 1, attack = 20, mattck = 130, def = 40, mdef = 70, hp = 850, speed = 100, hit = 95, baoji = 5, baojidm = 150, shanbi = 5, energy = 100, attack_add = 2f, mattck_add = 13f, def_add = 4f, mdef_add = 7f, hp_add = 85f, speed_add = 1f, fetter = "0", skill_str = "310021;310022;310023", race_skill = 310024, aidatexiao = "0", pugongtexiao = "0", player_design = "0", poker = 12 },
                    new HERO_INFO { id = 110003, career = 3, name_key = "Hero_110003", race = 3, icon = "hero_110003", file = 1003, card = "card_110003", intro = "Hero_110003_intro", un_lock_str = "0", handbook = 3, star = 1, heromutex = 13, order = 1, hero_type = 1, energy_slot = 1, attack = 110, mattck = 20, def = 50, mdef = 40, hp = 950, speed = 110, hit = 100, baoji = 10, baojidm = 150, shanbi = 8, energy = 100, attack_add = 11f, mattck_add = 2f, def_add = 5f, mdef_add = 4f, hp_add = 95f, speed_add = 1f, fetter = "0", skill_str = "310031;310032;310033", race_skill = 310034, aidatexiao = "0", pugongtexiao = "0", player_design = "0", poker = 13 },
                    // Aria one star up (heromerge), and two heroes of six stars whose auras can be
                    // devoured; their poker cards widen the poker deck.
                    new HERO_INFO { id = 110011, career = 1, name_key = "Hero_110011", race = 1, icon = "hero_110001", file = 1001, card = "card_110001", intro = "Hero_110001_intro", un_lock_str = "0", handbook = 1, star = 2, heromutex = 11, order = 1, hero_type = 1, energy_slot = 1, attack = 140, mattck = 25, def = 95, mdef = 60, hp = 1400, speed = 96, hit = 90, baoji = 5, baojidm = 150, shanbi = 5, energy = 100, attack_add = 14f, mattck_add = 2f, def_add = 9f, mdef_add = 6f, hp_add = 140f, speed_add = 1f, fetter = "0", skill_str = "310011;310012;310013", race_skill = 310014, aidatexiao = "0", pugongtexiao = "0", player_design = "0" },
                    new HERO_INFO { id = 116001, career = 1, name_key = "Hero_116001", race = 4, icon = "hero_116001", file = 1601, card = "card_116001", intro = "Hero_116001_intro", un_lock_str = "0", handbook = 4, star = 6, order = 3, heromutex = 1, hero_type = 1, energy_slot = 1, attack = 300, mattck = 50, def = 200, mdef = 120, hp = 3000, speed = 105, hit = 100, baoji = 10, baojidm = 160, shanbi = 8, energy = 100, attack_add = 30f, mattck_add = 5f, def_add = 20f, mdef_add = 12f, hp_add = 300f, speed_add = 1f, fetter = "0", skill_str = "316011;316012;316013", race_skill = 310014, aidatexiao = "0", pugongtexiao = "0", player_design = "0", poker = 7 },
                    new HERO_INFO { id = 116002, career = 2, name_key = "Hero_116002", race = 5, icon = "hero_116002", file = 1602, card = "card_116002", intro = "Hero_116002_intro", un_lock_str = "0", handbook = 5, star = 6, order = 3, heromutex = 2, hero_type = 1, energy_slot = 1, attack = 60, mattck = 320, def = 110, mdef = 190, hp = 2600, speed = 108, hit = 100, baoji = 10, baojidm = 160, shanbi = 8, energy = 100, attack_add = 6f, mattck_add = 32f, def_add = 11f, mdef_add = 19f, hp_add = 260f, speed_add = 1f, fetter = "0", skill_str = "316021;316022;316023", race_skill = 310024, aidatexiao = "0", pugongtexiao = "0", player_design = "0", poker = 9 },
                },
            });
            Write("heroeat", new HEROEAT_ARRAY
            {
                items =
                {
                    // Each aura level: one hero, one aura stone and 1000 gold.
                    new HEROEAT { id = 1, lv_ID = "127007", lv_num = "1", hero_num = 1, lv_gold = 1000, attack = 10f, mattck = 10f },
                    new HEROEAT { id = 2, lv_ID = "127007", lv_num = "1", hero_num = 1, lv_gold = 1000, attack = 20f, mattck = 20f },
                },
            });
            Write("herogold", new HEROGOLD_ARRAY());
            Write("herolevel", new HEROLEVEL_ARRAY
            {
                items =
                {
                    // Level 1 is broken through with two break stones and 1000 gold.
                    new HEROLEVEL { level = 1, exp = 100, lv_ID = "127002", lv_num = "2", lv_gold = 1000 },
                    new HEROLEVEL { level = 2, exp = 200, lv_ID = "0", lv_num = "0" },
                    new HEROLEVEL { level = 3, exp = 300, lv_ID = "0", lv_num = "0" },
                    new HEROLEVEL { level = 4, exp = 400, lv_ID = "0", lv_num = "0" },
                    new HEROLEVEL { level = 5, exp = 500, lv_ID = "0", lv_num = "0" },
                    new HEROLEVEL { level = 6, exp = 600, lv_ID = "0", lv_num = "0" },
                    new HEROLEVEL { level = 7, exp = 700, lv_ID = "0", lv_num = "0" },
                    new HEROLEVEL { level = 8, exp = 800, lv_ID = "0", lv_num = "0" },
                    new HEROLEVEL { level = 9, exp = 900, lv_ID = "0", lv_num = "0" },
                    new HEROLEVEL { level = 10, exp = 1000, lv_ID = "0", lv_num = "0" },
                    new HEROLEVEL { level = 11, exp = 1100, lv_ID = "0", lv_num = "0" },
                },
            });
            Write("heromerge", new HEROMERGE_ARRAY
            {
                items =
                {
                    // Aria one star up: one more Aria, one other hero, 2000 gold.
                    new HEROMERGE { ID = 110001, star = 110011, lv_num = "1", lv_gold = 2000, lv_item = "0", item_num = "0" },
                },
            });
            Write("image", new IMAGE_ARRAY
            {
                items =
                {
                    // type 2 heads, type 1 frames.
                    new IMAGE { id = 230001, type = 2, namekey = "Image_230001", deckey = "Image_230001_desc", path = "head_230001" },
                    new IMAGE { id = 240001, type = 1, namekey = "Image_240001", deckey = "Image_240001_desc", path = "frame_240001" },
                    // type 3 guild emblems.
                    new IMAGE { id = 250001, type = 3, namekey = "Image_250001", deckey = "Image_250001", path = "guild_250001" },
                    new IMAGE { id = 250002, type = 3, namekey = "Image_250002", deckey = "Image_250002", path = "guild_250002" },
                    new IMAGE { id = 230002, type = 2, namekey = "Image_230002", deckey = "Image_230002_desc", path = "head_230002" },
                    new IMAGE { id = 240002, type = 1, namekey = "Image_240002", deckey = "Image_240002_desc", path = "frame_240002" },
                },
            });
            Write("jeu", new JEU_ARRAY
            {
                items =
                {
                    // Poker grades: grade n is row n + 1.
                    new JEU { id = 1, start = 0, item_show = "0", namekey = "Jeu_1" },
                },
            });
            Write("itemshop", new ITEMSHOP_ARRAY
            {
                items =
                {
                    // shoptype = ShopEnum (1 items, 2 black market, 3 runes, 5 equipment, 6 guild,
                    // 7 heroes), pricetype = Bag_enmu (1 gold, 2 diamonds, 4 rune chips, 5
                    // equipment coins, 6 guild coins, 7 hero coins); limitbuy 0 is no limit.
                    new ITEMSHOP { id = 250101, itemid = 127008, shoptype = 1, pricetype = 1, sellnum = 5, price = 500, limitbuy = 0, sort = 1 },
                    new ITEMSHOP { id = 250102, itemid = 127016, shoptype = 1, pricetype = 2, sellnum = 1, price = 50, limitbuy = 2, sort = 2 },
                    new ITEMSHOP { id = 250201, itemid = 120001, shoptype = 2, pricetype = 2, sellnum = 1, price = 600, limitbuy = 1, sort = 1, hot = 1 },
                    new ITEMSHOP { id = 250301, itemid = 127008, shoptype = 3, pricetype = 4, sellnum = 1, price = 10, limitbuy = 0, sort = 1 },
                    new ITEMSHOP { id = 250501, itemid = 120001, shoptype = 5, pricetype = 5, sellnum = 1, price = 100, limitbuy = 0, sort = 1 },
                    new ITEMSHOP { id = 250601, itemid = 127008, shoptype = 6, pricetype = 6, sellnum = 1, price = 20, limitbuy = 0, sort = 1 },
                    new ITEMSHOP { id = 250701, itemid = 127016, shoptype = 7, pricetype = 7, sellnum = 1, price = 20, limitbuy = 0, sort = 1 },
                },
            });
            Write("map_info", new MAP_INFO_ARRAY
            {
                items =
                {
                    // The first chapter's five stages of type 1, each unlocking the next.
                    Stage(170001, 1, "-400;-60", "170002"),
                    Stage(170002, 2, "-200;40", "170003"),
                    Stage(170003, 3, "0;-40", "170004"),
                    Stage(170004, 4, "200;60", "170005"),
                    Stage(170005, 5, "400;0", "170006"),
                    Stage(170006, 1, "-300;0", "170007", 2),
                    Stage(170007, 2, "300;0", "0", 2),
                    // The copies' maps (ACTIVEMAP of the same id): their monsters, type 4 (no
                    // chapter map shows them).
                    CopyMap(230001, 180001, 180002, 0),
                    CopyMap(230002, 180001, 180002, 180001),
                    CopyMap(230003, 180002, 180002, 180003),
                    CopyMap(230007, 180001, 180001, 0),
                    CopyMap(230013, 180002, 180002, 0),
                    CopyMap(230019, 180001, 180002, 0),
                    CopyMap(230024, 180001, 180002, 0),
                    CopyMap(230029, 180001, 180002, 0),
                    CopyMap(230034, 180001, 180002, 0),
                    CopyMap(230039, 180003, 0, 0),
                    CopyMap(230040, 180003, 0, 0),
                    // The guild copy (guildmap of the same id).
                    CopyMap(240001, 180001, 180002, 0),
                },
            });
            Write("modelsize", new MODELSIZE_ARRAY
            {
                items =
                {
                    Model(1001, "Aria"),
                    Model(1002, "Bren"),
                    Model(1003, "Cale"),
                    Model(1601, "Dara"),
                    Model(1602, "Eske"),
                    Model(2001, "Gate Guard"),
                    Model(2002, "Mill Archer"),
                    Model(2003, "Keep Captain"),
                },
            });
            Write("monster_info", new MONSTER_INFO_ARRAY
            {
                items =
                {
                    // The enemies of the first chapter's stages (map_info position1..3): two
                    // soldiers and their captain, a boss.
                    Monster(180001, "Monster_180001", 2001, 40, 30, 400, 0),
                    Monster(180002, "Monster_180002", 2002, 50, 20, 350, 0),
                    Monster(180003, "Monster_180003", 2003, 60, 40, 900, 1),
                },
            });
            Write("newplayer", new NEWPLAYER_ARRAY
            {
                items =
                {
                    // The first fight's steps (chapter 1): talk tapped on, then the new role's
                    // name confirmed. 13, where a guide left below it goes on, and 131, the step
                    // the client reports when the guide is over, greet the role on the main panel.
                    Guide(1, 1, "GUICombatPanel", "0", 7),
                    Guide(7, 1, "GUICombatPanel", "0", 8),
                    Guide(8, 1, "GUICombatPanel", "0", 10),
                    Guide(10, 1, "GUICombatPanel", "0", 12),
                    Guide(12, 1, "GUICreateUserPopUp", "ConfirmBtn", 13),
                    Guide(13, 2, "UIMainPanel", "0", 131),
                    Guide(131, 2, "UIMainPanel", "0", 0),
                },
            });
            Write("primary_path", new PRIMARY_PATH_ARRAY
            {
                items =
                {
                    // "Get stronger" tips: each open_type condition (1 level at least, 14 level
                    // below, 5 a team hero below the player's level) with its type_value; guidance
                    // the screens offered (14 rune equip, 15 idle map, 10 draw cards, 5 item shop).
                    new PRIMARY_PATH { primary_id = 1, open_type = "1", type_value = "1", guidance = "14;15", typeKEY = "Path_1", typeDECKEY = "Path_1_des", weight = "10" },
                    new PRIMARY_PATH { primary_id = 2, open_type = "14", type_value = "10", guidance = "15", typeKEY = "Path_2", typeDECKEY = "Path_2_des", weight = "10" },
                    new PRIMARY_PATH { primary_id = 3, open_type = "1;14", type_value = "1;10", guidance = "10;5", typeKEY = "Path_3", typeDECKEY = "Path_3_des", weight = "10" },
                    new PRIMARY_PATH { primary_id = 4, open_type = "5", type_value = "0", guidance = "4", typeKEY = "Path_4", typeDECKEY = "Path_4_des", weight = "10" },
                },
            });
            Write("pvprobot", new PVPROBOT_ARRAY
            {
                items =
                {
                    // The arena's robots, by the rank they hold (robotid).
                    Robot(1, "Ivo", 9000), Robot(2, "Juna", 7000), Robot(3, "Kael", 5000), Robot(4, "Lise", 3000), Robot(5, "Moro", 1500), Robot(6, "Nell", 800), Robot(7, "Oda", 500),
                },
            });
            Write("reward", new REWARD_ARRAY
            {
                items =
                {
                    // type 1 an item (item, reward_num), 2 gold, 3 diamonds (reward_num).
                    // The quests' awards.
                    new REWARD { ID = 130101, type = 2, reward_num = "100" },
                    new REWARD { ID = 130102, type = 3, reward_num = "20" },
                    new REWARD { ID = 130103, type = 2, reward_num = "1000" },
                    // The dispatch tasks' rewards.
                    new REWARD { ID = 130111, type = 2, reward_num = "500" },
                    new REWARD { ID = 130112, type = 3, reward_num = "20" },
                    new REWARD { ID = 130113, type = 1, item = "127008", reward_num = "5" },
                    new REWARD { ID = 130114, type = 2, reward_num = "300" },
                    new REWARD { ID = 130115, type = 2, reward_num = "3000" },
                    new REWARD { ID = 130116, type = 2, reward_num = "2000" },
                    // A stage's idle gains a minute (type 4 user exp, type 2 gold; map_info
                    // hang_reward), its drop preview (type 1 items; item_show, item_reward) and
                    // the hero exp of a sweep (type 6).
                    new REWARD { ID = 517001, type = 4, item = "0", odds = "0", type_num = 1, reward_num = "10" },
                    new REWARD { ID = 517002, type = 2, item = "0", odds = "0", type_num = 1, reward_num = "20" },
                    new REWARD { ID = 517003, type = 1, item = "127008", odds = "100", type_num = 1, reward_num = "1" },
                    new REWARD { ID = 517004, type = 6, item = "0", odds = "0", type_num = 1, reward_num = "50" },
                    // A chapter's star chest (chapter star10, star20, star30): diamonds.
                    new REWARD { ID = 517005, type = 3, item = "0", odds = "0", type_num = 1, reward_num = "20" },
                    // type 1 items (item ids and counts), 2 gold, 3 diamonds, 5 stamina.
                    new REWARD { ID = 260001, type = 3, item = "0", odds = "0", reward_num = "20" },
                    new REWARD { ID = 260002, type = 2, item = "0", odds = "0", reward_num = "1000" },
                    new REWARD { ID = 260003, type = 1, item = "127008", odds = "0", reward_num = "5" },
                    new REWARD { ID = 260004, type = 3, item = "0", odds = "0", reward_num = "100" },
                    new REWARD { ID = 260005, type = 3, item = "0", odds = "0", reward_num = "200" },
                    new REWARD { ID = 260006, type = 5, item = "0", odds = "0", reward_num = "30" },
                    new REWARD { ID = 260007, type = 3, item = "0", odds = "0", reward_num = "100" },
                    new REWARD { ID = 260008, type = 3, item = "0", odds = "0", reward_num = "300" },
                    new REWARD { ID = 260009, type = 3, item = "0", odds = "0", reward_num = "60" },
                    new REWARD { ID = 260010, type = 1, item = "120001", odds = "0", reward_num = "1" },
                    // The rogue-like chapter's drops: gold (type 2) and two items (type 1).
                    new REWARD { ID = 1400001, type = 2, item = "0", odds = "0", type_num = 1, reward_num = "500" },
                    new REWARD { ID = 1400002, type = 1, item = "127008;127016", odds = "0", type_num = 1, reward_num = "1;1" },
                    // The guild tasks' rewards: gold.
                    new REWARD { ID = 1500001, type = 2, item = "0", odds = "0", type_num = 1, reward_num = "2000" },
                    new REWARD { ID = 1500002, type = 2, item = "0", odds = "0", type_num = 1, reward_num = "1500" },
                },
            });
            Write("roguelike", new ROGUELIKE_ARRAY
            {
                items =
                {
                    // The rogue-like copy of chapter 1: open at level 25, six stamina a room; the
                    // monster and the boss that its map shows, the buff of its buff cell, the
                    // rewards of its box and its boss.
                    new ROGUELIKE
                    {
                        id = 1401, chapterid = 1, floor = 1, unlock = 25, cost_day = 6, unlock_map = 0, power = "1000", chessboard = "0",
                        square_weight = "0", smog_weight = "0", smog_debuff = "0", debuff_weight = "0", debuff_twice = "0",
                        smog_monster1 = "0", smog_monster2 = "0", smog_monster3 = "0", smog_reward = "1400001", smogreward_weight = "0",
                        buff = "340001", buff_weight = "0", buff_twice = "0", boss = "180003", boss_reward = "1400002", boss_weight = "0",
                        monster1 = "180001", monster2 = "0", monster3 = "0", monster_reward = "1400001", monster_weight = "0",
                        box_reward = "1400002", box_weight = "0", boss_picture = "boss_1401", mapname_key = "Rogue_1401", bosswname_key = "RogueBoss_1401",
                    },
                },
            });
            Write("rune", new RUNE_ARRAY());
            Write("runelevel", new RUNELEVEL_ARRAY
            {
                // The experience to the next level and the gold of one strengthening (levels 1
                // to 3, so 4 is the top).
                items =
                {
                    new RUNELEVEL { level = 1, exp = "100", gold = "100" },
                    new RUNELEVEL { level = 2, exp = "200", gold = "150" },
                    new RUNELEVEL { level = 3, exp = "300", gold = "200" },
                },
            });
            Write("scenario", new SCENARIO_ARRAY());
            Write("send", new SEND_ARRAY
            {
                items =
                {
                    // The dispatch board's tasks (250001-250004) and the tasks of the two tickets
                    // (250005, 250006): time in seconds, num heroes, their power, racenum of race.
                    Dispatch(250001, 1, 3600, 1, 50, 0, 0, 130111),
                    Dispatch(250002, 2, 7200, 2, 100, 1, 1, 130112),
                    Dispatch(250003, 3, 14400, 3, 200, 0, 0, 130113),
                    Dispatch(250004, 1, 3600, 1, 50, 0, 0, 130114),
                    Dispatch(250005, 4, 259200, 2, 300, 0, 0, 130115),
                    Dispatch(250006, 2, 7200, 1, 100, 0, 0, 130116),
                },
            });
            Write("setting", new SETTING_ARRAY
            {
                items =
                {
                    new SETTING { id = 1, value = "120" },            // stamina cap
                    new SETTING { id = 14, value = "21" },            // hour of the shops' daily restock
                    new SETTING { id = 15, value = "2;3;5" },         // free restocks a day, by month card (none, small, big)
                    new SETTING { id = 16, value = "20;50;100" },     // diamonds per paid restock, by restock of the day
                    new SETTING { id = 54, value = "300" },           // diamonds for the growth fund
                    new SETTING { id = 2, value = "6" },              // minutes per stamina point
                    new SETTING { id = 18, value = "10" },            // dispatch speed-up: minutes per diamond
                    new SETTING { id = 21, value = "10" },            // dispatch board refresh: diamonds per open task
                    new SETTING { id = 30, value = "30" },            // minutes between free draws
                    new SETTING { id = 56, value = "100;100" },       // diamonds for one draw, by pool
                    new SETTING { id = 57, value = "900;900" },       // diamonds for ten draws, by pool
                    new SETTING { id = 60, value = "1" },             // level to comment in the hero archive
                    new SETTING { id = 7, value = "5" },              // attempts a day at a stage of type 1
                    new SETTING { id = 8, value = "3" },              // … of type 2
                    new SETTING { id = 9, value = "3" },              // … of type 3
                    new SETTING { id = 13, value = "20;50;100" },     // diamonds an attempt, by stage type
                    new SETTING { id = 105, value = "10" },           // diamonds a water drop of the tower
                    new SETTING { id = 23, value = "1;5;10;15;20;25" }, // level each outside-fetter slot opens at
                    new SETTING { id = 24, value = "3;3;3;2;2;2;2;1;1" }, // daily attempts per copy slot
                    new SETTING { id = 31, value = "8" },             // dispatch tasks at most
                    new SETTING { id = 33, value = "100" },           // diamonds for a new nickname
                    new SETTING { id = 61, value = "10" },            // seconds before a "get stronger" tip can be rerolled again
                    new SETTING { id = 63, value = "50;50;100;100;200" }, // diamonds per stamina purchase, by purchase of the day
                    new SETTING { id = 65, value = "5" },             // stamina purchases a day
                    new SETTING { id = 72, value = "30" },            // guild member cap
                    new SETTING { id = 82, value = "50" },            // friends at most
                    new SETTING { id = 83, value = "20" },            // blocked players at most
                    // The sprites of the goddess buff types 1-8.
                    new SETTING { id = 87, value = "goddessbuff_1" }, new SETTING { id = 88, value = "goddessbuff_2" },
                    new SETTING { id = 89, value = "goddessbuff_3" }, new SETTING { id = 90, value = "goddessbuff_4" },
                    new SETTING { id = 91, value = "goddessbuff_5" }, new SETTING { id = 92, value = "goddessbuff_6" },
                    new SETTING { id = 93, value = "goddessbuff_7" }, new SETTING { id = 94, value = "goddessbuff_8" },
                    // The item source icons (UIGetWayItem): shops 1-10, stages 11, event maps 12-15, floors 16.
                    new SETTING { id = 69, value = "way_1;way_2;way_3;way_4;way_5;way_6;way_7;way_8;way_9;way_10;way_stage;way_event1;way_event2;way_event3;way_event4;way_floor" },
                    new SETTING { id = 32, value = "5" },             // diamonds per claw machine coin
                    new SETTING { id = 34, value = "1440" },          // minutes between free claw plays
                    new SETTING { id = 35, value = "10;90" },         // claw machine coins for one play; for ten
                    new SETTING { id = 47, value = "5" },             // arena fights a day
                    new SETTING { id = 70, value = "PVP_Rule" },      // text key of the arena rules
                    new SETTING { id = 98, value = "1000" },          // gold per poker ticket
                    new SETTING { id = 102, value = "30" },           // seconds a rogue-like match waits before making a room
                },
            });
            Write("skill_info", new SKILL_INFO_ARRAY
            {
                items =
                {
                    // Each hero's three skills (hero_info skill_str): its own skill, its passive
                    // and its ultimate.
                    Skill(310011, 1), Skill(310012, 1), Skill(310013, 2),
                    Skill(310021, 1), Skill(310022, 1), Skill(310023, 2),
                    Skill(310031, 1), Skill(310032, 1), Skill(310033, 2),
                    // The race skills (hero_info race_skill) the hero screens show.
                    Skill(310014, 3), Skill(310024, 3), Skill(310034, 3),
                    // The six-star heroes' ultimates are auras (skl_type 6) adding to their attributes.
                    Skill(316011, 1), Skill(316012, 1), Aura(316013),
                    Skill(316021, 1), Skill(316022, 1), Aura(316023),
                    // The rogue-like buff cell's buff.
                    Buff(340001, 20),
                },
            });
            Write("skilladd", new SKILLADD_ARRAY
            {
                items =
                {
                    // What each hero skill gains a level (nothing but its level here).
                    new SKILLADD { ID = 310011, buff_nature_value = "0" },
                    new SKILLADD { ID = 310012, buff_nature_value = "0" },
                    new SKILLADD { ID = 310013, buff_nature_value = "0" },
                    new SKILLADD { ID = 310021, buff_nature_value = "0" },
                    new SKILLADD { ID = 310022, buff_nature_value = "0" },
                    new SKILLADD { ID = 310023, buff_nature_value = "0" },
                    new SKILLADD { ID = 310031, buff_nature_value = "0" },
                    new SKILLADD { ID = 310032, buff_nature_value = "0" },
                    new SKILLADD { ID = 310033, buff_nature_value = "0" },
                    new SKILLADD { ID = 316011, buff_nature_value = "0" },
                    new SKILLADD { ID = 316012, buff_nature_value = "0" },
                    new SKILLADD { ID = 316013, buff_nature_value = "0" },
                    new SKILLADD { ID = 316021, buff_nature_value = "0" },
                    new SKILLADD { ID = 316022, buff_nature_value = "0" },
                    new SKILLADD { ID = 316023, buff_nature_value = "0" },
                },
            });
            Write("skilllevel", new SKILLLEVEL_ARRAY
            {
                items =
                {
                    // A skill's next level costs 100 gold a level.
                    new SKILLLEVEL { level = 1, lv_gold = 100 },
                    new SKILLLEVEL { level = 2, lv_gold = 200 },
                    new SKILLLEVEL { level = 3, lv_gold = 300 },
                    new SKILLLEVEL { level = 4, lv_gold = 400 },
                    new SKILLLEVEL { level = 5, lv_gold = 500 },
                },
            });
            Write("suit", new SUIT_ARRAY());
            Write("tokenshop", new TOKENSHOP_ARRAY
            {
                items =
                {
                    // shoptype 1 the real-money shop (270001/270002 the small and big month cards,
                    // the ids the code writes), 2 a time-limited pack; prices in hundredths.
                    Token(270001, 1, 3000, 3000, "260007", 0, 0),
                    Token(270002, 1, 9800, 9800, "260008", 0, 0),
                    Token(270003, 1, 600, 600, "260009", 6, 60),
                    Token(280001, 2, 600, 1800, "260001;260010", 0, 0),
                },
            });
            var userLevels = new USERLEVEL_ARRAY
            {
                items =
                {
                    // exp to the next level, stamina given on passing it (UIUserLevelPopup adds
                    // up the rows of the levels passed).
                    new USERLEVEL { level = 1, exp = 100, givepower = 10 },
                    new USERLEVEL { level = 2, exp = 200, givepower = 10 },
                    new USERLEVEL { level = 3, exp = 350, givepower = 10 },
                    new USERLEVEL { level = 4, exp = 550, givepower = 10 },
                    new USERLEVEL { level = 5, exp = 800, givepower = 20 },
                },
            };
            // The levels up to 40, where the functions that open latest stand.
            for (uint level = 6; level <= 40; level++) userLevels.items.Add(new USERLEVEL { level = level, exp = 200 * level, givepower = 20 });
            Write("userlevel", userLevels);
        }

        static PVPROBOT Robot(uint rank, string name, uint capacity)
        {
            return new PVPROBOT { robotid = rank, teamicon = 230001, teamframe = 240001, robotname = Encoding.UTF8.GetBytes(name), robotlevel = 20, robothero = "110001;110002", herolevel = 10, capacity = capacity };
        }

        // A novice guide step: its talk at the bottom (text Guide_<id>), pointing at the target
        // object of the page, or, with target "0", waiting for a tap on the talk.
        static NEWPLAYER Guide(uint id, uint chapter, string page, string target, uint next)
        {
            return new NEWPLAYER
            {
                id = id, chapterid = chapter, talklocation = 1, file_name = page, pageType = page.EndsWith("PopUp") ? 2u : 1u,
                architecture = target, microcheiria = target == "0" ? 0u : 1u, main_location = "0", str_cn = "Guide_" + id, next = next,
            };
        }

        static DESCRIBE_TEXT Text(string key, string text)
        {
            return new DESCRIBE_TEXT { KEY = key, CN = Encoding.UTF8.GetBytes(text) };
        }

        static ACTIVITY Activity(uint id, uint tab, uint festival, string condition, string reward, string param = "0", uint conditionType = 0)
        {
            return new ACTIVITY
            {
                id = id, tab_type = tab, festival_type = festival, name = "Activity_" + id, deckey = "Activity_" + id + "_desc",
                condition_type = conditionType, condition = condition, param = param, reward = reward,
            };
        }

        // Open from 2020 to 2099.
        static ACTIVITY_SET Running(uint id)
        {
            return new ACTIVITY_SET { activity_id = id, date1 = "2020-01-01 00:00:00", date2 = "2099-12-31 00:00:00" };
        }

        static TOKENSHOP Token(uint id, uint type, uint price, uint oldPrice, string reward, uint additional, uint first)
        {
            return new TOKENSHOP
            {
                id = id, shoptype = type, nameKEY = "TokenShop_" + id, iconimg = "token_" + id, price = price, oldprice = oldPrice,
                rewardid = reward, additional = additional, additional_caption = "0", first_acquire = first, exhibition = "0", xiaomi = "TokenShop_" + id,
            };
        }

        static SKILL_INFO Skill(uint id, int type)
        {
            // In a fight each hits the nearest foe in reach: the first (slot 0) is the plain
            // attack, once a second; the others hit harder on a cooldown. The second hero's hits
            // are magic (base_type 2), the others' physical. An attribute skill (type 6) grows from
            // the base attribute: from all of it, it would count its own addition.
            int slot = (int)(id % 10) - 1;
            return new SKILL_INFO
            {
                ID = id, skl_type = type, integrated_skl = "0", name_str = "Skill_" + id, desc = "0", space_skill = "0", buff_nature = "0", buff_nature_value = "0", special_takedamage = "0",
                target = 2, range = 1, attack_range = 2, skl_num = 1, hurt_times = 1, base_type = id / 10 % 10 == 2 ? 2 : 1, hurt_from = type == 6 ? 1 : 3, basehurt_type = 2,
                base_value = 100 + 50 * slot, skill_CD = 1f + 4f * slot, play_skill = 0.5f, ready_skill = 0.2f,
            };
        }

        // An aura (skl_type 6) adds to its hero's attributes and hits nothing.
        static SKILL_INFO Aura(uint id)
        {
            SKILL_INFO skill = Skill(id, 6);
            skill.base_type = 0;
            return skill;
        }

        // A rogue-like buff adds its value to an attribute of the heroes (buff_nature 1: HP) and
        // hits nothing.
        static SKILL_INFO Buff(uint id, int hp)
        {
            SKILL_INFO skill = Aura(id);
            skill.buff_nature = "1";
            skill.buff_nature_value = hp.ToString();
            return skill;
        }

        static MAP_INFO Stage(uint mapid, uint node, string coordinate, string unlock, uint chapter = 1)
        {
            return new MAP_INFO
            {
                mapid = mapid, chapterid = chapter, node = node, prefabs = "Map_" + mapid, name = "Map_" + mapid, icon = "map_" + mapid,
                coordinate = coordinate, preview = "0", monster = 0, type_str = 1, miaoshu = "0", cartoon = "0", stage_bg = "0",
                after_bg = "0", item_show = "517003;517004", item_reward = "517003", hang_reward = "517001;517002", cost_day = 6, unlock_map = unlock, BGname = "map_bg_1",
                position1 = 180001, position2 = 180002, position3 = node == 5 ? 180003u : 0u,
            };
        }

        static ACTIVEMAP Copy(uint mapid, uint chapter, uint type, string start, uint unlock)
        {
            return new ACTIVEMAP { mapid = mapid, chapterid = chapter, activetype = type, name = "Copy_" + mapid, start = start, unlock_map = unlock };
        }

        static MAP_INFO CopyMap(uint mapid, uint monster1, uint monster2, uint monster3)
        {
            MAP_INFO map = Stage(mapid, 1, "0;0", "0", 300);
            map.type_str = 4;
            map.position1 = monster1;
            map.position2 = monster2;
            map.position3 = monster3;
            return map;
        }

        static MONSTER_INFO Monster(uint id, string name, uint file, int attack, int def, int hp, uint boss)
        {
            return new MONSTER_INFO
            {
                monsterid = id, name_key = name, icon = "monster_" + id, file = file, level = 1f, hero_type = 1, attack = attack, mattck = attack,
                def = def, mdef = def, hp = hp, speed = 90f, hit = 90, baoji = 5, baojidm = 150, shanbi = 5, energy_slot = 1, skill_str = "0",
                aidatexiao = "0", pugongtexiao = "0", if_boos = boss,
            };
        }

        static EQUIPLEVEL EquipLevel(uint level)
        {
            return new EQUIPLEVEL { level = level, lv_ID = "127008", lv_num = "2", lv_gold = 100 };
        }

        static SEND Dispatch(uint id, uint star, uint time, uint num, uint power, uint race, uint racenum, uint rewards)
        {
            return new SEND { id = id, namekey = "Send_" + id, star = star, time = time, num = num, power = power, super = power * 10, race = race, racenum = racenum, rewards = rewards };
        }

        static MODELSIZE Model(uint id, string name)
        {
            return new MODELSIZE
            {
                mapid = id, name = name, hero_size = "1", hero_size_height = "0;-50", heroeat_size_height = "0;-50", floor_size = "1",
                floor_height = "0", map_size = "1", height = "0", hp_height = "1.2", initial_height = 0f, shadow_zize = "1",
            };
        }

        static void Write(string name, object table)
        {
            using (FileStream file = File.Create(Path.Combine(s_Folder, name + ".bytes")))
            {
                Serializer.NonGeneric.Serialize(file, table);
            }
        }

        static string FindRepo()
        {
            string dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "src", "Game.csproj"))) dir = Path.GetDirectoryName(dir);
            return dir;
        }
    }
}
