/*
 * Runs the hero team-selection screen used before several kinds of fight. On load it reads the
 * mode from the passed SelectPanelData and seeds CurrentTeam and the fetter manager's selection
 * from that mode's saved team. It then fills a GUICombatSelectGrid with one entry per owned hero
 * and places icons of the already chosen heroes into up to five slots ordered by stance. Clicking
 * a grid entry adds or removes that hero, enforcing the five-slot limit, the one-per-id or
 * one-per-heromutex rule and the jiBan lock, while keeping isSameType flags, the fetter
 * composition and the combat value label in step. A StateMachine over States switches the grid's
 * sort tabs, and the start, skin-tower-start and edit buttons send the slot icons' unique ids, in
 * slot order, to the request call for the current mode.
 */
using System;
using System.Collections.Generic;
using MonsterLove.StateMachine;
using Newtonsoft.Json;
using cylemex;
using UnityEngine;

/// <summary>
/// Panel session driven by two overrides, OnPostLoadGUI for setup and OnPreDestroyGUI for teardown;
/// every other method here is reached from a button, a grid click, a slot icon callback, a state
/// change or the public RefreshJiBan.
/// </summary>
public class GUICombatSelectPanel : GameUISession {
    /// <summary>
    /// Sort tabs of the hero grid. The MonsterLove StateMachine calls the methods named after each
    /// state plus _Enter or _Exit, and SortAndRefresh maps the four values in declaration order to
    /// grid types 0 to 3.
    /// </summary>
    public enum States {
        Level,
        Quality,
        Career,
        Race,
    }

    GameObject mStartBtn;
    GameObject mBackBtn;
    UISprite mLevelBtn;
    UISprite mQualityBtn;
    UISprite mCareerBtn;
    UISprite mRaceBtn;

    UISprite mLevelSelect;
    UISprite mQualitySelect;
    UISprite mCareerSelect;
    UISprite mRaceSelect;
    UILabel mTitle;
    GameObject mUIGrid;
    GameObject mEditBtn;
    GameObject mSkinTowerStartBtn;

    GameObject mFetterBtn;
    GameObject mEditTeamBtn;
    UISprite mZhangPeng;
    /// <summary>
    /// Five slot anchors under HeroSelectLow. The icon of mSelectedHero[i] is parented to
    /// mSelectSlotBG[i], so the team limit of five checked in OnItemClick matches this array
    /// length.
    /// </summary>
    GameObject[] mSelectSlotBG = new GameObject[5];
    UILabel mCombatValue;
    Vector3 MovePos = new Vector3(0, 300, 0);
    GUICombatSelectGrid mSelectGrid;
    /// <summary>
    /// Slot icons kept sorted by stance through GetSelectSlot; the start and edit buttons read
    /// their ids from this list, not from CurrentTeam.
    /// </summary>
    List<CommonIconItem> mSelectedHero = new List<CommonIconItem>();
    /// <summary>
    /// Heroes found in the saved team during load, used once to set isSameType and to create the
    /// first slot icons.
    /// </summary>
    List<HeroInfoData> mInitSelectedHero = new List<HeroInfoData>();
    /// <summary>
    /// Replaced in OnPostLoadGUI by a reference to MainCtroller's own hero dictionary, so the empty
    /// dictionary created here is not kept.
    /// </summary>
    Dictionary<ulong, PublicMessage.msgHeroInfo> AllHeroHeadInfoDic = new Dictionary<ulong, PublicMessage.msgHeroInfo>();
    UIPanel mSelectPanel;
    UISprite mGUICombatSelectBG;
    /// <summary>
    /// Mode of the screen, taken from SelectPanelData; every switch in this class branches on it.
    /// </summary>
    private SelectPanelType selectType;
    private SelectPanelData selectData;
    /// <summary>
    /// Unique ids of heroes whose fetter of the Map type blocks selection; CalculateJiBanLock turns
    /// them into jiBanLock.
    /// </summary>
    private List<ulong> jiBanList;
    /// <summary>
    /// Map record of a Copy fight, taken from DifficultyDesData.Info and used for the title.
    /// </summary>
    private ACTIVEMAP mActiveMap;

    /// <summary>
    /// Sum of the team's fighting capacity, shown truncated to int in mCombatValue and copied to
    /// LocalPlayer.CombatValue when a fight request is sent.
    /// </summary>
    private double combatValue;

    /// <summary>
    /// Unique ids of the chosen heroes, seeded from the mode's saved team and changed on every add
    /// or remove.
    /// </summary>
    List<ulong> CurrentTeam = new List<ulong>();

    /// <summary>
    /// Distinct nonzero heromutex values of the heroes in jiBanList; a grid hero whose heromutex is
    /// in this list gets isJiBan and cannot be added.
    /// </summary>
    private List<int> jiBanLock = new List<int>();

    /// <summary>
    /// Rank passed to RequestPVPAttackUser; only set in PVPAtk mode.
    /// </summary>
    private uint mEnemyRank;

    private StateMachine<States> fsm;
    int stateType;
    int subStateType;

    /// <summary>
    /// Bar with the sub-filter toggles, hidden on the Level tab and shown on the other three.
    /// </summary>
    public GameObject SelectHeroTypeBar;
    public UIGrid SelectHeroTypeGrid;
    UISprite HeroBG;
    /// <summary>
    /// Prefab cloned once per sub-filter toggle by InitHeroTypeInfo.
    /// </summary>
    GameObject selectItemPrefab;
    /// <summary>
    /// Icon GameObject most recently set to be destroyed; the tween finish callbacks destroy
    /// whatever it holds when they run.
    /// </summary>
    GameObject DestroyTemp;

