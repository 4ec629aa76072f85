/*
 * Keeps the client-side state for a player's heroes and drives the hero detail screens and the
 * hero-bag server exchanges. Each request method fills a protobuf packet with the session user id
 * and dynamic pass, stores what the reply will need in private fields, and sends it. The matching
 * handler, registered in the constructor, deserializes the reply and either shows a localized
 * alert for a nonzero error code or updates MainCtroller's hero dictionary, hero list and goods
 * lists and refreshes the open pages. That per-request state lives in single fields, so a second
 * request of the same kind sent before its reply replaces the first one's callbacks and saved
 * values. The rest of the class filters and sorts hero lists from configuration rows and computes
 * attribute, skill and combat-power values for display.
 */
using PublicMessage;
using ProtoBuf;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System;
using UnityEngine;


/// <summary>
/// Detail-page kinds. The first five are in the same order as the page index used by
/// CreateDetailsPage, and RefreshHeroInfo maps the attribute page to Equip. Devour has no page in
/// that switch.
/// </summary>
public enum HeroDetailsType
{
    Equip,
    UpLevel,
    UpStar,
    UpSkill,
    Overgild,
    Devour,
}

/// <summary>
/// Filter and sort modes for hero lists, read by SortHeroList and GetCardRoleData. Race has no case
/// in GetCardRoleData, so that overload returns an empty list for it.
/// </summary>
public enum HeroSelectType
{
    Level,
    Quality,
    Profession,
    Function,
    Race,
}

public enum UpStarType
{
    UpStar,
    UpOneStar,
}

/// <summary>
/// Values are set explicitly to 1 and 2, so casting those integers gives these members directly;
/// any other integer gives an unnamed value.
/// </summary>
public enum OperatState
{
    State1 = 1,
    State2 = 2,
}

/// <summary>
/// Callback type for OnRefreshHeroBagCapacity; HandHeroBagExtendResponse passes it the new capacity
/// taken from the server reply.
/// </summary>
public delegate void OnHeroBagCapacityChangeValue(uint Num);

/// <summary>
/// The constructor registers the reply handlers on the shared client session. Hero data lives in
/// MainCtroller._instance, and the up-star handler reaches this manager back through
/// MainCtroller._instance.heroBagManager.
/// </summary>
public class HeroBagManager
{
    #region Hero基本属性

    /// <summary>
    /// Hero详情页面类型
    /// </summary>
    public HeroDetailsType mHeroDetailsType;

    /// <summary>
    /// Hero显示页面类型
    /// </summary>
    public HeroSelectType HeroShowType;

    /// <summary>
    /// Hero背包类型
    /// </summary>
    public HeroBagType mHeroBagType;

    /// <summary>
    /// 当前想要穿上的装备的类型     参考：HeroEquipType
    /// </summary>
    private uint equipType;

    /// <summary>
    /// 刷新英雄背包容量
    /// </summary>
    public OnHeroBagCapacityChangeValue OnRefreshHeroBagCapacity;

    /// <summary>
    /// 是否是此英雄（用于排除存在缘分界面中的英雄）
    /// </summary>
    public bool IsThisHero = false;

    /// <summary>
    /// Candidate pool for devouring. GetDevourHero() refills it with every hero in AllHeroInfoDic
    /// and sorts it, and GetDevourHero(heroinfo) filters from it, so the overload with no argument
    /// must run first.
    /// </summary>
    public List<msgHeroInfo> HeroDevourList;
    /// <summary>
    /// Heroes chosen as same-kind up-star material. GetAtWillTSHero leaves out anything in this
    /// list. The up-star success handler removes these heroes from local data and then clears the
    /// list.
    /// </summary>
    public List<ulong> SelectTheSameHeroList;
    /// <summary>
    /// Heroes chosen as free up-star material. GetTheSameStarHero leaves these out, so the two
    /// selections never offer the same hero twice. The list is cleared after a successful up-star,
    /// like the list above.
    /// </summary>
    public List<ulong> SelectAtWillTSHeroList;
    /// <summary>
    /// Chosen up-star item uids, kept parallel to SelectUpStarMaterialCount; the up-star success
    /// handler clears both together, so keep them the same length.
    /// </summary>
    public List<ulong> SelectUpStarMaterialList;
    public List<uint> SelectUpStarMaterialCount;
    /// <summary>
    /// Items the server returns after an up-star. The success handler replaces this list and the
    /// count list with the reply's u_itemid and u_itemcount instead of appending to them.
    /// </summary>
    public List<uint> HeroUpStarReturnGoodsID;
    public List<uint> HeroUpStarReturnGoodsCount;
    /// <summary>
    /// Result list of GetDevourHero(heroinfo). It is cleared and refilled on each call, so a caller
    /// holding a reference always sees the latest filter.
    /// </summary>
    public List<msgHeroInfo> HeroSuitDevour;
    /// <summary>
    /// Materials for a devour. On a successful reply only the first uid is removed from
    /// AllHeroInfoDic, so the list must hold at least one entry when that reply arrives.
    /// </summary>
    public List<ulong> HeroDevourMaterialsUniqueID;
    /// <summary>
    /// Panel refreshed by the devour success handler; it must be assigned before a devour reply
    /// succeeds.
    /// </summary>
    public UIHeroDevourPanel DevourPanel;

    #endregion

    public Dictionary<ulong, List<msgHeroInfo>> mHeroInfoDic = new Dictionary<ulong, List<msgHeroInfo>>();

    /// <summary>
    /// The lists are created before the handlers are registered, so a reply that arrives at once
    /// finds them ready. Globals.Instance.CliSession must already exist.
    /// </summary>
    public HeroBagManager()
    {
        InitData();
        RegisterCallBack();
    }

    public ulong mTempHeroUID { get; set; }

    #region 分页代码

    /// <summary>
    /// 根据类型创建对应的Hero详情页面
    /// </summary>
    /// <param name="parent"></param>
    /// <returns></returns>
    private UIHeroBaseDetails CreateDetailsPage(GameObject parent, msgHeroInfo heroinfo, int index)
    {
        // Index 0 to 4 picks the attribute, level, star, skill and gilding page, in that order.
        // Any other index leaves page null, and the caller receives null.
        UIHeroBaseDetails page = null;

        switch (index)
        {
            case 0:
                page = CreatPage<UIHeroDetailsAttributePage>(parent, heroinfo);
                break;

            case 1:
                page = CreatPage<UIHeroDetailsUpLevelPage>(parent, heroinfo);
                break;

            case 2:
                page = CreatPage<UIHeroDetailsUpStarPage>(parent, heroinfo);
                break;

            case 3:
                page = CreatPage<UIHeroDetailsUpSkillLevelPage>(parent, heroinfo);
                break;

            case 4:
                page = CreatPage<UIHeroDetailsOvergildPage>(parent, heroinfo);
                break;
        }

        return page;
    }

    /// <summary>
    /// Public entry point for switching tabs. It does the same work as CreateDetailsPage, including
    /// reuse of an existing page under parent.
    /// </summary>
    public UIHeroBaseDetails ChangeDetailsPage(GameObject parent, msgHeroInfo heroinfo, int index)
    {
        return CreateDetailsPage(parent, heroinfo, index);
    }

    public void ClearDetails()
    {
        
    }

    /// <summary>
    /// 创建对应的页面
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="parent"></param>
    /// <param name="heroInfo"></param>
    /// <returns></returns>
    public T CreatPage<T>(GameObject parent, msgHeroInfo heroInfo) where T : UIHeroBaseDetails
    {
        // Loads the prefab at HeroPanel/ plus the type name, so each page type needs a prefab
        // named exactly like its class. A missing prefab logs an error and returns null before
        // parent is touched.
        Type mType = typeof(T);
        GameObject prefabPage = ResourcesLoader.Load<GameObject>("HeroPanel/" + mType.ToString());

        if (null == prefabPage)
        {
            Debug.LogErrorFormat("Load Prefabs Error...'{0}'", mType.ToString());
            return null;
        }

        GameObject PageUI = null;

        // Unity names an instantiated prefab with the suffix (Clone), which lets the next lookup
        // find a page built earlier.
        string tempType = mType.ToString() + "(Clone)";

        //判断物体里面是否已经存在这个类型物体了，如果存在呢就把它拿出来，不存在就创建一个
        if (parent.transform.Find(tempType) && tempType != "UIHeroDetailsUpSkillLevelPage(Clone)")
        {

            // An existing page of this type is reused as it is, and its position is left
            // untouched. The skill-level page is excluded by name, so it is rebuilt on every call.
            PageUI = parent.transform.Find(tempType).gameObject;
        }
        else
        {
            // Only the first child is destroyed, so parent is expected to hold one page at a time;
            // if it held two, the second would stay.
            if (parent.transform.childCount != 0)
            {
                GameObject tempUI = parent.transform.GetChild(0).gameObject;
                NGUITools.Destroy(tempUI);
            }

            PageUI = NGUITools.AddChild(parent, prefabPage);

            // The offsets differ per page: the attribute page sits at (10, 50), the star page at
            // (0, 55) and every other page at the origin. They are applied only when a page is
            // created, not when one is reused.
            if (mType.ToString() == "UIHeroDetailsAttributePage")
            {
                PageUI.transform.localPosition = new Vector3(10, 50, 0);
            }

            else if (mType.ToString() == "UIHeroDetailsUpStarPage")
            {
                PageUI.transform.localPosition = new Vector3(0, 55, 0); 
            }

            else
            {
                PageUI.transform.localPosition = Vector3.zero;
            }
            
        }

        // The root panel is set to depth 5, and each panel from GetComponentsInChildren gets the
        // root depth plus its index plus one. That array holds the root's own panel first, so the
        // root is rewritten too. With one nested panel, the root ends at 6 and the nested one at 6
        // + 1 + 1 = 8.
        UIPanel pl = PageUI.GetComponent<UIPanel>();

        if (pl != null)
        {
            pl.depth = 5;

            UIPanel[] childPl = PageUI.GetComponentsInChildren<UIPanel>();

            for (int i = 0; i < childPl.Length; i++)
            {
                childPl[i].depth = pl.depth + i + 1;
            }
        }

        // The component is added when the prefab lacks it, so a page script need not be on the
        // prefab. HeroInfo is set before InitPage, so InitPage can read it.
        T uiComponent = PageUI.GetComponent<T>();

        if (uiComponent == null)
        {
            uiComponent = PageUI.AddComponent<T>();
        }

        uiComponent.HeroInfo = heroInfo;

        uiComponent.InitPage();
        
        return uiComponent;
    }

    /// <summary>
    /// Transform of the equipment slot being worked on. The single-unequip branch of
    /// HandHeroEquipOperate hides its child 1 and re-enables the sprite on child 0, so it must be
    /// set before such a request.
    /// </summary>
    public Transform CurrentHeroEquipParent { get; set; }

    /// <summary>
    /// Equipment item last selected; RefreshEquipInfo writes its new level here and into the
    /// matching goods entry.
    /// </summary>
    public msgItemInfo CurrentHeroEquip { get; set; }

    #endregion

    #region UIModel适配直接赋值
    //UI适配
    /// <summary>
    /// 刷新英雄模型显示剪裁
    /// </summary>
    /// <param name="sv"></param>
    public Vector4 RefreshHeroModelSlot(UIPanel sv)
    {
        // finalClipRegion holds the centre in x, y and the size in z, w. Min is the top-left
        // corner, because y adds half the height, and max is the bottom-right. Example: centre (0,
        // 0), size (400, 300) and panel at (100, 20) give min (-100, 170) and max (300, -130)
        // before scaling.
        Vector3 par_Pos = sv.transform.localPosition;
        Vector3 model_Pos_Min = Vector3.zero;
        Vector3 model_Pos_Max = Vector3.zero;

        model_Pos_Min.x = sv.finalClipRegion.x - sv.finalClipRegion.z / 2;
        model_Pos_Min.y = sv.finalClipRegion.y + sv.finalClipRegion.w / 2;
        model_Pos_Max.x = sv.finalClipRegion.x + sv.finalClipRegion.z / 2;
        model_Pos_Max.y = sv.finalClipRegion.y - sv.finalClipRegion.w / 2;

        model_Pos_Min = model_Pos_Min + par_Pos;
        model_Pos_Max = model_Pos_Max + par_Pos;

        // Both corners are multiplied by the same fixed factor, so the rectangle keeps its
        // proportions; in the example above min.x becomes about -0.26.
        model_Pos_Min *= 0.002604167f;
        model_Pos_Max *= 0.002604167f;

        // Packed as (min.x, min.y, max.x, max.y), the layout that the overload below writes into
        // the clip property.
        return new Vector4(model_Pos_Min.x, model_Pos_Min.y, model_Pos_Max.x, model_Pos_Max.y);
    }

    public void RefreshHeroModelSlot(GameObject modelItem, MaterialPropertyBlock mpb, Vector4 slot,int orderLayer = -10)
    {
        // An orderLayer of -10 means the renderer keeps its current sorting order; any other value
        // replaces it. modelItem must carry a MeshRenderer.
        MeshRenderer mr = modelItem.GetComponent<MeshRenderer>();

        if (orderLayer!= -10)
        {
            mr.sortingOrder = orderLayer;
        }

        Material m = mr.material;

        // The block is read from the renderer first, so properties already set on it are kept;
        // only clipRange is overwritten before the block is written back. The Vector4 goes through
        // SetColor, which keeps its four components as they are.
        mr.GetPropertyBlock(mpb);

        int ID = Shader.PropertyToID("clipRange");
        mpb.SetColor(ID, slot);
        mr.SetPropertyBlock(mpb);
    }
    #endregion

    #region Hero服务器数据请求&&处理

    /// <summary>
    /// 初始化数据
    /// </summary>
    void InitData()
    {
        // Each list starts empty rather than null, so the selection and devour methods can call
        // Contains, Clear and Count without checks.
        SelectTheSameHeroList = new List<ulong>();
        SelectAtWillTSHeroList = new List<ulong>();
        SelectUpStarMaterialCount = new List<uint>();
        SelectUpStarMaterialList = new List<ulong>();
        HeroUpStarReturnGoodsID = new List<uint>();
        HeroUpStarReturnGoodsCount = new List<uint>();
        HeroDevourList = new List<msgHeroInfo>();
        HeroDevourMaterialsUniqueID = new List<ulong>();
        HeroSuitDevour = new List<msgHeroInfo>();
    }

    /// <summary>
    /// 注册请求回复回调
    /// </summary>
    void RegisterCallBack()
    {
        // Each server reply id under the hero-bag base is bound to one handler; a reply whose id
        // is not listed here reaches none of them.
        Globals.Instance.CliSession.Register((int)CMD_ID.ID_HeroBag_Base, (int)CMD_HeroBag.HeroBag_Query_S, HandleQueryHeroBagResponse);
        Globals.Instance.CliSession.Register((int)CMD_ID.ID_HeroBag_Base, (int)CMD_HeroBag.HeroBag_Extend_S, HandHeroBagExtendResponse);
        Globals.Instance.CliSession.Register((int)CMD_ID.ID_HeroBag_Base, (int)CMD_HeroBag.HeroBag_Upgrade_Level_S, HandHeroUpgradeLevelResponse);
        Globals.Instance.CliSession.Register((int)CMD_ID.ID_HeroBag_Base, (int)CMD_HeroBag.HeroBag_Upgrade_Star_S, HandHeroUpgradeStarResponse);
        Globals.Instance.CliSession.Register((int)CMD_ID.ID_HeroBag_Base, (int)CMD_HeroBag.HeroBag_Plate_Gold_S, HandHeroPlateGoldResponse);
        Globals.Instance.CliSession.Register((int)CMD_ID.ID_HeroBag_Base, (int)CMD_HeroBag.HeroBag_Devour_S, HandHeroDevourResponse);
        Globals.Instance.CliSession.Register((int)CMD_ID.ID_HeroBag_Base, (int)CMD_HeroBag.HeroBag_Equip_Operate_S, HandHeroEquipOperate);
        Globals.Instance.CliSession.Register((int)CMD_ID.ID_HeroBag_Base, (int)CMD_HeroBag.HeroBag_Skill_Upgrade_S, HandHeroSkillUpgrade);
        Globals.Instance.CliSession.Register((int)CMD_ID.ID_HeroBag_Base, (int)CMD_HeroBag.HeroBag_Lock_S, HeroLockResponse);
    }

