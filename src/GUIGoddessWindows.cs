/*
 * Builds the goddess panel: a popup with the goddess level from the query reply, the player's
 * donation figures, one progress row per goddess table entry and the icon of the current level's
 * buff. UIGoddessPopup receives a CMD_GS_S_QueryGoddessInfoAck and reads the goddess tables
 * through ExcelReadManager. It creates a UIGoddessItem row for each entry and keeps a single
 * UIGoddessBuffItem on the buff bar. Level and buff are redrawn whenever the
 * RefreshGoddessLevelInfo event fires, until PreClose unsubscribes. Each UIGoddessItem turns its
 * row's ';'-separated target into current and required counts from user attributes.
 * UIGoddessBuffItem picks its icon from a buff type, opens an info popup when tapped and, when
 * built from a timed buff, hides itself after expiry.
 */
using System;
using System.Collections.Generic;
using Ixnotia;
using DG.Tweening;
using cylemex;
using CMD_GameServer;
using CMD_PVPServer;
using UnityEngine;
using Object = UnityEngine.Object;
using PublicMessage;

/// <summary>
/// One buff icon that opens UIGoddessBuffInfoPopup on tap. It is built either from a timed
/// msgGoddessBuff or from a GODDESSLEVEL row, and the stored info and popup anchor depend on which
/// OnInit ran.
/// </summary>
public class UIGoddessBuffItem : MonoBehaviour
{
    private msgGoddessBuff mBuffInfo;
    private GODDESSLEVEL mGoddessLevelInfo;
    private UISprite mBuffSprite;
    private UILabel mBuffName;
    private Vector3 mVec;
    private GameObject mPrefab;
    
    /// <summary>
    /// Timed-buff setup. The tap handler passes the msgGoddessBuff to the popup, the anchor is
    /// corner 3 of the sprite's local corners, and TimeLimitDestroy runs at once and then every
    /// second to check expiry.
    /// </summary>
    public void OnInit(msgGoddessBuff info)
    {
        mBuffInfo = info;
        mBuffSprite = GameUtils.FindDeepChild<UISprite>(gameObject, "BuffSprite");
        mBuffName = GameUtils.FindDeepChild<UILabel>(gameObject, "BuffName");
        mPrefab = ResourcesLoader.Load<GameObject>("Goddes/UIGoddessBuffInfoPopup");
        UIEventListener.Get(mBuffSprite.gameObject).onClick = (GameObject go) =>
        {
            OnShowPopupClick();
        };
        mVec = mBuffSprite.localCorners[3];
        InitInfo(mBuffInfo.buff_type);
        InvokeRepeating("TimeLimitDestroy",0.0f ,1.0f);
    }

    /// <summary>
    /// A TimeSpan's Days, Hours, Minutes and Seconds share the sign of the whole span, so all four
    /// stay non-negative until the remaining time reaches minus one second. For example, 0.4 s past
    /// expiry still passes the check and 1.2 s past fails it. The item is then hidden and the
    /// parent's UITable is told to re-lay out, so the parent must carry a UITable.
    /// </summary>
    private void TimeLimitDestroy()
    {
        var serverTime = GameUtils.GetServerTime();
        var totalTime = GameUtils.GetDateTime(mBuffInfo.expired_ts);
        var remianTime = totalTime.Subtract(serverTime);
        if (remianTime.Days >= 0 && remianTime.Hours >= 0 && remianTime.Minutes >= 0 && remianTime.Seconds >= 0)
        {
            return;
        }
        gameObject.SetActive(false);
        gameObject.transform.parent.GetComponent<UITable>().repositionNow = true;
    }
    
