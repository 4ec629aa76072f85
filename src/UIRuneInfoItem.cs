/*
 * Represents one rune entry as a grid cell and draws it. UIRuneInfoItemData carries the item
 * message plus display options: scale, shade flag and click callback. UIRuneInfoItem binds that
 * data to sprites and a label. Init must run before Refresh, because Refresh uses the widgets Init
 * caches. Refresh looks up table info by u_itemid, then RefreshItemInfo sets quality, icon, level
 * text and shade.
 */
using UnityEngine;

public class UIRuneInfoItemData : BaseData
{
    private PublicMessage.msgItemInfo mRuneDataInfo;
    private int index;
    public System.Action<UIRuneInfoItem> action;
    public float scale;
    public bool isShowShade;
    public bool isRefreshItemShade;

    public UIRuneInfoItemData(PublicMessage.msgItemInfo data, int index,float scale = 1f, bool isShowShade = false, System.Action<UIRuneInfoItem> action = null)
    {
        mRuneDataInfo = data;
        this.scale = scale;
        this.isShowShade = isShowShade;
        this.index = index;
        this.action = action;
    }

    public int GetIndex()
    {
        return index;
    }

    public override ulong GetID()
    {
        // Falls back to 0 when the item info passed in was null.
        if (mRuneDataInfo != null)
            return mRuneDataInfo.u_uniqueid;
        return 0;
    }

    public PublicMessage.msgItemInfo GetItemInfo()
    {
        return mRuneDataInfo;
    }
}

public class UIRuneInfoItem : UICustomGridItem
{
    private UIRuneInfoItemData mData;
    private cylemex.GOODSITEM_INFO mRuneItemInfo;
    private PublicMessage.msgItemInfo mRuneDataInfo;
    private UISprite mBg;
    private UISprite mQuality;
    private UISprite mIcon;
    private UILabel mLevelLabel;
    private UISprite mFadeBG;

    private System.Action<UIRuneInfoItem> action;
    
    internal void Init(GameObject obj)
    {
        mBg = obj.GetComponent<UISprite>();
        mQuality = GameUtils.FindDeepChild<UISprite>(obj, "Quality", true);
        mIcon = GameUtils.FindDeepChild<UISprite>(obj, "Icon", true);
        mLevelLabel = GameUtils.FindDeepChild<UILabel>(obj, "LevelLabel", true);
        mFadeBG = GameUtils.FindDeepChild<UISprite>(obj, "FadeBG", true);
        // Registers the click on this component's own gameObject, not obj; the grid calls Init
        // with the object the component was added to, so both are the same.
        UIEventListener.Get(gameObject).onClick = ItemClick;
    }

    public override void Refresh(object data)
    {
        // Reference check: handing in the same data object again skips the whole refresh, so later
        // edits to its fields are not redrawn by this call.
        if (data == mData)
            return;

        mData = (UIRuneInfoItemData)data;
        // Z stays 1, so scale 0.8 gives (0.8, 0.8, 1).
        transform.localScale = new Vector3(mData.scale, mData.scale, 1);
        mRuneDataInfo = mData.GetItemInfo();
        // mRuneDataInfo is dereferenced here, so the data must carry non-null item info.
        mRuneItemInfo = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(mRuneDataInfo.u_itemid);
        action = mData.action;
        RefreshItemInfo();
    }

    private void RefreshItemInfo()
    {
        mQuality.spriteName = GameUtils.RuneOrderSpriteName(mRuneItemInfo.order);
        mIcon.spriteName = mRuneItemInfo.icon;
        mLevelLabel.text = mRuneDataInfo.u_level.ToString();
        // SetActive is called only when the shade state actually differs.
        if(mFadeBG.gameObject.activeSelf != mData.isShowShade)
            mFadeBG.gameObject.SetActive(mData.isShowShade);
    }

    public void RefreshFadeBg(bool isShow)
    {
        // Changes only the visible shade; mData.isShowShade keeps its value, so GetFadeBg can
        // report something other than what is shown.
        mFadeBG.gameObject.SetActive(isShow);
    }

    public PublicMessage.msgItemInfo GetRuneDataInfo()
    {
        return mRuneDataInfo;
    }

    public cylemex.GOODSITEM_INFO GetRuneItemInfo()
    {
        return mRuneItemInfo;
    }

    public bool GetFadeBg()
    {
        return mData.isShowShade;
    }

    public UIRuneInfoItemData GetRuneData()
    {
        return mData;
    }

    private void ItemClick(GameObject go)
    {
        if (action != null)
            action(this);
    }
}