    /// <summary>
    /// Order matters here: the state machine is made first so the final ChangeState works, UI
    /// references are found before the mode switch writes to them, the team and jiBanLock are
    /// settled before grid entries are built, and the grid is filled before the isSameType pass
    /// reads mDatas by index.
    /// </summary>
    protected override void OnPostLoadGUI(object data = null) {
        // Binds the state methods of this object to States; must come before any ChangeState call.
        fsm = StateMachine<States>.Initialize(this);

        var root = this.transform.Find("GameObject/Low");

        mEditBtn = root.Find("EditBtn").gameObject;
        UIEventListener.Get(mEditBtn).onClick += OnEditorFinishClicked;

        mBackBtn = this.transform.Find("Back/Back").gameObject;
        UIEventListener.Get(mBackBtn).onClick += OnBackBtnClicked;

        mStartBtn = root.Find("Start").gameObject;
        UIEventListener.Get(mStartBtn).onClick += OnStartBtnClicked;

        // One button serves both SkinTower and Copy modes; its handler branches on selectType.
        mSkinTowerStartBtn = root.Find("SkinTowerStart").gameObject;
        UIEventListener.Get(mSkinTowerStartBtn).onClick += OnSkinTowerStartBtnClicked;

        HeroBG = this.transform.Find("HeroBG").GetComponent<UISprite>();
        mLevelBtn = this.transform.Find("HeroBG/Level").GetComponent<UISprite>();
        UIEventListener.Get(mLevelBtn.gameObject).onClick += OnLevelBtnClicked;

        mQualityBtn = this.transform.Find("HeroBG/Quality").GetComponent<UISprite>();
        UIEventListener.Get(mQualityBtn.gameObject).onClick += OnQualityBtnClicked;

        mCareerBtn = this.transform.Find("HeroBG/Career").GetComponent<UISprite>();
        UIEventListener.Get(mCareerBtn.gameObject).onClick += OnCareerBtnClicked;

        mRaceBtn = this.transform.Find("HeroBG/Race").GetComponent<UISprite>();
        UIEventListener.Get(mRaceBtn.gameObject).onClick += OnRaceBtnClicked;

        mTitle = this.transform.Find("HeroBG/Title/Label").GetComponent<UILabel>();


        // Each tab's highlight starts hidden; the Enter method of a state shows its highlight and
        // hides its button, and the Exit method reverses that.
        mLevelSelect = this.transform.Find("HeroBG/LevelSelect").GetComponent<UISprite>();
        mLevelSelect.gameObject.SetActive(false);
        mQualitySelect = this.transform.Find("HeroBG/QualitySelect").GetComponent<UISprite>();
        mQualitySelect.gameObject.SetActive(false);
        mCareerSelect = this.transform.Find("HeroBG/CareerSelect").GetComponent<UISprite>();
        mCareerSelect.gameObject.SetActive(false);
        mRaceSelect = this.transform.Find("HeroBG/RaceSelect").GetComponent<UISprite>();
        mRaceSelect.gameObject.SetActive(false);

        SelectHeroTypeBar = this.transform.Find("HeroBG/HeroTagSelectBar").gameObject;
        SelectHeroTypeGrid = SelectHeroTypeBar.transform.Find("SelectScrollView/Grid").GetComponent<UIGrid>();
        // Loaded once here and cloned for every sub-filter toggle each time a filtered tab is
        // entered.
        selectItemPrefab = ResourcesLoader.Load<GameObject>("RunePanel/RuneSelectBtn");

        mUIGrid = this.transform.Find("HeroBG/HeroSelectBG/HeroSelectBG/UIGrid").gameObject;
        mSelectPanel = this.transform.Find("HeroBG/HeroSelectBG/HeroSelectBG").GetComponent<UIPanel>();
        mGUICombatSelectBG = this.transform.Find("HeroBG/HeroSelectBG/Sprite").GetComponent<UISprite>();


        mFetterBtn = root.Find("FetterBtn").gameObject;
        mEditTeamBtn = root.Find("EditTeam").gameObject;

        mZhangPeng = root.Find("ZhangPeng").GetComponent<UISprite>();

        UIEventListener.Get(mFetterBtn).onClick += OnShowFetterPopupPanelClick;
        mCombatValue = root.Find("Combat/Value").GetComponent<UILabel>();

        // Shares the combat label with the fetter manager.
        MainCtroller._instance.heroFetterManager.mCombatValue = mCombatValue;

        // A grid component already on the object is reused with its own layout settings and gets
        // no OnIconClickEvent subscription here; only a newly added grid is configured and wired
        // to OnItemClick.
        mSelectGrid = mUIGrid.transform.GetComponent<GUICombatSelectGrid>();
        if (mSelectGrid == null) {
            mSelectGrid = mUIGrid.gameObject.AddComponent<GUICombatSelectGrid>();
            mSelectGrid.arrangement = UICustomGrid.Arrangement.Vertical;
            // Five entries per line with cells of 148 by 149.
            mSelectGrid.maxPerLine = 5;
            mSelectGrid.cellHeight = 149;
            mSelectGrid.cellWidth = 148;

            mSelectGrid.bgScrollView = mGUICombatSelectBG.GetComponent<UIDragScrollView>();

            mSelectGrid.OnIconClickEvent += OnItemClick;

        }


        // With no data the switch is skipped: selectType keeps its default value, jiBanList stays
        // null, and CurrentTeam and the fetter manager list are not cleared.
        if (data != null) {
            // Direct cast, so data of any other type throws InvalidCastException.
            selectData = (SelectPanelData)data;
            selectType = selectData.type;

            MainCtroller._instance.heroFetterManager.mSelectPanelType = selectType;
            // Both lists are emptied so seeding below starts from the saved team alone.
            CurrentTeam.Clear();
            MainCtroller._instance.heroFetterManager.mSelectedHero.Clear();

            // Each case picks the saved team, the title and which action buttons show: Start for
            // Combat, PVP and guild modes, SkinTowerStart for SkinTower and Copy, Edit for
            // MapHang.
            switch (selectType) {
                case SelectPanelType.Combat:
                    var level = MainCtroller._instance.m_ChallengeLevel;
                    MAP_INFO cINfo = ExcelReadManager.Instance.GetMapInfoByID(level.mapid);
                    mTitle.text = ExcelReadManager.Instance.GetTextStringByKey(cINfo.name);

                    List<ulong> combatTeam = MainCtroller._instance.CombatTeam;
                    for (int i = 0, cnt = combatTeam.Count; i < cnt; i++) {
                        // Saved ids with no entry in AllHeroInfoDic are left out of both
                        // CurrentTeam and the fetter manager list.
                        if (MainCtroller._instance.AllHeroInfoDic.ContainsKey(combatTeam[i])) {
                            MainCtroller._instance.heroFetterManager.mSelectedHero.Add(MainCtroller._instance.AllHeroInfoDic[combatTeam[i]]);
                            CurrentTeam.Add(combatTeam[i]);
                        }
                    }
                    // Every mode reads the Map fetter type for the jiBan lock.
                    jiBanList = MainCtroller._instance.heroFetterManager.GetHeroFetterType(HeroFetterType.Map);

                    // Must run after jiBanList is set, since it reads that list.
                    CalculateJiBanLock();

                    mStartBtn.gameObject.SetActive(true);
                    mEditBtn.gameObject.SetActive(false);
                    mSkinTowerStartBtn.gameObject.SetActive(false);

                    mFetterBtn.gameObject.SetActive(true);
                    mEditTeamBtn.gameObject.SetActive(true);

                    mZhangPeng.gameObject.SetActive(false);

                    break;
                case SelectPanelType.MapHang:
                    // MapHang copies GuaJiTeam as is: ids are not checked against AllHeroInfoDic
                    // and the fetter manager list stays empty.
                    List<ulong> combatTeam2 = MainCtroller._instance.GuaJiTeam;
                    for (int i = 0, cnt = combatTeam2.Count; i < cnt; i++) {
                        CurrentTeam.Add(combatTeam2[i]);
                    }
                    mTitle.text = StringManager.Instance.GetString("Level_9");
                    jiBanList = MainCtroller._instance.heroFetterManager.GetHeroFetterType(HeroFetterType.Map);
                    CalculateJiBanLock();

                    mStartBtn.gameObject.SetActive(false);
                    mEditBtn.gameObject.SetActive(true);
                    mSkinTowerStartBtn.gameObject.SetActive(false);

                    mFetterBtn.gameObject.SetActive(false);
                    mEditTeamBtn.gameObject.SetActive(false);


                    // Only MapHang shows mZhangPeng; its sprite later tracks whether any hero is
                    // chosen.
                    mZhangPeng.gameObject.SetActive(true);

                    break;
                case SelectPanelType.SkinTower:

                    // The title is taken from data cast to string; a null data keeps the existing
                    // label text.
                    if (selectData.data != null)
                        mTitle.text = (string)selectData.data;

                    List<ulong> combatTeam3 = MainCtroller._instance.CombatTeam;
                    for (int i = 0, cnt = combatTeam3.Count; i < cnt; i++) {
                        if (MainCtroller._instance.AllHeroInfoDic.ContainsKey(combatTeam3[i])) {
                            MainCtroller._instance.heroFetterManager.mSelectedHero.Add(MainCtroller._instance.AllHeroInfoDic[combatTeam3[i]]);
                            CurrentTeam.Add(combatTeam3[i]);
                        }
                    }
                    jiBanList = MainCtroller._instance.heroFetterManager.GetHeroFetterType(HeroFetterType.Map);
                    CalculateJiBanLock();

                    mStartBtn.gameObject.SetActive(false);
                    mEditBtn.gameObject.SetActive(false);
                    mSkinTowerStartBtn.gameObject.SetActive(true);

                    mFetterBtn.gameObject.SetActive(true);
                    mEditTeamBtn.gameObject.SetActive(true);


                    mZhangPeng.gameObject.SetActive(false);

                    break;

                case SelectPanelType.Copy:
                    // Team and title are only set when DifficultyDesData is given; the jiBan lock
                    // is computed either way.
                    if (selectData.data != null) {
                        DifficultyDesData des = (DifficultyDesData)selectData.data;
                        List<ulong> combatTeam4 = MainCtroller._instance.CombatTeam;
                        for (int i = 0, cnt = combatTeam4.Count; i < cnt; i++) {
                            if (MainCtroller._instance.AllHeroInfoDic.ContainsKey(combatTeam4[i])) {
                                MainCtroller._instance.heroFetterManager.mSelectedHero.Add(MainCtroller._instance.AllHeroInfoDic[combatTeam4[i]]);
                                CurrentTeam.Add(combatTeam4[i]);
                            }
                        }
                        this.mActiveMap = des.Info;
                        mTitle.text = ExcelReadManager.Instance.GetTextStringByKey(mActiveMap.name);
                    }

                    jiBanList = MainCtroller._instance.heroFetterManager.GetHeroFetterType(HeroFetterType.Map);
                    CalculateJiBanLock();

                    mStartBtn.gameObject.SetActive(false);
                    mEditBtn.gameObject.SetActive(false);
                    mSkinTowerStartBtn.gameObject.SetActive(true);

                    mFetterBtn.gameObject.SetActive(true);
                    mEditTeamBtn.gameObject.SetActive(true);


                    mZhangPeng.gameObject.SetActive(false);

                    break;

                case SelectPanelType.PVPAtk:
                    // Unboxing cast, so data must be a boxed uint; an int or long throws
                    // InvalidCastException.
                    if (selectData.data != null)
                        mEnemyRank = (uint)selectData.data;

                    mTitle.text = StringManager.Instance.GetString("PVP_16");
                    List<ulong> combatTeam5 = MainCtroller._instance.CombatTeam;
                    for (int i = 0, cnt = combatTeam5.Count; i < cnt; i++) {
                        if (MainCtroller._instance.AllHeroInfoDic.ContainsKey(combatTeam5[i])) {
                            MainCtroller._instance.heroFetterManager.mSelectedHero.Add(MainCtroller._instance.AllHeroInfoDic[combatTeam5[i]]);
                            CurrentTeam.Add(combatTeam5[i]);
                        }
                    }

                    jiBanList = MainCtroller._instance.heroFetterManager.GetHeroFetterType(HeroFetterType.Map);
                    CalculateJiBanLock();

                    mStartBtn.gameObject.SetActive(true);
                    mEditBtn.gameObject.SetActive(false);
                    mSkinTowerStartBtn.gameObject.SetActive(false);

                    mFetterBtn.gameObject.SetActive(true);
                    mEditTeamBtn.gameObject.SetActive(true);


                    mZhangPeng.gameObject.SetActive(false);

                    break;

                case SelectPanelType.PVPDef:
                    // PVP defence uses its own saved team, PVPDefTeam, instead of CombatTeam.
                    List<ulong> combatTeam6 = MainCtroller._instance.PVPDefTeam;
                    for (int i = 0, cnt = combatTeam6.Count; i < cnt; i++) {
                        if (MainCtroller._instance.AllHeroInfoDic.ContainsKey(combatTeam6[i])) {
                            MainCtroller._instance.heroFetterManager.mSelectedHero.Add(MainCtroller._instance.AllHeroInfoDic[combatTeam6[i]]);
                            CurrentTeam.Add(combatTeam6[i]);
                        }
                    }

                    mTitle.text = StringManager.Instance.GetString("PVP_17");
                    jiBanList = MainCtroller._instance.heroFetterManager.GetHeroFetterType(HeroFetterType.Map);
                    CalculateJiBanLock();

                    mStartBtn.gameObject.SetActive(true);
                    mEditBtn.gameObject.SetActive(false);
                    mSkinTowerStartBtn.gameObject.SetActive(false);

                    mFetterBtn.gameObject.SetActive(true);
                    mEditTeamBtn.gameObject.SetActive(true);
                    mZhangPeng.gameObject.SetActive(false);

                    break;
                case SelectPanelType.GuildBoss:
                    mTitle.text = StringManager.Instance.GetString("GuildBossTitle");
                    List<ulong> combatTeam7 = MainCtroller._instance.CombatTeam;
                    for (int i = 0, cnt = combatTeam7.Count; i < cnt; i++) {
                        if (MainCtroller._instance.AllHeroInfoDic.ContainsKey(combatTeam7[i])) {
                            MainCtroller._instance.heroFetterManager.mSelectedHero.Add(MainCtroller._instance.AllHeroInfoDic[combatTeam7[i]]);
                            CurrentTeam.Add(combatTeam7[i]);
                        }
                    }
                    jiBanList = MainCtroller._instance.heroFetterManager.GetHeroFetterType(HeroFetterType.Map);

                    CalculateJiBanLock();

                    mStartBtn.gameObject.SetActive(true);
                    mEditBtn.gameObject.SetActive(false);
                    mSkinTowerStartBtn.gameObject.SetActive(false);

                    mFetterBtn.gameObject.SetActive(true);
                    mEditTeamBtn.gameObject.SetActive(true);

                    mZhangPeng.gameObject.SetActive(false);

                    break;
                case SelectPanelType.GuildCopy:
                    // The map id is read by turning data into a string and parsing it as uint;
                    // null data throws NullReferenceException and non-numeric text throws
                    // FormatException.
                    GUILDMAP copyMap = ExcelReadManager.Instance.GetGuildMapInfoById(uint.Parse(selectData.data.ToString()));
                    mTitle.text = ExcelReadManager.Instance.GetTextStringByKey(copyMap.name);
                    List<ulong> combatTeam8 = MainCtroller._instance.CombatTeam;
                    for (int i = 0, cnt = combatTeam8.Count; i < cnt; i++) {
                        if (MainCtroller._instance.AllHeroInfoDic.ContainsKey(combatTeam8[i])) {
                            MainCtroller._instance.heroFetterManager.mSelectedHero.Add(MainCtroller._instance.AllHeroInfoDic[combatTeam8[i]]);
                            CurrentTeam.Add(combatTeam8[i]);
                        }
                    }
                    jiBanList = MainCtroller._instance.heroFetterManager.GetHeroFetterType(HeroFetterType.Map);

                    CalculateJiBanLock();

                    mStartBtn.gameObject.SetActive(true);
                    mEditBtn.gameObject.SetActive(false);
                    mSkinTowerStartBtn.gameObject.SetActive(false);

                    mFetterBtn.gameObject.SetActive(true);
                    mEditTeamBtn.gameObject.SetActive(true);

                    mZhangPeng.gameObject.SetActive(false);

                    break;
            }


        }
        // Called once after seeding, and again after each add or remove, always once the fetter
        // manager's mSelectedHero matches the new team.
        MainCtroller._instance.heroFetterManager.GetFetterConstitute(selectType);

        // Starting value is the sum over CurrentTeam; e.g. capacities 1200 and 850.5 give 2050.5,
        // shown as 2050.
        combatValue = 0;
        for (int i = 0; i < CurrentTeam.Count; i++) {
            combatValue += HeroFightingCapacityManager.Instance.GetHeroFightingCapacity(CurrentTeam[i], true);
        }
        mCombatValue.text = ((int)combatValue).ToString();
        AllHeroHeadInfoDic = MainCtroller._instance.AllHeroInfoDic;
        // Count is taken before the grid is filled; the isSameType loop below reads mDatas indices
        // 0 to cnt1 minus 1, which are the entries added here when the grid started empty.
        int cnt1 = AllHeroHeadInfoDic.Count;
        // Slot anchors are looked up by their names 0 to 4 under HeroSelectLow.
        for (int i = 0; i < 5; i++) {
            mSelectSlotBG[i] = root.Find("HeroSelectLow/" + i + "/Slot").gameObject;
        }

        // One grid entry per owned hero, in dictionary enumeration order; the grid's sort decides
        // the shown order.
        foreach (var info in AllHeroHeadInfoDic) {
            HeroInfoData heroInfo = new HeroInfoData(info.Value);

            bool isSelected = false;
            // Heroes in the saved team are collected for the slot icons and flagged selected on
            // their grid entry.
            if (CurrentTeam.Contains(info.Value.u_uniqueid)) {
                mInitSelectedHero.Add(heroInfo);
                isSelected = true;
            }

            CombatSelectItemData itemData = new CombatSelectItemData(heroInfo);
            itemData.selectType = selectType;
            // Each mode keeps its own selected flag on the item; Combat, GuildBoss and GuildCopy
            // share isCombatSelected.
            switch (selectType) {
                case SelectPanelType.Combat:
                case SelectPanelType.GuildBoss:
                case SelectPanelType.GuildCopy:
                    itemData.isCombatSelected = isSelected;
                    break;
                case SelectPanelType.MapHang:
                    itemData.isHangSelected = isSelected;
                    break;
                case SelectPanelType.SkinTower:
                    itemData.isSkinSelected = isSelected;
                    break;
                case SelectPanelType.Copy:
                    itemData.isCopySelected = isSelected;
                    break;
                case SelectPanelType.PVPAtk:
                    itemData.isPVPAtkSelected = isSelected;
                    break;
                case SelectPanelType.PVPDef:
                    itemData.isPVPDefSelected = isSelected;
                    break;
            }

            // Locks a hero only when jiBanList is set and at least one heromutex was collected;
            // heromutex 0 never locks because CalculateJiBanLock never adds 0.
            if (jiBanList != null && jiBanLock.Count != 0) {
                HERO_INFO JIBANINFO = ExcelReadManager.Instance.GetHeroInfoByID((uint)info.Value.u_heroid);
                if (JIBANINFO != null && JIBANINFO.heromutex != 0 && jiBanLock.Contains(JIBANINFO.heromutex)) {
                    itemData.isJiBan = true;
                }
            }

            mSelectGrid.AddData(itemData);
        }


        // Marks entries that clash with another hero of the starting team: same id when heromutex
        // is 0, else same heromutex. E.g. with two owned copies of hero id 7 and one in the team,
        // the other copy gets isSameType; the chosen copy is excluded by its u_uniqueid.
        for (int i = 0; i < cnt1; i++) {
            CombatSelectItemData item = (CombatSelectItemData)mSelectGrid.mDatas[i];
            if (item.heroInfo.heromutex == 0) {
                HeroInfoData heroInfo = mInitSelectedHero.Find((p) => {
                    return p.heroInfo.id == item.heroInfo.id && p.info.u_uniqueid != item.heroHeadInfo.u_uniqueid;
                });

                if (heroInfo != null) {
                    item.isSameType = true;
                }

            } else {
                HeroInfoData heroInfo = mInitSelectedHero.Find((p) => {
                    return p.heroInfo.heromutex == item.heroInfo.heromutex && p.info.u_uniqueid != item.heroHeadInfo.u_uniqueid;
                });

                if (heroInfo != null) {
                    item.isSameType = true;
                }
            }
        }

        // Ascending stance, so front heroes fill the first slots; List.Sort is not stable, so
        // heroes of equal stance can end in either order.
        mInitSelectedHero.Sort(SortByOrder);

        // Slot i gets the i-th hero in sorted order; the loop relies on the starting team having
        // at most five heroes, the length of mSelectSlotBG.
        for (int i = 0; i < mInitSelectedHero.Count; i++) {
            CommonIconItem temp = CommonIconItem.Create(mSelectSlotBG[i], Vector3.zero, Vector3.one * 0.9f, true, RomoveSelectHero);
            temp.Refresh(mInitSelectedHero[i].info);
            UIWidget[] widgets = temp.GetComponentsInChildren<UIWidget>();
            for (int j = 0; j < widgets.Length; j++) {
                // Raises every widget of the icon by 100 so it draws above the slot background.
                widgets[j].depth += 100;
            }
            mSelectedHero.Add(temp);
        }

        // True only in MapHang, the one mode that enables mZhangPeng.
        if (mZhangPeng.isActiveAndEnabled) {
            if (mSelectedHero.Count == 0)
                mZhangPeng.spriteName = "zhangpenghui";
            else
                mZhangPeng.spriteName = "zhangpeng";
        }

        // Entering Level runs Level_Enter, which lays out the panel and sorts the grid for the
        // first time.
        fsm.ChangeState(States.Level);
    }

