using System.Collections.Generic;
using System.IO;
using CMD_GameServer;
using ProtoBuf;
using PublicMessage;
using UnityEngine;

/// <summary>
/// The game server's notifications: the messages it pushes without a request, each handed on to
/// the part of the game that keeps that data. MainCtroller builds it once, and its handlers are
/// registered then.
/// Pairs (module 203, the player, after its request/reply pairs): 81 CMD_GS_S_UserExtraDataNtf
/// (sent after logon), 82 CMD_GS_S_UpdateUserInfoNtf, 83 CMD_GS_S_UserAttrChangeNtf,
/// 84 CMD_GS_S_UserColloctInfoNtf, 85 CMD_GS_S_NewTimeShopItemNtf, 86 CMD_GS_S_PopAwardNtf.
/// </summary>
public class NTFManager
{
    private const int MainCmdUser = 203;
    private const int SubCmdUserExtraDataNtf = 81;
    private const int SubCmdUpdateUserInfoNtf = 82;
    private const int SubCmdUserAttrChangeNtf = 83;
    private const int SubCmdUserColloctInfoNtf = 84;
    private const int SubCmdNewTimeShopItemNtf = 85;
    private const int SubCmdPopAwardNtf = 86;

    /// <summary>
    /// msgGoddessBuffList declares no member: its buffs, field 1, stay in the fields it keeps
    /// unread and are read from there.
    /// </summary>
    private const int GoddessBuffListField = 1;

    public NTFManager()
    {
        Globals.Instance.CliSession.Register(MainCmdUser, SubCmdUserExtraDataNtf, HandleUserExtraDataNtf);
        Globals.Instance.CliSession.Register(MainCmdUser, SubCmdUpdateUserInfoNtf, HandleUpdateUserInfoNtf);
        Globals.Instance.CliSession.Register(MainCmdUser, SubCmdUserAttrChangeNtf, HandleUserAttrChangeNtf);
        Globals.Instance.CliSession.Register(MainCmdUser, SubCmdUserColloctInfoNtf, HandleUserColloctInfoNtf);
        Globals.Instance.CliSession.Register(MainCmdUser, SubCmdNewTimeShopItemNtf, HandleNewTimeShopItemNtf);
        Globals.Instance.CliSession.Register(MainCmdUser, SubCmdPopAwardNtf, HandlePopAwardNtf);
    }

