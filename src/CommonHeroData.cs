using PublicMessage;

/// <summary>
/// 通用英雄子项的数据: the hero a CommonHeroItem shows in a grid, and how it shows it.
/// </summary>
public class CommonHeroData : BaseData
{
    public msgHeroInfo msgHero;
    /// <summary>
    /// Private, so it can only be read through GetID, which the grid uses to tell entries apart.
    /// </summary>
    private uint index;
    public float scale;
    /// <summary>
    /// Called with the item on each click.
    /// </summary>
    public CommonHeroItem.VoidCallBack callBack;
    /// <summary>
    /// A click also shows the hero's tip.
    /// </summary>
    public bool isShowTip;
    public bool isSelect;
    /// <summary>
    /// Set this to force a redraw of the same data object; Refresh clears it again after drawing.
    /// </summary>
    public bool isRefresh;
    /// <summary>
    /// Show the "on a team" mark when the hero is on one.
    /// </summary>
    public bool isShowHavePlay;
    /// <summary>
    /// Written by the item when it draws msgHero: true when the hero is on no team, in no fetter
    /// and wears no equipment and no rune, so it may be used up (decomposed, spent as material).
    /// </summary>
    public bool isCanDecompose;

    public CommonHeroData(uint index, float scale = 1f, CommonHeroItem.VoidCallBack callBack = null, bool isShowTip = false)
    {
        this.index = index;
        this.scale = scale;
        this.callBack = callBack;
        this.isShowTip = isShowTip;
    }

    public override ulong GetID()
    {
        return index;
    }
}
