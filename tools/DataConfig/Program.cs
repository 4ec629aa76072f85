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
            Write("activity", new ACTIVITY_ARRAY());
            Write("activity_set", new ACTIVITY_SET_ARRAY());
            Write("arenarank", new ARENARANK_ARRAY());
            Write("chapter", new CHAPTER_ARRAY
            {
                items =
                {
                    new CHAPTER { ID = 1, world = 1, type = 1, name = "Chapter_1", prefabs = "Chapter_1", star10 = "517005", star20 = "517005", star30 = "517005" },
                    // The second world's first chapter, opened by the first chapter's last stage.
                    new CHAPTER { ID = 2, world = 2, type = 1, name = "Chapter_2", prefabs = "Chapter_2", star10 = "517005", star20 = "517005", star30 = "517005" },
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
                    // The tower's floors, each opened by the one below; a fight costs a water
                    // drop (cost_day). monster is the boss the panel shows.
                    new FLOOR { mapid = 220001, name = "Floor_220001", monster = 180003, miaoshu = "Floor_220001_desc", item_show = "517002", power = 1000, cost_day = 1, unlock_map = 220002, position1 = 180001, position2 = 180003 },
                    new FLOOR { mapid = 220002, name = "Floor_220002", monster = 180003, miaoshu = "Floor_220001_desc", item_show = "517002", power = 1500, cost_day = 1, unlock_map = 220003, position1 = 180002, position2 = 180003 },
                    new FLOOR { mapid = 220003, name = "Floor_220003", monster = 180003, miaoshu = "Floor_220001_desc", item_show = "517002", power = 2000, cost_day = 1, unlock_map = 0, position1 = 180003, position2 = 180003 },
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
            Write("itemshop", new ITEMSHOP_ARRAY());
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
                },
            });
            Write("modelsize", new MODELSIZE_ARRAY
            {
                items =
                {
                    Model(1001, "Aria"),
                    Model(1002, "Bren"),
                    Model(1003, "Cale"),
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
                    // A stage's idle gains a minute (type 4 user exp, type 2 gold; map_info
                    // hang_reward), its drop preview (type 1 items; item_show, item_reward) and
                    // the hero exp of a sweep (type 6).
                    new REWARD { ID = 517001, type = 4, item = "0", odds = "0", type_num = 1, reward_num = "10" },
                    new REWARD { ID = 517002, type = 2, item = "0", odds = "0", type_num = 1, reward_num = "20" },
                    new REWARD { ID = 517003, type = 1, item = "127008", odds = "100", type_num = 1, reward_num = "1" },
                    new REWARD { ID = 517004, type = 6, item = "0", odds = "0", type_num = 1, reward_num = "50" },
                    // A chapter's star chest (chapter star10, star20, star30): diamonds.
                    new REWARD { ID = 517005, type = 3, item = "0", odds = "0", type_num = 1, reward_num = "20" },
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
                    new SETTING { id = 2, value = "6" },              // minutes per stamina point
                    new SETTING { id = 7, value = "5" },              // attempts a day at a stage of type 1
                    new SETTING { id = 8, value = "3" },              // … of type 2
                    new SETTING { id = 9, value = "3" },              // … of type 3
                    new SETTING { id = 13, value = "20;50;100" },     // diamonds an attempt, by stage type
                    new SETTING { id = 14, value = "10" },            // diamonds a water drop of the tower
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

        static DESCRIBE_TEXT Text(string key, string text)
        {
            return new DESCRIBE_TEXT { KEY = key, CN = Encoding.UTF8.GetBytes(text) };
        }

        static SKILL_INFO Skill(uint id, int type)
        {
            // In a fight each hits the nearest foe in reach: the first (slot 0) is the plain
            // attack, once a second; the others hit harder on a cooldown. The second hero's hits
            // are magic (base_type 2), the others' physical.
            int slot = (int)(id % 10) - 1;
            return new SKILL_INFO
            {
                ID = id, skl_type = type, integrated_skl = "0", name_str = "Skill_" + id, desc = "0", space_skill = "0", buff_nature = "0", buff_nature_value = "0", special_takedamage = "0",
                target = 2, range = 1, attack_range = 2, skl_num = 1, hurt_times = 1, base_type = id / 10 % 10 == 2 ? 2 : 1, hurt_from = 3, basehurt_type = 2,
                base_value = 100 + 50 * slot, skill_CD = 1f + 4f * slot, play_skill = 0.5f, ready_skill = 0.2f,
            };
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
