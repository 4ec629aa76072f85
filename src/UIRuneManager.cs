using System.Collections.Generic;
using System.IO;
using UnityEngine;
using cylemex;
using PublicMessage;
using CMD_GameServer;
using ProtoBuf;

/// <summary>
/// 符文穿戴、强化控制类。
/// The rune screen's state: the hero whose rune slots it shows (mHeroItemInfo), the slot chosen
/// (mRuneSlotPartIndex), the rune whose tip is open (mRuneItemInfo) and whether that tip came from
/// a hero's slot (IsSlotPosition: the tip offers removing) or from the bag (it offers equipping).
/// Equipping and removing go with the hero bag's rune operation (the pair HeroBagManager sends it
/// on); strengthening a rune with other runes on the forge pair MDM_GS.MDM_GS_TRAIN. A reply
/// updates the hero, the runes and the gold, then redraws the rune screen that is open.
/// </summary>
public class UIRuneManager
{
    public msgHeroInfo mHeroItemInfo;
    public uint mRuneSlotPartIndex;
    public msgItemInfo mRuneItemInfo;
    public bool IsSlotPosition;

    //穿戴请求缓存
    private ulong equipHeroUid;
    private msgItemInfo equipRune;
    private uint equipOperateType;
    private uint equipSlot;

    //强化请求缓存
    private msgItemInfo upgradeRune;
    private List<ulong> upgradeMaterials = new List<ulong>();
    private uint upgradeGold;

    public UIRuneManager()
    {
        RegistCallBack();
    }

    private void RegistCallBack()
    {
        //符文穿戴、卸下
        Globals.Instance.CliSession.Register((int)CMD_ID.ID_HeroBag_Base, (int)CMD_HeroBag.HeroBag_Rune_Operate_S, HandleRuneEquipResult);
        //符文强化
        Globals.Instance.CliSession.Register((uint)MDM_GS.MDM_GS_TRAIN, (ushort)SUB_S_C.SUB_GS_S_RUNE_UPGRADE_RESULT, HandleRuneUpgradeResult);
    }

