using UnityEngine;
using System.Collections.Generic;
using System.IO;
public class UserManager
{
    private GameObject m_UIUserInfo;

    public UserManager()
    {
        Register();
    }

    private void Register()
    {
        Globals.Instance.CliSession.Register(203, 6, HandleModifyNickname);
        Globals.Instance.CliSession.Register(203, 8, HandleModifyHead);
        Globals.Instance.CliSession.Register(203, 10, HandleQueryUserAttr);
        Globals.Instance.CliSession.Register(203, 2, HandlePhysicalPower);
    }

    public void DisplayUIUserInfo(GameObject go = null)
    {
        if (go == null)
        {
            Transform _userInfo = GameUtils.FindDeepChild(GameObject.Find("UI Root").gameObject, "UIUserInfo");
            if (_userInfo == null)
            {
                GameObject obj = ResourcesLoader.Load<GameObject>("UserPanel/UIUserInfo");
                m_UIUserInfo = NGUITools.AddChild(GameObject.Find("UI Root"), obj);
                m_UIUserInfo.name = "UIUserInfo";
                m_UIUserInfo.GetComponent<UIUserInfo>().Init();
            }
            else
            {
                m_UIUserInfo = _userInfo.gameObject;
                m_UIUserInfo.SetActive(true);
            }
            m_UIUserInfo.GetComponent<UIUserInfo>().BindEvent();
            m_UIUserInfo.GetComponent<UIPanel>().depth = GameUIManager.mInstance.CurUISession.GetComponent<UIPanel>().depth + 2;
            m_UIUserInfo.GetComponent<UIPanel>().sortingOrder = GameUIManager.mInstance.CurUISession.GetComponent<UIPanel>().sortingOrder;
        }
        else
        {
            m_UIUserInfo = NGUITools.AddChild(go, ResourcesLoader.Load<GameObject>("UserPanel/UIUserInfo"));
            m_UIUserInfo.name = "UIUserInfo";
            m_UIUserInfo.GetComponent<UIPanel>().depth = go.GetComponent<UIPanel>().depth + 2;
            m_UIUserInfo.GetComponent<UIPanel>().sortingOrder = go.GetComponent<UIPanel>().sortingOrder;
            m_UIUserInfo.GetComponent<UIUserInfo>().Init();
            m_UIUserInfo.GetComponent<UIUserInfo>().BindEvent();
        }
    }

    public void HideUIUserInfo(GameObject go = null)
    {
        if (go == null)
        {
            Transform _userInfo = GameUtils.FindDeepChild(GameObject.Find("UI Root").gameObject, "UIUserInfo");
            m_UIUserInfo = _userInfo != null ? _userInfo.gameObject : null;
            if (m_UIUserInfo != null)
            {
                m_UIUserInfo.GetComponent<UIUserInfo>().RemoveEvent();
                m_UIUserInfo.gameObject.SetActive(false);
            }
        }
        else
        {
            Transform _userInfo = GameUtils.FindDeepChild(go, "UIUserInfo");
            m_UIUserInfo = _userInfo != null ? _userInfo.gameObject : null;
            if (m_UIUserInfo != null)
            {
                m_UIUserInfo.GetComponent<UIUserInfo>().RemoveEvent();
                m_UIUserInfo.gameObject.SetActive(false);
            }
        }

    }

    public uint GetUserMonthCard()
    {
        ulong _dayTime = MainCtroller._instance.GetUserAttr(5020);
        ulong _weekTime = MainCtroller._instance.GetUserAttr(5021);
        if (_weekTime > GameUtils.GetNowServerTime())
        {
            return 2;
        }
        else if (_dayTime > GameUtils.GetNowServerTime())
        {
            return 1;
        }
        return 0;
    }

    public void RefreshRuneChip(uint number)
    {
        MainCtroller._instance.m_UserInfo.u_runechip = number;
        Singleton<EventManager>.Instance.DispachEvent<uint>(EventId.UserRuneChipRefresh, number);
    }

    public void RefreshEquipCoin(uint number)
    {
        MainCtroller._instance.m_UserInfo.u_equipcoin = number;
        Singleton<EventManager>.Instance.DispachEvent<uint>(EventId.UserEquipCoinRefresh, number);
    }

