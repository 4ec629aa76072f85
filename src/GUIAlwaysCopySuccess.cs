/*
 * Shows the result screen after a copy fight, built from the CMD_GS_S_CopyFightEnd reply passed in
 * as the session data. OnPostLoadGUI caches the widgets, wires the two buttons and chooses between
 * stars and title by map. OnLoadedFinished then fills in the title, stars, player exp and coin,
 * one exp cell per filled actor slot and the reward icons, and starts DoLvAni. After a one-second
 * wait, DoLvAni replays each hero's exp change into its cell, updates the cached hero table and
 * refreshes player exp. Both buttons return to the main panel and query copy info again, and
 * closing the screen resets the actor manager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GUIAlwaysCopySuccess : GameUISession
{
    /// <summary>
    /// Collects every reward icon made in OnLoadedFinished so they can be scaled in one after
    /// another.
    /// </summary>
    private List<CommonRewardItem> mCommonIconItem = new List<CommonRewardItem>();
    /// <summary>
    /// Set once in OnPostLoadGUI and read by OnLoadedFinished and DoLvAni, so it must be in place
    /// before loading finishes.
    /// </summary>
    private CMD_GameServer.CMD_GS_S_CopyFightEnd reply;

    private UISprite mReCombat;
    private UISprite mSure;
    private UISprite[] mStar;
    private GameObject mStarParent;
    private GameObject mReward;
    private UIGrid mRewardGrid;
    private GameObject mHero;
    private UILabel mLv;
    private UILabel mExp;
    private UILabel mCoin;
    private UIGrid mHeroItems;
    private UILabel mTitle;

    protected override void OnPostLoadGUI(object data = null)
    {
        // data must be a CopyFightEnd reply. Any other type fails the cast, and null leaves reply
        // null for the later reads.
        reply = (CMD_GameServer.CMD_GS_S_CopyFightEnd)data;

        mReCombat = base.transform.Find("ReCombat").GetComponent<UISprite>();
        mSure = base.transform.Find("Sure").GetComponent<UISprite>();
        mLv = base.transform.Find("Lv/Label").GetComponent<UILabel>();
        mExp = base.transform.Find("Exp/Label").GetComponent<UILabel>();
        mCoin = base.transform.Find("Coin/Label").GetComponent<UILabel>();
        mStarParent = base.transform.Find("Star").gameObject;
        // The star loop in OnLoadedFinished indexes three entries, so Star needs at least three
        // UISprite components under it.
        mStar = base.transform.Find("Star").GetComponentsInChildren<UISprite>();
        mHeroItems = base.transform.Find("Hero").GetComponent<UIGrid>();
        mReward = base.transform.Find("Reward").gameObject;
        mRewardGrid = mReward.transform.Find("Scroll View/Grid").GetComponent<UIGrid>();
        mTitle = base.transform.Find("Title").GetComponent<UILabel>();

        UIEventListener.Get(mReCombat.gameObject).onClick += OnReCombatClicked;
        UIEventListener.Get(mSure.gameObject).onClick += OnSureClicked;

        // For these two map ids the star row is hidden and the title label is shown; every other
        // map shows stars and hides the title.
        if (LocalPlayer.mInstance.mCopySubSystem.currentActiveMapInfo.mapid == 230039 || LocalPlayer.mInstance.mCopySubSystem.currentActiveMapInfo.mapid == 230040)
        {
            mStarParent.SetActive(false);
            mTitle.gameObject.SetActive(true);
        }
        else
        {
            mStarParent.SetActive(true);
            mTitle.gameObject.SetActive(false);
        }

        Globals.Instance.AudioMgr.PlaySound("Victory");
        LocalPlayer.mInstance.mCopySubSystem.RefreshUnLock();
    }

    void OnReCombatClicked(GameObject go)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");

        GameUIManager.mInstance.ChangeSession<UIMainPanel>();
        // Retry passes the current map and remembers its id in cacheSelectID. OnSureClicked passes
        // null, so only retry carries the map forward.
        LocalPlayer.mInstance.mCopySubSystem.RequestQueryCopyInfo(LocalPlayer.mInstance.mCopySubSystem.currentCopyType, LocalPlayer.mInstance.mCopySubSystem.currentActiveMapInfo);
        LocalPlayer.mInstance.mCopySubSystem.cacheSelectID = LocalPlayer.mInstance.mCopySubSystem.currentActiveMapInfo.mapid;
    }
	private void OnSureClicked(GameObject go)
	{
        Globals.Instance.AudioMgr.PlaySound("Click");

        GameUIManager.mInstance.ChangeSession<UIMainPanel>();
        LocalPlayer.mInstance.mCopySubSystem.RequestQueryCopyInfo(LocalPlayer.mInstance.mCopySubSystem.currentCopyType, null);
    }

    protected override void OnLoadedFinished()
    {
        // A u_iswin of 1 shows the success text; any other value, including 0, shows the fail
        // text.
        if (reply.u_iswin == 1)
            mTitle.text = Singleton<StringManager>.Instance.GetString("copyPanel_Success");
        else
            mTitle.text = Singleton<StringManager>.Instance.GetString("copyPanel_Fail");

        for (int i = 0; i < 3; i++)
        {
            // A star shows when its 1-based position is within Score. With Score 2, stars 1 and 2
            // show and star 3 hides; Score 0 hides all three.
            if (i + 1 > Globals.Instance.ActorMgr.Score)
            {
                mStar[i].gameObject.SetActive(false);
            }
            else
            {
                mStar[i].gameObject.SetActive(true);
            }
        }

        LocalPlayer.mInstance.mCopySubSystem.RefreshUnLock();

        PublicMessage.msgMapAward awards = reply.m_mapaward;

        mLv.text = MainCtroller._instance.m_UserInfo.u_level.ToString();
        if (awards != null)
        {
            // Each line is a plus sign followed by the amount, so an added exp of 150 reads
            // "+150". With no award, both lines show "+0".
            mExp.text = Singleton<StringBuilderManager>.Instance.Require().Append("+").Append(awards.u_addexp).ToString();
            mCoin.text = Singleton<StringBuilderManager>.Instance.Require().Append("+").Append(awards.u_addgold).ToString();
        }
        else
        {
            mExp.text = Singleton<StringBuilderManager>.Instance.Require().Append("+").Append(0).ToString();
            mCoin.text = mExp.text;
        }

        List<IActorController> actors = Globals.Instance.ActorMgr.Actors;
        // Reads the first five actor slots, so Actors must hold at least five entries; empty slots
        // are null and get no cell. DoLvAni counts only filled slots when it picks a cell.
        for (int i = 0; i < 5; i++)
        {
            ActorController _actor = (ActorController)actors[i];
            if (_actor != null)
            {
                CommonHeroExpSettle expSettleItem = CommonHeroExpSettle.Create(mHeroItems.gameObject, Vector3.one);
                mHeroItems.AddChild(expSettleItem.transform);
                expSettleItem.RefreshHeroExp(_actor.PetData.heroData);
            }
        }
        mHeroItems.Reposition();

        if (awards != null)
        {
            // Zero amounts get no icon. The type codes 3 here and 4 below are passed to
            // MoneyReward as they stand.
            if (awards.u_addrunechip != 0)
            {
                CommonRewardItem item = CommonRewardItem.Create(mRewardGrid.gameObject, Vector3.zero, 1.5f, true);
                item.toolTipOffset = new Vector3(0, 60, 0);
                item.gameObject.AddComponent<UIDragScrollView>();
                MoneyReward dd = new MoneyReward(3, awards.u_addrunechip);
                item.Refresh(dd);
                mCommonIconItem.Add(item);
            }

            if (awards.u_addequipcoin != 0)
            {
                CommonRewardItem item = CommonRewardItem.Create(mRewardGrid.gameObject, Vector3.zero, 1.5f, true);
                item.toolTipOffset = new Vector3(0, 60, 0);
                item.gameObject.AddComponent<UIDragScrollView>();
                MoneyReward dd = new MoneyReward(4, awards.u_addequipcoin);
                item.Refresh(dd);
                mCommonIconItem.Add(item);
            }

            if (awards.u_itemid.Count != 0)
            {
                // u_itemcount is read at the same index as u_itemid, so it must be at least as
                // long.
                for (int i = 0; i < awards.u_itemid.Count; i++)
                {
                    CommonRewardItem item = CommonRewardItem.Create(mRewardGrid.gameObject, Vector3.zero, 1.5f, true);
                    item.toolTipOffset = new Vector3(0, 60, 0);
                    item.gameObject.AddComponent<UIDragScrollView>();
                    var t = new ItemAward(0, 0);
                    t.itemId = awards.u_itemid[i];
                    t.count = awards.u_itemcount[i];
                    item.Refresh(t);
                    mCommonIconItem.Add(item);
                }
            }

                // The reposition and pop-in run for every reward icon.
                mRewardGrid.Reposition();

                for (int i = 0; i < mCommonIconItem.Count; i++)
                {
                    mCommonIconItem[i].transform.localScale = Vector3.zero;
                    TweenScale ts = TweenScale.Begin(mCommonIconItem[i].gameObject, 0.2f, Vector3.one);
                    // Each icon starts at zero scale and grows over 0.2 s, with the delay stepping
                    // by 0.2 s. The third icon therefore begins at 0.4 s, just as the second one
                    // ends.
                    ts.delay = i * 0.2f;
                }
        }

        StartCoroutine(DoLvAni());
    }

    IEnumerator DoLvAni()
    {
        // The one-second wait lets the exp cells and reward pop-ins appear before the exp changes
        // are replayed.
        yield return new WaitForSeconds(1.0f);

        List<IActorController> actors = Globals.Instance.ActorMgr.Actors;
        // Cells come back in child order, which matches the order in which OnLoadedFinished added
        // them for filled slots.
        CommonHeroExpSettle[] temp = mHeroItems.transform.GetComponentsInChildren<CommonHeroExpSettle>();
        var allHeroInfoDic = MainCtroller._instance.AllHeroInfoDic;
        if (reply.m_heroinfo.Count != 0)
        {
            int cellIndex = 0;
            for (int i = 0; i < 5; i++)
            {
                ActorController _actor = (ActorController)actors[i];
                if (_actor == null) continue;
                // cell counts only filled slots. With slots 0, 2 and 3 filled, slot 2 maps to cell
                // 1 and slot 3 to cell 2, while m_heroinfo is read at the slot index i.
                int cell = cellIndex++;
                if (_actor.PetData.heroData != reply.m_heroinfo[i])
                {
                    HeroExpSettleItemParameter tempData = new HeroExpSettleItemParameter();
                    // The hero exp gain comes from the map award, or 0 when the reply has none.
                    tempData.acquireExp = reply.m_mapaward != null ? (uint)reply.m_mapaward.u_addheroexp : 0u;
                    tempData.beforeHeroInfo = _actor.PetData.heroData;
                    tempData.afterHeroInfo = reply.m_heroinfo[i];
                    temp[cell].RefreshHeroExp(tempData);

                    PublicMessage.msgHeroInfo tempHeroInfo;
                    // Only heroes already in AllHeroInfoDic are overwritten with the new info; ids
                    // that are not there are not added.
                    allHeroInfoDic.TryGetValue(reply.m_heroinfo[i].u_uniqueid,out tempHeroInfo);

                    if (tempHeroInfo != null)
                    {
                        allHeroInfoDic[reply.m_heroinfo[i].u_uniqueid] = reply.m_heroinfo[i];
                    }
                }
            }
        }

        // Waits one frame after the hero cells before refreshing player exp.
        yield return null;

        // The player experience award is the reply's level and exp, which CopySubSystem has
        // already set, so no level is counted twice.
        if(reply.m_mapaward != null && reply.m_mapaward.u_addexp!=0)
        {
            MainCtroller._instance.userManager.RefreshUserExp(reply.u_userlevel, reply.u_userexp);
        }
    }



    protected override void OnPreDestroyGUI()
    {
        // Restores the main background music and resets the actor manager, whose Actors list
        // OnLoadedFinished and DoLvAni read.
        Globals.Instance.AudioMgr.PlayBackgroundMusic("MainBG", true);

        Globals.Instance.ActorMgr.ClearData();
    }
    private void CutChapterAndHook(uint mapId)
    {
        // Each call adds one more CutChapaterReward listener, which starts a hook on the captured
        // mapId. The award request is sent only after the listener is in place.
        Singleton<EventManager>.Instance.AddEventListener(EventId.CutChapaterReward, delegate ()
        {
            Hook(mapId);
        });
        MainCtroller._instance.mapManager.MapHookAwardRequest(null);
    }
    private void Hook(uint mapId)
    {
        MainCtroller._instance.mapManager.MapHookStartRequest(mapId, true, true);
    }
}
