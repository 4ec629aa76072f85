/*
 * Shows the guild boss from one query answer and lets the player go to its fight. OnPostLoadGUI
 * picks the answer, finds the widgets, binds the two buttons and looks up the boss row, then fills
 * the boss block and the ranking. The answer (bossInfo) and the boss row (bossConfig) are shared
 * by every later step, so the row must be looked up before RefreshBoss and RefreshRank run, and
 * the challenge check reads both as they were at load.
 */
using System.Collections.Generic;
using CMD_PVPServer;
using cylemex;
using UnityEngine;

/// <summary>
/// The guild boss (CMD_PVP_S_QueryUnionBoss): the GUILDBOSS row of u_bossid (name, icon, level),
/// the HP the guild has left it out of its monster's (position1) HP, the fights the
/// player has left today (GUILDBOSS.cost_day a day, when set), the damage ranking with the
/// player's own damage, and the challenge button, which opens the team selection whose start
/// asks GuildManager for the fight. Come back to without data (from the team selection), it shows
/// GuildManager's last answer.
/// </summary>
public class GUIGuildBossPanel : GameUISession
{
    private UIButton backBtn;
    private UIButton challengeBtn;
    private UISprite bossIcon;
    private UILabel bossName;
    private UILabel bossLevel;
    private UISlider hpSlider;
    private UILabel hpLabel;
    private UILabel fightCountLabel;
    private UILabel myDamageLabel;
    private UIGrid rankGrid;
    private GameObject rankItem;
    private UILabel noRankLabel;

    private CMD_PVP_S_QueryUnionBoss bossInfo;
    private GUILDBOSS bossConfig;

    protected override void OnPostLoadGUI(object data = null)
    {
        // Data of another type, or none, falls back to GuildManager's last answer.
        bossInfo = data as CMD_PVP_S_QueryUnionBoss ?? MainCtroller._instance.guildManager.guildBossInfo;
        if (bossInfo == null)
        {
            // An empty message lets the refresh steps run before any answer has come.
            bossInfo = new CMD_PVP_S_QueryUnionBoss();
        }
        InitObject();
        EventBind();
        // An id missing from the table leaves bossConfig null, so the name, icon and level keep
        // their prefab values and the HP maximum stays 0.
        bossConfig = Singleton<ExcelReadManager>.Instance.GetGuildBossInfoById(bossInfo.u_bossid);
        RefreshBoss();
        RefreshRank();
    }

