// Writes the DataConfig tables that ExcelReadManager reads (src/Resources/DataConfig/*.bytes):
// each table's *_ARRAY, serialised with protobuf-net, holding the rows the jobs need. The rows are
// the initialisers below; rerun after changing one (dotnet run --project tools/DataConfig) and
// commit both.
using System;
using System.IO;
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
            Write("arenarank", new ARENARANK_ARRAY());
            Write("chapter", new CHAPTER_ARRAY());
            Write("daily_weekly_quest", new DAILY_WEEKLY_QUEST_ARRAY());
            Write("describe_text", new DESCRIBE_TEXT_ARRAY());
            Write("doll", new DOLL_ARRAY());
            Write("effect", new EFFECT_ARRAY());
            Write("equiplevel", new EQUIPLEVEL_ARRAY());
            Write("equipmerge", new EQUIPMERGE_ARRAY());
            Write("fetter", new FETTER_ARRAY());
            Write("floor", new FLOOR_ARRAY());
            Write("gamble", new GAMBLE_ARRAY());
            Write("gamble_set", new GAMBLE_SET_ARRAY());
            Write("goddess", new GODDESS_ARRAY());
            Write("goddesslevel", new GODDESSLEVEL_ARRAY());
            Write("goodsitem_info", new GOODSITEM_INFO_ARRAY());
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
            Write("hero_info", new HERO_INFO_ARRAY());
            Write("heroeat", new HEROEAT_ARRAY());
            Write("herogold", new HEROGOLD_ARRAY());
            Write("herolevel", new HEROLEVEL_ARRAY());
            Write("heromerge", new HEROMERGE_ARRAY());
            Write("image", new IMAGE_ARRAY());
            Write("itemshop", new ITEMSHOP_ARRAY());
            Write("jeu", new JEU_ARRAY());
            Write("map_info", new MAP_INFO_ARRAY());
            Write("modelsize", new MODELSIZE_ARRAY());
            Write("monster_info", new MONSTER_INFO_ARRAY());
            Write("newplayer", new NEWPLAYER_ARRAY
            {
                items =
                {
                    new NEWPLAYER { id = 1, file_name = "UIMainPanel", next = 2 },
                },
            });
            Write("primary_path", new PRIMARY_PATH_ARRAY());
            Write("pvprobot", new PVPROBOT_ARRAY());
            Write("reward", new REWARD_ARRAY());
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
                    new SETTING { id = 24, value = "3;3;3;2;2;2;2;1;1" }, // daily attempts per copy slot
                },
            });
            Write("skill_info", new SKILL_INFO_ARRAY());
            Write("skilladd", new SKILLADD_ARRAY());
            Write("skilllevel", new SKILLLEVEL_ARRAY());
            Write("suit", new SUIT_ARRAY());
            Write("tokenshop", new TOKENSHOP_ARRAY());
            Write("userlevel", new USERLEVEL_ARRAY());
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
