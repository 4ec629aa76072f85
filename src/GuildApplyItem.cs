/*
 * One row in a guild's join-request list. StartInit takes a msgUnionMember and fills the name,
 * avatar and state. It then wires the agree and reject buttons and a tap on the row to guild
 * manager requests for that member's user id.
 */
using UnityEngine;

/// <summary>
/// 工会申请item
/// </summary>
public class GuildApplyItem : MonoBehaviour
{
    private UILabel applyName;               //申请人名字
    private GameObject applyIconPar;         //头像父物体
    private UILabel applyState;              //申请人状态
    private UIButton agreeBtn;               //同意按钮
    private UIButton rejectBtn;              //拒绝按钮
    private CMD_PVPServer.msgUnionMember memberData;

    public void StartInit(object data)
    {
        if (data == null)
        {
            return;
        }

        // A null data leaves the row unfilled and unbound; any other object must be a
        // msgUnionMember or the cast throws.
        memberData = (CMD_PVPServer.msgUnionMember)data;
        InitObject();
        CommonPlayerIcon icon = CommonPlayerIcon.Create(applyIconPar,Vector3.zero,new Vector3(0.55f,0.55f,0.55f));
        icon.Refresh(memberData);
        applyName.text = memberData.s_nickname;
        // The state text depends on the timestamps: a logout time at or after the login time picks
        // GuildLabel2, otherwise GuildLabel3.
        if(memberData.u_logouttime >= memberData.u_logintime)
        {
            applyState.text = Singleton<StringManager>.Instance.GetString("GuildLabel2");
        }
        else
        {
            applyState.text = Singleton<StringManager>.Instance.GetString("GuildLabel3");
        }
    }
    
    void InitObject()
    {
        applyName = transform.Find("Name").GetComponent<UILabel>();
        applyIconPar = transform.Find("IconPar").gameObject;
        applyState = transform.Find("State").GetComponent<UILabel>();
        agreeBtn = transform.Find("AgreeBtn").GetComponent<UIButton>();
        rejectBtn = transform.Find("RejectBtn").GetComponent<UIButton>();
        UIEventListener.Get(gameObject).onClick = OnItemClick;
        // Agree and reject send the same RequestJoinOperate call, with operate 1 and 0
        // respectively.
        agreeBtn.onClick.Add(new EventDelegate(delegate () { MemberOperateClick(1); }));
        rejectBtn.onClick.Add(new EventDelegate(delegate () { MemberOperateClick(0); }));
    }

    void MemberOperateClick(uint operate)
    {
        MainCtroller._instance.guildManager.RequestJoinOperate(memberData.u_userid, operate);
    }

    void OnItemClick(GameObject go)
    {
        MainCtroller._instance.guildManager.RequestQueryUserBrief(memberData.u_userid);
    }
}
