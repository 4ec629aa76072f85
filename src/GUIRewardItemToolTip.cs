using System;
using cylemex;
using PublicMessage;
using UnityEngine;

/// <summary>
/// The shared tip of GUIToolTipManager for what a reward or a hero card shows: an item of the item
/// table, a hero of the hero table, a currency (a MoneyReward kind) or a hero the player owns,
/// whose race, career or skills the HeroToolTipType picks. It shows a frame and an icon, a name
/// and a description; the background BG grows with the description, and curHeight minus
/// baseHeight is how much taller it got, which the manager adds to the tip's height on screen. A
/// tap on FadeBG, the screen around the tip, hides it (press tips are destroyed by their callers
/// on release).
/// </summary>
public class GUIRewardItemToolTip : MonoBehaviour
{
    /// <summary>Height of BG as the prefab holds it.</summary>
    public int baseHeight;
    /// <summary>Height of BG for the content shown last.</summary>
    public int curHeight;

    private GameObject mFadeBG;
    private UISprite mBG;
    private UISprite mQuality;      // 品质框
    private UISprite mIcon;         // 物品、英雄、货币图标
    private UITexture mSkillIcon;   // 技能图标
    private UILabel mName;
    private UILabel mDes;
    private int mDesBaseHeight;     // one line of description

    /// <summary>
    /// Looks the widgets up and wires the background tap once; later calls do nothing.
    /// </summary>
    public void Init()
    {
        if (mName != null)
        {
            return;
        }
        mFadeBG = GameUtils.FindDeepChild(gameObject, "FadeBG").gameObject;
        mBG = GameUtils.FindDeepChild<UISprite>(gameObject, "BG", true);
        mQuality = GameUtils.FindDeepChild<UISprite>(gameObject, "Quality", true);
        mIcon = GameUtils.FindDeepChild<UISprite>(gameObject, "Icon", true);
        mSkillIcon = GameUtils.FindDeepChild<UITexture>(gameObject, "SkillIcon", true);
        mName = GameUtils.FindDeepChild<UILabel>(gameObject, "Name", true);
        mDes = GameUtils.FindDeepChild<UILabel>(gameObject, "Des", true);
        // The description keeps its width and takes as many lines as its text needs.
        mDes.overflowMethod = UILabel.Overflow.ResizeHeight;
        mDes.text = string.Empty;
        mDesBaseHeight = mDes.height;
        baseHeight = mBG.height;
        curHeight = baseHeight;
        UIEventListener.Get(mFadeBG).onClick = OnFadeBGClicked;
    }

    /// <summary>
    /// T is what the manager was given: GOODSITEM_INFO, HERO_INFO, uint (a MoneyReward kind) or
    /// msgHeroInfo. type matters for an owned hero only: Race and Special show its race and race
    /// skill, Profession its career, the skill types that skill (GuangHuanSkill the one of the
    /// devoured hero at haloSkillIndex), Null the hero itself.
    /// </summary>
    public void InitShowInfoPopup<T>(T info, HeroToolTipType type = HeroToolTipType.Null, int haloSkillIndex = 0)
    {
        Init();
        object data = info;
        mSkillIcon.gameObject.SetActive(false);
        mIcon.gameObject.SetActive(true);
        mQuality.gameObject.SetActive(true);
        if (data is GOODSITEM_INFO)
        {
            ShowGoods((GOODSITEM_INFO)data);
        }
        else if (data is HERO_INFO)
        {
            ShowHero((HERO_INFO)data);
        }
        else if (data is uint)
        {
            ShowMoney((uint)data);
        }
        else if (data is msgHeroInfo)
        {
            ShowOwnedHero((msgHeroInfo)data, type, haloSkillIndex);
        }
        else
        {
            ShowText(string.Empty, string.Empty);
        }
        RefreshHeight();
    }

    private void ShowGoods(GOODSITEM_INFO goods)
    {
        mQuality.spriteName = GameUtils.QualitySpriteNameById(goods.ID);
        mIcon.spriteName = goods.icon;
        ShowText(Singleton<ExcelReadManager>.Instance.GetTextStringByKey(goods.name_str), Singleton<ExcelReadManager>.Instance.GetTextStringByKey(goods.desc));
        mName.color = GameUtils.ItemQualityColor(goods.order);
    }

    private void ShowHero(HERO_INFO hero)
    {
        mQuality.spriteName = GameUtils.HeroOrderSpriteName((uint)hero.order);
        mIcon.spriteName = hero.icon;
        ShowText(Singleton<ExcelReadManager>.Instance.GetTextStringByKey(hero.name_key), Singleton<ExcelReadManager>.Instance.GetTextStringByKey(hero.intro));
        mName.color = GameUtils.HeroOrderColor((uint)hero.order);
    }

    /// <summary>
    /// A currency by MoneyReward kind, named as the reward lists name it.
    /// </summary>
    private void ShowMoney(uint moneyType)
    {
        mQuality.gameObject.SetActive(false);
        mIcon.spriteName = GameUtils.GetRewardMoneyIcon(moneyType);
        ShowText(Singleton<StringManager>.Instance.GetString(MoneyNameKey(moneyType)), string.Empty);
        mName.color = Color.white;
    }

