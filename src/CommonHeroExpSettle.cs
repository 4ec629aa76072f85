using System.Collections;
using cylemex;
using PublicMessage;
using UnityEngine;

/// <summary>
/// 英雄经验结算: one hero of a fight's result screen (prefab CommonPanel/CommonHeroExpSettle):
/// head, level and experience bar. RefreshHeroExp with a hero shows it as it is; with a
/// HeroExpSettleItemParameter it shows the experience the fight gave and runs the bar from the
/// hero before the fight to the hero after it, filling it once for every level gained.
/// </summary>
public class CommonHeroExpSettle : MonoBehaviour
{
    public delegate void VoidCallBack(CommonHeroExpSettle item);

    /// <summary>
    /// Seconds the bar takes for one stretch (to the end of a level, or to the final value).
    /// </summary>
    private const float BarTime = 0.3f;

    private UISprite qualityBoard;                      //品质框
    private UISprite heroBg;                            //品质背景
    private UISprite heroIcon;
    private UILabel levelLabel;
    private UISlider expSlider;                         //经验条
    private UILabel addExpLabel;                        //获得经验
    private GameObject levelUp;                         //升级标记

    private VoidCallBack onClickEvent;

    /// <summary>
    /// 创建英雄经验结算: a copy of CommonPanel/CommonHeroExpSettle under parent at scale; a click
    /// calls callBack with the item. Null when the prefab cannot be loaded.
    /// </summary>
    public static CommonHeroExpSettle Create(GameObject parent, Vector3 scale, VoidCallBack callBack = null)
    {
        GameObject obj = ResourcesLoader.Load<GameObject>("CommonPanel/CommonHeroExpSettle");
        if (obj == null)
        {
            Debug.LogError("ResourcesLoader.Load CommonPanel/CommonHeroExpSettle error");
            return null;
        }
        GameObject itemObj = NGUITools.AddChild(parent, obj);
        itemObj.transform.localScale = scale;
        CommonHeroExpSettle item = itemObj.AddComponent<CommonHeroExpSettle>();
        item.InitObject();
        item.onClickEvent = callBack;
        return item;
    }

    private void InitObject()
    {
        qualityBoard = GameUtils.FindDeepChild<UISprite>(gameObject, "QualityBoard", true);
        heroBg = GameUtils.FindDeepChild<UISprite>(gameObject, "HeroBg", true);
        heroIcon = GameUtils.FindDeepChild<UISprite>(gameObject, "HeroIcon", true);
        levelLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "LevelLabel", true);
        expSlider = GameUtils.FindDeepChild<UISlider>(gameObject, "ExpSlider", true);
        addExpLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "AddExpLabel", true);
        levelUp = GameUtils.FindDeepChild(gameObject, "LevelUp").gameObject;
        UIEventListener.Get(gameObject).onClick = ItemClick;
    }

    /// <summary>
    /// 刷新英雄经验: the hero as it stands, with no gain shown.
    /// </summary>
    public void RefreshHeroExp(msgHeroInfo info)
    {
        ShowHero(info);
        levelLabel.text = info.u_level.ToString();
        expSlider.value = ExpRatio(info);
        addExpLabel.gameObject.SetActive(false);
        levelUp.SetActive(false);
    }

    /// <summary>
    /// 刷新英雄经验变化: shows "+acquireExp" and runs the bar from the hero before the fight to the
    /// hero after it; the level mark shows when a level was gained.
    /// </summary>
    public void RefreshHeroExp(HeroExpSettleItemParameter parameter)
    {
        ShowHero(parameter.afterHeroInfo);
        addExpLabel.gameObject.SetActive(true);
        addExpLabel.text = "+" + parameter.acquireExp;
        StopAllCoroutines();
        StartCoroutine(DoExpAni(parameter.beforeHeroInfo, parameter.afterHeroInfo));
    }

    private IEnumerator DoExpAni(msgHeroInfo before, msgHeroInfo after)
    {
        uint level = before.u_level;
        levelLabel.text = level.ToString();
        levelUp.SetActive(false);
        float from = ExpRatio(before);
        expSlider.value = from;
        // Each level gained fills the bar to its end and starts it again from empty.
        while (level < after.u_level)
        {
            yield return StartCoroutine(MoveBar(from, 1f));
            level++;
            from = 0f;
            expSlider.value = 0f;
            levelLabel.text = level.ToString();
            levelUp.SetActive(true);
        }
        yield return StartCoroutine(MoveBar(from, ExpRatio(after)));
    }

    private IEnumerator MoveBar(float from, float to)
    {
        float time = 0f;
        while (time < BarTime)
        {
            time += Time.deltaTime;
            expSlider.value = Mathf.Lerp(from, to, time / BarTime);
            yield return null;
        }
        expSlider.value = to;
    }

    private void ShowHero(msgHeroInfo info)
    {
        HERO_INFO heroInfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(info.u_heroid);
        if (heroInfo == null)
        {
            return;
        }
        heroIcon.spriteName = heroInfo.icon;
        heroBg.spriteName = GameUtils.HeroBgSpriteName((uint)heroInfo.order);
        qualityBoard.spriteName = GameUtils.HeroOrderSpriteName((uint)heroInfo.order);
    }

    /// <summary>
    /// The part of the hero's level already gained: its experience over the experience the level
    /// needs (the hero level table); a full bar when the table has no need for the level.
    /// </summary>
    private float ExpRatio(msgHeroInfo info)
    {
        HEROLEVEL levelInfo = Singleton<ExcelReadManager>.Instance.GetHeroLevelByID(info.u_level);
        if (levelInfo == null || levelInfo.exp == 0)
        {
            return 1f;
        }
        return Mathf.Clamp01((float)info.u_exp / levelInfo.exp);
    }

    private void ItemClick(GameObject go)
    {
        if (onClickEvent != null)
        {
            onClickEvent(this);
        }
    }
}
