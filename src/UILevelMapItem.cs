/*
 * One chapter page of the level map. It shows the chapter background, one LevelItem per map, a
 * star progress bar and reward buttons at 10, 20 and 30 stars. A horizontal swipe of more than 60
 * pixels springs the parent panel one page width and tells the map manager which chapter is
 * current. onCutLevel gets false before the move and true when the spring finishes. Claiming a
 * star reward sends a request with RefreshChapterStar as its callback, so the page redraws
 * afterwards.
 */
using System;
using System.Collections.Generic;
using cylemex;
using UnityEngine;

public class UILevelMapItem : UICustomGridItem
{
    UITexture bg;
    GameObject levelListParent;
    GameObject levelItem;
    UIProgressBar progressBar;
    GameObject rewardSprite1, rewardSprite2, rewardSprite3;
    GameObject receiveOver1, receiveOver2, receiveOver3;
    Dictionary<uint, GameObject> rewardBtns;
    Dictionary<uint, GameObject> receiveOvers;
    CMD_GameServer.msgUserChapterInfo chapterInfo;
    public UILevelMapData mapData;
    public override void Refresh(object data)
    {
        // Reference comparison: refreshing with the same data object skips the texture load and
        // the rebuild of the level items.
        if ((UILevelMapData)data == mapData)
        {
            return;
        }
        mapData = (UILevelMapData)data;
        chapterInfo = MainCtroller._instance.GetUserChapterInfoById(mapData.chapter.ID);
        string path = string.Format("Texture/MapTexture/{0}", mapData.chapter.prefabs);
        Texture texture = ResourcesLoader.Load<Texture>(path);
        bg.mainTexture = texture;
        InstantiateLevel();
        RefreshChapterStar();
    }