    /// <summary>
    /// Comparer for ascending stance; e.g. stances 2 and 5 give -1, so the hero with stance 2 comes
    /// first.
    /// </summary>
    private int SortByOrder(HeroInfoData x, HeroInfoData y) {
        if (x.heroInfo.stance > y.heroInfo.stance) {
            return 1;
        } else if (x.heroInfo.stance < y.heroInfo.stance) {
            return -1;
        } else {
            return 0;
        }
    }



    /// <summary>
    /// Only empties the list; the icon GameObjects are not destroyed here.
    /// </summary>
    protected override void OnPreDestroyGUI() {
        mSelectedHero.Clear();
    }

    /// <summary>
    /// Shown for Combat, PVP and guild modes. An empty team shows an alert and sends nothing;
    /// otherwise ids are sent in slot order, and modes with no case below send no request but still
    /// store the combat value.
    /// </summary>
    void OnStartBtnClicked(GameObject go) {
        if (mSelectedHero.Count == 0) {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("CombatSelectAlert"), 1.5f, 20);
            return;
        }
        Globals.Instance.AudioMgr.PlaySound("Click");

        List<ulong> all = new List<ulong>();
        for (int i = 0; i < mSelectedHero.Count; i++) {
            all.Add(mSelectedHero[i].mServerHeroInfo.u_uniqueid);
        }