    /// <summary>
    /// 刷新本地Hero信息
    /// </summary>
    /// <param name="serverHeroInfo"></param>
    void RefreshLocalHeroInfo(msgHeroInfo serverHeroInfo)
    {
        // Puts the server's hero object into two caches. In the dictionary it only replaces an
        // existing key and logs an error otherwise, so it never adds a hero.
        msgHeroInfo mHeroInfo = null;
        MainCtroller._instance.AllHeroInfoDic.TryGetValue(serverHeroInfo.u_uniqueid, out mHeroInfo);

        if (mHeroInfo != null)
        {
            MainCtroller._instance.AllHeroInfoDic[serverHeroInfo.u_uniqueid] = serverHeroInfo;
        }
        else
        {
            Debug.LogError("Replace Server Info Come To Nothing...");
        }

        // The list entry is found by unique id and overwritten with the same object, so the list
        // and the dictionary point at one instance. The hero must already be in ATypeHeroInfoList,
        // because the index found is used directly.
        int findIndex = MainCtroller._instance.ATypeHeroInfoList.FindIndex(info =>
        {
            if (info.u_uniqueid == serverHeroInfo.u_uniqueid)
            {
                return true;
            }

            return false;
        });

        MainCtroller._instance.ATypeHeroInfoList[findIndex] = serverHeroInfo;
    }

    /// <summary>
    /// The grid and panel are held for later refreshes. They are set from outside through
    /// SetHeroDetailsGrid and RefreshDetailsInfo, and calling either with no argument clears its
    /// field.
    /// </summary>
    UIHeroDetailsItemGrid HeroDetailsGrid;
    UIHeroBagDetailsPanel mHeroBagDetailsPanel;

    public void SetHeroDetailsGrid(UIHeroDetailsItemGrid grid = null)
    {
        HeroDetailsGrid = grid;
    }

    public void RefreshDetailsInfo(UIHeroBagDetailsPanel panel = null)
    {
        mHeroBagDetailsPanel = panel;
    }

    /// <summary>
    /// 刷新HeroDetails中对应模块数据
    /// </summary>
    /// <param name="heroinfo"></param>
    void RefreshDetailsHeroInfo(msgHeroInfo heroinfo)
    {
        // Does nothing until a grid is set. The grid's data for this unique id is updated in place
        // and handed back with the refresh flag true; the id must exist in the grid, since the
        // cast result is used directly.
        if (HeroDetailsGrid != null)
        {
            UIHeroDetailsItemData data = HeroDetailsGrid.GetData(heroinfo.u_uniqueid) as UIHeroDetailsItemData;
            data.mHeroInfo = heroinfo;
            HeroDetailsGrid.RefreshData(heroinfo.u_uniqueid, data,true);
        }
    }

    /// <summary>
    /// 刷新英雄信息
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="heroinfo"></param>
    public void RefreshHeroInfo<T>(msgHeroInfo heroinfo, bool isCut, bool isRefreshFig) where T : UIHeroBaseDetails
    {
        //刷新本地数据
        RefreshLocalHeroInfo(heroinfo);

        //刷新英雄战力
        if (isRefreshFig)
        {
            // Combat power is recomputed after the local caches were updated, so the calculation
            // sees the new data. The skill handler passes false because it has already recomputed.
            Singleton<HeroFightingCapacityManager>.Instance.GetHeroFightingCapacity(heroinfo.u_uniqueid, true);
        }

        // The page type parameter only chooses which HeroDetailsType the details panel is told
        // about. The default Equip also covers any type not named in the switch.
        Type mType = typeof(T);
        HeroDetailsType mHeroDetailsType = HeroDetailsType.Equip;

        switch (mType.ToString())
        {
            case "UIHeroDetailsAttributePage":
                mHeroDetailsType = HeroDetailsType.Equip;
                break;

            case "UIHeroDetailsUpLevelPage":
                mHeroDetailsType = HeroDetailsType.UpLevel;
                break;

            case "UIHeroDetailsUpStarPage":
                mHeroDetailsType = HeroDetailsType.UpStar;
                break;

            case "UIHeroDetailsUpSkillLevelPage":
                mHeroDetailsType = HeroDetailsType.UpSkill;
                break;

            case "UIHeroDetailsOvergildPage":
                mHeroDetailsType = HeroDetailsType.Overgild;
                break;
        }

        // mHeroBagDetailsPanel must have been set through RefreshDetailsInfo before any success
        // handler calls this method, since it is used without a null check.
        mHeroBagDetailsPanel.RefreshInfo(heroinfo, mHeroDetailsType);

        if (mHeroDetailsType == HeroDetailsType.UpStar)
        {
            Debug.Log("先注释  忘了干什么的了...");
        }
    }

    /// <summary>
    /// Walks every row of the details grid and refreshes the first page of type T found under that
    /// row, including inactive pages, with the hero stored in the row's item data. HeroDetailsGrid
    /// must be set.
    /// </summary>
    void RefreshPageInfo<T>(bool isCut = false) where T : UIHeroBaseDetails
    {
        for (int i=0;i< HeroDetailsGrid.transform.childCount; i++)
        {
            T page = HeroDetailsGrid.transform.GetChild(i).GetComponentInChildren<T>(true);

            if (page!=null)
            {
                UIHeroDetailsItem item = HeroDetailsGrid.transform.GetChild(i).GetComponent<UIHeroDetailsItem>();
                page.RefreshPage(item.mData.mHeroInfo, isCut); 
            }

        }
    }

    #region Hero背包请求&&处理

    public void QueryHeroBagRequest()
    {
        // The query carries only the session identity; the reply can come in several packets,
        // which are handled below.
        CMD_GameServer.CMD_GS_C_QueryHeroBag tNode = new CMD_GameServer.CMD_GS_C_QueryHeroBag();
        tNode.u_userid = Globals.Instance.CliSession.userid;
        tNode.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;

        if (Globals.Instance.CliSession.SendPacket((int)CMD_ID.ID_HeroBag_Base, (int)CMD_HeroBag.HeroBag_Query_C, tNode))
        {
            Debug.Log("QueryHeroBagRequest Success!");
        }
    }

    /// <summary>
    /// 处理响应
    /// </summary>
    /// <param name="stream"></param>
    void HandleQueryHeroBagResponse(MemoryStream stream)
    {
        // Base hero records may arrive over several replies. Each one is appended unless
        // List.Contains already finds it, so a repeated record is not added twice.
        var result = Serializer.NonGeneric.Deserialize(typeof(CMD_GameServer.CMD_GS_S_QueryHeroBag), stream) as CMD_GameServer.CMD_GS_S_QueryHeroBag;

        for(int i = 0; i < result.m_baseheroinfo.Count; i++)
        {
            if (!MainCtroller._instance.AllHeroBaseInfoList.Contains(result.m_baseheroinfo[i]))
            {
                MainCtroller._instance.AllHeroBaseInfoList.Add(result.m_baseheroinfo[i]);
            }
        }

        // Only the packet flagged with u_issendover equal to 1 finishes the load. The server-data
        // flag is refreshed and the hero dictionary is rebuilt from the collected records. Then
        // the formation, dispatch, fetter and tower queries go out, so they see the full hero set.
        if (result.u_issendover == 1)
        {
            Debug.Log("HeroCount:  " + MainCtroller._instance.AllHeroBaseInfoList.Count);
            Globals.Instance.CliSession.RefreshServerDataFlag();

            InitHeroInfo();
            MainCtroller._instance.RequestBattleArray();//阵型信息请求
            MainCtroller._instance.disPatchMgr.QueryDispatchRequest(false);
            MainCtroller._instance.heroFetterManager.HeroQueryOutsideFetterRequest(false, SelectPanelType.Combat);
            LocalPlayer.mInstance.mSkinTowerSubSystem.RequestQueryTowerInfo(false, false);
        }
    }

    /// <summary>
    /// Hero背包扩容请求
    /// </summary>
    /// <param name="count">请求的次数</param>
    public void ExtendHeroBagRequest(uint count)
    {
        // count is sent as it is; the reply, not this method, updates capacity and diamonds.
        CMD_GameServer.CMD_GS_C_ExtendHeroBag tNode = new CMD_GameServer.CMD_GS_C_ExtendHeroBag();

        tNode.u_userid = Globals.Instance.CliSession.userid;
        tNode.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        tNode.u_count = count;

        if (Globals.Instance.CliSession.SendPacket((int)CMD_ID.ID_HeroBag_Base, (int)CMD_HeroBag.HeroBag_Extend_C, tNode))
        {
            Debug.Log("ExtendHeroBagRequest Success!");
        }
    }