    /// <summary>
    /// Sprite of a hero filter button: type 0 quality, 1 profession, 2 race; selected is the
    /// bright form.
    /// </summary>
    public string SetItemBtnSpriteName(int type, int index, bool selected)
    {
        switch (type)
        {
            case 0:
                return GameUtils.SelectHeroOrderSpriteName((uint)index, selected);
            case 1:
                return GameUtils.SelectHeroCareerSpriteName((uint)index, selected);
            case 2:
                return GameUtils.SelectHeroRaceSpriteName((uint)index, selected);
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// 符文属性显示: grid's rows become one label (from labelPrefab, its UILabel on the root or a
    /// child) per stat of the rune at its level, "name+value". Returns the number of rows.
    /// </summary>
    public int RefreshProperty(msgItemInfo item, GOODSITEM_INFO itemInfo, UIGrid grid, GameObject labelPrefab)
    {
        NGUITools.DestroyChildren(grid.transform);
        if (item == null || itemInfo == null || labelPrefab == null)
        {
            return 0;
        }
        List<KeyValuePair<string, string>> properties = MainCtroller._instance.bagManager.GetGoodsProperty(itemInfo, item.u_level);
        if (properties == null)
        {
            return 0;
        }
        foreach (KeyValuePair<string, string> property in properties)
        {
            GameObject go = NGUITools.AddChild(grid.gameObject, labelPrefab);
            UILabel label = go.GetComponent<UILabel>();
            if (label == null)
            {
                label = go.GetComponentInChildren<UILabel>();
            }
            label.text = property.Key + "+" + property.Value;
        }
        grid.repositionNow = true;
        return properties.Count;
    }

    #region 穿戴
    /// <summary>
    /// 符文穿戴请求: operatetype 1 puts rune in slot of the hero, 0 takes it out.
    /// </summary>
    public void RuneEquipRequest(ulong heroUid, msgItemInfo rune, uint operatetype, uint slot)
    {
        if (rune == null)
        {
            return;
        }
        CMD_GS_C_HeroRuneOperate tNode = new CMD_GS_C_HeroRuneOperate();
        tNode.u_userid = Globals.Instance.CliSession.userid;
        tNode.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        tNode.u_herouid = heroUid;
        tNode.u_runeuid = rune.u_uniqueid;
        tNode.u_operatetype = operatetype;
        tNode.u_position = slot;

        equipHeroUid = heroUid;
        equipRune = rune;
        equipOperateType = operatetype;
        equipSlot = slot;
        if (Globals.Instance.CliSession.SendPacket((int)CMD_ID.ID_HeroBag_Base, (int)CMD_HeroBag.HeroBag_Rune_Operate_C, tNode))
        {
            Debug.Log("RuneEquipRequest Success!");
        }
    }

    /// <summary>
    /// 符文穿戴返回: the hero's slot now holds the rune (or is empty), a rune put out of its slot
    /// is free again.
    /// </summary>
    public void HandleRuneEquipResult(MemoryStream stream)
    {
        CMD_GS_S_HeroRuneOperate result = Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_HeroRuneOperate), stream) as CMD_GS_S_HeroRuneOperate;
        if (result.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(result.u_errorcode), 1f);
            equipRune = null;
            return;
        }
        msgHeroInfo hero;
        if (equipRune == null || !MainCtroller._instance.AllHeroInfoDic.TryGetValue(equipHeroUid, out hero))
        {
            return;
        }
        // An empty slot holds an empty item, as the hero bag builds the list.
        while (hero.m_rune.Count <= equipSlot)
        {
            hero.m_rune.Add(new msgItemInfo());
        }
        msgItemInfo oldRune = hero.m_rune[(int)equipSlot];
        if (equipOperateType == 1)
        {
            if (oldRune != null && oldRune.u_uniqueid != 0 && oldRune.u_uniqueid != equipRune.u_uniqueid)
            {
                SetRuneOwner(oldRune, 0);
            }
            SetRuneOwner(equipRune, hero.u_uniqueid);
            msgItemInfo bagRune = MainCtroller._instance.GetItemInfoByUid(equipRune.u_uniqueid);
            hero.m_rune[(int)equipSlot] = bagRune != null ? bagRune : equipRune;
        }
        else
        {
            SetRuneOwner(equipRune, 0);
            hero.m_rune[(int)equipSlot] = new msgItemInfo();
        }
        equipRune = null;
        mRuneItemInfo = null;
        if (mHeroItemInfo == null || mHeroItemInfo.u_uniqueid == hero.u_uniqueid)
        {
            mHeroItemInfo = hero;
        }

