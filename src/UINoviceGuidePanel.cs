/*
 * Drives a step-by-step novice guide overlay. Each NEWPLAYER row names a page (file_name), an
 * optional target path (architecture) and how to show talk text, the highlight mask and the
 * finger. StartInit lays these out over the resolved target, and GetTargetObj hooks that target's
 * click to OnRefreshNextGuideInfoClicked. A click hides the current step and reports progress.
 * UpdateGuideInfo then fetches the linked next row and waits, either for a fixed delay or until
 * the page's open animation passes, before DelayRefreshGuideInfo calls StartInit again. The
 * current row is shared through CSGuideMgr via NoviceGuideInfo, and InitGmaeObject caches child
 * references once and registers two listeners that OnDestroy removes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using cylemex;
using System;
using DG.Tweening;
public class UINoviceGuidePanel : MonoBehaviour
{
    //mask
    public GameObject mMaskBG;
    /// <summary>
    /// Alternate blocker shown instead of mMaskBG for guide ids 35 and 86 (see ShowMaskBg).
    /// </summary>
    GameObject mCombatMaskBg;
    /// <summary>
    /// Holds the highlight frame; it is also the "already initialised" sentinel checked by
    /// InitGmaeObject, and InitFingerPosition copies its local position to the finger.
    /// </summary>
    GameObject navControl;
    UIMaskWidget maskWidget;
    GameObject maskControl;
    /// <summary>
    /// Sprite material of the NoviceGuideMask atlas; RefreshMaskPageState writes _Center and
    /// _Radius into it to place a circular cut-out over the target.
    /// </summary>
    Material maskMaterial;
    //finger
    GameObject fingerControl;
    UISprite fingerSprite;
    //talk
    GameObject talkControl;
    GameObject talkBar;
    UISprite talkBg;
    UILabel talkLabel;
    GameObject mTopTalkBg;
    UILabel mTopTalkLabel;
    /// <summary>
    /// Parent for an idle hero model; ChangeModelPosition shows it on the left or on the right.
    /// </summary>
    GameObject mHeroModelSlot;

    UIPanel mPanel;

    IEnumerator OnUpdateGuideInfo;
    /// <summary>
    /// Set only by InitFirstCombat; while non-null, the first-battle steps use it for the
    /// white-screen effect and to restore combat speed.
    /// </summary>
    GUICombatPanel mCombatPanel;

    /// <summary>
    /// Step whose target was last bound by OnBindNextClicked; the click handler reads this rather
    /// than NoviceGuideInfo, because UpdateGuideInfo advances NoviceGuideInfo to the next row.
    /// </summary>
    NEWPLAYER mTempNewPlayer;

    /// <summary>
    /// Current guide row, backed by CSGuideMgr.mNoviceGuide, so any code reading that field sees
    /// the same step as this panel.
    /// </summary>
    public NEWPLAYER NoviceGuideInfo
    {
        get
        {
            return Singleton<CSGuideMgr>.Instance.mNoviceGuide;
        }
        set
        {
            Singleton<CSGuideMgr>.Instance.mNoviceGuide = value;
        }
    }

    /// <summary>
    /// Makes info the current step, then lays out the talk text, the mask, highlight and finger
    /// over target, and the hero model; with a null target the finger is hidden and the highlight
    /// is not moved.
    /// </summary>
    public void StartInit(NEWPLAYER info, GameObject target)
    {
        NoviceGuideInfo = info;

        InitGmaeObject();
        InitTalkPosition(info);
        RefreshMaskPageState(target);

        // The main scene panel keeps sorting order 0; every other page gets 30, which places the
        // overlay above panels with lower orders.
        if (info.file_name == "UIMainPanel")
        {
            mPanel.sortingOrder = 0;
        }
        else
        {
            mPanel.sortingOrder = 30;
        }

        ChangeModelPosition(info);
    }

    #region 获取引导对象
    /// <summary>
    /// Builds the idle hero model once, since a slot that already has children is left as is. The
    /// model is parented at slot scale zero and shown by DelayActivate 0.1 s later.
    /// hero_size_height is a ';'-separated string whose first two numbers become the model's x and
    /// y; for example "12;-40" places it at (12,-40).
    /// </summary>
    void CreateHeroModel(HERO_INFO heroInfo)
    {
        if (mHeroModelSlot.transform.childCount != 0)
            return;
        NGUITools.DestroyChildren(mHeroModelSlot.transform);
        mHeroModelSlot.transform.localScale = Vector3.zero;
        ActorController actor = Globals.Instance.ActorMgr.CreateIdleUIHero(heroInfo.file, 4, Vector3.zero, UIModelSizeType.HeroBagPanel, "SkeletonTemp");
        actor.gameObject.layer = 8;
        actor.transform.parent = mHeroModelSlot.transform;
        MODELSIZE heroSize = Singleton<ExcelReadManager>.Instance.GetModelSizeInfoByID(heroInfo.file);
        string[] sizeParts = heroSize.hero_size_height.Split(';');
        // float.Parse throws on a non-numeric part, and a string with fewer than two parts leaves
        // sizeValues[1] out of range.
        float[] sizeValues = Array.ConvertAll<string, float>(sizeParts, float.Parse);
        actor.transform.localPosition = new Vector3(sizeValues[0], sizeValues[1], 0);
        actor.transform.localScale = Vector3.one;

        // The Vector4 obtained for this panel is passed, together with a fresh property block, to
        // the model's first child.
        Vector4 maskV4 = MainCtroller._instance.heroBagManager.RefreshHeroModelSlot(GetComponent<UIPanel>());
        MaterialPropertyBlock matPB = new MaterialPropertyBlock();
        MainCtroller._instance.heroBagManager.RefreshHeroModelSlot(actor.transform.GetChild(0).gameObject,matPB, maskV4, 11);
        // The coroutine is started by name, so only StopCoroutine("DelayActivate") can stop it.
        base.StartCoroutine("DelayActivate");
    }
    IEnumerator DelayActivate() {
        yield return new WaitForSeconds(0.1f);
        mHeroModelSlot.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// guide_model 1 shows the slot. model_location 1 puts it at (-516,-179) facing forward, and 2
    /// puts it at (516,-179) mirrored by a 180-degree Y rotation. Any other location keeps the
    /// slot's previous placement.
    /// </summary>
    private void ChangeModelPosition(NEWPLAYER info)
    {
        if (info.guide_model == 1)
        {
            mHeroModelSlot.SetActive(true);
            if (info.model_location == 1)
            {
                mHeroModelSlot.transform.localPosition = new Vector3(-516, -179);
                mHeroModelSlot.transform.localRotation = Quaternion.Euler(0, 0, 0);
            }
            else if(info.model_location == 2)
            {
                mHeroModelSlot.transform.localPosition = new Vector3(516, -179);
                mHeroModelSlot.transform.localRotation = Quaternion.Euler(0, 180, 0);
            }
        }
        else
        {
            mHeroModelSlot.SetActive(false);
        }

    }

    /// <summary>
    /// 初始化遮罩、手指、文本
    /// </summary>
    public void InitGmaeObject()
    {
        // navControl doubles as the init flag, so later StartInit calls skip the lookups and the
        // listeners are registered only once.
        if (navControl != null) return;

        // RefreshNoviceGuideInfo lets other code rebind click blocking for a given row.
        // RefreshSummonGuideInfo runs a zero-delay refresh of the current row.
        Singleton<EventManager>.Instance.AddEventListener<NEWPLAYER>(EventId.RefreshNoviceGuideInfo, OnBindNextClicked);
        Singleton<EventManager>.Instance.AddEventListener(EventId.RefreshSummonGuideInfo, RefreshGuideInfoCallBack);

        mMaskBG = GameUtils.FindDeepChild(this.gameObject, "MaskBG").gameObject;

        navControl = GameUtils.FindDeepChild(this.gameObject, "NavControl").gameObject;
        maskWidget = navControl.GetComponent<UIMaskWidget>();

        maskControl = GameUtils.FindDeepChild(this.gameObject, "MaskControl").gameObject;
        // Only the atlas's sprite material is kept; RefreshMaskPageState sets shader values on it.
        UIAtlas tempMaskAl = ResourcesLoader.Load<GameObject>("Atlas/NoviceGuideMask.prefab").GetComponent<UIAtlas>();
        maskMaterial = tempMaskAl.spriteMaterial;

        fingerControl = GameUtils.FindDeepChild(this.gameObject, "FingerControl").gameObject;
        fingerSprite = GameUtils.FindDeepChild<UISprite>(fingerControl, "FingerSprite");

        talkControl = GameUtils.FindDeepChild(this.gameObject, "TalkControl").gameObject;
        talkBar = GameUtils.FindDeepChild(this.gameObject, "TalkBar").gameObject;
        talkBg = GameUtils.FindDeepChild<UISprite>(talkControl, "TalkBg");
        talkLabel = GameUtils.FindDeepChild<UILabel>(talkControl, "TalkLabel");

        mTopTalkBg = GameUtils.FindDeepChild(talkControl, "TopTalkBg").gameObject;
        mTopTalkLabel = GameUtils.FindDeepChild<UILabel>(talkControl, "TopTalkLabel");

        mHeroModelSlot = GameUtils.FindDeepChild(this.gameObject, "HeroModelSlot").gameObject;

        mCombatMaskBg = GameUtils.FindDeepChild(this.gameObject, "CombatMaskBG").gameObject;
        mPanel = this.GetComponent<UIPanel>();
    }
    /// <summary>
    /// 战斗场景中的第一次引导方法  由战斗场景UI处调用
    /// </summary>
    public void InitFirstCombatInfo()
    {
        // With no current step, the first battle starts the guide from row 1.
        if (NoviceGuideInfo == null)
            NoviceGuideInfo = Singleton<ExcelReadManager>.Instance.GetNoviceGuideInfoById(1);
        
        StartCoroutine(InitFirstCombat(NoviceGuideInfo));
    }
    /// <summary>
    /// Polls once per frame until the step's page clone exists, then waits 2 s, binds the step and
    /// freezes the game with timeScale 0. Clicking step 1 of chapter 1 later restores the speed in
    /// OnSendRefreshGuideInfoMessage.
    /// </summary>
    IEnumerator InitFirstCombat(NEWPLAYER info)
    {
        GameObject tempPanel = null;
        while (true) {
            // Unity names instantiated prefabs with a "(Clone)" suffix, so file_name
            // "GUICombatPanel" is searched as "GUICombatPanel(Clone)".
            string pageName = string.Format("{0}{1}", info.file_name, "(Clone)");
            tempPanel = GameObject.Find(pageName);
            if (tempPanel != null)
            {
                yield return new WaitForSeconds(2f);
                mCombatPanel = tempPanel.GetComponent<GUICombatPanel>();

                StartInit(info, GetTargetObj(info));

                OnBindNextClicked(info);
                // WaitForSeconds counts scaled time, so while timeScale is 0 any such wait on this
                // object stalls until the speed is restored.
                Time.timeScale = 0;
                break;
            }
            else
            {
                yield return 0;
            }
        }
    }

    /// <summary>
    /// Hides the overlay parts between steps; the talk box stays visible only for step 7, whose
    /// click starts the white-screen transition.
    /// </summary>
    void PageStateIsClose()
    {
        if(mTempNewPlayer.id == 7)
            talkControl.SetActive(true);
        else
            talkControl.SetActive(false);

        mHeroModelSlot.SetActive(false);
        navControl.SetActive(false);
        maskControl.SetActive(false);
        fingerControl.SetActive(false);
    }
    #endregion

    #region 按钮方法(监听 下一步 按钮方法)
    /// <summary>
    /// Decides whether the talk box takes clicks for this step. With microcheiria 1 (a finger step)
    /// its collider is turned off so clicks reach the target. Otherwise the collider is enabled,
    /// except for step 8, which keeps whatever state the collider had; DelayRefreshGuideInfo
    /// re-enables it for step 8 in combat.
    /// </summary>
    void OnBindNextClicked(NEWPLAYER info)
    {
        mTempNewPlayer = info;
        // Called for its side effect of hooking OnRefreshNextGuideInfoClicked onto the step's
        // target.
        GameObject targetObj = GetTargetObj(info);
        BoxCollider talkCtrl = talkControl.GetComponent<BoxCollider>();
        if (info.microcheiria == 1)
        {
            talkCtrl.enabled = false;
        }
        else
        {
            if (info.id == 8)
                return;
            talkCtrl.enabled = true;
        }
            
    }
    /// <summary>
    /// Click handler for the step in mTempNewPlayer. Steps 2 and 5 ignore clicks, and some ids
    /// trigger scene actions. The overlay is then hidden, progress is reported and the next step is
    /// loaded.
    /// </summary>
    void OnRefreshNextGuideInfoClicked(GameObject go)
    {
        if (mTempNewPlayer.id == 2) //加载其他页面4秒后进入新手教学 引导时 防止摸屏或者点击黑屏处
            return;
        if (mTempNewPlayer.id == 5)
            return;

        if(mTempNewPlayer.id == 10)//点击进入游戏后
        {
            GUIPopupManager.Instance.CreatePopup<GUICreateUserPopUp>();
        }
        if(mTempNewPlayer.id == 7)//开场发现BOSS剧情
        {
            Singleton<CSGuideMgr>.Instance.mIsUpdateCombatState = true;
            Globals.Instance.ActorMgr.RemoveFirstCombatHeroModel();
            if (mCombatPanel != null)
            {
                mCombatPanel.WhiteScreen();

                UIPanel tempPanel = this.transform.GetComponent<UIPanel>();

                // Fades the whole overlay to alpha 0 over 1.5 s; DelayRefreshGuideInfo puts alpha
                // back to 1 at step 8.
                DOTween.To(() => tempPanel.alpha, x => tempPanel.alpha = x, 0f, 1.5f).SetEase(Ease.OutQuad);
            }
            //此时不能触摸屏幕，点了没效果
            talkControl.GetComponent<BoxCollider>().enabled = false;
        }
        if(mTempNewPlayer.id == 12)//结尾
        {
            // Progress is sent only when the stored GuideID is behind, so repeating the final step
            // sends nothing.
            if (Singleton<CSGuideMgr>.Instance.GuideID < mTempNewPlayer.id)
            {
                Singleton<CSGuideMgr>.Instance.SendGuideInfo(mTempNewPlayer.id);
            }
            Singleton<EventManager>.Instance.DispachEvent(EventId.GoToMainScene);
        }

        // Order matters: the overlay is hidden and progress is sent for the clicked step before
        // UpdateGuideInfo replaces NoviceGuideInfo with the next row.
        PageStateIsClose();
        OnSendRefreshGuideInfoMessage(mTempNewPlayer);
        UpdateGuideInfo(mTempNewPlayer);
    }

    /// <summary>
    /// Chapter 1 steps are never passed to SendGuideInfo here; later chapters send the id only when
    /// it moves past the stored GuideID. Step 1 of chapter 1 restores timeScale from the combat
    /// panel's speed, undoing the pause set in InitFirstCombat.
    /// </summary>
    private void OnSendRefreshGuideInfoMessage(NEWPLAYER info)
    {
        if (info.chapterid != 1 && info.id > Singleton<CSGuideMgr>.Instance.GuideID)
        {
            Singleton<CSGuideMgr>.Instance.SendGuideInfo(info.id);
        }
        if (info.id == 1 && info.chapterid == 1)
        {
            if(mCombatPanel != null)
            {
                Time.timeScale = mCombatPanel.SpeedCombatNum;
            }
        }
    }

    /// <summary>
    /// Waits 0.1 s, then runs action once layer 0 of the animator is in state aniName with
    /// normalizedTime past a threshold: 1 for a full play, or 0.5 for PopUpEmpty. If the state is
    /// not there yet, it starts a fresh copy of itself, so it polls every 0.1 s. A null animator
    /// ends the chain without running action.
    /// </summary>
    public IEnumerator YieldAniFinish(Animator ani,string aniName,Action action)
    {
        yield return new WaitForSeconds(0.1f);
        if(ani != null)
        {
            AnimatorStateInfo stateInfo = ani.GetCurrentAnimatorStateInfo(0);
            float tempMatTime = 1f;

            if (aniName == "PopUpEmpty")
            {
                tempMatTime = 0.5f;
            }

            if (stateInfo.IsName(aniName) && stateInfo.normalizedTime > tempMatTime)
            {
                action();
                yield break;
            }
            else
            {
                // Each retry is a new coroutine; the current one ends right after starting it.
                StartCoroutine(YieldAniFinish(ani, aniName, action));
            }
        }
    }
    /// <summary>
    /// Public entry point for pages that want action run after their own animation, using the same
    /// polling.
    /// </summary>
    public void OnAnimationCallBack(Animator ani, string aniName, Action action)
    {
        StartCoroutine(YieldAniFinish(ani, aniName, action));
    }

    #endregion

    #region 刷新方法(接收刷新消息刷新当前页面)
    /// <summary>
    /// 刷新下一步引导内容
    /// </summary>
    void UpdateGuideInfo(NEWPLAYER info)
    {
        // When the guide is finished, the whole overlay is destroyed and nothing else runs.
        if (Singleton<CSGuideMgr>.Instance.IsCloseGuide(info))
        {
            NGUITools.Destroy(this.gameObject);
            return;
        }

        // A null result logs an error and leaves NoviceGuideInfo on the old step.
        NEWPLAYER tempUpdateInfo = Singleton<CSGuideMgr>.Instance.GetLinkGuideInfo(info);
        if(tempUpdateInfo == null)
        {
            Debug.LogError("下一步引导为空````");
            return;
        }
        NoviceGuideInfo = tempUpdateInfo;
        if (tempUpdateInfo != null)
        {
            string pageName = string.Empty;
            // Step 92's page object has no "(Clone)" suffix; GetTargetObj makes the same
            // exception.
            if (tempUpdateInfo.id == 92)
            {
                pageName = string.Format("{0}", tempUpdateInfo.file_name);
            }
            else
            {
                pageName = string.Format("{0}{1}", tempUpdateInfo.file_name, "(Clone)");
            }
            // The blocker is shown before any wait and is hidden at the end of
            // DelayRefreshGuideInfo.
            ShowMaskBg();

            // If the next page is not open yet, nothing is scheduled here, which leaves the
            // refresh to a RefreshSummonGuideInfo event.
            if (GameObject.Find(pageName))
            {
                Debug.Log("RefreshGuideInfo is : " + NoviceGuideInfo.id);
                // Steps 3 to 6 wait the default 3 s, and step 8 waits 2.5 s.
                if (NoviceGuideInfo.id == 3 || NoviceGuideInfo.id == 4 || NoviceGuideInfo.id == 5||NoviceGuideInfo.id == 6)//当时引导为具体英雄战斗 战斗数据没加载过来 2秒没有引导
                    StartCoroutine(DelayRefreshGuideInfo());
                else if(NoviceGuideInfo.id == 8)
                    StartCoroutine(DelayRefreshGuideInfo(2.5f));
                else if (NoviceGuideInfo.id == 45 || NoviceGuideInfo.id == 17 || NoviceGuideInfo.id == 21 || NoviceGuideInfo.id == 86)//引导为具体场景 需要相机移动 缓冲一段时间
                    return;
                else
                {
                    // Otherwise the step waits for the page's open animation. Popups (pageType 2)
                    // wait for state PopUpEmpty, UIBagPanel waits for UIBagPanel_open, and other
                    // pages wait for a state named like the page. A page without an Animator, or
                    // UIMapHangPanel, refreshes after a zero delay.
                    GameObject child = GameObject.Find(pageName);
                    Animator guideAnimator = child.GetComponent<Animator>();
                    if (guideAnimator && pageName != "UIMapHangPanel(Clone)")
                    {
                        string guideAniName = string.Empty;
                        if (NoviceGuideInfo.pageType == 2)
                        {
                            guideAniName = "PopUpEmpty";
                        }
                        else if(NoviceGuideInfo.file_name == "UIBagPanel")
                        {
                            guideAniName = string.Format("{0}{1}", NoviceGuideInfo.file_name, "_open");
                        }
                        else
                        { 
                            guideAniName = NoviceGuideInfo.file_name;
                        }
                        StartCoroutine(YieldAniFinish(guideAnimator, guideAniName, () =>
                        {
                            RefreshGuideInfoCallBack();
                        }));
                    }
                    else
                        StartCoroutine(DelayRefreshGuideInfo(0f));
                }
            }
        }
        else
        {
            Debug.LogErrorFormat("Get Next Guide Come To Nothing,id: {0}",info.id);
        }
    }
    /// <summary>
    /// Swaps the found target for a sibling chosen by index. arc_location is 1-based, so 3 selects
    /// the parent's child 2. Equip slots use CSGuideMgr.mEquipIndex as a 0-based index instead,
    /// where 10 means there is no slot and null is returned. An index past childCount throws, and
    /// arc_location 0 or a null btn returns null.
    /// </summary>
    public GameObject GetIndexPositionGameObject(GameObject btn, NEWPLAYER info)
    {
        GameObject obj = null;
        if (info.arc_location != 0 && btn != null)
        {
            Transform parentTrans = btn.transform.parent;
            if (info.architecture == "HeroEquipItemSlot(Clone)")//英雄装备界面进入引导后立马进入下一个 会出现slot更新未完成的情况
            {
                if(Singleton<CSGuideMgr>.Instance.mEquipIndex == 10)
                {
                    Debug.LogError("Hero Equip Page slot is null");
                    return null;
                }
                obj = parentTrans.GetChild(Singleton<CSGuideMgr>.Instance.mEquipIndex).gameObject;
            }
            else
            {
                obj = parentTrans.GetChild((int)info.arc_location - 1).gameObject;
            }
        }
        return obj;
    }
    public void ShowMaskBg()
    {
        // Steps 35 and 86 use the combat blocker; every other step uses the normal one.
        if (NoviceGuideInfo.id == 35 || NoviceGuideInfo.id == 86)
        {
            if (!mCombatMaskBg.activeSelf)
                mCombatMaskBg.SetActive(true);
        }
        else
        {
            if (!mMaskBG.activeSelf)
                mMaskBG.SetActive(true);
        }
    }
    public void CloseMaskBg()
    {
        // Hides both blockers, whichever one ShowMaskBg chose.
        if(mCombatMaskBg.activeSelf)
            mCombatMaskBg.SetActive(false);
        if(mMaskBG.activeSelf)
            mMaskBG.SetActive(false);
    }
    /// <summary>
    /// 监听刷新引导信息的回调方法 (流程方法转移到需要刷新界面 由需求界面发送此消息) 发送消息后调用此方法
    /// 需要延长时间的页面需要开启此方法 建议由页面自己发送消息 解决多页面回退时 导致引导乱掉问题
    /// </summary>
    void RefreshGuideInfoCallBack()
    {
        // Even a zero delay yields at least one frame before the step is applied.
        StartCoroutine(DelayRefreshGuideInfo(0f));
    }
    /// <summary>
    /// Shows the blocker, waits time seconds (scaled time, default 3) and applies the per-id
    /// special cases. It then binds and lays out NoviceGuideInfo and hides the blocker. Step 5 is
    /// shown at once and then replaced by its next row after a second wait, so one run can display
    /// two steps.
    /// </summary>
    IEnumerator DelayRefreshGuideInfo(float time = 3)
    {
        ShowMaskBg();
        yield return new WaitForSeconds(time);
    
        // In combat, step 8 brings back the overlay that step 7 faded to alpha 0 and reopens the
        // talk box for clicks.
        if(NoviceGuideInfo.id == 8)
        {
            if (mCombatPanel != null)
            {
                UIPanel tempPanel = this.transform.GetComponent<UIPanel>();
                tempPanel.alpha = 1;
                talkControl.GetComponent<BoxCollider>().enabled = true;
            }
        }

        if (NoviceGuideInfo.id == 5)//第一场战斗第一场景判断为boss出来直接进入boss说话状态
        {
            StartInit(NoviceGuideInfo, GetTargetObj(NoviceGuideInfo));
            OnBindNextClicked(NoviceGuideInfo);
            Globals.Instance.ActorMgr.PlayFirstSceneBossSkill();
            // Reading next here advances past step 5 without a click; the rest of the method then
            // shows that row.
            NoviceGuideInfo = Singleton<ExcelReadManager>.Instance.GetNoviceGuideInfoById(NoviceGuideInfo.next);
            yield return new WaitForSeconds(time);
        }
        
        if (NoviceGuideInfo.file_name == "UIMainPanel")//当新手引导到了餐厅中就自动定位，其余不定位
        {
            if (NoviceGuideInfo.id != 131)
                Singleton<EventManager>.Instance.DispachEvent(EventId.InitMianSceneDragState);
            if (NoviceGuideInfo.main_location != "0")//这里加载的时候计算用到的视野宽度都是之前的初始值，不能取引导的cameraWidth
            {
                Debug.Log(Singleton<CSGuideMgr>.Instance.MainPageLocation);

                // Both positions are offset by 5 from MainPageLocation, and the second also scales
                // that offset by MiddleRate; for example, location 8 and rate 0.5 give (3,0) and
                // (1.5,0).
                Singleton<EventManager>.Instance.DispachEvent(EventId.InitMainPanelPos,new Vector2(Singleton<CSGuideMgr>.Instance.MainPageLocation - 5, 0), new Vector2((Singleton<CSGuideMgr>.Instance.MainPageLocation - 5) * Singleton<CSGuideMgr>.Instance.MiddleRate, 0));
            }
        }

        // Both calls run GetTargetObj, which rebinds onClick each time; its remove-then-add keeps
        // a single copy of the handler.
        OnBindNextClicked(NoviceGuideInfo);
        StartInit(NoviceGuideInfo, GetTargetObj(NoviceGuideInfo));
        CloseMaskBg();
    }
    /// <summary>
    /// 获取引导目标对象
    /// </summary>
    public GameObject GetTargetObj(NEWPLAYER info)
    {
        // Resolves architecture as a '/'-separated path. The first segment is searched deep under
        // the page and is optionally swapped for an indexed sibling; the last segment is then
        // searched under that. For example, "Grid/Icon" finds Grid and then Icon below it, and
        // middle segments are skipped. An empty or "0" architecture targets the talk box itself.
        GameObject targetObj = null;
        if (info.architecture != string.Empty && info.architecture != "0")
        {
            GameObject tempBase = null;
            if (info.id == 92) //特殊处理resources资源加载的引导部分
            {
                if (GameObject.Find(info.file_name))
                {
                    tempBase = GameObject.Find(info.file_name).gameObject;
                }
            }
            else if (GameObject.Find(info.file_name + "(Clone)"))
            {
                tempBase = GameObject.Find(info.file_name + "(Clone)").gameObject;
            }
            if (tempBase != null)
            {
                string[] architectures = info.architecture.Split('/');
                string tempTarget = architectures[0];
                bool isReach = true;
                if (tempBase.name == "GUICombatSelectPanel(Clone)")//战斗布阵英雄如果没出来背包界面会导致报错
                {
                    GameObject tempRoleGrid = GameUtils.FindDeepChild(tempBase, "UIGrid").gameObject;
                    if (tempRoleGrid.transform.childCount <= 0)
                    {
                        isReach = false;
                    }
                }
                else if(tempBase.name == "UIShopPopup(Clone)")//topup 物品列表界面未加载
                {
                    GameObject commonGrid = GameUtils.FindDeepChild(tempBase, "Grid").gameObject;
                    if(commonGrid.transform.childCount <= 0)
                    {
                        isReach = false;
                    }
                }
                // While the list has no items yet, targetObj stays null, so no click is bound and
                // the finger stays hidden.
                if(isReach)
                {
                    targetObj = GameUtils.FindDeepChild(tempBase, tempTarget).gameObject;
                    if (info.arc_location != 0)
                    {
                        targetObj = GetIndexPositionGameObject(targetObj, info);
                    }
                    if (architectures.Length > 1)
                    {
                        string architecture = architectures[architectures.Length - 1];
                        GameObject secondTargetObj = GameUtils.FindDeepChild(targetObj, architecture).gameObject;
                        targetObj = secondTargetObj;
                    }
                }
                else
                {
                    targetObj = null;
                }
            }
        }
        else
        {
            targetObj = talkControl;
        }

        if(targetObj != null)
        {
            UIEventListener targetListener = UIEventListener.Get(targetObj);
            // With architecture "0" the handler replaces every existing click handler. For a real
            // target it is appended after any earlier copy is removed, so the target's own click
            // logic still runs and repeated binding adds it only once.
            if (info.architecture == "0")
            {
                targetListener.onClick = null;
                targetListener.onClick = OnRefreshNextGuideInfoClicked;
            }
            else
            {
                if (targetListener.onClick != null)
                {
                    targetListener.onClick -= OnRefreshNextGuideInfoClicked;
                }
                targetListener.onClick += OnRefreshNextGuideInfoClicked;
            }
        }

        return targetObj;
    }


    /// <summary>
    /// Shows exactly one of the two talk styles: the talkBg/talkLabel pair when isTop is false, or
    /// the mTopTalkBg/mTopTalkLabel pair when it is true.
    /// </summary>
    private void RefreshTalkState(bool isTop)
    {
        if (isTop)
        {
            if (!mTopTalkBg.activeSelf)
            {
                mTopTalkBg.SetActive(true);
                mTopTalkLabel.gameObject.SetActive(true);
            }
            if (talkBg.gameObject.activeSelf)
            {
                talkBg.gameObject.SetActive(false);
                talkLabel.gameObject.SetActive(false);
            }
        }
        else
        {
            if (!talkBg.gameObject.activeSelf)
            {
                talkBg.gameObject.SetActive(true);
                talkLabel.gameObject.SetActive(true);
            }
            if (mTopTalkBg.activeSelf)
            {
                mTopTalkBg.SetActive(false);
                mTopTalkLabel.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// talklocation 0 hides the talk box, and 1 uses the plain box at (0,-234). Values 2 and 3 use
    /// the bubble, placed at (-90,0) facing forward or at (180,0) mirrored. The text comes from the
    /// string table via str_cn.
    /// </summary>
    private void InitTalkPosition(NEWPLAYER info)
    {
        if (info.talklocation == 0)
        {
            if (talkControl.activeSelf)
            {
                talkControl.SetActive(false);
            }
            return;
        }
        else
        {
            if (!talkControl.activeSelf)
            {
                talkControl.SetActive(true);
            }
        }

        Vector2 receiveLoc = new Vector2();
        string receiveStr = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(info.str_cn);
        int strLength = receiveStr.Length ;

        switch (info.talklocation)
        {
            case 1: //顶部刷新
                RefreshTalkState(false);
                receiveLoc = new Vector2(0, -234);
                talkLabel.text = receiveStr;
                break;
            case 2:
                RefreshTalkState(true);
              
                // Texts of 12 characters or fewer get a bottom anchor offset of -44 instead of
                // -13, so a 10-character line uses -44.
                if (strLength <= 12)
                {
                    mTopTalkBg.GetComponent<UISprite>().SetAnchor(mTopTalkLabel.gameObject, -50, -44, 30, 20);
                }
                else
                {
                    mTopTalkBg.GetComponent<UISprite>().SetAnchor(mTopTalkLabel.gameObject, -50, -13, 30, 20);
                }                
                mTopTalkBg.transform.localRotation = Quaternion.Euler(0, 0, 0);
                receiveLoc = new Vector2(-90, 0);
                mTopTalkLabel.text = receiveStr;
                break;
            case 3:
                RefreshTalkState(true);
                
                // Same as case 2, except for the right offset of 70 used with the mirrored bubble.
                if (strLength <= 12)
                {
                    mTopTalkBg.GetComponent<UISprite>().SetAnchor(mTopTalkLabel.gameObject, -50, -44, 70, 20);
                }
                else
                {
                    mTopTalkBg.GetComponent<UISprite>().SetAnchor(mTopTalkLabel.gameObject, -50, -13, 70, 20);
                }
                mTopTalkBg.transform.localRotation = Quaternion.Euler(0, 180, 0);
                receiveLoc = new Vector2(180, 0);
                mTopTalkLabel.text = receiveStr;
                break;
        }
        // With a talklocation outside 1 to 3, receiveLoc stays (0,0).
        talkBar.transform.localPosition = receiveLoc;
    }

    /// <summary>
    /// 刷新遮罩页面状态
    /// </summary>
    private void RefreshMaskPageState(GameObject target)
    {
        // Main-scene finger steps use the shader mask: a circle centred on the target, with a
        // radius of half the sprite's width plus 10, so a 100-wide sprite gives 60.
        if(NoviceGuideInfo.microcheiria == 1 && NoviceGuideInfo.file_name == "UIMainPanel")
        {
            if (maskControl.activeSelf)
            {
                // Deactivating first makes the SetActive(true) below a real re-activation, so the
                // object's enable handlers run again.
                maskControl.SetActive(false);
            }
            maskControl.SetActive(true);
            UISprite tempHLSp = target.GetComponent<UISprite>();
            float tempRadius = (tempHLSp.localCorners[3].x - tempHLSp.localCorners[0].x) / 2 + 10;//遮照广度 //屏幕边缘计算错误会导致UV==1以上 是材质显示有问题
            // Adds the parent's local offset to the target's; for example, (20,10) under a parent
            // at (100,-50) gives (120,-40).
            Vector2 tempCenter = target.transform.localPosition + target.transform.parent.localPosition;//遮照中心点 
            maskMaterial.SetVector("_Center", new Vector4(tempCenter.x, tempCenter.y, 0, 0));
            maskMaterial.SetFloat("_Radius", tempRadius);
        }
        else
        {
            maskControl.SetActive(false);
        }
            
        //遮罩节点
        if (NoviceGuideInfo.microcheiria == 1 && NoviceGuideInfo.architecture != "0")
        {
            navControl.SetActive(true);

            if (target)
            {
                maskWidget.transform.position = target.transform.position;
                maskWidget.transform.localScale = new Vector3(target.transform.localScale.x, target.transform.localScale.y, target.transform.localScale.z);

                UISprite tempSprite = target.GetComponent<UISprite>();
                if (tempSprite != null)
                {
                    maskWidget.width = tempSprite.width;
                    maskWidget.height = tempSprite.height;
                }
                else
                {
                    UIWidget tempWigdet = target.GetComponent<UIWidget>();
                    maskWidget.width = tempWigdet.width;
                    maskWidget.height = tempWigdet.height;
                }
                if(NoviceGuideInfo.arc_location != 0)
                {
                    switch (NoviceGuideInfo.architecture)
                    {
                        case "CommonIconItem(Clone)":
                            maskWidget.transform.localPosition = new Vector2(-300,140);
                            break;
                        case "CardPoolItem(Clone)":
                            maskWidget.transform.localPosition = new Vector2(512, 28);
                            break;
                        case "HeroItem(Clone)":
                            Vector2 tempLoc = Vector2.zero;
                            // arc_location 1 to 3 picks one of three columns, 200 apart; other
                            // values leave (0,0).
                            switch (NoviceGuideInfo.arc_location)
                            {
                                case 1:
                                    tempLoc = new Vector2(-500,118);
                                    break;
                                case 2:
                                    tempLoc = new Vector2(-300, 118);
                                    break;
                                case 3:
                                    tempLoc = new Vector2(-100, 118);
                                    break;
                            }
                            maskWidget.transform.localPosition = tempLoc;
                            break;
                        case "HeroEquipItemSlot(Clone)":
                            // Returning here also skips InitFingerPosition, leaving the finger as
                            // it was.
                            if (Singleton<CSGuideMgr>.Instance.mEquipIndex == 10)
                            {
                                Debug.LogError("Hero Equip Page slot is null");
                                return;
                            }
                            Vector2 tempHeroLoc = Vector2.zero;
                            // Indexes 0 to 7 form two rows of four, 140 apart, at y 90 and y -43;
                            // index 5 is (150,-43).
                            switch (Singleton<CSGuideMgr>.Instance.mEquipIndex)
                            {
                                case 0:
                                    tempHeroLoc = new Vector2(10, 90);
                                    break;
                                case 1:
                                    tempHeroLoc = new Vector2(150, 90);
                                    break;
                                case 2:
                                    tempHeroLoc = new Vector2(290, 90);
                                    break;
                                case 3:
                                    tempHeroLoc = new Vector2(430, 90);
                                    break;
                                case 4:
                                    tempHeroLoc = new Vector2(10, -43);
                                    break;
                                case 5:
                                    tempHeroLoc = new Vector2(150, -43);
                                    break;
                                case 6:
                                    tempHeroLoc = new Vector2(290, -43);
                                    break;
                                case 7:
                                    tempHeroLoc = new Vector2(430, -43);
                                    break;
                            }
                            maskWidget.transform.localPosition = tempHeroLoc;
                            break;
                        case "CommonGoodsItem(Clone)":
                            // Other pages keep the position copied from the target.
                            switch (NoviceGuideInfo.file_name)
                            {
                                case "UIHeroEquipShowPopup":
                                    maskWidget.transform.localPosition = new Vector2(-388,188);
                                    break;
                                case "UIEquipDecomposePanel":
                                    maskWidget.transform.localPosition = new Vector2(-28, 150);
                                    break;
                                case "UIEquipLevelChoosePopup":
                                    maskWidget.transform.localPosition = new Vector2(-517, 138);
                                    break;
                            }
                            break;
                        case "CommonHeroItem":
                            maskWidget.transform.localPosition = new Vector2(-234, 90);
                            break;
                        default:
                            break;

                    }
                }
            }
        }
        else
        {
            navControl.SetActive(false);
        }

        //指示手指
        InitFingerPosition(target);
    }
    private void InitFingerPosition(GameObject target)
    {
        // The finger appears only for finger steps that have a real target.
        if (NoviceGuideInfo.microcheiria == 0 || NoviceGuideInfo.architecture == "0" || target == null)
        {
            if (fingerControl.activeSelf)
            {
                fingerControl.SetActive(false);
            }
            return ;
        }
        if (!fingerControl.activeSelf)
        {
            fingerControl.SetActive(true);
        }
        Vector3 tempLoc = new Vector3();
        // maskWidget lives on navControl, so this is the highlight's position after
        // RefreshMaskPageState moved it.
        tempLoc = navControl.transform.localPosition;
        fingerControl.transform.localPosition = tempLoc;
    }
    #endregion
    #region 废案
    /// <summary>
    /// 重新来过
    /// </summary>
    public void DelayedStartGuide()
    {
        StartCoroutine(DelayStartGuideInfo());
    }
    /// <summary>
    /// 重新来过 引导开始方法
    /// </summary>
    IEnumerator DelayStartGuideInfo()//登录页面后多ui同时调用
    {
        yield return 0;
    }

    #endregion
    #region 其他

    void OnDestroy()
    {
        // Passes both event ids registered in InitGmaeObject to RemoveEventListener when the panel
        // is destroyed, for example by UpdateGuideInfo at the end of the guide.
        Singleton<EventManager>.Instance.RemoveEventListener(EventId.RefreshNoviceGuideInfo,
                                                             EventId.RefreshSummonGuideInfo);
    }
    #endregion
}
