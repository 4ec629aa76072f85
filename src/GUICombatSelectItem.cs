using UnityEngine;

/// <summary>
/// One hero of GUICombatSelectGrid (prefab CombatPanel/GUICombatSelectItem): the hero's head
/// (quality frame and background, icon, career, level) with three marks: Selected when the hero is
/// in the team of the panel's mode, SameType (greyed) when it clashes with a team member, JiBan
/// (locked) when the fetters hold its mutex group.
/// </summary>
public class GUICombatSelectItem : UICustomGridItem
{
    public CombatSelectItemData Data;

    private UISprite qualityBoard;                      //品质框
    private UISprite heroBg;                            //品质背景
    private UISprite heroIcon;
    private UISprite career;                            //职业
    private UILabel levelLabel;
    private GameObject selected;                        //已上阵
    private GameObject sameType;                        //同名英雄已上阵
    private GameObject jiBan;                           //羁绊锁定

    private bool isInit;

    public override void Refresh(object data)
    {
        InitObject();
        Data = (CombatSelectItemData)data;
        levelLabel.text = Data.heroHeadInfo.u_level.ToString();
        if (Data.heroInfo != null)
        {
            heroIcon.spriteName = Data.heroInfo.icon;
            heroBg.spriteName = GameUtils.HeroBgSpriteName((uint)Data.heroInfo.order);
            qualityBoard.spriteName = GameUtils.HeroOrderSpriteName((uint)Data.heroInfo.order);
            career.spriteName = GameUtils.HeroCareerSpriteName((uint)Data.heroInfo.career);
        }
        SetSelectedHead(IsSelected());
        sameType.SetActive(Data.isSameType);
        jiBan.SetActive(Data.isJiBan);
    }

    /// <summary>
    /// Shows or hides the in-team mark at once, before the grid is shown again.
    /// </summary>
    public void SetSelectedHead(bool isSelected)
    {
        InitObject();
        selected.SetActive(isSelected);
    }

    private void InitObject()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        qualityBoard = GameUtils.FindDeepChild<UISprite>(gameObject, "QualityBoard", true);
        heroBg = GameUtils.FindDeepChild<UISprite>(gameObject, "HeroBg", true);
        heroIcon = GameUtils.FindDeepChild<UISprite>(gameObject, "HeroIcon", true);
        career = GameUtils.FindDeepChild<UISprite>(gameObject, "Career", true);
        levelLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "LevelLabel", true);
        selected = GameUtils.FindDeepChild(gameObject, "Selected").gameObject;
        sameType = GameUtils.FindDeepChild(gameObject, "SameType").gameObject;
        jiBan = GameUtils.FindDeepChild(gameObject, "JiBan").gameObject;
    }

    /// <summary>
    /// The selected flag of the panel's mode; Combat, GuildBoss and GuildCopy share
    /// isCombatSelected, as the select panel sets it.
    /// </summary>
    private bool IsSelected()
    {
        switch (Data.selectType)
        {
            case SelectPanelType.MapHang:
                return Data.isHangSelected;
            case SelectPanelType.SkinTower:
                return Data.isSkinSelected;
            case SelectPanelType.Copy:
                return Data.isCopySelected;
            case SelectPanelType.PVPAtk:
                return Data.isPVPAtkSelected;
            case SelectPanelType.PVPDef:
                return Data.isPVPDefSelected;
            default:
                return Data.isCombatSelected;
        }
    }
}