    /// <summary>
    /// Level-row setup. The buff type is the first ';'-separated field of bufftype, so "3;12" gives
    /// type 3, and a non-numeric field makes uint.Parse throw. The anchor is corner 0 rather than
    /// corner 3, and no expiry check is started. Because onClick is assigned, a repeated OnInit on
    /// the same item replaces the tap handler instead of adding a second one.
    /// </summary>
    public void OnInit(GODDESSLEVEL info)
    {
        mGoddessLevelInfo = info;
        mBuffSprite = GameUtils.FindDeepChild<UISprite>(gameObject, "BuffSprite");
        mBuffName = GameUtils.FindDeepChild<UILabel>(gameObject, "BuffName");
        mPrefab = ResourcesLoader.Load<GameObject>("Goddes/UIGoddessBuffInfoPopup");
        UIEventListener.Get(mBuffSprite.gameObject).onClick = (GameObject go) =>
        {
            OnShowPopupClick1();
        };
        mVec = mBuffSprite.localCorners[0];
        InitInfo(uint.Parse(info.bufftype.Split(';')[0]));
    }

    /// <summary>
    /// Types 1 to 8 map to setting ids 87 to 94, that is type plus 86, so type 3 gives 89. Any
    /// other type keeps id 0. The icon's sprite name is the value of that setting row.
    /// </summary>
    private void InitInfo(uint type)
    {
        uint id = 0;
        switch (type)
        {
            case 1:
                id = 87;
                break;
            case 2:
                id = 88;
                break;
            case 3:
                id = 89;
                break;
           case 4:
                id = 90;
                break;
           case 5:
                id = 91;
                break;
           case 6:
                id = 92;
                break;
           case 7:
                id = 93;
                break;
           case 8:
                id = 94;
                break;
        }
        mBuffSprite.spriteName = Singleton<ExcelReadManager>.Instance.GetSettingByID(id).value;
    }
    
    private void OnShowPopupClick()
    {
        UIGoddessBuffInfoPopup.CreatePopup(mVec,mBuffSprite.gameObject,mBuffInfo);
    }
    
    private void OnShowPopupClick1()
    {
        UIGoddessBuffInfoPopup.CreatePopup(mVec,mBuffSprite.gameObject,mGoddessLevelInfo);
    }
    
    private void OnPress(GameObject go, bool press)
    {
        if (press)
        {
            UIGoddessBuffInfoPopup.CreatePopup( mVec,mBuffSprite.gameObject,mBuffInfo);
        }else
        {
            NGUITools.DestroyChildren(mBuffSprite.transform);
        }
    }
    
    private void OnPress_1(GameObject go, bool press)
    {
        if (press)
        {
            UIGoddessBuffInfoPopup.CreatePopup( mVec,mBuffSprite.gameObject,mGoddessLevelInfo);
        }else
        {
            NGUITools.DestroyChildren(mBuffSprite.transform);
        }
    }
}

/// <summary>
/// Progress row for one GODDESS table entry, shown as nowExp/needExp in a label and as a slider
/// fraction.
/// </summary>
public class UIGoddessItem : MonoBehaviour
{
    private UISlider mSlider;
    private UILabel mExpLabel;
    private UILabel mNameLabel;
    private GODDESS goddessInfo;

    private int nowExp;
    private int needExp;

    public void Init(GODDESS info)
    {
        goddessInfo = info;
        // needExp starts as the sum of every ';'-separated target, so "10;20;30" gives 60, and a
        // non-integer field makes int.Parse throw. The sum is added onto whatever needExp already
        // holds. Type 1 replaces this sum in InitInfo, while the other types use it as their goal.
        int[] _targetSplit =
            Array.ConvertAll<string, int>(goddessInfo.target.Split(';'), delegate (string s) { return int.Parse(s); });
        for (int i = 0; i < _targetSplit.Length; i++)
        {
            needExp += _targetSplit[i];
        }
        GetGameObject();
        RefreshInfo();
    }