    public void RefreshHonor(uint number)
    {
        MainCtroller._instance.m_UserInfo.u_honor = number;
        Singleton<EventManager>.Instance.DispachEvent<uint>(EventId.UserHonorRefresh, number);
    }

    public void RefreshHeroCoin(uint number)
    {
        MainCtroller._instance.m_UserInfo.u_herocoin = number;
        Singleton<EventManager>.Instance.DispachEvent<uint>(EventId.UserHeroCoinRefresh, number);
    }

    public void RefreshGuildCoin(uint number)
    {
        MainCtroller._instance.m_UserInfo.u_unioncoin = number;
        Singleton<EventManager>.Instance.DispachEvent<uint>(EventId.UserGuildCoinRefresh, number);
    }

    public void AddGold(ulong number)
    {
        MainCtroller._instance.m_UserInfo.u_gold += number;
        Singleton<EventManager>.Instance.DispachEvent<ulong>(EventId.UserGoldRefresh, MainCtroller._instance.m_UserInfo.u_gold);
    }

    public void AddDiamond(uint number)
    {
#if UNITY_IPHONE || UNITY_ANDROID
        if (Application.platform != RuntimePlatform.WindowsEditor)
        {
            UMengAnalysisManager._Instince.GetDiamond(number, Umeng.GA.BonusSource.Source10);
        }
#endif
        MainCtroller._instance.m_UserInfo.u_diamond += number;
        Singleton<EventManager>.Instance.DispachEvent<uint>(EventId.UserDiamondRefresh, MainCtroller._instance.m_UserInfo.u_diamond);
    }

    public void AddPhysicalPower(uint number)
    {
        MainCtroller._instance.m_UserInfo.u_physicalpower += number;
        Singleton<EventManager>.Instance.DispachEvent<uint>(EventId.UserPhysicalRefresh, MainCtroller._instance.m_UserInfo.u_physicalpower);
    }

    public void AddRuneChip(uint number)
    {
        MainCtroller._instance.m_UserInfo.u_runechip += number;
        Singleton<EventManager>.Instance.DispachEvent<uint>(EventId.UserRuneChipRefresh, MainCtroller._instance.m_UserInfo.u_runechip);
    }

    public void AddEquipCoin(uint number)
    {
        MainCtroller._instance.m_UserInfo.u_equipcoin += number;
        Singleton<EventManager>.Instance.DispachEvent<uint>(EventId.UserEquipCoinRefresh, MainCtroller._instance.m_UserInfo.u_equipcoin);
    }

    public void AddHonorCoin(uint number)
    {
        MainCtroller._instance.m_UserInfo.u_honor += number;
        Singleton<EventManager>.Instance.DispachEvent<uint>(EventId.UserHonorRefresh, MainCtroller._instance.m_UserInfo.u_honor);
    }

    public void AddGuildCoin(uint number)
    {
        MainCtroller._instance.m_UserInfo.u_unioncoin += number;
        Singleton<EventManager>.Instance.DispachEvent<uint>(EventId.UserGuildCoinRefresh, MainCtroller._instance.m_UserInfo.u_unioncoin);
    }

    public void ExpendGold(uint number)
    {
        if (MainCtroller._instance.m_UserInfo.u_gold < number)
        {
            Singleton<AlertManager>.Instance.DelayAlert("金币不足");
            return;
        }

        MainCtroller._instance.m_UserInfo.u_gold -= number;
        Singleton<EventManager>.Instance.DispachEvent<ulong>(EventId.UserGoldRefresh, MainCtroller._instance.m_UserInfo.u_gold);
    }

    public void ExpendDiamond(uint number)
    {
        if (MainCtroller._instance.m_UserInfo.u_diamond < number)
        {
            Singleton<AlertManager>.Instance.DelayAlert("钻石不足");
            return;
        }

        MainCtroller._instance.m_UserInfo.u_diamond -= number;
        Singleton<EventManager>.Instance.DispachEvent<uint>(EventId.UserDiamondRefresh, MainCtroller._instance.m_UserInfo.u_diamond);
    }

