using cylemex;
using PublicMessage;

/// <summary>
/// One hero of the combat select grid: the owned hero (heroHeadInfo), its table row (heroInfo)
/// and its marks. Each mode of the select panel keeps its own selected flag, and selectType tells
/// which one the item shows. isSameType marks a hero that clashes with a selected one (same id or
/// same mutex group); isJiBan one whose mutex group the fetters hold.
/// </summary>
public class CombatSelectItemData : BaseData
{
    public HERO_INFO heroInfo;
    public msgHeroInfo heroHeadInfo;
    public SelectPanelType selectType;

    public bool isSameType;
    public bool isJiBan;

    public bool isCombatSelected;
    public bool isHangSelected;
    public bool isSkinSelected;
    public bool isCopySelected;
    public bool isPVPDefSelected;
    public bool isPVPAtkSelected;

    public CombatSelectItemData(HeroInfoData data)
    {
        heroInfo = data.heroInfo;
        heroHeadInfo = data.info;
    }

    public override ulong GetID()
    {
        return heroHeadInfo.u_uniqueid;
    }
}
