/*
 * Runs the main hub screen as a GameUISession. On load it finds or creates a shared background
 * object named BG under the UI root and hides it, starts the main music, and registers
 * event-manager listeners. It then looks up its buttons by child name, wires their click and press
 * handlers, and calls the red-dot and visibility refresh methods once. Most click handlers play a
 * sound, many check a function unlock, and then switch session, open a popup or send a request
 * through a manager. GetFunctionOpen plays unlock animations for newly opened functions before
 * handing the remaining ones to the alert manager. OnPreDestroyGUI shows the background again and
 * detaches the mail callback and the event listeners.
 */
using System;
using System.Collections.Generic;
using CMD_GameServer;
using PublicMessage;
using UnityEngine;

/// <summary>
/// OnPostLoadGUI and OnPreDestroyGUI are the two overridden hooks that bracket this panel's life,
/// so every listener or callback added in the first needs a matching removal in the second.
/// </summary>
public class UIMainPanel : GameUISession
{
    // 大按钮
    UIButton mLevelBtn;
    UIButton mFurnaceBtn;
    UIButton mHeroBtn;
    UIButton mHeroDevourBtn;
    UIButton mSkinTowerBtn;
    UIButton mAlwaysCopyBtn;
    UIButton mTimeCopyBtn;
    UIButton mDispatchBtn;
    UIButton mDrawCards;
    UIButton mItemShop;
    UIButton mEquipShop;
    UIButton mBlackShop;
    UIButton mRuneShop;
    UIButton mPVPBtn;
    UIButton mGoddessBtn;
    /// <summary>
    /// Most fields from here are bare GameObjects, so they get clicks and press scaling through
    /// UIEventListener instead of UIButton.onClick.
    /// </summary>
    GameObject mPlayInfoBtn;
    GameObject mCatchDollBtn;
    GameObject mTaskBtn;
    GameObject mMailBtn;
    GameObject mRegularActivity;
    GameObject mTimeActivity;
    GameObject mSevenDayActivityBtn;
    GameObject mFestivalActivityBtn;
    GameObject mRuneBtn;
    GameObject mRMBShop;
    GameObject mHeroArchiveBtn;
    GameObject mAchievement;
    GameObject mMainLineTaskBtn;
    GameObject mFirstRecharge;
    GameObject mGuildBtn;
    GameObject mFormation;
    GameObject mSetting;
    GameObject mFriendBtn;
    GameObject mCardGameBtn;
    GameObject mBagBtn;
    UIButton mOpenBtn;

    /// <summary>
    /// Shown with the main combat team's capacity value, or hidden when the combat team is empty;
    /// see RefreshFighting.
    /// </summary>
    UILabel mFightingLabel;
    /// <summary>
    /// Drag component on nearBg, fetched or added on demand by InitMainPanelPos.
    /// </summary>
    MapImageDrag mImageDrag;

    GameObject mapBg;
    GameObject chatRoom;
    /// <summary>
    /// Only its local x is changed, and only when InitMainPanelPos receives a non-default second
    /// vector.
    /// </summary>
    GameObject middleBg;
    GameObject nearBg;
    /// <summary>
    /// Found under the name DailyBtn; clicking it runs AlwaysCopyClick, and it holds the lock icon
    /// for FunctionType.RiChangCopy.
    /// </summary>
    GameObject mDailyCopyBtn;

    // 女神buff
    UITable mGoddessBuffItemTable;
    /// <summary>
    /// Loaded once in InitObject and cloned once per buff by RefreshGoddessBuffItem.
    /// </summary>
    GameObject mGoddessBuffItemPrefab;

    /// <summary>
    /// Shown while unlock animations play, and hidden by each delayed callback and at the start of
    /// GetFunctionOpen.
    /// </summary>
    GameObject mask;

    protected override void OnPostLoadGUI(object data = null)
    {
        GameUIManager.mInstance.HideNetWorkFade();

        // BG lives under the UI root rather than under this panel, so a BG left from an earlier
        // load is reused instead of duplicated.
        if (GameObject.Find("UI Root").transform.Find("BG") != null)
        {
            bgObj = GameObject.Find("UI Root").transform.Find("BG").gameObject;
        }
        else if ((null == GameObject.Find("UI Root")) || (null == GameObject.Find("UI Root").transform.Find("BG")))
        {
            GameObject prefab = ResourcesLoader.Load<GameObject>("MainPanel/BGPrefabs");

            bgObj = NGUITools.AddChild(GameObject.Find("UI Root"), prefab);

            bgObj.name = "BG";
        }

        // The background stays hidden while this panel is up; OnPreDestroyGUI shows it again.
        if (bgObj != null)
        {
            bgObj.SetActive(false);
        }

        Globals.Instance.AudioMgr.PlayBackgroundMusic("MainBG", true);

        Globals.Instance.ActorMgr.ClearData();

        //右上用户信息
        MainCtroller._instance.userManager.DisplayUIUserInfo();
        // All of these listeners are removed by event id in OnPreDestroyGUI, so a new one must be
        // added to that removal call too.
        Singleton<EventManager>.Instance.AddEventListener(EventId.FightRefresh, RefreshFighting);
        Singleton<EventManager>.Instance.AddEventListener(EventId.UserHeadRefresh, InitPlayerInfo);
        Singleton<EventManager>.Instance.AddEventListener(EventId.TimeShopRefresh, RefreshTimeActivity);
        Singleton<EventManager>.Instance.AddEventListener(EventId.RefreshRedDot, RefreshFirstPayActivity);

        Singleton<EventManager>.Instance.AddEventListener(EventId.RefreshGoddessBuffInfo, RefreshGoddessBuffItem);

        // InitObject has to run before EventAdd and before the refresh calls below, because they
        // dereference the fields it fills.
        InitObject();
        EventAdd();

        // The default second argument leaves middleBg where it is; only the near layer's drag
        // start is set.
        InitMainPanelPos(Vector2.zero);

        // Later InitMainPanelPos events can reposition both layers after load.
        Singleton<EventManager>.Instance.AddEventListener<Vector2, Vector2>(EventId.InitMainPanelPos, InitMainPanelPos);

        RefreshAchieveRemind();
        RefreshTaskRemind();
        // RefreshMailRemind ignores both arguments. They exist so its signature matches
        // RefreshMailAction, so any values work here.
        RefreshMailRemind(0, enumMailOperateType.MailOperateType_Delete);
        RefreshFighting();
        RefreshTimeActivity();
        RefreshFirstPayActivity();
        RefreshFestivalActivityRemind();
        RefreshSevenDayActivityRemind();
        // Hides the seven-day button outright when the manager reports the activity state as
        // false.
        RefreshSevenDayBtnState();
        RefreshRegularRemind();
        RefreshChatRoomRemind();
        RefreshGoddessBuffItem();
        RefreshFriendRemind();
        RefreshRMBShopState();


        Singleton<AlertManager>.Instance.PlayAchieveAlert();
    }