    public void ExpendPhysicalPower(uint number)
    {
        if (MainCtroller._instance.m_UserInfo.u_physicalpower < number)
        {
            Singleton<AlertManager>.Instance.DelayAlert("体力不足");
            return;
        }

        MainCtroller._instance.m_UserInfo.u_physicalpower -= number;
        Singleton<EventManager>.Instance.DispachEvent<uint>(EventId.UserPhysicalRefresh, MainCtroller._instance.m_UserInfo.u_physicalpower);
    }

    public void RefeshGold(ulong number)
    {
        MainCtroller._instance.m_UserInfo.u_gold = number;
        Singleton<EventManager>.Instance.DispachEvent<ulong>(EventId.UserGoldRefresh, number);
        Singleton<EventManager>.Instance.DispachEvent<ulong>(EventId.RefreshHeroBagGold, number);
    }

    public void RefeshDiamond(uint number)
    {
        MainCtroller._instance.m_UserInfo.u_diamond = number;
        Singleton<EventManager>.Instance.DispachEvent<uint>(EventId.UserDiamondRefresh, number);
    }

    public void RefeshPhysicalPower(uint number)
    {
        MainCtroller._instance.m_UserInfo.u_physicalpower = number;
        Singleton<EventManager>.Instance.DispachEvent<uint>(EventId.UserPhysicalRefresh, number);
    }

    public void RefreshUserExp(uint userlevel = 0, uint userExp = 0)
    {
        uint preLevel = MainCtroller._instance.m_UserInfo.u_level;
        if (preLevel >= int.Parse(Singleton<StringManager>.Instance.GetString("UserLevelMax")))
            return;

        if (userlevel != 0)
        {
            MainCtroller._instance.m_UserInfo.u_level = userlevel;
            MainCtroller._instance.m_UserInfo.u_exp = userExp;
        }
        uint levelCount = MainCtroller._instance.m_UserInfo.u_level - preLevel;
        if (levelCount > 0)
        {
            MainCtroller._instance.TimeMgr.DelayDoSomething(() =>
            {
                UserLevelUp(levelCount);
            }, 0.5f);
        }
    }

    public void AddUserExp(uint addExp)
    {
        uint preLevel = MainCtroller._instance.m_UserInfo.u_level;
        if (preLevel >= int.Parse(Singleton<StringManager>.Instance.GetString("UserLevelMax")))
            return;

        while (addExp > 0)
        {
            uint curLevel = MainCtroller._instance.m_UserInfo.u_level;
            uint needExp = Singleton<ExcelReadManager>.Instance.GetUserLevelByLevel(curLevel).exp;
            uint preExp = MainCtroller._instance.m_UserInfo.u_exp;
            uint tmpExp = needExp - preExp;
            if (curLevel >= int.Parse(Singleton<StringManager>.Instance.GetString("UserLevelMax")))
                break;

            if (addExp >= tmpExp)
            {
                addExp -= tmpExp;
                MainCtroller._instance.m_UserInfo.u_level += 1;
                MainCtroller._instance.m_UserInfo.u_exp = 0;
            }
            else
            {
                MainCtroller._instance.m_UserInfo.u_exp += addExp;
                addExp = 0;
            }
        }
        uint levelCount = MainCtroller._instance.m_UserInfo.u_level - preLevel;
        if (levelCount > 0)
        {
            MainCtroller._instance.TimeMgr.DelayDoSomething(() =>
            {
                UserLevelUp(levelCount);
            }, 0.5f);
        }
    }

    private void UserLevelUp(uint levelNum)
    {
        GUIPopupManager.Instance.CreatePopup<UIUserLevelPopup>(null, levelNum);
#if UNITY_IPHONE || UNITY_ANDROID
        if (Application.platform != RuntimePlatform.WindowsEditor)
        {
            UMengAnalysisManager._Instince.SetUserLevel((int)MainCtroller._instance.m_UserInfo.u_level);
        }
#endif
    }

