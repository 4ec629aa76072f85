using UnityEngine;

/// <summary>
/// Result of a fight of a rogue-like run; the session data is true for a win. Its button leaves
/// the fight for the run's map while the map goes on past the team's row, else for the room, or
/// for the rogue-like chapters when the player is no longer in a room.
/// </summary>
public class GUIRougeLikeJieSuanPanel : GameUISession
{
    private GameObject mWin;
    private GameObject mLose;
    private UISprite mSure;

    protected override void OnPostLoadGUI(object data = null)
    {
        bool isWin = data is bool && (bool)data;
        mWin = transform.Find("Win").gameObject;
        mLose = transform.Find("Lose").gameObject;
        mSure = transform.Find("Sure").GetComponent<UISprite>();
        mWin.SetActive(isWin);
        mLose.SetActive(!isWin);
        UIEventListener.Get(mSure.gameObject).onClick = OnSureClicked;
        Globals.Instance.AudioMgr.PlaySound(isWin ? "Victory" : "Fail");
    }

    private void OnSureClicked(GameObject go)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        UIRogueLikeMgr mgr = Singleton<UIRogueLikeMgr>.Instance;
        if (mgr.mRoomInfo != null && mgr.mRowInfo != null && mgr.mRow + 1 < mgr.mRowInfo.Count)
        {
            GameUIManager.mInstance.ChangeSession<GUIRouGeLikeCombatSelectPanel>(null, false, null);
        }
        else if (mgr.mRoomInfo != null)
        {
            GameUIManager.mInstance.ChangeSession<UIRogueLikeRoomPanel>(null, false, null);
        }
        else
        {
            GameUIManager.mInstance.ChangeSession<UIRogueLikePanel>(null, false, null);
        }
    }

    protected override void OnPreDestroyGUI()
    {
    }
}
