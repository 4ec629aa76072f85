/*
 * Fills one row of the joinable-guild list from a server guild record and drives its apply button.
 * Init must be called first: it finds the child widgets by name, then sets the button, icon, name,
 * level and member count.
 */
using CMD_PVPServer;
using UnityEngine;
using cylemex;

public class JoinInGuildItem : MonoBehaviour
{
    private UIButton applyforBtn;
    private UISprite guildIcon;
    private UILabel guildName;
    private UILabel guildPeople;
    private UILabel guildLevel;

    private msgUnionListInfo guildInfo;

    public void Init(msgUnionListInfo guildInfo)
    {
        this.guildInfo = guildInfo;
        InitObject();
        // A u_isapply of 1 shows the applied state, and any other value offers the apply action.
        SetApplyforBtn(guildInfo.u_isapply);

        IMAGE icon = Singleton<ExcelReadManager>.Instance.GetHeadImageByid(guildInfo.u_iconid);
        // With no matching icon entry, the sprite already on the prefab stays.
        if (icon != null)
        {
            guildIcon.spriteName = icon.path;
        }
        guildName.text = guildInfo.s_unionname;
        guildLevel.text = guildInfo.u_unionlevel.ToString();
        // The text after the slash is the value of setting row 72, for example 12/value for twelve
        // members.
        string guildPeopleSettingText = Singleton<ExcelReadManager>.Instance.GetSettingByID(72).value;
        guildPeople.text = string.Format("{0}/{1}", guildInfo.u_peoplenum, guildPeopleSettingText);
    }

    private void InitObject()
    {
        applyforBtn = transform.Find("ApplyforBtn").GetComponent<UIButton>();
        guildIcon = transform.Find("GuildIcon").GetComponent<UISprite>();
        guildName = transform.Find("GuildName").GetComponent<UILabel>();
        guildPeople = transform.Find("GuildPeople").GetComponent<UILabel>();
        guildLevel = transform.Find("GuildLevel").GetComponent<UILabel>();
    }

    private void SetApplyforBtn(uint isApply)
    {
        if (isApply == 1)
        {
            GameUtils.HighLightShow(applyforBtn.gameObject, "Common1_6");
            applyforBtn.GetComponentInChildren<UILabel>().text = Singleton<StringManager>.Instance.GetString("GuildLabel0");
        }
        else
        {
            // Only this branch passes OnApplyClick, so an already-applied row gets no click
            // handler here.
            GameUtils.HighLightShow(applyforBtn.gameObject, "Common1_2", OnApplyClick);
            applyforBtn.GetComponentInChildren<UILabel>().text = Singleton<StringManager>.Instance.GetString("GuildLabel1");
        }
    }

    private void OnApplyClick()
    {
        // The button switches to the applied state only inside the callback, not when the request
        // is sent.
        MainCtroller._instance.guildManager.RequestJoinGuild(guildInfo.u_unionid, () =>
        {
            SetApplyforBtn(1);
        });
    }
}