    /// <summary>
    /// Pointer position saved when the press starts; the release compares against it to detect a
    /// swipe.
    /// </summary>
    Vector3 offsetStart = Vector3.zero;
    /// <summary>
    /// 按下手势
    /// </summary>
    /// <param name="press"></param>
    void OnPress(bool press)
    {
        if (press)
        {
            offsetStart = Input.mousePosition;
        }
        else
        {
            // Example: a press at x 300 released at x 200 gives -100, which moves to the next
            // chapter. Movement of 60 pixels or less either way is ignored.
            float offsetX = (Input.mousePosition - offsetStart).x;
            if (offsetX < -60f)//左滑动
            {
                if (mapData.nextChpater != null)
                {
                    MoveScroll(-1);
                    // The parent grid looks up data by chapter ID, the same value
                    // UILevelMapData.GetID returns.
                    UILevelMapData data = (UILevelMapData)transform.parent.GetComponent<UILevelMapGrid>().GetData(mapData.nextChpater.ID);
                    MainCtroller._instance.mapManager.SetCurChapter(data);
                }
            }
            else if (offsetX > 60f)//右滑动
            {
                if (mapData.lastChapter != null)
                {
                    MoveScroll(1);
                    UILevelMapData data = (UILevelMapData)transform.parent.GetComponent<UILevelMapGrid>().GetData(mapData.lastChapter.ID);
                    MainCtroller._instance.mapManager.SetCurChapter(data);
                }
            }
        }
    }
    /// <summary>
    /// 移动滑动
    /// </summary>
    /// <param name="direction"></param>
    void MoveScroll(int direction)
    {
        if (MainCtroller._instance.mapManager.onCutLevel != null)
        {
            MainCtroller._instance.mapManager.onCutLevel(false);
        }
        UIPanel parent = transform.GetComponentInParent<UIPanel>();
        Vector3 target;
        target = new Vector3();
        // The panel shifts by this page's width times the direction. Example: width 1280 with
        // direction -1 moves the panel 1280 to the left, showing the next page.
        float v = transform.GetComponent<UIWidget>().width * direction;
        target.x = parent.transform.localPosition.x + v;
        target.y = parent.transform.localPosition.y;
        SpringPanel.Begin(parent.gameObject, target, 6).onFinished = () =>
            {
                MainCtroller._instance.mapManager.onCutLevel(true);
            };
    }
    public void StartInit()
    {
        bg = transform.Find("Bg").GetComponent<UITexture>();
        progressBar = GameUtils.FindDeepChild(gameObject, "ProgressBar").GetComponent<UIProgressBar>();
        levelListParent = GameUtils.FindDeepChild(gameObject, "LevelChooseList").gameObject;
        rewardSprite1 = GameUtils.FindDeepChild(gameObject, "RewardBtn1").gameObject;
        rewardSprite2 = GameUtils.FindDeepChild(gameObject, "RewardBtn2").gameObject;
        rewardSprite3 = GameUtils.FindDeepChild(gameObject, "RewardBtn3").gameObject;
        receiveOver1 = GameUtils.FindDeepChild(gameObject, "ReceiveOver1").gameObject;
        receiveOver2 = GameUtils.FindDeepChild(gameObject, "ReceiveOver2").gameObject;
        receiveOver3 = GameUtils.FindDeepChild(gameObject, "ReceiveOver3").gameObject;
        // Keys 10, 20 and 30 are the star thresholds, matching chapter.star10/20/30 and the user's
        // u_star10/20/30 flags.
        rewardBtns = new Dictionary<uint, GameObject>();
        rewardBtns.Add(10, rewardSprite1);
        rewardBtns.Add(20, rewardSprite2);
        rewardBtns.Add(30, rewardSprite3);
        receiveOvers = new Dictionary<uint, GameObject>();
        receiveOvers.Add(10, receiveOver1);
        receiveOvers.Add(20, receiveOver2);
        receiveOvers.Add(30, receiveOver3);
        levelItem = ResourcesLoader.Load<GameObject>("MapPanel/LevelItem");
    }
    /// <summary>
    /// 创建实例化关卡
    /// </summary>
    void InstantiateLevel()
    {
        List<MAP_INFO> infolist = Singleton<ExcelReadManager>.Instance.GetMapListByID(mapData.chapter.ID, mapData.chapter.type);
        if (infolist == null)
        {
            return;
        }
        // Old level items are destroyed only after a non-null list is found, so a page reused for
        // another chapter does not keep the previous chapter's levels.
        NGUITools.DestroyChildren(levelListParent.transform);
        GameObject go = null;
        LevelItem item = null;
        for (int i = 0; i < infolist.Count; i++)
        {
            go = NGUITools.AddChild(levelListParent, levelItem);
            item = go.AddComponent<LevelItem>();
            item.mapInfo = infolist[i];
            item.Init();
        }
    }
    /// <summary>
    /// 刷新章节星星
    /// </summary>
    void RefreshChapterStar()
    {
        uint total = 0;
        List<CMD_GameServer.msgUserMapInfo> mapInfolist = MainCtroller._instance.GetUserMapInfoList(mapData.chapter.ID, mapData.chapter.type);
        foreach (var item in mapInfolist)
        {
            total += item.u_star;
        }
        // Progress is measured against 30 stars. Example: 18 stars gives 0.6.
        progressBar.value = (float)total / 30;
        ChapterAwardShow(total);
    }
    /// <summary>
    /// 显示章节奖励
    /// </summary>
    void ChapterAwardShow(uint star)
    {
        //初始化所有未激活
        foreach (var item in rewardBtns)
        {
            item.Value.SetActive(true);
            item.Value.transform.GetChild(0).GetComponent<UISprite>().color = new Color(0.5f, 0.5f, 0.5f, 1);
            UIEventListener.Get(item.Value).onClick = (GameObject g) => { ShowRewardClick(g, item.Key); };
            receiveOvers[item.Key].SetActive(false);
            item.Value.GetComponent<Animator>().enabled = false;
        }
        // Under 10 stars no threshold is reached, so all three stay as previews.
        if (star < 10)
        {
            return;
        }
        CMD_GameServer.msgUserChapterInfo userChapter = MainCtroller._instance.GetUserChapterInfoById(mapData.chapter.ID);
        Dictionary<uint, uint> gotStatus = new Dictionary<uint, uint>();
        // A zero flag means the reward for that threshold has not been claimed.
        gotStatus.Add(10, userChapter.u_star10);
        gotStatus.Add(20, userChapter.u_star20);
        gotStatus.Add(30, userChapter.u_star30);
        foreach (var item in gotStatus)
        {
            GameObject rewardBtn = null;
            GameObject receiveOver = null;
            rewardBtns.TryGetValue(item.Key, out rewardBtn);
            receiveOvers.TryGetValue(item.Key, out receiveOver);
            if (rewardBtn == null || receiveOver == null)
            {
                continue;
            }
            var curAni = rewardBtn.GetComponent<Animator>();
            // Reached and unclaimed: bright, animated, and a click claims it. Reached and claimed:
            // the button hides and the received mark shows. Not reached: greyed preview.
            if (star >= item.Key)
            {
                if (item.Value == 0)
                {
                    rewardBtn.SetActive(true);
                    rewardBtn.transform.GetChild(0).GetComponent<UISprite>().color = new Color(1, 1, 1, 1);
                    receiveOver.SetActive(false);
                    // Each foreach iteration has its own item variable in C# 5 and later, so every
                    // handler keeps its own threshold key.
                    UIEventListener.Get(rewardBtn).onClick = (GameObject g) => { ChapterAwardClick(mapData.chapter.ID, item.Key); };
                    curAni.enabled = true;
                }
                else
                {
                    rewardBtn.SetActive(false);
                    receiveOver.SetActive(true);
                }
            }
            else
            {
                rewardBtn.SetActive(true);
                rewardBtn.transform.GetChild(0).GetComponent<UISprite>().color = new Color(0.5f, 0.5f, 0.5f, 1);
                UIEventListener.Get(rewardBtn).onClick = (GameObject g) => { ShowRewardClick(g, item.Key); };
                receiveOver.SetActive(false);
                curAni.enabled = false;
            }
        }
    }
    /// <summary>
    /// 奖励预览点击
    /// </summary>
    void ShowRewardClick(GameObject go, uint key)
    {
        // The popup is created before the reward string is checked, so an empty string leaves it
        // without entries.
        var popup = ShowRewardPopup.CreatPopup(go.transform, true, 10);
        string rid = string.Empty;
        if (key == 10)
        {
            rid = mapData.chapter.star10;
        }
        else if (key == 20)
        {
            rid = mapData.chapter.star20;
        }
        else if (key == 30)
        {
            rid = mapData.chapter.star30;
        }
        if (string.IsNullOrEmpty(rid))
        {
            return;
        }
        // The chapter's star reward string is passed as semicolon-separated entries.
        popup.OnShow(rid.Split(';'));
    }
    /// <summary>
    /// 章节奖励
    /// </summary>
    void ChapterAwardClick(uint id, uint star)
    {
        // RefreshChapterStar is passed as the callback so the buttons and progress redraw after
        // the claim.
        MainCtroller._instance.mapManager.ChapterAwardRequest(id, star, RefreshChapterStar);
    }
}