    private void GetGameObject()
    {
        mSlider = GameUtils.FindDeepChild<UISlider>(gameObject, "ProgressSlider");
        mExpLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "Label");
        mNameLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "EnterLabel");
    }

    public void RefreshInfo()
    {
        mNameLabel.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(goddessInfo.name_KEY);
        InitInfo();
    }

    private void InitInfo()
    {
        // Each type derives nowExp from a user attribute. Type 1 measures the master level against
        // stepped targets, and types 4, 5 and 6 use counts capped at needExp. Types 2, 3, 7, 8, 9
        // and 10 are all or nothing, setting nowExp to needExp or 0, and type 2 is always full. An
        // unlisted type leaves nowExp unchanged.
        switch (goddessInfo.type)
        {
            case 1: //战队队长达到X级
                int[] _targetSplit =
                    Array.ConvertAll<string, int>(goddessInfo.target.Split(';'), delegate (string s) { return int.Parse(s); });
                nowExp = (int) MainCtroller._instance.GetUserAttr((uint) enumAttrList.enumMASTER_LEVEL);
                // The goal is the first target above the current level, or the last target once
                // the level reaches it. With targets "10;20;30", level 15 stops the loop at 20 and
                // shows 15/20, while level 35 takes the last value and shows 35/30.
                int maxV = _targetSplit[_targetSplit.Length - 1];
                if (nowExp >= maxV)
                {
                    needExp = maxV;
                }
                else
                {
                    for (int i = 0; i < _targetSplit.Length; i++)
                    {
                        if (nowExp < _targetSplit[i])
                        {
                            needExp = _targetSplit[i];
                            break;
                        }
                    }
                }
                break;
            case 2: //公会加入加注
                nowExp = needExp;
                break;
            case 3://体验关卡通关
                var dateTime = GameUtils.GetDateTime(MainCtroller._instance.GetUserAttr((uint)enumAttrList.e_AttrLastTypeExperienceChapter));
                var serverTime = GameUtils.GetServerTime();
                // Counts as done only when the stored timestamp lies after the current server
                // time; an equal or earlier time gives 0.
                if ((dateTime - serverTime).TotalDays > 0)
                {
                    nowExp = needExp;
                }
                else
                {
                    nowExp = 0;
                }
                break;
            case 4://个人竞技场胜利次数
                nowExp = (int)MainCtroller._instance.GetUserAttr((uint)enumAttrList.e_AttrArenaWinTotalTime);
                if (nowExp > needExp)
                {
                    nowExp = needExp;
                }
                break;
            case 5://反击赛冠军
                nowExp = (int)MainCtroller._instance.GetUserAttr((uint)enumAttrList.e_AttrTopFightArenaWin);
                if (nowExp > needExp)
                {
                    nowExp = needExp;
                }
                break;
            case 6://冠军联赛冠军
                nowExp = (int)MainCtroller._instance.GetUserAttr((uint)enumAttrList.e_AttrChampionArenaWin);
                if (nowExp > needExp)
                {
                    nowExp = needExp;
                }
                break;
            case 7://公会战进攻胜利
                if (MainCtroller._instance.GetUserAttr((uint)enumAttrList.e_AttrUnionAttackArenaWin) > 0)
                {
                    nowExp = needExp;
                }
                else
                {
                    nowExp = 0;
                }
                break;
            case 8://无尽梦境(猎魔战场)达到X关
                // Compares as uint, so reaching needExp is enough. With needExp 50, an attribute
                // of 50 shows 50/50 and 49 shows 0/50.
                if (MainCtroller._instance.GetUserAttr((uint)enumAttrList.e_AttrEndlessLevel) >= (uint)needExp)
                {
                    nowExp = needExp;
                }
                else
                {
                    nowExp = 0;
                }
                break;
            case 9://守护体验达到最高层
                var dateTime2 = GameUtils.GetDateTime(MainCtroller._instance.GetUserAttr((uint)enumAttrList.e_AttrLastTypeExperienceGuards));
                var serverTime2 = GameUtils.GetServerTime();
                // Uses the same future-timestamp test as type 3, on the guards attribute.
                if ((dateTime2 - serverTime2).TotalDays > 0)
                {
                    nowExp = needExp;
                }
                else
                {
                    nowExp = 0;
                }
                break;
            case 10://九魂秘境达到最高层
                if (MainCtroller._instance.GetUserAttr((uint)enumAttrList.e_AttrDarkCasinoWin) >= (uint)needExp)
                {
                    nowExp = needExp;
                }
                else
                {
                    nowExp = 0;
                }
                break;
        }
        mExpLabel.text = $"{nowExp}/{needExp}";
        // Casting nowExp to float makes this a fractional division; integer division would give 0
        // for any partial progress such as 15/20.
        mSlider.value = (float) nowExp / needExp;
    }
}

