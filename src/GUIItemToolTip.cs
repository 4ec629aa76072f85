using cylemex;
using UnityEngine;

/// <summary>
/// Tip of one item of the item table: its quality frame and icon, its name in its quality colour
/// and its description. GUIToolTipManager.ShowItemToolTip keeps one under the UI root, calling
/// Init and then InitShowInfoPopup on every show; a tap on FadeBG, the screen around the tip,
/// hides it.
/// </summary>
public class GUIItemToolTip : MonoBehaviour
{
    private GameObject mFadeBG;
    private UISprite mQuality;      // 品质框
    private UISprite mIcon;         // 物品图标
    private UILabel mName;          // 物品名称
    private UILabel mDes;           // 物品描述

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
        mQuality = GameUtils.FindDeepChild<UISprite>(gameObject, "Quality", true);
        mIcon = GameUtils.FindDeepChild<UISprite>(gameObject, "Icon", true);
        mName = GameUtils.FindDeepChild<UILabel>(gameObject, "Name", true);
        mDes = GameUtils.FindDeepChild<UILabel>(gameObject, "Des", true);
        UIEventListener.Get(mFadeBG).onClick = OnFadeBGClicked;
    }

    /// <summary>
    /// Fills the tip from the item table row of itemID; an id the table lacks hides the tip.
    /// </summary>
    public void InitShowInfoPopup(uint itemID)
    {
        GOODSITEM_INFO info = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(itemID);
        if (info == null)
        {
            gameObject.SetActive(false);
            return;
        }
        mQuality.spriteName = GameUtils.QualitySpriteNameById(info.ID);
        mIcon.spriteName = info.icon;
        mName.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(info.name_str);
        mName.color = GameUtils.ItemQualityColor(info.order);
        mDes.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(info.desc);
    }

    /// <summary>
    /// Only hides the tip, so the manager shows the same object again next time.
    /// </summary>
    private void OnFadeBGClicked(GameObject go)
    {
        gameObject.SetActive(false);
    }
}
