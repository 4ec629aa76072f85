/*
 * Base for popups made by GUIPopupManager: Init wires the background click and the subclass OnInit
 * hook, then either plays an open animation once the manager's previous close has ended or runs a
 * plain alpha tween. Events added to the first clip call InitFade and InitEnd, which fade the
 * panel in and set IsFinishInit. DoClose and DoClose1 play the close state, fade all child panels
 * at 0.1s and destroy the wrapper at 0.42s; only DoClose also pops the manager's list. The
 * manager's isCloseEnd flag is false while a close runs, which holds back the next open.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class GUIPopupBase : MonoBehaviour
{
    /// <summary>
    /// Set by SetParent, which the manager calls before Init; StartOpen and both close paths read
    /// and write its isCloseEnd flag.
    /// </summary>
    GUIPopupManager mPopUpManager = null;
    public UISprite mFadeBg;              // 半透明背景框
    public GameObject mParent;
    Animator mAnimator;

    private object Message;
    public bool IsFinishInit = false;
    #region 动画
    AnimationEvent AniInitEndEvent;
    AnimationEvent AniInitFadeEvent;
    AnimationEvent AniCloseFadeEvent;
    AnimationEvent AniCloseEndEvent;

    AnimationClip[] clips;
    UIPanel parentPanel;
    #endregion

    public bool isAddLayerOrder = false;
    public void SetParent(GUIPopupManager popMgr)
    {
        mPopUpManager = popMgr;
    }

    public void Init(GameObject parent, object message, bool ClickBack = true, bool isPrePosTween = false)
    {
        mParent = parent;
        // The popup sits under the wrapper object created by the manager, whose UIPanel and FadeBg
        // child are taken here, so that parent must have both.
        parentPanel = transform.parent.GetComponent<UIPanel>();
        mFadeBg = transform.parent.Find("FadeBg").GetComponent<UISprite>();
        mAnimator = transform.GetComponent<Animator>();
        // Prefabs without an Animator get one, using the shared popup controller loaded from
        // resources.
        if (mAnimator == null)
        {
            mAnimator = gameObject.AddComponent<Animator>();
            mAnimator.runtimeAnimatorController = ResourcesLoader.Load<RuntimeAnimatorController>("SceneUIAnimation/GUIPopUp");
        }
        // 背景按鈕事件
        if (ClickBack)
        {
            UIEventListener.Get(mFadeBg.gameObject).onClick = OnFadeBgClicked;
        }
        else
        {
            UIEventListener.Get(mFadeBg.gameObject).onClick = OnClicked;
        }
        Message = message;
        Singleton<CSGuideMgr>.Instance.InitGuideInfo(gameObject.name);

        OnInit(Message);
        if (!isPrePosTween)
        {
            StartCoroutine(StartOpen());
        }
        else
        {
            DoPrePosTween();
            
        }
    }

    IEnumerator StartOpen()
    {
        // Yielding a plain float just waits one frame, so this polls every frame until a close in
        // progress reaches Close or Close1.
        while (!mPopUpManager.isCloseEnd)
        {
            yield return 0.1f;
        }
        RuntimeAnimatorController m_runtimeAnimatorController = mAnimator.runtimeAnimatorController;
        clips = m_runtimeAnimatorController.animationClips;                     //获取当前动画机中的动画状态
        if (clips.Length != 0)
        {
            for (int i = 0; i < clips.Length; i++)
            {
                clips[i].events = null;                                   //检查动画的事件，若有残留就全部清除避免之后加动画事件时出现多个同名动画事件的情况
            }
        }

        AniInitEndEvent = new AnimationEvent();
        AniInitEndEvent.functionName = "InitEnd";
        // Both events use the first clip, so the controller must hold at least one clip.
        AniInitEndEvent.time = clips[0].length;
        clips[0].AddEvent(AniInitEndEvent);

        AniInitFadeEvent = new AnimationEvent();
        AniInitFadeEvent.functionName = "InitFade";
        AniInitFadeEvent.time = 0.05f;
        clips[0].AddEvent(AniInitFadeEvent);

        // IsOpen 1 starts the open animation; InitFade sets it back to 0.
        mAnimator.SetInteger("IsOpen", 1);                                      //初始化动画
    }

    void InitEnd()
    {
        IsFinishInit = true;
        InitAniEnd();
    }

    public virtual void InitAniEnd()
    {

    }

    void InitFade()
    {
        if (mAnimator == null)
        {
            mAnimator = transform.GetComponent<Animator>();
            parentPanel = transform.parent.GetComponent<UIPanel>();
        }
        mAnimator.SetInteger("IsOpen", 0);
        // Drops the panel to 0.1 alpha and tweens it back to full opacity over 0.12s.
        parentPanel.alpha = 0.1f;
        DOTween.To(() => parentPanel.alpha, x => parentPanel.alpha = x, 1f, 0.12f);
    }

    void CloseFade()
    {
        mAnimator.SetInteger("IsClose", 0);                                     //关闭对话框
        UIPanel[] tempP = parentPanel.GetComponentsInChildren<UIPanel>();
        for (int i = 0; i < tempP.Length; i++)
        {
            UIPanel panel = tempP[i];
            DOTween.To(() => panel.alpha, x => panel.alpha = x, 0f, 0.13f);
        }
    }

    public virtual void OnInit(object message = null)
    {
    }

    void OnFadeBgClicked(GameObject go)
    {
        DoClose();
    }

    public virtual void OnClicked(GameObject go) 
    { 
    }

    public virtual void PreClose()
    {
    }

    public virtual void DoPrePosTween()
    {
        DOTween.To(() => parentPanel.alpha, x => parentPanel.alpha = x, 1f, 0.12f);
    }

    /// <summary>
    /// Variant used by ClosePopUp, which removes the list entry itself: it plays no click sound and
    /// ends in Close1, which does not pop the manager's list.
    /// </summary>
    public void DoClose1()
    {
        UIEventListener.Get(mFadeBg.gameObject).onClick = null;
        // Holds back StartOpen of any new popup until Close or Close1 resets the flag 0.42s later.
        mPopUpManager.isCloseEnd = false;
        if (mAnimator.runtimeAnimatorController != null && mAnimator.runtimeAnimatorController.name != "GUIPopUp")
        {
            mAnimator.runtimeAnimatorController = ResourcesLoader.Load<RuntimeAnimatorController>("SceneUIAnimation/GUIPopUp");
        }
        mAnimator.SetInteger("IsClose", 1);                                     //关闭对话框
        // CloseFade at 0.1s starts the 0.13s alpha fade, which has ended before Close1 destroys
        // the wrapper at 0.42s.
        Invoke("CloseFade", 0.1f);
        Invoke("Close1", 0.42f);
    }

    public virtual void DoClose()
    {
        UIEventListener.Get(mFadeBg.gameObject).onClick = null;
        mPopUpManager.isCloseEnd = false;
        if (mAnimator.runtimeAnimatorController != null
            && mAnimator.runtimeAnimatorController.name != "GUIPopUp")
        {
            mAnimator.runtimeAnimatorController = ResourcesLoader.Load<RuntimeAnimatorController>("SceneUIAnimation/GUIPopUp");
        }
        mAnimator.SetInteger("IsClose", 1);                                     //关闭对话框
        Globals.Instance.AudioMgr.PlaySound("Click");
        Invoke("CloseFade", 0.1f);
        Invoke("CloseEnd", 0.42f);
    }

    void CloseEnd()
    {
        Close();
    }

    public void Close()
    {
        // Pops the last entry of the manager's list, then destroys the wrapper, which takes this
        // popup with it as a child.
        PreClose();
        mPopUpManager.isCloseEnd = true;
        GUIPopupManager.Instance.CloseTopPopUp();
        Destroy(mParent);
    }

    public void Close1()
    {
        PreClose();
        mPopUpManager.isCloseEnd = true;
        Destroy(mParent);
    }
}
