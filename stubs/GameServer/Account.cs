// Stand-in game server: the in-memory accounts and the role of each on a server region.
using System;
using System.Collections.Generic;
using CMD_GameServer;
using PublicMessage;

namespace StandIn
{
    public class Account
    {
        public uint Id;
        public string Name;
        public string Password;
        public bool Visitor;
        public string DynamicPass = "";
        public readonly Dictionary<uint, Role> Roles = new Dictionary<uint, Role>();
    }

    /// <summary>
    /// A role on the server region: the user info of the logon reply and what the initial queries
    /// answer with (InitialData.cs), made when the role is created.
    /// </summary>
    public class Role
    {
        public msgUserInfo Info;
        public readonly List<msgBaseHeroInfo> Heroes = new List<msgBaseHeroInfo>();
        public readonly List<msgItemInfo> Items = new List<msgItemInfo>();
        // Map progress: the stages played and the chapters' star awards claimed.
        public readonly List<CMD_GameServer.msgUserMapInfo> Maps = new List<CMD_GameServer.msgUserMapInfo>();
        public readonly List<CMD_GameServer.msgUserChapterInfo> Chapters = new List<CMD_GameServer.msgUserChapterInfo>();
        // The stage the idle team hooks on, the team's hero ids and when the hook began.
        public uint HookMap;
        public readonly List<uint> HookHeroes = new List<uint>();
        public ulong HookTime;
        public msgUserBattleArray BattleArray = new msgUserBattleArray();
        public msgOutsideFetter OutsideFetter = new msgOutsideFetter();
        public readonly List<CMD_GameServer.msgDispatchTaskInfo> DispatchTasks = new List<CMD_GameServer.msgDispatchTaskInfo>();
        // User attributes by key (5060 the guide step, 5003 the login days, …).
        public readonly SortedDictionary<int, ulong> Attrs = new SortedDictionary<int, ulong>();
        public uint TowerFloor, WaterDrop;
        public ulong WaterDropTime;
        // The RMB shop items bought (payment records): those of the orders a test's own call paid.
        public readonly List<uint> PaidShopItems = new List<uint>();
        // The next of the dispatch board's tasks that a board refresh brings (Tasks.cs).
        public int DispatchBoardNext;
        // The heroes the role has owned (Heroes.cs): its hero collection in the archive.
        public readonly HashSet<uint> HeroesCollected = new HashSet<uint>();
        // The heroes of the fight the client runs (a stage, a copy or the tower), in the order
        // the client chose them.
        public readonly List<ulong> FightHeroes = new List<ulong>();
        // The copies: the attempts fought and bought by copy chapter, the best stars by copy map.
        public readonly List<CMD_GameServer.msgCopyChapterInfo> CopyChapters = new List<CMD_GameServer.msgCopyChapterInfo>();
        public readonly List<CMD_GameServer.msgCopyMapInfo> CopyMaps = new List<CMD_GameServer.msgCopyMapInfo>();
        // The highest tower floor passed (0 for none) and the seconds its fight took.
        public uint TowerPassed, TowerUseTime;
        ulong m_NextUid = 1;
        // Activities and shops (Activities.cs): each shop's bought counts and restocks by shop
        // type, the payment orders issued (order id → goods id) and those already granted.
        public readonly Dictionary<uint, RoleShop> Shops = new Dictionary<uint, RoleShop>();
        public readonly Dictionary<ulong, uint> Orders = new Dictionary<ulong, uint>();
        public readonly HashSet<ulong> PaidOrders = new HashSet<ulong>();

        /// <summary>A unique id for a hero or an item of this role.</summary>
        public ulong NewUid() { return ((ulong)Info.u_userid << 32) | m_NextUid++; }

        // Social (Social.cs): the connection while online and when the role last left; friends,
        // players asking to be friends, blocked players; the friends this role sent stamina to,
        // whose stamina waits to be claimed or was claimed; the mail; the guild (0: none) and
        // the day's sign-in; the goddess's level, exp and buffs.
        public StandInServer.Client Online;
        public uint LogoutTime;
        public readonly List<uint> Friends = new List<uint>(), Applies = new List<uint>(), Blocked = new List<uint>();
        public readonly HashSet<uint> StaminaSentTo = new HashSet<uint>(), StaminaWaiting = new HashSet<uint>(), StaminaClaimed = new HashSet<uint>();
        public readonly List<msgEmailInfo> Mails = new List<msgEmailInfo>();
        public uint GuildId;
        public uint GoddessLevel = 1, GoddessExp;
        public readonly List<msgGoddessBuff> GoddessBuffs = new List<msgGoddessBuff>();
        // The day (days since 1970) whose gold and stamina purchases the info's counts hold.
        public uint PurchaseDay;
        // The claw machine (Minigames.cs): coins, plays, free play time, resets and dolls.
        public CMD_GameServer.msgKursaalInfo Kursaal;
        // Poker (Minigames.cs): the card info, and the match waiting for an opponent.
        public CMD_ActiveServer.msgUserCardInfo Poker = new CMD_ActiveServer.msgUserCardInfo { u_score = 1000 };
        public System.Threading.Timer PokerMatch;
        // The rogue-like room the role is in (Minigames.cs), 0 for none.
        public uint RoomId;
        // The arena (Minigames.cs): the role's arena info, the robots of its ladder, which of the
        // players above it are its opponents, and its fights with their records.
        public CMD_PVPServer.msgArenaInfo Arena;
        public readonly List<CMD_PVPServer.msgArenaUserInfo> ArenaRobots = new List<CMD_PVPServer.msgArenaUserInfo>();
        public int ArenaRivalOffset;
        public readonly List<CMD_PVPServer.msgFightRecord> ArenaRecords = new List<CMD_PVPServer.msgFightRecord>();
        public readonly List<CMD_PVPServer.msgFightData> ArenaFights = new List<CMD_PVPServer.msgFightData>();
    }

    public partial class StandInServer
    {
        // The one game server region this stand-in serves.
        public const uint Region = 1;

        readonly Dictionary<string, Account> m_Accounts = new Dictionary<string, Account>();
        uint m_NextAccountId = 10001, m_NextUserId = 20001;

        Account AddAccount(string name, string password, bool visitor)
        {
            var account = new Account { Id = m_NextAccountId++, Name = name, Password = password, Visitor = visitor };
            m_Accounts[name] = account;
            return account;
        }

        Account FindAccount(uint id)
        {
            foreach (Account a in m_Accounts.Values) if (a.Id == id) return a;
            return null;
        }

        static uint Now() { return (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }

        msgServerInfo ServerInfo()
        {
            return new msgServerInfo
            {
                u_serverid = Region,
                u_regionid = Region,
                s_servername = "S1",
                s_serveraddr = "127.0.0.1",
                u_serverport = (uint)Port,
            };
        }
    }
}
