/*
 * Shows an animated victory screen from an award notification passed in as the load data.
 * OnPostLoadGUI caches that payload, finds the widgets and hides the parts that appear later.
 * OnLoadedFinished then starts StartAni, which runs these steps in order: the fight-over clip, a
 * star clip picked by the score, the level, exp and gold labels, and the hero cards. It then runs
 * DoLvAni for the currency refresh and reward icons, and last reveals the Next button. StartAni
 * sets mapAward, which DoLvAni reads, so the two must keep that order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class GUIGuildCopySuccess : GameUISession
{
    UISprite mNext;
    UISprite[] mStar;

    GameObject mReward;
    UIGrid mRewardGrid;

    GameObject mHero;

    UILabel mLv;
    UILabel mExp;
    UILabel mCoin;
    UIGrid mHeroItems;
    Animator mShengLi;

    Animator mStarAnim;

    GameObject mLVGo;

    GameObject mChiBang;

    GameObject mRewardLB;
    /// <summary>
    /// Reward icons in creation order: money icons first, then items. The list index sets each
    /// icon's tween delay.
    /// </summary>
    List<CommonRewardItem> mCommonIconItem = new List<CommonRewardItem>();

    /// <summary>
    /// Set once in OnPostLoadGUI; the cast there throws InvalidCastException if the data is some
    /// other non-null type.
    /// </summary>
    PublicMessage.CMD_PB_S_CommonAwardNotify mRewardInfo;
    PublicMessage.msgMapAward mapAward;
    /// <summary>
    /// 初始化UI面板
    /// </summary>
    protected override void OnPostLoadGUI(object data = null)
    {
        // Caches the payload only; nothing from it is shown until StartAni runs.
        mRewardInfo = (PublicMessage.CMD_PB_S_CommonAwardNotify)data;
        mNext = transform.Find("NextCombat").GetComponent<UISprite>();
        mLv = transform.Find("LV/Lv/Label").GetComponent<UILabel>();
        mExp = transform.Find("LV/Exp/Label").GetComponent<UILabel>();
        mCoin = transform.Find("LV/Coin/Label").GetComponent<UILabel>();
        mStar = transform.Find("Star").GetComponentsInChildren<UISprite>();
        mHeroItems = transform.Find("Hero").GetComponent<UIGrid>();

        mReward = transform.Find("Reward").gameObject;
        mRewardGrid = mReward.transform.Find("Scroll View/Grid").GetComponent<UIGrid>();

        mShengLi = transform.Find("FightOver/FightOver").GetComponent<Animator>();
        mStarAnim = transform.Find("Star").GetComponent<Animator>();

        mLVGo = transform.Find("LV").gameObject;
        mChiBang = transform.Find("ChiBang").gameObject;
        mRewardLB = transform.Find("RewardLB").gameObject;

        // These objects stay hidden until StartAni turns them on one by one.
        mLVGo.gameObject.SetActive(false);
        mChiBang.SetActive(false);

        mNext.gameObject.SetActive(false);
        mRewardLB.gameObject.SetActive(false);
        // Next stays hidden until the whole sequence ends, so it can't be clicked mid-animation.
        UIEventListener.Get(mNext.gameObject).onClick = OnNextClicked;

        Globals.Instance.AudioMgr.PlaySound("Victory");
    }

    protected override void OnLoadedFinished()
    {
        // Runs as a coroutine so each stage can wait for the one before it.
        StartCoroutine(StartAni());
    }

    IEnumerator StartAni()
    {
        yield return StartCoroutine(DoShengLi());
        mChiBang.SetActive(true);

        float delayTime = 0;

        // Scores 1 to 3 pick a star clip and a wait time. For example, score 2 plays "Star1" and
        // waits 0.2 s. Any other score plays no clip and waits 0 s.
        switch (Globals.Instance.ActorMgr.Score)
        {
            case 1:
                mStarAnim.Play("Star");
                delayTime = 0.15f;
                break;
            case 2:
                mStarAnim.Play("Star1");
                delayTime = 0.2f;
                break;
            case 3:
                mStarAnim.Play("Star2");
                delayTime = 0.25f;
                break;
            default:
                break;
        }

        yield return new WaitForSeconds(delayTime);

        mLVGo.gameObject.SetActive(true);

        mapAward = mRewardInfo.m_award;
        mLv.text = MainCtroller._instance.m_UserInfo.u_level.ToString();
        // Shows the gain with a plus sign, so an exp award of 120 reads "+120".
        mExp.text = Singleton<StringBuilderManager>.Instance.Require().Append("+").Append(mapAward.u_addexp).ToString();
        mCoin.text = Singleton<StringBuilderManager>.Instance.Require().Append("+").Append(mapAward.u_addgold).ToString();
        // Adds the awarded gold locally. DoLvAni may later overwrite it with the server total from
        // the notification.
        MainCtroller._instance.userManager.AddGold(mapAward.u_addgold);
        List<IActorController> actors = Globals.Instance.ActorMgr.Actors;
        // Walks five actor slots and skips null ones. Each card keeps its slot index i, so gaps in
        // the team don't shift the indices.
        for (int i = 0; i < 5; i++)
        {
            ActorController actor = (ActorController)actors[i];
            if (actor != null)
            {
                CommonHeroItem hero = CommonHeroItem.Create(mHeroItems.gameObject);
                mHeroItems.AddChild(hero.transform);
                CommonHeroData data = new CommonHeroData((uint)i);

                data.msgHero = actor.PetData.heroData;
                hero.Refresh(data);
            }
        }
        // Lays the grid out once, after every card has been added.
        mHeroItems.Reposition();

        // Waits for the reward stage before revealing Next.
        yield return StartCoroutine(DoLvAni());

        mNext.gameObject.SetActive(true);
    }

    IEnumerator DoShengLi()
    {
        mShengLi.Play("FightOver1");

        // Waits a fixed one second, whatever the clip's length.
        yield return new WaitForSeconds(1);
    }

    IEnumerator DoLvAni()
    {
        List<IActorController> actors = Globals.Instance.ActorMgr.Actors;

        var temp = mHeroItems.transform.GetComponentsInChildren<CommonHeroExpSettle>();

        Dictionary<ulong, PublicMessage.msgHeroInfo> allHeroInfoDic = MainCtroller._instance.AllHeroInfoDic;

        //改变玩家的金币数据

        if (mapAward.u_addgold != 0)
        {
            // Sets gold and diamonds from the totals carried in the notification, not by adding
            // the awards again.
            MainCtroller._instance.userManager.RefeshGold(mRewardInfo.u_gold);
        }
        if (mRewardInfo.u_diamond != 0)
        {
            MainCtroller._instance.userManager.RefeshDiamond(mRewardInfo.u_diamond);
        }

        mRewardLB.gameObject.SetActive(true);

        if (mapAward != null)
        {
            //紫钻
            if (mapAward.u_addrunechip != 0)
            {
                CommonRewardItem item = CommonRewardItem.Create(mRewardGrid.gameObject);
                item.toolTipOffset = new Vector3(0, 60, 0);
                item.gameObject.AddComponent<UIDragScrollView>();

                // Each nonzero money award becomes one icon, marked with a type code.
                MoneyReward reward = new MoneyReward(3u, mapAward.u_addrunechip);
                item.Refresh(reward);
                mCommonIconItem.Add(item);
            }

            //金币
            if (mapAward.u_addequipcoin != 0)
            {
                CommonRewardItem item = CommonRewardItem.Create(mRewardGrid.gameObject);
                item.toolTipOffset = new Vector3(0, 60, 0);
                item.gameObject.AddComponent<UIDragScrollView>();

                MoneyReward reward = new MoneyReward(4u, mapAward.u_addequipcoin);
                item.Refresh(reward);
                mCommonIconItem.Add(item);
            }

            //道具
            if (mapAward.u_itemid.Count != 0)
            {
                // u_itemid and u_itemcount are read with the same index as paired lists.
                for (int i = 0; i < mapAward.u_itemid.Count; i++)
                {
                    CommonRewardItem item = CommonRewardItem.Create(mRewardGrid.gameObject);
                    item.toolTipOffset = new Vector3(0, 60, 0);
                    item.gameObject.AddComponent<UIDragScrollView>();

                    ItemAward reward = new ItemAward(0, 0);
                    reward.itemId = mapAward.u_itemid[i];

                    reward.count = mapAward.u_itemcount[i];
                    item.Refresh(reward);
                    mCommonIconItem.Add(item);
                }

                // Layout and the pop-in tween run only when item rewards exist. When they do, they
                // cover every icon in mCommonIconItem, money icons included.
                mRewardGrid.Reposition();
                for (var i = 0; i < mCommonIconItem.Count; i++)
                {
                    mCommonIconItem[i].transform.localScale = Vector3.zero;
                    TweenScale ts = TweenScale.Begin(mCommonIconItem[i].gameObject, 0.2f, Vector3.one);
                    // Each icon grows from zero to full size in 0.2 s, and icon i starts 0.25·i s
                    // later. For example, the third icon begins at 0.5 s.
                    ts.delay = i * 0.25f;
                }
            }
        }
        // Returns after 0.2 s, so Next can show while later icons are still tweening in.
        yield return new WaitForSeconds(0.2f);
    }

    Vector3 CalculateRewardPos(GameObject rewardGo, int count, int width, int gap)
    {
        Vector3 gopos = rewardGo.transform.localPosition;
        // Moves the start left by half the row's span. For count 3, width 100 and gap 20,
        // (100+20)/2 = 60, so x drops by 2·60 = 120. The integer division truncates odd sums, so
        // 121/2 gives 60.
        gopos.x -= (count - 1) * ((width + gap) / 2);
        return gopos;
    }

    protected override void OnPreDestroyGUI()
    {
        // Restores the looping background music and clears the battle's actor data when the panel
        // closes.
        Globals.Instance.AudioMgr.PlayBackgroundMusic("MainBG", true);

        Globals.Instance.ActorMgr.ClearData();
    }

    void OnNextClicked(GameObject go)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        // Switches to the lobby panel, then asks the guild manager for fresh data.
        GameUIManager.mInstance.ChangeSession<UIGuildLobbyPanel>(null, false);           //返回军团副本界面	
        MainCtroller._instance.guildManager.RequestQueryGuildCopy();
    }
}
