using UnityEngine;

/// <summary>
/// Arena win: the rank before the fight and the rank now, from the arena info that the attack
/// reply brought. Its button goes back to the main screen and opens the arena again.
/// </summary>
public class GUIPVPSuccessPanel : GameUISession
{
    private UILabel mOldRank;
    private UILabel mNewRank;
    private UISprite mSure;

    protected override void OnPostLoadGUI(object data = null)
    {
        mOldRank = transform.Find("Rank/OldRank").GetComponent<UILabel>();
        mNewRank = transform.Find("Rank/NewRank").GetComponent<UILabel>();
        mSure = transform.Find("Sure").GetComponent<UISprite>();

        CMD_PVPServer.msgArenaInfo pvpInfo = LocalPlayer.mInstance.mPVPSubSystem.mPVPInfo;
        if (pvpInfo != null)
        {
            mOldRank.text = pvpInfo.u_lastrank.ToString();
            mNewRank.text = pvpInfo.u_rank.ToString();
        }
        UIEventListener.Get(mSure.gameObject).onClick = OnSureClicked;
        Globals.Instance.AudioMgr.PlaySound("Victory");
    }

    private void OnSureClicked(GameObject go)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        GameUIManager.mInstance.ChangeSession<UIMainPanel>(null, false, null);
        LocalPlayer.mInstance.mPVPSubSystem.RequestQueryPVPInfo(true);
    }

    protected override void OnPreDestroyGUI()
    {
    }
}
