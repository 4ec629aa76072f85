/*
 * Shows the chapters of one world at one difficulty as horizontal pages, with one dot per chapter.
 * OnPostLoadGUI builds panelData from MapManager's static chapter, map and handMap values and
 * listens for MapLevelRefresh. StartInit then hands SetBtnState to the map manager as onCutLevel,
 * finds the widgets, fills the grid and marks the difficulty. Pages change through the arrow
 * buttons, which spring the scroll view by one page and set the map manager's current chapter.
 * HandleChangeChapter reads that chapter back into curChapter to update the dots, arrows and name,
 * and the difficulty buttons rebuild the grid for the same world.
 */
using CMD_GameServer;
using System;
using System.Collections.Generic;
using UnityEngine;
using cylemex;


public class UILevelMapPanel : GameUISession
{
    #region Button
    UIButton backBtn;
    UIButton worldMapBtn;
    UIButton leftBtn;
    UIButton rightBtn;
    UILevelMapGrid levelGrid;
    UILabel levelName;


    /// <summary>
    /// 普通难度
    /// </summary>
    UIButton easyCutBtn;

    /// <summary>
    /// 精英难度
    /// </summary>
    UIButton heroCutBtn;
    UIButton challengeCutBtn;
    GameObject easyHighLight;
    GameObject heroHighLight;
    GameObject challengeHighLight;

    GameObject heroEffect;
    GameObject challengeEffect;
    GameObject heroLocked;
    GameObject challengeLocked;
    GameObject pointGrid;
    GameObject point;

    #endregion
    #region 数据


    #endregion
    /// <summary>
    /// The chapter currently shown; set only by HandleChangeChapter and read by the difficulty,
    /// lock and arrow logic.
    /// </summary>
    UILevelMapData curChapter;
    LevelMapPanelData panelData = null;

    protected override void OnPostLoadGUI(System.Object data = null)
    {
        panelData = new LevelMapPanelData(0,0,0);
        panelData.chapterId = MapManager.chapterT;
        panelData.mapId = MapManager.mapidT;
        panelData.handMap = MapManager.handMapT;
        if (panelData == null)
        {
            panelData = new LevelMapPanelData(MainCtroller._instance.m_CurrentHookLevel.chapterid, 0, 0);
        }

        MainCtroller._instance.userManager.DisplayUIUserInfo(this.gameObject);
        Singleton<EventManager>.Instance.AddEventListener(EventId.MapLevelRefresh, HandleChangeChapter);
        StartInit();
    }

    void StartInit()
    {
        // Lets the map manager turn input on the pages and arrows off and on around scrolling;
        // cleared in OnPreDestroyGUI.
        MainCtroller._instance.mapManager.onCutLevel = SetBtnState;
        InitObject();
        EventAdd();
        InitGrid();
        // The starting chapter's type selects which difficulty highlight is lit.
        BtnSetTrue(Singleton<ExcelReadManager>.Instance.GetChapterByID(panelData.chapterId).type);
        RefreshGrid(MainCtroller._instance.GetUnlockChapter(panelData.chapterId), panelData.chapterId);
        // Both calls do nothing while curChapter is still null.
        SetDifficultyLock(2);
        SetDifficultyLock(3);
    }

