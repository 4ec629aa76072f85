using cylemex;
using PublicMessage;
using UnityEngine;

/// <summary>
/// 通用英雄头像: the head of an owned hero (quality frame and background, icon, level) on the
/// CommonPanel/CommonIconItem prefab, as the team slots of the combat select panel show it, with
/// a short effect played when it joins a slot.
/// </summary>
public class CommonIconItem : MonoBehaviour
{
    public delegate void VoidCallBack(CommonIconItem item);

    /// <summary>
    /// How long the join effect stays on, in seconds.
    /// </summary>
    private const float EffectTime = 1f;

    /// <summary>
    /// The owned hero shown.
    /// </summary>
    public msgHeroInfo mServerHeroInfo;
    /// <summary>
    /// The table row of the hero shown; null until Refresh, or for an id missing from the table.
    /// </summary>
    public HERO_INFO HeroInfo { get; private set; }

    private UISprite qualityBoard;                      //品质框
    private UISprite heroBg;                            //品质背景
    private UISprite heroIcon;
    private UILabel levelLabel;
    private GameObject effect;                          //上阵特效

    private bool clickable;
    private VoidCallBack onClickEvent;

    /// <summary>
    /// 创建英雄头像: a copy of CommonPanel/CommonIconItem under parent, at pos and scale. When
    /// clickable is set a click calls callBack with the icon. Null when the prefab cannot be loaded.
    /// </summary>
    public static CommonIconItem Create(GameObject parent, Vector3 pos, Vector3 scale, bool clickable = false, VoidCallBack callBack = null)
    {
        GameObject obj = ResourcesLoader.Load<GameObject>("CommonPanel/CommonIconItem");
        if (obj == null)
        {
            Debug.LogError("ResourcesLoader.Load CommonPanel/CommonIconItem error");
            return null;
        }
        GameObject iconObj = NGUITools.AddChild(parent, obj);
        iconObj.transform.localPosition = pos;
        iconObj.transform.localScale = scale;
        CommonIconItem item = iconObj.AddComponent<CommonIconItem>();
        item.InitObject();
        item.clickable = clickable;
        item.onClickEvent = callBack;
        return item;
    }

    private void InitObject()
    {
        qualityBoard = GameUtils.FindDeepChild<UISprite>(gameObject, "QualityBoard", true);
        heroBg = GameUtils.FindDeepChild<UISprite>(gameObject, "HeroBg", true);
        heroIcon = GameUtils.FindDeepChild<UISprite>(gameObject, "HeroIcon", true);
        levelLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "LevelLabel", true);
        effect = GameUtils.FindDeepChild(gameObject, "Effect").gameObject;
        UIEventListener.Get(gameObject).onClick = ItemClick;
    }

    /// <summary>
    /// 刷新英雄头像 from an owned hero.
    /// </summary>
    public void Refresh(msgHeroInfo info)
    {
        mServerHeroInfo = info;
        HeroInfo = ExcelReadManager.Instance.GetHeroInfoByID(info.u_heroid);
        levelLabel.text = info.u_level.ToString();
        if (HeroInfo == null)
        {
            return;
        }
        heroIcon.atlas = ResourcesLoader.Load<GameObject>("Atlas/HeroIcon").GetComponent<UIAtlas>();
        heroIcon.spriteName = HeroInfo.icon;
        heroBg.spriteName = GameUtils.HeroBgSpriteName((uint)HeroInfo.order);
        qualityBoard.spriteName = GameUtils.HeroOrderSpriteName((uint)HeroInfo.order);
    }

    /// <summary>
    /// 播放上阵特效: turns the effect on from its start and off again after EffectTime.
    /// </summary>
    public void StartEffect()
    {
        CancelInvoke("StopEffect");
        effect.SetActive(false);
        effect.SetActive(true);
        Invoke("StopEffect", EffectTime);
    }

    private void StopEffect()
    {
        effect.SetActive(false);
    }

    private void ItemClick(GameObject go)
    {
        if (clickable && onClickEvent != null)
        {
            onClickEvent(this);
        }
    }
}
