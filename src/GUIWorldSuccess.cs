/*
 * Victory screen for a map battle. It receives the server's fight-end reply as session data, hides
 * its result widgets, then reveals them in a timed sequence of coroutines. StartAni plays the
 * victory banner, the star animation for ActorMgr.Score, the level, experience and coin gains, and
 * one experience card per hero. DoLvAni then applies the per-hero changes from the reply and
 * builds the reward icons. Next and retry appear only after the sequence ends. Next picks a map
 * from the current level's unlock list and may show a chapter-finish popup once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CMD_GameServer;
using System.Linq;
using cylemex;
using PublicMessage;

public class GUIWorldSuccess : GameUISession
{
	/// <summary>
	/// Fight-end reply passed in as session data; StartAni and DoLvAni read awards and post-battle
	/// hero info from it.
	/// </summary>
	CMD_GS_S_MapFightEnd reply;

	UISprite mReCombat;
	UISprite mNext;
	UISprite[] mStar;

	GameObject mReward;
	UIGrid mRewardGrid;

	GameObject mHero;
	UILabel mLv, mExp;
	UILabel mCoin;

	UIGrid mHeroItems;

	GameObject mShengLi;

	List<CommonRewardItem> mCommonIconItem = new List<CommonRewardItem>();
  
	Animator mStarAnim;
    GameObject mLVGo;
    GameObject mChiBang;
    GameObject mRewardLB;
    PublicMessage.msgMapAward mapAward;

    protected override void OnPostLoadGUI(object data = null)
	{
        // The cast throws if the session is opened with data of another type.
        reply = (CMD_GS_S_MapFightEnd)data;

        mReCombat = this.transform.Find("ReCombat").GetComponent<UISprite>();
		mNext = this.transform.Find("NextCombat").GetComponent<UISprite>();

		mLv = this.transform.Find("LV/Lv/Label").GetComponent<UILabel>();
		mExp = this.transform.Find("LV/Exp/Label").GetComponent<UILabel>();
		mCoin = this.transform.Find("LV/Coin/Label").GetComponent<UILabel>();


		mStar = this.transform.Find ("Star").GetComponentsInChildren<UISprite>();

		mHeroItems = this.transform.Find("Hero").GetComponent<UIGrid>();

		mReward = this.transform.Find("Reward").gameObject;
		mRewardGrid = mReward.transform.Find("Scroll View/Grid").GetComponent<UIGrid>();

		mShengLi = this.transform.Find ("FightOver").gameObject;

		mStarAnim = this.transform.Find("Star").GetComponent<Animator>();

        mLVGo = transform.Find("LV").gameObject;
        mChiBang = transform.Find("ChiBang").gameObject;
        mRewardLB = transform.Find("RewardLB").gameObject;

        // These widgets stay hidden until the coroutine sequence reaches them.
        mLVGo.gameObject.SetActive(false);
        mChiBang.SetActive(false);
        mReCombat.gameObject.SetActive(false);
        mNext.gameObject.SetActive(false);
        mRewardLB.gameObject.SetActive(false);

        UIEventListener.Get(mReCombat.gameObject).onClick = OnReCombatClicked;
		UIEventListener.Get(mNext.gameObject).onClick = OnNextClicked;

        mShengLiEffect = transform.Find("FightOver").gameObject;
        Globals.Instance.AudioMgr.PlaySound("Victory");

    }
	/// <summary>
	/// Starts the reveal only after load completes, once OnPostLoadGUI has bound every widget the
	/// coroutines touch.
	/// </summary>
	protected override void OnLoadedFinished()
	{
		StartCoroutine(StartAni());
    }

	IEnumerator StartAni()
	{

        yield return StartCoroutine(DoShengLi());
        mChiBang.SetActive(true);

        float delayTime = 0f;
        // Score picks the star animation and the pause that follows: 1 gives Star and 0.15 s, 2
        // gives Star1 and 0.2 s, 3 gives Star2 and 0.25 s. Any other score plays no star animation
        // and waits zero seconds.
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
        }
        yield return new WaitForSeconds(delayTime);

        mLVGo.gameObject.SetActive(true);

        mapAward = reply.m_mapaward;
		mLv.text =MainCtroller._instance.m_UserInfo.u_level.ToString();
		mExp.text = ("+"+mapAward.u_addexp).ToString();
		mCoin.text = ("+"+mapAward.u_addgold).ToString();
		
		// Gold and diamonds from the award are added to the user manager here, at the moment the
		// numbers are shown.
		MainCtroller._instance.userManager.AddGold(mapAward.u_addgold);
		MainCtroller._instance.userManager.AddDiamond(mapAward.u_adddiamond);
		var actors = Globals.Instance.ActorMgr.Actors;

		// Walks five actor slots. Only slots holding an ActorController get an experience card, so
		// there can be fewer than five cards, and cards follow slot order.
		for(int i = 0; i <5; i++)
		{
			var actor = actors[i] as ActorController;
			if(actor != null)
			{
				var item = CommonHeroExpSettle.Create(mHeroItems.gameObject, Vector3.one, null);
				mHeroItems.AddChild(item.transform);
				item.RefreshHeroExp(actor.PetData.heroData);		
			}			
		}
		mHeroItems.Reposition();
        // Waiting on DoLvAni keeps next and retry hidden until hero updates and reward icons are
        // in place.
        yield return StartCoroutine(DoLvAni());
        mReCombat.gameObject.SetActive(true);
        mNext.gameObject.SetActive(true);
        Singleton<EventManager>.Instance.DispachEvent(EventId.RefreshSummonGuideInfo);
    }

    /// <summary>
    /// Shows the victory banner and holds it for one second before the stars play.
    /// </summary>
    IEnumerator DoShengLi()
    {
        mShengLi.SetActive(true);
        yield return new WaitForSeconds(1f);
    }

    /// <summary>
    /// Updates each card whose hero data differs (by !=) from reply.m_heroinfo at the same slot
    /// index, then lays out the reward icons.
    /// </summary>
    IEnumerator DoLvAni()
	{
		var actors = Globals.Instance.ActorMgr.Actors;
		// An empty slot creates no item, so items are counted separately from actor slots.
		var temp = mHeroItems.transform.GetComponentsInChildren<CommonHeroExpSettle>();
        var allHeroInfoDic = MainCtroller._instance.AllHeroInfoDic;
        int itemIndex = 0;

        for (int i = 0; i <5; i++)
		{
			if(actors[i] == null)
			{
				continue;
			}
			var actor = actors[i] as ActorController;
			// itemIndex advances only for ActorController slots, matching card creation in
			// StartAni. With slots [hero, empty, hero], the third slot maps to card 1.
			int slotItem = actor != null ? itemIndex++ : -1;
			if(actor != null && actor.PetData.heroData != reply.m_heroinfo[i])
			{
				HeroExpSettleItemParameter p = new HeroExpSettleItemParameter();
				p.acquireExp = reply.m_mapaward.u_addheroexp;
				p.beforeHeroInfo = actor.PetData.heroData;
				p.afterHeroInfo = reply.m_heroinfo[i];
				temp[slotItem].RefreshHeroExp(p);
                msgHeroInfo tempHeroInfo;
                // The cached hero entry is replaced only when the dictionary already holds that
                // unique id; a hero missing from it is not added.
                allHeroInfoDic.TryGetValue(reply.m_heroinfo[i].u_uniqueid, out tempHeroInfo);
                if (tempHeroInfo != null)
                {
                    allHeroInfoDic[reply.m_heroinfo[i].u_uniqueid] = reply.m_heroinfo[i];
                }              
            }			
		}
        mRewardLB.gameObject.SetActive(true);
        // mapAward was assigned in StartAni before this coroutine started.
        if(mapAward!=null)
        {
            // Rune chips and equipment coins each get one MoneyReward icon when non-zero, using
            // reward kinds 3 and 4.
            if (mapAward.u_addrunechip != 0)
            {
                var item = CommonRewardItem.Create(mRewardGrid.gameObject, Vector3.zero, 1.5f, true, null, 0, 0);
                item.toolTipOffset = new Vector3(0f, 60f, 0f);
                item.gameObject.AddComponent<UIDragScrollView>();
                MoneyReward reward = new MoneyReward(3, mapAward.u_addrunechip);
                item.Refresh(reward);
                mCommonIconItem.Add(item);
            }
            if (mapAward.u_addequipcoin != 0)
            {
                var item = CommonRewardItem.Create(mRewardGrid.gameObject, Vector3.zero, 1.5f, true, null, 0, 0);
                item.toolTipOffset = new Vector3(0f, 60f, 0f);
                item.gameObject.AddComponent<UIDragScrollView>();
                MoneyReward reward = new MoneyReward(4, mapAward.u_addequipcoin);
                item.Refresh(reward);
                mCommonIconItem.Add(item);
            }
            if (mapAward.u_itemid.Count != 0)
            {
                // Each item id pairs with the count at the same index in u_itemcount.
                for (int i = 0; i < mapAward.u_itemid.Count; i++)
                {
                    var item = CommonRewardItem.Create(mRewardGrid.gameObject, Vector3.zero, 1.5f, true, null, 0, 0);
                    item.toolTipOffset = new Vector3(0f, 60f, 0f);
                    item.gameObject.AddComponent<UIDragScrollView>();
                    ItemAward reward = new ItemAward(0, 0);
                    reward.itemId = mapAward.u_itemid[i];
                    reward.count = mapAward.u_itemcount[i];
                    item.Refresh(reward);
                    mCommonIconItem.Add(item);
                }
                // Layout and the pop-in tweens run only when the award lists at least one item;
                // the tweens then cover every icon, money icons included.
                mRewardGrid.Reposition();
                for (int i = 0; i < mCommonIconItem.Count; i++)
                {
                    mCommonIconItem[i].transform.localScale = Vector3.zero;
                    // Each icon scales from zero to full over 0.2 s, staggered by 0.25 s per
                    // position, so the third icon starts at 0.5 s.
                    var tween = TweenScale.Begin(mCommonIconItem[i].gameObject, 0.2f, Vector3.one);
                    tween.delay = i * 0.25f;
                }
            }
        }
        yield return new WaitForSeconds(0.2f);
    }

	/// <summary>
	/// Moves x left by half the spread of count slots. (width + gap) / 2 is integer division, so
	/// width 100, gap 15 and count 3 give a shift of 2 × 57 = 114.
	/// </summary>
	Vector3 CalculateRewardPos(GameObject rewardGo, int count, int width, int gap)
	{
		Vector3 x = rewardGo.transform.localPosition;
		x.x = x.x - (count - 1) * ((width + gap)/ 2);
		return x;
	}

	protected override void OnPreDestroyGUI()
	{
        Globals.Instance.AudioMgr.PlayBackgroundMusic("MainBG", true);
        Globals.Instance.ActorMgr.ClearData();
    }

	/// <summary>
	/// Chooses the map to open after a win. An unlock_map of "0" keeps the current map. Otherwise
	/// the ';'-separated ids are scanned, and the first one whose type_str matches the current map
	/// is taken; it is flagged as a world change when its chapter lies in another world.
	/// </summary>
	void OnNextClicked(GameObject go)
	{
        Globals.Instance.AudioMgr.PlaySound("Click");

        uint nextMapId = 0;
        bool turnWorld = false;
        var curmap = MainCtroller._instance.m_ChallengeLevel;
        if (curmap.unlock_map == "0")
        {
            nextMapId = curmap.mapid;
        }
        else
        {
            var sp = curmap.unlock_map.Split(';');
            for(int i=0; i< sp.Length; i++)
            {
                // uint.Parse throws on an empty or non-numeric entry, so unlock_map must hold
                // plain ids only.
                var mapInfo = Singleton<ExcelReadManager>.Instance.GetMapInfoByID(uint.Parse(sp[i]));
                if (mapInfo.type_str == curmap.type_str)
                {
                    var mapchapterinfo = Singleton<ExcelReadManager>.Instance.GetChapterByID(mapInfo.chapterid);
                    var curmapchapterinfo = Singleton<ExcelReadManager>.Instance.GetChapterByID(curmap.chapterid);
                    if (mapchapterinfo.world != curmapchapterinfo.world)
                    {
                        turnWorld = true;
                    }
                    nextMapId = uint.Parse(sp[i]);
                    break;
                }
            }

            // A candidate that is still locked, or no match at all (id 0), falls back to the
            // current map.
            if (!MainCtroller._instance.mapManager.MapIsUnLocked(nextMapId))
            {
                nextMapId = curmap.mapid;
            }
            if(nextMapId == 0)
            {
                nextMapId = curmap.mapid;
            }
        }

        // Same world: the level map opens on the chosen map. When the choice fell back to the
        // current map and that map is Level-type, the chapter-finish step runs.
        if (!turnWorld)
        {
            MainCtroller._instance.mapManager.ShowLevelMapPanel(
                        false,
                        false,
                        0,
                        nextMapId,
                        nextMapId);
            if (nextMapId == curmap.mapid)
            {
                if (curmap.type_str == (uint)MapInfoType.Level)
                {
                    PlayChapterFinishAni(curmap, false);
                }
            }
        }
        else
        {
            // World change: the level map opens on the current map. A Level-type map shows the
            // chapter-finish popup only while the next map has no stars (no record, or u_star 0);
            // otherwise the world map session opens directly.
            MainCtroller._instance.mapManager.ShowLevelMapPanel(false,
                        false,
                        0,
                        curmap.mapid,
                        curmap.mapid);

            if (curmap.type_str == (uint)MapInfoType.Level)
            {
                var userMapInfo = MainCtroller._instance.GetUserMapInfoById(nextMapId);
                if (userMapInfo == null || userMapInfo.u_star <= 0)
                {
                    PlayChapterFinishAni(curmap, true, nextMapId);
                }
                else
                {
                    GameUIManager.mInstance.ChangeSession<UIWorldMapPanel>(null, true);
                }
            }
            else
            {
                GameUIManager.mInstance.ChangeSession<UIWorldMapPanel>(null, true);
            }
        }
    }

    /// <summary>
    /// Shows the chapter-finish popup once per map id. The first call records the id in GameSetting
    /// and opens ChapterUnlockPopup with the world-change flag and target map; later calls for that
    /// id just open the world map.
    /// </summary>
    void PlayChapterFinishAni(cylemex.MAP_INFO curMap,bool isTurnWorld, uint turnMap = 0)
    {
        if (!GameSetting.LocalData.ChapterFinishAni.Contains(curMap.mapid))
        {
            GameSetting.SetChapterFinishAni(curMap.mapid);
        }
        else
        {
            GameUIManager.mInstance.ChangeSession<UIWorldMapPanel>(null, true);
            return;
        }
        ChapterFinishData data = new ChapterFinishData();
        data.isTurnWorld = isTurnWorld;
        data.turnMapId = turnMap;
        GUIPopupManager.Instance.CreatePopup<ChapterUnlockPopup>(null, data);
    }

	/// <summary>
	/// Retry always returns to combat selection, whereas the defeat screen routes retry by scene
	/// type.
	/// </summary>
	void OnReCombatClicked(GameObject go)
	{
        Globals.Instance.AudioMgr.PlaySound("Click");

        SelectPanelData data = new SelectPanelData();
        data.type = SelectPanelType.Combat;
        GameUIManager.mInstance.ChangeSession<GUICombatSelectPanel>(
                null, false, data);
    }

    UnityEngine.GameObject mShengLiEffect;
}