    private void ShowOwnedHero(msgHeroInfo heroInfo, HeroToolTipType type, int haloSkillIndex)
    {
        HERO_INFO hero = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(heroInfo.u_heroid);
        if (hero == null)
        {
            ShowText(string.Empty, string.Empty);
            return;
        }
        switch (type)
        {
            case HeroToolTipType.Race:
            case HeroToolTipType.Special:
                {
                    // 种族与特性：种族名和种族技能
                    mQuality.gameObject.SetActive(false);
                    mIcon.spriteName = GameUtils.SelectHeroRaceSpriteName((uint)hero.race, true);
                    SKILL_INFO raceSkill = Singleton<ExcelReadManager>.Instance.GetSkillInfoByID(hero.race_skill);
                    string des = raceSkill != null ? Singleton<ExcelReadManager>.Instance.GetTextStringByKey(raceSkill.desc) : string.Empty;
                    ShowText(Singleton<StringManager>.Instance.GetString("HeroRace_" + hero.race), des);
                    mName.color = Color.white;
                    break;
                }
            case HeroToolTipType.Profession:
                {
                    mQuality.gameObject.SetActive(false);
                    mIcon.spriteName = GameUtils.SelectHeroCareerSpriteName((uint)hero.career, true);
                    ShowText(Singleton<StringManager>.Instance.GetString("HeroCareer_" + hero.career), string.Empty);
                    mName.color = Color.white;
                    break;
                }
            case HeroToolTipType.ZhuanShuSkill:
                {
                    // 专属技能：player_skill 为 0 时取 skill_str 第一个
                    uint skillID = hero.player_skill != 0 ? hero.player_skill : SkillOfHero(hero, 0);
                    ShowSkill(skillID, "HeroSkillType_1", heroInfo.u_skilllevel_exclusive);
                    break;
                }
            case HeroToolTipType.BeiDongSkill:
                {
                    // 被动技能：skill_str 第二个为空或 0 时取第一个
                    uint skillID = SkillOfHero(hero, 1);
                    if (skillID == 0)
                    {
                        skillID = SkillOfHero(hero, 0);
                    }
                    ShowSkill(skillID, "HeroSkillType_2", heroInfo.u_skilllevel_passive);
                    break;
                }
            case HeroToolTipType.ZhongJiSkill:
                ShowSkill(SkillOfHero(hero, 2), "HeroSkillType_4", heroInfo.u_skilllevel_ultimate);
                break;
            case HeroToolTipType.GuangHuanSkill:
                {
                    // 光环技能：吞噬英雄的第三个技能
                    uint skillID = 0;
                    uint level = 0;
                    if (haloSkillIndex >= 0 && haloSkillIndex < heroInfo.u_devourhero.Count)
                    {
                        HERO_INFO devoured = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(heroInfo.u_devourhero[haloSkillIndex]);
                        if (devoured != null)
                        {
                            skillID = SkillOfHero(devoured, 2);
                        }
                        if (haloSkillIndex < heroInfo.u_devourskilllevel.Count)
                        {
                            level = heroInfo.u_devourskilllevel[haloSkillIndex];
                        }
                    }
                    ShowSkill(skillID, "HeroSkillType_2", level);
                    break;
                }
            default:
                ShowHero(hero);
                break;
        }
    }

    /// <summary>
    /// A skill: its icon, "name type level" and its description.
    /// </summary>
    private void ShowSkill(uint skillID, string typeKey, uint level)
    {
        SKILL_INFO skill = Singleton<ExcelReadManager>.Instance.GetSkillInfoByID(skillID);
        mQuality.gameObject.SetActive(false);
        mIcon.gameObject.SetActive(false);
        mSkillIcon.gameObject.SetActive(true);
        if (skill == null)
        {
            ShowText(string.Empty, string.Empty);
            return;
        }
        mSkillIcon.mainTexture = ResourcesLoader.Load<Texture>("HeroSkillIcon/" + skill.skill_icon);
        string name = string.Format("{0} {1} {2}",
            Singleton<ExcelReadManager>.Instance.GetTextStringByKey(skill.name_str),
            GameUtils.GetString(typeKey),
            GameUtils.GetString("CommonLevel", level));
        ShowText(name, Singleton<ExcelReadManager>.Instance.GetTextStringByKey(skill.desc));
        mName.color = Color.white;
    }

    /// <summary>
    /// The index-th entry of the hero's ';' skill list, 0 when it is missing or not a number.
    /// </summary>
    private uint SkillOfHero(HERO_INFO hero, int index)
    {
        if (string.IsNullOrEmpty(hero.skill_str))
        {
            return 0;
        }
        string[] skills = hero.skill_str.Split(';');
        uint skillID;
        if (index < skills.Length && uint.TryParse(skills[index], out skillID))
        {
            return skillID;
        }
        return 0;
    }

    /// <summary>
    /// String key of a MoneyReward kind, as CommonGetRewardGrid names the currencies.
    /// </summary>
    private string MoneyNameKey(uint moneyType)
    {
        switch (moneyType)
        {
            case 0:
                return "Coin";
            case 1:
                return "Diamond";
            case 2:
                return "Exp";
            case 3:
                return "RuneChip";
            case 4:
                return "EquipCoin";
            case 5:
                return "Honor";
            case 6:
                return "Physics";
            case 7:
                return "DollCoin";
            case 9:
                return "GuildCoin";
        }
        return "Reward";
    }

    private void ShowText(string name, string des)
    {
        mName.text = name;
        mDes.text = des;
    }

    /// <summary>
    /// BG grows by whatever the description needs beyond one line.
    /// </summary>
    private void RefreshHeight()
    {
        curHeight = baseHeight + Math.Max(0, mDes.height - mDesBaseHeight);
        mBG.height = curHeight;
    }

    /// <summary>
    /// Only hides the tip, so the manager shows the same object again next time.
    /// </summary>
    private void OnFadeBGClicked(GameObject go)
    {
        gameObject.SetActive(false);
    }
}
