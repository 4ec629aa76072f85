using PublicMessage;

/// <summary>
/// One hero of a UICommonHeroItemGrid. The grid and its callers tell entries apart by the hero's
/// unique id (GetID); index is the place in the list the screen built, which Reposition(true, …)
/// restores. isRefreshItemShade is the shaded (chosen) state of a card that uses the shade, kept
/// here so a redrawn or reused card shows it again.
/// </summary>
public class UICommonHeroData : BaseData
{
    public msgHeroInfo heroInfo;
    public int index;
    public float scale;
    /// <summary>
    /// The card uses its shade to mark a chosen hero.
    /// </summary>
    public bool isShade;
    /// <summary>
    /// The card writes the hero's devour count beside the level.
    /// </summary>
    public bool isShowDevour;
    /// <summary>
    /// A click also shows the hero's tip.
    /// </summary>
    public bool isShowTip;
    public UICommonHeroItem.VoidCallBack callBack;
    public bool isRefreshItemShade;

    public UICommonHeroData(int index, float scale, bool isShade, UICommonHeroItem.VoidCallBack callBack, bool isShowDevour = false, bool isShowTip = false)
    {
        this.index = index;
        this.scale = scale;
        this.isShade = isShade;
        this.callBack = callBack;
        this.isShowDevour = isShowDevour;
        this.isShowTip = isShowTip;
    }

    public override ulong GetID()
    {
        return heroInfo != null ? heroInfo.u_uniqueid : 0;
    }
}
