/*
 * Shows the guild's running boosts with their remaining time, a grid of every configured boost
 * marked locked or open, and a level page read from building slot 4. The first draw uses the guild
 * manager's guildInfo. Later, the RefreshGuildBuffItem event redraws both boost grids from the
 * pushed list, and RefreshGuildExp redraws the level page. The donate and level-up buttons both
 * pass building number 5 on, and PreClose removes both listeners. OnInit runs InitObject first
 * because EventBind and the refresh methods read the fields it fills.
 */
using System.Collections.Generic;
using CMD_PVPServer;
using UnityEngine;
using cylemex;

public class UIGuildBuffPopUp : GUIPopupBase {
    private UIGrid buffGrid;
    private GuildBuffInfoGrid buffInfoGrid;

    private UIButton backBtn;
    private UIButton donateBtn;
    private UIButton LevelUpBtn;

    private UILabel titLabel;
    private UISlider levelProgress;

    private GameObject current;
    private GameObject next;
    private GameObject levelMax;
    private UILabel curProLabel;
    private UILabel nextProLabel;
    private UILabel curLevelLabel;
    private UILabel nextLevelLabel;

    private UILabel noBuffLabel;

    private GameObject buffItem;

    /// <summary>
    /// Taken once in OnInit; later refreshes still read building levels and exp from this same
    /// object, while the event handler supplies only the boost list.
    /// </summary>
    private msgUnionInfo guildInfo;
    
    /// <summary>
    /// Every row of this table gets one entry in the info grid, whether or not the guild has that
    /// boost.
    /// </summary>
    private List<GUILDBUFF> buffInfoList;

    public override void OnInit(object message = null) {
        guildInfo = MainCtroller._instance.guildManager.guildInfo;
        buffInfoList = Singleton<ExcelReadManager>.Instance.GetGuildBuffInfoList();
        Singleton<EventManager>.Instance.AddEventListener<List<msgUnionBuff>>(EventId.RefreshGuildBuffItem, HandleRefreshBuff);
        Singleton<EventManager>.Instance.AddEventListener(EventId.RefreshGuildExp, RefreshLevelPage);
        InitObject();
        EventBind();
        InitBuffInfoGrid();
        
        RefreshBuffGrid(guildInfo.m_buff);
        RefreshLevelPage();
    }

