using System.Collections.Generic;
using cylemex;
using PublicMessage;
using UnityEngine;

/// <summary>
/// 通用英雄子项: one hero card on the Prefabs/CommonHeroItem prefab (quality frame and background,
/// icon, career, level, stars), with a selection highlight and an "on a team" mark. It shows an
/// owned hero (msgHeroInfo, which also tells whether the hero is tied up) or a hero of the table by
/// id and level.
/// </summary>
public class CommonHeroItem : UICustomGridItem
{
    public delegate void VoidCallBack(CommonHeroItem item);

    /// <summary>
    /// Called with this item on each click, before the highlight changes.
    /// </summary>
    public VoidCallBack OnIconClickEvent;
    /// <summary>
    /// The owned hero shown; null when the card shows a hero of the table by id.
    /// </summary>
    public msgHeroInfo heroInfo;
    /// <summary>
    /// The grid data last drawn by Refresh; null for a card made with Create and filled directly.
    /// </summary>
    public CommonHeroData heroData;

    #region 英雄状态
    public bool isHavePlay;             //在队伍中(地图、竞技场防守)或已锁定
    public bool isHaveFetter;           //在队伍的外援羁绊中
    public bool isHaveEquip;            //穿着装备
    public bool isHaveRune;             //镶着符文
    #endregion

    private UISprite qualityBoard;                      //品质框
    private UISprite heroBg;                            //品质背景
    private UISprite heroIcon;
    private UISprite career;                            //职业
    private UILabel levelLabel;
    private UIGrid starGrid;                            //星级
    private GameObject highLight;
    private GameObject havePlay;                        //已上阵

    private HERO_INFO tableInfo;
    private bool isShowTip;

    /// <summary>
    /// 创建英雄子项: a copy of Prefabs/CommonHeroItem at the parent's origin, at the given scale.
    /// With isShowTip a click also shows the hero's tip. Null when the prefab cannot be loaded.
    /// </summary>
    public static CommonHeroItem Create(GameObject parent, float scale = 1f, VoidCallBack callBack = null, bool isShowTip = false)
    {
        GameObject obj = ResourcesLoader.Load<GameObject>("Prefabs/CommonHeroItem");
        if (obj == null)
        {
            Debug.LogError("ResourcesLoader.Load Prefabs/CommonHeroItem error");
            return null;
        }
        GameObject heroObj = NGUITools.AddChild(parent, obj);
        // The novice guide finds the card by this name.
        heroObj.name = "CommonHeroItem";
        heroObj.transform.localScale = new Vector3(scale, scale, 1);
        CommonHeroItem heroItem = heroObj.AddComponent<CommonHeroItem>();
        heroItem.InitObject();
        heroItem.OnIconClickEvent = callBack;
        heroItem.isShowTip = isShowTip;
        return heroItem;
    }

