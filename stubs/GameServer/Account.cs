// Stand-in game server: the in-memory accounts and the role of each on a server region.
using System;
using System.Collections.Generic;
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
        // The RMB shop items bought (payment records): a payment answers unpaid, so none.
        public readonly List<uint> PaidShopItems = new List<uint>();
        // The heroes of the fight the client runs (a stage, a copy or the tower), in the order
        // the client chose them.
        public readonly List<ulong> FightHeroes = new List<ulong>();
        // The copies: the attempts fought and bought by copy chapter, the best stars by copy map.
        public readonly List<CMD_GameServer.msgCopyChapterInfo> CopyChapters = new List<CMD_GameServer.msgCopyChapterInfo>();
        public readonly List<CMD_GameServer.msgCopyMapInfo> CopyMaps = new List<CMD_GameServer.msgCopyMapInfo>();
        // The highest tower floor passed (0 for none) and the seconds its fight took.
        public uint TowerPassed, TowerUseTime;
        ulong m_NextUid = 1;

        /// <summary>A unique id for a hero or an item of this role.</summary>
        public ulong NewUid() { return ((ulong)Info.u_userid << 32) | m_NextUid++; }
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
