/*
 * Shows up to six main-line task tips and keeps the shown set in PlayerPrefs under "MainLine" plus
 * primary_id keys, so reopening the popup brings back the same tips. OnInit has
 * MainLineTaskManager set up its dictionaries and records the opening time. Init then hands the
 * manager the player's level and heroes, loads the task table and the combat team, and only after
 * that asks the manager which tasks qualify. Each tip row gets a MainLineTaskItem on its BG child,
 * which holds the task row and runs the refresh cooldown in Update. Clicking a row opens
 * UIMainLineGuidancePopup; clicking a row's refresh button swaps in another qualifying tip and
 * starts the cooldown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using cylemex;

/// <summary>
/// Sits on a tip row's BG child and holds that row's task data, its row root and a cooldown timer.
/// While CdState is true, Update adds frame time to Time until it reaches CdTime. It then scales BG
/// back to full size over 0.1 s, enables the BoxCollider on Item, clears CdState and resets Time to
/// 0.
/// </summary>
public class MainLineTaskItem : MonoBehaviour
{
    private GameObject item;

    private PRIMARY_PATH data;

    public PRIMARY_PATH Data
    {
        get { return data; }
        set { data = value; }
    }

    private int index;
    private bool cdState;

    public bool CdState
    {
        get { return cdState; }
        set { cdState = value; }
    }
    /// <summary>
    /// Read and parsed from setting 61 on every access, so a cooling row parses it every frame; a
    /// non-numeric value throws. It is compared with summed deltaTime, so it is in seconds.
    /// </summary>
    public float CdTime
    {
        get { 
            return float.Parse(Singleton<ExcelReadManager>.Instance.GetSettingByID(61).value);
        }
    }
    /// <summary>
    /// Seconds elapsed in the current cooldown. InitItemData can set it above zero so that a
    /// cooldown begun before the popup opened continues from there.
    /// </summary>
    private double time;

    public double Time
    {
        get { return time; }
        set { time = value; }
    }
    public int Index
    {
        get { return index; }
        set { index = value; }
    }
    public GameObject Item
    {
        get { return item; }
        set { item = value; }
    }

    void Update()
    {
        if(CdState)
        {
            Time += UnityEngine.Time.deltaTime;
            // Example: with CdTime 30 and Time starting at 12, the row comes back after about 18
            // more seconds.
            if (Time >= CdTime)
            {
                TweenScale.Begin(this.gameObject, 0.1f, Vector3.one);
                // Item is the row root whose collider takes clicks. InitItemData or
                // OnRefreshItemInfoClick disables it while the row is cooling.
                Item.GetComponent<BoxCollider>().enabled = true;
                CdState = false;
                Time = 0;   
            }
        }
    }
}
public class UIMainLineTaskPopup : GUIPopupBase
{
    private UISprite mBG;
    private UIButton mCloseBtn;
    private UISprite mHeroIcon;
    private UISprite mHeroOrder;
    private UISprite mHeroTalkBG;
    private UISprite mConditionItemBG;
    private UILabel mTitleLabel;
    private UILabel mHeroTalkLabel;
    private UIGrid mItemGrid;

    private GameObject mPanel;
    private GameObject mItemPrefab;

    private GameObject mModelSlot;




    private List<PublicMessage.msgHeroInfo> mCombatTeam = new List<PublicMessage.msgHeroInfo>();
    /// <summary>
    /// The tips on screen; their list position is the slot index used for cooldowns.
    /// </summary>
    private List<MainLineTaskItemRandomObject> mMatchConditionList = new List<MainLineTaskItemRandomObject>();

    private uint mUserLevel;
    private Dictionary<ulong, PublicMessage.msgHeroInfo> mAllHeroInfoDic;
    private Dictionary<uint, PRIMARY_PATH> MainLineDic;

    /// <summary>
    /// Time the popup opened. InitItemData measures each slot's elapsed cooldown against it.
    /// </summary>
    private DateTime mDateTime;
    public override void OnInit(object message = null)
    {
        Singleton<MainLineTaskManager>.Instance.InitMainlineDicInfo();
        mDateTime = DateTime.Now;
        GetObject();
        Init();
    }

    private void GetObject()
    {
        mBG = base.gameObject.FindDeepChild<UISprite>("BG");
        mCloseBtn = base.gameObject.FindDeepChild<UIButton>("CloseBtn");
        mHeroIcon = base.gameObject.FindDeepChild<UISprite>("Icon");
        mHeroOrder = base.gameObject.FindDeepChild<UISprite>("Order");
        mHeroTalkBG = base.gameObject.FindDeepChild<UISprite>("HeroTalkBG");
        mConditionItemBG = base.gameObject.FindDeepChild<UISprite>("ConditionItemBG");

        mTitleLabel = base.gameObject.FindDeepChild<UILabel>("TitleLabel");
        mHeroTalkLabel = mHeroTalkBG.gameObject.FindDeepChild<UILabel>("HeroTalkLabel");

        mItemGrid = mConditionItemBG.gameObject.FindDeepChild<UIGrid>("Grid");
        // Row prefab; each tip is an instance of it under mItemGrid.
        mItemPrefab = ResourcesLoader.Load<GameObject>("MainLine/MainLineTaskItem");

        // Holds the model slot and is passed to the guidance popup as its second list element.
        mPanel = base.gameObject.FindDeepChild("Panel").gameObject;
        mModelSlot = mPanel.FindDeepChild("ModelSlot").gameObject;
        mCloseBtn.onClick.Add(new EventDelegate(() =>
        {
            OnClosePopup();
        }));

        mTitleLabel.text = "我要变强";
    }

    private void Init()
    {
        mUserLevel = MainCtroller._instance.m_UserInfo.u_level;
        mAllHeroInfoDic = MainCtroller._instance.AllHeroInfoDic;
        // The manager receives level and heroes before the task table, the combat team and the tip
        // choice are handled, in that order.
        Singleton<MainLineTaskManager>.Instance.InitData(mAllHeroInfoDic, mUserLevel);
        InitMianLineTask();
        InitHeroInfo();
        InitMainLineTaskInfo();
    }

    /// <summary>
    /// 初始化主线任务
    /// </summary>
    private void InitMianLineTask()
    {
        // The task table is loaded only when empty; later openings reuse it.
        if (Singleton<ExcelReadManager>.Instance.MainLineTaskDic.Count == 0)
        {
            Singleton<ExcelReadManager>.Instance.LoadMainLineTaskByID();
        }
        MainLineDic = Singleton<ExcelReadManager>.Instance.MainLineTaskDic;
    }

    /// <summary>
    /// 初始化出战英雄信息
    /// </summary>
    private void InitHeroInfo()
    {
        List<ulong> cmGrdList1 = MainCtroller._instance.CombatTeam;
        for (int i = 0; i < cmGrdList1.Count; i++)
        {
            PublicMessage.msgHeroInfo temp = null;
            // Team ids missing from the hero dictionary are skipped, so mCombatTeam can be shorter
            // than CombatTeam.
            mAllHeroInfoDic.TryGetValue(cmGrdList1[i], out temp);
            if (temp != null)
                mCombatTeam.Add(temp);
        }
        Singleton<MainLineTaskManager>.Instance.SetCombatTeamInfo(mCombatTeam);
    }

    /// <summary>
    /// 初始化主线任务信息
    /// </summary>
    private void InitMainLineTaskInfo(bool isCreateItem = true)
    {
        Singleton<MainLineTaskManager>.Instance.RemoveCombatTeamGuideInfo();

        List<MainLineTaskItemRandomObject> randomList = new List<MainLineTaskItemRandomObject>();

        bool isContainSaveMainLine = false;
        // A single pass finds whether any saved "MainLine" key exists and collects every task the
        // manager reports as qualifying.
        foreach (KeyValuePair<uint, PRIMARY_PATH> kvp in MainLineDic)
        {
            if (PlayerPrefs.GetString("MainLine" + kvp.Value.primary_id, "null") != "null")
            {
                isContainSaveMainLine = true;
            }

            if (Singleton<MainLineTaskManager>.Instance.GetMainLineType(kvp.Value) == true)
            {
                randomList.Add(new MainLineTaskItemRandomObject(kvp.Value));
            }
        }

        // Caps the shown tips at six: 9 qualifying tasks give 6, while 4 give 4.
        int randomCount = 0;
        if (randomList.Count > 6)
            randomCount = 6;
        else
            randomCount = randomList.Count;

        // With no saved set, a random pick is sorted by primary_id, and each tip is saved so the
        // next opening restores it.
        if (isContainSaveMainLine == false)
        {
            mMatchConditionList = GameUtils.GetRandomList<MainLineTaskItemRandomObject>(randomList, randomCount);
            mMatchConditionList.Sort((x, y) => x.Item.primary_id.CompareTo(y.Item.primary_id));
            for (int i = 0; i < mMatchConditionList.Count; i++)
            {
                int num = i;
                PlayerPrefs.SetString("MainLine" + mMatchConditionList[num].Item.primary_id, mMatchConditionList[num].Item.primary_id.ToString());
                if (isCreateItem == true)
                    InitItemData(mMatchConditionList[num], num);
            }
        }
        else
        {
            // With a saved set, saved tips that still qualify are kept, and keys of tips that no
            // longer qualify are deleted.
            mMatchConditionList.Clear();
            foreach (KeyValuePair<uint, PRIMARY_PATH> kvp in MainLineDic)
            {
                string str = PlayerPrefs.GetString("MainLine" + kvp.Value.primary_id, "null");
                if (str != "null")
                {
                    bool isContain = false;
                    for (int i = 0; i < randomList.Count; i++)
                    {
                        if (randomList[i].Item.primary_id == kvp.Value.primary_id)
                        {
                            isContain = true;
                            break;
                        }
                    }

                    if (isContain == true)
                    {
                        mMatchConditionList.Add(new MainLineTaskItemRandomObject(kvp.Value));
                    }
                    else
                    {
                        PlayerPrefs.DeleteKey("MainLine" + kvp.Value.primary_id);
                    }
                }
            }

            int count = mMatchConditionList.Count;
            // With exactly six kept, rows are built in MainLineDic enumeration order without
            // sorting.
            if (count == 6)
            {
                if (isCreateItem == true)
                {
                    for (int i = 0; i < mMatchConditionList.Count; i++)
                    {
                        int num = i;
                        InitItemData(mMatchConditionList[num], num);
                    }
                }
            }
            else if (count < 6)
            {
                // The set is topped up only when more tasks qualify than were kept. Example: 4
                // kept and 10 qualifying leave 6 candidates, and 2 are drawn at random and saved.
                if (randomList.Count > count)
                {
                    List<MainLineTaskItemRandomObject> list = new List<MainLineTaskItemRandomObject>();
                    for (int i = 0; i < randomList.Count; i++)
                    {
                        bool isRandom = true;
                        for (int j = 0; j < mMatchConditionList.Count; j++)
                        {
                            if (mMatchConditionList[j].Item.primary_id == randomList[i].Item.primary_id)
                            {
                                isRandom = false;
                                break;
                            }
                        }

                        if (isRandom == true)
                        {
                            MainLineTaskItemRandomObject value = new MainLineTaskItemRandomObject(randomList[i].Item);
                            list.Add(value);
                        }
                    }
                    int lackCount = 6 - mMatchConditionList.Count;
                    List<MainLineTaskItemRandomObject> itemList = GameUtils.GetRandomList<MainLineTaskItemRandomObject>(list, lackCount);
                    for (int i = 0; i < itemList.Count; i++)
                    {
                        MainLineTaskItemRandomObject value = new MainLineTaskItemRandomObject(itemList[i].Item);
                        mMatchConditionList.Add(value);
                        PlayerPrefs.SetString("MainLine" + value.Item.primary_id, value.Item.primary_id.ToString());
                    }
                }

                if (isCreateItem == true)
                {
                    // Sorting by primary_id before building makes the slot index follow id order.
                    mMatchConditionList.Sort((x, y) => x.Item.primary_id.CompareTo(y.Item.primary_id));
                    for (int i = 0; i < mMatchConditionList.Count; i++)
                    {
                        int num = i;
                        InitItemData(mMatchConditionList[num], num);
                    }
                }
            }
        }

        mItemGrid.repositionNow = true;
    }

    /// <summary>
    /// go is the clicked row root. The guidance popup reads the task data from its BG child and
    /// raises mPanel's depth while it is open.
    /// </summary>
    private void GoHomologousPanel(GameObject go)
    {
        List<GameObject> list = new List<GameObject>();
        list.Add(go);
        list.Add(mPanel);
        Globals.Instance.AudioMgr.PlaySound("Click");
        GUIPopupManager.Instance.CreatePopup<UIMainLineGuidancePopup>(base.gameObject, list, false, false);
    }

    /// <summary>
    /// index is the tip's slot. It is captured by the refresh handler and used to look up that
    /// slot's cooldown start in the manager.
    /// </summary>
    private void InitItemData(MainLineTaskItemRandomObject info, int index)
    {
        

        GameObject itemObj = NGUITools.AddChild(mItemGrid.gameObject, mItemPrefab);

        UISprite mItemBG = itemObj.FindDeepChild<UISprite>("BG");
        UIButton mItemRefreshBtn = itemObj.FindDeepChild<UIButton>("RefreshBtn");
        UILabel mItemTitleLabel = itemObj.FindDeepChild<UILabel>("TitleLabel");
        UILabel mItemConditionLabel = itemObj.FindDeepChild<UILabel>("ConditionLabel");

        mItemTitleLabel.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(info.Item.typeKEY);
        mItemConditionLabel.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(info.Item.typeDECKEY);

        mItemRefreshBtn.onClick.Add(new EventDelegate(() =>
        {
            OnRefreshItemInfoClick(mItemRefreshBtn.gameObject, index);
        }));

        // Assignment replaces any earlier click handler on the row.
        UIEventListener.Get(itemObj.gameObject).onClick = GoHomologousPanel;

        // The component goes on BG, not on the row root. OnRefreshItemInfoClick finds it as the
        // refresh button's parent, so the button must be a direct child of BG.
        MainLineTaskItem mainLineItem = mItemBG.gameObject.AddComponent<MainLineTaskItem>();
        mainLineItem.Data = info.Item;
        mainLineItem.Item = itemObj;
        double cdTime = double.Parse(Singleton<ExcelReadManager>.Instance.GetSettingByID(61).value);
        double time = 0;
        // A start time equal to the Unix epoch means no cooldown has begun for this slot, so the
        // slot counts as fully cooled.
        if (Singleton<MainLineTaskManager>.Instance.GetItemCDStartTime(index) == new DateTime(1970, 1, 1))
        {
            time = cdTime;
        }
        else
        {
             // Example: with cdTime 30 and a refresh 12 s before opening, time is 12, so the row
             // starts disabled with Time 12.
             time = Convert.ToDouble((mDateTime - Singleton<MainLineTaskManager>.Instance.GetItemCDStartTime(index)).TotalSeconds);
        }
        if (time >= cdTime)
        {
            mainLineItem.CdState = false;
            mainLineItem.Index = index;
        }
        else
        {
            itemObj.GetComponent<BoxCollider>().enabled = false;
            // A zero-length tween hides BG at once; Update scales it back when the cooldown ends.
            TweenScale.Begin(mItemBG.gameObject, 0, new Vector3(0, 0, 0));
            mainLineItem.CdState = true;
            mainLineItem.Time = time;
        }
    }

    /// <summary>
    /// item is the BG object. The old tip's key is deleted and the new one saved, so the saved set
    /// follows the rows. Item is set to BG's parent, whose collider the caller disabled, and the
    /// manager is told the slot was refreshed.
    /// </summary>
    private void RefreshItemData(PRIMARY_PATH info, GameObject item, MainLineTaskItem itemInfo, int index)
    {
        UILabel mItemTitleLabel = item.FindDeepChild<UILabel>("TitleLabel");
        UILabel mItemConditionLabel = item.FindDeepChild<UILabel>("ConditionLabel");
        mItemTitleLabel.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(info.typeKEY);
        mItemConditionLabel.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(info.typeDECKEY);
        PlayerPrefs.DeleteKey("MainLine" + itemInfo.Data.primary_id);
        itemInfo.Data = info;
        itemInfo.Item = item.transform.parent.gameObject;
        itemInfo.CdState = true;
        PlayerPrefs.SetString("MainLine" + info.primary_id, info.primary_id.ToString());
        // Shrinks BG to nothing over 0.1 s; it stays hidden until Update finishes the cooldown.
        TweenScale.Begin(item, 0.1f, new Vector3(0, 0, 0));
        Singleton<MainLineTaskManager>.Instance.RefreshItemState(index);
        
    }

    private void OnRefreshItemInfoClick(GameObject go, int index)
    {
        // go is the refresh button. Its parent is BG, which holds MainLineTaskItem, and its
        // grandparent is the row root.
        GameObject itemObj = go.transform.parent.gameObject;
        MainLineTaskItem itemInfo = itemObj.GetComponent<MainLineTaskItem>();
        go.transform.parent.parent.GetComponent<BoxCollider>().enabled = false;
        // The replacement is drawn from valid tips not already shown; if none remain, from the
        // tips already shown.
        Singleton<MainLineTaskManager>.Instance.RemoveCombatTeamGuideInfo();
        List<MainLineTaskItemRandomObject> candidates = new List<MainLineTaskItemRandomObject>();
        foreach (KeyValuePair<uint, PRIMARY_PATH> kvp in MainLineDic)
        {
            if (Singleton<MainLineTaskManager>.Instance.GetMainLineType(kvp.Value) == true
                && !mMatchConditionList.Any(x => x.Item.primary_id == kvp.Value.primary_id))
            {
                candidates.Add(new MainLineTaskItemRandomObject(kvp.Value));
            }
        }
        bool hasNew = candidates.Count > 0;
        MainLineTaskItemRandomObject info = GameUtils.GetRandomList<MainLineTaskItemRandomObject>(hasNew ? candidates : mMatchConditionList, 1)[0];
        int slot = mMatchConditionList.FindIndex(x => x.Item.primary_id == itemInfo.Data.primary_id);
        // The shown list changes only when a new tip was drawn; on the fallback it is left as it
        // was.
        if (hasNew && slot >= 0)
            mMatchConditionList[slot] = info;
        RefreshItemData(info.Item, itemObj, itemInfo, index);
    }

    /// <summary>
    /// Clears the model slot and creates an idle hero on layer 8. The hero is placed at the first
    /// two values of hero_size_height, so "12;-30" puts it at (12, -30, 0).
    /// </summary>
    private void CreateHeroModel()
    {
        HERO_INFO info = GetModelInfo();
        NGUITools.DestroyChildren(mModelSlot.transform);
        var mModelActor=Globals.Instance.ActorMgr.CreateIdleUIHero(info.file, 4, Vector3.zero, UIModelSizeType.HeroBagPanel, "SkeletonTemp");
        mModelActor.gameObject.layer = 8;
        mModelActor.transform.parent = mModelSlot.transform;
        MODELSIZE model = Singleton<ExcelReadManager>.Instance.GetModelSizeInfoByID(info.file);
        float[] bagPos = Array.ConvertAll<string, float>(model.hero_size_height.Split(';'), float.Parse);
        mModelActor.transform.localPosition = new Vector3(bagPos[0], bagPos[1], 0);
        mModelActor.transform.localScale = Vector3.one;
        Vector4 modelRotateDragArea = MainCtroller._instance.heroBagManager.RefreshHeroModelSlot(mPanel.GetComponent<UIPanel>());
        MaterialPropertyBlock mpb = new MaterialPropertyBlock();
        MainCtroller._instance.heroBagManager.RefreshHeroModelSlot(mModelActor.transform.GetChild(0).gameObject, mpb, modelRotateDragArea, 1 - 11);
    }

    /// <summary>
    /// Picks a random hero from the activated archive entries, or a fixed hero row when none is
    /// activated.
    /// </summary>
    private HERO_INFO GetModelInfo()
    {
        HERO_INFO info = null;
        Dictionary<int, HeroArchiveData> mDictionary =  Singleton<HeroArchiveManager>.Instance.GetArchiveHeroInfo();
        List<HERO_INFO> list = new List<HERO_INFO>();
        foreach (KeyValuePair<int, HeroArchiveData> kvp in mDictionary)
        {
            if (kvp.Value.mIsActivate == true)
            {
                list.Add(kvp.Value.mHeroInfo);
            }
        }
        if (list.Count == 0)
        {
            info = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(110001);
        }
        else
        {
            // A new System.Random is created on each call and seeded from the clock.
            System.Random random=new System.Random();
            int num = random.Next(0, list.Count);
            info = list[num];
        }
        return info;
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    private void OnClosePopup()
    {

        DoClose();
    }

    #region override

    /// <summary>
    /// Nothing to undo here when the popup closes.
    /// </summary>
    public override void PreClose()
    {

    }
    #endregion
}