    /// <summary>
    /// Hero背包扩容响应
    /// </summary>
    /// <param name="stream"></param>
    void HandHeroBagExtendResponse(MemoryStream stream)
    {
        var result = Serializer.NonGeneric.Deserialize(typeof(CMD_GameServer.CMD_GS_S_ExtendHeroBag), stream) as CMD_GameServer.CMD_GS_S_ExtendHeroBag;

        // The error code is turned into text through the key ESessionError_ plus the code and
        // shown as a delayed alert.
        if (result.u_errorcode != 0)
        {
            Debug.Log(Singleton<StringManager>.Instance.GetServerString("ESessionError_" + result.u_errorcode));
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetServerString("ESessionError_" + result.u_errorcode), 1.5f,20);
        }
        else 
        {
            // On success the diamond balance, purchase count and capacity are taken from the reply
            // rather than computed here. OnRefreshHeroBagCapacity is invoked directly, so a
            // handler must be subscribed.
            MainCtroller._instance.userManager.RefeshDiamond(result.u_diamond);
            // 增加背包购买次数和最大容量
            MainCtroller._instance.m_UserInfo.u_herobagbuycount = result.u_herobagbuycount;
            MainCtroller._instance.m_UserInfo.u_herobagcapacity = result.u_herobagcapacity;

            OnRefreshHeroBagCapacity(result.u_herobagcapacity);
        }
        // The expand popup closes on both outcomes.
        GUIPopupManager.Instance.ClosePopUp<UIHeroBagExpandPopUp>("UIHeroBagExpandPopUp");
        
    }

    #endregion

    /// <summary>
    /// 英雄升级
    /// </summary>
    /// <param name="heroInfo"></param>
    public void HeroUpgradeLevelRequest(msgHeroInfo heroInfo,List<ulong>itemuid, List<uint>itemcount,uint type,Action<bool>action, Action action1)
    {
        // Team combat power is captured before sending, so the reply handler can show the change.
        // The hero's current level is kept for the same reason.
        mAgoFigValue = Singleton<HeroFightingCapacityManager>.Instance.GetMainCombatTeamFC(false);

        CMD_GameServer.CMD_GS_C_HeroUpgradeLevel tNode = new CMD_GameServer.CMD_GS_C_HeroUpgradeLevel();
        mTempHeroLevel = heroInfo.u_level;

        // Type 1 marks a request whose callback waits for a real level gain; for any other type
        // the callback runs on every success, as the handler checks.
        if (type == 1)
        {
            mIsHeroLevel = true;
        }
        else
        {
            mIsHeroLevel = false;
        }

        //挥手和强化名字，回调
        mHeroLevelCallBack = action;
        tNode.u_uniqueid = heroInfo.u_uniqueid;
        tNode.u_userid = Globals.Instance.CliSession.userid;
        tNode.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        tNode.u_upgradetype = type;
        mChangeBtnStata = action1;

        // Item uids and counts are copied into the packet as parallel lists, so index i of one
        // list matches index i of the other.
        GameUtils.ListAToListB(itemuid, tNode.u_itemuid);
        GameUtils.ListAToListB(itemcount, tNode.u_itemcount);


        if (Globals.Instance.CliSession.SendPacket((int)CMD_ID.ID_HeroBag_Base, (int)CMD_HeroBag.HeroBag_Upgrade_Level_C, tNode))
        {
            Debug.Log("HeroUpgradeLevelRequest Success!");
        }
    }

    void HandHeroUpgradeLevelResponse(MemoryStream stream)
    {
        var result = Serializer.NonGeneric.Deserialize(typeof(CMD_GameServer.CMD_GS_S_HeroUpgradeLevel), stream) as CMD_GameServer.CMD_GS_S_HeroUpgradeLevel;

        // The button-state callback runs once and is cleared before the error check, so the button
        // is restored whatever the outcome.
        if (mChangeBtnStata != null)
        {
            mChangeBtnStata();
            mChangeBtnStata = null;
        }

        if (result.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetServerString("ESessionError_" + result.u_errorcode), 1.5f,20);
        }
        else
        {
            // The local caches and the level page are refreshed first, and then the callback
            // decides on the new level. Example: level 10 before and 11 after calls back with
            // true. With type 1 and the level still at 10, the callback is not called and stays
            // stored until the next request replaces it.
            RefreshHeroInfo<UIHeroDetailsUpLevelPage>(result.m_heroinfo, true, true);

            //挥手回调：
            if (mTempHeroLevel < result.m_heroinfo.u_level || !mIsHeroLevel)
            {

                if (mHeroLevelCallBack != null)
                {
                    mHeroLevelCallBack(mIsHeroLevel);
                }
                mHeroLevelCallBack = null;
            }
            // The team power captured at request time is compared with the power now; the task
            // cache refresh and the sound follow.
            Singleton<HeroFightingCapacityManager>.Instance.ChangeCombatTeamFigPopup(mAgoFigValue, result.m_heroinfo);
            Singleton<MainLineTaskManager>.Instance.RefreshLocalCache();
            Globals.Instance.AudioMgr.PlaySound("LevelUp");
        }

    }

    /// <summary>
    /// 英雄升星
    /// </summary>
    /// <param name="uniqueid"></param>
    /// <param name="otherHerouid"></param>
    public void HeroUpgradeStarRequest(ulong uniqueid, List<ulong> otherHerouid, List<ulong> itemUID, List<uint> itemCount, Action action)
    {
        // Stores the target uid and the button callback for the reply. The reply handler removes
        // the heroes held in SelectTheSameHeroList and SelectAtWillTSHeroList, not the ones passed
        // in otherHerouid.
        mAgoFigValue = Singleton<HeroFightingCapacityManager>.Instance.GetMainCombatTeamFC(false);

        CMD_GameServer.CMD_GS_C_HeroUpgradeStar tNode = new CMD_GameServer.CMD_GS_C_HeroUpgradeStar();

        tNode.u_uniqueid = uniqueid;
        tNode.u_userid = Globals.Instance.CliSession.userid;
        tNode.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        GameUtils.ListAToListB(otherHerouid, tNode.u_herouid);
        GameUtils.ListAToListB(itemUID, tNode.u_itemuid);
        GameUtils.ListAToListB(itemCount, tNode.u_itemcount);
        mHeroUpStarUID = uniqueid;
        mUpStarAction = action;

        if (Globals.Instance.CliSession.SendPacket((int)CMD_ID.ID_HeroBag_Base, (int)CMD_HeroBag.HeroBag_Upgrade_Star_C, tNode))
        {
            Debug.Log("HeroUpgradeStarRequest Success!");
        }
    }

    void HandHeroUpgradeStarResponse(MemoryStream stream)
    {
        var result = Serializer.NonGeneric.Deserialize(typeof(CMD_GameServer.CMD_GS_S_HeroUpgradeStar), stream) as CMD_GameServer.CMD_GS_S_HeroUpgradeStar;

        if (result.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetServerString("ESessionError_" + result.u_errorcode), 1.5f,20);
        }
        else
        {

            Globals.Instance.AudioMgr.PlaySound("LevelUp");
            // The returned items replace the two return lists; the goods popup created further
            // down shows them when the reply has any.
            HeroUpStarReturnGoodsID = result.u_itemid;
            HeroUpStarReturnGoodsCount = result.u_itemcount;


            // The hero's config id is swapped for the id in the merge table's star field, which
            // the star-attribute preview also treats as the next-star hero id.
            cylemex.HEROMERGE heroMerge = Singleton<ExcelReadManager>.Instance.GetHeroMergeByID(MainCtroller._instance.AllHeroInfoDic[mHeroUpStarUID].u_heroid);

            //overwrite  the hero-UpStar-Info
            msgHeroInfo heroInfo = null;
            MainCtroller._instance.AllHeroInfoDic.TryGetValue(mHeroUpStarUID, out heroInfo);

            if (heroInfo != null)
            {
                MainCtroller._instance.AllHeroInfoDic[mHeroUpStarUID].u_heroid = heroMerge.star;
            }

            //服务器移除消耗Hero
            for (int i = 0; i < SelectTheSameHeroList.Count; i++)
            {
                // Each consumed hero is dropped from both the dictionary and ATypeHeroInfoList. A
                // uid no longer in the dictionary is skipped, and a hero missing from the list is
                // removed from the dictionary only.
                msgHeroInfo EatenHeroInfo = null;
                MainCtroller._instance.AllHeroInfoDic.TryGetValue(SelectTheSameHeroList[i], out EatenHeroInfo);

                if (EatenHeroInfo != null)
                {
                    MainCtroller._instance.AllHeroInfoDic.Remove(SelectTheSameHeroList[i]);

                    int findIndex = MainCtroller._instance.ATypeHeroInfoList.FindIndex(x =>
                   {
                       if (x.u_uniqueid == EatenHeroInfo.u_uniqueid)
                       {
                           return true;
                       }

                       return false;
                   });

                    if (findIndex >= 0)
                    {
                        MainCtroller._instance.ATypeHeroInfoList.RemoveAt(findIndex);
                    }
                }
            }

            for (int i = 0; i < SelectAtWillTSHeroList.Count; i++)
            {
                msgHeroInfo EatenHeroInfo = null;
                MainCtroller._instance.AllHeroInfoDic.TryGetValue(SelectAtWillTSHeroList[i], out EatenHeroInfo);

                if (EatenHeroInfo != null)
                {
                    MainCtroller._instance.AllHeroInfoDic.Remove(SelectAtWillTSHeroList[i]);

                    int findIndex = MainCtroller._instance.ATypeHeroInfoList.FindIndex(x =>
                    {
                        if (x.u_uniqueid == EatenHeroInfo.u_uniqueid)
                        {
                            return true;
                        }

                        return false;
                    });

                    if (findIndex >= 0)
                    {
                        MainCtroller._instance.ATypeHeroInfoList.RemoveAt(findIndex);
                    }
                }
            }

            // The button callback runs once and is then cleared.
            if (mUpStarAction != null)
            {
                mUpStarAction();//刷新UpStar按钮
                mUpStarAction = null;
            }

            // The selections are cleared only after the loops above have removed those heroes,
            // because the loops read them.
            if (MainCtroller._instance.heroBagManager.SelectTheSameHeroList.Count != 0)
            {
                MainCtroller._instance.heroBagManager.SelectTheSameHeroList.Clear();
            }
            if (MainCtroller._instance.heroBagManager.SelectAtWillTSHeroList.Count != 0)
            {
                MainCtroller._instance.heroBagManager.SelectAtWillTSHeroList.Clear();
            }
            if (MainCtroller._instance.heroBagManager.SelectUpStarMaterialList.Count >= 0)
            {
                MainCtroller._instance.heroBagManager.SelectUpStarMaterialList.Clear();
                MainCtroller._instance.heroBagManager.SelectUpStarMaterialCount.Clear();
            }

            if (result.u_itemid.Count != 0)
            {
                GUIPopupManager.Instance.CreatePopup<UILStarSelectHeroPopup>(null, WindowShowHeroType.Goods, false, false, 20);
            }


            // The hero is read back after the id swap, so the page, the compose popup and the
            // power change all show the new star.
            msgHeroInfo _heroInfo = null;
            MainCtroller._instance.AllHeroInfoDic.TryGetValue(mHeroUpStarUID, out _heroInfo);

            if (_heroInfo != null)
            {
                RefreshHeroInfo<UIHeroDetailsUpStarPage>(_heroInfo, false, true);
                Singleton<MainLineTaskManager>.Instance.RefreshLocalCache();
                FurnaceShowData tpshowData = new FurnaceShowData(2, new List<uint> { _heroInfo.u_heroid }, new List<uint> { 1 }, CommonType.HeroUpStar, new Vector3(0, 100, 0));
                GUIPopupManager.Instance.CreatePopup<UIComposeShowPopup>(null, tpshowData, false, true, 30);
                Singleton<HeroFightingCapacityManager>.Instance.ChangeCombatTeamFigPopup(mAgoFigValue, _heroInfo);
            }

            else
            {
                Debug.LogError("heroInfo Is Null");
            }
        }
    }

    /// <summary>
    /// 穿装备升卸下装备
    /// </summary>
    /// <param name="heroinfo"></param>
    /// <param name="equipuid"></param>
    /// <param name="operatetype"></param>
    public void HeroEquipOperateRequest(msgHeroInfo heroinfo, List<ulong> equipuid, uint operatetype, bool isOneKeyOperation, UIHeroBaseDetails pageData)
    {
        // The reply handler treats operatetype 0 as taking off and any other value as putting on;
        // power is captured only for 1. The uid list reference, the type and the one-key flag are
        // kept for the reply, so the caller should not change the list before the reply arrives.
        if (operatetype == 1)
        {
            mAgoFigValue = Singleton<HeroFightingCapacityManager>.Instance.GetMainCombatTeamFC(false);
        }

        DetailsAttributePage = pageData as UIHeroDetailsAttributePage;

        OneKeyEquipList = equipuid;
        this.equipType = operatetype;
        IsOneKeyOperation = isOneKeyOperation;

        CMD_GameServer.CMD_GS_C_HeroEquipOperate tNode = new CMD_GameServer.CMD_GS_C_HeroEquipOperate();

        tNode.u_userid = Globals.Instance.CliSession.userid;
        tNode.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        tNode.u_herouid = heroinfo.u_uniqueid;
        GameUtils.ListAToListB(equipuid, tNode.u_equipuid);
        tNode.u_operatetype = operatetype;

        if (Globals.Instance.CliSession.SendPacket((int)CMD_ID.ID_HeroBag_Base, (int)CMD_HeroBag.HeroBag_Equip_Operate_C, tNode))
        {
            Debug.Log("HeroEquipOperateRequest Success!");
        }
    }

    void HandHeroEquipOperate(MemoryStream stream)
    {
        var result = Serializer.NonGeneric.Deserialize(typeof(CMD_GameServer.CMD_GS_S_HeroEquipOperate), stream) as CMD_GameServer.CMD_GS_S_HeroEquipOperate;

        if (result.u_errorcode != 0)
        {
            Debug.Log(Singleton<StringManager>.Instance.GetServerString("ESessionError_" + result.u_errorcode));
        }
        else
        {
            // Ownership is kept on each goods item in u_equipherouid: 0 means no hero wears it,
            // and any other value is the wearing hero's unique id.
            List<msgItemInfo> mList = MainCtroller._instance.mAllGoodsList;

            if (equipType == 0)  // 脱下
            {
                // One-key removal clears the owner of every sent uid that is found; uids missing
                // from the goods list are skipped.
                if (IsOneKeyOperation)
                {
                    for (int i = 0; i < OneKeyEquipList.Count; i++)
                    {
                        for (int j = 0; j < mList.Count; j++)
                        {
                            if (OneKeyEquipList[i] == mList[j].u_uniqueid)
                            {
                                mList[j].u_equipherouid = 0;
                                break;
                            }
                        }
                    }
                }

                else
                {
                    // Single removal updates the slot UI first, hiding child 1 and re-enabling
                    // child 0's sprite. It then clears the owner of the first uid in the sent
                    // list.
                    CurrentHeroEquipParent.GetChild(1).gameObject.SetActive(false);
                    CurrentHeroEquipParent.GetChild(0).GetComponent<UISprite>().enabled = true;

                    for (int j = 0; j < mList.Count; j++)
                    {
                        if (mList[j].u_uniqueid == OneKeyEquipList[0])
                        {
                            mList[j].u_equipherouid = 0;
                            break;
                        }
                    }
                }
            }

            else  // 穿上
            {
                // One-key equip sets the owner of every sent item to the hero in the reply.
                if (IsOneKeyOperation)
                {
                    for (int i = 0; i < OneKeyEquipList.Count; i++)
                    {
                        for (int j = 0; j < mList.Count; j++)
                        {
                            if (OneKeyEquipList[i] == mList[j].u_uniqueid)
                            {
                                mList[j].u_equipherouid = result.m_heroinfo.u_uniqueid;
                                break;
                            }
                        }
                    }
                }

                else
                {
                    // Single equip does not use the sent uids. Each goods entry is compared with
                    // all eight slots of the returned hero, and any match gets this hero as owner.
                    for (int i = 0; i < mList.Count; i++)
                    {
                        if (result.m_heroinfo.m_weapon != null)
                        {
                            if (mList[i].u_uniqueid == result.m_heroinfo.m_weapon.u_uniqueid)
                            {
                                mList[i].u_equipherouid = result.m_heroinfo.u_uniqueid;
                            }
                        }

                        if (result.m_heroinfo.m_helmet != null)
                        {
                            if (mList[i].u_uniqueid == result.m_heroinfo.m_helmet.u_uniqueid)
                            {
                                mList[i].u_equipherouid = result.m_heroinfo.u_uniqueid;
                            }
                        }

                        if (result.m_heroinfo.m_clothes != null)
                        {
                            if (mList[i].u_uniqueid == result.m_heroinfo.m_clothes.u_uniqueid)
                            {
                                mList[i].u_equipherouid = result.m_heroinfo.u_uniqueid;
                            }
                        }

                        if (result.m_heroinfo.m_glove != null)
                        {
                            if (mList[i].u_uniqueid == result.m_heroinfo.m_glove.u_uniqueid)
                            {
                                mList[i].u_equipherouid = result.m_heroinfo.u_uniqueid;
                            }
                        }

                        if (result.m_heroinfo.m_pants != null)
                        {
                            if (mList[i].u_uniqueid == result.m_heroinfo.m_pants.u_uniqueid)
                            {
                                mList[i].u_equipherouid = result.m_heroinfo.u_uniqueid;
                            }
                        }

                        if (result.m_heroinfo.m_shoe != null)
                        {
                            if (mList[i].u_uniqueid == result.m_heroinfo.m_shoe.u_uniqueid)
                            {
                                mList[i].u_equipherouid = result.m_heroinfo.u_uniqueid;
                            }
                        }

                        if (result.m_heroinfo.m_necklace != null)
                        {
                            if (mList[i].u_uniqueid == result.m_heroinfo.m_necklace.u_uniqueid)
                            {
                                mList[i].u_equipherouid = result.m_heroinfo.u_uniqueid;
                            }
                        }

                        if (result.m_heroinfo.m_special != null)
                        {
                            if (mList[i].u_uniqueid == result.m_heroinfo.m_special.u_uniqueid)
                            {
                                mList[i].u_equipherouid = result.m_heroinfo.u_uniqueid;
                            }
                        }
                    }
                }
            }

            // The attribute page refresh and the power recalculation run for both directions. The
            // power-change popup runs only when equipping, the case in which the before-value was
            // captured.
            RefreshHeroInfo<UIHeroDetailsAttributePage>(result.m_heroinfo, false, true);
            Singleton<MainLineTaskManager>.Instance.RefreshLocalCache();
            if (equipType != 0)
            {
                Singleton<HeroFightingCapacityManager>.Instance.ChangeCombatTeamFigPopup(mAgoFigValue, result.m_heroinfo);
            }
        }
    }

    /// <summary>
    /// Hero技能升级
    /// </summary>
    /// <param name="heroinfo"></param>
    /// <param name="skillid"></param>
    public void HeroSkillUpgradeRequest(msgHeroInfo heroinfo, uint skillid, int toggleIndex, Action<int> action, List<ulong> itemuid = null, List<uint> itemcount = null)
    {
        // Stores the hero object, the toggle index and the callback. The reply handler writes the
        // new skill level into that object and then puts the object into the caches.
        mAgoFigValue = Singleton<HeroFightingCapacityManager>.Instance.GetMainCombatTeamFC(false);

        CMD_GameServer.CMD_GS_C_HeroSkillUpgrade tNode = new CMD_GameServer.CMD_GS_C_HeroSkillUpgrade();

        tNode.u_userid = Globals.Instance.CliSession.userid;
        tNode.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        tNode.u_uniqueid = heroinfo.u_uniqueid;
        tNode.u_skillid = skillid;

        itemuid = new List<ulong>();
        itemcount = new List<uint>();

        GameUtils.ListAToListB(itemuid, tNode.u_itemuid);
        GameUtils.ListAToListB(itemcount, tNode.u_itemcount);

        mSkillIndex = toggleIndex;
        mHeroInfoSkill = heroinfo;
        mSkillLevelAction = action;

        if (Globals.Instance.CliSession.SendPacket((int)CMD_ID.ID_HeroBag_Base, (int)CMD_HeroBag.HeroBag_Skill_Upgrade_C, tNode))
        {
            Debug.Log("HeroSkillUpgradeRequest Success!");
        }
    }

    void HandHeroSkillUpgrade(MemoryStream stream)
    {
        var result = Serializer.NonGeneric.Deserialize(typeof(CMD_GameServer.CMD_GS_S_HeroSkillUpgrade), stream) as CMD_GameServer.CMD_GS_S_HeroSkillUpgrade;

        if (result.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetServerString("ESessionError_" + result.u_errorcode), 1.5f,20);
        }
        else
        {
            if (mHeroInfoSkill != null)
            {
                // The toggle index picks the field: 0 is exclusive, 1 passive and 2 ultimate. Any
                // other index updates no field, but the rest of the branch still runs.
                switch (mSkillIndex)
                {
                    case 0:
                        mHeroInfoSkill.u_skilllevel_exclusive = result.u_skilllevel;
                        break;

                    case 1:
                        mHeroInfoSkill.u_skilllevel_passive = result.u_skilllevel;
                        break;

                    case 2:
                        mHeroInfoSkill.u_skilllevel_ultimate = result.u_skilllevel;
                        break;
                }

                // Power is recomputed here, so the refresh below passes false and does not compute
                // it twice.
                Singleton<HeroFightingCapacityManager>.Instance.GetHeroFightingCapacity(mHeroInfoSkill.u_uniqueid, true);

                RefreshHeroInfo<UIHeroDetailsUpSkillLevelPage>(mHeroInfoSkill, true, false);

                Singleton<MainLineTaskManager>.Instance.RefreshLocalCache();
                Singleton<HeroFightingCapacityManager>.Instance.ChangeCombatTeamFigPopup(mAgoFigValue, ChangeFigType.HeroSkill);

                if (mSkillLevelAction != null)
                {
                    mSkillLevelAction(mSkillIndex);
                }

                // Clearing the hero makes a second reply without a new request skip the update.
                mHeroInfoSkill = null;
            }
        }

        // mRefreshBtnState runs after every reply, error or not, and is not cleared, so the same
        // callback fires for later replies too.
        if (mRefreshBtnState!=null)
        {
            mRefreshBtnState();
        }
    }

    /// <summary>
    /// Hero穿戴符文操作
    /// </summary>
    /// <param name="uniqueid"></param>
    /// <param name="runeuid"></param>
    /// <param name="operatetype"></param>
    public void HeroRuneOperateRequest(ulong uniqueid, ulong runeuid, uint operatetype)
    {
        // Sends the rune change for one hero; nothing is stored for a reply.
        CMD_GameServer.CMD_GS_C_HeroRuneOperate tNode = new CMD_GameServer.CMD_GS_C_HeroRuneOperate();

        tNode.u_herouid = uniqueid;
        tNode.u_userid = Globals.Instance.CliSession.userid;
        tNode.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        tNode.u_runeuid = runeuid;
        tNode.u_operatetype = operatetype;

        if (Globals.Instance.CliSession.SendPacket((int)CMD_ID.ID_HeroBag_Base, (int)CMD_HeroBag.HeroBag_Rune_Operate_C, tNode))
        {
            Debug.Log("HeroRuneOperateRequest Success!");
        }
    }

    void HandHeroRuneOperate(MemoryStream stream)
    {

    }

    /// <summary>
    /// Hero镀金请求
    /// </summary>
    /// <param name="uniqueid"></param>
    /// <param name="itemuid"></param>
    /// <param name="itemcount"></param>
    public void HeroPlateGoldRequest(ulong uniqueid, List<ulong> itemuid, List<uint> itemcount)
    {
        // Gilding request with parallel item uid and count lists. No state is kept, because the
        // reply carries the updated hero.
        CMD_GameServer.CMD_GS_C_HeroPlateGold tNode = new CMD_GameServer.CMD_GS_C_HeroPlateGold();

        tNode.u_uniqueid = uniqueid;
        tNode.u_userid = Globals.Instance.CliSession.userid;
        tNode.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        GameUtils.ListAToListB(itemuid, tNode.u_itemuid);
        GameUtils.ListAToListB(itemcount, tNode.u_itemcount);

        if (Globals.Instance.CliSession.SendPacket((int)CMD_ID.ID_HeroBag_Base, (int)CMD_HeroBag.HeroBag_Plate_Gold_C, tNode))
        {
            Debug.Log("HeroPlateGoldRequest Success!");
        }
    }

    void HandHeroPlateGoldResponse(MemoryStream stream)
    {
        var result = Serializer.NonGeneric.Deserialize(typeof(CMD_GameServer.CMD_GS_S_HeroPlateGold), stream) as CMD_GameServer.CMD_GS_S_HeroPlateGold;

        if (result.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetServerString("ESessionError_" + result.u_errorcode), 1f,20);
        }
        else
        {
            // On success the hero is replaced in the caches, power is recomputed and the gilding
            // page is refreshed.
            RefreshHeroInfo<UIHeroDetailsOvergildPage>(result.m_heroinfo, true, true);
            Singleton<MainLineTaskManager>.Instance.RefreshLocalCache();
        }
    }

    /// <summary>
    /// Hero吞噬请求
    /// </summary>
    /// <param name="uniqueid"></param>
    /// <param name="herouid"></param>
    /// <param name="itemuid"></param>
    /// <param name="itemcount"></param>
    public void HeroDevourRequest(ulong uniqueid, List<ulong> herouid, List<ulong> itemuid, List<uint> itemcount, msgHeroInfo heroinfo)
    {
        // Keeps heroinfo for the reply, which uses its unique id to find the dictionary entry to
        // replace.
        mAgoFigValue = Singleton<HeroFightingCapacityManager>.Instance.GetMainCombatTeamFC(false);

        CMD_GameServer.CMD_GS_C_HeroDevour tNode = new CMD_GameServer.CMD_GS_C_HeroDevour();

        tNode.u_uniqueid = uniqueid;
        tNode.u_userid = Globals.Instance.CliSession.userid;
        tNode.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        GameUtils.ListAToListB(herouid, tNode.u_herouid);
        GameUtils.ListAToListB(itemuid, tNode.u_itemuid);
        GameUtils.ListAToListB(itemcount, tNode.u_itemcount);
        mDevourHeroInfo = heroinfo;

        if (Globals.Instance.CliSession.SendPacket((int)CMD_ID.ID_HeroBag_Base, (int)CMD_HeroBag.HeroBag_Devour_C, tNode))
        {
            Debug.Log("HeroDevourRequest Success!");
        }
    }

    void HandHeroDevourResponse(MemoryStream stream)
    {
        var result = Serializer.NonGeneric.Deserialize(typeof(CMD_GameServer.CMD_GS_S_HeroDevour), stream) as CMD_GameServer.CMD_GS_S_HeroDevour;

        if (result.u_errorcode != 0)
        {
            Debug.Log(Singleton<StringManager>.Instance.GetServerString("ESessionError_" + result.u_errorcode));
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetServerString("ESessionError_" + result.u_errorcode), 1.5f,20);
        }
        else
        {
            //吞噬Hero，清除本地Hero数据
            msgHeroInfo HeroTemp = null;
            // Only the first material uid is removed from the dictionary; ATypeHeroInfoList is not
            // touched here.
            MainCtroller._instance.AllHeroInfoDic.TryGetValue(HeroDevourMaterialsUniqueID[0], out HeroTemp);

            if (HeroTemp != null)
            {
                MainCtroller._instance.AllHeroInfoDic.Remove(HeroDevourMaterialsUniqueID[0]);
            }

            // The target is replaced only if it is still present, and the reply's hero object
            // becomes the cached one.
            msgHeroInfo heroInfo = null;
            MainCtroller._instance.AllHeroInfoDic.TryGetValue(mDevourHeroInfo.u_uniqueid, out heroInfo);

            if (heroInfo != null)
            {
                MainCtroller._instance.AllHeroInfoDic[mDevourHeroInfo.u_uniqueid] = result.m_heroinfo;
            }

            Singleton<HeroFightingCapacityManager>.Instance.ChangeCombatTeamFigPopup(mAgoFigValue, result.m_heroinfo);
            //刷新吞噬Hero列表
            GetDevourHero();

            // The candidate pool was rebuilt from the updated dictionary just before this panel
            // refresh, so the removed material no longer appears.
            DevourPanel.RefreshDevourData(result.m_heroinfo, true);
            Singleton<MainLineTaskManager>.Instance.RefreshLocalCache();
        }

        // Cleared on both outcomes.
        mDevourHeroInfo = null;
    }


    /// <summary>
    /// lockType is sent as u_islock. The callback receives the value echoed back by the server, not
    /// the one that was sent.
    /// </summary>
    public void HeroLockRequest(ulong uid, uint lockType, Action<uint> action)
    {
        CMD_GameServer.CMD_GS_C_HeroLock tNode = new CMD_GameServer.CMD_GS_C_HeroLock();

        tNode.u_userid = Globals.Instance.CliSession.userid;
        tNode.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        tNode.u_herouid = uid;
        tNode.u_islock = lockType;
        mHeroLockCallBack = action;

        if (Globals.Instance.CliSession.SendPacket((int)CMD_ID.ID_HeroBag_Base, (int)CMD_HeroBag.HeroBag_Lock_C, tNode))
        {
            Debug.Log("HeroLockRequest Success!");
        }
    }

    void HeroLockResponse(MemoryStream stream)
    {
        var result = Serializer.NonGeneric.Deserialize(typeof(CMD_GameServer.CMD_GS_S_HeroLock), stream) as CMD_GameServer.CMD_GS_S_HeroLock;

        if (result.u_errorcode != 0)
        {
            Debug.Log(Singleton<StringManager>.Instance.GetServerString("ESessionError_" + result.u_errorcode));
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetServerString("ESessionError_" + result.u_errorcode), 1.5f,20);
        }

        else
        {
            // Only success calls back. The callback stays stored, so a later reply that has no new
            // request reuses it.
            if (mHeroLockCallBack != null)
            {
                mHeroLockCallBack(result.u_islock);
            }
        }
    }

    #endregion

    /// <summary>
    /// 获取一个Hero可以吞噬其他的Hero
    /// </summary>
    /// <param name="heroinfo"></param>
    /// <returns></returns>
    public List<msgHeroInfo> GetDevourHero(msgHeroInfo heroinfo)
    {
        // Filters HeroDevourList, so GetDevourHero() must have filled it first. A candidate passes
        // when its gilding is at least the target's, it differs from the target in both config id
        // and mutex group, and it is not in a team. It must also share no id or group with heroes
        // the target already devoured, and its star must be 6 or more.
        cylemex.HERO_INFO defaultHero = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(heroinfo.u_heroid);

        HeroSuitDevour.Clear();

        for (int i = 0; i < HeroDevourList.Count; i++)
        {
            cylemex.HERO_INFO thisHero = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(HeroDevourList[i].u_heroid);
            msgHeroInfo elseHeroInfo = HeroDevourList[i];


            if (thisHero.gilding >= defaultHero.gilding)
            {
                if (defaultHero.id != thisHero.id && defaultHero.heromutex != thisHero.heromutex)
                {
                    if (!MainCtroller._instance.IsInTeam(elseHeroInfo))
                    {
                        if (IsDevourHero(heroinfo, elseHeroInfo))
                        {
                            if (thisHero.star >= 6)
                            {
                                HeroSuitDevour.Add(elseHeroInfo);
                            }
                        }
                    }
                }
            }
        }

        // The list is sorted in place and returned as the shared HeroSuitDevour list.
        SortHeroDevourHeroList(HeroSuitDevour);

        return HeroSuitDevour;
    }

    /// <summary>
    /// 优先级
    ///     镀金 > 次数 > 星级 > 等级
    /// </summary>
    /// <param name="list"></param>
    void SortHeroDevourHeroList(List<msgHeroInfo> list)
    {
        // Sorts descending by gilding, then devour count, then star, then level, and finally
        // ascending by quality order. Example: for two 6-star ungilded heroes with equal devour
        // counts at levels 30 and 25, the level-30 hero comes first.
        list.Sort(delegate (msgHeroInfo x, msgHeroInfo y)
        {
            cylemex.HERO_INFO thisHeroInfo = GetHeroInfo(x);
            cylemex.HERO_INFO elseHeroInfo = GetHeroInfo(y);

            //是否镀金
            if (thisHeroInfo.gilding.CompareTo(elseHeroInfo.gilding) == 0)
            {
                //吞噬数量
                if (x.u_devour.CompareTo(y.u_devour) == 0)
                {
                    //星级
                    if (thisHeroInfo.star.CompareTo(elseHeroInfo.star) == 0)
                    {
                        //等级
                        if (x.u_level.CompareTo(y.u_level) == 0)
                        {
                            //品质
                            return thisHeroInfo.order.CompareTo(elseHeroInfo.order);
                        }

                        else
                        {
                            return -x.u_level.CompareTo(y.u_level);
                        }
                    }

                    else
                    {
                        return -thisHeroInfo.star.CompareTo(elseHeroInfo.star);
                    }
                }

                else
                {
                    return -x.u_devour.CompareTo(y.u_devour);
                }
            }

            else
            {
                return -thisHeroInfo.gilding.CompareTo(elseHeroInfo.gilding);
            }
        });
    }

    /// <summary>
    /// 是否符合吞噬条件
    /// </summary>
    /// <param name="msgheroinfo"></param>
    /// <param name="theMsgHeroInfo"></param>
    /// <returns></returns>
    bool IsDevourHero(msgHeroInfo msgheroinfo,msgHeroInfo theMsgHeroInfo)
    {
        // Returns true when the target has no devoured list, or when none of its devoured heroes
        // shares the candidate's mutex group or config id. The first conflict ends the loop with
        // false.
        cylemex.HERO_INFO thisHero = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(theMsgHeroInfo.u_heroid);
        bool isDevour = true;

        if (msgheroinfo.u_devourhero==null)
        {
            return isDevour;
        }

        for (int i = 0; i < msgheroinfo.u_devourhero.Count; i++)
        {
            cylemex.HERO_INFO elseHero = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(msgheroinfo.u_devourhero[i]);
            if (thisHero.heromutex == elseHero.heromutex || thisHero.id == elseHero.id)
            {
                isDevour = false;
                break;
            }
        }

        return isDevour;
    }

    /// <summary>
    /// 判断当前这个是否镀金
    /// </summary>
    /// <param name="thisHeroInfo"></param>
    /// <param name="elseHeroInfo"></param>
    /// <returns></returns>
    bool GetThisGildingHero(cylemex.HERO_INFO thisHeroInfo,cylemex.HERO_INFO elseHeroInfo)
    {
        // Requires the same mutex group, then allows the pair when the first hero is gilded (1) or
        // the second is not (0). Example: first 0 and second 1 give false; first 1 and second 1
        // give true.
        if (thisHeroInfo.heromutex == elseHeroInfo.heromutex)
        {
            if(thisHeroInfo.gilding == 1)
            {
                return true;
            }

            else
            {
                if (elseHeroInfo.gilding == 0)
                {
                    return true;
                }

                else
                {
                    return false;
                }
            }
        }

        else
        {
            return false;
        }
    }

    /// <summary>
    /// 判断剩下的这个是否镀金
    /// </summary>
    /// <param name="thisHeroInfo"></param>
    /// <param name="elseHeroInfo"></param>
    /// <returns></returns>
    bool GetElseGildingHero(cylemex.HERO_INFO thisHeroInfo, cylemex.HERO_INFO elseHeroInfo)
    {
        // Same gilding rule as GetThisGildingHero but without the mutex-group check, so heroes of
        // any group can pass.
        if(thisHeroInfo.gilding == 1)
        {
            return true;
        }

        else
        {
            if (elseHeroInfo.gilding == 0)
            {
                return true;
            }

            else
            {
                return false;
            }
        }
    }

    /// <summary>
    /// 获得相同星级的Hero
    /// </summary>
    /// <param name="id"></param>
    /// <param name="uid"></param>
    /// <returns></returns>
    public List<msgHeroInfo> GetTheSameStarHero(uint id, ulong uid)
    {
        // Collects, into a new list, heroes with the same config star as config id. Each must be
        // in the same mutex group with a compatible gilding, must not be uid or in a team, and
        // must not already be picked in SelectAtWillTSHeroList.
        List<msgHeroInfo> tpList = new List<msgHeroInfo>();
        var thisHeroInfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(id);
        int star = thisHeroInfo.star;

        foreach (var item in MainCtroller._instance.AllHeroInfoDic)
        {
            msgHeroInfo info = item.Value;

            cylemex.HERO_INFO elseHeroInfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(info.u_heroid);

            if (elseHeroInfo.star == star)
            {
                if (GetThisGildingHero(thisHeroInfo, elseHeroInfo))
                {
                    if (info.u_uniqueid != uid)
                    {
                        if (!MainCtroller._instance.IsInTeam(info))
                        {
                            if (!SelectAtWillTSHeroList.Contains(info.u_uniqueid))
                            {
                                tpList.Add(info);
                            }
                        }
                    }
                }
            }
        }

        SortHeroLStarList(tpList);

        return tpList;
    }

    /// <summary>
    /// 获得随意消耗Hero
    /// </summary>
    /// <returns></returns>
    public List<msgHeroInfo> GetAtWillTSHero(uint id, ulong uid)
    {
        // Works like GetTheSameStarHero, but any mutex group qualifies and heroes picked in
        // SelectTheSameHeroList are left out. The candidate's quality order must also be at least
        // the target's.
        List<msgHeroInfo> tpList = new List<msgHeroInfo>();
        var thisHeroInfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(id);
        int star = thisHeroInfo.star;

        foreach (var item in MainCtroller._instance.AllHeroInfoDic)
        {
            msgHeroInfo info = item.Value;

            cylemex.HERO_INFO elseHeroInfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(info.u_heroid);

            if (elseHeroInfo.star == star)
            {
                if (info.u_uniqueid != uid)
                {
                    if (GetElseGildingHero(thisHeroInfo, elseHeroInfo))
                    {
                        if (!MainCtroller._instance.IsInTeam(info))
                        {
                            if (!SelectTheSameHeroList.Contains(info.u_uniqueid))
                            {
                                if (elseHeroInfo.order >= thisHeroInfo.order)
                                {
                                    tpList.Add(info);
                                } 
                            }
                        }
                    }
                }
            }
        }

        SortHeroLStarList(tpList);

        return tpList;
    }

    /// <summary>
    /// 获取某个Hero升星需要的材料
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public uint GetUpStarMaterial(uint id)
    {
        // Returns the count of the first up-star item whose camp_ef_num equals the hero's star, or
        // 0 when there is none; only the first match counts, even if several stacks qualify.
        var thisHeroInfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(id);
        List<msgItemInfo> tpList = MainCtroller._instance.GetAllGoodsList((uint)HeroEquipType.UpStar, false);
        msgItemInfo material = tpList.Find(x => { return Singleton<ExcelReadManager>.Instance.GetItemInfoByID(x.u_itemid).camp_ef_num == thisHeroInfo.star; });

        if (material == null)
        {
            return 0;
        }

        else
        {
            return material.u_count;
        }
    }

    /// <summary>
    /// 优先级
    ///     品质 > 等级
    /// </summary>
    /// <param name="list"></param>
    void SortHeroLStarList(List<msgHeroInfo> list)
    {
        // 等级，品质
        list.Sort(delegate (msgHeroInfo x, msgHeroInfo y)
        {
            // Ascending sort in which quality outweighs level. The order comparison is doubled, so
            // when both comparisons give -1, 0 or 1, a quality difference (±2) wins over a level
            // difference (±1). Example: x at level 20 with order 1 and y at level 10 with order 2
            // give 1 - 2 = -1, so x comes first.
            return (x.u_level.CompareTo(y.u_level) + (GetHeroInfo(x).order).CompareTo(GetHeroInfo(y).order) * 2);
        });
    }

    /// <summary>
    /// Config row for a hero's config id; the sort comparers call it for both sides of every
    /// comparison.
    /// </summary>
    cylemex.HERO_INFO GetHeroInfo(msgHeroInfo info)
    {
        return Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(info.u_heroid);
    }

    /// <summary>
    /// 某个Hero头像图片
    /// </summary>
    /// <param name="_Uniqueid"></param>
    /// <returns></returns>
    public string GetHeroIcon(ulong _Uniqueid)
    {
        // Searches ATypeHeroInfoList, not the dictionary, and returns null when the uid is not
        // there.
        for (int i = 0; i < MainCtroller._instance.ATypeHeroInfoList.Count; i++)
        {
            if (MainCtroller._instance.ATypeHeroInfoList[i].u_uniqueid == _Uniqueid)
            {
                return Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(MainCtroller._instance.ATypeHeroInfoList[i].u_heroid).icon;
            }
        }

        return null;
    }

    /// <summary>
    /// 升级英雄所有相同类型的消耗品
    /// </summary>
    /// <returns></returns>
    public List<msgItemInfo> GetTheSameConsumable(uint _type)
    {
        // Keeps consumables whose config item_num equals _type, in a new list sorted by ascending
        // item id; the source list is not changed.
        List<msgItemInfo> tpList = MainCtroller._instance.mConsumableGoodsList;
        List<msgItemInfo> tempList = new List<msgItemInfo>();
        for (int i = 0; i < tpList.Count; ++i)
        {
            if (Singleton<ExcelReadManager>.Instance.GetItemInfoByID(tpList[i].u_itemid).item_num == _type)
            {
                tempList.Add(tpList[i]);
            }
        }

        tempList.Sort(delegate (msgItemInfo x, msgItemInfo y)
        {
            return x.u_itemid.CompareTo(y.u_itemid);
        });

        return tempList;
    }

    /// <summary>
    /// 得到可以作为材料的Hero
    /// </summary>
    public void GetDevourHero()
    {
        // Rebuilds the pool from every hero in AllHeroInfoDic and sorts it in the default order.
        // Filtering happens later, in the overload that takes a hero.
        HeroDevourList.Clear();

        var AllHeroDic = MainCtroller._instance.AllHeroInfoDic;
        foreach (var item in AllHeroDic)
        {
            cylemex.HERO_INFO heroInfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(item.Value.u_heroid);

            HeroDevourList.Add(item.Value);
        }

        SortHeroList(HeroDevourList);

    }

    /// <summary>
    /// 赋值Hero基础信息
    /// </summary>
    void InitHeroInfo()
    {
        // Turns the collected base records into full hero objects. AllHeroInfoDic is cleared
        // first, so a second load keeps no stale heroes. Equipment and rune uids are resolved
        // against the goods lists as they are at this moment, so those lists must already be
        // loaded.
        List<msgBaseHeroInfo> mHeroList = MainCtroller._instance.AllHeroBaseInfoList;
        List<msgItemInfo> mEquipList = MainCtroller._instance.GetAllGoodsList((uint)HeroEquipType.AllEquip, false);
        List<msgItemInfo> mRuneList = MainCtroller._instance.mRuneGoodsList;

        if (MainCtroller._instance.AllHeroInfoDic != null)
        {
            MainCtroller._instance.AllHeroInfoDic.Clear();
        }

        for (int i = 0; i < MainCtroller._instance.AllHeroBaseInfoList.Count; i++)
        {
            msgHeroInfo HeroInfo = new msgHeroInfo();

            // For each of the eight slots, a uid of 0 means empty. Otherwise the first equipment
            // item with that unique id is attached, and a uid with no match leaves the slot null.
            if (mHeroList[i].u_weapon != 0)
            {
                for (int j = 0; j < mEquipList.Count; j++)
                {
                    if (mHeroList[i].u_weapon == mEquipList[j].u_uniqueid)
                    {
                        HeroInfo.m_weapon = mEquipList[j];
                        break;
                    }
                }
            }

            if (mHeroList[i].u_helmet != 0)
            {
                for (int j = 0; j < mEquipList.Count; j++)
                {
                    if (mHeroList[i].u_helmet == mEquipList[j].u_uniqueid)
                    {
                        HeroInfo.m_helmet = mEquipList[j];
                        break;
                    }
                }
            }

            if (mHeroList[i].u_clothes != 0)
            {
                for (int j = 0; j < mEquipList.Count; j++)
                {
                    if (mHeroList[i].u_clothes == mEquipList[j].u_uniqueid)
                    {
                        HeroInfo.m_clothes = mEquipList[j];
                        break;
                    }
                }
            }

            if (mHeroList[i].u_glove != 0)
            {
                for (int j = 0; j < mEquipList.Count; j++)
                {
                    if (mHeroList[i].u_glove == mEquipList[j].u_uniqueid)
                    {
                        HeroInfo.m_glove = mEquipList[j];
                        break;
                    }
                }
            }

            if (mHeroList[i].u_pants != 0)
            {
                for (int j = 0; j < mEquipList.Count; j++)
                {
                    if (mHeroList[i].u_pants == mEquipList[j].u_uniqueid)
                    {
                        HeroInfo.m_pants = mEquipList[j];
                        break;
                    }
                }
            }

            if (mHeroList[i].u_shoe != 0)
            {
                for (int j = 0; j < mEquipList.Count; j++)
                {
                    if (mHeroList[i].u_shoe == mEquipList[j].u_uniqueid)
                    {
                        HeroInfo.m_shoe = mEquipList[j];
                        break;
                    }
                }
            }

            if (mHeroList[i].u_necklace != 0)
            {
                for (int j = 0; j < mEquipList.Count; j++)
                {
                    if (mHeroList[i].u_necklace == mEquipList[j].u_uniqueid)
                    {
                        HeroInfo.m_necklace = mEquipList[j];
                        break;
                    }
                }
            }
            
            if (mHeroList[i].u_special != 0)
            {
                for (int j = 0; j < mEquipList.Count; j++)
                {
                    if (mHeroList[i].u_special == mEquipList[j].u_uniqueid)
                    {
                        HeroInfo.m_special = mEquipList[j];
                        break;
                    }
                }
            }

            // Runes keep their slot order: a 0 uid adds an empty item as a placeholder, and a
            // nonzero uid adds each rune found with that id.
            for (int j = 0; j < mHeroList[i].u_rune.Count; j++)
            {
                if (mHeroList[i].u_rune[j] != 0)
                {
                    for (int k = 0; k < mRuneList.Count; k++)
                    {
                        if (mHeroList[i].u_rune[j] == mRuneList[k].u_uniqueid)
                        {
                            HeroInfo.m_rune.Add(mRuneList[k]);
                        }
                    }
                }

                else
                {
                    HeroInfo.m_rune.Add(new msgItemInfo());
                }
            }

            HeroInfo.u_uniqueid = mHeroList[i].u_uniqueid;
            HeroInfo.u_heroid = mHeroList[i].u_heroid;
            HeroInfo.u_level = mHeroList[i].u_level;
            HeroInfo.u_devour = mHeroList[i].u_devour;
            HeroInfo.u_breaklevel = mHeroList[i].u_breaklevel;
            HeroInfo.u_exp = mHeroList[i].u_exp;
            HeroInfo.u_skilllevel_exclusive = mHeroList[i].u_skilllevel_exclusive;
            HeroInfo.u_skilllevel_passive = mHeroList[i].u_skilllevel_passive;
            HeroInfo.u_skilllevel_ultimate = mHeroList[i].u_skilllevel_ultimate;
            HeroInfo.d_extraattack = mHeroList[i].d_extraattack;
            HeroInfo.d_extramattack = mHeroList[i].d_extramattack;
            HeroInfo.d_extradef = mHeroList[i].d_extradef;
            HeroInfo.d_extramdef = mHeroList[i].d_extramdef;
            HeroInfo.d_extrahp = mHeroList[i].d_extrahp;
            HeroInfo.d_extraspeed = mHeroList[i].d_extraspeed;
            HeroInfo.d_extrahit = mHeroList[i].d_extrahit;
            HeroInfo.d_extrabaoji = mHeroList[i].d_extrabaoji;
            HeroInfo.d_extrabaojidm = mHeroList[i].d_extrabaojidm;
            HeroInfo.d_extrashanbi = mHeroList[i].d_extrashanbi;
            HeroInfo.d_extraxixue = mHeroList[i].d_extraxixue;
            HeroInfo.d_extrazhenshidm = mHeroList[i].d_extrazhenshidm;
            HeroInfo.d_extraenergy = mHeroList[i].d_extraenergy;
            HeroInfo.d_extrabaojidef = mHeroList[i].d_extrabaojidef;
            HeroInfo.u_islock = mHeroList[i].u_islock;

            // Devoured heroes and their skill levels are copied as parallel lists, so
            // u_devourskilllevel must be at least as long as u_devourhero.
            for (int j = 0; j < mHeroList[i].u_devourhero.Count; j++)
            {
                HeroInfo.u_devourhero.Add(mHeroList[i].u_devourhero[j]);
                HeroInfo.u_devourskilllevel.Add(mHeroList[i].u_devourskilllevel[j]);
            }

            // If a unique id appears twice, the first record is kept.
            if (!MainCtroller._instance.AllHeroInfoDic.ContainsKey(HeroInfo.u_uniqueid))
            {
                MainCtroller._instance.AllHeroInfoDic.Add(HeroInfo.u_uniqueid, HeroInfo);
            }
        }
    }

    /// <summary>
    /// Default order, used for the devour pool.
    /// </summary>
    public void SortHeroList(List<msgHeroInfo> _heroList)
    {
        HeroInfoSort(_heroList);
    }

    /// <summary>
    /// Level, Function and Race share one order with level first, Quality has its own, and
    /// Profession uses the default order.
    /// </summary>
    public void SortHeroList(List<msgHeroInfo> _heroList, HeroSelectType heroSelectType)
    {
        switch (heroSelectType)
        {
            case HeroSelectType.Level:
            case HeroSelectType.Function:
            case HeroSelectType.Race:
                SortHeroInfoList(_heroList);
                break;

            case HeroSelectType.Quality:
                // 品质，等级，星级
                _heroList.Sort(delegate (msgHeroInfo x, msgHeroInfo y)
                {
                    // Descending by gilding, then devour count, star, level and localized name,
                    // with unique id as the last tiebreak.
                    cylemex.HERO_INFO thisHeroInfo = GetHeroInfo(x);
                    cylemex.HERO_INFO elseHeroInfo = GetHeroInfo(y);

                    //是否镀金
                    if (thisHeroInfo.gilding.CompareTo(elseHeroInfo.gilding) == 0)
                    {
                        //吞噬数量
                        if (x.u_devour.CompareTo(y.u_devour) == 0)
                        {
                            //星级
                            if (thisHeroInfo.star.CompareTo(elseHeroInfo.star) == 0)
                            {
                                //等级
                                if (x.u_level.CompareTo(y.u_level) == 0)
                                {
                                    // 姓名
                                    if (Singleton<ExcelReadManager>.Instance.GetTextStringByKey(thisHeroInfo.name_key).CompareTo(Singleton<ExcelReadManager>.Instance.GetTextStringByKey(elseHeroInfo.name_key)) == 0)
                                    {
                                        return -x.u_uniqueid.CompareTo(y.u_uniqueid);
                                    }

                                    else
                                    {
                                        return -Singleton<ExcelReadManager>.Instance.GetTextStringByKey(thisHeroInfo.name_key).CompareTo(Singleton<ExcelReadManager>.Instance.GetTextStringByKey(elseHeroInfo.name_key));
                                    }
                                }

                                else
                                {
                                    return -x.u_level.CompareTo(y.u_level);
                                }
                            }

                            else
                            {
                                return -thisHeroInfo.star.CompareTo(elseHeroInfo.star);
                            }
                        }

                        else
                        {
                            return -x.u_devour.CompareTo(y.u_devour);
                        }
                    }

                    else
                    {
                        return -thisHeroInfo.gilding.CompareTo(elseHeroInfo.gilding);
                    }
                });
                break;

            case HeroSelectType.Profession:
                HeroInfoSort(_heroList);
                break;
        }
    }

    /// <summary>
    /// 优先级： 等级 > 镀金 > 吞噬数量 > 品质 > 星级 > 姓名 > UID
    /// </summary>
    /// <param name="_heroList"></param>
    void SortHeroInfoList(List<msgHeroInfo> _heroList)
    {
        // Descending on every key: level, gilding, devour count, quality order, star, localized
        // name, then unique id. Example: a level-40 hero comes before a level-35 hero whatever
        // their gilding; at equal levels a gilded hero (1) comes before an ungilded one (0).
        _heroList.Sort(delegate (msgHeroInfo x, msgHeroInfo y)
        {
            cylemex.HERO_INFO thisHeroInfo = GetHeroInfo(x);
            cylemex.HERO_INFO elseHeroInfo = GetHeroInfo(y);

            //等级
            if (x.u_level.CompareTo(y.u_level) == 0)
            {
                //是否镀金
                if (thisHeroInfo.gilding.CompareTo(elseHeroInfo.gilding) == 0)
                {
                    //吞噬数量
                    if (x.u_devour.CompareTo(y.u_devour) == 0)
                    {
                        //品质
                        if (thisHeroInfo.order.CompareTo(elseHeroInfo.order) == 0)
                        {
                            //星级
                            if (thisHeroInfo.star.CompareTo(elseHeroInfo.star) == 0)
                            {
                                // 姓名
                                if (Singleton<ExcelReadManager>.Instance.GetTextStringByKey(thisHeroInfo.name_key).CompareTo(Singleton<ExcelReadManager>.Instance.GetTextStringByKey(elseHeroInfo.name_key)) == 0)
                                {
                                    return -x.u_uniqueid.CompareTo(y.u_uniqueid);
                                }

                                else
                                {
                                    return -Singleton<ExcelReadManager>.Instance.GetTextStringByKey(thisHeroInfo.name_key).CompareTo(Singleton<ExcelReadManager>.Instance.GetTextStringByKey(elseHeroInfo.name_key));
                                }
                            }

                            else
                            {
                                return -thisHeroInfo.star.CompareTo(elseHeroInfo.star);
                            }
                        }

                        else
                        {
                            return -thisHeroInfo.order.CompareTo(elseHeroInfo.order);
                        }
                    }

                    else
                    {
                        return -x.u_devour.CompareTo(y.u_devour);
                    }
                }

                else
                {
                    return -thisHeroInfo.gilding.CompareTo(elseHeroInfo.gilding);
                }
            }

            else
            {
                return -x.u_level.CompareTo(y.u_level);
            }
        });
    }

    void HeroInfoSort(List<msgHeroInfo> _heroList)
    {
        // Same keys as SortHeroInfoList, but gilding leads and level comes after star: gilding,
        // devour count, quality order, star, level, name, then unique id, all descending.
        _heroList.Sort(delegate (msgHeroInfo x, msgHeroInfo y)
        {
            cylemex.HERO_INFO thisHeroInfo = GetHeroInfo(x);
            cylemex.HERO_INFO elseHeroInfo = GetHeroInfo(y);

            //是否镀金
            if (thisHeroInfo.gilding.CompareTo(elseHeroInfo.gilding) == 0)
            {
                //吞噬数量
                if (x.u_devour.CompareTo(y.u_devour) == 0)
                {
                    //品质
                    if (thisHeroInfo.order.CompareTo(elseHeroInfo.order) == 0)
                    {
                        //星级
                        if (thisHeroInfo.star.CompareTo(elseHeroInfo.star) == 0)
                        {
                            //等级
                            if (x.u_level.CompareTo(y.u_level) == 0)
                            {
                                // 姓名
                                if (Singleton<ExcelReadManager>.Instance.GetTextStringByKey(thisHeroInfo.name_key).CompareTo(Singleton<ExcelReadManager>.Instance.GetTextStringByKey(elseHeroInfo.name_key)) == 0)
                                {
                                    return -x.u_uniqueid.CompareTo(y.u_uniqueid);
                                }

                                else
                                {
                                    return -Singleton<ExcelReadManager>.Instance.GetTextStringByKey(thisHeroInfo.name_key).CompareTo(Singleton<ExcelReadManager>.Instance.GetTextStringByKey(elseHeroInfo.name_key));
                                }
                            }

                            else
                            {
                                return -x.u_level.CompareTo(y.u_level);
                            }
                        }

                        else
                        {
                            return -thisHeroInfo.star.CompareTo(elseHeroInfo.star);
                        }
                    }

                    else
                    {
                        return -thisHeroInfo.order.CompareTo(elseHeroInfo.order);
                    }
                }

                else
                {
                    return -x.u_devour.CompareTo(y.u_devour);
                }
            }

            else
            {
                return -thisHeroInfo.gilding.CompareTo(elseHeroInfo.gilding);
            }
        });
    }

    /// <summary>
    /// All copies every hero; any other value keeps heroes whose config career equals the enum's
    /// integer value. The result is a new list sorted level-first.
    /// </summary>
    public List<msgHeroInfo> GetCardRoleData(Dictionary<ulong, msgHeroInfo> _AllHeroInfoDic, CardRoleProfession type)
    {
        List<msgHeroInfo> HeroInffoList = new List<msgHeroInfo>();

        if (type == CardRoleProfession.All)
        {
            foreach (var item in _AllHeroInfoDic)
            {
                msgHeroInfo HeroInfo = item.Value;

                HeroInffoList.Add(HeroInfo);
            }
        }

        else
        {
            foreach (var item in _AllHeroInfoDic)
            {
                msgHeroInfo tpHeroinfo = item.Value;
                int career = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(tpHeroinfo.u_heroid).career;

                if (career == (int)type)
                {
                    HeroInffoList.Add(tpHeroinfo);
                }
            }
        }

        SortHeroInfoList(HeroInffoList);

        return HeroInffoList;
    }

    /// <summary>
    /// type is compared with order for Quality, with career for Profession and with race for
    /// Function; Level ignores it. Race has no case, so that mode returns an empty list. Each
    /// result is sorted with SortHeroList for the same mode.
    /// </summary>
    public List<msgHeroInfo> GetCardRoleData(Dictionary<ulong, msgHeroInfo> _AllHeroInfoDic, HeroSelectType heroSelectType, int type = 0)
    {
        List<msgHeroInfo> HeroInffoList = new List<msgHeroInfo>();

        switch (heroSelectType)
        {
            case HeroSelectType.Level:
                foreach (var item in _AllHeroInfoDic)
                {
                    msgHeroInfo HeroInfo = item.Value;

                    HeroInffoList.Add(HeroInfo);
                }
                break;

            case HeroSelectType.Quality:
                foreach (var item in _AllHeroInfoDic)
                {
                    msgHeroInfo HeroInfo = item.Value;

                    cylemex.HERO_INFO heroInfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(HeroInfo.u_heroid);

                    if (heroInfo.order == type)
                    {
                        HeroInffoList.Add(HeroInfo);
                    }
                }
                break;

            case HeroSelectType.Profession:
                foreach (var item in _AllHeroInfoDic)
                {
                    msgHeroInfo HeroInfo = item.Value;

                    cylemex.HERO_INFO heroInfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(HeroInfo.u_heroid);

                    if (heroInfo.career == type)
                    {
                        HeroInffoList.Add(HeroInfo);
                    }
                }
                break;

            case HeroSelectType.Function:
                foreach (var item in _AllHeroInfoDic)
                {
                    msgHeroInfo HeroInfo = item.Value;

                    cylemex.HERO_INFO heroInfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(HeroInfo.u_heroid);

                    if (heroInfo.race == type)
                    {
                        HeroInffoList.Add(HeroInfo);
                    }
                }
                break;
        }

        SortHeroList(HeroInffoList,heroSelectType);

        return HeroInffoList;
    }

    /// <summary>
    /// _index refers to ATypeHeroInfoList, so it must be in range for that list.
    /// </summary>
    public int GetHeroStarLevel(int _index)
    {
        return Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(MainCtroller._instance.ATypeHeroInfoList[_index].u_heroid).star;
    }

    /// <summary>
    /// Returns the stored extra value for each of fourteen attribute types; a type that is not
    /// listed gives 0.
    /// </summary>
    public double GetExtarAttribute(msgHeroInfo _heroInfo, HeroAttributeType type)
    {
        switch (type)
        {
            case HeroAttributeType.Attack:
                return _heroInfo.d_extraattack;

            case HeroAttributeType.Mattack:
                return _heroInfo.d_extramattack;

            case HeroAttributeType.Def:
                return _heroInfo.d_extradef;

            case HeroAttributeType.Mdef:
                return _heroInfo.d_extramdef;

            case HeroAttributeType.HP:
                return _heroInfo.d_extrahp;

            case HeroAttributeType.Speed:
                return _heroInfo.d_extraspeed;

            case HeroAttributeType.Hit:
                return _heroInfo.d_extrahit;

            case HeroAttributeType.BaoJiGaiLv:
                return _heroInfo.d_extrabaoji;

            case HeroAttributeType.BaoJiShangHai:
                return _heroInfo.d_extrabaojidm;

            case HeroAttributeType.ShanBi:
                return _heroInfo.d_extrashanbi;

            case HeroAttributeType.XiXue:
                return _heroInfo.d_extraxixue;

            case HeroAttributeType.ZhenShi:
                return _heroInfo.d_extrazhenshidm;

            case HeroAttributeType.Energy:
                return _heroInfo.d_extraenergy;

            case HeroAttributeType.BaoJiDef:
                return _heroInfo.d_extrabaojidef;
        }

        return 0;
    }

    private UIHeroDetailsAttributePage DetailsAttributePage;
    /// <summary>
    /// Uids from the last equip request; the caller's list is stored by reference, not copied.
    /// </summary>
    private List<ulong> OneKeyEquipList = new List<ulong>();
    /// <summary>
    /// Team combat power captured before the last level, star, equip, skill or devour request; the
    /// matching handlers compare the new power against it.
    /// </summary>
    private int mAgoFigValue = 0;//装备强化之前的阵容的战力/
    /// <summary>
    /// Together with mIsHeroLevel, the level before the last level request decides whether the
    /// level callback fires.
    /// </summary>
    private uint mTempHeroLevel;
    private bool mIsHeroLevel;
    //强化回调
    private Action<bool> mHeroLevelCallBack;
    private bool IsOneKeyOperation = false;
    /// <summary>
    /// Runs once and is cleared at the start of the level reply.
    /// </summary>
    private Action mChangeBtnStata;
    /// <summary>
    /// Target of the last up-star request; the up-star reply reads and updates this dictionary
    /// entry.
    /// </summary>
    private ulong mHeroUpStarUID;
    private Action mUpStarAction;
    private int mSkillIndex = 0;
    private msgHeroInfo mHeroInfoSkill;
    private Action<int> mSkillLevelAction;
    /// <summary>
    /// Public and not cleared after use; the skill reply invokes it on every reply.
    /// </summary>
    public Action mRefreshBtnState;
    private msgHeroInfo mDevourHeroInfo;
    private Action<uint> mHeroLockCallBack;

    /// <summary>
    /// Hero whose power RefreshEquipInfo recomputes; it must be set whenever the current equipment
    /// is found in the goods list.
    /// </summary>
    public msgHeroInfo RefreshEquipLevelInfo = null;
    public void RefreshEquipInfo(uint _equipLevel)
    {
        // Writes the new level onto CurrentHeroEquip and onto the goods entry with the same unique
        // id, which can be a separate object. It then recomputes power once for
        // RefreshEquipLevelInfo. Nothing happens while no equipment is selected.
        if (CurrentHeroEquip != null)
        {
            CurrentHeroEquip.u_level = _equipLevel;

            List<msgItemInfo> _EquipList = MainCtroller._instance.mAllGoodsList;

            for (int i = 0; i < _EquipList.Count; i++)
            {
                if (this.CurrentHeroEquip.u_uniqueid == _EquipList[i].u_uniqueid)
                {
                    _EquipList[i].u_level = _equipLevel;
                    Singleton<HeroFightingCapacityManager>.Instance.GetHeroFightingCapacity(RefreshEquipLevelInfo.u_uniqueid, true);
                    break;
                }
            }

            Debug.Log("Is not empty");
        }
    }

    /// <summary>
    /// 刷新某个英雄的装备背景颜色
    /// </summary>
    /// <param name="_equip_Parent"></param>
    public void RefreshEquipGridColor(Transform _equip_Parent, int i, msgHeroInfo heroInfo, uint _equipType)
    {
        // Slot i counts as empty when it has only its plus child, or when its second child is
        // inactive. Then the plus sign is shown, and its sprite says whether any unworn item of
        // that part fits the hero. An item fits when its hero_type matches or is 3, which any hero
        // accepts.
        UISprite uiPlus = _equip_Parent.GetChild(i).GetChild(0).GetComponent<UISprite>();
        bool isHaveEquip = false;

        if (_equip_Parent.GetChild(i).childCount == 1 || (_equip_Parent.GetChild(i).childCount == 2 && _equip_Parent.GetChild(i).GetChild(1).gameObject.activeSelf == false))
        {
            _equip_Parent.GetChild(i).GetChild(0).gameObject.SetActive(true);

            List<msgItemInfo> _EquipList = MainCtroller._instance.mAllGoodsList;

            for (int j = 0; j < _EquipList.Count; j++)
            {
                cylemex.GOODSITEM_INFO iteminfo = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(_EquipList[j].u_itemid);

                if (iteminfo.part == _equipType && _EquipList[j].u_equipherouid == 0)
                {
                    if (iteminfo.hero_type == Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(heroInfo.u_heroid).hero_type || iteminfo.hero_type == 3u)
                    {
                        isHaveEquip = true;
                        break;
                    }
                }
            }

            // The guide remembers the first slot that has wearable equipment, and only while its
            // index is still Empty.
            if (isHaveEquip && Singleton<CSGuideMgr>.Instance.mEquipIndex == (Int32)HeroEquipType.Empty)
                Singleton<CSGuideMgr>.Instance.mEquipIndex = i;
            uiPlus.spriteName = GameUtils.HeroEquipPlusSpriteName(isHaveEquip);
        }

        else
        {
            // A filled slot hides the plus sign and resets its sprite to the no-equipment look.
            if (uiPlus.gameObject.activeSelf)
            {
                uiPlus.spriteName = GameUtils.HeroEquipPlusSpriteName(false);
                uiPlus.gameObject.SetActive(false);  
            }
        }
    }

    /// <summary>
    /// 根据技能ID获取skill名字
    /// </summary>
    /// <param name="_skillID"></param>
    /// <returns></returns>
    public string GetSkillNameInfo(uint _skillID)
    {
        // Both the name and the description go through the localized text table, keyed by the
        // skill row's string keys.
        return Singleton<ExcelReadManager>.Instance.GetTextStringByKey(Singleton<ExcelReadManager>.Instance.GetSkillInfoByID(_skillID).name_str);
    }

    /// <summary>
    /// 根据技能ID获取skill描述
    /// </summary>
    /// <param name="_skillID"></param>
    /// <returns></returns>
    public string GetSkillDescribeInfo(uint _skillID)
    {
        return Singleton<ExcelReadManager>.Instance.GetTextStringByKey(Singleton<ExcelReadManager>.Instance.GetSkillInfoByID(_skillID).desc);
    }

    /// <summary>
    /// 根据所需数量和实际数量来改变文本颜色
    /// </summary>
    /// <param name="label"></param>
    /// <param name="needCount"></param>
    /// <param name="realityCount"></param>
    public bool SetUILabelValueAndColour(UILabel label, int needCount, int realityCount, string title = "", Color color = new Color())
    {
        // There are three modes. A non-default colour with no title shows the needed count alone,
        // in that colour when there is enough and red otherwise. The title Icon shows have / need
        // in green or red, and any other title is followed by NGUI colour tags around have / need.
        // Every mode returns true when realityCount is at least needCount.
        bool isEnough = false;

        // new Color() is all zeros and means no colour was passed; a colour given together with a
        // title falls through to the title modes.
        if (color != new Color() && title == String.Empty)
        {
            label.text = needCount.ToString();
            if (realityCount >= needCount)
            {
                isEnough = true;
                label.color = color;
            }

            else
            {
                label.color = Color.red;
            }
        }

        else
        {
            if (title == "Icon")
            {
                label.text = realityCount + " / " + needCount;
                if (realityCount >= needCount)
                {
                    isEnough = true;
                    label.color = Color.green;
                }

                else
                {
                    label.color = Color.red;
                }
            }
            else
            {
                if (realityCount >= needCount)
                {
                    isEnough = true;
                    // Example: title Gold, have 6 and need 5 give Gold[FFFFFF]([00FF00]6 /
                    // 5[-][FFFFFF]), the counts in green inside white brackets.
                    label.text = title + "[FFFFFF]([00FF00]" + realityCount + " / " + needCount + "[-][FFFFFF])";
                }

                else
                {
                    label.text = title + "[FFFFFF]([FF0000]" + realityCount + " / " + needCount + "[-][FFFFFF])";
                }
            }
        }


        return isEnough;
    }

    /// <summary>
    /// 拿属性名称
    /// </summary>
    /// <param name="type"></param>
    /// <param name="msgheroInfo"></param>
    /// <returns></returns>
    public string GetAttributeName(HeroAttributeType type, msgHeroInfo msgheroInfo)
    {
        // Joins the localized name, a colon and the full attribute value. Example: name Attack and
        // value 1520.5 give Attack:1520.5.
        return string.Format("{0}{1}{2}", GetAttributeName(type), ":", GetHeroAttributeValue(type, msgheroInfo));
    }

    public string GetAttributeName(HeroAttributeType type)
    {
        // Looks up the string key Attribute_ plus the enum's integer value.
        return Singleton<StringManager>.Instance.GetString("Attribute_" + (int)type);
    }

    /// <summary>
    /// 每级提升的属性值
    /// </summary>
    /// <param name="type"></param>
    /// <param name="heroInfo"></param>
    /// <returns></returns>
    public float GetUpLevelAttributeAddValue(HeroAttributeType type, cylemex.HERO_INFO heroInfo)
    {
        // Per-level growth read straight from the config row; any type without a case returns 0.
        float value = 0;

        switch (type)
        {

            case HeroAttributeType.Attack:
                value = heroInfo.attack_add;
                break;

            case HeroAttributeType.Mattack:
                value = heroInfo.mattck_add;
                break;

            case HeroAttributeType.Def:
                value = heroInfo.def_add;
                break;

            case HeroAttributeType.Mdef:
                value = heroInfo.mdef_add;
                break;

            case HeroAttributeType.HP:
                value = heroInfo.hp_add;
                break;

            case HeroAttributeType.Speed:
                value = heroInfo.speed_add;
                break;

            case HeroAttributeType.Hit:
                value = heroInfo.hit_add;
                break;

            case HeroAttributeType.BaoJiGaiLv:
                value = heroInfo.baoji_add;
                break;

            case HeroAttributeType.BaoJiShangHai:
                value = heroInfo.baojidm_add;
                break;

            case HeroAttributeType.ShanBi:
                value = heroInfo.shanbi_add;
                break;

            case HeroAttributeType.XiXue:
                value =heroInfo.xixue_add;
                break;

            case HeroAttributeType.ZhenShi:
                value = heroInfo.zhenshidm_add;
                break;

            case HeroAttributeType.Energy:
                value =heroInfo.energy_add;
                break;

            case HeroAttributeType.BaoJiDef:
                value = heroInfo.baojidef_add;
                break;
        }
        return value;
    }

    /// <summary>
    /// 升星每个等级增加的属性值
    /// </summary>
    /// <param name="type"></param>
    /// <param name="heroInfo"></param>
    /// <returns></returns>
    public float GetUpStarAttriAddValue(HeroAttributeType type, msgHeroInfo heroInfo)
    {
        float value = 0;

        // The difference the next star would make at the current level: (next base + next growth ×
        // level) − (current base + current growth × level). The next config id comes from the
        // merge table's star field. Example: at level 10, 120 + 6 × 10 = 180 against 100 + 5 × 10
        // = 150 gives 30. Heroes at star 10 or more return 0.
        cylemex.HERO_INFO heroInfo1 = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(heroInfo.u_heroid);

        if (heroInfo1.star < 10)
        {
            cylemex.HEROMERGE heroMerge = Singleton<ExcelReadManager>.Instance.GetHeroMergeByID(heroInfo.u_heroid);
            cylemex.HERO_INFO heroInfoAfter = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(heroMerge.star);

            uint level = heroInfo.u_level;

            switch (type)
            {

                case HeroAttributeType.Attack:
                    value = (heroInfoAfter.attack + heroInfoAfter.attack_add * level) - (heroInfo1.attack + heroInfo1.attack_add * level);
                    break;

                case HeroAttributeType.Mattack:
                    value = (heroInfoAfter.mattck + heroInfoAfter.mattck_add * level) - (heroInfo1.mattck + heroInfo1.mattck_add * level);
                    break;

                case HeroAttributeType.Def:
                    value = (heroInfoAfter.def + heroInfoAfter.def_add * level) - (heroInfo1.def + heroInfo1.def_add * level);
                    break;

                case HeroAttributeType.Mdef:
                    value = (heroInfoAfter.mdef + heroInfoAfter.mdef_add * level) - (heroInfo1.mdef + heroInfo1.mdef_add * level);
                    break;

                case HeroAttributeType.HP:
                    value = (heroInfoAfter.hp + heroInfoAfter.hp_add * level) - (heroInfo1.hp + heroInfo1.hp_add * level);
                    break;

                case HeroAttributeType.Speed:
                    value = (heroInfoAfter.speed + heroInfoAfter.speed_add * level) - (heroInfo1.speed + heroInfo1.speed_add * level);
                    break;

                case HeroAttributeType.Hit:
                    value = (heroInfoAfter.hit + heroInfoAfter.hit_add * level) - (heroInfo1.hit + heroInfo1.hit_add * level);
                    break;

                case HeroAttributeType.BaoJiGaiLv:
                    value = (heroInfoAfter.baoji + heroInfoAfter.baoji_add * level) - (heroInfo1.baoji + heroInfo1.baoji_add * level);
                    break;

                case HeroAttributeType.BaoJiShangHai:
                    value = (heroInfoAfter.baojidm + heroInfoAfter.baojidm_add * level) - (heroInfo1.baojidm + heroInfo1.baojidm_add * level);
                    break;

                case HeroAttributeType.ShanBi:
                    value = (heroInfoAfter.shanbi + heroInfoAfter.shanbi_add * level) - (heroInfo1.shanbi + heroInfo1.shanbi_add * level);
                    break;

                case HeroAttributeType.XiXue:
                    value = (heroInfoAfter.xixue + heroInfoAfter.xixue_add * level) - (heroInfo1.xixue + heroInfo1.xixue_add * level);
                    break;

                case HeroAttributeType.ZhenShi:
                    value = (heroInfoAfter.zhenshidm + heroInfoAfter.zhenshidm_add * level) - (heroInfo1.zhenshidm + heroInfo1.zhenshidm_add * level);
                    break;

                case HeroAttributeType.Energy:
                    value = (heroInfoAfter.energy + heroInfoAfter.energy_add * level) - (heroInfo1.energy + heroInfo1.energy_add * level);
                    break;

                case HeroAttributeType.BaoJiDef:
                    value = (heroInfoAfter.baojidef + heroInfoAfter.baojidef_add * level) - (heroInfo1.baojidef + heroInfo1.baojidef_add * level);
                    break;
            }
        }
        
        return value;
    }

    /// <summary>
    /// 镀金每个等级增加的属性值
    /// </summary>
    /// <param name="type"></param>
    /// <param name="heroInfo"></param>
    /// <returns></returns>
    public float GetOvergildAttriAddValue(HeroAttributeType type, msgHeroInfo heroInfo)
    {
        float value = 0;

        // Gilded heroes (gilding 1) return 0. Otherwise the gilded version comes from the gold
        // table's target_hero, and the same difference is taken at level minus one, so a level-1
        // hero shows only the difference in base values.
        cylemex.HERO_INFO heroInfo1 = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(heroInfo.u_heroid);

        if (heroInfo1.gilding == 1)
        {
            return value;
        }

        else
        {
            cylemex.HERO_INFO heroInfoAfter = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(Singleton<ExcelReadManager>.Instance.GetHeroGoldByID(heroInfo1.id).target_hero);

            uint level = heroInfo.u_level - 1;

            switch (type)
            {

                case HeroAttributeType.Attack:
                    value = (heroInfoAfter.attack + heroInfoAfter.attack_add * level) - (heroInfo1.attack + heroInfo1.attack_add * level);
                    break;

                case HeroAttributeType.Mattack:
                    value = (heroInfoAfter.mattck + heroInfoAfter.mattck_add * level) - (heroInfo1.mattck + heroInfo1.mattck_add * level);
                    break;

                case HeroAttributeType.Def:
                    value = (heroInfoAfter.def + heroInfoAfter.def_add * level) - (heroInfo1.def + heroInfo1.def_add * level);
                    break;

                case HeroAttributeType.Mdef:
                    value = (heroInfoAfter.mdef + heroInfoAfter.mdef_add * level) - (heroInfo1.mdef + heroInfo1.mdef_add * level);
                    break;

                case HeroAttributeType.HP:
                    value = (heroInfoAfter.hp + heroInfoAfter.hp_add * level) - (heroInfo1.hp + heroInfo1.hp_add * level);
                    break;

                case HeroAttributeType.Speed:
                    value = (heroInfoAfter.speed + heroInfoAfter.speed_add * level) - (heroInfo1.speed + heroInfo1.speed_add * level);
                    break;

                case HeroAttributeType.Hit:
                    value = (heroInfoAfter.hit + heroInfoAfter.hit_add * level) - (heroInfo1.hit + heroInfo1.hit_add * level);
                    break;

                case HeroAttributeType.BaoJiGaiLv:
                    value = (heroInfoAfter.baoji + heroInfoAfter.baoji_add * level) - (heroInfo1.baoji + heroInfo1.baoji_add * level);
                    break;

                case HeroAttributeType.BaoJiShangHai:
                    value = (heroInfoAfter.baojidm + heroInfoAfter.baojidm_add * level) - (heroInfo1.baojidm + heroInfo1.baojidm_add * level);
                    break;

                case HeroAttributeType.ShanBi:
                    value = (heroInfoAfter.shanbi + heroInfoAfter.shanbi_add * level) - (heroInfo1.shanbi + heroInfo1.shanbi_add * level);
                    break;

                case HeroAttributeType.XiXue:
                    value = (heroInfoAfter.xixue + heroInfoAfter.xixue_add * level) - (heroInfo1.xixue + heroInfo1.xixue_add * level);
                    break;

                case HeroAttributeType.ZhenShi:
                    value = (heroInfoAfter.zhenshidm + heroInfoAfter.zhenshidm_add * level) - (heroInfo1.zhenshidm + heroInfo1.zhenshidm_add * level);
                    break;

                case HeroAttributeType.Energy:
                    value = (heroInfoAfter.energy + heroInfoAfter.energy_add * level) - (heroInfo1.energy + heroInfo1.energy_add * level);
                    break;

                case HeroAttributeType.BaoJiDef:
                    value = (heroInfoAfter.baojidef + heroInfoAfter.baojidef_add * level) - (heroInfo1.baojidef + heroInfo1.baojidef_add * level);
                    break;
            }
        }

        return value;
    }

    /// <summary>
    /// 根据类型 & 等级 & 碎片等 信息计算当前属性值
    /// </summary>
    /// <param name="type"></param>
    /// <param name="msgheroInfo"></param>
    /// <returns></returns>
    public double GetHeroAttributeValue(HeroAttributeType type, msgHeroInfo msgheroInfo)
    {
        // Sum of four sources, each looked up by unique id and attribute type: the hero's total
        // from the power manager, set bonuses, fetter bonuses and the guild percentage term.
        double value = 0;
        value = Singleton<HeroFightingCapacityManager>.Instance.GetHeroAttributeInfo(msgheroInfo.u_uniqueid, type, HeroAttribute.All, true) +
        Singleton<HeroSuitManager>.Instance.GetHeroSuitAddAttribute(msgheroInfo.u_uniqueid, type) + 
        MainCtroller._instance.heroFetterManager.GetFetterAddAttribute(msgheroInfo.u_uniqueid, type)+
        Singleton<HeroFightingCapacityManager>.Instance.GetGuildAttriPercent(msgheroInfo.u_uniqueid, type);

        return value;
    }

    /// <summary>
    /// 获取自身英雄 碎片&&技能的附加属性
    /// </summary>
    /// <param name="heroUID"></param>
    /// <returns></returns>
    public Dictionary<HeroAttributeType, double> GetHeroSkillAddAttribute(ulong heroUID)
    {
        // Adds the passive bonuses into one dictionary. These come from the hero's own third skill
        // at ultimate level minus one, and from each devoured hero's third skill at its stored
        // level minus one. The hero must be in AllHeroInfoDic.
        Dictionary<HeroAttributeType, double> newDic = new Dictionary<HeroAttributeType, double>();

        msgHeroInfo msgInfo = null;
        MainCtroller._instance.AllHeroInfoDic.TryGetValue(heroUID, out msgInfo);

        cylemex.HERO_INFO thisHeroInfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(msgInfo.u_heroid);

        //获取自身技能
        cylemex.SKILL_INFO skillInfo = Singleton<ExcelReadManager>.Instance.GetSkillInfoByID(uint.Parse(thisHeroInfo.skill_str.Split(';')[2]));
        // skill_str is split on semicolons, and its third entry is parsed as the skill id.
        newDic = GetHeroSkillAddAttribute1(heroUID, skillInfo, (int)msgInfo.u_skilllevel_ultimate - 1, newDic);

        //计算碎片技能
        for (int i = 0; i < msgInfo.u_devourhero.Count; i++)
        {
            cylemex.HERO_INFO devourHero = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(msgInfo.u_devourhero[i]);
            cylemex.SKILL_INFO ddskillInfo = Singleton<ExcelReadManager>.Instance.GetSkillInfoByID(uint.Parse(devourHero.skill_str.Split(';')[2]));
            newDic = GetHeroSkillAddAttribute1(heroUID, ddskillInfo, (int)msgInfo.u_devourskilllevel[i] - 1, newDic,true);
        }

        return newDic;
    }

    public Dictionary<HeroAttributeType, double> GetHeroSkillAddAttribute1(ulong heroUID, cylemex.SKILL_INFO skillInfo, int skillLevel, Dictionary<HeroAttributeType, double> tempDic, bool issss=false)
    {
        // Only skl_type 6 contributes here; any other type returns tempDic as it is.
        if(skillInfo.skl_type!=6)
        {
            return tempDic;
        }

        // A unique id missing from the dictionary returns null rather than tempDic.
        msgHeroInfo msgInfo = null;
        MainCtroller._instance.AllHeroInfoDic.TryGetValue(heroUID, out msgInfo);

        if (msgInfo == null)
        {
            return null;
        }

        // Values are gathered in a fixed order: base first, then the two effect values, then the
        // buff values, skipping zeros. The list is padded with zeros to 15 entries, and entry i is
        // later credited to the i-th type in buff_nature.
        List<double> dataList = new List<double>();

        //被动技能
        if (skillInfo.integrated_skl == "0")
        {
            cylemex.SKILLADD skillAdd = Singleton<ExcelReadManager>.Instance.GetSkillAddInfoByID(skillInfo.ID);
            
            double baseAttribute = GetSkillBaseAttribute(heroUID, skillInfo, skillAdd, skillLevel);
            double[] effectAttribute = GetSkillEffectAttribute(skillInfo, skillAdd, skillLevel);
            double[] buffAttribute = GetSkillBuffAttribute(heroUID, skillInfo, skillAdd, skillLevel);

            if (baseAttribute != 0)
            {
                dataList.Add(baseAttribute); 
            }

            for (int i = 0; i < effectAttribute.Length; i++)
            {
                if (effectAttribute[i] != 0)
                {
                    dataList.Add(effectAttribute[i]);
                }
            }

            for (int i = 0; i < buffAttribute.Length; i++)
            {
                if (buffAttribute[i] != 0)
                {
                    dataList.Add(buffAttribute[i]);
                }
            }

            int count = dataList.Count;

            for (int i = count; i < 15; i++)
            {
                dataList.Add(0);
            }
        }

        //组合技能
        else
        {
            // A combined skill lists its part skill ids separated by semicolons; each part's
            // values are appended in turn, in the same order as for a single skill.
            uint[] array = Array.ConvertAll<string, uint>(skillInfo.integrated_skl.Split(';'), uint.Parse);
            for (int i = 0; i < array.Length; i++)
            {
                cylemex.SKILL_INFO skillInfo1 = Singleton<ExcelReadManager>.Instance.GetSkillInfoByID(array[i]);
                cylemex.SKILLADD skillAdd1 = Singleton<ExcelReadManager>.Instance.GetSkillAddInfoByID(skillInfo1.ID);

                double baseAttribute = GetSkillBaseAttribute(heroUID, skillInfo1, skillAdd1, skillLevel);
                double[] effectAttribute = GetSkillEffectAttribute(skillInfo1, skillAdd1, skillLevel);
                double[] buffAttribute = GetSkillBuffAttribute(heroUID, skillInfo1, skillAdd1, skillLevel);


                if (baseAttribute != 0)
                {
                    dataList.Add(baseAttribute);
                }

                for (int j = 0; j < effectAttribute.Length; j++)
                {
                    if (effectAttribute[j] != 0)
                    {
                        dataList.Add(effectAttribute[j]);
                    }
                }

                for (int k = 0; k < buffAttribute.Length; k++)
                {
                    if (buffAttribute[k] != 0)
                    {
                        dataList.Add(buffAttribute[k]);
                    }
                }
            }

            int count = dataList.Count;

            for (int i = count; i < 15; i++)
            {
                dataList.Add(0);
            }
        }

        // Types 1 to 14 are seeded with 0 first, so the returned dictionary always has a key for
        // each of them.
        int[] attributeType = Array.ConvertAll<string, int>(skillInfo.buff_nature.Split(';'), int.Parse);

        for (int i = 1; i < 15; i++)
        {
            HeroAttributeType heroAttributeType = (HeroAttributeType)i;

            if (!tempDic.ContainsKey(heroAttributeType))
            {
                tempDic.Add(heroAttributeType, 0);
            }
        }

        // Each buff_nature code is mapped to an attribute type and gets the value at the same
        // position; two codes that map to the same type add up.
        for (int i = 0; i < attributeType.Length; i++)
        {
            HeroAttributeType heroAttribute = GetSkillAddAttributeType(attributeType[i]);
            if (tempDic.ContainsKey(heroAttribute))
            {
                tempDic[heroAttribute] += dataList[i];
            }

            else
            {
                tempDic.Add(heroAttribute, dataList[i]);
            }
        }

        return tempDic;
    }

    /// <summary>
    /// 获取技能附加属性的类型
    /// </summary>
    /// <param name="attributeType"></param>
    /// <returns></returns>
    HeroAttributeType GetSkillAddAttributeType(int attributeType)
    {
        // Maps config codes to attribute types. Code 12 and any other unlisted code fall back to
        // Attack, unlike in GetBuffType below.
        HeroAttributeType AttributeType = HeroAttributeType.Attack;

        switch (attributeType)
        {
            case 1:
                AttributeType = HeroAttributeType.HP;
                break;

            case 2:
                AttributeType = HeroAttributeType.Attack;
                break;

            case 3:
                AttributeType = HeroAttributeType.Mattack;
                break;

            case 4:
                AttributeType = HeroAttributeType.Def;
                break;

            case 5:
                AttributeType = HeroAttributeType.Mdef;
                break;

            case 6:
                AttributeType = HeroAttributeType.Hit;
                break;

            case 7:
                AttributeType = HeroAttributeType.ShanBi;
                break;

            case 8:
                AttributeType = HeroAttributeType.BaoJiGaiLv;
                break;

            case 9:
                AttributeType = HeroAttributeType.BaoJiShangHai;
                break;

            case 10:
                AttributeType = HeroAttributeType.BaoJiDef;
                break;

            case 11:
                AttributeType = HeroAttributeType.ZhenShi;
                break;

            case 13:
                AttributeType = HeroAttributeType.Energy;
                break;

            case 14:
                AttributeType = HeroAttributeType.XiXue;
                break;
        }

        return AttributeType;
    }

    /// <summary>
    /// 刷新字典
    /// </summary>
    /// <param name="value"></param>
    /// <param name="type"></param>
    /// <param name="dic"></param>
    void RefreshAttributeDic(double value, HeroAttributeType type, ref Dictionary<HeroAttributeType, double> dic)
    {
        // Adds value to the existing entry, or creates the entry when the type is new.
        if (dic.ContainsKey(type))
        {
            dic[type] += value;
        }

        else
        {
            dic.Add(type, value);
        }
    }

    /// <summary>
    /// 获取碎片针对某个英雄的附加属性
    /// </summary>
    /// <param name="heroUID"></param>
    /// <param name="skillID"></param>
    /// <param name="skillLevel"></param>
    /// <returns></returns>
    public Dictionary<HeroAttributeType, double> GetDevourSkillAddAttribute(ulong heroUID, uint skillID, int skillLevel)
    {
        // Builds a fresh dictionary of the bonuses one devoured skill gives. The level is lowered
        // by one first, so level 1 uses only the table's starting values.
        Dictionary<HeroAttributeType, double> newDic = new Dictionary<HeroAttributeType, double>();

        //这里需要玩家的技能等级
        skillLevel -= 1;

        cylemex.SKILL_INFO skillInfo = Singleton<ExcelReadManager>.Instance.GetSkillInfoByID(skillID);

        //被动技能
        if (skillInfo.integrated_skl == "0")
        {
            cylemex.SKILLADD skillAdd = Singleton<ExcelReadManager>.Instance.GetSkillAddInfoByID(skillID);
            
            double baseAttribute = GetSkillBaseAttribute(heroUID, skillInfo, skillAdd, skillLevel);
            double[] buffAttribute = GetSkillBuffAttribute(heroUID, skillInfo, skillAdd, skillLevel);
            HeroAttributeType baseAttrType = HeroAttributeType.Attack;
            // base_type 2 credits Mattack; 1 and any other value credit Attack.
            switch(skillInfo.base_type)
            {
                case 1:
                    baseAttrType = HeroAttributeType.Attack;
                    break;
                case 2:
                    baseAttrType = HeroAttributeType.Mattack;
                    break;
            }

            if (baseAttribute != 0)
            {
                RefreshAttributeDic(baseAttribute, baseAttrType, ref newDic);
            }

            // Each buff value is credited to the type at the same position in buff_nature; zero
            // values are skipped.
            int[] attributeType = Array.ConvertAll<string, int>(skillInfo.buff_nature.Split(';'), int.Parse);
            for (int i = 0; i < buffAttribute.Length; i++)
            {

                if (buffAttribute[i] != 0)
                {
                    RefreshAttributeDic(buffAttribute[i], GetSkillAddAttributeType(attributeType[i]), ref newDic);
                }
            }
        }

        else
        {
            // For combined skills the values come from each part skill, while the base type and
            // the buff_nature used to label them come from the outer skill.
            uint[] array = Array.ConvertAll<string, uint>(skillInfo.integrated_skl.Split(';'), uint.Parse);

            for (int i = 0; i < array.Length; i++)
            {
                cylemex.SKILL_INFO itemSkillInfo = Singleton<ExcelReadManager>.Instance.GetSkillInfoByID(array[i]);
                cylemex.SKILLADD skillAdd = Singleton<ExcelReadManager>.Instance.GetSkillAddInfoByID(itemSkillInfo.ID);
                
                double baseAttribute = GetSkillBaseAttribute(heroUID, itemSkillInfo, skillAdd, skillLevel);
                double[] buffAttribute = GetSkillBuffAttribute(heroUID, itemSkillInfo, skillAdd, skillLevel);
                HeroAttributeType baseAttrType = HeroAttributeType.Attack;
                switch (skillInfo.base_type)
                {
                    case 1:
                        baseAttrType = HeroAttributeType.Attack;
                        break;
                    case 2:
                        baseAttrType = HeroAttributeType.Mattack;
                        break;
                }

                if (baseAttribute != 0)
                {
                    RefreshAttributeDic(baseAttribute, baseAttrType, ref newDic);
                }
                int[] attributeType = Array.ConvertAll<string, int>(skillInfo.buff_nature.Split(';'), int.Parse);

                for (int j = 0; j < buffAttribute.Length; j++)
                {
                    if (buffAttribute[j] != 0)
                    {
                        RefreshAttributeDic(buffAttribute[j], GetSkillAddAttributeType(attributeType[j]), ref newDic);
                    }
                }
            }
        }

        return newDic;
    }

    #region 技能详情

    /// <summary>
    /// 获取英雄技能的详情
    /// </summary>
    /// <param name="heroUID"></param>
    /// <param name="skillID"></param>
    /// <param name="skillLevel"></param>
    /// <returns></returns>
    public string GetHeroSkillDesc(ulong heroUID, uint skillID, int skillLevel)
    {
        // Fills the localized description template with integer values. The level is lowered by
        // one and the values are gathered as in GetHeroSkillAddAttribute1. For a single skill, the
        // absolute sum of the base and added cooldown is appended last.
        skillLevel -= 1;

        string skillDesc = string.Empty;
        List<double> dataList = new List<double>();

        cylemex.SKILL_INFO skillInfo = Singleton<ExcelReadManager>.Instance.GetSkillInfoByID(skillID);
        string description = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(skillInfo.desc);

        // 被动技能
        if (skillInfo.integrated_skl == "0")
        {
            cylemex.SKILLADD skillAdd = Singleton<ExcelReadManager>.Instance.GetSkillAddInfoByID(skillID);

            
            double baseAttribute = GetSkillBaseAttribute(heroUID, skillInfo, skillAdd, skillLevel);
            double[] effectAttribute = GetSkillEffectAttribute(skillInfo, skillAdd, skillLevel);
            double[] buffAttribute = GetSkillBuffAttribute(heroUID, skillInfo, skillAdd, skillLevel);

            if (baseAttribute != 0)
            {
                dataList.Add(baseAttribute);
            }

            for (int i = 0; i < effectAttribute.Length; i++)
            {
                if (effectAttribute[i] != 0)
                {
                    dataList.Add(effectAttribute[i]);
                }
            }

            for (int i = 0; i < buffAttribute.Length; i++)
            {
                if (buffAttribute[i] != 0)
                {
                    dataList.Add(buffAttribute[i]);
                }
            }

            // Example: skill_CD −8 and an added −2 give a cooldown of 10.
            float time = Mathf.Abs(skillInfo.skill_CD + skillAdd.skill_CD);
            dataList.Add(time);
        }

        // 组合技能
        else
        {
            uint[] array = Array.ConvertAll<string, uint>(skillInfo.integrated_skl.Split(';'), uint.Parse);
            for (int i = 0; i < array.Length; i++)
            {
                cylemex.SKILL_INFO skillInfo1 = Singleton<ExcelReadManager>.Instance.GetSkillInfoByID(array[i]);
                cylemex.SKILLADD skillAdd1 = Singleton<ExcelReadManager>.Instance.GetSkillAddInfoByID(skillInfo1.ID);

                double baseAttribute = GetSkillBaseAttribute(heroUID, skillInfo1, skillAdd1, skillLevel);
                double[] effectAttribute = GetSkillEffectAttribute(skillInfo1, skillAdd1, skillLevel);
                double[] buffAttribute = GetSkillBuffAttribute(heroUID, skillInfo1, skillAdd1, skillLevel);

                if (baseAttribute != 0)
                {
                    dataList.Add(baseAttribute);
                }

                for (int j = 0; j < effectAttribute.Length; j++)
                {
                    if (effectAttribute[j] != 0)
                    {
                        dataList.Add(effectAttribute[j]);
                    }
                }

                for (int j = 0; j < buffAttribute.Length; j++)
                {
                    if (buffAttribute[j] != 0)
                    {
                        dataList.Add(buffAttribute[j]);
                    }
                }
            }
        }

        // Padding to 15 entries keeps every index read below in range.
        int count = dataList.Count;

        for (int i = count; i < 15; i++)
        {
            dataList.Add(0);
        }

        // Each value is cast to int, which drops the fraction, so 37.8 shows as 37.
        skillDesc = string.Format(description, (int)dataList[0], (int)dataList[1], (int)dataList[2], (int)dataList[3], (int)dataList[4], (int)dataList[5], (int)dataList[6], (int)dataList[7], (int)dataList[8], (int)dataList[9], (int)dataList[10], (int)dataList[11], (int)dataList[12], (int)dataList[13], (int)dataList[13], (int)dataList[14]);

        return skillDesc;
    }

    /// <summary>
    /// 获取基本攻击/基本伤害
    /// </summary>
    /// <param name="skillInfo"></param>
    /// <param name="skillAdd"></param>
    /// <param name="skillLevel"></param>
    /// <returns></returns>
    double GetSkillBaseAttribute(ulong heroUID, cylemex.SKILL_INFO skillInfo, cylemex.SKILLADD skillAdd, int skillLevel)
    {
        // Only base_type 1 (Attack) and 2 (Mattack) produce a value; anything else returns 0.
        double baseAttribute = 0;

        HeroAttributeType type = (HeroAttributeType)0;

        switch (skillInfo.base_type)
        {
            case 1:
                type = HeroAttributeType.Attack;
                break;

            case 2:
                type = HeroAttributeType.Mattack;
                break;
            default:
                return 0;
        }

        // basehurt_type 1 is flat: the hero's Base, Additional or All attribute (hurt_from 1, 2 or
        // 3) plus base_value plus the per-level gain. An unknown hurt_from gives base_value alone.
        // Example: Base attack 1000, base_value 50 and a gain of 10 at level 2 give 1070.
        switch (skillInfo.basehurt_type)
        {
            case 1:
                baseAttribute = skillInfo.base_value;

                switch (skillInfo.hurt_from)
                {
                    case 1:
                        baseAttribute = Singleton<HeroFightingCapacityManager>.Instance.GetHeroAttributeInfo(heroUID, type, HeroAttribute.Base);
                        baseAttribute += skillInfo.base_value;
                        baseAttribute += skillAdd.base_value * skillLevel;
                        break;

                    case 2:
                        baseAttribute = Singleton<HeroFightingCapacityManager>.Instance.GetHeroAttributeInfo(heroUID, type, HeroAttribute.Additional);
                        baseAttribute += skillInfo.base_value;
                        baseAttribute += skillAdd.base_value * skillLevel;
                        break;

                    case 3:
                        baseAttribute = Singleton<HeroFightingCapacityManager>.Instance.GetHeroAttributeInfo(heroUID, type, HeroAttribute.All);
                        baseAttribute += skillInfo.base_value;
                        baseAttribute += skillAdd.base_value * skillLevel;
                        break;
                }

                break;

            // basehurt_type 2 is a percentage of that attribute plus the per-level gain. Example:
            // attribute 1000, base_value 200 and a gain of 10 at level 2 give 1000 × 2 + 20 =
            // 2020. An unknown hurt_from or basehurt_type gives 0.
            case 2:
                double value = 0;
                double tpValue = 0;

                switch (skillInfo.hurt_from)
                {
                    case 1:
                        tpValue = Singleton<HeroFightingCapacityManager>.Instance.GetHeroAttributeInfo(heroUID, type, HeroAttribute.Base);
                        value = skillInfo.base_value / 100;
                        baseAttribute = tpValue * value + skillAdd.base_value * skillLevel;
                        break;

                    case 2:
                        tpValue = Singleton<HeroFightingCapacityManager>.Instance.GetHeroAttributeInfo(heroUID, type, HeroAttribute.Additional);
                        value = skillInfo.base_value / 100;
                        baseAttribute = tpValue * value + skillAdd.base_value * skillLevel;
                        break;

                    case 3:
                        tpValue = Singleton<HeroFightingCapacityManager>.Instance.GetHeroAttributeInfo(heroUID, type, HeroAttribute.All);
                        value = skillInfo.base_value / 100;
                        baseAttribute = tpValue * value + skillAdd.base_value * skillLevel;
                        break;
                }
                break;
        }

        return baseAttribute;
    }

    /// <summary>
    /// 获取效果提升
    /// </summary>
    /// <param name="skillInfo"></param>
    /// <param name="skillAdd"></param>
    /// <param name="skillLevel"></param>
    /// <returns></returns>
    double[] GetSkillEffectAttribute(cylemex.SKILL_INFO skillInfo, cylemex.SKILLADD skillAdd, int skillLevel)
    {
        // Two slots, percentage then number, each holding the absolute base plus the absolute
        // per-level gain. A slot stays 0 when effect is 0 or its base is 0.
        double[] effectAttribute = new double[2];

        if (skillInfo.effect != 0)
        {
            if (skillInfo.camp_ef_percentage != 0)
            {
                effectAttribute[0] = Mathf.Abs(skillInfo.camp_ef_percentage);
                effectAttribute[0] += Mathf.Abs(skillAdd.camp_ef_percentage * skillLevel);
            }

            if (skillInfo.camp_ef_num != 0)
            {
                effectAttribute[1] = Mathf.Abs(skillInfo.camp_ef_num);
                effectAttribute[1] += Mathf.Abs(skillAdd.camp_ef_num * skillLevel);
            }
        }



        return effectAttribute;
    }

    /// <summary>
    /// 获取Buff效果提升
    /// </summary>
    /// <param name="skillInfo"></param>
    /// <param name="skillAdd"></param>
    /// <param name="skillLevel"></param>
    /// <returns></returns>
    double[] GetSkillBuffAttribute(ulong heroUID, cylemex.SKILL_INFO skillInfo, cylemex.SKILLADD skillAdd, int skillLevel)
    {
        // Fifteen slots; a buff_nature of 0 means no buffs, and all slots stay zero. The value
        // lists are split on semicolons and must have at least as many entries as the loops index.
        double[] buffAttribute = new double[15];
        float value = 1f;

        if (skillInfo.buff_nature != "0")
        {
            int[] buffAttri = Array.ConvertAll<string, int>(skillInfo.buff_nature.Split(';'), int.Parse);
            float[] preValue = Array.ConvertAll<string, float>(skillInfo.buff_nature_value.Split(';'), float.Parse);
            double[] addValue = Array.ConvertAll<string, double>(skillAdd.buff_nature_value.Split(';'), double.Parse);

            switch (skillInfo.buff_nature_type)
            {
                // 数值
                case 1:
                    // Type 1 is a flat value, |base| + |gain × level|, for buff_from 1, 2 or 3
                    // alike; any other buff_from leaves the slot at 0. Example: base 30 and a gain
                    // of 5 at level 3 give 45.
                    for (int i = 0; i < preValue.Length; i++)
                    {

                        switch (skillInfo.buff_from)
                        {
                            case 1:
                                value = Mathf.Abs(preValue[i]); ;
                                value += Mathf.Abs((float)addValue[i] * skillLevel);
                                buffAttribute[i] = Mathf.Abs(value);
                                break;

                            case 2:
                                value = Mathf.Abs(preValue[i]);
                                value += Mathf.Abs((float)addValue[i] * skillLevel);
                                buffAttribute[i] = Mathf.Abs(value);
                                break;

                            case 3:
                                value = Mathf.Abs(preValue[i]);
                                value += Mathf.Abs((float)addValue[i] * skillLevel);
                                buffAttribute[i] = Mathf.Abs(value);
                                break;
                        }
                    }
                    break;

                // 百分比
                case 2:
                    // Type 2 is a percentage of the hero attribute named by the buff code, read as
                    // Base, Additional or All according to buff_from. Example: HP 5000, base 10
                    // and a gain of 20 at level 2 give 500 + 40 = 540.
                    double readValue = 0;
                    switch (skillInfo.buff_from)
                    {
                        case 1:
                            for (int i = 0; i < buffAttri.Length; i++)
                            {
                                value = (float)Singleton<HeroFightingCapacityManager>.Instance.GetHeroAttributeInfo(heroUID, GetBuffType(buffAttri[i]), HeroAttribute.Base);
                                readValue = Mathf.Abs(preValue[i]) / 100;
                                buffAttribute[i] = Mathf.Abs(value * (float)readValue) + Mathf.Abs((float)addValue[i] * skillLevel);
                            }
                            break;

                        case 2:
                            for (int i = 0; i < buffAttri.Length; i++)
                            {
                                value = (float)Singleton<HeroFightingCapacityManager>.Instance.GetHeroAttributeInfo(heroUID, GetBuffType(buffAttri[i]), HeroAttribute.Additional);
                                readValue = Mathf.Abs(preValue[i]) / 100;
                                buffAttribute[i] = Mathf.Abs(value * (float)readValue) + Mathf.Abs((float)addValue[i] * skillLevel);
                            }
                            break;

                        case 3:
                            for (int i = 0; i < buffAttri.Length; i++)
                            {
                                value = (float)Singleton<HeroFightingCapacityManager>.Instance.GetHeroAttributeInfo(heroUID, GetBuffType(buffAttri[i]), HeroAttribute.All);
                                readValue = Mathf.Abs(preValue[i]) / 100;
                                buffAttribute[i] = Mathf.Abs(value * (float)readValue) + Mathf.Abs((float)addValue[i] * skillLevel);
                            }
                            break;
                    }
                    break;
            }
        }

        return buffAttribute;
    }

    /// <summary>
    /// Same code table as GetSkillAddAttributeType, but unlisted codes such as 12 give the enum
    /// value 0 instead of Attack.
    /// </summary>
    HeroAttributeType GetBuffType(int type)
    {
        HeroAttributeType heroType = (HeroAttributeType)0;

        switch (type)
        {
            case 1:
                heroType = HeroAttributeType.HP;
                break;

            case 2:
                heroType = HeroAttributeType.Attack;
                break;

            case 3:
                heroType = HeroAttributeType.Mattack;
                break;

            case 4:
                heroType = HeroAttributeType.Def;
                break;

            case 5:
                heroType = HeroAttributeType.Mdef;
                break;

            case 6:
                heroType = HeroAttributeType.Hit;
                break;

            case 7:
                heroType = HeroAttributeType.ShanBi;
                break;

            case 8:
                heroType = HeroAttributeType.BaoJiGaiLv;
                break;

            case 9:
                heroType = HeroAttributeType.BaoJiShangHai;
                break;

            case 10:
                heroType = HeroAttributeType.BaoJiDef;
                break;

            case 11:
                heroType = HeroAttributeType.ZhenShi;
                break;

            case 13:
                heroType = HeroAttributeType.Energy;
                break;

            case 14:
                heroType = HeroAttributeType.XiXue;
                break;
        }

        return heroType;
    }
    #endregion

    /// <summary>
    /// 主界面的增加属性会影响战力，返回加点后的值，具体公式望周知
    /// </summary>
    /// <param name="heroInfo"></param>
    /// <param name="addDic"></param>
    /// <param name="baseDic"></param>
    /// <returns></returns>
    public float GetAddAttributeLaterFigValue(msgHeroInfo heroInfo, Dictionary<HeroAttributeType, float> addDic, Dictionary<HeroAttributeType, float> baseDic)
    {
        // Each attribute is (added + base) × weight. The linear part weights HP 0.009, Def 1, Mdef
        // 0.86, Attack 0.13, Mattack 0.12, Speed 1 and ZhenShi 1. Five offensive rates, each
        // divided by 1000, are averaged and multiply the weighted attacks; ShanBi and BaoJiDef,
        // averaged the same way, multiply the weighted defences. Each skill level adds 2. Example:
        // weighted attacks of 200 and offensive rates averaging 50 add 50 / 1000 × 200 = 10.
        float value = 0;

        value = CalculateAttribute(HeroAttributeType.HP, 0.009f, addDic, baseDic) +
            CalculateAttribute(HeroAttributeType.Def, 1f, addDic, baseDic) +
            CalculateAttribute(HeroAttributeType.Mdef,0.86f, addDic, baseDic) +
            CalculateAttribute(HeroAttributeType.Attack, 0.13f, addDic, baseDic) +
            CalculateAttribute(HeroAttributeType.Mattack, 0.12f, addDic, baseDic) +
            (CalculateAttribute(HeroAttributeType.BaoJiGaiLv, 1f, addDic, baseDic) / 1000f + CalculateAttribute(HeroAttributeType.BaoJiShangHai, 1f, addDic, baseDic) / 1000f + CalculateAttribute(HeroAttributeType.Hit, 1f, addDic, baseDic) / 1000f + CalculateAttribute(HeroAttributeType.XiXue, 1f, addDic, baseDic) / 1000f + CalculateAttribute(HeroAttributeType.Energy, 1f, addDic, baseDic) / 1000f) / 5f * (CalculateAttribute(HeroAttributeType.Attack, 0.13f, addDic, baseDic) + CalculateAttribute(HeroAttributeType.Mattack, 0.12f, addDic, baseDic)) +
            (CalculateAttribute(HeroAttributeType.ShanBi, 1f, addDic, baseDic) / 1000f + CalculateAttribute(HeroAttributeType.BaoJiDef, 1f, addDic, baseDic) / 1000f) / 2f * (CalculateAttribute(HeroAttributeType.HP, 0.009f, addDic, baseDic) + CalculateAttribute(HeroAttributeType.Def, 1f, addDic, baseDic) + CalculateAttribute(HeroAttributeType.Mdef, 0.86f, addDic, baseDic)) +
            CalculateAttribute(HeroAttributeType.Speed, 1f, addDic, baseDic) +
            CalculateAttribute(HeroAttributeType.ZhenShi, 1f, addDic, baseDic) + (heroInfo.u_skilllevel_exclusive + heroInfo.u_skilllevel_passive + heroInfo.u_skilllevel_ultimate) * 2;

        return value;
    }

    /// <summary>
    /// Both dictionaries need an entry for the type, because the indexer throws on a missing key.
    /// Example: added 100, base 900 and weight 0.13 give 130.
    /// </summary>
    float CalculateAttribute(HeroAttributeType type, float percent, Dictionary<HeroAttributeType, float> addDic, Dictionary<HeroAttributeType, float> baseDic)
    {
        float value = 0;

        value = (addDic[type] + baseDic[type]) * percent;

        return value;
    }
}
