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

    public class Role
    {
        public msgUserInfo Info;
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