    /// <summary>
    /// Types 1, 2 and 3 light the easy, hero and challenge highlights respectively and turn the
    /// other two off; any other value leaves all three unchanged.
    /// </summary>
    void BtnSetTrue(uint type)
    {
        switch (type)
        {
            case 1:
                easyHighLight.SetActive(true);
                heroHighLight.SetActive(false);
                challengeHighLight.SetActive(false);
                break;
            case 2:
                easyHighLight.SetActive(false);
                heroHighLight.SetActive(true);
                challengeHighLight.SetActive(false);
                break;
            case 3:
                easyHighLight.SetActive(false);
                heroHighLight.SetActive(false);
                challengeHighLight.SetActive(true);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Shows or hides the lock for difficulty 2 (hero) or 3 (challenge) in the current chapter's
    /// world, and can play a one-time unlock effect for that world.
    /// </summary>
    void SetDifficultyLock(uint type)
    {
        if (curChapter == null)
            return;
        bool isUnlocked = false;
        bool hasPassed = false;
        // A world with any unlocked chapter at this difficulty counts as unlocked.
        List<CHAPTER> curWorld = MainCtroller._instance.GetUnlockChapter(curChapter.chapter.world, type);
        if (curWorld == null || curWorld.Count <= 0)
        {
            isUnlocked = false;
        }
        else
        {
            // hasPassed is true only when exactly one chapter is unlocked and the user's map info
            // list for it is null or has at most one entry.
            if (curWorld.Count == 1)
            {
                List<msgUserMapInfo> mapInfos = MainCtroller._instance.GetUserMapInfoList(curWorld[0].ID, type);
                if (mapInfos == null || mapInfos.Count <= 1)
                { 
                    hasPassed = true;
                }
            }
            isUnlocked = true;
        }
        if (type == 2)
        {
            heroLocked.SetActive(!isUnlocked);
            // The effect is skipped for worlds already in LockAnimation_1; otherwise it shows,
            // hides again after 1.3 seconds, and SetLockMapAni_1 is called with the world.
            if (hasPassed && !GameSetting.LocalData.LockAnimation_1.Contains(curWorld[0].world))
            {
                heroEffect.SetActive(true);
                MainCtroller._instance.TimeMgr.DelayDoSomething(() =>
                {
                    heroEffect.SetActive(false);
                }, 1.3f);
                heroLocked.SetActive(false);
                GameSetting.SetLockMapAni_1(curWorld[0].world);
            }
        }
        else if (type == 3)
        {
            challengeLocked.SetActive(!isUnlocked);
            // The same one-time effect for the challenge difficulty, checked against
            // LockAnimation_2.
            if (hasPassed && !GameSetting.LocalData.LockAnimation_2.Contains(curWorld[0].world))
            {
                challengeEffect.SetActive(true);
                MainCtroller._instance.TimeMgr.DelayDoSomething(() =>
                {
                    challengeEffect.SetActive(false);
                }, 1.3f);
                challengeLocked.SetActive(false);
                GameSetting.SetLockMapAni_2(curWorld[0].world);
            }
            
        }
    }
    //显示对象初始化
    private void InitObject()
    {
        heroEffect = transform.Find("ShowPanel/HeroEffect").gameObject;
        challengeEffect = transform.Find("ShowPanel/ChallengeEffect").gameObject;
        heroLocked = transform.Find("ShowPanel/HeroLock").gameObject;
        challengeLocked = transform.Find("ShowPanel/ChallengeLock").gameObject;
        levelName = GameUtils.FindDeepChild(gameObject, "LevelName").GetComponent<UILabel>();
        easyCutBtn = GameUtils.FindDeepChild(gameObject, "EasyCutBtn").GetComponent<UIButton>();
        heroCutBtn = GameUtils.FindDeepChild(gameObject, "HeroCutBtn").GetComponent<UIButton>();
        challengeCutBtn = GameUtils.FindDeepChild(gameObject, "ChallengeCutBtn").GetComponent<UIButton>();
        easyHighLight = GameUtils.FindDeepChild(gameObject, "EasyHighLight").gameObject;
        heroHighLight = GameUtils.FindDeepChild(gameObject, "HeroHighLight").gameObject;
        challengeHighLight = GameUtils.FindDeepChild(gameObject, "ChallengeHighLight").gameObject;
        backBtn = GameUtils.FindDeepChild(gameObject, "BackBtn").GetComponent<UIButton>();
        worldMapBtn = GameUtils.FindDeepChild(gameObject, "WorldMapBtn").GetComponent<UIButton>();
        leftBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "LeftBtn", true);
        rightBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "RightBtn", true);
        pointGrid = GameUtils.FindDeepChild(gameObject, "PointGrid").gameObject;
        point = ResourcesLoader.Load<GameObject>("Prefabs/Point");
        // UILevelMapGrid is added at runtime to the Grid object, so InitGrid must configure it
        // before any data is added.
        levelGrid = GameUtils.FindDeepChild(gameObject , "Grid").gameObject.AddComponent<UILevelMapGrid>();
    }