    //提示充值
    public void AddDiamondClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        CommonParameter _cp = new CommonParameter();
        _cp.mContent = Singleton<StringManager>.Instance.GetString("PayAlert_1");
        _cp.mConfirmEvent = delegate
        {
            GUIPopupManager.Instance.CreatePopup<UIRMBShopPopup>(null);
        };
        int _number = 0;
        if (MainCtroller._instance.isHeroBag)
        {
            _number = 1;
        }
        GUIPopupManager.Instance.CreatePopup<UICommonPopup>(null, _cp, false, false, _number);
    }

    public void DiamondInsuffice()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        CommonParameter _cp = new CommonParameter();
        _cp.mContent = Singleton<StringManager>.Instance.GetString("PayAlert_0");
        _cp.mConfirmEvent = delegate
        {
            GUIPopupManager.Instance.CreatePopup<UIRMBShopPopup>(null);
        };
        GUIPopupManager.Instance.CreatePopup<UICommonPopup>(null, _cp);
    }

    public void ShoppingClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        CommonParameter _cp = new CommonParameter();
        _cp.mContent = Singleton<StringManager>.Instance.GetString("PayAlert_2");
        _cp.mConfirmEvent = delegate
        {
            GUIPopupManager.Instance.CreatePopup<UIRMBShopPopup>(null);
        };
        GUIPopupManager.Instance.CreatePopup<UICommonPopup>(null, _cp);
    }

    //客户端已扩充背包格数
    public uint GetGridNumber(uint bagType)
    {
        if (MainCtroller._instance.m_UserInfo == null)
        {
            return 0;
        }
        switch (bagType)
        {
            case 0:
                uint _number = 0;
                foreach (var item in MainCtroller._instance.m_UserInfo.u_itembagcapacity)
                {
                    _number += item;
                }
                return _number;
            case 1:
                return MainCtroller._instance.m_UserInfo.u_itembagcapacity[0];
            case 2:
                return MainCtroller._instance.m_UserInfo.u_itembagcapacity[1];
            case 3:
                return MainCtroller._instance.m_UserInfo.u_itembagcapacity[2];
            case 4:
                return MainCtroller._instance.m_UserInfo.u_itembagcapacity[3];
            default:
                return 0;
        }
    }

    //再次扩充背包格数需要钻石
    public uint ExpandNeedDiamond(uint bagType, uint buyCount)
    {
        switch (bagType)
        {
            case 1:
                return GetNeedDiamond(MainCtroller._instance.m_UserInfo.u_itembagcapacity[0], buyCount);
            case 2:
                return GetNeedDiamond(MainCtroller._instance.m_UserInfo.u_itembagcapacity[1], buyCount);
            case 3:
                return GetNeedDiamond(MainCtroller._instance.m_UserInfo.u_itembagcapacity[2], buyCount);
            case 4:
                return GetNeedDiamond(MainCtroller._instance.m_UserInfo.u_itembagcapacity[3], buyCount);
            default:
                return 0;
        }
    }

    private uint GetNeedDiamond(uint capacity, uint buyCount)
    {
        if (capacity >= 100)
        {
            return 0;
        }

        Dictionary<uint, uint> _dictionary = new Dictionary<uint, uint>();
        _dictionary.Add(50, 10);
        _dictionary.Add(55, 30);
        _dictionary.Add(60, 50);
        uint _diamond = 0;
        foreach (KeyValuePair<uint, uint> item in _dictionary)
        {
            if (buyCount > 0)
            {
                _diamond += item.Value;
                --buyCount;
            }
        }
        if (buyCount > 0)
        {
            _diamond += buyCount * 100;
        }
        return _diamond;
    }

    //英雄背包扩充格数,以该角色已购买的次数为基数
    public uint ExpandHeroBagNeedDiamond(uint bagType)
    {
        return 0;
    }

    public uint GetExpandHeroBagNeedDiamond(uint buyCount)
    {
        uint _diamond = 0;
        switch (MainCtroller._instance.m_UserInfo.u_herobagbuycount)
        {
            case 0:
                switch (buyCount)
                {
                    case 1:
                        _diamond = 10;
                        break;
                    case 2:
                        _diamond = 40;
                        break;
                    case 3:
                        _diamond = 90;
                        break;
                    default:
                        _diamond = (buyCount - 3) * 100 + 90;
                        break;
                }
                break;
            case 1:
                switch (buyCount)
                {
                    case 1:
                        _diamond = 30;
                        break;
                    case 2:
                        _diamond = 80;
                        break;
                    default:
                        _diamond = (buyCount - 2) * 100 + 80;
                        break;
                }
                break;
            case 2:
                switch (buyCount)
                {
                    case 1:
                        _diamond = 50;
                        break;
                    default:
                        _diamond = (buyCount - 1) * 100 + 50;
                        break;
                }
                break;
            default:
                _diamond = buyCount * 100;
                break;
        }
        return _diamond;
    }

    //修改昵称
    public void ModifyNicknameRequest(string nickname)
    {
        CMD_GameServer.CMD_GS_C_ModifyNickname msgData = new CMD_GameServer.CMD_GS_C_ModifyNickname();
        msgData.u_userid = Globals.Instance.CliSession.userid;
        msgData.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        msgData.s_nickname = nickname;
        if (Globals.Instance.CliSession.SendPacket(203, 5, msgData))
        {
        }
    }
    private void HandleModifyNickname(MemoryStream stream)
    {
        CMD_GameServer.CMD_GS_S_ModifyNickname netData = (CMD_GameServer.CMD_GS_S_ModifyNickname)ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GameServer.CMD_GS_S_ModifyNickname), stream);
        if (netData.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(netData.u_errorcode));
        }
        else
        {
            MainCtroller._instance.m_UserInfo.s_nickname = netData.s_nickname;
            RefeshDiamond(netData.u_diamond);
            Singleton<EventManager>.Instance.DispachEvent(EventId.UserNameRefresh);
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("UserAlert_0"));
        }
    }

    //修改头像
    public void ModifyHeadRequest(uint headid, uint headframe)
    {
        CMD_GameServer.CMD_GS_C_ModifyHead msgData = new CMD_GameServer.CMD_GS_C_ModifyHead();
        msgData.u_userid = Globals.Instance.CliSession.userid;
        msgData.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        msgData.u_headid = headid;
        msgData.u_headframe = headframe;
        if (Globals.Instance.CliSession.SendPacket(203, 7, msgData))
        {
        }
    }
    private void HandleModifyHead(MemoryStream stream)
    {
        CMD_GameServer.CMD_GS_S_ModifyHead netData = (CMD_GameServer.CMD_GS_S_ModifyHead)ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GameServer.CMD_GS_S_ModifyHead), stream);
        if (netData.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(netData.u_errorcode));
        }
        else
        {
            MainCtroller._instance.m_UserInfo.u_headid = netData.u_headid;
            MainCtroller._instance.m_UserInfo.u_headframe = netData.u_headframe;
            GUIPopupManager.Instance.ClosePopUp<UIUserHeadPopup>("UIUserHeadPopup");
            Singleton<EventManager>.Instance.DispachEvent(EventId.UserHeadRefresh);
        }
    }

    //查询用户属性
    public void QueryUserAttrRequest(int key)
    {
        CMD_GameServer.CMD_GS_C_QueryUserAttrReq msgData = new CMD_GameServer.CMD_GS_C_QueryUserAttrReq();
        msgData.u_userid = Globals.Instance.CliSession.userid;
        msgData.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        msgData.n_attr_key = key;
        if (Globals.Instance.CliSession.SendPacket(203, 9, msgData))
        {
        }
    }
    private void HandleQueryUserAttr(MemoryStream stream)
    {
        CMD_GameServer.CMD_GS_S_QueryUserAttrAck netData = (CMD_GameServer.CMD_GS_S_QueryUserAttrAck)ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GameServer.CMD_GS_S_QueryUserAttrAck), stream);
        if (netData.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(netData.u_errorcode));
        }
        else
        {
            MainCtroller._instance.AddUserAttr(netData.o_attr_list);
        }
    }

    //体力信息
    private void HandlePhysicalPower(MemoryStream stream)
    {
        CMD_GameServer.CMD_GS_S_QueryPhysicalPower netData = (CMD_GameServer.CMD_GS_S_QueryPhysicalPower)ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GameServer.CMD_GS_S_QueryPhysicalPower), stream);
        RefeshPhysicalPower(netData.u_physicalpower);
        MainCtroller._instance.m_UserInfo.u_physicalpowertime = netData.u_physicalpowertime;
    }
}
