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
            Write("achieve", new ACHIEVE_ARRAY());
            Write("activemap", new ACTIVEMAP_ARRAY());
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
            Write("arenarank", new ARENARANK_ARRAY());
            Write("chapter", new CHAPTER_ARRAY
            {
                items =
                {
                    new CHAPTER { ID = 1, world = 1, type = 1, name = "Chapter_1", prefabs = "Chapter_1", star10 = "0", star20 = "0", star30 = "0" },
                },
            });
            Write("daily_weekly_quest", new DAILY_WEEKLY_QUEST_ARRAY());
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
                    Text("Item_120001", "Iron Sword"),
                    Text("Item_120001_desc", "A plain blade of iron."),
                    Text("Item_127008", "Weapon Ore"),
                    Text("Item_127008_desc", "Ore for forging weapons."),
                    Text("Item_127016", "Dispatch Ticket"),
                    Text("Item_127016_desc", "Sends a team on a main dispatch task."),
                    Text("Chapter_1", "The Border Road"),
                    Text("Map_170001", "Village Gate"),
                    Text("Map_170002", "Old Mill"),
                    Text("Map_170003", "Pine Wood"),
                    Text("Map_170004", "River Ford"),
                    Text("Map_170005", "Border Keep"),
                    Text("Floor_220001", "Corridor 1"),
                    Text("Image_230001", "Squire"),
                    Text("Image_230001_desc", "The head every player starts with."),
                    Text("Image_240001", "Wooden Frame"),
                    Text("Image_240001_desc", "The frame every player starts with."),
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
            Write("doll", new DOLL_ARRAY());
            Write("effect", new EFFECT_ARRAY());
            Write("equiplevel", new EQUIPLEVEL_ARRAY());
            Write("equipmerge", new EQUIPMERGE_ARRAY());
            Write("fetter", new FETTER_ARRAY());
            Write("floor", new FLOOR_ARRAY
            {
                items =
                {
                    new FLOOR { mapid = 220001, name = "Floor_220001", monster = 0, miaoshu = "0", item_show = "0", power = 1000, cost_day = 1, unlock_map = 0 },
                },
            });
            Write("gamble", new GAMBLE_ARRAY());
            Write("gamble_set", new GAMBLE_SET_ARRAY());
            Write("goddess", new GODDESS_ARRAY());
            Write("goddesslevel", new GODDESSLEVEL_ARRAY());
            Write("goodsitem_info", new GOODSITEM_INFO_ARRAY
            {
                items =
                {
                    // bag_type 1 equipment (part 5 the weapon), 2 consumables.
                    new GOODSITEM_INFO { ID = 120001, name_str = "Item_120001", desc = "Item_120001_desc", story_desc = "0", icon = "item_120001", sale = 100, part = 5, stack = 1, bag_type = 1, star = 1, order = 1, attack = 30, falling_type = "0", falling_value = "0", inc = "0" },
                    new GOODSITEM_INFO { ID = 127008, name_str = "Item_127008", desc = "Item_127008_desc", story_desc = "0", icon = "item_127008", sale = 10, stack = 999, bag_type = 2, star = 1, order = 1, falling_type = "0", falling_value = "0", inc = "0" },
                    // Id 2 is stamina (ItemType.Stamina), as the compose popup shows a stamina
                    // claim.
                    new GOODSITEM_INFO { ID = 2, name_str = "Item_2", desc = "Item_2_desc", story_desc = "0", icon = "item_2", sale = 0, stack = 999, bag_type = 0, star = 1, order = 1, falling_type = "0", falling_value = "0", inc = "0" },
                    new GOODSITEM_INFO { ID = 127016, name_str = "Item_127016", desc = "Item_127016_desc", story_desc = "0", icon = "item_127016", sale = 0, stack = 999, bag_type = 2, star = 2, order = 1, falling_type = "0", falling_value = "0", inc = "0" },
                },
            });
            Write("guildboss", new GUILDBOSS_ARRAY());
            Write("guildbossrank", new GUILDBOSSRANK_ARRAY());
            Write("guildbuff", new GUILDBUFF_ARRAY());
            Write("guildbuild", new GUILDBUILD_ARRAY());
            Write("guildbuildcost", new GUILDBUILDCOST_ARRAY());
            Write("guildlevel", new GUILDLEVEL_ARRAY());
            Write("guildmap", new GUILDMAP_ARRAY());
            Write("guildproperty", new GUILDPROPERTY_ARRAY());
            Write("guildpropertylevel", new GUILDPROPERTYLEVEL_ARRAY());
            Write("guildsign", new GUILDSIGN_ARRAY());
            Write("guildsignreward", new GUILDSIGNREWARD_ARRAY());
            Write("guildtask", new GUILDTASK_ARRAY());
            Write("hero_info", new HERO_INFO_ARRAY
            {
                items =
                {
                    new HERO_INFO { id = 110001, career = 1, name_key = "Hero_110001", race = 1, icon = "hero_110001", file = 1001, card = "card_110001", intro = "Hero_110001_intro", un_lock_str = "0", star = 1, order = 1, hero_type = 1, energy_slot = 1, attack = 120, mattck = 20, def = 80, mdef = 50, hp = 1200, speed = 95, hit = 90, baoji = 5, baojidm = 150, shanbi = 5, energy = 100, attack_add = 12f, mattck_add = 2f, def_add = 8f, mdef_add = 5f, hp_add = 120f, speed_add = 1f, fetter = "0", skill_str = "310011;310012;310013", aidatexiao = "0", pugongtexiao = "0", player_design = "0" },
                    new HERO_INFO { id = 110002, career = 2, name_key = "Hero_110002", race = 2, icon = "hero_110002", file = 1002, card = "card_110002", intro = "Hero_110002_intro", un_lock_str = "0", star = 1, order = 1, hero_type = 1, energy_slot = 1, attack = 20, mattck = 130, def = 40, mdef = 70, hp = 850, speed = 100, hit = 95, baoji = 5, baojidm = 150, shanbi = 5, energy = 100, attack_add = 2f, mattck_add = 13f, def_add = 4f, mdef_add = 7f, hp_add = 85f, speed_add = 1f, fetter = "0", skill_str = "310021;310022;310023", aidatexiao = "0", pugongtexiao = "0", player_design = "0" },
                    new HERO_INFO { id = 110003, career = 3, name_key = "Hero_110003", race = 3, icon = "hero_110003", file = 1003, card = "card_110003", intro = "Hero_110003_intro", un_lock_str = "0", star = 1, order = 1, hero_type = 1, energy_slot = 1, attack = 110, mattck = 20, def = 50, mdef = 40, hp = 950, speed = 110, hit = 100, baoji = 10, baojidm = 150, shanbi = 8, energy = 100, attack_add = 11f, mattck_add = 2f, def_add = 5f, mdef_add = 4f, hp_add = 95f, speed_add = 1f, fetter = "0", skill_str = "310031;310032;310033", aidatexiao = "0", pugongtexiao = "0", player_design = "0" },
                },
            });
            Write("heroeat", new HEROEAT_ARRAY());
            Write("herogold", new HEROGOLD_ARRAY());
            Write("herolevel", new HEROLEVEL_ARRAY());
            Write("heromerge", new HEROMERGE_ARRAY());
            Write("image", new IMAGE_ARRAY
            {
                items =
                {
                    // type 2 heads, type 1 frames.
                    new IMAGE { id = 230001, type = 2, namekey = "Image_230001", deckey = "Image_230001_desc", path = "head_230001" },
                    new IMAGE { id = 240001, type = 1, namekey = "Image_240001", deckey = "Image_240001_desc", path = "frame_240001" },
                },
            });
            Write("itemshop", new ITEMSHOP_ARRAY
            {
                items =
                {
                    // shoptype = ShopEnum (1 items, 2 black market, 3 runes, 5 equipment, 7 heroes),
                    // pricetype = Bag_enmu (1 gold, 2 diamonds, 4 rune chips, 5 equipment coins, 7
                    // hero coins); limitbuy 0 is no limit.
                    new ITEMSHOP { id = 250101, itemid = 127008, shoptype = 1, pricetype = 1, sellnum = 5, price = 500, limitbuy = 0, sort = 1 },
                    new ITEMSHOP { id = 250102, itemid = 127016, shoptype = 1, pricetype = 2, sellnum = 1, price = 50, limitbuy = 2, sort = 2 },
                    new ITEMSHOP { id = 250201, itemid = 120001, shoptype = 2, pricetype = 2, sellnum = 1, price = 600, limitbuy = 1, sort = 1, hot = 1 },
                    new ITEMSHOP { id = 250301, itemid = 127008, shoptype = 3, pricetype = 4, sellnum = 1, price = 10, limitbuy = 0, sort = 1 },
                    new ITEMSHOP { id = 250501, itemid = 120001, shoptype = 5, pricetype = 5, sellnum = 1, price = 100, limitbuy = 0, sort = 1 },
                    new ITEMSHOP { id = 250701, itemid = 127016, shoptype = 7, pricetype = 7, sellnum = 1, price = 20, limitbuy = 0, sort = 1 },
                },
            });
            Write("jeu", new JEU_ARRAY());
            Write("map_info", new MAP_INFO_ARRAY
            {
                items =
                {
                    // The first chapter's five stages of type 1, each unlocking the next.
                    Stage(170001, 1, "-400;-60", "170002"),
                    Stage(170002, 2, "-200;40", "170003"),
                    Stage(170003, 3, "0;-40", "170004"),
                    Stage(170004, 4, "200;60", "170005"),
                    Stage(170005, 5, "400;0", "0"),
                },
            });
            Write("modelsize", new MODELSIZE_ARRAY
            {
                items =
                {
                    Model(1001, "Aria"),
                    Model(1002, "Bren"),
                    Model(1003, "Cale"),
                },
            });
            Write("monster_info", new MONSTER_INFO_ARRAY());
            Write("newplayer", new NEWPLAYER_ARRAY
            {
                items =
                {
                    new NEWPLAYER { id = 1, file_name = "UIMainPanel", next = 2 },
                    // The step the client reports when the guide is over.
                    new NEWPLAYER { id = 131, file_name = "UIMainPanel", next = 0 },
                },
            });
            Write("primary_path", new PRIMARY_PATH_ARRAY());
            Write("pvprobot", new PVPROBOT_ARRAY());
            Write("reward", new REWARD_ARRAY
            {
                items =
                {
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
                },
            });
            Write("roguelike", new ROGUELIKE_ARRAY());
            Write("rune", new RUNE_ARRAY());
            Write("runelevel", new RUNELEVEL_ARRAY());
            Write("scenario", new SCENARIO_ARRAY());
            Write("send", new SEND_ARRAY());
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
                    new SETTING { id = 24, value = "3;3;3;2;2;2;2;1;1" }, // daily attempts per copy slot
                    new SETTING { id = 33, value = "100" },           // diamonds for a new nickname
                    new SETTING { id = 63, value = "50;50;100;100;200" }, // diamonds per stamina purchase, by purchase of the day
                    new SETTING { id = 65, value = "5" },             // stamina purchases a day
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
                },
            });
            Write("skilladd", new SKILLADD_ARRAY());
            Write("skilllevel", new SKILLLEVEL_ARRAY());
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
            Write("userlevel", new USERLEVEL_ARRAY
            {
                items =
                {
                    // exp to the next level, stamina given on reaching it.
                    new USERLEVEL { level = 1, exp = 100, givepower = 0 },
                    new USERLEVEL { level = 2, exp = 200, givepower = 10 },
                    new USERLEVEL { level = 3, exp = 350, givepower = 10 },
                    new USERLEVEL { level = 4, exp = 550, givepower = 10 },
                    new USERLEVEL { level = 5, exp = 800, givepower = 20 },
                },
            });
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
            return new SKILL_INFO { ID = id, skl_type = type, integrated_skl = "0", name_str = "Skill_" + id, desc = "0", space_skill = "0", buff_nature = "0", buff_nature_value = "0", special_takedamage = "0" };
        }

        static MAP_INFO Stage(uint mapid, uint node, string coordinate, string unlock)
        {
            return new MAP_INFO
            {
                mapid = mapid, chapterid = 1, node = node, prefabs = "Map_" + mapid, name = "Map_" + mapid, icon = "map_" + mapid,
                coordinate = coordinate, preview = "0", monster = 0, type_str = 1, miaoshu = "0", cartoon = "0", stage_bg = "0",
                after_bg = "0", item_show = "0", item_reward = "0", hang_reward = "0", cost_day = 6, unlock_map = unlock, BGname = "map_bg_1",
            };
        }

        static MODELSIZE Model(uint id, string name)
        {
            return new MODELSIZE
            {
                mapid = id, name = name, hero_size = "1", hero_size_height = "1", heroeat_size_height = "1", floor_size = "1",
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
