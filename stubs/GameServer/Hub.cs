// Stand-in game server: the main panel's own jobs — a new nickname (UserManager), a new head or
// frame, gold and stamina bought with diamonds (LocalPlayer), and a visitor account bound to an
// account name and password (GUIUserBindPopUp, on the logon server). Each is answered from the
// role or the account; what the role cannot afford is refused.
using CMD_GameServer;
using CMD_LogonServer;

namespace StandIn
{
    public partial class StandInServer
    {
        // The error codes of these jobs (the client's ESessionError_<code>).
        public const uint NotEnoughDiamonds = 2031, NoPurchasesLeft = 2032, NotAVisitor = 2033;

        // Sub codes the client writes as literals on main 203 (UserManager, LocalPlayer).
        const int RenameReq = 5, RenameAck = 6, HeadReq = 7, HeadAck = 8, BuyGoldReq = 34, BuyGoldAck = 35,
            BuyStaminaReq = 36, BuyStaminaAck = 37;

        // The diamonds of a new nickname: the client's SETTING row 33 (tools/DataConfig).
        const uint RenameDiamonds = 100;
        // Stamina: the diamonds of each purchase of the day, the last repeating (SETTING 63), the
        // purchases a day (SETTING 65), and the stamina each gives.
        static readonly uint[] StaminaPrices = { 50, 50, 100, 100, 200 };
        const uint StaminaPurchases = 5, StaminaPerPurchase = 60;
        // Gold, by the kind of purchase (GUIDiamondToMoneyPopUp's rows): diamonds, gold, purchases
        // a day.
        static readonly uint[,] GoldOffers = { { 10, 1000, 5 }, { 50, 6000, 3 }, { 100, 13000, 1 } };

        void RegisterHub()
        {
            On<CMD_GS_C_ModifyNickname>(User, RenameReq, (c, req) =>
            {
                var reply = new CMD_GS_S_ModifyNickname();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                string nick = (req.s_nickname ?? "").Trim();
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else if (nick.Length == 0) reply.u_errorcode = NicknameEmpty;
                else if (NicknameInUse(nick)) reply.u_errorcode = NicknameTaken;
                else if (role.Info.u_diamond < RenameDiamonds) reply.u_errorcode = NotEnoughDiamonds;
                else
                {
                    role.Info.u_diamond -= RenameDiamonds;
                    role.Info.s_nickname = nick;
                    reply.s_nickname = nick;
                    reply.u_diamond = role.Info.u_diamond;
                }
                c.Send(User, RenameAck, reply);
            });
            On<CMD_GS_C_ModifyHead>(User, HeadReq, (c, req) =>
            {
                var reply = new CMD_GS_S_ModifyHead();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else
                {
                    role.Info.u_headid = reply.u_headid = req.u_headid;
                    role.Info.u_headframe = reply.u_headframe = req.u_headframe;
                }
                c.Send(User, HeadAck, reply);
            });
            On<CMD_GS_C_BuyGold>(User, BuyGoldReq, (c, req) =>
            {
                var reply = new CMD_GS_S_BuyGold { u_type = req.u_type };
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                int type = (int)req.u_type;
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else
                {
                    NewPurchaseDay(role);
                    if (type >= GoldOffers.GetLength(0) || role.Info.u_buygoldcount[type] >= GoldOffers[type, 2]) reply.u_errorcode = NoPurchasesLeft;
                    else if (role.Info.u_diamond < GoldOffers[type, 0]) reply.u_errorcode = NotEnoughDiamonds;
                    else
                    {
                        role.Info.u_diamond -= GoldOffers[type, 0];
                        role.Info.u_gold += GoldOffers[type, 1];
                        role.Info.u_buygoldcount[type]++;
                    }
                    reply.u_gold = role.Info.u_gold;
                    reply.u_diamond = role.Info.u_diamond;
                    reply.u_buycount.AddRange(role.Info.u_buygoldcount);
                }
                c.Send(User, BuyGoldAck, reply);
            });
            On<CMD_GS_C_BuyPhysical>(User, BuyStaminaReq, (c, req) =>
            {
                var reply = new CMD_GS_S_BuyPhysical();
                Role role = RoleOf(c, req.u_userid, req.s_dynamicpass);
                if (role == null) reply.u_errorcode = BadDynamicPass;
                else
                {
                    NewPurchaseDay(role);
                    uint bought = role.Info.u_buyphysicalcount;
                    uint price = StaminaPrices[System.Math.Min(bought, (uint)StaminaPrices.Length - 1)];
                    if (bought >= StaminaPurchases) reply.u_errorcode = NoPurchasesLeft;
                    else if (role.Info.u_diamond < price) reply.u_errorcode = NotEnoughDiamonds;
                    else
                    {
                        role.Info.u_diamond -= price;
                        role.Info.u_physicalpower += StaminaPerPurchase;
                        role.Info.u_buyphysicalcount++;
                    }
                    reply.u_physicalpower = role.Info.u_physicalpower;
                    reply.u_physicalpowertime = role.Info.u_physicalpowertime;
                    reply.u_diamond = role.Info.u_diamond;
                    reply.u_buycount = role.Info.u_buyphysicalcount;
                }
                c.Send(User, BuyStaminaAck, reply);
            });
            // On the logon server: the visitor account of that id takes the account name and the
            // password, and logs on with them from then on.
            On<CMD_LS_C_BindAccount>(Logon, (int)ESessionSubCmd.SESSION_SUB_BIND_ACCOUNT, (c, req) =>
            {
                var reply = new CMD_LS_S_BindAccount();
                Account account = FindAccount(req.u_accountid);
                if (account == null) reply.u_errorcode = NoSuchAccount;
                else if (!account.Visitor) reply.u_errorcode = NotAVisitor;
                else if (m_Accounts.ContainsKey(req.s_account)) reply.u_errorcode = AccountTaken;
                else
                {
                    m_Accounts.Remove(account.Name);
                    account.Name = req.s_account;
                    account.Password = req.s_logonpass;
                    account.Visitor = false;
                    m_Accounts[account.Name] = account;
                    reply.s_account = account.Name;
                    reply.s_logonpass = account.Password;
                }
                c.Send(Logon, (int)ESessionSubCmd.SESSION_SUB_BIND_ACCOUNT_RESULT, reply);
            });
        }

        /// <summary>The first purchase of a day starts that day's counts at nothing bought.</summary>
        static void NewPurchaseDay(Role role)
        {
            uint today = Now() / 86400;
            if (role.PurchaseDay == today) return;
            role.PurchaseDay = today;
            role.Info.u_buyphysicalcount = 0;
            for (int i = 0; i < role.Info.u_buygoldcount.Count; i++) role.Info.u_buygoldcount[i] = 0;
        }
    }
}
