/*
 * Shows a popup with the details of the equipment item the hero bag manager holds as the current
 * hero equip, and offers buttons to close, level up or unequip it. InitStart records the hero and
 * page it came from, resolves the child widgets, resets the star icons and clears old stat rows.
 * InitData then fills the name, icon, level and story text, and adds one row per nonzero stat,
 * scaled by level. ScrollAutoHeight splits the panel height between the stat list and the intro
 * text, and EventAdd wires the buttons. Closing and levelling up always destroy the popup;
 * unequipping does so only when the bag has a free slot. HeroBaseInfo is a separate serializable
 * record of a hero's base attributes.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIShowEquipInfoPopup : MonoBehaviour
{             

    GameObject iDescriptionPrefab;             

    UILabel iShowInfo_Name;             

    UISprite mOrderSprite;             

    UILabel mLevelLabel;             

    UILabel iShowInfo_Intro;             

    UIWidget desAndIntro;             

    UISprite itemIcon;             

    UIGrid Description_Grid;             

    UIWidget iShowInfo_Description;             

    UIWidget iIntro_Widget;             

    UIButton mCloseBtn;             

    UIButton unLoadEquip_Btn;             

    UIButton showEquipUpPanel_Btn;             

    UIGrid starParent;             

    UISprite mEquipQuality;             

    /// <summary>
    /// Static config row for the item type, looked up in InitData from ItemInfo's item id; it holds
    /// the base stats, per-level increments, star count and quality order.
    /// </summary>
    cylemex.GOODSITEM_INFO itemInfo;                      

    PublicMessage.msgHeroInfo HeroInfo;             

    /// <summary>
    /// The owned item instance, taken from the bag manager's current hero equip; it supplies the
    /// level, the unique id used for unequipping and the item id for the config lookup.
    /// </summary>
    PublicMessage.msgItemInfo ItemInfo;             

    UIHeroDetailsAttributePage DetailsAttributePage;

    /// <summary>
    /// Local y of the stat grid and of the intro label, each captured on the first layout pass
    /// only. Later passes offset from these saved values, so showing the popup again does not shift
    /// the widgets a little further each time.
    /// </summary>
    float? mGridBaseY;
    float? mIntroBaseY;

    public void InitStart(HeroItemInfo data) 
    {         
        // When an earlier call already showed an item that still equals the manager's current
        // equip, the whole setup is skipped: no relayout, no new stat rows and no extra button
        // handlers.
        if (ItemInfo != null && ItemInfo == MainCtroller._instance.heroBagManager.CurrentHeroEquip) 
            return;             
        GameUtils.ResetPanelSortOrder(transform.parent.parent.gameObject, 10);             
        HeroInfo = data.HeroInfo;             
        // Writes shared manager state: equip details mode and the uid of the hero being viewed.
        MainCtroller._instance.heroBagManager.mHeroDetailsType = HeroDetailsType.Equip;             
        MainCtroller._instance.heroBagManager.mTempHeroUID = HeroInfo.u_uniqueid;             
        DetailsAttributePage = data.PageData as UIHeroDetailsAttributePage;             
        ItemInfo = MainCtroller._instance.heroBagManager.CurrentHeroEquip;             
        // Every widget field is null until this lookup runs, so it must come before the star
        // reset, the grid clear and InitData.
        GetGameObject();             
        // Turns all stars back on before InitData hides the surplus; without this, stars hidden
        // for a lower-star item shown earlier would stay hidden.
        for (int i = 0; i < starParent.transform.childCount; i++) {
            starParent.transform.GetChild(i).gameObject.SetActive(true);
        }             
        // Removes the stat rows of the previous item so new rows do not pile up under the old
        // ones.
        NGUITools.DestroyChildren(Description_Grid.transform);             
        InitData();             
        EventAdd();     
    }

    void GetGameObject() 
    {                                          
        iDescriptionPrefab = ResourcesLoader.Load<GameObject>("Prefabs/DescriptionLabel");                  
        iShowInfo_Name = GameUtils.FindDeepChild(gameObject, "Name_Lable").GetComponent<UILabel>();                  
        mLevelLabel = GameUtils.FindDeepChild(gameObject, "Level_Label").GetComponent<UILabel>();                  
        iShowInfo_Intro = GameUtils.FindDeepChild(gameObject, "GoodsIntro_Label").GetComponent<UILabel>();                  
        iShowInfo_Description = GameUtils.FindDeepChild(gameObject, "Info_Description").GetComponent<UIWidget>();                  
        Description_Grid = GameUtils.FindDeepChild(gameObject, "Description_Grid").GetComponent<UIGrid>();                  
        iIntro_Widget = GameUtils.FindDeepChild(gameObject, "Info_GoodsIntro").GetComponent<UIWidget>();     
        desAndIntro = GameUtils.FindDeepChild<UIWidget>(gameObject, "DesAndIntro", true);
        unLoadEquip_Btn = GameUtils.FindDeepChild(gameObject, "UnLoadEquipBtn").GetComponent<UIButton>();     
        showEquipUpPanel_Btn = GameUtils.FindDeepChild(gameObject, "ShowEquipUpPanelBtn").GetComponent<UIButton>();     
        itemIcon = GameUtils.FindDeepChild<UISprite>(gameObject, "Info_Icon", true);                  
        starParent = GameUtils.FindDeepChild<UIGrid>(gameObject, "EquipStarGrid", true);                  
        mEquipQuality = GameUtils.FindDeepChild<UISprite>(gameObject, "EquipOrderSprite", true);                  
        mCloseBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "CloseBtn", true);                 
        mOrderSprite = GameUtils.FindDeepChild<UISprite>(gameObject, "OrderSprite", true);
    }

    void InitData() 
    {
        itemInfo = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(ItemInfo.u_itemid);
        GameObject description = null;
        // Hides the first (5 - star) children of the star grid, so the star row is expected to
        // have five children. For example, star 3 hides children 0 and 1 and leaves three stars
        // visible.
        for (int i = 0; i < 5 - itemInfo.star; i++) {
            starParent.transform.GetChild(i).gameObject.SetActive(false);
        }         
        iShowInfo_Name.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(itemInfo.name_str);         
        iShowInfo_Name.color = GameUtils.ItemQualityColor(itemInfo.order);         
        mOrderSprite.spriteName = GameUtils.ItemBgSpriteName(itemInfo.order);         
        mEquipQuality.spriteName = GameUtils.ItemOrderSpriteName(itemInfo.order);         
        itemIcon.spriteName = itemInfo.icon;         
        uint index = 0;         
        mLevelLabel.text = "当前等级 " + ItemInfo.u_level;         
        // Stats grow linearly from level 1. With attack 50, attack_add 5 and level 4, index is 3
        // and the row reads 50 + 5 × 3 = 65; at level 1 only the base value shows.
        index = ItemInfo.u_level - 1;         
        iShowInfo_Intro.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(itemInfo.story_desc);         
        // A stat gets a row only when its base value is nonzero, so a stat whose base is 0 is
        // never listed, whatever its per-level increment.
        if (itemInfo.attack != 0)
        {             
            description = Instantiate(iDescriptionPrefab, Description_Grid.transform);             
            description.transform.Find("Label").GetComponent<UILabel>().text = "物理攻击 " + (itemInfo.attack + itemInfo.attack_add * index);         
        }
        if (itemInfo.mattck != 0)         
        {             
            description = Instantiate(iDescriptionPrefab, Description_Grid.transform);             
            description.transform.Find("Label").GetComponent<UILabel>().text = "魔法攻击 " + (itemInfo.mattck + itemInfo.mattck_add * index);        
        }
        if (itemInfo.def != 0)         
        {            
            description = Instantiate(iDescriptionPrefab, Description_Grid.transform);             
            description.transform.Find("Label").GetComponent<UILabel>().text = "物理防御 " + (itemInfo.def + itemInfo.def_add * index);         
        }         
        if (itemInfo.mdef != 0)         
        {            
            description = Instantiate(iDescriptionPrefab, Description_Grid.transform); 
            description.transform.Find("Label").GetComponent<UILabel>().text = "魔法防御 " + (itemInfo.mdef + itemInfo.mdef_add * index);         
        }         
        if (itemInfo.hp != 0)         
        {             
            description = Instantiate(iDescriptionPrefab, Description_Grid.transform);             
            description.transform.Find("Label").GetComponent<UILabel>().text = "生命 " + (itemInfo.hp + itemInfo.hp_add * index);         
        }         
        if (itemInfo.speed != 0)         
        {             
            description = Instantiate(iDescriptionPrefab, Description_Grid.transform);             
            description.transform.Find("Label").GetComponent<UILabel>().text = "速度 " + (itemInfo.speed + itemInfo.speed_add * index);		               
        }  		
        if (itemInfo.hit != 0)        
        {            
            description = Instantiate(iDescriptionPrefab, Description_Grid.transform);             
            description.transform.Find("Label").GetComponent<UILabel>().text = "命中 " + (itemInfo.hit + itemInfo.hit_add * index);         
        }         
        if (itemInfo.baoji != 0)         
        {            
            description = Instantiate(iDescriptionPrefab, Description_Grid.transform);             
            description.transform.Find("Label").GetComponent<UILabel>().text = "暴击概率 " + (itemInfo.baoji + itemInfo.baoji_add * index);        
        }
        if (itemInfo.baojidm != 0)         
        {             
            description = Instantiate(iDescriptionPrefab, Description_Grid.transform);             
            description.transform.Find("Label").GetComponent<UILabel>().text = "暴击伤害 " + (itemInfo.baojidm + itemInfo.baojidm_add * index);         
        }         
        if (itemInfo.shanbi != 0)         
        {             
            description = Instantiate(iDescriptionPrefab, Description_Grid.transform);             
            description.transform.Find("Label").GetComponent<UILabel>().text = "闪避 " + (itemInfo.shanbi + itemInfo.shanbi_add * index);         
        }         
        if (itemInfo.xixue != 0)         
        {             
            description = Instantiate(iDescriptionPrefab, Description_Grid.transform);             
            description.transform.Find("Label").GetComponent<UILabel>().text = "吸血 " + (itemInfo.xixue + itemInfo.xixue_add * index);         
        }         
        if (itemInfo.zhenshidm != 0)         
        {             
            description = Instantiate(iDescriptionPrefab, Description_Grid.transform);             
            description.transform.Find("Label").GetComponent<UILabel>().text = "真实伤害 " + (itemInfo.zhenshidm + itemInfo.zhenshidm_add * index);         
        }         
        if (itemInfo.energy != 0)         
        {             
            description = Instantiate(iDescriptionPrefab, Description_Grid.transform);             
            description.transform.Find("Label").GetComponent<UILabel>().text = "能量回复 " + (itemInfo.energy + itemInfo.energy_add * index);         
        }         
        if (itemInfo.baojidef != 0)         
        {             
            description = Instantiate(iDescriptionPrefab, Description_Grid.transform);             
            description.transform.Find("Label").GetComponent<UILabel>().text = "免暴概率 " + (itemInfo.baojidef + itemInfo.baojidef_add * index);         
        }
        // For items with a nonzero camp, the bag manager appends suit rows to the same grid, using
        // the suit bonus stored for this hero and camp.
        if (itemInfo.camp != 0)         
        {          
            MainCtroller._instance.bagManager.SuitDescription(Description_Grid.gameObject, iDescriptionPrefab, itemInfo, (uint)Singleton<HeroSuitManager>.Instance.SuitAddAttributeDic[HeroInfo.u_uniqueid][itemInfo.camp]);         
        }               
        // With hideInactive set, the stars hidden above drop out of the grid layout instead of
        // leaving gaps.
        starParent.enabled = true; starParent.animateSmoothly = true; starParent.hideInactive = true;

        // Asks the grid to lay out its rows again. ScrollAutoHeight reads the grid's child count,
        // so it must run after all rows have been added.
        Description_Grid.repositionNow = true;              
        ScrollAutoHeight();     
    }     
    
    void ScrollAutoHeight()     
    {         
        float bg_height = desAndIntro.height;         
        // The stat area holds one cell per row plus 15, clamped to the range 80 to 280, and
        // cellHeight is cut to an int first. With a cell height of 40: 4 rows give 175, 1 row
        // gives 55 and is raised to 80, and 10 rows give 415 and are capped at 280.
        float des_height = Mathf.Clamp(Description_Grid.transform.childCount * (int)Description_Grid.cellHeight + 15, 80, 280);         
        // With centred widgets and bg_height 500 and des_height 175, the stat area is centred at
        // 152.5 and spans 65 to 240. The intro is centred at -92.5 with height 295 and spans -240
        // to 55. That leaves 10 units at the top, between the two areas and at the bottom.
        Vector3 Local_pos_des = new Vector3(0, (bg_height - des_height) / 2.0f - 10, 0);         
        Vector3 Local_pos_intro = new Vector3(0, -(des_height + 10) / 2.0f, 0);         
        float intro_height = bg_height - des_height - 30;         
        iShowInfo_Description.transform.localPosition = Local_pos_des;         
        iShowInfo_Description.height = (int)des_height;         
        iIntro_Widget.transform.localPosition = Local_pos_intro;         
        iIntro_Widget.height = (int)intro_height;          
        // The first child of each area is expected to carry a UIPanel and a UIScrollView. Its clip
        // region is resized to the new area, the clip offset is zeroed and the scroll view is
        // reset, so the content starts unscrolled in the resized window.
        GameObject des = iShowInfo_Description.transform.GetChild(0).gameObject;         
        des.transform.localPosition = Vector3.zero;         
        des.GetComponent<UIPanel>().clipOffset = Vector2.zero;         
        des.GetComponent<UIPanel>().baseClipRegion = new Vector4(0, 0, iShowInfo_Description.width, des_height);         
        des.GetComponent<UIScrollView>().ResetPosition();          
        // The grid is placed 100 above its first-seen y, and the intro label below sits 10 under
        // its own first-seen y.
        if (mGridBaseY == null) mGridBaseY = Description_Grid.transform.localPosition.y;
        Description_Grid.transform.localPosition = new Vector3(Description_Grid.transform.localPosition.x, mGridBaseY.Value + 100, 0);          
        GameObject intro = iIntro_Widget.transform.GetChild(0).gameObject;         
        intro.transform.localPosition = Vector3.zero;         
        intro.GetComponent<UIPanel>().clipOffset = Vector2.zero;         
        intro.GetComponent<UIPanel>().baseClipRegion = new Vector4(0, 0, iIntro_Widget.width, intro_height);         
        intro.GetComponent<UIScrollView>().ResetPosition();          
        if (mIntroBaseY == null) mIntroBaseY = iShowInfo_Intro.transform.localPosition.y;
        iShowInfo_Intro.transform.localPosition = new Vector3(iShowInfo_Intro.transform.localPosition.x, mIntroBaseY.Value - 10, 0);     
    }

    void EventAdd()     
    {         
        // Handlers are added on each InitStart that passes the early-return guard.
        EventDelegate.Add(mCloseBtn.onClick, ClosePanelClick);         
        EventDelegate.Add(unLoadEquip_Btn.onClick, UnLoadEquipClick);         
        EventDelegate.Add(showEquipUpPanel_Btn.onClick, EquipUpLevelClick);     
    }     
    
    void EquipUpLevelClick()     
    {         
        // Switches to the level-up chooser, queues this item for levelling, hides the user info
        // bar and then removes the popup.
        GameUIManager.mInstance.ChangeSession<UIEquipLevelChoosePopup>();         
        MainCtroller._instance.equipManager.AddLevelUpEquip(ItemInfo, false);         
        MainCtroller._instance.userManager.HideUIUserInfo();         
        Destroy(gameObject);     
    }
  
    void UnLoadEquipClick()    
    {         
        // Unequipping moves the item into the equipment bag, so the request is sent only while the
        // bag capacity is strictly greater than the number of equipment items. For example, a
        // capacity of 100 with 100 items shows the alert instead.
        List<PublicMessage.msgItemInfo> all = MainCtroller._instance.GetAllGoodsList((uint)GoodsType.equip, true);         
        if (MainCtroller._instance.m_UserInfo.u_itembagcapacity[(int)ItemBagType.equip] > all.Count)         
        {             
            List<ulong> ItemUIDList = new List<ulong>();             
            ItemUIDList.Add(ItemInfo.u_uniqueid);             
            // Sends the unequip request for this single item uid, passing the hero and the
            // originating page, and destroys the popup right away without waiting for a reply.
            MainCtroller._instance.heroBagManager.HeroEquipOperateRequest(HeroInfo, ItemUIDList, 0, false, DetailsAttributePage);             
            Destroy(gameObject);         
        }         
        else 
            Singleton<AlertManager>.Instance.DelayAlert("背包空间不足,请清理背包", 1.5f);     
    }

    void ClosePanelClick()     
    {
        Destroy(gameObject);
    }
}

/// <summary>
/// Plain serializable data for a hero's base attributes, with no behaviour of its own.
/// </summary>
[System.Serializable]
public class HeroBaseInfo
{       
    public ulong Uniqueid; //永久唯一ID       
    public uint ID;        //ID       
    public uint Level;     //等级       
    public string Name;   //名称       
    public CardRoleStarLevel Star;     //星级       
    public CardRoleQuality Order;      //品质       
    public CardRoleProfession Profession;     // 角色职业（例如：战士）       
    public CardRoleRace Race;     //角色种族（例如：人、兽、...）       
    public uint Devour;     //被吞噬资质加成 
    public uint Breaklevel; //突破等级    
    public uint IsBattle;   //上阵标记 
}