        switch (selectType) {
            case SelectPanelType.Combat:
                LocalPlayer.mInstance.mSceneCombatSubSystem.RequestMapFightStart(MainCtroller._instance.m_ChallengeLevel.mapid, all);
                break;
            case SelectPanelType.PVPAtk:
                // PVPAtk also overwrites the saved CombatTeam, which OnPostLoadGUI reads to seed
                // the next visit.
                MainCtroller._instance.CombatTeam.Clear();
                for (int i = 0; i < mSelectedHero.Count; i++) {
                    MainCtroller._instance.CombatTeam.Add(mSelectedHero[i].mServerHeroInfo.u_uniqueid);
                }
                LocalPlayer.mInstance.mPVPSubSystem.RequestPVPAttackUser(mEnemyRank, all);
                break;
            case SelectPanelType.PVPDef:
                LocalPlayer.mInstance.mPVPSubSystem.RequestChangePVPDef(all);
                break;
            case SelectPanelType.GuildBoss:
                MainCtroller._instance.guildManager.RequestGuildBossStart(all);
                break;
            case SelectPanelType.GuildCopy:
                // The guild map id is parsed from selectData.data again, with the same null and
                // format rules as during load.
                MainCtroller._instance.guildManager.RequestGuildCopyStart(uint.Parse(selectData.data.ToString()), all);
                break;
        }

