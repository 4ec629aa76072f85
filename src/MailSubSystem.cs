/*
 * Keeps the client's mail list and talks to the server through message group 212. Init must run
 * first so the add-mail notification (3) and the operate reply (2) reach their handlers. Operate
 * requests go out as message 1; the reply updates the matching cached mail and then calls
 * RefreshMailAction. RefreshDes drives the detail view, and RedRefresh reports whether any mail
 * still matches its attention rule.
 */
using System.IO;
using CMD_GameServer;
using System.Collections.Generic;
using ProtoBuf;

public class MailSubSystem
{
    public System.Action<msgEmailInfo> RefreshDesAction;
    public System.Action<ulong, enumMailOperateType> RefreshMailAction;
    public ulong curMailID;
    public List<msgEmailInfo> mMailInfo = new List<msgEmailInfo>();

    internal void Init()
    {
        Globals.Instance.CliSession.Register(212, 2, HandleQueryEmailInfo);
        Globals.Instance.CliSession.Register(212, 3, HandleAddEmailInfo);
    }

    void HandleAddEmailInfo(MemoryStream stream)
    {
        CMD_GS_S_AddMailNtf reply = Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_AddMailNtf), stream) as CMD_GS_S_AddMailNtf;
        // Each notification replaces the whole cached list rather than appending to it.
        mMailInfo.Clear();
        mMailInfo.AddRange(reply.mali_list);
    }


    public void RequestQueryEmailInfo(ulong mailID, enumMailOperateType type)
    {
        CMD_GS_C_OperateMailReq request = new CMD_GS_C_OperateMailReq();
        request.mail_id = mailID;
        request.type = type;

        if (Globals.Instance.CliSession.SendPacket(212, 1, request))
        { }
    }

    void HandleQueryEmailInfo(MemoryStream stream)
    {
        CMD_GS_S_OperateMailAck reply = Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_OperateMailAck), stream) as CMD_GS_S_OperateMailAck;
        if (reply.u_errorcode != 0)
        {
            AlertManager.Instance.DelayAlert(StringManager.Instance.GetServerString("ESessionError_" + reply.u_errorcode), 1.5f, 20);
            return;
        }

        // A mail id of ulong.MaxValue acts as every mail, and all cached entries are set to
        // MailState_Get. A specific id not found in the cache changes nothing but still triggers
        // the refresh callback below.
        if (reply.mail_id != ulong.MaxValue)
        {
            msgEmailInfo info = mMailInfo.Find(p => p.u_emailid == reply.mail_id);
            if (info != null)
            {
                switch (reply.type)
                {
                    case enumMailOperateType.MailOperateType_Delete:
                        mMailInfo.Remove(info);
                        break;
                    case enumMailOperateType.MailOperateType_GetAttach:
                        info.u_state = enumMailState.MailState_Get;
                        break;
                    case enumMailOperateType.MailOperateType_Read:
                        info.u_state = enumMailState.MailState_Read;
                        break;
                }
            }
        }
        else
        {
            for (int i = 0; i < mMailInfo.Count; i++)
            {
                mMailInfo[i].u_state = enumMailState.MailState_Get;
            }
        }

        RefreshMailAction.Invoke(reply.mail_id, reply.type);
    }

    public void RefreshDes(GUIMailData data)
    {
        // Only mail in MailState_Unknown sends a Read request; the detail view is refreshed at
        // once with the cached info, not after the reply.
        if (data.mEmailInfo.u_state == enumMailState.MailState_Unknown)
            RequestQueryEmailInfo(data.mEmailInfo.u_emailid, enumMailOperateType.MailOperateType_Read);

        RefreshDesAction.Invoke(data.mEmailInfo);
    }

    internal bool RedRefresh()
    {
        for (int i = 0; i < mMailInfo.Count; i++)
        {
            msgEmailInfo temp = mMailInfo[i];
            // && binds tighter than ||, so a mail counts if it is in MailState_Unknown with no
            // award, or if it has an award and is not yet MailState_Get.
            if (temp.u_state == enumMailState.MailState_Unknown && temp.awards.u_has_award == 0 || temp.awards.u_has_award > 0 && temp.u_state != enumMailState.MailState_Get)
                return true;
        }
        return false;
    }
}
