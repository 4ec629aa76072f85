/*
 * Drives a hero page that either levels a hero up by feeding material items or performs a
 * breakthrough that costs gold and materials, with the mode picked again on every refresh.
 * InitPage caches the UI nodes, wires the buttons and calls RefreshPage, which redraws the level,
 * fighting value, experience, the four material slots and the attribute rows. The shared state is
 * the selected slot (mItemData) and the amount shown in mNumberLabel. The plus/minus
 * press-and-hold coroutines change that amount, and the send handlers turn the slot's stacks and
 * the amount into parallel UID and count lists for the upgrade request. A sent button stays
 * without its collider until the request's second callback re-enables it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class UIHeroDetailsUpLevelPage : UIHeroBaseDetails
{
    #region UI

    private GameObject mTitle;
    /// <summary>
    /// The four material slots, filled by child order under the materials bar; RefreshPage attaches
    /// a HeroUpLevelMaterialsItem to each.
    /// </summary>
    private GameObject[] mMaterialsParents = new GameObject[4];
    private UILabel mFightinLabel;
    private UILabel mLevelLabel;
    private UISlider mExpSlider;
    private UISprite mSliderBackGround;
    private UILabel mExpLabel;
    private UILabel mFightingValueLabel;

    private UISprite mPageBG;

    private GameObject mHeroAttributeBar;
    private UILabel mHeroAttriTitleLabel;
    private UIScrollView mHeroAttriScroll;
    private UIGrid mHeroAttriGrid;

    private GameObject mHeroMaterialsBar;

    private GameObject mHeroUpLevelBar;
    private GameObject minusBtn;
    private GameObject addBtn;
    private UIButton useBtn;
    private UISprite mNumberBG;
    private UILabel mNumberLabel;

    private GameObject mHeroBreakThroughBar;
    private UILabel mTooltipLabel;
    private UIButton mBreakThroughBtn;
    private UILabel mGoldLabel;
    private UISprite mGoldSprite;
    private UILabel mGoldDesLabel;

    #endregion

    /// <summary>
    /// Set on every RefreshPage to Break or UpLevel; it decides which bar is shown, which attribute
    /// rows appear, how consumption is counted and which request mode is sent.
    /// </summary>
    private HeroUpOrBreak PageType;

    private GameObject mAttributeItemPrefab;

    /// <summary>
    /// The material slot currently chosen; it may be null when no slot has items, and the send
    /// handlers refuse to act then.
    /// </summary>
    private HeroUpLevelMaterialsItem mItemData;
    private Action<HeroUpLevelMaterialsItem> mAction;
    /// <summary>
    /// Copy of the chosen slot's item stacks, refilled by RefreshCountLabel and walked in order by
    /// GetConsumeItemList.
    /// </summary>
    private List<PublicMessage.msgItemInfo> mLocalHaveItemList = new List<PublicMessage.msgItemInfo>();
    /// <summary>
    /// Parallel to mItemCountList: entry j of both lists describes the same stack, and both are
    /// passed together to HeroUpgradeLevelRequest.
    /// </summary>
    private List<ulong> mItemUIDList = new List<ulong>();
    private List<uint> mItemCountList = new List<uint>();

    //突破
    private uint mConsumeGold;

    /// <summary>
    /// Created once with auto-kill off, so the same sequence can keep receiving a new
    /// fighting-value tween on every refresh.
    /// </summary>
    private Sequence mFigSequence;
    private UITable mFightinLabelValueParent;
    private UILabel mLevelNameLabel;
    /// <summary>
    /// Last fighting value shown; 0 means nothing has been shown yet, and the next tween then
    /// starts from the new value instead of counting up from zero.
    /// </summary>
    private int mOldFigValue;

    [HideInInspector]
    public int mTempMaterialsItemIndex; //记临时材料框index值

    /// <summary>
    /// Also passed by ref into RefreshAttributeItemInfo as realyIndex, so both names refer to this
    /// one counter while the rows are built.
    /// </summary>
    private int tempIndex; //为了统计Grid下面实际有多少个Item用

    private GameObject mTipsPrefab;


    /// <summary>
    /// Order matters: the sequence and the callback must exist and the UI nodes must be found
    /// before RefreshPage uses them; the gold listener keeps the breakthrough cost colour current.
    /// </summary>
    public override void InitPage()
    {
        mFigSequence = DOTween.Sequence();
        mFigSequence.SetAutoKill(false);
        mAction = RefreshCountLabel;
        GetGameObject();
        BindEvent();
        RefreshPage(HeroInfo);

        // RefreshGold receives the new gold amount whenever this event fires.
        Singleton<EventManager>.Instance.AddEventListener<ulong>(EventId.RefreshHeroBagGold, RefreshGold);
    }

    public override void GetGameObject()
    {
        mTitle = GameUtils.FindDeepChild(gameObject, "Title").gameObject;
        mFightinLabel = GameUtils.FindDeepChild<UILabel>(mTitle, "HeroFighting_Label");

        mFightingValueLabel = GameUtils.FindDeepChild<UILabel>(mTitle, "FightingValueLabel");
        mLevelLabel = GameUtils.FindDeepChild<UILabel>(mTitle, "LevelLabel");
        mLevelNameLabel = GameUtils.FindDeepChild<UILabel>(mTitle, "HeroLevelName_Label");
        mSliderBackGround = GameUtils.FindDeepChild<UISprite>(mTitle, "Exp_Slide");
        mExpSlider = GameUtils.FindDeepChild<UISlider>(mTitle, "Fore_Sprite");
        mExpLabel = GameUtils.FindDeepChild<UILabel>(mTitle, "Exp_Label");

        mPageBG = GameUtils.FindDeepChild<UISprite>(gameObject, "PageBG");

        mHeroAttributeBar = GameUtils.FindDeepChild(gameObject, "HeroUpAttributeBar").gameObject;
        mHeroAttriTitleLabel = GameUtils.FindDeepChild<UILabel>(mHeroAttributeBar, "Title_Label");
        mHeroAttriScroll = GameUtils.FindDeepChild<UIScrollView>(mHeroAttributeBar, "Scroll");
        mHeroAttriGrid = GameUtils.FindDeepChild<UIGrid>(mHeroAttributeBar, "BaseGrid");

        mHeroMaterialsBar = GameUtils.FindDeepChild(gameObject, "HeroMaterialsBar").gameObject;
        // The materials bar must have at least four children, since GetChild is called for indices
        // 0 to 3.
        for (int i = 0; i < mMaterialsParents.Length; i++)
        {
            mMaterialsParents[i] = mHeroMaterialsBar.transform.GetChild(i).gameObject;
        }

        mHeroUpLevelBar = GameUtils.FindDeepChild(gameObject, "HeroUpLevelBar").gameObject;
        minusBtn = GameUtils.FindDeepChild(mHeroUpLevelBar, "HeroUpgradeMinus_Btn").gameObject;
        addBtn = GameUtils.FindDeepChild(mHeroUpLevelBar, "HeroUpgradeAdd_Btn").gameObject;
        useBtn = GameUtils.FindDeepChild<UIButton>(mHeroUpLevelBar, "Use_Btn");
        mNumberBG = GameUtils.FindDeepChild<UISprite>(mHeroUpLevelBar, "Number_BG");
        mNumberLabel = GameUtils.FindDeepChild<UILabel>(mNumberBG.gameObject, "Number_Label");

        mHeroBreakThroughBar = GameUtils.FindDeepChild(gameObject, "HeroBreakThroughBar").gameObject;
        mTooltipLabel = GameUtils.FindDeepChild<UILabel>(mHeroBreakThroughBar, "TooltipLabel");
        mBreakThroughBtn = GameUtils.FindDeepChild<UIButton>(mHeroBreakThroughBar, "BreakThroughBtn");
        mGoldLabel = GameUtils.FindDeepChild<UILabel>(mHeroBreakThroughBar, "GoldLabel");
        mGoldSprite = GameUtils.FindDeepChild<UISprite>(mHeroBreakThroughBar, "GoldSprite");
        mGoldDesLabel = GameUtils.FindDeepChild<UILabel>(mHeroBreakThroughBar, "Label");

        mAttributeItemPrefab = ResourcesLoader.Load<GameObject>("HeroPanel/UIHeroAttributeItem");
    }

    public override void BindEvent()
    {
        // onPress fires on both press and release with a flag, which the plus/minus handlers use
        // to start and stop their hold-to-repeat coroutines.
        UIEventListener.Get(minusBtn).onPress = OnMinusClick;
        UIEventListener.Get(addBtn).onPress = OnAddClick;
        EventDelegate.Add(useBtn.onClick, () => { OnSendUpLevelClick(); });
        EventDelegate.Add(mBreakThroughBtn.onClick, () => { OnSendBreakClick(); });
    }

    /// <summary>
    /// With cutItem false the attribute rows are rebuilt from scratch and the first slot holding
    /// items is selected. With cutItem true the existing rows are reused and the previously
    /// remembered slot is preferred.
    /// </summary>
    public override void RefreshPage(object data, bool cutItem = false)
    {
        if (!cutItem)
        {
            if (mHeroAttriGrid.transform.childCount != 0)
            {
                NGUITools.DestroyChildren(mHeroAttriGrid.transform);
            }
        }

        HeroInfo = data as PublicMessage.msgHeroInfo;
        //Level
        mLevelNameLabel.text = GameUtils.GetString("CommonLevel");
        mLevelLabel.text = HeroInfo.u_level.ToString();

        //Fighting
        mFightinLabel.text = string.Format("{0}", "战斗力:");
        var fig = (int)Singleton<HeroFightingCapacityManager>.Instance.GetHeroFightingCapacity(HeroInfo.u_uniqueid);

        // On the first refresh the tween runs from fig to fig, so no count-up animation appears.
        if (mOldFigValue == 0)
        {
            mOldFigValue = fig;
        }
        // Appended to the shared sequence, so each refresh queues a 0.4s tween after any earlier
        // ones; the callback floors each value, so the label shows whole numbers.
        mFigSequence.Append(DOTween.To(value =>
        {
            var doubleValue = Math.Floor(value);
            mFightingValueLabel.text = doubleValue.ToString();
        }, mOldFigValue, fig, 0.4f)
        );
       
        mOldFigValue = fig;
        // The final value is written at once; the running tween then overwrites the label with its
        // in-between values.
        mFightingValueLabel.text = string.Format("{0}", (int)Singleton<HeroFightingCapacityManager>.Instance.GetHeroFightingCapacity(HeroInfo.u_uniqueid));

        uint nextexp = 0;
        uint exp = 0;
        // Experience is shown only while the hero's level is below the player's. At or above it
        // both values stay 0, so the label reads "0 / 0".
        if (HeroInfo.u_level < MainCtroller._instance.m_UserInfo.u_level)
        {
            nextexp = Singleton<ExcelReadManager>.Instance.GetHeroLevelByID(HeroInfo.u_level).exp;
            exp = HeroInfo.u_exp;
        }
        mExpLabel.text = string.Format("{0}{1}{2}", exp, " / ", nextexp);
        mExpSlider.value = (float)exp / (float)nextexp;
        // Overrides the ratio above, which is 0/0 when both values are 0. With exp 150 and nextexp
        // 600 the slider keeps 0.25.
        if (HeroInfo.u_level >= MainCtroller._instance.m_UserInfo.u_level || exp == 0)
        {
            mExpSlider.value = 0;
        }

        // Breakthrough mode replaces the level-up bar with the gold-cost bar. The cost comes from
        // the level table's lv_gold after GetDiscountGold.
        if (IsNeedBreakThrough(HeroInfo))
        {
            mHeroAttriTitleLabel.text = "晋级";

            mHeroUpLevelBar.SetActive(false);
            mHeroBreakThroughBar.SetActive(true);

            mConsumeGold = GameUtils.GetDiscountGold(Singleton<ExcelReadManager>.Instance.GetHeroLevelByID(HeroInfo.u_level).lv_gold);
            mGoldLabel.text = mConsumeGold.ToString();
            // Red marks a cost the player's current gold can't cover; OnSendBreakClick checks the
            // same cost before sending.
            if (MainCtroller._instance.m_UserInfo.u_gold >= mConsumeGold)
            {
                mGoldLabel.color = Color.white;
            }
            else
            {
                mGoldLabel.color = Color.red;
            }

            PageType = HeroUpOrBreak.Break;
        }
        else
        {
            // From level 90 up the attribute title is emptied.
            if (HeroInfo.u_level < 90)
            {
                mHeroAttriTitleLabel.text = "下一等级";
            }
            else
            {
                mHeroAttriTitleLabel.text = string.Empty;
            }

            mHeroBreakThroughBar.SetActive(false);
            mHeroUpLevelBar.SetActive(true);

            PageType = HeroUpOrBreak.UpLevel;
        }

        List<int> mIndexList = new List<int>();
        // Each slot gets its component once (it is added on first use) and then a fresh InitInfo
        // with its index, all slots, the page mode, this page and the RefreshCountLabel callback.
        for (int i = 0; i < mMaterialsParents.Length; i++)
        {
            int index = i;

            HeroUpLevelMaterialsItem script = mMaterialsParents[index].GetComponent<HeroUpLevelMaterialsItem>();
            if (script == null)
            {
                script = mMaterialsParents[index].AddComponent<HeroUpLevelMaterialsItem>();
            }
            script.mHeroInfo = HeroInfo;
            script.InitInfo(index, mMaterialsParents, PageType, this, mAction);

            mIndexList.Add(index);
        }

        HeroUpLevelMaterialsItem TempScript = null;
        if (mIndexList.Count != 0)
        {
            bool flag = false;
            int i = 0;
            // Reuse path: mTempMaterialsItemIndex must be a valid slot index (0 to 3).
            // Breakthrough mode always starts the search from slot 0.
            if (cutItem)
            {
                mItemData = null;
                if (PageType == HeroUpOrBreak.Break)
                {
                    mTempMaterialsItemIndex = 0;
                }
                //遍历获取到最合适的材料
                HeroUpLevelMaterialsItem item = mMaterialsParents[mIndexList[mTempMaterialsItemIndex]].GetComponent<HeroUpLevelMaterialsItem>();
                // Keeps the remembered slot if it still has items; otherwise falls back to the
                // first slot that has any.
                if (item.GetCount() > 0)
                {
                    mItemData = item;
                }
                else
                {
                    for (int j = 0; j < mIndexList.Count; j++)
                    {
                        HeroUpLevelMaterialsItem item1 = mMaterialsParents[mIndexList[j]].GetComponent<HeroUpLevelMaterialsItem>();
                        if (item1.GetCount() > 0)
                        {
                            mItemData = item1;
                            break;
                        }
                    }

                }

                // GetIndex is used as the slot position for TempScript below.
                if (mItemData != null)
                {
                    i = mItemData.GetIndex();
                    flag = true;
                }

            }
            else
            {
                // Fresh path: the first slot with items is selected and remembered for later reuse
                // refreshes.
                for (int j = 0; j < mIndexList.Count; j++)
                {
                    HeroUpLevelMaterialsItem item = mMaterialsParents[mIndexList[j]].GetComponent<HeroUpLevelMaterialsItem>();
                    if (item.GetCount() > 0)
                    {
                        flag = true;
                        i = j;
                        mTempMaterialsItemIndex = i;
                        break;
                    }
                }
            }

            // If no slot has items, i stays 0 and flag is false, so slot 0's selection background
            // is hidden. That slot is still passed on and gives a count of "0".
            TempScript = mMaterialsParents[mIndexList[i]].GetComponent<HeroUpLevelMaterialsItem>();
            TempScript.mSelectBG.gameObject.SetActive(flag);
        }

        // Sets mItemData to the chosen slot and resets the amount to 1 or 0.
        RefreshCountLabel(TempScript);

        #region 设置属性

        CreateAttributeItem(cutItem);

        #endregion
    }

    /// <summary>
    /// Also handed to every slot as mAction. It always replaces the selection and clears all three
    /// lists before refilling the stack copy from the slot.
    /// </summary>
    private void RefreshCountLabel(HeroUpLevelMaterialsItem item = null)
    {
        mItemData = item;

        ClearInfoList();

        if (item != null)
        {
            List<PublicMessage.msgItemInfo> tempList = item.GetGoodsList();
            for (int i = 0; i < tempList.Count; i++)
            {
                mLocalHaveItemList.Add(tempList[i]);
            }

            // A slot with items starts at amount 1, taken from its first stack. GetConsumeItemList
            // rebuilds the lists from the label before sending.
            if (item.GetCount() > 0)
            {
                mNumberLabel.text = "1";
                mItemUIDList.Add(mLocalHaveItemList[0].u_uniqueid);
                mItemCountList.Add(1);
            }
            else
            {
                mNumberLabel.text = "0";
            }
        }
        else
        {
            mNumberLabel.text = "0";
        }
    }


    #region 设置属性Item

    /// <summary>
    /// Visits every attribute type from Attack up to, but not including, AllHeroAttribute. The grid
    /// is then re-laid out and the scroll view reset so the new rows line up from the top.
    /// </summary>
    private void CreateAttributeItem(bool cutItem)
    {
        tempIndex = 0;
        for (int i = (int)HeroAttributeType.Attack; i < (int)HeroAttributeType.AllHeroAttribute; i++)
        {
            RefreshAttributeItemInfo((HeroAttributeType)i, cutItem, ref tempIndex);
        }

        mHeroAttriGrid.repositionNow = true;
        mHeroAttriScroll.ResetPosition();
    }

    /// <summary>
    /// Builds or reuses one attribute row. realyIndex and tempIndex are the same field, so reuse
    /// reads the row at the current fill position.
    /// </summary>
    private void RefreshAttributeItemInfo(HeroAttributeType type, bool cutItem, ref int realyIndex)
    {
        var addValue = MainCtroller._instance.heroBagManager.GetUpLevelAttributeAddValue(type, HeroInfoItem);
        // In level-up mode, while the hero can still level, attributes that would gain less than 1
        // get no row. At the level cap, or in breakthrough mode, every attribute gets a row.
        if (HeroInfo.u_level < MainCtroller._instance.m_UserInfo.u_level
            && addValue < 1
            && PageType == HeroUpOrBreak.UpLevel)
        {
            return;
        }
        
        GameObject item;
        if (cutItem)
        {
            int childCount = mHeroAttriGrid.transform.childCount;
            // When every existing child has been filled, a new row is added; otherwise the child
            // at the current position is reused.
            if (childCount == tempIndex)
            {
                item = NGUITools.AddChild(mHeroAttriGrid.gameObject, mAttributeItemPrefab);
            }
            else
            {
                item = mHeroAttriGrid.transform.GetChild(realyIndex).gameObject;
            }

            tempIndex++;
        }
        else
        {
            // The rebuild path adds every row anew, because RefreshPage already destroyed the old
            // ones.
            item = NGUITools.AddChild(mHeroAttriGrid.gameObject, mAttributeItemPrefab);
        }

        UISprite nameBG = GameUtils.FindDeepChild<UISprite>(item, "NameBG");
        UISprite valueBG = GameUtils.FindDeepChild<UISprite>(item, "ValueBG");

        UILabel desLabel = GameUtils.FindDeepChild<UILabel>(nameBG.gameObject, "Label");
        UILabel valueLabel = GameUtils.FindDeepChild<UILabel>(valueBG.gameObject, "BaseLabel");


        if (PageType == HeroUpOrBreak.Break)
        {
            desLabel.text = MainCtroller._instance.heroBagManager.GetAttributeName(type);
            valueLabel.text = string.Format("{0}", (int)MainCtroller._instance.heroBagManager.GetHeroAttributeValue(type, HeroInfo));
        }
        else
        {
            desLabel.text = MainCtroller._instance.heroBagManager.GetAttributeName(type);
            valueLabel.text = string.Format("{0}", (int)MainCtroller._instance.heroBagManager.GetHeroAttributeValue(type, HeroInfo));
            if (HeroInfo.u_level < MainCtroller._instance.m_UserInfo.u_level)
            {
                if (addValue >= 1)
                {
                    // The "[00FF00]" colour tag makes the gain show in green after the current
                    // value. A value of 120.7 with a gain of 5.9 reads "120[00FF00]+5", since both
                    // are truncated to int.
                    valueLabel.text += string.Format("[00FF00]+{0}", (int)addValue);
                }
            }
        }
        // On reuse, children at positions from tempIndex onward are destroyed, so the grid keeps
        // no more rows than have been filled so far.
        if (cutItem)
        {
            int childCount = mHeroAttriGrid.transform.childCount;
            int count = childCount - tempIndex;
            if (count > 0)
            {
                for (int i = mHeroAttriGrid.transform.childCount - 1; i >= tempIndex; i--)
                {
                    NGUITools.Destroy(mHeroAttriGrid.transform.GetChild(i).gameObject);
                }
            }
        }
    }

    #endregion

    /// <summary>
    /// Splits the wanted amount across the slot's stacks in list order: whole stacks while the
    /// running total stays within the amount, then a partial last stack. In level-up mode the
    /// target is the label amount; in breakthrough mode partial takes aim at GetBreakCount. Example
    /// in level-up mode with stacks of 3 and 5 and amount 6: the first stack is taken whole (3),
    /// the running total then reaches 8 &gt; 6, so 6 - 3 = 3 is taken from the second stack, and
    /// the loop stops at 6.
    /// </summary>
    private void GetConsumeItemList()
    {
        mItemUIDList.Clear();
        mItemCountList.Clear();

        // The label only ever holds numbers written by this class, so it is parsed back as the
        // amount.
        uint num = uint.Parse(mNumberLabel.text);
        uint tempNum = 0;
        for (int i = 0; i < mLocalHaveItemList.Count; i++)
        {
            tempNum += mLocalHaveItemList[i].u_count;
            // Once the running stack total passes the amount, only the remaining part of this
            // stack is taken.
            if (tempNum > num)
            {
                bool isCan = true;
                // A stack already in the list is not added again.
                for (int j = 0; j < mItemUIDList.Count; j++)
                {
                    if (mItemUIDList[j] == mLocalHaveItemList[i].u_uniqueid)
                    {
                        isCan = false;
                        break;
                    }
                }
                if (isCan)
                {
                    //由于count的数量需要特殊处理，所以要拿到最后的那个Item
                    uint count = 0;
                    for (int j = 0; j < mItemCountList.Count; j++)
                    {
                        count += mItemCountList[j];
                    }

                    if (PageType == HeroUpOrBreak.UpLevel)
                    {
                        // Unsigned remainder of the amount after the counts already picked.
                        uint cutCount = num - count;
                        if (cutCount > 0)
                        {
                            mItemUIDList.Add(mLocalHaveItemList[i].u_uniqueid);
                            mItemCountList.Add(cutCount);

                            uint num2 = 0;
                            for (int j = 0; j < mItemCountList.Count; j++)
                            {
                                num2 += mItemCountList[j];
                            }
                            if (num2 >= num)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Breakthrough takes what is still missing toward GetBreakCount, capped at
                        // the stack's own size.
                        var cutCount = mItemData.GetBreakCount() - count;
                        if (cutCount > 0)
                        {
                            mItemUIDList.Add(mLocalHaveItemList[i].u_uniqueid);
                            if (mLocalHaveItemList[i].u_count >= cutCount)
                            {
                                mItemCountList.Add(cutCount);
                            }
                            else
                            {
                                mItemCountList.Add(mLocalHaveItemList[i].u_count);
                            }

                            uint num2 = 0;
                            for (int j = 0; j < mItemCountList.Count; j++)
                            {
                                num2 += mItemCountList[j];
                            }
                            if (num2 >= mItemData.GetBreakCount())
                            {
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                // The whole stack fits within the amount, so it is taken entirely; the loop stops
                // once the picked counts reach the mode's target.
                mItemUIDList.Add(mLocalHaveItemList[i].u_uniqueid);
                mItemCountList.Add(mLocalHaveItemList[i].u_count);

                uint num2 = 0;
                for (int j = 0; j < mItemCountList.Count; j++)
                {
                    num2 += mItemCountList[j];
                }
                if (PageType == HeroUpOrBreak.UpLevel)
                {
                    if (num2 >= num)
                    {
                        break;
                    }
                }
                else
                {
                    if (num2 >= mItemData.GetBreakCount())
                    {
                        break;
                    }
                }

            }
        }
    }

    /// <summary>
    /// Passed as the second callback of HeroUpgradeLevelRequest, it restores the colliders that the
    /// send handlers turn off after sending.
    /// </summary>
    private void RefreshBtnState()
    {
        mBreakThroughBtn.GetComponent<BoxCollider>().enabled = true;
        useBtn.GetComponent<BoxCollider>().enabled = true;
    }
    
    /// <summary>
    /// The tips prefab is loaded on first access and cached after that.
    /// </summary>
    public GameObject TipsPrefab
    {
        get { return mTipsPrefab ?? (mTipsPrefab = ResourcesLoader.Load<GameObject>("Prefabs/FightingUpTips")); }
    }
    /// <summary>
    /// Success callback of the request: spawns a tip above the button that was used, with the
    /// level-up button chosen when isLevel is true and the breakthrough button otherwise.
    /// </summary>
    private void OnLevelHeroCallBack(bool isLevel)
    {
        GameObject parent;
        if (isLevel)
        {
            parent = useBtn.gameObject;
        }
        else
        {
            parent = mBreakThroughBtn.gameObject;
        }

        var item = NGUITools.AddChild(parent, TipsPrefab);
        item.AddComponent<UIHeroSkillUpLevelItem>().InitInfo(isLevel);
    }

    #region 按钮检测

    /// <summary>
    /// 点击升级按钮时
    /// </summary>
    private void OnSendUpLevelClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");

        // Only a hero above the player's level is blocked; equal levels pass this check.
        if (HeroInfo.u_level > MainCtroller._instance.m_UserInfo.u_level)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUtils.GetString("CommonError_Level"), 1.5f);
            return;
        }

        if (mItemData == null)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUtils.GetString("CommonError_Materials"), 1.5f);
            return;
        }

        if (mItemData.GetCount() <= 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUtils.GetString("CommonError_Materials"), 1.5f);
            return;
        }

        // Rebuilds the UID and count lists from the label amount just before sending; mode 1 marks
        // a level-up request.
        GetConsumeItemList();
        MainCtroller._instance.heroBagManager.HeroUpgradeLevelRequest(HeroInfo, mItemUIDList, mItemCountList, 1,
                OnLevelHeroCallBack,
                () => { RefreshBtnState(); }
        );

        // The collider is turned off after the request is issued and stays off until
        // RefreshBtnState runs.
        useBtn.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// Breakthrough send: checks gold against the cost from the last RefreshPage, then the
    /// materials, then sends mode 2 and disables its button the same way.
    /// </summary>
    private void OnSendBreakClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");

        if (MainCtroller._instance.m_UserInfo.u_gold < mConsumeGold)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUtils.GetString("CommonError_Gold"), 1.5f);
            return;
        }

        if (mItemData == null)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUtils.GetString("CommonError_Materials"), 1.5f);
            return;
        }

        if (mItemData.GetCount() <= 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUtils.GetString("CommonError_Materials"), 1.5f);
            return;
        }

        GetConsumeItemList();
        MainCtroller._instance.heroBagManager.HeroUpgradeLevelRequest(HeroInfo, mItemUIDList, mItemCountList, 2,
                   OnLevelHeroCallBack,
                   () => { RefreshBtnState(); }
        );

        mBreakThroughBtn.GetComponent<BoxCollider>().enabled = false;
    }

    #endregion

    #region 数字增减

    /// <summary>
    /// Acts only while the slot still has more items than the current amount. Press starts the
    /// hold-to-add chain; release stops every coroutine in it. The string-started coroutines are
    /// what lets StopCoroutine find them by name.
    /// </summary>
    private void OnAddClick(GameObject go, bool isDown)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");

        int num = int.Parse(mNumberLabel.text);
        if (mItemData.GetCount() > num)
        {
            if (isDown)
            {
                StartCoroutine("LabelNumberAdd");
            }
            else
            {
                StopCoroutine("LabelNumberAdd");
                StopCoroutine("LabelNumberAdd_1");
                StopCoroutine("LabelNumberAdd_2");
                StopCoroutine("LabelNumberAdd_3");
                StopCoroutine("LabelNumberAdd_4");
            }
        }
    }

    /// <summary>
    /// Hold timeline: one step on the first frame. From 1.5s it starts repeating bursts through
    /// LabelNumberAdd_1. At 4s it swaps those for the faster LabelNumberAdd_3 and ends.
    /// </summary>
    private IEnumerator LabelNumberAdd()
    {
        float time = 0;
        int num = 0;
        bool isDown = true;
        while (true)
        {
            num = int.Parse(mNumberLabel.text);
            time += Time.deltaTime;
            if (time <= 0.1f && isDown)
            {
                num += 1;

                if (num > GetUpPropAllCount())
                {
                    break;
                }

                // A single step per press: isDown is cleared so later frames don't add again.
                mNumberLabel.text = num.ToString();
                isDown = false;
            }
            else if (time >= 1.5f && time < 4f && !isDown)
            {
                StartCoroutine("LabelNumberAdd_1");
                isDown = true;
            }
            else if (time >= 4f && isDown)
            {
                StopCoroutine("LabelNumberAdd_1");
                StartCoroutine("LabelNumberAdd_3");

                isDown = false;
            }

            // Only reached with isDown false after 1.5s, once the 4s hand-off to LabelNumberAdd_3
            // has happened.
            if (!isDown && time >= 1.5f)
            {
                break;
            }

            yield return 0;
            // When three or fewer items remain above the amount, every repeat helper is stopped
            // and the hold ends.
            if (mItemData.GetCount() - num <= 3)
            {
                StopCoroutine("LabelNumberAdd_1");
                StopCoroutine("LabelNumberAdd_2");
                StopCoroutine("LabelNumberAdd_3");
                StopCoroutine("LabelNumberAdd_4");
                break;
            }
        }
    }

    /// <summary>
    /// Every 0.5s it starts another LabelNumberAdd_2 burst, and it runs until stopped by name.
    /// </summary>
    private IEnumerator LabelNumberAdd_1()
    {
        float time = 0;
        while (true)
        {
            time += Time.deltaTime;
            if (time >= 0.5f)
            {
                StartCoroutine("LabelNumberAdd_2");
                time = 0;
            }
            yield return 0;
        }
    }

    /// <summary>
    /// A burst of up to three steps, 0.16s apart, capped at the slot's total. While the amount sits
    /// at the total it keeps waiting without counting.
    /// </summary>
    private IEnumerator LabelNumberAdd_2()
    {
        int count = 0;
        int num = 0;
        while (true)
        {
            num = int.Parse(mNumberLabel.text);
            if (num < GetUpPropAllCount())
            {
                num += 1;
                if (num > GetUpPropAllCount())
                {
                    break;
                }

                mNumberLabel.text = num.ToString();
                count++;
                if (count == 3)
                {
                    break;
                }
            }

            yield return new WaitForSeconds(0.16f);
        }
    }

    /// <summary>
    /// Waits 0.5s once, then starts the continuous LabelNumberAdd_4 and ends.
    /// </summary>
    private IEnumerator LabelNumberAdd_3()
    {
        float time = 0;
        while (true)
        {
            time += Time.deltaTime;
            if (time >= 0.5f)
            {
                StartCoroutine("LabelNumberAdd_4");
                time = 0;
                break;
            }
            yield return 0;
        }
    }

    /// <summary>
    /// Adds 1 every 0.09s until the amount reaches the slot's total, then ends.
    /// </summary>
    private IEnumerator LabelNumberAdd_4()
    {
        int num = 0;
        while (true)
        {
            num = int.Parse(mNumberLabel.text);
            if (num < GetUpPropAllCount())
            {
                num += 1;
                mNumberLabel.text = num.ToString();
            }
            else
            {
                break;
            }
            yield return new WaitForSeconds(0.09f);
        }
    }

    /// <summary>
    /// Press starts the hold-to-subtract chain only when the amount is above 1, and release stops
    /// all of its coroutines, so 1 is the lowest amount this chain sets.
    /// </summary>
    private void OnMinusClick(GameObject go, bool isDown)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");

        int num = int.Parse(mNumberLabel.text);
        if (isDown)
        {
            if (num > 1)
            {
                StartCoroutine("LabelNumberMinus");
            }
        }
        else
        {
            StopCoroutine("LabelNumberMinus");
            StopCoroutine("ChangeLabelValueMinus");
            StopCoroutine("ChangeLabelValueMinus_1");
            StopCoroutine("ChangeLabelValueMinus_2");
            StopCoroutine("ChangeLabelValueMinus_3");
        }
    }

    /// <summary>
    /// Never ends by itself; it is stopped by OnMinusClick on release. Timeline: one step on the
    /// first frame; at 1.5s a single delayed burst of up to three; from 4s repeating bursts of up
    /// to five via ChangeLabelValueMinus_2. At amount 1 it does nothing but keep looping.
    /// </summary>
    private IEnumerator LabelNumberMinus()
    {
        float time = 0;
        int num = 0;
        bool isDown = true;
        while (true)
        {
            time += Time.deltaTime;
            num = int.Parse(mNumberLabel.text);
            if (num > 1)
            {
                if (time <= 0.1f && isDown)
                {
                    num -= 1;
                    mNumberLabel.text = num.ToString();
                    isDown = false;
                }
                else if (time >= 1.5f && time < 4f && !isDown)
                {
                    // isDown is set again, so this burst is started once per hold and the 4s
                    // branch can fire afterwards.
                    StartCoroutine("ChangeLabelValueMinus");
                    isDown = true;
                }
                else if (time >= 4f && isDown)
                {
                    // The pending single burst is cancelled before the repeating fast bursts
                    // begin.
                    StopCoroutine("ChangeLabelValueMinus");
                    StartCoroutine("ChangeLabelValueMinus_2");
                    isDown = false;
                }
            }

            yield return 0;
        }
    }

    /// <summary>
    /// Waits 0.5s, starts one ChangeLabelValueMinus_1 burst and ends.
    /// </summary>
    private IEnumerator ChangeLabelValueMinus()
    {
        float time = 0;
        while (true)
        {
            time += Time.deltaTime;
            if (time >= 0.5f)
            {
                StartCoroutine("ChangeLabelValueMinus_1");
                time = 0;
                break;
            }
            yield return 0;
        }
    }


    /// <summary>
    /// Up to three steps of 1, 0.16s apart, never going below 1.
    /// </summary>
    private IEnumerator ChangeLabelValueMinus_1()
    {
        int count = 0;
        int num = 0;
        while (true)
        {
            num = int.Parse(mNumberLabel.text);
            if (num > 1)
            {
                num -= 1;
                mNumberLabel.text = num.ToString();
                count++;
                if (count == 3)
                {
                    break;
                }
            }

            yield return new WaitForSeconds(0.16f);
        }
    }

    /// <summary>
    /// Every 0.5s it starts another ChangeLabelValueMinus_3 burst until stopped by name.
    /// </summary>
    private IEnumerator ChangeLabelValueMinus_2()
    {
        float time = 0;
        while (true)
        {
            time += Time.deltaTime;
            if (time >= 0.5f)
            {
                StartCoroutine("ChangeLabelValueMinus_3");
                time = 0;
            }
            yield return 0;
        }
    }

    /// <summary>
    /// Up to five steps of 1, 0.09s apart, never going below 1.
    /// </summary>
    private IEnumerator ChangeLabelValueMinus_3()
    {
        int count = 0;
        int num = 0;
        while (true)
        {
            num = int.Parse(mNumberLabel.text);
            if (num > 1)
            {
                num -= 1;
                mNumberLabel.text = num.ToString();
                count++;
                if (count == 5)
                {
                    break;
                }
            }

            yield return new WaitForSeconds(0.09f);
        }
    }

    #endregion

    /// <summary>
    /// A breakthrough is needed when the hero is at or below the player's level and below 90, its
    /// level-table row has an lv_ID other than "0", and its breaklevel differs from its level.
    /// Level 30 with breaklevel 20 and such a row gives true.
    /// </summary>
    private bool IsNeedBreakThrough(PublicMessage.msgHeroInfo heroinfo)
    {
        if (heroinfo.u_level <= MainCtroller._instance.m_UserInfo.u_level
            && heroinfo.u_level < 90)
        {
            var tempinfo = Singleton<ExcelReadManager>.Instance.GetHeroLevelByID(heroinfo.u_level);
            if (tempinfo.lv_ID != "0" && heroinfo.u_breaklevel != heroinfo.u_level)
            {
                return true;
            }
        }
        return false;
    }

    private void ClearInfoList()
    {
        if (mLocalHaveItemList.Count != 0)
        {
            mLocalHaveItemList.Clear();
        }

        if (mItemUIDList.Count != 0)
        {
            mItemUIDList.Clear();
        }

        if (mItemCountList.Count != 0)
        {
            mItemCountList.Clear();
        }
    }

    /// <summary>
    /// Upper bound used by the add coroutines: the chosen slot's total item count.
    /// </summary>
    private uint GetUpPropAllCount()
    {
        //返回升级材料的总数
        return (uint)mItemData.GetCount();
    }

    /// <summary>
    /// Event handler from InitPage: recolours and refreshes the cost label with the last computed
    /// cost against the new gold amount. It is skipped if the label was never found.
    /// </summary>
    private void RefreshGold(ulong num)
    {
        if (mGoldLabel != null)
        {
            MainCtroller._instance.heroBagManager.SetUILabelValueAndColour(mGoldLabel, (int)mConsumeGold, (int)num, string.Empty);
        }
    }


    public override void ClosePage()
    {
    }
}
