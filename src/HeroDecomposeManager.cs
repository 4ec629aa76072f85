using System.Collections.Generic;
using System.IO;
using cylemex;
using CMD_GameServer;
using ProtoBuf;
using PublicMessage;
using UnityEngine;

/// <summary>
/// 英雄分解: the heroes chosen for decomposition in the furnace (UIHeroDecomposePanel) and the
/// request that turns them into hero coin and items. The chosen heroes sit in SlotCount numbered
/// slots (selectHeros: slot → hero, null for an empty slot), one per child of the panel's
/// HeroDisplayGrid. Every change raises EventId.HeroDecomposeRefresh: false after a change of the
/// choice, true after a decomposition, when the hero list itself changed.
/// Wire: CMD_GS_C_HeroDecompose on (204, 23), CMD_GS_S_HeroDecompose on (204, 24).
/// </summary>
public class HeroDecomposeManager
{
    /// <summary>
    /// Slots of the decomposition bar (children of HeroDisplayGrid).
    /// </summary>
    private const int SlotCount = 8;

    private const int CMD_HeroDecompose_C = 23;
    private const int CMD_HeroDecompose_S = 24;

    public Dictionary<int, msgHeroInfo> selectHeros = new Dictionary<int, msgHeroInfo>();

    public HeroDecomposeManager()
    {
        ClearSelectItemDic();
        Globals.Instance.CliSession.Register((int)CMD_ID.ID_HeroBag_Base, CMD_HeroDecompose_S, HandleHeroDecomposeResponse);
    }

    /// <summary>
    /// The owned heroes of one quality (order; 0: all), the same objects as MainCtroller's hero
    /// dictionary. sortType 1 puts the cheapest first (quality, stars, level, ascending), which is
    /// the order heroes are offered for decomposition; any other value the dearest first.
    /// </summary>
    public List<msgHeroInfo> GetHeroInfosByOrder(uint order, int sortType)
    {
        List<msgHeroInfo> list = new List<msgHeroInfo>();
        foreach (var item in MainCtroller._instance.AllHeroInfoDic)
        {
            HERO_INFO info = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(item.Value.u_heroid);
            if (info == null)
            {
                continue;
            }
            if (order == 0 || info.order == order)
            {
                list.Add(item.Value);
            }
        }
        list.Sort((x, y) =>
        {
            HERO_INFO xInfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(x.u_heroid);
            HERO_INFO yInfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(y.u_heroid);
            int result = xInfo.order.CompareTo(yInfo.order);
            if (result == 0)
            {
                result = xInfo.star.CompareTo(yInfo.star);
            }
            if (result == 0)
            {
                result = x.u_level.CompareTo(y.u_level);
            }
            if (result == 0)
            {
                result = x.u_uniqueid.CompareTo(y.u_uniqueid);
            }
            return sortType == 1 ? result : -result;
        });
        return list;
    }

    public bool CheckSelected(msgHeroInfo heroInfo)
    {
        return heroInfo != null && selectHeros.ContainsValue(heroInfo);
    }

    /// <summary>
    /// A card of the hero list was clicked (its highlight already flipped): a chosen hero leaves
    /// its slot, another one takes the first empty slot. With every slot full the hero is not
    /// taken and its highlight goes off again.
    /// </summary>
    public void HeroItemClick(CommonHeroItem heroItem)
    {
        msgHeroInfo heroInfo = heroItem.heroInfo;
        if (heroInfo == null)
        {
            return;
        }
        if (CheckSelected(heroInfo))
        {
            RemoveSelected(heroInfo);
        }
        else
        {
            int slot = GetEmptySlot();
            if (slot < 0)
            {
                heroItem.ShowHighLight(false);
                Singleton<AlertManager>.Instance.DelayAlert("分解栏已满", 1.5f, 20);
                return;
            }
            selectHeros[slot] = heroInfo;
        }
        Singleton<EventManager>.Instance.DispachEvent<bool>(EventId.HeroDecomposeRefresh, false);
    }

