/*
 * Shows up to three skill rows and sends one upgrade at a time. InitPage binds the buttons once,
 * then on every show points heroBagManager.mRefreshBtnState at this page's RefreshBtnState;
 * ClosePage clears it only while it still points here. RefreshPage fills mSkillIDs and mNeedGold,
 * and OnUpSkillClick reads both. A sent request turns off all three button colliders until the
 * manager invokes mRefreshBtnState. Row index 0, 1, 2 selects the exclusive, passive and ultimate
 * level in GetSkillLevel and is passed with the request.
 */
using cylemex;
using PublicMessage;
using UnityEngine;

/// <summary>
/// 英雄详情-技能升级页 (toggle 3 of UIHeroBagDetailsPanel, prefab
/// HeroPanel/UIHeroDetailsUpSkillLevelPage): the hero's exclusive, passive and ultimate skill (the
/// ultimate from 5 stars), one row each (SkillGrid's children Skill_0..2): icon, name, level, what
/// the skill does at its level, and the gold the next level costs (SKILLLEVEL.lv_gold of the
/// current level). A skill goes up to level MaxSkillLevel and never past the hero's level. The
/// row's button sends HeroSkillUpgradeRequest and stays off until heroBagManager's
/// mRefreshBtnState (set by this page) answers; a success floats a tip over the button.
/// </summary>
public class UIHeroDetailsUpSkillLevelPage : UIHeroBaseDetails
{
    /// <summary>
    /// Sizes the four per-row arrays and every loop; SkillGrid needs children Skill_0 up to Skill_2
    /// for GetGameObject.
    /// </summary>
    private const int SkillCount = 3;
    /// <summary>
    /// Rows at this level show the full-level text, cost 0 and refuse the click.
    /// </summary>
    private const uint MaxSkillLevel = 60;

    /// <summary>
    /// The four arrays share the row index, so row i's object, button, skill id and cost sit at
    /// index i.
    /// </summary>
    private GameObject[] mSkillItems = new GameObject[SkillCount];
    private UIButton[] mUpBtns = new UIButton[SkillCount];
    private uint[] mSkillIDs = new uint[SkillCount];
    private uint[] mNeedGold = new uint[SkillCount];

    private GameObject mTipsPrefab;
    private bool mIsBind;

    public override void InitPage()
    {
        if (!mIsBind)
        {
            GetGameObject();
            BindEvent();
            mIsBind = true;
        }
        // Set on every show, replacing a callback that another page may hold, so the page shown
        // last gets the reply.
        MainCtroller._instance.heroBagManager.mRefreshBtnState = RefreshBtnState;
        RefreshPage(HeroInfo);
    }

    public override void GetGameObject()
    {
        GameObject skillGrid = GameUtils.FindDeepChild(gameObject, "SkillGrid").gameObject;
        for (int i = 0; i < SkillCount; i++)
        {
            mSkillItems[i] = GameUtils.FindDeepChild(skillGrid, "Skill_" + i).gameObject;
            mUpBtns[i] = GameUtils.FindDeepChild<UIButton>(mSkillItems[i], "UpBtn", true);
        }
        mTipsPrefab = ResourcesLoader.Load<GameObject>("Prefabs/FightingUpTips");
    }

    public override void BindEvent()
    {
        for (int i = 0; i < SkillCount; i++)
        {
            // Each lambda captures its own copy; capturing i would hand every button the value 3
            // that i holds after the loop.
            int index = i;
            EventDelegate.Add(mUpBtns[i].onClick, () => { OnUpSkillClick(index); });
        }
    }

    /// <summary>
    /// data is the hero (msgHeroInfo).
    /// </summary>
    public override void RefreshPage(object data, bool cutItem = false)
    {
        HeroInfo = data as msgHeroInfo;
        if (HeroInfo == null)
        {
            return;
        }
        HERO_INFO heroInfo = HeroInfoItem;
        // skill_str is split on ';'; for example "101;102;103" gives three entries.
        string[] skills = heroInfo.skill_str.Split(';');
        // Row 0 prefers player_skill and falls back to the first entry when player_skill is 0.
        mSkillIDs[0] = heroInfo.player_skill != 0 ? heroInfo.player_skill : ParseSkill(skills, 0);
        // Row 1 falls back to entry 0 when entry 1 is missing or not a number; with "101" and
        // player_skill 0, rows 0 and 1 both get 101 and row 2 gets 0.
        mSkillIDs[1] = ParseSkill(skills, 1) != 0 ? ParseSkill(skills, 1) : ParseSkill(skills, 0);
        mSkillIDs[2] = ParseSkill(skills, 2);

        for (int i = 0; i < SkillCount; i++)
        {
            // A row is hidden when its id is 0; the ultimate row also needs star 5 or more.
            bool isShow = mSkillIDs[i] != 0 && (i != 2 || heroInfo.star >= 5);
            mSkillItems[i].SetActive(isShow);
            if (isShow)
            {
                RefreshSkillItem(i);
            }
        }
        // The grid is laid out again because rows may have been hidden or shown.
        mSkillItems[0].transform.parent.GetComponent<UIGrid>().repositionNow = true;
    }

