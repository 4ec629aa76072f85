/*
 * Shows a rogue-like alert that displays either a plain next-name text or a buff icon with its
 * localized name, then plays its animation. Init must run before Refresh: it caches the child
 * widgets, clears the events on each animator clip and adds one event at the end of the first
 * clip. That event calls AlertCloseEnd, which forwards to the popup given through SetBasePopUp.
 */
using UnityEngine;

public class GUIRogueLikeAlert : MonoBehaviour
{
    private UILabel mNextLabel;
    private UISprite mIcon;
    private UILabel mBuffName;

    private Animator mAni;
    private AnimationEvent AniCloseFadeEvent;
    private AnimationClip[] clips;

    private GUICommonAlertPopUp mBasePopUp;

    public void Init()
    {
        mNextLabel = transform.Find("NextLabel").GetComponent<UILabel>();
        mIcon = transform.Find("Icon").GetComponent<UISprite>();
        mBuffName = transform.Find("Icon/Label").GetComponent<UILabel>();
        mAni = transform.GetComponent<Animator>();
        RuntimeAnimatorController ac = mAni.runtimeAnimatorController;
        clips = ac.animationClips;
        // Clearing existing events first means a repeated Init leaves a single AlertCloseEnd event
        // instead of stacking copies.
        if (clips.Length != 0)
        {
            for (int i = 0; i < clips.Length; ++i)
            {
                clips[i].events = null;
            }
        }
        AniCloseFadeEvent = new AnimationEvent();
        AniCloseFadeEvent.functionName = "AlertCloseEnd";
        // Placing the event at the clip's full length makes the callback fire only once the clip
        // has finished playing.
        AniCloseFadeEvent.time = clips[0].length;
        clips[0].AddEvent(AniCloseFadeEvent);
    }
    internal void SetBasePopUp(GUICommonAlertPopUp basePopUp)
    {
        mBasePopUp = basePopUp;
    }

    /// <summary>
    /// Unity calls this by name from the animation event; the null check covers an alert whose base
    /// popup was never set.
    /// </summary>
    void AlertCloseEnd()
    {
        if (mBasePopUp != null) mBasePopUp.AlertCloseEnd();
    }
    public void Refresh(uint buffID,string nextName)
    {
        gameObject.SetActive(true);
        // A buffID of 0 means there is no buff, so the icon is hidden and nextName is shown as
        // text instead.
        if (buffID == 0)
        {
            mIcon.gameObject.SetActive(false);
            mNextLabel.gameObject.SetActive(true);
            mNextLabel.text = nextName;
        }
        else
        {
            mNextLabel.gameObject.SetActive(false);
            mIcon.gameObject.SetActive(true);
            cylemex.SKILL_INFO skillInfo = Singleton<ExcelReadManager>.Instance.GetSkillInfoByID(buffID);
            mIcon.spriteName = skillInfo.skill_icon;
            mBuffName.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(skillInfo.name_str);
        }
        // Normalized time 0 on layer 0 restarts the clip from the beginning even if it is already
        // playing.
        mAni.Play("RogueLikeAlert", 0, 0.0f);

    }
}