        // Stored after the request call returns, for any mode that passed the empty check.
        LocalPlayer.mInstance.CombatValue = combatValue;
    }

    /// <summary>
    /// Shown for SkinTower and Copy; same empty check and id collection as OnStartBtnClicked.
    /// </summary>
    void OnSkinTowerStartBtnClicked(GameObject go) {
        if (mSelectedHero.Count == 0) {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("CombatSelectAlert"), 1.5f, 20);
            return;
        }
        Globals.Instance.AudioMgr.PlaySound("Click");

        List<ulong> all = new List<ulong>();
        for (int i = 0; i < mSelectedHero.Count; i++) {
            all.Add(mSelectedHero[i].mServerHeroInfo.u_uniqueid);
        }

        switch (selectType) {
            case SelectPanelType.SkinTower:
                LocalPlayer.mInstance.mSkinTowerSubSystem.RequestTowerFightStart(all);
                break;
            case SelectPanelType.Copy:
                // A Copy with null data sends nothing, and one with a null Info logs an error
                // instead of sending.
                if (selectData.data != null) {
                    DifficultyDesData des = (DifficultyDesData)selectData.data;
                    if (des.Info != null) {
                        uint mapId = des.Info.mapid;
                        LocalPlayer.mInstance.mCopySubSystem.RequestCopyFightStart(des.Info, all);
                    } else {
                        Debug.LogError("ACTIVEMAP is null");
                    }
                }
                break;
        }

        LocalPlayer.mInstance.CombatValue = combatValue;
    }

    /// <summary>
    /// Maps the tab to grid type 0 to 3 and resets subType to 1 on every tab switch, then rebuilds,
    /// sorts and lays out the grid in that order.
    /// </summary>
    private void SortAndRefresh(States type) {
        switch (type) {
            case States.Level:
                mSelectGrid.type = 0;
                mSelectGrid.subType = 1;
                break;
            case States.Quality:
                mSelectGrid.type = 1;
                mSelectGrid.subType = 1;
                break;
            case States.Career:
                mSelectGrid.type = 2;
                mSelectGrid.subType = 1;
                break;
            case States.Race:
                mSelectGrid.type = 3;
                mSelectGrid.subType = 1;
                break;

        }
        mSelectGrid.ReAddDelete();
        mSelectGrid.ConstraintSort();
        mSelectGrid.Reposition(false, true);
    }

    /// <summary>
    /// Rebuilds the sub-filter toggles for a tab: value 1 gives four toggles, indices 4 down to 1;
    /// value 2 gives six, 1 to 6; value 3 gives eight, 1 to 8. The sprite row passed to
    /// SetItemBtnSpriteName is value minus 1.
    /// </summary>
    private void InitHeroTypeInfo(int value) {
        // Old toggles are destroyed first so repeated tab switches do not stack them.
        NGUITools.DestroyChildren(SelectHeroTypeGrid.transform);
        var mHeroBagType = MainCtroller._instance.heroBagManager.mHeroBagType;

        switch (value) {
            case 1:
                for (int i = 4; i > 0; i--) {
                    // Copies the loop counter so each lambda captures its own index instead of the
                    // shared loop variable.
                    var index = i;
                    var selectItem = NGUITools.AddChild(SelectHeroTypeGrid.gameObject, selectItemPrefab);
                    var selectHeroType = selectItem.AddComponent<HeroBagTagType>();
                    selectHeroType.InitData(index, (HeroSelectType)value);
                    selectItem.GetComponent<UISprite>().spriteName = MainCtroller._instance.runeManager
                        .SetItemBtnSpriteName(0, index, false);

                    selectItem.transform.Find("Sprite").GetComponent<UISprite>().spriteName = MainCtroller
                        ._instance.runeManager.SetItemBtnSpriteName(0, index, true);
                    UIToggle toggle = selectItem.GetComponent<UIToggle>();
                    // Restores the hero bag's saved filter when it is active and of the same kind;
                    // otherwise the default toggle is index 4 for Quality and index 1 for the
                    // other tabs.
                    if (mHeroBagType != null && mHeroBagType.IsStart && (int)mHeroBagType.HeroType == value) {
                        if (index == mHeroBagType.Index) {
                            toggle.Set(true);
                        }
                    } else {
                        if (index == 4) {
                            toggle.Set(true);
                        }
                    }
                    // Added after toggle.Set, so the initial check does not reach this handler;
                    // later it is called on both check and uncheck.
                    EventDelegate.Add(toggle.onChange, () => { RefreshHeroItemBySubType(toggle, index); });
                }
               break;
            case 2:
                for (int i = 1; i < 7; i++) {
                    var index = i;
                    var selectItem = NGUITools.AddChild(SelectHeroTypeGrid.gameObject, selectItemPrefab);
                    var selectHeroType = selectItem.AddComponent<HeroBagTagType>();
                    selectHeroType.InitData(index, (HeroSelectType)value);
                    selectItem.GetComponent<UISprite>().spriteName = MainCtroller._instance.runeManager
                        .SetItemBtnSpriteName(1, index, false);

                    selectItem.transform.Find("Sprite").GetComponent<UISprite>().spriteName = MainCtroller
                        ._instance.runeManager.SetItemBtnSpriteName(1, index, true);
                    UIToggle toggle = selectItem.GetComponent<UIToggle>();
                    if (mHeroBagType != null && mHeroBagType.IsStart && (int)mHeroBagType.HeroType == value) {
                        if (index == mHeroBagType.Index) {
                            toggle.Set(true);
                        }
                    } else {
                        if (index == 1) {
                            toggle.Set(true);
                        }
                    }
                    EventDelegate.Add(toggle.onChange, () => { RefreshHeroItemBySubType(toggle, index); });
                }
                break;
            case 3:
                for (int i = 1; i < 9; i++) {
                    var index = i;
                    var selectItem = NGUITools.AddChild(SelectHeroTypeGrid.gameObject, selectItemPrefab);
                    var selectHeroType = selectItem.AddComponent<HeroBagTagType>();
                    selectHeroType.InitData(index, (HeroSelectType)value);
                    selectItem.GetComponent<UISprite>().spriteName = MainCtroller._instance.runeManager
                        .SetItemBtnSpriteName(2, index, false);

                    selectItem.transform.Find("Sprite").GetComponent<UISprite>().spriteName = MainCtroller
                        ._instance.runeManager.SetItemBtnSpriteName(2, index, true);
                    UIToggle toggle = selectItem.GetComponent<UIToggle>();
                    if (mHeroBagType != null && mHeroBagType.IsStart && (int)mHeroBagType.HeroType == value) {
                        if (index == mHeroBagType.Index) {
                            toggle.Set(true);
                        }
                    } else {
                        if (index == 1) {
                            toggle.Set(true);
                        }
                    }
                    EventDelegate.Add(toggle.onChange, () => { RefreshHeroItemBySubType(toggle, index); });
                }
                break;
        }
        // Asks UIGrid to lay out the new toggles on its next update.
        SelectHeroTypeGrid.repositionNow = true;
    }

    /// <summary>
    /// Only a checked toggle changes subType and plays the click; the grid is rebuilt and sorted on
    /// every change event and its scroll is reset to the start.
    /// </summary>
    private void RefreshHeroItemBySubType(UIToggle toggle, int value) {
        if (toggle.value) {
            mSelectGrid.subType = value;
            Globals.Instance.AudioMgr.PlaySound("Click");

        }
        mSelectGrid.ReAddDelete();
        mSelectGrid.ConstraintSort();
        mSelectGrid.Reposition(false, true);
        mSelectGrid.SetDragAmount(0, 0);
    }

    /// <summary>
    /// The Level tab has no filter bar, so the clip area and background are made taller here;
    /// clipOffset is zeroed so scrolling starts from the top.
    /// </summary>
    void Level_Enter() {
        mLevelSelect.gameObject.SetActive(true);
        mLevelBtn.gameObject.SetActive(false);
        SelectHeroTypeBar.SetActive(false);

        mSelectPanel.transform.localPosition = new Vector3(28, -47, 0);
        mSelectPanel.SetRect(-115, 87, 1000, 386);
        mSelectPanel.clipOffset = Vector2.zero;

        mSelectGrid.xOffset = 96;
        mSelectGrid.yOffset = 78;
        mSelectGrid.gapWidth = 50;
        mSelectGrid.gapHeight = 6;

        mSelectGrid.transform.localPosition = new Vector3(-566, 275, 0);
        SortAndRefresh(States.Level);
        mGUICombatSelectBG.height = 392;
    }

    /// <summary>
    /// Runs before the next tab's Enter, so Quality, Career and Race reuse the shorter layout set
    /// here.
    /// </summary>
    private void Level_Exit() {
        mLevelSelect.gameObject.SetActive(false);
        mLevelBtn.gameObject.SetActive(true);
        SelectHeroTypeBar.SetActive(true);

        mSelectPanel.SetRect(-118, 53, 1002, 320);
        mSelectPanel.clipOffset = Vector2.zero;
        mSelectPanel.transform.localPosition = new Vector3(28, -47, 0);
        mSelectGrid.transform.localPosition = new Vector3(-572, 206, 0);
        mGUICombatSelectBG.height = 325;
    }

    /// <summary>
    /// Quality uses sub-filter kind 1; the toggles are built before the grid is sorted.
    /// </summary>
    void Quality_Enter() {
        mQualitySelect.gameObject.SetActive(true);
        mQualityBtn.gameObject.SetActive(false);
        InitHeroTypeInfo(1);

        SortAndRefresh(States.Quality);
    }

    private void Quality_Exit() {
        mQualitySelect.gameObject.SetActive(false);
        mQualityBtn.gameObject.SetActive(true);
    }

    /// <summary>
    /// Career entry work is done in WangTest.
    /// </summary>
    void Career_Enter() {
        WangTest();
    }

    /// <summary>
    /// Same steps as the other Enter methods, with sub-filter kind 2.
    /// </summary>
    private void WangTest() {
        mCareerBtn.gameObject.SetActive(false);
        mCareerSelect.gameObject.SetActive(true);
        InitHeroTypeInfo(2);

        SortAndRefresh(States.Career);
    }

    private void Career_Exit() {
        mCareerBtn.gameObject.SetActive(true);
        mCareerSelect.gameObject.SetActive(false);
    }


    /// <summary>
    /// Race uses sub-filter kind 3.
    /// </summary>
    void Race_Enter() {

        mRaceBtn.gameObject.SetActive(false);
        mRaceSelect.gameObject.SetActive(true);
        InitHeroTypeInfo(3);

        SortAndRefresh(States.Race);
    }

    private void Race_Exit() {
        mRaceBtn.gameObject.SetActive(true);
        mRaceSelect.gameObject.SetActive(false);
    }

    /// <summary>
    /// The Level tab button is the one tab button that plays the click sound.
    /// </summary>
    void OnLevelBtnClicked(GameObject go) {
        Globals.Instance.AudioMgr.PlaySound("Click");
        fsm.ChangeState(States.Level);
    }

    void OnQualityBtnClicked(GameObject go) {
        fsm.ChangeState(States.Quality);
    }

    void OnCareerBtnClicked(GameObject go) {
        fsm.ChangeState(States.Career);
    }

    void OnRaceBtnClicked(GameObject go) {
        fsm.ChangeState(States.Race);
    }

    /// <summary>
    /// MapHang's save button; an empty team shows a fixed alert, else the slot ids go to
    /// ModifyHookHeroRequest.
    /// </summary>
    void OnEditorFinishClicked(GameObject go) {
        if (mSelectedHero.Count == 0) {
            Singleton<AlertManager>.Instance.DelayAlert("请选择挂机英雄", 1.5f, 20);
            return;
        }
        Globals.Instance.AudioMgr.PlaySound("Click");
        List<ulong> all = new List<ulong>();
        for (int i = 0; i < mSelectedHero.Count; i++) {
            all.Add(mSelectedHero[i].mServerHeroInfo.u_uniqueid);
        }
        MainCtroller._instance.mapManager.ModifyHookHeroRequest(all);
    }

    /// <summary>
    /// Copies the current slot heroes into the fetter manager before asking it for the fetter
    /// popup, so the query uses this screen's team.
    /// </summary>
    private void OnShowFetterPopupPanelClick(GameObject go) {
        Globals.Instance.AudioMgr.PlaySound("Click");
        if (MainCtroller._instance.heroFetterManager.mSelectedHero.Count != 0) {
            MainCtroller._instance.heroFetterManager.mSelectedHero.Clear();
        }
        for (int i = 0; i < mSelectedHero.Count; i++) {
            MainCtroller._instance.heroFetterManager.mSelectedHero.Add(mSelectedHero[i].mServerHeroInfo);
        }
        MainCtroller._instance.heroFetterManager.HeroQueryOutsideFetterRequest(true, selectType);
    }

    void OnBackBtnClicked(GameObject go) {
        Globals.Instance.AudioMgr.PlaySound("Click");

        GameUIManager.mInstance.GoBackSession();
    }


    /// <summary>
    /// Toggles the clicked hero. If its icon is in a slot it is removed; otherwise it is added when
    /// the team has room and no rule blocks it. Flags, CurrentTeam and the combat value change at
    /// once, while slot shifting and list removal wait for the shrink tween.
    /// </summary>
    void OnItemClick(GUICombatSelectItem go) {

        Globals.Instance.AudioMgr.PlaySound("Click");

        CommonIconItem tempCon =
            mSelectedHero.Find(p => p.mServerHeroInfo.u_uniqueid == go.Data.heroHeadInfo.u_uniqueid);

        if (tempCon != null) {
            // The icon is moved under the clicked grid item so the shrink plays there instead of
            // in the slot.
            tempCon.transform.parent = go.transform;
            EventDelegate.Callback onFinish = () => {
                if (DestroyTemp != null) {
                    GameObject.Destroy(DestroyTemp);
                }
                // Moves every icon after the removed one down a slot; e.g. slots A, B, C with B
                // removed: index becomes 1 at B and C moves to slot 1.
                int index = -1;
                for (int i = 0; i < mSelectedHero.Count; i++) {
                    if (mSelectedHero[i].mServerHeroInfo.u_uniqueid == tempCon.mServerHeroInfo.u_uniqueid) {
                        index = i;
                    } else {
                        if (index != -1) {
                            mSelectedHero[i].transform.parent = mSelectSlotBG[i - 1].transform;
                            mSelectedHero[i].transform.localPosition = Vector3.zero;
                        }
                    }
                }

                mSelectedHero.Remove(tempCon);
                MainCtroller._instance.heroFetterManager.mSelectedHero.Remove(tempCon.mServerHeroInfo);
                MainCtroller._instance.heroFetterManager.GetFetterConstitute(selectType);
            };
            TweenScale tweenScale = TweenScale.Begin(tempCon.gameObject, 0.1f, Vector3.one * 0.8f);
            // Set before the tween ends; onFinish destroys whatever DestroyTemp holds when it
            // runs.
            DestroyTemp = tempCon.gameObject;
            tweenScale.SetOnFinished(onFinish);

            go.SetSelectedHead(false);
            switch (selectType) {
                case SelectPanelType.Combat:
                case SelectPanelType.GuildBoss:
                case SelectPanelType.GuildCopy:
                    CurrentTeam.Remove(go.Data.heroHeadInfo.u_uniqueid);
                    go.Data.isCombatSelected = false;
                    break;
                case SelectPanelType.MapHang:
                    CurrentTeam.Remove(go.Data.heroHeadInfo.u_uniqueid);
                    go.Data.isHangSelected = false;
                    break;
                case SelectPanelType.SkinTower:
                    CurrentTeam.Remove(go.Data.heroHeadInfo.u_uniqueid);
                    go.Data.isSkinSelected = false;
                    break;
                case SelectPanelType.Copy:
                    CurrentTeam.Remove(go.Data.heroHeadInfo.u_uniqueid);
                    go.Data.isCopySelected = false;
                    break;
                case SelectPanelType.PVPAtk:
                    CurrentTeam.Remove(go.Data.heroHeadInfo.u_uniqueid);
                    go.Data.isPVPAtkSelected = false;
                    break;
                case SelectPanelType.PVPDef:
                    CurrentTeam.Remove(go.Data.heroHeadInfo.u_uniqueid);
                    go.Data.isPVPDefSelected = false;
                    break;
            }

            // Subtracts the removed hero's capacity from the running total, with false as the
            // second argument.
            combatValue -= HeroFightingCapacityManager.Instance.GetHeroFightingCapacity(go.Data.heroHeadInfo.u_uniqueid, false);
            mCombatValue.text = ((int)combatValue).ToString();

            // Clears isSameType on entries sharing the removed hero's id or nonzero heromutex; the
            // same pass runs over mDatas and mDeletData.
            for (int i = 0; i < mSelectGrid.mDatas.Count; i++) {
                CombatSelectItemData item = (CombatSelectItemData)mSelectGrid.mDatas[i];
                if (item.heroInfo.id == go.Data.heroInfo.id) {
                    item.isSameType = false;
                } else {
                    if (item.heroInfo.heromutex != 0 && item.heroInfo.heromutex == go.Data.heroInfo.heromutex) {
                        item.isSameType = false;
                    }
                }
            }

            for (int i = 0; i < mSelectGrid.mDeletData.Count; i++) {
                CombatSelectItemData item = mSelectGrid.mDeletData[i];
                if (item.heroInfo.id == go.Data.heroInfo.id) {
                    item.isSameType = false;
                } else {
                    if (item.heroInfo.heromutex != 0 && item.heroInfo.heromutex == go.Data.heroInfo.heromutex) {
                        item.isSameType = false;
                    }
                }
            }

        } else {

            // Add rules in order: a full team of five, then a clash by heromutex or by hero
            // record, then the jiBan lock; each failing check except the first shows an alert.
            if (mSelectedHero.Count >= 5)
                return;

            // A nonzero heromutex blocks any chosen hero with the same heromutex; otherwise the
            // chosen heroes' HERO_INFO is compared with == to the clicked one.
            if (go.Data.heroInfo.heromutex != 0) {
                CommonIconItem heroItem =
               mSelectedHero.Find(p => p.HeroInfo.heromutex == go.Data.heroInfo.heromutex);

                if (heroItem != null) {
                    Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("CombatSelectPanel_0"), 1.5f, 20);
                    return;
                }
            } else {
                CommonIconItem heroItem =
               mSelectedHero.Find(p => p.HeroInfo == go.Data.heroInfo);

                if (heroItem != null) {
                    Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("CombatSelectPanel_0"), 1.5f, 20);
                    return;
                }
            }


            if (go.Data.isJiBan) {
                Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("CombatSelectPanel_1"), 1.5f, 20);
                return;
            }


            switch (selectType) {
                case SelectPanelType.Combat:
                case SelectPanelType.GuildBoss:
                case SelectPanelType.GuildCopy:
                    CurrentTeam.Add(go.Data.heroHeadInfo.u_uniqueid);
                    go.Data.isCombatSelected = true;
                    break;
                case SelectPanelType.MapHang:
                    CurrentTeam.Add(go.Data.heroHeadInfo.u_uniqueid);
                    go.Data.isHangSelected = true;
                    break;
                case SelectPanelType.SkinTower:
                    CurrentTeam.Add(go.Data.heroHeadInfo.u_uniqueid);
                    go.Data.isSkinSelected = true;
                    break;
                case SelectPanelType.Copy:
                    CurrentTeam.Add(go.Data.heroHeadInfo.u_uniqueid);
                    go.Data.isCopySelected = true;
                    break;
                case SelectPanelType.PVPAtk:
                    CurrentTeam.Add(go.Data.heroHeadInfo.u_uniqueid);
                    go.Data.isPVPAtkSelected = true;
                    break;

                case SelectPanelType.PVPDef:
                    CurrentTeam.Add(go.Data.heroHeadInfo.u_uniqueid);
                    go.Data.isPVPDefSelected = true;
                    break;
            }
            go.SetSelectedHead(true);

            // Marks every other entry with the same id or nonzero heromutex as isSameType; the
            // clicked hero is skipped by its u_uniqueid.
            for (int i = 0; i < mSelectGrid.mDatas.Count; i++) {
                CombatSelectItemData item = (CombatSelectItemData)mSelectGrid.mDatas[i];
                if (item.heroHeadInfo.u_uniqueid != go.Data.heroHeadInfo.u_uniqueid) {
                    if (item.heroInfo.id == go.Data.heroInfo.id) {
                        item.isSameType = true;
                    } else {
                        if (item.heroInfo.heromutex != 0 && item.heroInfo.heromutex == go.Data.heroInfo.heromutex) {
                            item.isSameType = true;
                        }
                    }
                }
            }

            for (int i = 0; i < mSelectGrid.mDeletData.Count; i++) {
                CombatSelectItemData item = mSelectGrid.mDeletData[i];
                if (item.heroHeadInfo.u_uniqueid != go.Data.heroHeadInfo.u_uniqueid) {
                    if (item.heroInfo.id == go.Data.heroInfo.id) {
                        item.isSameType = true;
                    } else {
                        if (item.heroInfo.heromutex != 0 && item.heroInfo.heromutex == go.Data.heroInfo.heromutex) {
                            item.isSameType = true;
                        }
                    }
                }
            }

            // Slot index that keeps the slots ordered by stance.
            int selectSlot = GetSelectSlot(go.Data.heroInfo);


            // Created under the grid item to take its scale, then moved into its slot below.
            CommonIconItem temp = CommonIconItem.Create(go.gameObject, Vector3.zero, Vector3.one * go.transform.localScale.x, true, RomoveSelectHero);
            temp.Refresh(go.Data.heroHeadInfo);
            UIWidget[] widgets = temp.GetComponentsInChildren<UIWidget>();
            for (int i = 0; i < widgets.Length; i++) {
                // Depth rises with the slot; e.g. slot 2 adds 50 plus 400, 450 in all.
                widgets[i].depth += 50 + selectSlot * 200;
            }
            temp.transform.parent = mSelectSlotBG[selectSlot].transform;
            temp.transform.localPosition = Vector3.zero;
            // Starts small, tweens to 0.95, then onFinished settles it at 0.9 with a bounce.
            temp.transform.localScale = Vector3.one * 0.4f;
            EventDelegate.Callback onFinished = () => {
                TweenScale tweenScale = TweenScale.Begin(temp.gameObject, 0.05f, Vector3.one * 0.9f);
                tweenScale.method = UITweener.Method.BounceIn;
            };

            temp.StartEffect();

            TweenScale ts = TweenScale.Begin(temp.gameObject, 0.1f, Vector3.one * 0.95f);
            ts.SetOnFinished(onFinished);
            ts.method = UITweener.Method.BounceIn;


            // Walks from the end so each icon moves into a slot already vacated; e.g. A, B, C with
            // a new hero at slot 1 moves C to slot 3 and B to slot 2. The five-hero check above
            // keeps i plus 1 at most 4.
            if (mSelectedHero.Count >= 1) {
                for (int i = mSelectedHero.Count - 1; i >= 0; i--) {
                    if (i >= selectSlot) {
                        UIWidget[] widgets2 = temp.GetComponentsInChildren<UIWidget>();
                        for (int j = 0; j < widgets2.Length; j++) {
                            widgets[j].depth += 50 + (i + 1) * 200;
                        }
                        mSelectedHero[i].transform.parent = mSelectSlotBG[i + 1].transform;
                        mSelectedHero[i].transform.localPosition = Vector3.zero;
                    }
                }
            }

            // Inserting at the chosen index keeps mSelectedHero in stance order, matching the slot
            // anchors.
            mSelectedHero.Insert(selectSlot, temp);
            MainCtroller._instance.heroFetterManager.mSelectedHero.Add(temp.mServerHeroInfo);
            MainCtroller._instance.heroFetterManager.GetFetterConstitute(selectType);

            // Recomputed from all slot heroes instead of added to, with true as the second
            // argument.
            combatValue = 0;
            for (int i = 0; i < mSelectedHero.Count; i++) {
                combatValue += HeroFightingCapacityManager.Instance.GetHeroFightingCapacity(mSelectedHero[i].mServerHeroInfo.u_uniqueid, true);
            }

            mCombatValue.text = ((int)combatValue).ToString();
        }

        if (mZhangPeng.isActiveAndEnabled) {
            if (mSelectedHero.Count == 0)
                mZhangPeng.spriteName = "zhangpenghui";
            else
                mZhangPeng.spriteName = "zhangpeng";
        }

        // Re-lays out the grid so the changed flags show.
        mSelectGrid.Reposition(true, true);
    }

    /// <summary>
    /// Callback of a slot icon, passed to CommonIconItem.Create. Finds the grid entry of that hero
    /// in mDatas and mDeletData, clears its selected flag and CurrentTeam entry, and clears
    /// isSameType on entries with the same id or nonzero heromutex; the icon leaves the lists when
    /// its shrink tween ends.
    /// </summary>
    void RomoveSelectHero(CommonIconItem go) {
        GameObject temp = null;
        int dataCount = mSelectGrid.mDatas.Count;
        for (int i = 0; i < dataCount; i++) {
            CombatSelectItemData data = (CombatSelectItemData)mSelectGrid.mDatas[i];
            if (data.heroInfo.id == go.HeroInfo.id) {
                // Besides the same hero id, the grid entry must hold the same msgHeroInfo,
                // compared with ==, so only that copy is deselected.
                if (data.heroHeadInfo == go.mServerHeroInfo) {
                    temp = data.go;

                    switch (selectType) {
                        case SelectPanelType.Combat:
                        case SelectPanelType.GuildBoss:
                        case SelectPanelType.GuildCopy:
                            CurrentTeam.Remove(data.heroHeadInfo.u_uniqueid);
                            data.isCombatSelected = false;
                            break;
                        case SelectPanelType.MapHang:
                            CurrentTeam.Remove(data.heroHeadInfo.u_uniqueid);
                            data.isHangSelected = false;
                            break;
                        case SelectPanelType.SkinTower:
                            CurrentTeam.Remove(data.heroHeadInfo.u_uniqueid);
                            data.isSkinSelected = false;
                            break;
                        case SelectPanelType.Copy:
                            CurrentTeam.Remove(data.heroHeadInfo.u_uniqueid);
                            data.isCopySelected = false;
                            break;
                        case SelectPanelType.PVPDef:
                            CurrentTeam.Remove(data.heroHeadInfo.u_uniqueid);
                            data.isPVPDefSelected = false;
                            break;
                        case SelectPanelType.PVPAtk:
                            CurrentTeam.Remove(data.heroHeadInfo.u_uniqueid);
                            data.isPVPAtkSelected = false;
                            break;
                    }
                }

                data.isSameType = false;
            } else {

                if (data.heroInfo.heromutex != 0 && data.heroInfo.heromutex == go.HeroInfo.heromutex) {
                    data.isSameType = false;
                }
            }

        }
        int deleteCount = mSelectGrid.mDeletData.Count;
        for (int i = 0; i < deleteCount; i++) {
            CombatSelectItemData data = mSelectGrid.mDeletData[i];

            if (data.heroInfo.id == go.HeroInfo.id) {
                if (data.heroHeadInfo == go.mServerHeroInfo) {
                    temp = data.go;

                    switch (selectType) {
                        case SelectPanelType.Combat:
                        case SelectPanelType.GuildBoss:
                        case SelectPanelType.GuildCopy:
                            CurrentTeam.Remove(data.heroHeadInfo.u_uniqueid);
                            data.isCombatSelected = false;
                            break;
                        case SelectPanelType.MapHang:
                            CurrentTeam.Remove(data.heroHeadInfo.u_uniqueid);
                            data.isHangSelected = false;
                            break;
                        case SelectPanelType.SkinTower:
                            CurrentTeam.Remove(data.heroHeadInfo.u_uniqueid);
                            data.isSkinSelected = false;
                            break;
                        case SelectPanelType.Copy:
                            CurrentTeam.Remove(data.heroHeadInfo.u_uniqueid);
                            data.isCopySelected = false;
                            break;
                        case SelectPanelType.PVPDef:
                            CurrentTeam.Remove(data.heroHeadInfo.u_uniqueid);
                            data.isPVPDefSelected = false;
                            break;
                        case SelectPanelType.PVPAtk:
                            CurrentTeam.Remove(data.heroHeadInfo.u_uniqueid);
                            data.isPVPAtkSelected = false;
                            break;
                    }
                }

                data.isSameType = false;
            } else {
                if (data.heroInfo.heromutex != 0 && data.heroInfo.heromutex == go.HeroInfo.heromutex) {
                    data.isSameType = false;
                }
            }
        }

        mSelectGrid.Reposition(true, true);

        EventDelegate.Callback onFinish = () => {
            if (DestroyTemp != null) {
                GameObject.Destroy(DestroyTemp);
            }

            // The removed icon is still in mSelectedHero at this point. Any member after the
            // removed icon moves down one slot, so the remaining icons close the gap in stance
            // order.
            int removeIndex = mSelectedHero.IndexOf(go);
            for (int i = 0; i < mSelectedHero.Count; i++) {
                if (removeIndex != -1 && i > removeIndex) {
                    mSelectedHero[i].transform.parent = mSelectSlotBG[i - 1].transform;
                    mSelectedHero[i].transform.localPosition = Vector3.zero;
                }
            }

            mSelectedHero.Remove(go);
            MainCtroller._instance.heroFetterManager.mSelectedHero.Remove(go.mServerHeroInfo);
            MainCtroller._instance.heroFetterManager.GetFetterConstitute(selectType);

            for (int i = 0; i < mSelectedHero.Count; i++) {
                combatValue += HeroFightingCapacityManager.Instance.GetHeroFightingCapacity(mSelectedHero[i].mServerHeroInfo.u_uniqueid, false);
            }
            mCombatValue.text = ((int)combatValue).ToString();
        };
        // The shrink runs first; onFinish then shifts icons, removes go from both lists, updates
        // fetters and rebuilds the combat value.
        TweenScale tweenScale = TweenScale.Begin(go.gameObject, 0.1f, Vector3.one * 0.8f);
        tweenScale.SetOnFinished(onFinish);
        DestroyTemp = go.gameObject;

        // Zeroed now; onFinish adds the remaining heroes' capacities, with false as the second
        // argument, after go is removed.
        combatValue = 0;

        if (mZhangPeng.isActiveAndEnabled) {
            if (mSelectedHero.Count == 0)
                mZhangPeng.spriteName = "zhangpenghui";
            else
                mZhangPeng.spriteName = "zhangpeng";
        }
    }

    /// <summary>
    /// Recomputes jiBanLock for the given fetter type and sets or clears isJiBan on every entry in
    /// mDatas and mDeletData, then re-lays out the grid. Entries with heromutex 0 end up unlocked,
    /// since jiBanLock never holds 0.
    /// </summary>
    public void RefreshJiBan(HeroFetterType type) {
        List<ulong> resultList = MainCtroller._instance.heroFetterManager.GetHeroFetterType(type);
        jiBanList = resultList;
        CalculateJiBanLock();

        int dataCnt = mSelectGrid.mDatas.Count;
        for (int i = 0; i < dataCnt; i++) {
            CombatSelectItemData item = (CombatSelectItemData)mSelectGrid.mDatas[i];
            HERO_INFO JIBANINFO = ExcelReadManager.Instance.GetHeroInfoByID((uint)item.heroHeadInfo.u_heroid);

            if (jiBanLock.Contains(JIBANINFO.heromutex)) {
                item.isJiBan = true;
            } else {
                item.isJiBan = false;
            }
        }

        int deleteCnt = mSelectGrid.mDeletData.Count;
        for (int i = 0; i < deleteCnt; i++) {
            CombatSelectItemData item = mSelectGrid.mDeletData[i];
            HERO_INFO JIBANINFO = ExcelReadManager.Instance.GetHeroInfoByID((uint)item.heroHeadInfo.u_heroid);

            if (jiBanLock.Contains(JIBANINFO.heromutex)) {
                item.isJiBan = true;
            } else {
                item.isJiBan = false;
            }
        }

        mSelectGrid.Reposition(true, true);
    }

    /// <summary>
    /// Destroys the pending icon held in DestroyTemp, if any.
    /// </summary>
    void OnAlphaEnd() {
        Debug.Log("OnAlphaEnd");
        if (DestroyTemp != null) {
            GameObject.Destroy(DestroyTemp);
        }
    }

    /// <summary>
    /// Returns the first slot whose hero has a higher stance, so a new hero goes after those of
    /// equal stance; e.g. stances 1, 3, 3, 5 and a new stance 3 give index 3. With no higher stance
    /// it returns Count, the end.
    /// </summary>
    int GetSelectSlot(HERO_INFO info) {
        if (mSelectedHero.Count == 0) {
            return 0;
        }
        for (int i = 0; i < mSelectedHero.Count; i++) {
            if (mSelectedHero[i].HeroInfo.stance > info.stance) {
                return i;
            }
        }
        return mSelectedHero.Count;
    }

    /// <summary>
    /// Collects the distinct nonzero heromutex values of the jiBanList heroes; ids not found in
    /// AllHeroInfoDic, and heroes with no table record, are skipped.
    /// </summary>
    private void CalculateJiBanLock() {
        // On an empty jiBanList it returns before clearing, so jiBanLock keeps its previous
        // values.
        if (jiBanLock == null || jiBanList.Count == 0) {
            return;
        }

        jiBanLock.Clear();

        for (int i = 0; i < jiBanList.Count; i++) {
            PublicMessage.msgHeroInfo msgHero;
            MainCtroller._instance.AllHeroInfoDic.TryGetValue(jiBanList[i], out msgHero);

            if (msgHero != null) {
                HERO_INFO JIBANINFO = ExcelReadManager.Instance.GetHeroInfoByID((uint)msgHero.u_heroid);
                if (JIBANINFO != null && JIBANINFO.heromutex != 0 && !jiBanLock.Contains(JIBANINFO.heromutex))
                    jiBanLock.Add(JIBANINFO.heromutex);
            }
        }
    }

    /// <summary>
    /// Deep copy through a Newtonsoft JSON round trip: only members the serializer writes survive,
    /// and the JSON must deserialize as a List of T.
    /// </summary>
    public static List<T> Clone<T>(object List) {
        string json = JsonConvert.SerializeObject(List);
        return JsonConvert.DeserializeObject<List<T>>(json);
    }
}