    //事件初始化
    void EventAdd()
    {
        backBtn.onClick.Add(new EventDelegate(BackClick));
        worldMapBtn.onClick.Add(new EventDelegate(WorldMapClick));
        easyCutBtn.onClick.Add(new EventDelegate(() => { CutDifficulty(1); }));
        heroCutBtn.onClick.Add(new EventDelegate(()=> { CutDifficulty(2); }));
        challengeCutBtn.onClick.Add(new EventDelegate(()=> { CutDifficulty(3); }));
        leftBtn.onClick.Add(new EventDelegate(LastChapterClick));
        rightBtn.onClick.Add(new EventDelegate(NextChapterClick));
    }


    //初始化grid网格
    void InitGrid()
    {
        // One cell per line, arranged horizontally and 1258 units wide, so each chapter takes up
        // one page of the scroll view.
        levelGrid.arrangement = UICustomGrid.Arrangement.Horizontal;
        levelGrid.cellWidth = 1258;
        levelGrid.maxPerLine = 1;
        levelGrid.gapWidth = 0;
        //水平滚动条禁用拖拽滚动
        levelGrid.mDragEffect = UIScrollView.DragEffect.None;
    }


    //刷新网格
    void RefreshGrid(List<CHAPTER> curWorldChapters , ulong focus)
    {
        // A null list leaves the current grid and dots untouched.
        if (curWorldChapters == null)
            return;

        levelGrid.ClearData();

        NGUITools.DestroyChildren(pointGrid.transform);

        for (int i = 0; i < curWorldChapters.Count; i++)
        {
            // Each entry keeps its position, the total count and links to its neighbours; the
            // first entry has no lastChapter and the last has no nextChpater, which later hides
            // the matching arrow.
            UILevelMapData data = new UILevelMapData((uint)i, curWorldChapters[i]);
            data.dataNum = curWorldChapters.Count;
            data.handMap = panelData.handMap;
            if (i > 0)
            {
                data.lastChapter = curWorldChapters[i - 1];
            }
            if (i < curWorldChapters.Count - 1)
            {
                data.nextChpater = curWorldChapters[i + 1];
            }
            levelGrid.AddData(data);
            NGUITools.AddChild(pointGrid.gameObject, point);
        }

        pointGrid.GetComponent<UIGrid>().repositionNow = true;

        // focus is a chapter ID; the same ID looks up the data handed to the map manager as the
        // current chapter.
        levelGrid.SetFocus(focus);

        MainCtroller._instance.mapManager.SetCurChapter((UILevelMapData)levelGrid.GetData(focus));

        // With a single chapter the dots are hidden; a later refresh with more chapters shows them
        // again.
        if (pointGrid.transform.childCount <= 1)
        {
            pointGrid.gameObject.SetActive(false);
        }
        else
        {
            pointGrid.gameObject.SetActive(true);
        }
    }


    /// <summary>
    /// Runs on MapLevelRefresh: copies the map manager's current chapter into curChapter and
    /// refreshes the dots, arrows and name from it.
    /// </summary>
    void HandleChangeChapter()
    {
        curChapter = MainCtroller._instance.mapManager.currentChapter;
        SetPointScale(curChapter.index);
        SetCutChapterBtn();
        RefreshLevleName();
    }

    /// <summary>
    /// The dot whose sibling position equals the chapter's index is drawn at 1.5 scale and the
    /// others at 1; e.g. index 2 of four enlarges the third dot.
    /// </summary>
    void SetPointScale(uint index)
    {
        for (int i = 0; i < pointGrid.transform.childCount; i++)
        {
            if (index == i)
            { 
                pointGrid.transform.GetChild(i).localScale = new Vector3(1.5f, 1.5f, 0);
            }
            else
            {
                pointGrid.transform.GetChild(i).localScale = new Vector3(1, 1, 0);
            }
        }
    }
    void SetCutChapterBtn()
    {
        rightBtn.gameObject.SetActive(true);
        leftBtn.gameObject.SetActive(true);

        // Both arrows are shown first and then hidden where no neighbour exists, so a
        // single-chapter world shows neither.
        if (curChapter.lastChapter == null)
        {
            leftBtn.gameObject.SetActive(false);
        }
        if(curChapter.nextChpater == null)
        {
            rightBtn.gameObject.SetActive(false);
        }
    }

    void RefreshLevleName()
    {
        levelName.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(curChapter.chapter.name);
    }