        Singleton<HeroFightingCapacityManager>.Instance.GetHeroFightingCapacity(hero.u_uniqueid, true);
        Singleton<MainLineTaskManager>.Instance.RefreshLocalCache();
        // Only the screen in front is redrawn; a closed one draws itself afresh when it opens.
        UIRuneEquipPanel panel = GameUIManager.mInstance.CurUISession as UIRuneEquipPanel;
        if (panel != null)
        {
            panel.RefreshShow();
        }
    }

    /// <summary>
    /// Marks a rune worn by heroUid (0: by none), in the bag's entry as well.
    /// </summary>
    private void SetRuneOwner(msgItemInfo rune, ulong heroUid)
    {
        rune.u_equipherouid = heroUid;
        msgItemInfo bagRune = MainCtroller._instance.GetItemInfoByUid(rune.u_uniqueid);
        if (bagRune != null)
        {
            bagRune.u_equipherouid = heroUid;
        }
    }
    #endregion

    #region 强化
    /// <summary>
    /// Gold one strengthening costs at the rune's level (the rune level table's gold); 0 when the
    /// table has no row for it.
    /// </summary>
    public uint GetUpgradeGold(msgItemInfo rune)
    {
        RUNELEVEL row = GetRuneLevel(rune.u_level);
        uint gold;
        if (row == null || !uint.TryParse(row.gold, out gold))
        {
            return 0;
        }
        return gold;
    }

    /// <summary>
    /// The rune level table's row for level, or null for a level it lacks (a rune at the top).
    /// </summary>
    public RUNELEVEL GetRuneLevel(uint level)
    {
        if (Singleton<ExcelReadManager>.Instance.RuneLevelDic.Count == 0)
        {
            Singleton<ExcelReadManager>.Instance.LoadRuneLevelByID();
        }
        if (!Singleton<ExcelReadManager>.Instance.RuneLevelDic.ContainsKey(level))
        {
            return null;
        }
        return Singleton<ExcelReadManager>.Instance.GetRuneLevelByID(level);
    }

    /// <summary>
    /// 符文强化请求: rune takes the runes of materials (unique ids) as its experience. Refused here
    /// when the gold is short.
    /// </summary>
    public void RuneUpgradeRequest(msgItemInfo rune, List<ulong> materials)
    {
        if (rune == null || materials == null || materials.Count <= 0)
        {
            return;
        }
        uint gold = GetUpgradeGold(rune);
        if (gold > MainCtroller._instance.m_UserInfo.u_gold)
        {
            Singleton<AlertManager>.Instance.DelayAlert("金币不足");
            return;
        }
        CMD_GS_C_RuneUpgrade stUpgrade = new CMD_GS_C_RuneUpgrade();
        stUpgrade.u_userid = Globals.Instance.CliSession.userid;
        stUpgrade.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        stUpgrade.u_uniqueid = rune.u_uniqueid;
        GameUtils.ListAToListB<ulong>(materials, stUpgrade.u_itemuid);

        upgradeRune = rune;
        upgradeMaterials = new List<ulong>(materials);
        upgradeGold = gold;
        if (Globals.Instance.CliSession.SendPacket((uint)MDM_GS.MDM_GS_TRAIN, (ushort)SUB_C_S.SUB_GS_C_RUNE_UPGRADE_REQUEST, stUpgrade))
        {
            Debug.Log("RuneUpgradeRequest Success!");
        }
    }

    /// <summary>
    /// 符文强化返回: u_level and u_exp are the rune's new level and experience; the material runes
    /// are gone and the gold is spent.
    /// </summary>
    public void HandleRuneUpgradeResult(MemoryStream stream)
    {
        CMD_GS_S_RuneUpgrade result = Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_RuneUpgrade), stream) as CMD_GS_S_RuneUpgrade;
        if (result.u_errorcode != (uint)ProtoErrorCode.OP_DB_NO_ERROR)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(result.u_errorcode), 1f);
            upgradeRune = null;
            return;
        }
        if (upgradeRune == null)
        {
            return;
        }
        upgradeRune.u_level = result.u_level;
        upgradeRune.u_exp = result.u_exp;
        msgItemInfo bagRune = MainCtroller._instance.GetItemInfoByUid(upgradeRune.u_uniqueid);
        if (bagRune != null)
        {
            bagRune.u_level = result.u_level;
            bagRune.u_exp = result.u_exp;
        }
        MainCtroller._instance.RemoveItemFormList(upgradeMaterials);
        MainCtroller._instance.userManager.ExpendGold(upgradeGold);
        if (upgradeRune.u_equipherouid != 0)
        {
            Singleton<HeroFightingCapacityManager>.Instance.GetHeroFightingCapacity(upgradeRune.u_equipherouid, true);
        }
        Singleton<MainLineTaskManager>.Instance.RefreshLocalCache();
        upgradeRune = null;
        upgradeMaterials.Clear();

        // Only the screen in front is redrawn; a closed one draws itself afresh when it opens.
        UIRuneIntensifyPanel panel = GameUIManager.mInstance.CurUISession as UIRuneIntensifyPanel;
        if (panel != null)
        {
            panel.RefreshShow();
        }
    }
    #endregion
}
