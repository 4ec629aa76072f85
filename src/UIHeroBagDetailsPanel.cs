/*
 * Drives the hero details screen: one hero's stars, name, race and career icons, lock state and
 * Spine model, with arrows to step through a list of heroes and toggles to switch detail pages.
 * OnPostLoadGUI hides the main background, takes the hero id and list from heroBagManager, wires
 * widgets in GetGameObejct, registers this panel with the manager, then refreshes the header and
 * builds the model. mHeroInfo holds the server record and mHeroItemInfo the table row looked up
 * from it; the refresh methods read both. OnPreDestroyGUI undoes the background, flag, user info
 * display and manager registration.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using cylemex;
using Spine.Unity;
using PublicMessage;


public class UIHeroBagDetailsPanel : GameUISession
{
    #region GameUISession

    private UITexture mBG;

    private UIButton mCloseBtn;

    private UIScrollView mModelScroll;

    private HERO_INFO mHeroItem;

    private GameObject ModelSlot;

    private GameObject mContentParent;

    private GameObject mAttributeBar;

    private GameObject mToggleBar;

    private GameObject mEquipShowPopupBar;

    private UISprite mRaceSprite;

    private UITexture mRaceTexTure;

    private UISprite mProfessionSprite;

    private UILabel mNameLabel;

    private UITable mStarTabel;

    private GameObject mStarPrefab;

    private UIPanel mMainBg;

    private UIPanel mTogglesPanel;

    /// <summary>
    /// One slot per child of the toggle bar, filled in GetGameObejct; the bar must have no more
    /// than five children, and the code also reads child 4.
    /// </summary>
    private UIToggle[] mToggles = new UIToggle[5];

    /// <summary>
    /// Index of the selected detail page; OnSwitchoverHeroInfo reuses it so moving to another hero
    /// keeps the same page open.
    /// </summary>
    private int mToggleIndex;

    private GameObject mLeftBtn;

    private GameObject mRightBtn;

    private GameObject mEquipDesParent;

    private msgHeroInfo mHeroInfo;

    /// <summary>
    /// The heroes the arrows step through; a hero's position is found by u_uniqueid.
    /// </summary>
    private List<msgHeroInfo> mHeroInfoList = new List<msgHeroInfo>();

    private HERO_INFO mHeroItemInfo;

    private UISprite mLockBtn;

    private GameObject mainBG;

    /// <summary>
    /// Key into AllHeroInfoDic for the hero shown first.
    /// </summary>
    private ulong mHeroUID;

    private UICenterOnChild mCenterOnChild;

    /// <summary>
    /// Current position in mHeroInfoList, recomputed from mHeroInfo on every arrow click.
    /// </summary>
    private int mTempHeroIndex;


    private GameObject mModelBox;

    /// <summary>
    /// Animation of the model built last; replaced each time CreateHeroModel runs.
    /// </summary>
    private SkeletonAnimation skeletonAnimation;


    /// <summary>
    /// Sets the current hero and looks up its table row by u_heroid before the refreshes, because
    /// stars, name and race all read mHeroItemInfo.
    /// </summary>
    public void RefreshHeroInfo(msgHeroInfo info)
    {
        mHeroInfo = info;
        mHeroItemInfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(info.u_heroid);

        RefreshHeroStar();
        RefreshHeroName();
        RefreshHeroRace();
        RefreshHeroLockState();
    }

    public msgHeroInfo GetHeroInfo()
    {
        return mHeroInfo;
    }

    public HERO_INFO GetHeroItemInfo()
    {
        return mHeroItemInfo;
    }

    protected override void OnPostLoadGUI(object data = null)
    {
        UIPanel p = GetComponent<UIPanel>();

        mainBG = FindObjectOfType<UIRoot>().transform.Find("BG").gameObject;
        mainBG.SetActive(false);
        MainCtroller._instance.userManager.DisplayUIUserInfo();
        MainCtroller._instance.isHeroBag = true;

        // Each iteration overwrites the id and list, so the last dictionary entry wins. With no
        // data the id comes from mTempHeroUID only when it is nonzero, otherwise mHeroUID keeps
        // its prior value; with data the entry's key is used.
        foreach (var p1 in MainCtroller._instance.heroBagManager.mHeroInfoDic)
        {
            if (data == null)
            {
                if (MainCtroller._instance.heroBagManager.mTempHeroUID != 0)
                {
                    mHeroUID = MainCtroller._instance.heroBagManager.mTempHeroUID;
                }
            }
            else
            {
                mHeroUID = p1.Key;
            }
            mHeroInfoList = p1.Value;
        }

        // Widgets must be found before RefreshDetailsInfo and RefreshHeroInfo, which write to
        // them.
        GetGameObejct();

        MainCtroller._instance.heroBagManager.RefreshDetailsInfo(this);

        // The dictionary indexer throws KeyNotFoundException if mHeroUID is not a key.
        RefreshHeroInfo(MainCtroller._instance.AllHeroInfoDic[mHeroUID]);

        // "Left_1" is the inactive arrow look; the press handlers only scale an arrow whose sprite
        // is "Left". With one hero or none, both arrows start inactive.
        if (mHeroInfoList.Count <= 1)
        {
            mLeftBtn.GetComponent<UISprite>().spriteName = "Left_1";
            mRightBtn.GetComponent<UISprite>().spriteName = "Left_1";
        }
        else
        {
            // Dims the arrow at either end of the list, e.g. with three heroes and the current one
            // at index 2, only the right arrow is dimmed.
            int index = mHeroInfoList.FindIndex(x =>
            {
                if (x.u_uniqueid == mHeroInfo.u_uniqueid)
                    return true;

                return false;
            });

            if (index == 0)
                mLeftBtn.GetComponent<UISprite>().spriteName = "Left_1";

            if (index == mHeroInfoList.Count - 1)
                mRightBtn.GetComponent<UISprite>().spriteName = "Left_1";
        }

        InitData();

        CreateHeroModel(mHeroItemInfo);
    }

    #endregion

    private void GetGameObejct()
    {
        mCloseBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "CloseBtn", true);
        mModelScroll = GameUtils.FindDeepChild<UIScrollView>(gameObject, "HeroModelScroll", true);
        EventDelegate.Add(mCloseBtn.onClick, OnClosePanel);
        var details = GameUtils.FindDeepChild(gameObject, "UIHeroDetailsItem").gameObject;

        ModelSlot = GameUtils.FindDeepChild(details, "ModelSlot").gameObject;
        mContentParent = GameUtils.FindDeepChild(details, "Content").gameObject;
        mToggleBar = GameUtils.FindDeepChild(details, "Toggles").gameObject;
        mEquipShowPopupBar = GameUtils.FindDeepChild(details, "EquipShowPopupBar").gameObject;
        mRaceSprite = GameUtils.FindDeepChild<UISprite>(details, "RaceSprite", true);
        // onPress passes true on press and false on release; the handler shows the tooltip on
        // press and removes it on release.
        UIEventListener.Get(mRaceSprite.gameObject).onPress = OnShowHeroRaceTipsClick;

        mRaceTexTure= GameUtils.FindDeepChild<UITexture>(details, "RaceTexTure", true);
        UIEventListener.Get(mRaceTexTure.gameObject).onPress = OnShowHeroRaceTipsClick;

        mProfessionSprite = GameUtils.FindDeepChild<UISprite>(details, "ProfessionSprite", true);
        UIEventListener.Get(mProfessionSprite.gameObject).onPress = OnShowHeroProfessionTipsClick;
        mNameLabel = GameUtils.FindDeepChild<UILabel>(details, "NameLabel", true);
        mStarTabel = GameUtils.FindDeepChild<UITable>(details, "StarTable", true);
        mStarPrefab = ResourcesLoader.Load<GameObject>("Prefabs/StarItem");
        mMainBg = GameUtils.FindDeepChild<UIPanel>(details, "AttributePanel", true);
        mTogglesPanel = GameUtils.FindDeepChild<UIPanel>(details, "Toggles", true);

        mLeftBtn = GameUtils.FindDeepChild(details, "LeftBtn").gameObject;
        mRightBtn = GameUtils.FindDeepChild(details, "RightBtn").gameObject;
        // Each arrow gets onClick for navigation and onPress, chained with +=, for scale feedback.
        UIEventListener.Get(mLeftBtn).onClick = (GameObject go) => { OnChangeLeftHeroInfo(); };
        UIEventListener.Get(mRightBtn).onClick = (GameObject go) => { OnChangeRightHeroInfo(); };
        UIEventListener.Get(mLeftBtn).onPress += OnChangeLeftHeroInfo;
        UIEventListener.Get(mRightBtn).onPress += OnChangeRightHeroInfo;

        mEquipDesParent = GameUtils.FindDeepChild(details, "EquipEmptyParent").gameObject;

        // Presets the selected toggle from mHeroDetailsType: Equip selects child 0, UpLevel child
        // 1, other types keep the prefab's selection. The preset runs before this toggle's
        // onChange delegate is added, so it does not call RefreshPage through it.
        for (int i = 0; i < mToggleBar.transform.childCount; i++)
        {
            // Copies the loop counter so each closure captures its own index instead of the shared
            // loop variable.
            int index = i;
            UIToggle toggle = mToggleBar.transform.GetChild(index).GetComponent<UIToggle>();

            switch (MainCtroller._instance.heroBagManager.mHeroDetailsType)
            {
                case HeroDetailsType.Equip:
                    {
                        if (i == 0)
                        {
                            toggle.Set(true);
                        }
                    }
                    break;
                case HeroDetailsType.UpLevel:
                    {
                        if (i == 1)
                        {
                            toggle.Set(true);
                        }
                    }
                    break;
            }

            EventDelegate.Add(toggle.onChange, () =>
            {
                RefreshPage(toggle, index);
            });

            mToggles[i] = toggle;
        }

        // The fifth toggle is switched off as a toggle and only shows a placeholder alert when
        // clicked; its Overgild_0 marker is hidden.
        GameObject tog = mToggleBar.transform.GetChild(4).gameObject;
        GameObject goNull = GameUtils.FindDeepChild(gameObject, "TogglesStateNull").transform.Find("Overgild_0").gameObject;
        goNull.SetActive(false);
        tog.GetComponent<UIToggle>().enabled = false;
        UIEventListener.Get(tog).onClick = OnReturnClick;

        mLockBtn = GameUtils.FindDeepChild<UISprite>(details, "LockBtn", true);
        UIEventListener.Get(mLockBtn.gameObject).onClick = OnSendLockClick;


        // Click target for the model; its handler is set in CreateHeroModel.
        mModelBox = GameUtils.FindDeepChild(gameObject, "ModelBox").gameObject;

    }


    #region  锁定

    /// <summary>
    /// Requests the opposite lock state: 0 becomes 1, any nonzero value becomes 0. The server
    /// result arrives through RefreshHeroInfoLockState.
    /// </summary>
    private void OnSendLockClick(GameObject go)
    {
        uint num = 0;
        if(mHeroInfo.u_islock==0)                                   //加锁
        {
            num = 1;
        }
        else                                                        //解锁
        {
            num = 0;
        }

        MainCtroller._instance.heroBagManager.HeroLockRequest(mHeroInfo.u_uniqueid, num, RefreshHeroInfoLockState);    
    }

    /// <summary>
    /// Writes the lock to the local record and, when present, to the shared AllHeroInfoDic entry,
    /// so other screens reading that dictionary see the new state.
    /// </summary>
    private void RefreshHeroInfoLockState(uint lockType)
    {
        mHeroInfo.u_islock = lockType;
        RefreshHeroLockState();

        if (MainCtroller._instance.AllHeroInfoDic.ContainsKey(mHeroInfo.u_uniqueid))
        {
            MainCtroller._instance.AllHeroInfoDic[mHeroInfo.u_uniqueid].u_islock = lockType;
        }
    }
    #endregion


    #region  临时处理
    /// <summary>
    /// Placeholder handler for the fifth toggle; shows a fixed alert for one second.
    /// </summary>
    private void OnReturnClick(GameObject go)
    {
        Singleton<AlertManager>.Instance.DelayAlert("功能待开放", 1f, 20);
    }
    #endregion


    #region 特性展示

    /// <summary>
    /// Press shows the race tooltip 100 units above the icon; release finds the tooltip by its
    /// clone name under UIRoot and destroys it, so that name must match the object the tooltip
    /// manager creates.
    /// </summary>
    private void OnShowHeroRaceTipsClick(GameObject go,bool isTouch)
    {
        if (isTouch)
        {
            Singleton<GUIToolTipManager>.Instance.ShowHeroToolTip(go.transform, mHeroInfo, new Vector3(0, 100, 0), 15, HeroToolTipType.Race, 0);
        }
        else
        {
            var toolTip = FindObjectOfType<UIRoot>().transform.Find("GUIRewardItemToolTip(Clone)");
            GameObject tempObj = toolTip.gameObject;
            NGUITools.Destroy(tempObj);
        }
    }

    /// <summary>
    /// 职业展示
    /// </summary>
    /// <param name="go"></param>
    /// <param name="isTouch"></param>
    private void OnShowHeroProfessionTipsClick(GameObject go, bool isTouch)
    {
        // Same press/release pattern as the race tip, with the tooltip 30 units above the icon.
        if (isTouch)
        {
            Singleton<GUIToolTipManager>.Instance.ShowHeroToolTip(go.transform, mHeroInfo, new Vector3(0, 30, 0), 15, HeroToolTipType.Profession, 0);
        }
        else
        {
            var toolTip = FindObjectOfType<UIRoot>().transform.Find("GUIRewardItemToolTip(Clone)");
            GameObject tempObj = toolTip.gameObject;
            NGUITools.Destroy(tempObj);
        }
    }
    #endregion

    #region 跳转英雄详情
    /// <summary>
    /// Steps back one hero when not already at the first: restores the right arrow, moves the
    /// index, plays the click sound, switches hero, and dims the left arrow on reaching index 0.
    /// E.g. at index 1 of 3 it moves to 0 and the left arrow dims. If the current hero is not in
    /// the list, FindIndex gives -1 and nothing happens.
    /// </summary>
    private void OnChangeLeftHeroInfo()
    {
        mTempHeroIndex = mHeroInfoList.FindIndex(x =>
        {
            if (x.u_uniqueid == mHeroInfo.u_uniqueid)
                return true;

            return false;
        });

        if (mTempHeroIndex > 0)
        {
            UISprite sprite = mRightBtn.GetComponent<UISprite>();
            if (sprite.spriteName != "Left")
                sprite.spriteName = "Left";

            mTempHeroIndex--;
            Globals.Instance.AudioMgr.PlaySound("Click");
            OnSwitchoverHeroInfo(mHeroInfoList[mTempHeroIndex]);

            if(mTempHeroIndex== 0)
                mLeftBtn.GetComponent<UISprite>().spriteName = "Left_1";
        }
    }

    /// <summary>
    /// Mirror of the left step: when below the last index, restores the left arrow, moves forward,
    /// switches, and dims the right arrow at the end. If the current hero is missing from a
    /// non-empty list, -1 becomes 0 and the first hero is shown.
    /// </summary>
    private void OnChangeRightHeroInfo()
    {
        mTempHeroIndex = mHeroInfoList.FindIndex(x =>
        {
            if (x.u_uniqueid == mHeroInfo.u_uniqueid)
                return true;

            return false;
        });
        if (mTempHeroIndex < mHeroInfoList.Count - 1)
        {
            mTempHeroIndex++;
            UISprite sprite = mLeftBtn.GetComponent<UISprite>();
            if (sprite.spriteName != "Left")
                sprite.spriteName = "Left";

            Globals.Instance.AudioMgr.PlaySound("Click");
            OnSwitchoverHeroInfo(mHeroInfoList[mTempHeroIndex]);

            if (mTempHeroIndex == mHeroInfoList.Count-1)
                mRightBtn.GetComponent<UISprite>().spriteName = "Left_1";
        }
    }

    /// <summary>
    /// Press grows an active arrow to 1.2 times over 0.1 seconds; release always returns it to
    /// normal size.
    /// </summary>
    private void OnChangeLeftHeroInfo(GameObject go, bool isDown)
    {
        if (isDown)
        {
            if (go.GetComponent<UISprite>().spriteName == "Left")
            {
                TweenScale.Begin(go, 0.1f, Vector3.one * 1.2f);
            }
        }
        else
        {
         
            TweenScale.Begin(go, 0.1f, Vector3.one * 1f);           
        }
    }

    private void OnChangeRightHeroInfo(GameObject go, bool isDown)
    {
        if (isDown)
        {
            if (go.GetComponent<UISprite>().spriteName == "Left")
            {
                TweenScale.Begin(go, 0.1f, Vector3.one * 1.2f);
            }
        }
        else
        {

            TweenScale.Begin(go, 0.1f, Vector3.one * 1f);
        }
    }
    #endregion


    /// <summary>
    /// Acts only when a toggle turns on, since onChange also fires when one turns off. Page 0 hides
    /// the attribute panel and other pages show it; any open equip description is hidden before the
    /// manager builds the page.
    /// </summary>
    private void RefreshPage(UIToggle toggle, int index)
    {
        if (toggle.value)
        {
            Globals.Instance.AudioMgr.PlaySound("Click");
            mToggleIndex = index;

            if (index == 0)
            {
                mMainBg.gameObject.SetActive(false);
            }
            else
            {
                mMainBg.gameObject.SetActive(true);
            }

            if(mEquipDesParent.transform.childCount != 0)
            {
                mEquipDesParent.transform.GetChild(0).gameObject.SetActive(false);
            }

            UIHeroBaseDetails baseDetails = MainCtroller._instance.heroBagManager.ChangeDetailsPage(mContentParent, mHeroInfo, index);
        }
    }

    /// <summary>
    /// Refreshes the header first so mHeroInfo and mHeroItemInfo hold the new hero before the page
    /// and model are rebuilt.
    /// </summary>
    public void OnSwitchoverHeroInfo(msgHeroInfo info)
    {
        RefreshHeroInfo(info);
        MainCtroller._instance.heroBagManager.ChangeDetailsPage(mContentParent, mHeroInfo, mToggleIndex);

        CreateHeroModel(mHeroItemInfo);
    }

    private void InitData()
    {
    }

    /// <summary>
    /// Clears existing stars and creates as many as the table row's star value.
    /// </summary>
    private void RefreshHeroStar()
    {
        NGUITools.DestroyChildren(mStarTabel.transform);
        GameUtils.CreateStarItem((uint)mHeroItemInfo.star, mStarPrefab, mStarTabel.gameObject, 1.0f);
    }

    private void RefreshHeroName()
    {
        // Name comes from the text table by key; its colour follows the hero's order.
        mNameLabel.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(mHeroItemInfo.name_key);
        mNameLabel.color = GameUtils.HeroOrderColor((uint)mHeroItemInfo.order);
    }

    private void RefreshHeroRace()
    {
        // The race texture is loaded from "HeroSkillIcon/" plus the icon of the hero's race skill.
        SKILL_INFO info = Singleton<ExcelReadManager>.Instance.GetSkillInfoByID(mHeroItemInfo.race_skill);
        mRaceTexTure.mainTexture = ResourcesLoader.Load<Texture>("HeroSkillIcon/" + info.skill_icon);
        mRaceSprite.spriteName = GameUtils.SelectHeroRaceSpriteName((uint)mHeroItemInfo.race, true);
        mProfessionSprite.spriteName = GameUtils.SelectHeroCareerSpriteName((uint)mHeroItemInfo.career, true);
    }

    private void RefreshHeroLockState()
    {
        string lockState = string.Empty;
        // A lock value of 0 shows the unlocked sprite; any other value shows the locked one.
        if (mHeroInfo.u_islock == 0)
        {
            lockState = "DS_UnLock";
        }
        else
        {
            lockState = "DS_Lock";
        }

        mLockBtn.spriteName = lockState;
    }

    /// <summary>
    /// 刷新页面
    /// </summary>
    /// <param name="info"></param>
    public void RefreshInfo(msgHeroInfo info,HeroDetailsType type)
    {
        // Refreshes the header, then the page in the first child of the content parent. The
        // component fetched must match type; Overgild and UpStar also rebuild the model.
        RefreshHeroInfo(info);

        GameObject go = mContentParent.transform.GetChild(0).gameObject;

        switch (type)
        {
            case HeroDetailsType.Equip:
                go.GetComponent<UIHeroDetailsAttributePage>().RefreshPage(info, true);
                break;
            case HeroDetailsType.UpLevel:
                go.GetComponent<UIHeroDetailsUpLevelPage>().RefreshPage(info, true);
                break;
            case HeroDetailsType.UpSkill:
                go.GetComponent<UIHeroDetailsUpSkillLevelPage>().RefreshPage(info, true);
                break;
            case HeroDetailsType.Overgild:
                go.GetComponent<UIHeroDetailsOvergildPage>().RefreshPage(info,false);
                CreateHeroModel(mHeroItemInfo);
                break;
            case HeroDetailsType.UpStar:
                go.GetComponent<UIHeroDetailsUpStarPage>().RefreshPage(info, false);
                CreateHeroModel(mHeroItemInfo);
                break;
        }
    }

    private void InitHeroInfo()
    {
        if (mHeroInfoList.Count == 0)
            return;
    }

    /// <summary>
    /// 创建英雄模型
    /// </summary>
    private void CreateHeroModel(HERO_INFO heroInfo)
    {
        // Clears the slot and scales it to zero so the new model stays hidden until DelayActivate
        // restores the scale 0.1 seconds later.
        NGUITools.DestroyChildren(ModelSlot.transform);
        ModelSlot.transform.localScale = Vector3.zero;

        ActorController controller = Globals.Instance.ActorMgr.CreateIdleUIHero(heroInfo.file, 4, new Vector3(0, 0, 0), UIModelSizeType.HeroBagPanel, "SkeletonTemp");
        controller.gameObject.layer = 8;
        controller.transform.parent = ModelSlot.transform;

        MODELSIZE modelSize = Singleton<ExcelReadManager>.Instance.GetModelSizeInfoByID(heroInfo.file);
        // hero_size_height is a semicolon-separated list whose first two numbers become the local
        // x and y, e.g. "12;-40" gives (12, -40, 0).
        float[] heightArray = Array.ConvertAll(modelSize.hero_size_height.Split(';'), float.Parse);
        controller.transform.localPosition = new Vector3(heightArray[0], heightArray[1], 0);

        controller.transform.localScale = Vector3.one;

        GameObject skeletonObj = controller.transform.GetChild(0).gameObject;
        skeletonAnimation = skeletonObj.GetComponent<SkeletonAnimation>();

        // The panel's clip area is fetched and applied to the skeleton through a property block,
        // masking the model to the panel.
        Vector4 maskTextureRect = MainCtroller._instance.heroBagManager.RefreshHeroModelSlot(GetComponent<UIPanel>());

        // Assignment replaces any earlier handler, so rebuilding the model does not stack click
        // handlers.
        UIEventListener.Get(mModelBox).onClick = OnChangeModelState;

        MaterialPropertyBlock block = new MaterialPropertyBlock();
        MainCtroller._instance.heroBagManager.RefreshHeroModelSlot(controller.transform.GetChild(0).gameObject, block, maskTextureRect);

        StartCoroutine("DelayActivate");
    }

    /// <summary>
    /// The second assignment decides the animation shown, so a click plays "atk".
    /// </summary>
    private void OnChangeModelState(GameObject go)
    {
        if (skeletonAnimation != null)
        {
            skeletonAnimation.AnimationName = "idle";
            skeletonAnimation.AnimationName = "atk";
        }
    }

    /// <summary>
    /// Started by name from CreateHeroModel.
    /// </summary>
    private IEnumerator DelayActivate()
    {
        yield return new WaitForSeconds(0.1f);
        ModelSlot.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Resets the manager's equip references, temporary hero id and page type so the next opening
    /// starts fresh on the Equip page, then returns to the previous session.
    /// </summary>
    private void OnClosePanel()
    {
        if (MainCtroller._instance.heroBagManager.CurrentHeroEquip != null)
        {
            MainCtroller._instance.heroBagManager.CurrentHeroEquip = null;
        }
        if (MainCtroller._instance.heroBagManager.RefreshEquipLevelInfo != null)
        {
            MainCtroller._instance.heroBagManager.RefreshEquipLevelInfo = null;
        }
        MainCtroller._instance.heroBagManager.mTempHeroUID = 0;
        MainCtroller._instance.heroBagManager.mHeroDetailsType = HeroDetailsType.Equip;
        GameUIManager.mInstance.GoBackSession();
    }

    /// <summary>
    /// Undoes OnPostLoadGUI: shows the main background, clears the hero bag flag, hides user info,
    /// unregisters the panel and removes the RefreshHeroBagGold listener.
    /// </summary>
    protected override void OnPreDestroyGUI()
    {
        mainBG.SetActive(true);
        MainCtroller._instance.isHeroBag = false;
        MainCtroller._instance.userManager.HideUIUserInfo();
        MainCtroller._instance.heroBagManager.RefreshDetailsInfo(null);
        Singleton<EventManager>.Instance.RemoveEventListener(EventId.RefreshHeroBagGold);
    }
}