    private void RefreshSkillItem(int index)
    {
        GameObject item = mSkillItems[index];
        uint skillID = mSkillIDs[index];
        uint level = GetSkillLevel(index);
        SKILL_INFO skillInfo = Singleton<ExcelReadManager>.Instance.GetSkillInfoByID(skillID);
        if (skillInfo != null)
        {
            GameUtils.FindDeepChild<UITexture>(item, "SkillIcon", true).mainTexture = ResourcesLoader.Load<Texture>("HeroSkillIcon/" + skillInfo.skill_icon);
        }
        GameUtils.FindDeepChild<UILabel>(item, "NameLabel", true).text = MainCtroller._instance.heroBagManager.GetSkillNameInfo(skillID);
        GameUtils.FindDeepChild<UILabel>(item, "LevelLabel", true).text = GameUtils.GetString("CommonLevel", level);
        GameUtils.FindDeepChild<UILabel>(item, "DesLabel", true).text = MainCtroller._instance.heroBagManager.GetHeroSkillDesc(HeroInfo.u_uniqueid, skillID, (int)level);

        UILabel goldLabel = GameUtils.FindDeepChild<UILabel>(item, "GoldLabel", true);
        if (level >= MaxSkillLevel)
        {
            mNeedGold[index] = 0;
            goldLabel.text = "已满级";
            goldLabel.color = Color.white;
            return;
        }
        // The cost is looked up by the current level: a skill at level 10 uses the lv_gold of
        // level row 10 to reach 11.
        SKILLLEVEL skillLevel = Singleton<ExcelReadManager>.Instance.GetHeroSkillLevel(level);
        // A missing level row gives a cost of 0, which always passes the gold check.
        mNeedGold[index] = skillLevel != null ? skillLevel.lv_gold : 0;
        MainCtroller._instance.heroBagManager.SetUILabelValueAndColour(goldLabel, (int)mNeedGold[index], (int)MainCtroller._instance.m_UserInfo.u_gold, string.Empty, Color.white);
    }

    private uint GetSkillLevel(int index)
    {
        switch (index)
        {
            case 0:
                return HeroInfo.u_skilllevel_exclusive;
            case 1:
                return HeroInfo.u_skilllevel_passive;
            case 2:
                return HeroInfo.u_skilllevel_ultimate;
        }
        // Any index outside 0..2 reads as level 0.
        return 0;
    }

    private static uint ParseSkill(string[] skills, int index)
    {
        // A missing or non-numeric entry gives 0, the value RefreshPage treats as no skill.
        uint id = 0;
        if (index < skills.Length)
        {
            uint.TryParse(skills[index], out id);
        }
        return id;
    }

    private void OnUpSkillClick(int index)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        uint level = GetSkillLevel(index);
        // Checks run in order: the cap, then the hero's level, then gold. The skill must be below
        // the hero's level, so a level 20 hero cannot raise a level 20 skill.
        if (level >= MaxSkillLevel)
        {
            Singleton<AlertManager>.Instance.DelayAlert("技能已满级", 1.5f);
            return;
        }
        if (level >= HeroInfo.u_level)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUtils.GetString("CommonError_Level"), 1.5f);
            return;
        }
        // Uses the cost stored by the last refresh, not a fresh lookup.
        if (MainCtroller._instance.m_UserInfo.u_gold < mNeedGold[index])
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUtils.GetString("CommonError_Gold"), 1.5f);
            return;
        }
        MainCtroller._instance.heroBagManager.HeroSkillUpgradeRequest(HeroInfo, mSkillIDs[index], index, OnUpSkillCallBack);
        // Turned off after sending; only RefreshBtnState, through the manager, turns the buttons
        // back on.
        SetBtnState(false);
    }

    /// <summary>
    /// The skill of that row went up: a tip floats over its button.
    /// </summary>
    private void OnUpSkillCallBack(int index)
    {
        // Ignores an index from outside the three rows and a missing tip prefab.
        if (mTipsPrefab == null || index < 0 || index >= SkillCount)
        {
            return;
        }
        // Parented to the button so the tip appears over the row that went up.
        GameObject tips = NGUITools.AddChild(mUpBtns[index].gameObject, mTipsPrefab);
        tips.AddComponent<UIHeroSkillUpLevelItem>().InitInfo(true);
    }

    /// <summary>
    /// heroBagManager calls it when the reply came, whatever it said.
    /// </summary>
    private void RefreshBtnState()
    {
        SetBtnState(true);
    }

    private void SetBtnState(bool isEnabled)
    {
        for (int i = 0; i < SkillCount; i++)
        {
            // Buttons without a BoxCollider are left as they are.
            BoxCollider box = mUpBtns[i].GetComponent<BoxCollider>();
            if (box != null)
            {
                box.enabled = isEnabled;
            }
        }
    }

    public override void ClosePage()
    {
        // The comparison keeps a callback set by another page; the MainCtroller null check covers
        // closing after it is gone.
        if (MainCtroller._instance != null && MainCtroller._instance.heroBagManager.mRefreshBtnState == RefreshBtnState)
        {
            MainCtroller._instance.heroBagManager.mRefreshBtnState = null;
        }
    }
}
