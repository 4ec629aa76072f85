/*
 * Shows the result screen after a tower fight ends. OnPostLoadGUI keeps the CMD_GS_S_TowerFightEnd
 * reply passed in as session data and finds the child widgets. OnLoadedFinished then fills in the
 * stars, the user level, the exp and gold gains, one hero row per non-null actor slot, and the
 * item rewards, which scale in one after another. One second later DoLvAni compares each actor's
 * hero data with the reply's hero info to animate hero exp and update the cached hero dictionary,
 * then refreshes the user's exp. Pressing Sure asks the skin tower subsystem for tower info, and
 * on destroy the main music restarts and the actor manager's data is cleared.
 */
using System.Collections.Generic;
using CMD_GameServer;
using UnityEngine;

public class GUISkinTowerSuccess : GameUISession
{
    CMD_GS_S_TowerFightEnd reply;
    UISprite mReCombat;
    UISprite mSure;
    UISprite[] mStar;
    GameObject mReward;
    UIGrid mRewardGrid;
    GameObject mHero;
    UILabel mLv;
    UILabel mExp;
    UILabel mCoin;
    UIGrid mHeroItems;

    List<CommonRewardItem> mCommonIconItem = new List<CommonRewardItem>();

    protected override void OnPostLoadGUI(object data = null)
    {
        // data must be a CMD_GS_S_TowerFightEnd or the cast throws; null data leaves reply null,
        // and OnLoadedFinished then throws on reply.m_mapaward.
        reply = (CMD_GS_S_TowerFightEnd)data;
        mSure = transform.Find("Sure").GetComponent<UISprite>();
        mLv = transform.Find("Lv/Label").GetComponent<UILabel>();
        mExp = transform.Find("Exp/Label").GetComponent<UILabel>();
        mCoin = transform.Find("Coin/Label").GetComponent<UILabel>();
        // OnLoadedFinished indexes the first three sprites found here, so the Star object must
        // yield at least three.
        mStar = transform.Find("Star").GetComponentsInChildren<UISprite>();
        mHeroItems = transform.Find("Hero").GetComponent<UIGrid>();
        mReward = transform.Find("Reward").gameObject;
        mRewardGrid = mReward.transform.Find("Scroll View/Grid").GetComponent<UIGrid>();

        UIEventListener.Get(mSure.gameObject).onClick += OnSureClicked;
        Globals.Instance.AudioMgr.PlaySound("Victory");
    }