    /// <summary>
    /// The player's other data, once after logon: the limited-time offers (replacing those held),
    /// the hero collection, and the goddess buffs running (their expiry already absolute).
    /// </summary>
    private void HandleUserExtraDataNtf(MemoryStream stream)
    {
        CMD_GS_S_UserExtraDataNtf ntf = Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_UserExtraDataNtf), stream) as CMD_GS_S_UserExtraDataNtf;

        if (ntf.time_goods != null)
        {
            MainCtroller._instance.RefreshTimeShopGoods(ntf.time_goods, true);
            Singleton<EventManager>.Instance.DispachEvent(EventId.TimeShopRefresh);
        }

        if (ntf.collect_info.Count > 0)
        {
            Singleton<HeroArchiveManager>.Instance.GetArchiveHeroInfo(ntf.collect_info);
        }

        if (ntf.goddess_buff != null)
        {
            List<msgGoddessBuff> buffs = new List<msgGoddessBuff>(Extensible.GetValues<msgGoddessBuff>(ntf.goddess_buff, GoddessBuffListField));
            Singleton<CSGoddessMgr>.Instance.RefreshGoddessBuffInfo(buffs, true);
        }
    }

    /// <summary>
    /// Fields of the player's info changed on the server. Bit n of mask (1 &lt;&lt; n) marks the
    /// field of msgUserInfo.UserInfoType n as sent; only those are taken, the currencies through
    /// UserManager so that their labels refresh.
    /// </summary>
    private void HandleUpdateUserInfoNtf(MemoryStream stream)
    {
        CMD_GS_S_UpdateUserInfoNtf ntf = Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_UpdateUserInfoNtf), stream) as CMD_GS_S_UpdateUserInfoNtf;
        if (ntf.user_info == null)
        {
            return;
        }
        msgUserInfo info = ntf.user_info;
        msgUserInfo user = MainCtroller._instance.m_UserInfo;
        UserManager userManager = MainCtroller._instance.userManager;

        if (IsSent(ntf.mask, msgUserInfo.UserInfoType.NICKNAME))
        {
            user.s_nickname = info.s_nickname;
            Singleton<EventManager>.Instance.DispachEvent(EventId.UserNameRefresh);
        }
        if (IsSent(ntf.mask, msgUserInfo.UserInfoType.PHYSICALPOWER))
        {
            userManager.RefeshPhysicalPower(info.u_physicalpower);
        }
        if (IsSent(ntf.mask, msgUserInfo.UserInfoType.GOLD))
        {
            userManager.RefeshGold(info.u_gold);
        }
        if (IsSent(ntf.mask, msgUserInfo.UserInfoType.DIAMOND))
        {
            userManager.RefeshDiamond(info.u_diamond);
        }
        if (IsSent(ntf.mask, msgUserInfo.UserInfoType.GENDER))
        {
            user.u_gender = info.u_gender;
        }
        if (IsSent(ntf.mask, msgUserInfo.UserInfoType.LEVEL))
        {
            // The level-up popup follows when the level rose.
            userManager.RefreshUserExp(info.u_level, IsSent(ntf.mask, msgUserInfo.UserInfoType.EXP) ? info.u_exp : user.u_exp);
        }
        else if (IsSent(ntf.mask, msgUserInfo.UserInfoType.EXP))
        {
            user.u_exp = info.u_exp;
        }
        if (IsSent(ntf.mask, msgUserInfo.UserInfoType.HEROBAGCAPACITY))
        {
            user.u_herobagcapacity = info.u_herobagcapacity;
        }
        if (IsSent(ntf.mask, msgUserInfo.UserInfoType.ITEMBAGCAPACITY))
        {
            user.u_itembagcapacity.Clear();
            user.u_itembagcapacity.AddRange(info.u_itembagcapacity);
        }
        if (IsSent(ntf.mask, msgUserInfo.UserInfoType.HADMATERIALS))
        {
            user.u_hadmaterials.Clear();
            user.u_hadmaterials.AddRange(info.u_hadmaterials);
        }
        if (IsSent(ntf.mask, msgUserInfo.UserInfoType.RUNECHIP))
        {
            userManager.RefreshRuneChip(info.u_runechip);
        }
        if (IsSent(ntf.mask, msgUserInfo.UserInfoType.PHYSICALPOWERTIME))
        {
            user.u_physicalpowertime = info.u_physicalpowertime;
        }
        if (IsSent(ntf.mask, msgUserInfo.UserInfoType.FREEDRAWCARDTIME))
        {
            user.u_freedrawherotime = info.u_freedrawherotime;
            user.u_freedrawequiptime = info.u_freedrawequiptime;
        }
        if (IsSent(ntf.mask, msgUserInfo.UserInfoType.HEADID) || IsSent(ntf.mask, msgUserInfo.UserInfoType.HEADFRAME))
        {
            if (IsSent(ntf.mask, msgUserInfo.UserInfoType.HEADID))
            {
                user.u_headid = info.u_headid;
            }
            if (IsSent(ntf.mask, msgUserInfo.UserInfoType.HEADFRAME))
            {
                user.u_headframe = info.u_headframe;
            }
            Singleton<EventManager>.Instance.DispachEvent(EventId.UserHeadRefresh);
        }
        if (IsSent(ntf.mask, msgUserInfo.UserInfoType.DYNAMICPASS))
        {
            user.s_dynamicpass = info.s_dynamicpass;
        }
        if (IsSent(ntf.mask, msgUserInfo.UserInfoType.LAST_LOGIN_TS))
        {
            user.u_last_login_ts = info.u_last_login_ts;
        }
        if (IsSent(ntf.mask, msgUserInfo.UserInfoType.LAST_LOGOUT_TS))
        {
            user.u_last_logout_ts = info.u_last_logout_ts;
        }
        if (IsSent(ntf.mask, msgUserInfo.UserInfoType.HONOR))
        {
            userManager.RefreshHonor(info.u_honor);
        }
        if (IsSent(ntf.mask, msgUserInfo.UserInfoType.UNION_COIN))
        {
            userManager.RefreshGuildCoin(info.u_unioncoin);
        }
        if (IsSent(ntf.mask, msgUserInfo.UserInfoType.DOLL_COIN))
        {
            user.u_dollcoin = info.u_dollcoin;
        }
    }

    private static bool IsSent(ulong mask, msgUserInfo.UserInfoType type)
    {
        return (mask & (1UL << (int)type)) != 0;
    }

    /// <summary>
    /// User attributes (counters, guide progress) that changed.
    /// </summary>
    private void HandleUserAttrChangeNtf(MemoryStream stream)
    {
        CMD_GS_S_UserAttrChangeNtf ntf = Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_UserAttrChangeNtf), stream) as CMD_GS_S_UserAttrChangeNtf;
        MainCtroller._instance.AddUserAttr(ntf.o_attr_list);
    }

    /// <summary>
    /// The collection changed (a new hero in the handbook).
    /// </summary>
    private void HandleUserColloctInfoNtf(MemoryStream stream)
    {
        CMD_GS_S_UserColloctInfoNtf ntf = Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_UserColloctInfoNtf), stream) as CMD_GS_S_UserColloctInfoNtf;
        Singleton<HeroArchiveManager>.Instance.GetArchiveHeroInfo(ntf.collect_info);
    }

    /// <summary>
    /// New limited-time offers: with is_refresh they replace those held, otherwise they are added.
    /// </summary>
    private void HandleNewTimeShopItemNtf(MemoryStream stream)
    {
        CMD_GS_S_NewTimeShopItemNtf ntf = Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_NewTimeShopItemNtf), stream) as CMD_GS_S_NewTimeShopItemNtf;
        MainCtroller._instance.RefreshTimeShopGoods(ntf.shop_item, ntf.is_refresh);
        Singleton<EventManager>.Instance.DispachEvent(EventId.TimeShopRefresh);
    }

    /// <summary>
    /// An award to show: the common reward popup lists it.
    /// </summary>
    private void HandlePopAwardNtf(MemoryStream stream)
    {
        CMD_GS_S_PopAwardNtf ntf = Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_PopAwardNtf), stream) as CMD_GS_S_PopAwardNtf;
        if (ntf.m_award == null)
        {
            return;
        }
        CMD_PB_S_CommonAwardNotify awardNotify = new CMD_PB_S_CommonAwardNotify();
        awardNotify.m_award = ntf.m_award;
        GUIPopupManager.Instance.CreatePopup<CommonGetRewardPopup>(null, awardNotify, false, true, 0);
    }
}
