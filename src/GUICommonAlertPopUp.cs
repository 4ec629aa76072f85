using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Popup that plays the rogue-like alert (GUIRogueLikeAlert) for each buff of a CMD_PVP_S_Buff, one
/// after another: the alert's animation calls AlertCloseEnd when it has played, which shows the
/// next buff, and the popup closes after the last one.
/// </summary>
public class GUICommonAlertPopUp : GUIPopupBase
{
    private GUIRogueLikeAlert mAlert;
    private List<uint> mBuffList = new List<uint>();
    private int mIndex;

    public override void OnInit(object message = null)
    {
        CMD_PVPServer.CMD_PVP_S_Buff buffInfo = message as CMD_PVPServer.CMD_PVP_S_Buff;
        if (buffInfo != null)
        {
            mBuffList.AddRange(buffInfo.u_buffid);
        }

        GameObject alertObj = transform.Find("RogueLikeAlert").gameObject;
        Animator animator = alertObj.GetComponent<Animator>();
        if (animator.runtimeAnimatorController == null)
        {
            animator.runtimeAnimatorController = ResourcesLoader.Load<RuntimeAnimatorController>("SceneUIAnimation/RogueLikeAlert");
        }
        mAlert = alertObj.GetComponent<GUIRogueLikeAlert>();
        if (mAlert == null)
        {
            mAlert = alertObj.AddComponent<GUIRogueLikeAlert>();
        }
        mAlert.Init();
        mAlert.SetBasePopUp(this);
        mIndex = 0;
        // The popup manager lists the popup only after OnInit, so closing at once has to wait.
        if (mBuffList.Count > 0)
        {
            ShowNext();
        }
        else
        {
            Invoke("ShowNext", 0f);
        }
    }

    /// <summary>
    /// The alert has played: the next buff, or the end.
    /// </summary>
    public void AlertCloseEnd()
    {
        ShowNext();
    }

    private void ShowNext()
    {
        if (mIndex < mBuffList.Count)
        {
            mAlert.Refresh(mBuffList[mIndex], string.Empty);
            mIndex++;
        }
        else
        {
            GUIPopupManager.Instance.ClosePopUp<GUICommonAlertPopUp>("GUICommonAlertPopUp");
        }
    }
}