    /// <summary>
    /// Finds the card's parts under this object; called once, after the component is added.
    /// </summary>
    public void InitObject()
    {
        qualityBoard = GameUtils.FindDeepChild<UISprite>(gameObject, "QualityBoard", true);
        heroBg = GameUtils.FindDeepChild<UISprite>(gameObject, "HeroBg", true);
        heroIcon = GameUtils.FindDeepChild<UISprite>(gameObject, "HeroIcon", true);
        career = GameUtils.FindDeepChild<UISprite>(gameObject, "Career", true);
        levelLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "LevelLabel", true);
        starGrid = GameUtils.FindDeepChild<UIGrid>(gameObject, "StarGrid", true);
        highLight = GameUtils.FindDeepChild(gameObject, "HighLight").gameObject;
        havePlay = GameUtils.FindDeepChild(gameObject, "HavePlay").gameObject;
        UIEventListener.Get(gameObject).onClick = ItemClick;
    }

    /// <summary>
    /// 更新子项视图: draws a CommonHeroData. The same data object is skipped unless its isRefresh
    /// is set.
    /// </summary>
    public override void Refresh(object data)
    {
        CommonHeroData newData = (CommonHeroData)data;
        if (!newData.isRefresh && newData == heroData)
        {
            return;
        }
        heroData = newData;
        heroData.isRefresh = false;
        transform.localScale = new Vector3(heroData.scale, heroData.scale, 1);
        if (heroData.callBack != null)
        {
            OnIconClickEvent = heroData.callBack;
        }
        isShowTip = heroData.isShowTip;
        if (heroData.msgHero == null)
        {
            Debug.LogWarning("CommonHeroItem.Refresh: the data holds no hero");
            return;
        }
        RefreshHeroItemProperty(heroData.msgHero);
        heroData.isCanDecompose = !isHavePlay && !isHaveFetter && !isHaveEquip && !isHaveRune;
        ShowHighLight(heroData.isSelect);
        if (heroData.isShowHavePlay)
        {
            ShowHavePlay();
        }
        else
        {
            havePlay.SetActive(false);
        }
    }

    /// <summary>
    /// 刷新英雄: shows an owned hero and works out what ties it up (team, fetter, equipment,
    /// runes).
    /// </summary>
    public void RefreshHeroItemProperty(msgHeroInfo info)
    {
        heroInfo = info;
        ShowHero(ExcelReadManager.Instance.GetHeroInfoByID(info.u_heroid), info.u_level);
        RefreshHeroState();
    }

    /// <summary>
    /// 按英雄ID刷新: shows a hero of the table at the given level, owned by no one (another player's
    /// team, a hero a shard makes).
    /// </summary>
    public void RefreshHeroItemPropertyByHeroID(uint heroId, uint level)
    {
        heroInfo = null;
        ShowHero(ExcelReadManager.Instance.GetHeroInfoByID(heroId), level);
        RefreshHeroState();
    }

    private void ShowHero(HERO_INFO info, uint level)
    {
        tableInfo = info;
        levelLabel.text = level.ToString();
        NGUITools.DestroyChildren(starGrid.transform);
        if (info == null)
        {
            return;
        }
        heroIcon.atlas = ResourcesLoader.Load<GameObject>("Atlas/HeroIcon").GetComponent<UIAtlas>();
        heroIcon.spriteName = info.icon;
        heroBg.spriteName = GameUtils.HeroBgSpriteName((uint)info.order);
        qualityBoard.spriteName = GameUtils.HeroOrderSpriteName((uint)info.order);
        career.spriteName = GameUtils.HeroCareerSpriteName((uint)info.career);
        GameUtils.CreateStarItem(info.star, null, starGrid.gameObject);
    }

    /// <summary>
    /// On a team: the map team, the arena defence team or its outside fetters, or locked
    /// (MainCtroller.IsInTeam). In a fetter: an outside fetter of the map team. A hero of the table
    /// is tied up by nothing.
    /// </summary>
    private void RefreshHeroState()
    {
        isHavePlay = false;
        isHaveFetter = false;
        isHaveEquip = false;
        isHaveRune = false;
        if (heroInfo == null)
        {
            return;
        }
        MainCtroller main = MainCtroller._instance;
        if (main != null)
        {
            isHavePlay = main.CombatTeam.Contains(heroInfo.u_uniqueid) || main.IsInTeam(heroInfo);
            isHaveFetter = main.heroFetterManager != null
                && main.heroFetterManager.MapOutsideFetterHeroUID.Contains(heroInfo.u_uniqueid);
        }
        msgItemInfo[] equips =
        {
            heroInfo.m_weapon, heroInfo.m_helmet, heroInfo.m_clothes, heroInfo.m_glove,
            heroInfo.m_pants, heroInfo.m_shoe, heroInfo.m_necklace, heroInfo.m_special
        };
        for (int i = 0; i < equips.Length; i++)
        {
            if (IsItem(equips[i]))
            {
                isHaveEquip = true;
                break;
            }
        }
        List<msgItemInfo> runes = heroInfo.m_rune;
        if (runes != null)
        {
            isHaveRune = runes.Exists(IsItem);
        }
    }

    // An empty slot arrives as null or as an item of id 0.
    private static bool IsItem(msgItemInfo item)
    {
        return item != null && item.u_itemid != 0;
    }

    /// <summary>
    /// 显示已上阵: the mark is shown when the hero is on a team.
    /// </summary>
    public void ShowHavePlay()
    {
        havePlay.SetActive(isHavePlay);
    }

    /// <summary>
    /// 显示或隐藏选框; also kept in the data, so a reused cell keeps the selection.
    /// </summary>
    public void ShowHighLight(bool isShow)
    {
        highLight.SetActive(isShow);
        if (heroData != null)
        {
            heroData.isSelect = isShow;
        }
    }

    /// <summary>
    /// 出现动画: grows from its current scale to bigScale, then settles at endScale.
    /// </summary>
    public void ShowAni(Vector3 bigScale, Vector3 endScale)
    {
        TweenScale tweenScale = TweenScale.Begin(gameObject, 0.15f, bigScale);
        tweenScale.method = UITweener.Method.QuadEaseOut;
        tweenScale.SetOnFinished(() =>
        {
            // The settle uses the same tween, so this callback is removed first; otherwise its end
            // would start the settle again.
            tweenScale.onFinished.Clear();
            TweenScale.Begin(gameObject, 0.1f, endScale);
        });
    }

    private void ItemClick(GameObject go)
    {
        if (isShowTip && tableInfo != null)
        {
            Singleton<GUIToolTipManager>.Instance.ShowRewardItemToolTip(transform, tableInfo, Vector3.zero);
        }
        if (OnIconClickEvent != null)
        {
            OnIconClickEvent(this);
        }
    }
}