    private void OnSureClicked(GameObject go)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        LocalPlayer.mInstance.mSkinTowerSubSystem.RequestQueryTowerInfo(false, true);
    }

    protected override void OnLoadedFinished()
    {
        // Star i is shown when i + 1 <= Score: a score of 2 shows stars 0 and 1 and hides 2, a
        // score of 0 hides all three, and any score above 3 shows all three.
        for (int i = 0; i < 3; i++)
        {
            if (i + 1 > Globals.Instance.ActorMgr.Score)
            {
                mStar[i].gameObject.SetActive(false);
            }
            else
                mStar[i].gameObject.SetActive(true);
        }

        PublicMessage.msgMapAward award = reply.m_mapaward;
        mLv.text = MainCtroller._instance.m_UserInfo.u_level.ToString();
        // The "+" prefix marks a gain, so an award of 150 exp reads "+150".
        mExp.text = Singleton<StringBuilderManager>.Instance.Require().Append("+").Append(award.u_addexp).ToString();
        mCoin.text = Singleton<StringBuilderManager>.Instance.Require().Append("+").Append(award.u_addgold).ToString();
        var actorsList = Globals.Instance.ActorMgr.Actors;
        // Exactly five slots are read, so Actors must hold at least five entries; null slots add
        // no row, and the grid ends up with one row per non-null actor.
        for (int i = 0; i < 5; i++)
        {
            ActorController actor = (ActorController)actorsList[i];
            if (actor != null)
            {
                CommonHeroExpSettle item = CommonHeroExpSettle.Create(mHeroItems.gameObject, Vector3.one);
                mHeroItems.AddChild(item.transform);
                item.RefreshHeroExp(actor.PetData.heroData);
            }
        }
        mHeroItems.Reposition();

        // u_itemid and u_itemcount are parallel lists read at the same index, so u_itemcount needs
        // at least as many entries as u_itemid.
        if (award.u_itemid.Count != 0)
        {
            for (int i = 0; i < award.u_itemid.Count; i++)
            {
                CommonRewardItem item = CommonRewardItem.Create(mRewardGrid.gameObject, Vector3.zero, 1.5f);
                item.toolTipOffset = new Vector3(0, 60, 0);
                // UIDragScrollView lets a drag that starts on a reward icon scroll the reward
                // Scroll View.
                item.gameObject.AddComponent<UIDragScrollView>();
                ItemAward temp = new ItemAward();
                temp.itemId = award.u_itemid[i];
                temp.count = award.u_itemcount[i];
                item.Refresh(temp);
                mCommonIconItem.Add(item);
            }
            // Layout is set before the scale tween; each icon then grows from zero to full size
            // over 0.2s, and icon i waits i * 0.2s, so the third icon starts at 0.4s and finishes
            // at 0.6s.
            mRewardGrid.Reposition();
            for (int i = 0; i < mCommonIconItem.Count; i++)
            {
                mCommonIconItem[i].transform.localScale = Vector3.zero;
                TweenScale TS = TweenScale.Begin(mCommonIconItem[i].gameObject, 0.2f, Vector3.one);
                TS.delay = i * 0.2f;
            }
        }
        // Started only after the hero rows exist, because DoLvAni reads the CommonHeroExpSettle
        // components under mHeroItems.
        StartCoroutine(DoLvAni());
    }

    System.Collections.IEnumerator DoLvAni()
    {
        // The one-second wait lets the result screen and the reward tweens show before the exp
        // animation starts.
        yield return new WaitForSeconds(1.0f);
        var actors = Globals.Instance.ActorMgr.Actors;
        // temp is indexed by row, counting only non-null actor slots, because null slots created no
        // row.
        CommonHeroExpSettle[] temp = mHeroItems.transform.GetComponentsInChildren<CommonHeroExpSettle>();
        // Starting at -1 makes the first non-null actor row 0.
        int row = -1;
        var heroDic = MainCtroller._instance.AllHeroInfoDic;
        for (int i = 0; i < 5; i++)
        {
            ActorController actor = (ActorController)actors[i];
            if (actor != null) row++;
            // Only non-null slots whose hero data differs from the reply's entry at the same index
            // are animated, so reply.m_heroinfo must cover every index that holds an actor.
            if (actor != null && actor.PetData.heroData != reply.m_heroinfo[i])
            {
                var temparg = new HeroExpSettleItemParameter();
                temparg.acquireExp = reply.m_mapaward.u_addheroexp;
                temparg.beforeHeroInfo = actor.PetData.heroData;
                temparg.afterHeroInfo = reply.m_heroinfo[i];
                temp[row].RefreshHeroExp(temparg);
                PublicMessage.msgHeroInfo newHeroInfo = null;
                // TryGetValue guards the write, so existing heroes get their new info and unknown
                // unique ids are never added to the dictionary.
                heroDic.TryGetValue(reply.m_heroinfo[i].u_uniqueid, out newHeroInfo);
                if (newHeroInfo != null)
                {
                    heroDic[reply.m_heroinfo[i].u_uniqueid] = reply.m_heroinfo[i];
                }
            }
        }
        // Waiting one frame separates the hero rows' refresh from the user exp refresh below.
        yield return null;
        // The experience award is the reply's level and exp, which SkinTowerSubSystem has already
        // set, so no level is counted twice.
        if (reply.m_mapaward.u_addexp != 0)
        {
            // Skipped when no exp was awarded, so the user's level and exp stay as they are.
            MainCtroller._instance.userManager.RefreshUserExp(reply.u_userlevel, reply.u_userexp);
        }
    }

    /// <summary>
    /// Moves x left by (count - 1) half-steps using integer division: with count 3, width 100 and
    /// gap 11, (100 + 11) / 2 is 55, and 2 * 55 moves x left by 110.
    /// </summary>
    Vector3 CalculateRewardPos(GameObject rewardGo, int count, int width, int gap)
    {
        Vector3 firstPos = rewardGo.transform.localPosition;
        firstPos.x -= (count - 1) * ((width + gap) / 2);
        return firstPos;
    }

    protected override void OnPreDestroyGUI()
    {
        Globals.Instance.AudioMgr.PlayBackgroundMusic("MainBG", true);
        // Clears the actor manager's data only as this screen goes away, because OnLoadedFinished
        // and DoLvAni read the actors and the score until then.
        Globals.Instance.ActorMgr.ClearData();
    }

    /// <summary>
    /// 奖励通知完成度
    /// </summary>
    void CutChapterAndHook(uint mapId)
    {
        // The listener is added before the award request is sent, so Hook(mapId) runs whenever
        // CutChapaterReward is raised after this point.
        Singleton<EventManager>.Instance.AddEventListener(EventId.CutChapaterReward, () => { Hook(mapId); });
        MainCtroller._instance.mapManager.MapHookAwardRequest(null);
    }

    void Hook(uint mapId)
    {
        MainCtroller._instance.mapManager.MapHookStartRequest(mapId, true, true, null);
    }

    void OnReCombatClicked(GameObject go)
    {
        SelectPanelData data = new SelectPanelData();
        data.type = SelectPanelType.SkinTower;
        // Goes back to the combat select panel in SkinTower mode.
        GameUIManager.mInstance.ChangeSession<GUICombatSelectPanel>(null, false, data);
    }
}
