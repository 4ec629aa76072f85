/*
 * Displays one guild buff row: icon, localized name and description, a lock mask and an activate
 * button. StartInit caches the child widgets and wires both click handlers once, and Refresh then
 * fills them from a GuildBuffInfoData. Clicking activate sends a buff operation request when the
 * grade check passes, and shows an alert otherwise.
 */
using UnityEngine;

public class GuildBuffInfoItem : UICustomGridItem
{
    private UISprite icon;
    private UILabel itemName;
    private UILabel des;
    private GameObject mask;
    private GameObject select;
    private UIButton openBuff;
    private GuildBuffInfoData infoData;

    public void StartInit()
    {
        icon = transform.Find("Icon").GetComponent<UISprite>();
        itemName = transform.Find("Name").GetComponent<UILabel>();
        des = transform.Find("Des").GetComponent<UILabel>();
        select = transform.Find("Select").gameObject;
        mask = transform.Find("Mask").gameObject;
        openBuff = transform.Find("OpenBuff").GetComponent<UIButton>();
        EventDelegate.Add(openBuff.onClick, OnOpenBuffClick);
        UIEventListener.Get(mask).onClick = OnMaskClick;
    }

    public override void Refresh(object data)
    {
        // The same data object means nothing changed, so the row is not redrawn.
        if (data == infoData)
            return;
        infoData = (GuildBuffInfoData)data;

        icon.spriteName = infoData.buffInfo.icon;
        itemName.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(infoData.buffInfo.name_str);
        // The localized description is a format string whose first placeholder receives the buff's
        // buffup value.
        des.text = string.Format(Singleton<ExcelReadManager>.Instance.GetTextStringByKey(infoData.buffInfo.name_discrb), infoData.buffInfo.buffup);

        // The mask is shown when isLocked is true and hidden otherwise, and clicking it explains
        // the required level.
        if (infoData.isLocked)
            mask.SetActive(true);
        else
            mask.SetActive(false);

        // An already open buff hides the activate button.
        if (infoData.isOpen)
            openBuff.gameObject.SetActive(false);
        else
            openBuff.gameObject.SetActive(true);
    }

    public void OnOpenBuffClick()
    {
        // The request for this buff's ID goes out only if HaveGrade(15u) passes; otherwise an
        // alert is shown instead.
        if (MainCtroller._instance.guildManager.HaveGrade(15u))
            MainCtroller._instance.guildManager.RequestGuildBuffOperate((uint)infoData.GetID(), 1);
        else
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("GuildBuffAlert_0"), 1.5f, 20);
    }

    public void OnMaskClick(GameObject go)
    {
        // The buff's level is formatted into the alert text.
        Singleton<AlertManager>.Instance.DelayAlert(string.Format(Singleton<StringManager>.Instance.GetString("GuildBuilding_0"), infoData.buffInfo.level), 1.5f, 20);
    }
}
