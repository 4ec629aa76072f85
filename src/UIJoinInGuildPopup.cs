using System.Collections.Generic;
using CMD_PVPServer;
using cylemex;
using UnityEngine;

/// <summary>
/// For a player in no guild: the guilds to join (a JoinInGuildItem each, whose button applies), a
/// search by name or id, and the page that founds a guild (name, emblem picked in UIGuildIconPopUP,
/// notice). Opened with the list (List&lt;msgUnionListInfo&gt;); a search's answer comes as
/// EventId.RefreshGuildList. Once the player has a guild (founded, or taken in at once) the popup
/// closes and the guild screen opens.
/// </summary>
public class UIJoinInGuildPopup : GUIPopupBase
{
    /// <summary>
    /// IMAGE type of the guild emblems, as UIGuildIconPopUP lists them.
    /// </summary>
    private const uint GuildIconType = 3;

    private UIButton backBtn;
    private UIGrid guildGrid;
    private GameObject joinInGuildItem;
    private UILabel noGuildLabel;
    private UIInput searchInput;
    private UIButton searchBtn;
    private UIButton createBtn;

    private GameObject createPage;
    private UIInput nameInput;
    private UIInput noticeInput;
    private UISprite createIcon;
    private UIButton confirmBtn;
    private UIButton cancelBtn;

    private uint iconID;
    private bool isClosing;

    public override void OnInit(object message = null)
    {
        List<msgUnionListInfo> guildList = message as List<msgUnionListInfo>;
        InitObject();
        EventBind();
        Singleton<EventManager>.Instance.AddEventListener<List<msgUnionListInfo>>(EventId.RefreshGuildList, RefreshGuildList);
        Singleton<EventManager>.Instance.AddEventListener(EventId.RefreshGuildMember, OnGuildInfo);

        // The first emblem until the player picks one.
        List<IMAGE> icons = Singleton<ExcelReadManager>.Instance.GetHeadImageByType(GuildIconType);
        if (icons.Count > 0)
        {
            SetIcon(icons[0]);
        }
        createPage.SetActive(false);
        RefreshGuildList(guildList ?? new List<msgUnionListInfo>());
    }

    private void InitObject()
    {
        backBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn", true);
        guildGrid = transform.Find("GuildScroll/Grid").GetComponent<UIGrid>();
        joinInGuildItem = ResourcesLoader.Load<GameObject>("GuildPanel/JoinInGuildItem");
        noGuildLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "NoGuildLabel", true);
        searchInput = GameUtils.FindDeepChild<UIInput>(gameObject, "SearchInput", true);
        searchBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "SearchBtn", true);
        createBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "CreateBtn", true);

        createPage = transform.Find("CreatePage").gameObject;
        nameInput = GameUtils.FindDeepChild<UIInput>(createPage, "NameInput", true);
        noticeInput = GameUtils.FindDeepChild<UIInput>(createPage, "NoticeInput", true);
        createIcon = GameUtils.FindDeepChild<UISprite>(createPage, "GuildIcon", true);
        confirmBtn = GameUtils.FindDeepChild<UIButton>(createPage, "ConfirmBtn", true);
        cancelBtn = GameUtils.FindDeepChild<UIButton>(createPage, "CancelBtn", true);
    }

    private void EventBind()
    {
        EventDelegate.Add(backBtn.onClick, DoClose);
        EventDelegate.Add(searchBtn.onClick, OnSearchClick);
        EventDelegate.Add(createBtn.onClick, OnCreateClick);
        EventDelegate.Add(confirmBtn.onClick, OnConfirmClick);
        EventDelegate.Add(cancelBtn.onClick, OnCancelClick);
        UIEventListener.Get(createIcon.gameObject).onClick = OnIconClick;
    }

    /// <summary>
    /// One row per guild, in the server's order.
    /// </summary>
    private void RefreshGuildList(List<msgUnionListInfo> guildList)
    {
        NGUITools.DestroyChildren(guildGrid.transform);
        for (int i = 0; i < guildList.Count; i++)
        {
            GameObject go = NGUITools.AddChild(guildGrid.gameObject, joinInGuildItem);
            go.name = guildList[i].u_unionid.ToString();
            JoinInGuildItem item = go.AddComponent<JoinInGuildItem>();
            item.Init(guildList[i]);
        }
        noGuildLabel.text = guildList.Count == 0 ? Singleton<StringManager>.Instance.GetString("NoGuildLabel") : string.Empty;
        guildGrid.repositionNow = true;
    }

    /// <summary>
    /// An empty search asks for the list of guilds again.
    /// </summary>
    private void OnSearchClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        MainCtroller._instance.guildManager.RequestSearchGuild(searchInput.value.Trim());
    }

    private void OnCreateClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        createPage.SetActive(true);
    }

    private void OnCancelClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        createPage.SetActive(false);
    }

    private void OnIconClick(GameObject go)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        UIGuildIconParameter parameter = new UIGuildIconParameter();
        parameter.initId = iconID;
        parameter.callBack = SetIcon;
        GUIPopupManager.Instance.CreatePopup<UIGuildIconPopUP>(null, parameter);
    }

    private void SetIcon(IMAGE icon)
    {
        iconID = icon.id;
        createIcon.spriteName = icon.path;
    }

    /// <summary>
    /// A guild needs a name; the server judges the rest.
    /// </summary>
    private void OnConfirmClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        string guildName = nameInput.value.Trim();
        if (string.IsNullOrEmpty(guildName))
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("GuildCreate_0"), 1.5f, 20);
            return;
        }
        MainCtroller._instance.guildManager.RequestCreateGuild(guildName, iconID, noticeInput.value.Trim());
    }

    /// <summary>
    /// The guild info came: with a guild now, this popup gives way to the guild screen.
    /// </summary>
    private void OnGuildInfo()
    {
        msgUnionInfo guildInfo = MainCtroller._instance.guildManager.guildInfo;
        if (guildInfo == null || isClosing)
        {
            return;
        }
        isClosing = true;
        DoClose();
        GameUIManager.mInstance.ChangeSession<UIGuildPanel>(null, true, guildInfo);
    }

    public override void PreClose()
    {
        Singleton<EventManager>.Instance.RemoveEventListener<List<msgUnionListInfo>>(EventId.RefreshGuildList, RefreshGuildList);
        Singleton<EventManager>.Instance.RemoveEventListener(EventId.RefreshGuildMember, OnGuildInfo);
    }
}
