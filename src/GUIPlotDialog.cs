using System;
using System.Collections.Generic;
using cylemex;
using UnityEngine;

/// <summary>
/// 剧情对话: the story shown before a level (ActorManager.ShowBeforeSceneStartDialog), data
/// KeyValuePair&lt;uint, Action&gt;(dialogID, callBack). It shows the SCENARIO row dialogID, and on
/// each click (the dialog box or the background) the row its next names, one line a click, until
/// a row names none (0, an id the table lacks, or one shown already); the click on that last line
/// closes it and calls callBack once.
/// A row: the portraits at the left and the right (headicon_L/R, head images; 0 hides one), the
/// side that speaks (speaker 1 the left, 2 the right, any other a narration: no name) with its
/// portrait lit and the other dimmed, the name (player_name when the row gives one, else the name
/// key of the speaking side) and the line (str_cn).
/// </summary>
public class GUIPlotDialog : GUIPopupBase
{
    private const int SpeakerLeft = 1;
    private const int SpeakerRight = 2;

    private GameObject mLeft;                           //左边的人物
    private UISprite mLeftHead;
    private GameObject mRight;                          //右边的人物
    private UISprite mRightHead;
    private GameObject mDialogBox;                      //对话框
    private UILabel mNameLabel;
    private UILabel mContentLabel;

    private SCENARIO mCurDialog;
    private Action mCallBack;
    private readonly HashSet<uint> mShownIDs = new HashSet<uint>();
    private bool isClosing;

    public override void OnInit(object message = null)
    {
        mLeft = GameUtils.FindDeepChild(gameObject, "Left").gameObject;
        mLeftHead = GameUtils.FindDeepChild<UISprite>(mLeft, "LeftHead", true);
        mRight = GameUtils.FindDeepChild(gameObject, "Right").gameObject;
        mRightHead = GameUtils.FindDeepChild<UISprite>(mRight, "RightHead", true);
        mDialogBox = GameUtils.FindDeepChild(gameObject, "DialogBox").gameObject;
        mNameLabel = GameUtils.FindDeepChild<UILabel>(mDialogBox, "NameLabel", true);
        mContentLabel = GameUtils.FindDeepChild<UILabel>(mDialogBox, "ContentLabel", true);
        UIEventListener.Get(mDialogBox).onClick = OnClicked;

        uint dialogID = 0;
        if (message is KeyValuePair<uint, Action>)
        {
            KeyValuePair<uint, Action> data = (KeyValuePair<uint, Action>)message;
            dialogID = data.Key;
            mCallBack = data.Value;
        }
        ShowDialog(dialogID);
    }

    /// <summary>
    /// A click anywhere: the next line, or the end after the last one.
    /// </summary>
    public override void OnClicked(GameObject go)
    {
        if (isClosing)
        {
            return;
        }
        Globals.Instance.AudioMgr.PlaySound("Click");
        if (mCurDialog == null || !ShowDialog(mCurDialog.next))
        {
            Finish();
        }
    }

    /// <summary>
    /// Shows the row dialogID; false when there is none to show.
    /// </summary>
    private bool ShowDialog(uint dialogID)
    {
        if (dialogID == 0 || mShownIDs.Contains(dialogID))
        {
            return false;
        }
        SCENARIO info = Singleton<ExcelReadManager>.Instance.GetDialogInfoByID(dialogID);
        if (info == null)
        {
            return false;
        }
        mShownIDs.Add(dialogID);
        mCurDialog = info;

        SetHead(mLeft, mLeftHead, info.headicon_L, info.speaker == SpeakerLeft);
        SetHead(mRight, mRightHead, info.headicon_R, info.speaker == SpeakerRight);
        mNameLabel.text = SpeakerName(info);
        mContentLabel.text = DataReadManager.BytesGetString(info.str_cn);
        return true;
    }

    private void SetHead(GameObject root, UISprite head, uint headIcon, bool isSpeaking)
    {
        IMAGE image = headIcon != 0 ? Singleton<ExcelReadManager>.Instance.GetHeadImageByid(headIcon) : null;
        root.SetActive(image != null);
        if (image == null)
        {
            return;
        }
        head.spriteName = image.path;
        head.color = isSpeaking ? Color.white : Color.gray;
    }

    private string SpeakerName(SCENARIO info)
    {
        string playerName = DataReadManager.BytesGetString(info.player_name);
        if (!string.IsNullOrEmpty(playerName))
        {
            return playerName;
        }
        switch (info.speaker)
        {
            case SpeakerLeft:
                return Singleton<ExcelReadManager>.Instance.GetTextStringByKey(info.name_key_left);
            case SpeakerRight:
                return Singleton<ExcelReadManager>.Instance.GetTextStringByKey(info.name_key_right);
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Closes the dialog and calls the callback. The dialog leaves the popup list at once, so a
    /// popup the callback opens is the top one and opens when this one has faded out.
    /// </summary>
    private void Finish()
    {
        if (isClosing)
        {
            return;
        }
        isClosing = true;
        GUIPopupManager.Instance.ClosePopUp<GUIPlotDialog>(typeof(GUIPlotDialog).ToString());
        Action callBack = mCallBack;
        mCallBack = null;
        if (callBack != null)
        {
            callBack();
        }
    }
}