    private void InitObject()
    {
        backBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn", true);
        challengeBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "ChallengeBtn", true);
        bossIcon = GameUtils.FindDeepChild<UISprite>(gameObject, "BossIcon", true);
        bossName = GameUtils.FindDeepChild<UILabel>(gameObject, "BossName", true);
        bossLevel = GameUtils.FindDeepChild<UILabel>(gameObject, "BossLevel", true);
        hpSlider = GameUtils.FindDeepChild<UISlider>(gameObject, "HPSlider", true);
        hpLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "HPLabel", true);
        fightCountLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "FightCount", true);
        myDamageLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "MyDamage", true);
        // Unlike the other widgets, the grid must sit at exactly this path under the panel.
        rankGrid = transform.Find("RankScroll/Grid").GetComponent<UIGrid>();
        rankItem = GameUtils.FindDeepChild(gameObject, "RankItem").gameObject;
        // The template stays hidden, and each ranking row is an activated copy of it.
        rankItem.SetActive(false);
        noRankLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "NoRankLabel", true);
    }

    private void EventBind()
    {
        EventDelegate.Add(backBtn.onClick, OnBackClick);
        EventDelegate.Add(challengeBtn.onClick, OnChallengeClick);
    }

    private void RefreshBoss()
    {
        // Stays 0 when there is no boss row or no monster row behind its position1.
        double maxHP = 0;
        if (bossConfig != null)
        {
            bossName.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(bossConfig.name);
            bossIcon.spriteName = bossConfig.icon;
            bossLevel.text = string.Format("Lv.{0}", bossConfig.level);
            MONSTER_INFO monster = Singleton<ExcelReadManager>.Instance.GetMonsterInfoByID(bossConfig.position1);
            if (monster != null)
            {
                maxHP = monster.hp;
            }
        }
        // As in the fight, no HP left recorded means the boss is whole.
        double leftHP = bossInfo.d_lefthp > 0 ? bossInfo.d_lefthp : maxHP;
        // With a maximum of 10000 and 2500 left, the slider shows 0.25; an unknown maximum (0)
        // shows a full bar rather than dividing by zero.
        hpSlider.value = maxHP > 0 ? (float)(leftHP / maxHP) : 1f;
        hpLabel.text = string.Format("{0}/{1}", (long)leftHP, (long)maxHP);

        if (bossConfig != null && bossConfig.cost_day > 0)
        {
            // Worked in signed long, so more fights than the cap shows 0 left: a cap of 3 with 5
            // fought gives "0/3".
            long left = System.Math.Max(0, bossConfig.cost_day - (long)bossInfo.u_fightcount);
            fightCountLabel.text = string.Format("{0}/{1}", left, bossConfig.cost_day);
        }
        else
        {
            // Without a daily cap only the number already fought is shown.
            fightCountLabel.text = bossInfo.u_fightcount.ToString();
        }
    }

    /// <summary>
    /// The ranking by total damage, most first, one copy of the RankItem template a player.
    /// </summary>
    private void RefreshRank()
    {
        // Clears earlier rows so that a rebuild does not stack duplicates.
        NGUITools.DestroyChildren(rankGrid.transform);
        // Sorting a copy leaves the server's order in bossInfo untouched.
        List<msgUnionBossRank> rankList = new List<msgUnionBossRank>(bossInfo.m_rank);
        // Descending by damage. List.Sort is not stable, so players with equal damage may come in
        // any order.
        rankList.Sort((x, y) => y.d_damage.CompareTo(x.d_damage));
        double myDamage = 0;
        for (int i = 0; i < rankList.Count; i++)
        {
            msgUnionBossRank rank = rankList[i];
            GameObject row = NGUITools.AddChild(rankGrid.gameObject, rankItem);
            row.SetActive(true);
            row.name = rank.u_userid.ToString();
            // The rank is the 1-based position after sorting, so tied players still get different
            // numbers.
            row.transform.Find("Rank").GetComponent<UILabel>().text = (i + 1).ToString();
            row.transform.Find("Name").GetComponent<UILabel>().text = rank.s_nickname;
            row.transform.Find("Level").GetComponent<UILabel>().text = rank.u_level.ToString();
            row.transform.Find("Damage").GetComponent<UILabel>().text = ((long)rank.d_damage).ToString();
            // The player's own damage shows only when they appear in the ranking; otherwise it
            // stays 0.
            if (rank.u_userid == Globals.Instance.CliSession.userid)
            {
                myDamage = rank.d_damage;
            }
        }
        // Lays the grid out on its next update rather than at once.
        rankGrid.repositionNow = true;
        noRankLabel.text = rankList.Count == 0 ? Singleton<StringManager>.Instance.GetString("GuildBossNoRank") : string.Empty;
        myDamageLabel.text = ((long)myDamage).ToString();
    }

    private void OnChallengeClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        // Refused once the fights recorded at load reach the daily cap; with no cap set, the
        // button always goes on.
        if (bossConfig != null && bossConfig.cost_day > 0 && bossInfo.u_fightcount >= bossConfig.cost_day)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("GuildBossAlert_0"), 1.5f, 20);
            return;
        }
        SelectPanelData data = new SelectPanelData();
        data.type = SelectPanelType.GuildBoss;
        GameUIManager.mInstance.ChangeSession<GUICombatSelectPanel>(null, true, data);
    }

    private void OnBackClick()
    {
        GameUIManager.mInstance.GoBackSession();
    }

    protected override void OnPreDestroyGUI()
    {
    }
}