    private void InitObject() {
        backBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn");
        donateBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "DonateBtn");
        LevelUpBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "LevelUpBtn");
        
        titLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "TitLabel");
        levelProgress = GameUtils.FindDeepChild<UISlider>(gameObject, "LevelProgress");
        current = GameUtils.FindDeepChild(gameObject, "Current").gameObject;
        next = GameUtils.FindDeepChild(gameObject, "Next").gameObject;
        levelMax = GameUtils.FindDeepChild(gameObject, "LevelMax").gameObject;
        curLevelLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "CurLevelLabel");
        curProLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "CurTaskNum");
        nextLevelLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "NextLevelLabel");
        nextProLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "NextTaskNum");

        buffItem = ResourcesLoader.Load<GameObject>("GuildPanel/GuildBuffItem");
        
        noBuffLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "NoBuffLabel");

        buffGrid = transform.Find("InfoPage/BuffScroll/Grid").GetComponent<UIGrid>();
    }
    
    private void EventBind() {
        EventDelegate.Add(donateBtn.onClick, OnDonateClick);
        EventDelegate.Add(LevelUpBtn.onClick, OnLevelUpClick);
        EventDelegate.Add(backBtn.onClick, DoClose);
    }

    private void InitBuffInfoGrid() {
        // The grid component is added at runtime, so its layout is set in code below;
        // DestroyChildren clears whatever children the grid object already had before data goes
        // in.
        buffInfoGrid = transform.Find("InfoPage/BuffInfoScroll/Grid").gameObject.AddComponent<GuildBuffInfoGrid>();
        NGUITools.DestroyChildren(buffInfoGrid.transform);   

        // Three cells per line at 306 by 144 with 6-unit gaps; the yOffset of 72 is half the cell
        // height.
        buffInfoGrid.arrangement = UICustomGrid.Arrangement.Vertical;
        buffInfoGrid.maxPerLine = 3;
        buffInfoGrid.cellHeight = 144;
        buffInfoGrid.cellWidth = 306;
        buffInfoGrid.gapHeight = 6;
        buffInfoGrid.gapWidth = 6;
        buffInfoGrid.yOffset = 72;
        RefreshBuffInfoGrid(guildInfo.m_buff);
    }

    private void HandleRefreshBuff(List<msgUnionBuff> buffs) {
        RefreshBuffInfoGrid(buffs);
        RefreshBuffGrid(buffs);
    }

    private void RefreshBuffInfoGrid(List<msgUnionBuff> buffs) {
        // Clearing first makes each refresh replace the entries instead of appending to them.
        buffInfoGrid.ClearData();
        for (int i = 0; i < buffInfoList.Count; i++) {
            GuildBuffInfoData data = new GuildBuffInfoData();
            data.buffInfo = buffInfoList[i];
            // Building index 5 is compared here while the level page reads index 4; a boost counts
            // as locked until that level reaches the boost's required level.
            if (guildInfo.u_buildinglevel[5] >= buffInfoList[i].level) {
                data.isLocked = false;
            } else {
                data.isLocked = true;
            }

            // Open means only that the id appears in the pushed list; unlike RefreshBuffGrid,
            // nothing here checks whether the boost's time has run out.
            msgUnionBuff buff = buffs.Find(x => x.u_buffid == buffInfoList[i].ID);
            if (buff == null) {
                data.isOpen = false;
            } else {
                data.isOpen = true;
            }
            buffInfoGrid.AddData(data);
        }
    }

    private void RefreshBuffGrid(List<msgUnionBuff> buffList) {
        NGUITools.DestroyChildren(buffGrid.transform);
        for (int i = 0; i < buffList.Count; i++) {
            GUILDBUFF buff = Singleton<ExcelReadManager>.Instance.GetGuildBuffInfoById(buffList[i].u_buffid);
            // Elapsed time is measured against GetCurrentTimeUnix for each boost.
            long current = GameUtils.GetCurrentTimeUnix();
            // A boost whose start time is still ahead of now gets no row.
            if (current < buffList[i].u_starttime) {
                continue;
            }
            long temp = current - buffList[i].u_starttime;
            // The table's min is scaled by 60 and reduced by elapsed time: min 30 started 600 ago
            // leaves 1800 - 600 = 1200.
            long residue = buff.min * 60 - temp;
            // Only a negative remainder is dropped, so a boost with exactly 0 left still gets a
            // row.
            if (residue < 0) {
                continue;
            }
            var go = Instantiate(buffItem, buffGrid.transform);
            GuildBuffItem guildBuffItem = go.AddComponent<GuildBuffItem>();
            BuffItemData data = new BuffItemData();
            data.buffInfo = buff;
            data.residueTime = residue;
            guildBuffItem.StartInit(data);
        }
        // The empty-state text appears only when no boost survived the filters above.
        if (buffGrid.transform.childCount <= 0) {
            noBuffLabel.text = Singleton<StringManager>.Instance.GetString("NoGuildBuff");
        } else {
            noBuffLabel.text = string.Empty;
        }
        buffGrid.repositionNow = true;
    }

    private void RefreshLevelPage() {
        
        // The level page is driven by slot 4, while the lock check uses slot 5.
        uint level = guildInfo.u_buildinglevel[4];
        GUILDBUILD info = Singleton<ExcelReadManager>.Instance.GetGuildBuildInfoById(level);

        titLabel.text = string.Format("等级 {0}", level);
        // Progress is current exp over the level's required exp: 250 of 1000 gives 0.25.
        levelProgress.value = (float)guildInfo.u_buildingexp[4] / (float)info.exp;
        curLevelLabel.text = string.Format("等级 {0}", level);
        curProLabel.text = string.Format(Singleton<StringManager>.Instance.GetString("GuildBuff"), info.skill_num);
        // Up to level 9 the next level is previewed; at level 10 the max marker replaces it, so no
        // lookup for level 11 is made.
        if (level + 1 <= 10) {
            levelMax.gameObject.SetActive(false);
            next.SetActive(true);
            nextLevelLabel.text = string.Format("等级 {0}", level + 1);
            nextProLabel.text = string.Format(Singleton<StringManager>.Instance.GetString("GuildBuff"), Singleton<ExcelReadManager>.Instance.GetGuildBuildInfoById(level + 1).skill_num);
        } else {
            next.SetActive(false);
            levelMax.SetActive(true);
        }
    }

    private void OnDonateClick() {
        // 5u is passed as the popup message.
        GUIPopupManager.Instance.CreatePopup<BuildInvestPopUp>(null, 5u);
    }

    private void OnLevelUpClick() {
        MainCtroller._instance.guildManager.RequestBuildingUpgrade(5);
    }

    /// <summary>
    /// Listeners are removed by event id, undoing both registrations made in OnInit.
    /// </summary>
    public override void PreClose() {
        Singleton<EventManager>.Instance.RemoveEventListener(EventId.RefreshGuildBuffItem);
        Singleton<EventManager>.Instance.RemoveEventListener(EventId.RefreshGuildExp);
    }
}
