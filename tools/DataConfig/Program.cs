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
            Write("activity", new ACTIVITY_ARRAY());
            Write("activity_set", new ACTIVITY_SET_ARRAY());
            Write("arenarank", new ARENARANK_ARRAY
            {
                items =
                {
                    // The arena's daily rewards by rank band (reward ids).
                    new ARENARANK { rankid = 1, rank_min = 1, rank_max = 1, award = "1400002" },
                    new ARENARANK { rankid = 2, rank_min = 2, rank_max = 10, award = "1400001" },
                },
            });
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
                    new GOODSITEM_INFO { ID = 127019, name_str = "Item_127019", desc = "Item_127019_desc", story_desc = "0", icon = "item_127019", sale = 0, stack = 999, bag_type = 2, star = 1, order = 1, falling_type = "0", falling_value = "0", inc = "0" },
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
                    new HERO_INFO { id = 110001, career = 1, name_key = "Hero_110001", race = 1, icon = "hero_110001", file = 1001, card = "card_110001", intro = "Hero_110001_intro", un_lock_str = "0", star = 1, order = 1, hero_type = 1, energy_slot = 1, attack = 120, mattck = 20, def = 80, mdef = 50, hp = 1200, speed = 95, hit = 90, baoji = 5, baojidm = 150, shanbi = 5, energy = 100, attack_add = 12f, mattck_add = 2f, def_add = 8f, mdef_add = 5f, hp_add = 120f, speed_add = 1f, fetter = "0", skill_str = "310011;310012;310013", aidatexiao = "0", pugongtexiao = "0", player_design = "0", poker = 1 },
                    new HERO_INFO { id = 110002, career = 2, name_key = "Hero_110002", race = 2, icon = "hero_110002", file = 1002, card = "card_110002", intro = "Hero_110002_intro", un_lock_str = "0", star = 1, order = 1, hero_type = 1, energy_slot = 1, attack = 20, mattck = 130, def = 40, mdef = 70, hp = 850, speed = 100, hit = 95, baoji = 5, baojidm = 150, shanbi = 5, energy = 100, attack_add = 2f, mattck_add = 13f, def_add = 4f, mdef_add = 7f, hp_add = 85f, speed_add = 1f, fetter = "0", skill_str = "310021;310022;310023", aidatexiao = "0", pugongtexiao = "0", player_design = "0", poker = 12 },
                    new HERO_INFO { id = 110003, career = 3, name_key = "Hero_110003", race = 3, icon = "hero_110003", file = 1003, card = "card_110003", intro = "Hero_110003_intro", un_lock_str = "0", star = 1, order = 1, hero_type = 1, energy_slot = 1, attack = 110, mattck = 20, def = 50, mdef = 40, hp = 950, speed = 110, hit = 100, baoji = 10, baojidm = 150, shanbi = 8, energy = 100, attack_add = 11f, mattck_add = 2f, def_add = 5f, mdef_add = 4f, hp_add = 95f, speed_add = 1f, fetter = "0", skill_str = "310031;310032;310033", aidatexiao = "0", pugongtexiao = "0", player_design = "0", poker = 13 },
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
            Write("itemshop", new ITEMSHOP_ARRAY());
            Write("jeu", new JEU_ARRAY
            {
                items =
                {
                    // Poker grades: grade n is row n + 1.
                    new JEU { id = 1, start = 0, item_show = "0", namekey = "Jeu_1" },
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
                    // The rogue-like chapter's drops: gold (type 2) and two items (type 1).
                    new REWARD { ID = 1400001, type = 2, item = "0", odds = "0", type_num = 1, reward_num = "500" },
                    new REWARD { ID = 1400002, type = 1, item = "127008;127016", odds = "0", type_num = 1, reward_num = "1;1" },
                },
            });
            Write("roguelike", new ROGUELIKE_ARRAY
            {
                items =
                {
                    // The rogue-like copy of chapter 1: open at level 25, six stamina a room.
                    new ROGUELIKE
                    {
                        id = 1401, chapterid = 1, floor = 1, unlock = 25, cost_day = 6, unlock_map = 0, power = "1000", chessboard = "0",
                        square_weight = "0", smog_weight = "0", smog_debuff = "0", debuff_weight = "0", debuff_twice = "0",
                        smog_monster1 = "0", smog_monster2 = "0", smog_monster3 = "0", smog_reward = "1400001", smogreward_weight = "0",
                        buff = "0", buff_weight = "0", buff_twice = "0", boss = "0", boss_reward = "1400002", boss_weight = "0",
                        monster1 = "0", monster2 = "0", monster3 = "0", monster_reward = "1400001", monster_weight = "0",
                        box_reward = "1400002", box_weight = "0", boss_picture = "boss_1401", mapname_key = "Rogue_1401", bosswname_key = "RogueBoss_1401",
                    },
                },
            });
            Write("rune", new RUNE_ARRAY());
            Write("runelevel", new RUNELEVEL_ARRAY());
            Write("scenario", new SCENARIO_ARRAY());
            Write("send", new SEND_ARRAY());
            Write("setting", new SETTING_ARRAY
            {
                items =
                {
                    new SETTING { id = 1, value = "120" },            // stamina cap
                    new SETTING { id = 2, value = "6" },              // minutes per stamina point
                    new SETTING { id = 24, value = "3;3;3;2;2;2;2;1;1" }, // daily attempts per copy slot
                    new SETTING { id = 32, value = "5" },             // diamonds per claw machine coin
                    new SETTING { id = 33, value = "100" },           // diamonds for a new nickname
                    new SETTING { id = 34, value = "1440" },          // minutes between free claw plays
                    new SETTING { id = 35, value = "10;90" },         // claw machine coins for one play; for ten
                    new SETTING { id = 47, value = "5" },             // arena fights a day
                    new SETTING { id = 63, value = "50;50;100;100;200" }, // diamonds per stamina purchase, by purchase of the day
                    new SETTING { id = 65, value = "5" },             // stamina purchases a day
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
                },
            });
            Write("skilladd", new SKILLADD_ARRAY());
            Write("skilllevel", new SKILLLEVEL_ARRAY());
            Write("suit", new SUIT_ARRAY());
            Write("tokenshop", new TOKENSHOP_ARRAY());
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

        static PVPROBOT Robot(uint rank, string name, uint capacity)
        {
            return new PVPROBOT { robotid = rank, teamicon = 230001, teamframe = 240001, robotname = Encoding.UTF8.GetBytes(name), robotlevel = 20, robothero = "110001;110002", herolevel = 10, capacity = capacity };
        }

        static DESCRIBE_TEXT Text(string key, string text)
        {
            return new DESCRIBE_TEXT { KEY = key, CN = Encoding.UTF8.GetBytes(text) };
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