/// <summary>
/// The goddess popup. Rows from CreateSlideItem are built once in OnInit, while the level, buff and
/// donation labels are redrawn on each refresh event.
/// </summary>
public class UIGoddessPopup : GUIPopupBase
{
    private UIButton mCloseBtn;
    private UIButton mDonateBtn;
    private UILabel mLevelLabel;
    private UISlider mTotalProgressSlider;
    private UILabel mTotalProgressLabel;
    private GameObject bg;
    private UIScrollView mScroll;
    private UIGrid mGrid;
    private UILabel mMyContributeLabel;
    private UILabel mMyDonateLabel;
    private GameObject mItemPrefab;
    private List<GODDESS> mGoddessInfoList = new List<GODDESS>();
    private UIButton mHelpBtn;
    private CMD_GS_S_QueryGoddessInfoAck mGoddessInfo;
    private GODDESSLEVEL mGoddessLevelInfo;
    private GameObject mBuffBar;
    private GameObject mBuffItemPrefab;
    private UIButton mRankBtn;
    private UIGoddessBuffItem mBuffItemInfo;
    
    public override void OnInit(object message = null)
    {
        if (message == null)
        {
            return;
        }

        // The message is read with "as", so a message of another type leaves mGoddessInfo null.
        // The widget lookup must precede the refreshes and binding, which all use the found
        // widgets.
        mGoddessInfo = message as CMD_GS_S_QueryGoddessInfoAck;
        mGoddessInfoList = Singleton<ExcelReadManager>.Instance.GetGoddessInfoList();
        InitGameObject();
        RefreshInfo();
        RefreshGoddessLevelInfo(mGoddessInfo);
        BindClick();
        CreateSlideItem();
        Singleton<EventManager>.Instance.AddEventListener<CMD_GS_S_QueryGoddessInfoAck>(EventId.RefreshGoddessLevelInfo,RefreshGoddessLevelInfo);
    }
    