    /// <summary>
    /// A card of the decomposition bar was clicked: its hero leaves the slot.
    /// </summary>
    public void SelectItemClick(CommonHeroItem heroItem)
    {
        if (heroItem.heroInfo == null)
        {
            return;
        }
        RemoveSelected(heroItem.heroInfo);
        Singleton<EventManager>.Instance.DispachEvent<bool>(EventId.HeroDecomposeRefresh, false);
    }

    /// <summary>
    /// 快速装入: fills the empty slots with the listed heroes, in list order, that their cards found
    /// free to go (isCanDecompose: on no team, in no fetter, wearing nothing) and not chosen yet.
    /// </summary>
    public void FastIntoHero(List<CommonHeroData> datas)
    {
        for (int i = 0; i < datas.Count; i++)
        {
            int slot = GetEmptySlot();
            if (slot < 0)
            {
                break;
            }
            msgHeroInfo heroInfo = datas[i].msgHero;
            if (heroInfo == null || !datas[i].isCanDecompose || CheckSelected(heroInfo))
            {
                continue;
            }
            selectHeros[slot] = heroInfo;
        }
        Singleton<EventManager>.Instance.DispachEvent<bool>(EventId.HeroDecomposeRefresh, false);
    }

    public void HeroDecomposeRequest(List<ulong> heroUIDs)
    {
        CMD_GS_C_HeroDecompose tNode = new CMD_GS_C_HeroDecompose();
        tNode.u_userid = Globals.Instance.CliSession.userid;
        tNode.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        GameUtils.ListAToListB(heroUIDs, tNode.u_herouid);

        if (Globals.Instance.CliSession.SendPacket((int)CMD_ID.ID_HeroBag_Base, CMD_HeroDecompose_C, tNode))
        {
            Debug.Log("HeroDecomposeRequest Success!");
        }
    }

    /// <summary>
    /// The decomposed heroes leave the player's heroes and the slots; hero coin and gold take the
    /// totals the server sends; the items gained are shown.
    /// </summary>
    void HandleHeroDecomposeResponse(MemoryStream stream)
    {
        var result = Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_HeroDecompose), stream) as CMD_GS_S_HeroDecompose;

        if (result.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetServerString("ESessionError_" + result.u_errorcode), 1.5f, 20);
            Singleton<EventManager>.Instance.DispachEvent<bool>(EventId.HeroDecomposeRefresh, true);
            return;
        }

        uint oldHeroCoin = MainCtroller._instance.m_UserInfo.u_herocoin;
        MainCtroller._instance.RemoveHeroByUid(result.u_herouid);
        MainCtroller._instance.ATypeHeroInfoList.RemoveAll(x => result.u_herouid.Contains(x.u_uniqueid));
        ClearSelectItemDic();

        MainCtroller._instance.userManager.RefreshHeroCoin(result.u_herocoin);
        if (result.u_gold != 0)
        {
            MainCtroller._instance.userManager.RefeshGold(result.u_gold);
        }
        Singleton<MainLineTaskManager>.Instance.RefreshLocalCache();
        Singleton<EventManager>.Instance.DispachEvent<bool>(EventId.HeroDecomposeRefresh, true);

        if (result.u_itemid.Count != 0)
        {
            FurnaceShowData showData = new FurnaceShowData(1, result.u_itemid, result.u_itemcount);
            GUIPopupManager.Instance.CreatePopup<UIComposeShowPopup>(null, showData, false, true, 30);
        }
        else if (result.u_herocoin > oldHeroCoin)
        {
            Singleton<AlertManager>.Instance.DelayAlert(string.Format("{0} +{1}", "英雄币", result.u_herocoin - oldHeroCoin), 1.5f, 20);
        }
    }

    /// <summary>
    /// Empties every slot.
    /// </summary>
    public void ClearSelectItemDic()
    {
        selectHeros.Clear();
        for (int i = 0; i < SlotCount; i++)
        {
            selectHeros.Add(i, null);
        }
    }

    private int GetEmptySlot()
    {
        for (int i = 0; i < SlotCount; i++)
        {
            if (selectHeros[i] == null)
            {
                return i;
            }
        }
        return -1;
    }

    private void RemoveSelected(msgHeroInfo heroInfo)
    {
        for (int i = 0; i < SlotCount; i++)
        {
            if (selectHeros[i] == heroInfo)
            {
                selectHeros[i] = null;
            }
        }
    }
}
