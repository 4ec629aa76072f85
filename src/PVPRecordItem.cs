using UnityEngine;
using CMD_PVPServer;

/// <summary>
/// One arena fight of the records: the rival, whether the player won, the player's rank after it,
/// how long ago it was, and buttons to replay it and to show its heroes' figures
/// (GUIPVPAnalysisPopUp). The player's side is the attacking one (u_side 1) when u_isatk is 1; the
/// fight is won when a hero of that side is left standing.
/// </summary>
public class PVPRecordItem : MonoBehaviour
{
    private UILabel mNameLabel;
    private UILabel mResultLabel;
    private UILabel mRankLabel;
    private UILabel mTimeLabel;
    private CommonPlayerIcon mIcon;
    private msgFightRecord mRecord;

    public void Init()
    {
        mNameLabel = transform.Find("NameLabel").GetComponent<UILabel>();
        mResultLabel = transform.Find("ResultLabel").GetComponent<UILabel>();
        mRankLabel = transform.Find("RankLabel").GetComponent<UILabel>();
        mTimeLabel = transform.Find("TimeLabel").GetComponent<UILabel>();
        mIcon = CommonPlayerIcon.Create(transform.Find("IconBar").gameObject, Vector3.zero, Vector3.one * 0.7f);
        UIEventListener.Get(transform.Find("ReplayBtn").gameObject).onClick = OnReplayClicked;
        UIEventListener.Get(transform.Find("AnalysisBtn").gameObject).onClick = OnAnalysisClicked;
    }

    public void Refresh(msgFightRecord record)
    {
        mRecord = record;
        mNameLabel.text = record.s_nickname;
        PublicMessage.msgUserBriefInfo rival = new PublicMessage.msgUserBriefInfo();
        rival.head_id = record.u_headid;
        rival.head_frame_id = record.u_headframe;
        rival.level = record.u_level;
        mIcon.Refresh(rival);
        mResultLabel.text = Singleton<StringManager>.Instance.GetString(IsWin(record) ? "PVP_Win" : "PVP_Lose");
        mRankLabel.text = record.u_newrank.ToString();
        long ago = (long)GameUtils.GetNowServerTime() - (long)record.u_collecttime;
        mTimeLabel.text = GameUITools.FormatPvpRecordTime((int)Mathf.Max(ago, 1));
    }

    public static bool IsWin(msgFightRecord record)
    {
        uint side = record.u_isatk == 1 ? 1u : 2u;
        for (int i = 0; i < record.m_herofightdata.Count; i++)
        {
            if (record.m_herofightdata[i].u_side == side && record.m_herofightdata[i].d_lefthp > 0)
            {
                return true;
            }
        }
        return false;
    }

    private void OnReplayClicked(GameObject go)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        GUIPopupManager.Instance.ClosePopUp<GUIPVPRecordPopUp>("GUIPVPRecordPopUp");
        LocalPlayer.mInstance.mPVPSubSystem.RequestQueryFightInfo(mRecord.u_datauniqueid, mRecord.u_isatk == 1);
    }

    private void OnAnalysisClicked(GameObject go)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        GUIPopupManager.Instance.CreatePopup<GUIPVPAnalysisPopUp>(null, mRecord);
    }
}