    private void InitGameObject()
    {
        mRankBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "RankBtn");
        mHelpBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "HelpBtn");
        mCloseBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "CloseBtn");
        mDonateBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "DonateBtn");
        mLevelLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "LevelLabel");
        mTotalProgressSlider = GameUtils.FindDeepChild<UISlider>(gameObject, "TotalProgressSlider");
        mTotalProgressLabel = GameUtils.FindDeepChild<UILabel>(mTotalProgressSlider.gameObject, "Label");
        bg = GameUtils.FindDeepChild(gameObject, "bg").gameObject;
        mScroll = GameUtils.FindDeepChild<UIScrollView>(gameObject, "Scroll");
        mGrid = GameUtils.FindDeepChild<UIGrid>(mScroll.gameObject, "Grid");
        mMyContributeLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "MyContributeLabel");
        mMyDonateLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "MyDonateLabel");
        mItemPrefab = ResourcesLoader.Load<GameObject>("Goddes/UIGoddessProgressBar");
        mBuffItemPrefab = ResourcesLoader.Load<GameObject>("Goddes/UIGoddessBuffItem");
        mBuffBar = GameUtils.FindDeepChild(gameObject, "BuffBar").gameObject;
    }

    private void BindClick()
    {
        EventDelegate.Add(mCloseBtn.onClick, OnCloseClcik);
        EventDelegate.Add(mDonateBtn.onClick, OnSendMessage);
        EventDelegate.Add(mHelpBtn.onClick, OnHelpClick);
        EventDelegate.Add(mRankBtn.onClick, OnShowRankPopup);
    }
    
    private void RefreshInfo()
    {
        // Both figures come from user attributes, not from the ack message, so they show the local
        // attribute values at each refresh.
        mMyDonateLabel.text = "已捐献: "+MainCtroller._instance.GetUserAttr((uint) enumAttrList.e_AttrGoddessDonate);
        mMyContributeLabel.text = "我的贡献值: "+MainCtroller._instance.GetUserAttr((uint) enumAttrList.e_AttrGoddessContr);
    }

    private void CreateSlideItem()
    {
        for (int i = 0; i < mGoddessInfoList.Count; i++)
        {
            var index = i;
            GameObject item = NGUITools.AddChild(mGrid.gameObject, mItemPrefab);
            item.AddComponent<UIGoddessItem>().Init(mGoddessInfoList[index]);
        }

        mGrid.repositionNow = true;
    }

    /// <summary>
    /// Clamps the level to 1..1000 before the table lookup, so 0 becomes 1 and 1200 becomes 1000.
    /// The bar shows info.exp against that level row's exp, as text and as a slider fraction. Since
    /// exp is converted to float first, the fraction isn't cut to 0 by integer division.
    /// </summary>
    private void RefreshGoddessLevelInfo(CMD_GS_S_QueryGoddessInfoAck info)
    {
        uint level = info.level;
        var exp = (float) info.exp;
        if (level < 1)
        {
            level = 1;
        }

        if (level > 1000)
        {
            level = 1000;
        }
        mGoddessLevelInfo = Singleton<ExcelReadManager>.Instance.GetGoddessLevelInfoById(level);
        mLevelLabel.text = $"{level}";
        mTotalProgressLabel.text = $"{exp}/{mGoddessLevelInfo.exp}";
        mTotalProgressSlider.value = exp / mGoddessLevelInfo.exp;
        RefreshInfo();
        CreateBuffItem();
    }

    private void CreateBuffItem()
    {
        // At level 1000 the buff bar is emptied and no icon shows. Otherwise an existing first
        // child is reused and one is created only when the bar is empty, so repeated refresh
        // events keep a single buff item, re-initialised with the current level's row.
        if (mGoddessLevelInfo.level >= 1000)
        {
            NGUITools.DestroyChildren(mBuffBar.transform);
            return;
        }
        var info = Singleton<ExcelReadManager>.Instance.GetGoddessLevelInfoById(mGoddessLevelInfo.level);
        if (mBuffBar.transform.childCount == 0)
        {
            GameObject itemGameObject = NGUITools.AddChild(mBuffBar, mBuffItemPrefab);
            mBuffItemInfo = itemGameObject.AddComponent<UIGoddessBuffItem>();
        }
        else
        {
            var itemGameObject = mBuffBar.transform.GetChild(0).gameObject;
            mBuffItemInfo = itemGameObject.GetComponent<UIGoddessBuffItem>();
        }
        mBuffItemInfo.OnInit(info);
    }
    
    private void OnSendMessage()
    {
        Singleton<CSGoddessMgr>.Instance.RequestGoddessDonate();
    }

    private void OnHelpClick()
    {
        Singleton<HelpManager>.Instance.ShowGoddessInfoHelp();
    }

    private void OnShowRankPopup()
    {
        // The rank popup opens only from the callback passed to QueryRankRequest, not right after
        // the request is sent.
        LocalPlayer.mInstance.mCommonRankSubSystem.QueryRankRequest(enumRankType.RankType_GoddessContr, () =>
        {
            GUIPopupManager.Instance.CreatePopup<GUICommonRankPopUp>(null, CommonRankType.GoddessDonate, false, true);
        });
    }

    private void OnCloseClcik()
    {
        DoClose();
    }

    public override void PreClose()
    {
        // Unsubscribes from the level refresh event registered in OnInit, naming only the event
        // id.
        Singleton<EventManager>.Instance.RemoveEventListener(EventId.RefreshGoddessLevelInfo);
    }
}