	/// <summary>
	/// Each lookup searches this panel's hierarchy by child name, so renaming an object in the
	/// prefab means changing the string here. The non-generic results are dereferenced with
	/// .gameObject immediately.
	/// </summary>
	void InitObject()
	{
        mGoddessBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "GoddessBtn");

        mOpenBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "OpenBtn");
        mBagBtn = GameUtils.FindDeepChild(gameObject, "BagBtn").gameObject;
        mLevelBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "LevelBtn");
        mFurnaceBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "FurnaceBtn");
        mRuneBtn = GameUtils.FindDeepChild(gameObject, "RuneBtn").gameObject;
        mHeroBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "HeroListBtn");
        mHeroDevourBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "HeroDevourBtn");
        mSkinTowerBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "SkinTower");
        mAlwaysCopyBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "AlwaysCopy");
        mPVPBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "PVP");
        mTaskBtn = GameUtils.FindDeepChild(gameObject, "TaskBtn").gameObject;
        mMailBtn = GameUtils.FindDeepChild(gameObject, "Mail").gameObject;
        mTimeCopyBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "TimeCopy");
        mDispatchBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "DispatchBtn");
        mDrawCards = GameUtils.FindDeepChild<UIButton>(gameObject, "DrawCards");
        mPlayInfoBtn = GameUtils.FindDeepChild(gameObject, "PlayInfoBtn").gameObject;
        mCatchDollBtn = GameUtils.FindDeepChild(gameObject, "CatchDollBtn").gameObject;
        mFightingLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "FightingLabel");
        mRegularActivity = GameUtils.FindDeepChild(gameObject, "RegularActivity").gameObject;
        mTimeActivity = GameUtils.FindDeepChild(gameObject, "TimeActivity").gameObject;
        mSevenDayActivityBtn = GameUtils.FindDeepChild(gameObject, "SevenDayActivity").gameObject;
        // The first-recharge button is looked up under the name FristShopin, which must match the
        // child's name exactly.
        mFirstRecharge = GameUtils.FindDeepChild(gameObject, "FristShopin").gameObject;
        mItemShop = GameUtils.FindDeepChild<UIButton>(gameObject, "ItemShop");
        mEquipShop = GameUtils.FindDeepChild<UIButton>(gameObject, "EquipShop");
        mBlackShop = GameUtils.FindDeepChild<UIButton>(gameObject, "BlackShop");
        mRMBShop = GameUtils.FindDeepChild(gameObject, "RMBShop").gameObject;
        mHeroArchiveBtn = GameUtils.FindDeepChild(gameObject, "HeroArchiveBtn").gameObject;
        mFestivalActivityBtn = GameUtils.FindDeepChild(gameObject, "FestivalActivity").gameObject;
        mAchievement = GameUtils.FindDeepChild(gameObject, "Achievement").gameObject;
        mMainLineTaskBtn = GameUtils.FindDeepChild(gameObject, "MainLineTaskBtn").gameObject;
        mGuildBtn = GameUtils.FindDeepChild(gameObject, "GuildBtn").gameObject;
        mFormation = GameUtils.FindDeepChild(gameObject, "FormBtn").gameObject;
        mSetting = GameUtils.FindDeepChild(gameObject, "Setting").gameObject;
        mFriendBtn = GameUtils.FindDeepChild(gameObject, "FriendBtn").gameObject;
        mCardGameBtn = GameUtils.FindDeepChild(gameObject, "CardGameBtn").gameObject;

        chatRoom = GameUtils.FindDeepChild(gameObject, "ChatRoom").gameObject;

        nearBg = GameUtils.FindDeepChild(gameObject, "NearBg").gameObject;
        middleBg = GameUtils.FindDeepChild(gameObject, "MiddleBg").gameObject;

        mDailyCopyBtn = GameUtils.FindDeepChild(gameObject, "DailyBtn").gameObject;

        mGoddessBuffItemTable = GameUtils.FindDeepChild<UITable>(gameObject, "GoddessBuffTable");
        mGoddessBuffItemPrefab = ResourcesLoader.Load<GameObject>("Goddes/UIGoddessBuffItem");
        // Unlike the deep searches above, Mask is found only as a direct child of this panel.
        mask = transform.Find("Mask").gameObject;

        // Cached here, although UIOpenClick fetches its own Animator on each click.
        animator = GetComponent<Animator>();
	}

    /// <summary>
    /// UIButton fields get handlers through EventDelegate.Add. GameObject fields get an assigned
    /// UIEventListener delegate, which replaces any earlier onClick or onPress on that object.
    /// </summary>
    void EventAdd()
	{
        EventDelegate.Add(mFurnaceBtn.onClick, FurnaceClick);
        EventDelegate.Add(mLevelBtn.onClick, LevelClick);
        EventDelegate.Add(mHeroBtn.onClick, HeroBagClick);
        EventDelegate.Add(mHeroDevourBtn.onClick, HeroDevourClick);
        EventDelegate.Add(mSkinTowerBtn.onClick, SkinTowerClick);
        EventDelegate.Add(mAlwaysCopyBtn.onClick, RogueLikeClick);
        EventDelegate.Add(mPVPBtn.onClick, PVPClick);
        EventDelegate.Add(mTimeCopyBtn.onClick, TimeCopyClick);
        EventDelegate.Add(mDispatchBtn.onClick, DispatchClick);
        EventDelegate.Add(mDrawCards.onClick, DrawCardsClick);
        EventDelegate.Add(mItemShop.onClick, ItemShopClick);
        EventDelegate.Add(mEquipShop.onClick, EquipShopClick);
        EventDelegate.Add(mBlackShop.onClick, BlackShopClick);
        EventDelegate.Add(mGoddessBtn.onClick, GoddessClick);
        EventDelegate.Add(mOpenBtn.onClick, UIOpenClick);
        // A parameterless anonymous delegate discards the GameObject that UIEventListener passes
        // in.
        UIEventListener.Get(mBagBtn).onClick = delegate { BagClick(); };
        UIEventListener.Get(mRuneBtn).onClick = delegate { RuneClick(); };
        UIEventListener.Get(mTaskBtn).onClick = delegate { TaskClick(); };
		UIEventListener.Get(mMailBtn).onClick = delegate { MailClick(); };
        UIEventListener.Get(mPlayInfoBtn).onClick = delegate  { PlayInfoClick(); };
        UIEventListener.Get(mRegularActivity).onClick = delegate { RegularActivityClick(); };
        UIEventListener.Get(mTimeActivity).onClick = delegate { TimeActivityClick(); };
        UIEventListener.Get(mSevenDayActivityBtn).onClick = delegate { SevenDayActivityClick(); };
        UIEventListener.Get(mRMBShop).onClick = delegate { RMBShopClick(); };
        UIEventListener.Get(mHeroArchiveBtn).onClick = delegate { HeroArchiveClick(); };
        UIEventListener.Get(mFestivalActivityBtn).onClick = delegate { FestivalActivityClick(); };
        UIEventListener.Get(mAchievement).onClick = delegate { AchievementClick(); };
        UIEventListener.Get(mMainLineTaskBtn).onClick = delegate { MainLineTaskClick(); };
        // Declares the GameObject parameter explicitly but still ignores it, with the same effect
        // as the parameterless form.
        UIEventListener.Get(mFirstRecharge).onClick = delegate (GameObject g) { FirstRechargeClick(); };

        UIEventListener.Get(mFormation).onClick = delegate { FormClick(); };
        UIEventListener.Get(mGuildBtn).onClick = delegate { GuildClick(); };
        UIEventListener.Get(mSetting).onClick = delegate { SettingClick(); };
        UIEventListener.Get(mFriendBtn).onClick = delegate { FriendClick(); };
        UIEventListener.Get(mCatchDollBtn).onClick = delegate (GameObject g) { CatchDollClick(); };
        UIEventListener.Get(mCardGameBtn).onClick = delegate { CardGameClick(); };
        UIEventListener.Get(chatRoom).onClick = delegate { EnterChatRoom(); };
        UIEventListener.Get(mDailyCopyBtn).onClick = delegate { AlwaysCopyClick(); };



        // Every listed object shrinks while held and springs back on release through BtnPress.
        UIEventListener.Get(mCatchDollBtn).onPress = BtnPress;
        UIEventListener.Get(mCardGameBtn).onPress = BtnPress;
        UIEventListener.Get(mHeroBtn.gameObject).onPress = BtnPress;
        UIEventListener.Get(mBagBtn).onPress = BtnPress;
        UIEventListener.Get(mBagBtn).onPress = BtnPress;
        UIEventListener.Get(mRuneBtn).onPress = BtnPress;
        UIEventListener.Get(mTaskBtn).onPress = BtnPress;
		UIEventListener.Get(mMailBtn).onPress = BtnPress;
        UIEventListener.Get(mRegularActivity).onPress = BtnPress;
        UIEventListener.Get(mTimeActivity).onPress = BtnPress;
        UIEventListener.Get(mSevenDayActivityBtn).onPress = BtnPress;
        UIEventListener.Get(mRMBShop).onPress = BtnPress;
        UIEventListener.Get(mHeroArchiveBtn).onPress = BtnPress;
        UIEventListener.Get(mFestivalActivityBtn).onPress = BtnPress;
        UIEventListener.Get(mAchievement).onPress = BtnPress;
        UIEventListener.Get(mMainLineTaskBtn).onPress = BtnPress;
        UIEventListener.Get(mFirstRecharge).onPress = BtnPress;
        UIEventListener.Get(mFormation).onPress = BtnPress;
        UIEventListener.Get(mGuildBtn).onPress = BtnPress;
        UIEventListener.Get(mSetting).onPress = BtnPress;
        UIEventListener.Get(mFriendBtn).onPress = BtnPress;
        UIEventListener.Get(chatRoom).onPress = BtnPress;
        UIEventListener.Get(mDailyCopyBtn).onPress = BtnPress;

		// Detached in OnPreDestroyGUI, so the mail subsystem stops calling into this panel after
		// teardown.
		LocalPlayer.mInstance.mMailSubSystem.RefreshMailAction += RefreshMailRemind;

        // The lambda drops the chat type, so a refresh event for any channel reevaluates the same
        // red dot.
        Singleton<EventManager>.Instance.AddEventListener<EChatType>(EventId.RefreshChatRoom, (x) => { RefreshChatRoomRemind(); });

        // Also called on every UserHeadRefresh event, and each call creates a new icon under
        // mPlayInfoBtn.
        InitPlayerInfo();
    }
    
    /// <summary>
    /// vec goes to the drag component's InitPos. vec1 moves only middleBg's x and keeps its y. For
    /// example, vec1 = (-300, 0) sets middleBg to x = -300. A vec1 of exactly (0, 0) equals default
    /// and leaves middleBg unchanged.
    /// </summary>
    void InitMainPanelPos(Vector2 vec, Vector2 vec1 = default(Vector2)) {

        // Reuses an existing MapImageDrag, so repeated calls never stack several drag components
        // on nearBg.
        mImageDrag = nearBg.GetComponent<MapImageDrag>();
        if (mImageDrag == null) {
            mImageDrag = nearBg.AddComponent<MapImageDrag>();
        }
        mImageDrag.InitPos(vec);
        if (vec1 != default(Vector2))
        {
            middleBg.transform.localPosition = new Vector2(vec1.x,middleBg.transform.localPosition.y);
        }
        // The handler calls ClearChildDragClick on the current drag component and skips the call
        // when mImageDrag is null.
        Singleton<EventManager>.Instance.AddEventListener(EventId.InitMianSceneDragState, () =>
        {
            if (mImageDrag != null)
            {
                mImageDrag.ClearChildDragClick();
            }
        });
    }
    
    /// <summary>
    /// Shared background under UI Root, assigned in OnPostLoadGUI; several click handlers hide it
    /// before changing session.
    /// </summary>
    GameObject bgObj;
    List<msgItemInfo> temp = new List<msgItemInfo>();
    Animator animator;
    /// <summary>
    /// Function id to its lock icon for functions that are unlocked but whose unlock animation has
    /// not been recorded as played.
    /// </summary>
    Dictionary<uint, GameObject> needPlayGo = new Dictionary<uint, GameObject>();
    /// <summary>
    /// Ids of functions with no mapped button here that are unlocked but not yet recorded as
    /// played; passed to BuildOpenAlert.
    /// </summary>
    List<int> needPlayBuild = new List<int>();
    void InitPlayerInfo()
    {
        CommonPlayerIcon mUserIcon = CommonPlayerIcon.Create(mPlayInfoBtn, Vector3.zero, Vector3.one);
        mUserIcon.RefreshSelf();
    }

    /// <summary>
    /// Both pending collections are cleared first, so each call rebuilds them from the current
    /// unlock and played state.
    /// </summary>
    void GetFunctionOpen()
    {
        needPlayGo.Clear();
        needPlayBuild.Clear();
        mask.SetActive(false);
        // Enum.GetValues lists every named member, so each FunctionType is checked once per name.
        foreach(FunctionType func in Enum.GetValues(typeof(FunctionType))) {
            GameObject go = null;
            // Only seven types map to a button here; every other type leaves go null and falls to
            // the else branch.
            switch (func)
            {
                case FunctionType.RiChangCopy:
                    go = mDailyCopyBtn;
                    break;
                case FunctionType.WaWaJi:
                    go = mCatchDollBtn;
                    break;
                case FunctionType.Rune:
                    go = mRuneBtn;
                    break;
                case FunctionType.Friend:
                    go = mFriendBtn;
                    break;
                case FunctionType.Guild:
                    go = mGuildBtn;
                    break;
                case FunctionType.Poker:
                    go = mCardGameBtn;
                    break;
                case FunctionType.Formation:
                    go = mFormation;
                    break;
            }
            if (go != null) {
                // Each mapped button must have a child named IconUnlock.
                GameObject lockGo = go.transform.Find("IconUnlock").gameObject;
                // A function that is not yet open keeps its lock icon shown and is never queued.
                if (!GameUtils.IsOpenFunction(func,false))   //等级未解锁
                {
                    lockGo.SetActive(true);
                }else {
                    // For example, Rune is open but not yet played, so its lock stays visible and
                    // is queued for the animation. Once played, the lock is hidden directly.
                    if (GameSetting.IsPlayFunctionOpen((uint)func))   //已播放并且解锁状态
                    {
                        lockGo.SetActive(false);
                    }
                    else
                    {
                        lockGo.SetActive(true);
                        // Two enum names sharing one value would arrive twice; this guard keeps
                        // one entry per id, and Add would throw on a duplicate key.
                        if (!needPlayGo.ContainsKey((uint)func))
                        {
                            needPlayGo.Add((uint)func, lockGo);
                        }

                    }
                }
            }else
            {
                // An unmapped function is queued for the building alert only when it is open, not
                // yet played, and not already listed.
                if (GameUtils.IsOpenFunction(func,false) && !GameSetting.IsPlayFunctionOpen((uint)func) && !needPlayBuild.Contains((int)func))
                {
                    needPlayBuild.Add((int)func);
                }
            }
        }
        FunctionOpenAni();
    }

    /// <summary>
    /// With nothing in needPlayGo, it goes straight to the building alerts. Otherwise it raises the
    /// mask, plays each lock's unlock effect, and after 1.3 seconds hides both, drops the mask and
    /// records the function as played.
    /// </summary>
    void FunctionOpenAni()
    {
        
        if (needPlayGo == null || needPlayGo.Count <= 0)
        {
            BuildOpenAni();
            return;
        }
        mask.SetActive(true);
        foreach (var item in needPlayGo)
        {
            item.Value.SetActive(true);
            // Each lock icon must hold the named effect child used here.
            GameObject effect = item.Value.transform.Find("03jiesuo").gameObject;
            effect.SetActive(true);
            // The closure captures this iteration's item, so each delayed call hides and records
            // its own function id.
            MainCtroller._instance.TimeMgr.DelayDoSomething(() =>
            {
                item.Value.SetActive(false);
                effect.SetActive(false);
                mask.SetActive(false);
                // Once this is recorded, IsPlayFunctionOpen returns true on the next scan, so the
                // lock is hidden without replaying the animation.
                GameSetting.SetFunctionOpenAni(item.Key);
            }, 1.3f);
        }
        // Building alerts are scheduled after the same 1.3-second delay, so they come after the
        // button animations instead of over them.
        MainCtroller._instance.TimeMgr.DelayDoSomething(BuildOpenAni, 1.3f);
    }
    /// <summary>
    /// Public entry point that reruns the whole unlock scan and its animations.
    /// </summary>
    public void RefreshFunctionOpen()
    {
        GetFunctionOpen();
    }

    /// <summary>
    /// An empty list ends here, so BuildOpenAlert is only called when at least one function is
    /// queued.
    /// </summary>
    void BuildOpenAni()
    {
        if (needPlayBuild == null || needPlayBuild.Count <= 0)
        {
            return;
        }

        Singleton<AlertManager>.Instance.BuildOpenAlert(needPlayBuild);
    }

    void RefreshRMBShopState()
    {
        // The RMB shop button is visible exactly when TapTest returns true.
        mRMBShop.SetActive(MainCtroller._instance.TapTest());
    }

    /// <summary>
    /// Three outcomes: hidden when TapTest is false, hidden when GetTimeShopList is null, and
    /// otherwise shown with its red dot on. A non-null empty list still counts as shown.
    /// </summary>
    private void RefreshTimeActivity()
    {
        bool tapTest = MainCtroller._instance.TapTest();
        if (!tapTest)
        {
            // tapTest is false on this branch, so this always hides the button.
            mTimeActivity.SetActive(tapTest);
        }
        else
        {
            if (null == MainCtroller._instance.GetTimeShopList())
            {
                mTimeActivity.SetActive(false);
            }
            else
            {
                mTimeActivity.SetActive(true);
                GameObject redGo = mTimeActivity.transform.Find("Red").gameObject;
                redGo.SetActive(true);
            }
        }

    }

    /// <summary>
    /// The activity id comes from the string table and is parsed as a uint, so uint.Parse throws on
    /// a non-numeric entry. DateTime.MinValue from the cache means no expiry is stored, and the
    /// button is shown with its red dot state.
    /// </summary>
    void RefreshFirstPayActivity()
    {
        bool tapTest = MainCtroller._instance.TapTest();
        if (!tapTest)
        {
            mFirstRecharge.SetActive(tapTest);
        }
        else
        {
            uint firstRechargeId = uint.Parse(Singleton<StringManager>.Instance.GetString("FirstRechangeId"));
            DateTime time = ActivityCache.GetExpirationDate(Globals.Instance.CliSession.userid, firstRechargeId);
            if (time != DateTime.MinValue)
            {
                // Remaining seconds until expiry. For example, an expiry of 10:00:30 against a
                // server time of 10:00:00 gives 30, so the button stays up. At 0 or below it is
                // hidden.
                double t = (time - GameUtils.GetServerTime()).TotalSeconds;
                if (t <= 0.0)
                {
                    mFirstRecharge.SetActive(false);
                }
                else
                {
                    // This branch updates only the red dot and leaves the button's own active
                    // state as it was.
                    GameObject redGo = mFirstRecharge.transform.Find("Red").gameObject;
                    redGo.SetActive(Singleton<ActivityManager>.Instance.IsShowRedDot(firstRechargeId));
                }
            }
            else
            {
                mFirstRecharge.SetActive(true);
                GameObject redGo = mFirstRecharge.transform.Find("Red").gameObject;
                redGo.SetActive(Singleton<ActivityManager>.Instance.IsShowRedDot(firstRechargeId));
            }
        }

    }

    /// <summary>
    /// Sets an absolute scale of 0.9 or 1 rather than restoring the earlier value, so buttons using
    /// this must rest at scale 1.
    /// </summary>
    private void BtnPress(GameObject go, bool press)
    {
        if (press)
        {
            go.transform.localScale = new Vector3(0.9f, 0.9f, 1f);
        }
        else
        {
            go.transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }

    void RefreshFighting()
    {
        if (MainCtroller._instance.CombatTeam.Count > 0)
        {
            mFightingLabel.gameObject.SetActive(true);
            // The label shows the prefix followed by the main combat team's capacity value,
            // converted to text through string concatenation.
            mFightingLabel.text = "战斗力：" + Singleton<HeroFightingCapacityManager>.Instance.GetMainCombatTeamFC();
        }
        else
        {
            mFightingLabel.gameObject.SetActive(false);
        }
    }

    void RefreshFriendRemind()
    {
        // Every red-dot refresh finds a child named Red under its button and sets it to a
        // manager's yes or no answer.
        GameObject redDot = mFriendBtn.transform.Find("Red").gameObject;
        redDot.SetActive(MainCtroller._instance.friendManager.FriendRemind());
    }

    void RefreshRegularRemind()
    {
        GameObject redDot = mRegularActivity.transform.Find("Red").gameObject;
        redDot.SetActive(Singleton<ActivityManager>.Instance.ATrueIsTrue());
    }

    void RefreshAchieveRemind()
    {
        GameObject redDot = mAchievement.transform.Find("Red").gameObject;
        redDot.SetActive(Singleton<AchievementManager>.Instance.AchieveFinishRemind());
    }

    void RefreshTaskRemind()
    {
        GameObject redDot = mTaskBtn.transform.Find("Red").gameObject;
        redDot.SetActive(Singleton<AchievementManager>.Instance.TaskFinishRemind());
    }

    /// <summary>
    /// Both parameters are unused. The red dot depends only on RedRefresh.
    /// </summary>
    void RefreshMailRemind(ulong mailID, enumMailOperateType type)
    {
		GameObject redDot = mMailBtn.transform.Find("Red").gameObject;
		redDot.SetActive(LocalPlayer.mInstance.mMailSubSystem.RedRefresh());
    }

    void RefreshFestivalActivityRemind()
    {
        GameObject redDot = mFestivalActivityBtn.transform.Find("Red").gameObject;
        redDot.SetActive(Singleton<SevenDayActivityMgr>.Instance.RefreshActivityRemind(ActivityType.Festival));
    }

    /// <summary>
    /// The red dot changes only when RefreshSevenDayBtnState is true; otherwise it keeps whatever
    /// state it last had.
    /// </summary>
    void RefreshSevenDayActivityRemind()
    {
        GameObject redDot = mSevenDayActivityBtn.transform.Find("Red").gameObject;
        if (Singleton<SevenDayActivityMgr>.Instance.RefreshSevenDayBtnState())
        {
            redDot.SetActive(Singleton<SevenDayActivityMgr>.Instance.RefreshActivityRemind(ActivityType.SevenDay));
        }
    }

    void RefreshSevenDayBtnState()
    {
        mSevenDayActivityBtn.gameObject.SetActive(Singleton<SevenDayActivityMgr>.Instance.RefreshSevenDayBtnState());
    }

    /// <summary>
    /// Returns early while the chat window exists, so the red dot that EnterChatRoom turned off
    /// stays off while chat is open.
    /// </summary>
    void RefreshChatRoomRemind()
    {
        if (GUIPopupManager.Instance.ExistsPopUp<GUIChatWindow>("GUIChatWindow"))
        {
            return;
        }
        GameObject redDot = chatRoom.transform.Find("Red").gameObject;
        redDot.SetActive(MainCtroller._instance.chatManager.GetUnreadState());
    }

    /// <summary>
    /// An empty buff list clears the items already built. A non-empty list rebuilds all items from
    /// scratch.
    /// </summary>
    void RefreshGoddessBuffItem()
    {
        List<msgGoddessBuff> buffInfos = Singleton<CSGoddessMgr>.Instance.GetGoddessBuffInfo();
        if (buffInfos.Count == 0)
        {
            NGUITools.DestroyChildren(mGoddessBuffItemTable.transform);
            return;
        }

        NGUITools.DestroyChildren(mGoddessBuffItemTable.transform);
        for (int i = 0; i < buffInfos.Count; i++)
        {
            // index copies i for each pass; buffInfos[index] is read immediately, so it matches
            // buffInfos[i].
            int index = i;
            GameObject go = NGUITools.AddChild(mGoddessBuffItemTable.gameObject, mGoddessBuffItemPrefab);
            msgGoddessBuff Info = buffInfos[index];
            // The item component is added to each clone at runtime and given its buff through
            // OnInit.
            UIGoddessBuffItem item = go.AddComponent<UIGoddessBuffItem>();
            item.OnInit(Info);
        }
        // Asks the UITable to lay out the rebuilt children again.
        mGoddessBuffItemTable.repositionNow = true;
    }

    void EnterChatRoom()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        // The red dot is cleared after the window opens. RefreshChatRoomRemind then leaves it off
        // while that window exists.
        GUIPopupManager.Instance.CreatePopup<GUIChatWindow>(null, null, true);

        GameObject redDot = chatRoom.transform.Find("Red").gameObject;
        redDot.SetActive(false);
    }

    //女神
    void GoddessClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        if (!GameUtils.IsOpenFunction(FunctionType.Goddess, true))
        {
            return;
        }
        // No panel opens here; the goddess manager's request is the whole action once the unlock
        // check passes.
        Singleton<CSGoddessMgr>.Instance.RequestGoddessInfo(true);
    }

    //扑克
    void CardGameClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        if (GameUtils.IsOpenFunction(FunctionType.Poker, true))
        {
            Singleton<PokerManager>.Instance.RequestCardInfo();
        }
    }

    //公会
    void GuildClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        if (!GameUtils.IsOpenFunction(FunctionType.Guild, true))
        {
            return;
        }
        MainCtroller._instance.guildManager.RequestQueryGuildInfo();
    }

    //阵型
    void FormClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        // The not-open alert shows on every click. The unlock check after it leads to no further
        // action either way.
        Singleton<AlertManager>.Instance.DelayAlert("功能未开放");
        if (!GameUtils.IsOpenFunction(FunctionType.Formation, true))
        {
            return;
        }
    }

    // UI展开
    void UIOpenClick()
    {
        // Cycles the animator's BtnCtr integer: 0 becomes 2, and 1, 2 or any other value become 0.
        // For example, two clicks from 0 go to 2 and then back to 0.
        Animator tAnimator = gameObject.GetComponent<Animator>();
        if(tAnimator != null)
        {
            int i = tAnimator.GetInteger("BtnCtr");
            int j = 0;
            if (i == 1)
            {
                j = 0;
            }
            else if(i == 0)
            {
                j = 2;
            }
            else if(i == 2)
            {
                j = 0;
            }
            tAnimator.SetInteger("BtnCtr", j);
        }
        

    }

    //设置
    void SettingClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        GUIPopupManager.Instance.CreatePopup<UISettingPopup>();
    }

    //好友
    void FriendClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        if (GameUtils.IsOpenFunction(FunctionType.Friend, true))
        {
            GUIPopupManager.Instance.CreatePopup<UIFriendPopUp>();
        }
    }

    //首冲礼包
    void FirstRechargeClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        GUIPopupManager.Instance.CreatePopup<FirstRechargePopup>();
    }

    // 限时副本
    void TimeCopyClick()
    {
        Globals.Instance.AudioMgr.PlaySound("EnterCopy");
        if (GameUtils.IsOpenFunction(FunctionType.LongChao, true))
        {
            LocalPlayer.mInstance.mCopySubSystem.RequestQueryCopyInfo(CopyType.Time);
        }
    }

    //常驻副本
    void AlwaysCopyClick()
    {
        Globals.Instance.AudioMgr.PlaySound("EnterCopy");
        if (GameUtils.IsOpenFunction(FunctionType.RiChangCopy, true))
        {
            LocalPlayer.mInstance.mCopySubSystem.RequestQueryCopyInfo(CopyType.Always);
        }
    }

    //变身塔
    void SkinTowerClick()
    {
        Globals.Instance.AudioMgr.PlaySound("TowerBuilding");
        if (GameUtils.IsOpenFunction(FunctionType.Tower, true))
        {
            LocalPlayer.mInstance.mSkinTowerSubSystem.RequestQueryTowerInfo(true,true);
            // The background is hidden only when the tower is open and the request has been sent.
            if (bgObj != null)
            {
                bgObj.SetActive(false);
            }
        }
    }

    void PVPClick()
    {
        Globals.Instance.AudioMgr.PlaySound("PVPBuilding");
        if (GameUtils.IsOpenFunction(FunctionType.Pvp, true))
        {
            Globals.Instance.CliSession.TryRequestQueryPVPInfo();
        }
    }

    void TaskClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        // The static state is set before ChangeSession, so the task panel opens with Day already
        // selected.
        GUITaskPanel.mCurrentState = GUITaskPanel.States.Day;
        GameUIManager.mInstance.ChangeSession<GUITaskPanel>();
    }

    void MailClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        GUIPopupManager.Instance.CreatePopup<GUIMailPopUp>();
    }

    // 英雄光环
    void HeroDevourClick()
    {
        Globals.Instance.AudioMgr.PlaySound("EnterCopy");
        if (!GameUtils.IsOpenFunction(FunctionType.Halo, true))
        {
            return;
        }
        GameUIManager.mInstance.ChangeSession<UIHeroDevourPanel>();
    }

    // 英雄背包
    void HeroBagClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        GameUIManager.mInstance.ChangeSession<UIHeroBagPanel>();
    }

    // 道具背包

	void BagClick()
	{
        Globals.Instance.AudioMgr.PlaySound("Click");
		GameUIManager.mInstance.ChangeSession<UIBagPanel>();
	}

    //熔炉
    void FurnaceClick()
    {
        Globals.Instance.AudioMgr.PlaySound("EnterFurnace");
        GameUIManager.mInstance.ChangeSession<UIFurnaceSelectionPanel>();
    }
    
    // 符文装备

    void RuneClick()
    {
        Globals.Instance.AudioMgr.PlaySound("EnterCopy");
        if (GameUtils.IsOpenFunction(FunctionType.Rune, true))
        {
            // Opens the rune panel only after the Rune unlock check, passing ItemType.Hero as an
            // argument.
            GameUIManager.mInstance.ChangeSession<UIRuneEquipPanel>(null, true, ItemType.Hero);
        }
    }

    //关卡
    void LevelClick()
    {
        Globals.Instance.AudioMgr.PlaySound("EnterMap");
        // No unlock check; the level button always sends the map query.
        MainCtroller._instance.mapManager.QueryHookInfoRequest(true);
    }

    // 酒馆
    void DispatchClick()
    {
        Globals.Instance.AudioMgr.PlaySound("EnterDispatch");
        if (GameUtils.IsOpenFunction(FunctionType.JiuGuan, true))
        {
            GameUIManager.mInstance.ChangeSession<UIDispatchPanel>();
            // Uses Unity's implicit bool conversion on bgObj, which treats a null or destroyed
            // object as false.
            if (bgObj)
            {
                bgObj.SetActive(false);
            }

        }
    }

    // 抽卡
    void DrawCardsClick()
    {
        Globals.Instance.AudioMgr.PlaySound("EnterDrawCard");
        GameUIManager.mInstance.ChangeSession<UIDrawCardsPanel>();
        if (bgObj != null)
        {
            bgObj.SetActive(false);
        }
    }

    void PlayInfoClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        GUIPopupManager.Instance.CreatePopup<UIUserInfoPopup>();
    }

    void CatchDollClick()
    {
        Globals.Instance.AudioMgr.PlaySound("EnterCatchDoll");
        if (GameUtils.IsOpenFunction(FunctionType.WaWaJi, true))
        {
            GameUIManager.mInstance.ChangeSession<UICatchDollPanel>();
        }
    }

    void RegularActivityClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        GameUIManager.mInstance.ChangeSession<UIRegularActivityPanel>();
    }

    void TimeActivityClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        GameUIManager.mInstance.ChangeSession<UITimeActivityPanel>();
    }

    void SevenDayActivityClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        // Rechecks the activity at click time. If it has closed since the last refresh, an alert
        // is shown and the button is hidden instead of opening the panel.
        if (Singleton<SevenDayActivityMgr>.Instance.RefreshSevenDayBtnState())
        {
            GameUIManager.mInstance.ChangeSession<UISevenDayActivityPanel>();
        }
        else
        {
            Singleton<AlertManager>.Instance.DelayAlert("活动已关闭!");
            mSevenDayActivityBtn.gameObject.SetActive(false);
        }

    }

    void ItemShopClick()
    {
        Globals.Instance.AudioMgr.PlaySound("EnterShop");
        GUIPopupManager.Instance.CreatePopup<UIShopPopup>(null, ShopEnum.ItemShop);
    }

    void EquipShopClick()
    {
        Globals.Instance.AudioMgr.PlaySound("EnterShop");
        GUIPopupManager.Instance.CreatePopup<UIShopPopup>(null, ShopEnum.EquipShop);
    }

    void BlackShopClick()
    {
        Globals.Instance.AudioMgr.PlaySound("EnterShop");
        // Unlike the item and equipment shops, the black shop opens only after its unlock check
        // passes.
        if (GameUtils.IsOpenFunction(FunctionType.BlackShop, true))
        {
            GUIPopupManager.Instance.CreatePopup<UIShopPopup>(null, ShopEnum.BlackShop);
        }
    }

    void RuneShopClick()
    {
        Globals.Instance.AudioMgr.PlaySound("EnterShop");
        GUIPopupManager.Instance.CreatePopup<UIShopPopup>(null, ShopEnum.RuneShop);
    }

    void HeroShopClick()
    {
        GUIPopupManager.Instance.CreatePopup<UIShopPopup>(null, ShopEnum.HeroShop);
    }

    void RMBShopClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        GUIPopupManager.Instance.CreatePopup<UIRMBShopPopup>();
    }

    void HeroArchiveClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        GameUIManager.mInstance.ChangeSession<UIHeroArchivePanel>();
    }

    void FestivalActivityClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        GameUIManager.mInstance.ChangeSession<UIFestivalActivityPanel>();
    }

    void AchievementClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        GameUIManager.mInstance.ChangeSession<UIAchievementPanel>();
    }

    void MainLineTaskClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        GUIPopupManager.Instance.CreatePopup<UIMainLineTaskPopup>();
    }

    // 肉鸽副本
    void RogueLikeClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        if (GameUtils.IsOpenFunction(FunctionType.RogueLike, true))
        {
            GameUIManager.mInstance.ChangeSession<UIRogueLikePanel>();

            if (bgObj != null)
            {
                bgObj.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Shows the shared background again, since it outlives this panel. Then it hides the user
    /// info, detaches the mail callback, and removes listeners for all eight event ids registered
    /// during load and setup.
    /// </summary>
    protected override void OnPreDestroyGUI()
    {
        if (bgObj!=null)
        {
            bgObj.SetActive(true);
        }
       
        MainCtroller._instance.userManager.HideUIUserInfo();
		LocalPlayer.mInstance.mMailSubSystem.RefreshMailAction -= RefreshMailRemind;
        Singleton<EventManager>.Instance.RemoveEventListener(EventId.FightRefresh, EventId.UserHeadRefresh, EventId.TimeShopRefresh, EventId.RefreshRedDot, EventId.InitMainPanelPos, EventId.InitMianSceneDragState, EventId.RefreshChatRoom, EventId.RefreshGoddessBuffInfo);
    }
}