    /// <summary>
    /// Switches to the same world at another difficulty; clicks on the active difficulty, or with
    /// no chapter shown, only play the click sound.
    /// </summary>
    void CutDifficulty(uint type)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        if (curChapter == null)
            return;
        if (type == curChapter.chapter.type)
            return;
        List<CHAPTER> curWorld = MainCtroller._instance.GetUnlockChapter(curChapter.chapter.world, type);
       
        // With no unlocked chapter at that difficulty, the Level_8 message shows for 1.5 seconds
        // and the current grid stays.
        if (curWorld == null || curWorld.Count <= 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("Level_8"), 1.5f);
            return;
        }
        // Stopping a running spring keeps an unfinished MoveScroll from moving the rebuilt grid;
        // its onFinished then no longer restores input, which SetBtnState(true) below does
        // instead.
        if (levelGrid.GetComponentInParent<SpringPanel>())
        {
            levelGrid.GetComponentInParent<SpringPanel>().enabled = false;
        }
        #region 解决切换本在独立情况
        // The scroll view's x and the panel's clip offset are reset to zero, keeping y, so the new
        // grid starts from its first page position.
        Vector3 tempPanelPos = levelGrid.GetComponentInParent<UIScrollView>().transform.localPosition;
        levelGrid.GetComponentInParent<UIScrollView>().transform.localPosition = new Vector3(0, tempPanelPos.y, 0);
        levelGrid.GetComponentInParent<UIPanel>().clipOffset = Vector2.zero;

        #endregion
        SetBtnState(true);
        // Focuses the last chapter in the unlocked list.
        RefreshGrid(curWorld, curWorld[curWorld.Count - 1].ID);
        BtnSetTrue(type);
    }

    void LastChapterClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        // Direction 1 moves the view right to reveal the previous chapter; -1 in NextChapterClick
        // reveals the next one.
        MoveScroll(1);
    }

    void NextChapterClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        MoveScroll(-1);
    }

    void SetBtnState(bool state)
    {
        // Enables or disables every collider under the grid plus the arrows' UIButton components;
        // the arrow objects stay visible.
        Collider[] gos = levelGrid.GetComponentsInChildren<Collider>();
        for (int i = 0; i < gos.Length; i++)
        {
            gos[i].enabled = state;
        }
        leftBtn.enabled = state;
        rightBtn.enabled = state;
    }
    void MoveScroll(int direction)
    {
        // Input is off for the length of the spring and is restored by its onFinished.
        if (MainCtroller._instance.mapManager.onCutLevel != null)
        {
            MainCtroller._instance.mapManager.onCutLevel(false);
        }

        UIScrollView scrollView = transform.GetComponentInChildren<UIScrollView>();

        Vector3 npos;
        npos = new Vector3();

        // One page width comes from the first UIWidget under the grid; e.g. with width 1258 and x
        // at -1258, direction 1 springs x back to 0.
        float offset = direction * levelGrid.GetComponentInChildren<UIWidget>().width;
      
        npos.x = scrollView.transform.localPosition.x + offset;
        npos.y = scrollView.transform.localPosition.y;

        // A strength of 6 sets how fast the panel springs toward npos.
        SpringPanel springPanel = SpringPanel.Begin(scrollView.gameObject, npos, 6.0f);
        springPanel.onFinished = () => {
            MainCtroller._instance.mapManager.onCutLevel(true);
        };

        ulong id = 0;
        // The neighbour in that direction must exist; SetCutChapterBtn hides the arrow for a
        // missing neighbour.
        if (direction == 1)
        {
            id = curChapter.lastChapter.ID;
        }
        else
        {
            id = curChapter.nextChpater.ID;
        }
        UILevelMapData data = (UILevelMapData)levelGrid.GetData(id);
        MainCtroller._instance.mapManager.SetCurChapter(data);
    }

    void BackClick()
    {
        GameUIManager.mInstance.GoBackSession();
    }

    void WorldMapClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        GameUIManager.mInstance.ChangeSession<UIWorldMapPanel>();
    }

    protected override void OnPreDestroyGUI()
    {
        // Removes the MapLevelRefresh listener and clears onCutLevel, so later calls through the
        // map manager no longer reach this panel.
        Singleton<EventManager>.Instance.RemoveEventListener(new EventId[] { EventId.MapLevelRefresh });
        MainCtroller._instance.userManager.HideUIUserInfo(this.gameObject);
        MainCtroller._instance.mapManager.onCutLevel = null;
    }
    
}
