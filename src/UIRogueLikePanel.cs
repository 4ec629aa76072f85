/*
 * Builds a rogue-like chapter screen. On load it finds its widgets, wires the buttons, keeps one
 * table row per chapter and lists them in a vertical grid. Clicking a list entry shows that row's
 * boss name and picture and stores the row in mRogueLike. The reward button then takes every
 * reward id gathered for that chapter, expands item rewards into goods, drops duplicates, orders
 * the result and fills a reward grid inside a bar that slides in; clicking the bar or picking
 * another row hides it again. OnPostLoadGUI's order matters: Init needs the objects GetGameObject
 * finds, and CreateRoomItem needs both the grid from Init and the list from GetRogueLikcInfo.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using cylemex;
using UnityEngine;

public class UIRogueLikePanel : GameUISession
{
    UIButton mCloseBtn;
    UIButton mHelpBtn;
    UILabel mBossNameLable;
    UISprite mBossSprite;
    UIButton mRewardBtn;
    /// <summary>
    /// One row per distinct chapterid, in the table's enumeration order; the first row seen for a
    /// chapter is the one kept.
    /// </summary>
    List<ROGUELIKE> mRogueLikeList = new List<ROGUELIKE>();
    /// <summary>
    /// Keyed by chapterid; filled once by InitRewardDic and read by OnRewardClick.
    /// </summary>
    Dictionary<uint, List<string>> mRewardDic = new Dictionary<uint, List<string>>();
    UIRogueLikeItemGrid mRogueLikeGrid;
    GameObject mScroll;
    GameObject mRewardBar;
    GameObject mRewardBg;
    GameObject mRewardParent;
    UIDragScrollView mDragBg;
    /// <summary>
    /// Row picked last in the list; it stays null until the first click, and while it is null
    /// OnRewardClick does nothing.
    /// </summary>
    ROGUELIKE mRogueLike;

    UIRogueLikeRewardGrid mRewardGrid;


    protected override void OnPostLoadGUI(object data = null)
    {
        // Paired with the HideUIUserInfo call in OnPreDestroyGUI.
        MainCtroller._instance.userManager.DisplayUIUserInfo(null);
        GetGameObject();
        BindEvent();
        GetRogueLikcInfo();
        Init();
        CreateRoomItem();
    }

    void GetGameObject()
    {
        mCloseBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "CloseBtn", true);
        mHelpBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "HelpBtn", true);

        GameObject bossPortionGo = GameUtils.FindDeepChild(gameObject, "BossPortion").gameObject;
        mBossNameLable = GameUtils.FindDeepChild<UILabel>(bossPortionGo, "BossNameLabel", true);
        mBossSprite = GameUtils.FindDeepChild<UISprite>(bossPortionGo, "BossSprite", true);
        mRewardBtn = GameUtils.FindDeepChild<UIButton>(bossPortionGo, "RewardBtn", true);
        mRewardBar = GameUtils.FindDeepChild(bossPortionGo, "RewardBar").gameObject;
        mRewardBg = GameUtils.FindDeepChild(mRewardBar, "bg").gameObject;
        mRewardParent = GameUtils.FindDeepChild(mRewardBar, "Scroll").gameObject;

        GameObject RoomPortionGo = GameUtils.FindDeepChild(gameObject, "CreateRoomPortion").gameObject;
        mScroll = GameUtils.FindDeepChild(RoomPortionGo, "RoomScroll").gameObject;

        // Found by a path rather than FindDeepChild; this drag component is handed to the list
        // grid as its bgScrollView.
        mDragBg = RoomPortionGo.transform.Find("CreateRoomBg/bg").GetComponent<UIDragScrollView>();

        // The bar starts hidden; only OnRewardClick shows it.
        if (mRewardBar.activeSelf)
        {
            mRewardBar.SetActive(false);
        }
    }
    void Init()
    {
        // Both grid components are added at runtime, so their layout is set in code: this one is a
        // single column of 556 by 146 cells.
        mRogueLikeGrid = mScroll.transform.Find("Grid").gameObject.AddComponent<UIRogueLikeItemGrid>();
        mRogueLikeGrid.arrangement = UICustomGrid.Arrangement.Vertical;
        mRogueLikeGrid.maxPerLine = 1;
        mRogueLikeGrid.cellWidth = 556;
        mRogueLikeGrid.cellHeight = 146;
        mRogueLikeGrid.xOffset = 290;
        mRogueLikeGrid.yOffset = 70;
        mRogueLikeGrid.bgScrollView = mDragBg;


        // Reward grid: up to four per line, 110 by 115 cells, dragged through the bar's
        // background.
        mRewardGrid = mRewardParent.transform.Find("Grid").gameObject.AddComponent<UIRogueLikeRewardGrid>();
        mRewardGrid.arrangement = UICustomGrid.Arrangement.Vertical;
        mRewardGrid.maxPerLine = 4;
        mRewardGrid.cellWidth = 110;
        mRewardGrid.cellHeight = 115;
        mRewardGrid.xOffset = 70;
        mRewardGrid.yOffset = 65;
        mRewardGrid.bgScrollView = mRewardBg.GetComponent<UIDragScrollView>();
    }
    void CreateRoomItem()
    {
        // The grid's data is cleared before one entry per row of mRogueLikeList is added; the
        // index passed is the row's position in that list.
        mRogueLikeGrid.ClearData();
        for (int i = 0; i < mRogueLikeList.Count; i++)
        {
            int index = i;
            UIRogueLikeItemData data = new UIRogueLikeItemData(index, mRogueLikeList[i],OnItemClick);
            mRogueLikeGrid.AddData(data);
        }
        mRogueLikeGrid.repositionNow = true;
    }
    void OnItemClick(UIRogueLikeItem item)
    {
        // The boss name is a text key that is resolved through ExcelReadManager, while
        // boss_picture is used directly as the sprite name.
        mBossNameLable.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(item.mRogueLikeData.bosswname_key);
        mBossSprite.spriteName = item.mRogueLikeData.boss_picture;
        mRogueLike = item.mRogueLikeData;
        // Hides the bar, so rewards of the previously picked chapter do not stay on screen.
        OnCloseRewardPage();
    }
    void GetRogueLikcInfo()
    {
        // The table is loaded only when it is empty, so later visits reuse what is already loaded.
        if (Singleton<ExcelReadManager>.Instance.RogueLikeDic.Count == 0)
        {
            Singleton<ExcelReadManager>.Instance.LoadRogueLikeInfo();
        }
        foreach (var item in Singleton<ExcelReadManager>.Instance.RogueLikeDic)
        {
            // Linear scan for a row with the same chapterid; for rows with chapterids 1, 1, 2 the
            // list ends up with the first chapter-1 row and the chapter-2 row.
            bool _add = true;
            for (int i = 0; i < mRogueLikeList.Count; i++)
            {
                if (mRogueLikeList[i].chapterid == item.Value.chapterid)
                {
                    _add = false;
                    break;
                }
            }

            if (_add)
            {
                mRogueLikeList.Add(item.Value);
            }
        }
        // InitRewardDic walks the full table, not mRogueLikeList, so rewards of rows skipped here
        // still count for their chapter.
        InitRewardDic();
    }

    /// <summary>
    /// Merges every row's smog, boss, monster and box reward id lists per chapter, including rows
    /// that share a chapterid. Ids are kept as strings, duplicates included; OnRewardClick removes
    /// duplicates. An empty field splits into one empty string, which OnRewardClick skips.
    /// </summary>
    void InitRewardDic()
    {
        foreach (var item in Singleton<ExcelReadManager>.Instance.RogueLikeDic)
        {
            ROGUELIKE room = item.Value;
            // For example "4;5" gives two ids, and a trailing ';' adds one more empty entry.
            string[] smogReward = room.smog_reward.Split(';');
            string[] bossReward = room.boss_reward.Split(';');
            string[] monsterReward = room.monster_reward.Split(';');
            string[] boxReward = room.box_reward.Split(';');
            // A chapter already seen gets these ids appended; a new chapter gets a list that
            // starts with the smog ids.
            if (mRewardDic.ContainsKey(item.Value.chapterid))
            {
                for (int i = 0; i < smogReward.Length; i++)
                {
                    mRewardDic[item.Value.chapterid].Add(smogReward[i]);
                }
                for (int i = 0; i < bossReward.Length; i++)
                {
                    mRewardDic[item.Value.chapterid].Add(bossReward[i]);
                }
                for (int i = 0; i < monsterReward.Length; i++)
                {
                    mRewardDic[item.Value.chapterid].Add(monsterReward[i]);
                }
                for (int i = 0; i < boxReward.Length; i++)
                {
                    mRewardDic[item.Value.chapterid].Add(boxReward[i]);
                }
            }
            else
            {
                List<string> list = new List<string>(smogReward);
                for (int i = 0; i < bossReward.Length; i++)
                {
                    list.Add(bossReward[i]);
                }
                for (int i = 0; i < monsterReward.Length; i++)
                {
                    list.Add(monsterReward[i]);
                }
                for (int i = 0; i < boxReward.Length; i++)
                {
                    list.Add(boxReward[i]);
                }
                mRewardDic.Add(room.chapterid, list);
            }
        }
    }

    void BindEvent()
    {
        EventDelegate.Add(mCloseBtn.onClick, new EventDelegate.Callback(OnCloseClick));
        EventDelegate.Add(mHelpBtn.onClick, new EventDelegate.Callback(OnHelpClick));
        EventDelegate.Add(mRewardBtn.onClick, new EventDelegate.Callback(OnRewardClick));
        // Assigning onClick replaces any handler already on the bar instead of adding one.
        UIEventListener.Get(mRewardBar).onClick = (GameObject g) => 
        {
            OnCloseRewardPage();
        };
    }

    void OnCloseClick()
    {
        GameUIManager.mInstance.GoBackSession();
    }
    void OnHelpClick()
    {
        Singleton<HelpManager>.Instance.ShowRogueLikeHelp();
    }

    void OnCloseRewardPage()
    {
        if (mRewardBar.activeSelf)
        {
            mRewardBar.SetActive(false);
        }
        // Puts the bar back at the start point of the slide in OnRewardClick.
        mRewardBar.transform.localPosition = new UnityEngine.Vector3(-325,-48,0);
    }

    void OnRewardClick()//掉落
    {
        if (mRogueLike == null) return;
        // Snaps the bar to x -325, then tweens it to x 340 over 0.5 seconds while y stays at -48.
        mRewardBar.transform.localPosition = new UnityEngine.Vector3(-325, -48, 0);
        mRewardBar.SetActive(true);
        mRewardBar.transform.DOLocalMove(new UnityEngine.Vector3(340, -48, 0), 0.5f, false);
        // The key always exists here: mRogueLike comes from mRogueLikeList, which is filled from
        // the same table whose every chapterid InitRewardDic added.
        List<string> rewards = mRewardDic[mRogueLike.chapterid];
        List<GOODSITEM_INFO> itemList = new List<GOODSITEM_INFO>();
        List<RewardItemData> rewardItemList = new List<RewardItemData>();
        for (int i = 0; i < rewards.Count; i++)
        {
            if (string.IsNullOrEmpty(rewards[i])) continue;
            // An id that is not a number makes uint.Parse throw.
            REWARD _ReWard = Singleton<ExcelReadManager>.Instance.GetRewardByID(uint.Parse(rewards[i]));
            // Type 1 rewards list goods ids separated by ';', and each one becomes its own entry,
            // deduplicated by goods ID: rewards with items "5;6" and "6;7" give goods 5, 6 and 7.
            if (_ReWard.type==1)
            {
                uint[] _ItemRewards = Array.ConvertAll<string, uint>(_ReWard.item.Split(';'), uint.Parse);
                for (int j = 0; j < _ItemRewards.Length; j++)
                {
                    GOODSITEM_INFO _Item = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(_ItemRewards[j]);
                    RewardItemData _Data = new RewardItemData(itemInfo: _Item);
                    bool _Add = true;
                    for (int k = 0; k < rewardItemList.Count; k++)
                    {
                        if (rewardItemList[k].itemInfo!=null&&rewardItemList[k].itemInfo.ID==_Item.ID)
                        {
                            _Add = false;
                            break;
                        }
                    }

                    if (_Add)
                    {
                        rewardItemList.Add(_Data);
                    }
                }
            }
            else
            {
                // Any other type is kept once per type: of two rewards with the same type, only
                // the first one seen is shown.
                bool _Add = true;
                RewardItemData _Data = new RewardItemData(_ReWard);
                for (int k = 0; k < rewardItemList.Count; k++)
                {
                    if (rewardItemList[k].reward != null && rewardItemList[k].reward.type == _ReWard.type)
                    {
                        _Add = false;
                        break;
                    }
                }

                if (_Add)
                {
                    rewardItemList.Add(_Data);
                }
            }
        }
        // Final order: non-item rewards by ascending type, then goods with bag_type 3, then other
        // goods; both goods groups sort by descending order.
        List<RewardItemData> shardsList = new List<RewardItemData>();
        List<RewardItemData> itemReList = new List<RewardItemData>();
        List<RewardItemData> goldReList = new List<RewardItemData>();
        for (int i = 0; i < rewardItemList.Count; i++)
        {
            var item = rewardItemList[i];
            if (item.reward!=null)
            {
                goldReList.Add(item);
            }
            else if (item.itemInfo!=null)
            {
                if (item.itemInfo.bag_type==3)
                {
                    shardsList.Add(item);
                }
                else
                {
                    itemReList.Add(item);
                }
            }
        }

        goldReList.Sort((x,y) =>
        {
            return x.reward.type.CompareTo(y.reward.type);
        });

        shardsList.Sort((x, y) =>
        {
            // The negated comparison sorts by descending order; List.Sort is unstable, so entries
            // with equal order may come out in any order.
            return -(x.itemInfo.order.CompareTo(y.itemInfo.order));
        });

        itemReList.Sort((x, y) =>
        {
            return -(x.itemInfo.order.CompareTo(y.itemInfo.order));
        });

        List<RewardItemData> finalRewardList = new List<RewardItemData>();
        for (int i = 0; i < goldReList.Count; i++)
        {
            finalRewardList.Add(goldReList[i]);
        }

        for (int i =0;i<shardsList.Count;i++)
        {
            finalRewardList.Add(shardsList[i]);
        }

        for (int i =0;i<itemReList.Count;i++)
        {
            finalRewardList.Add(itemReList[i]);
        }

        mRewardGrid.ClearData();
        for (int i = 0; i < finalRewardList.Count; i++)
        {
            UIRogueLikeRewardData _Data = null;
            var reReward = finalRewardList[i];
            if (reReward.reward!=null)
            {
                // Built from the reward row's ID; UIRogueLikeRewardItem looks that row up again to
                // get its type.
                MoneyReward _MReward = new MoneyReward(reReward.reward.ID);
                // Index is the position in the sorted list; no click action is passed, so cells
                // only show tooltips.
                _Data = new UIRogueLikeRewardData(i, scale: 1.2f, moneyReward: _MReward);
            }
            else if (reReward.itemInfo!=null)
            {
                _Data = new UIRogueLikeRewardData(i, scale: 1.2f, goodsItem: reReward.itemInfo);
            }
            mRewardGrid.AddData(_Data);
        }
        mRewardGrid.Reposition(true);
        mRewardGrid.SetFocus(0);
    }
    protected override void OnPreDestroyGUI()
    {
        MainCtroller._instance.userManager.HideUIUserInfo(null);
    }

    /// <summary>
    /// In OnRewardClick each instance gets exactly one field: reward for non-item rewards, itemInfo
    /// for goods.
    /// </summary>
    public class RewardItemData
    {
        public REWARD reward;
        public GOODSITEM_INFO itemInfo;
        public RewardItemData(REWARD reward = null, GOODSITEM_INFO itemInfo = null)
        {
            this.reward = reward;
            this.itemInfo = itemInfo;
        }
    }
}
