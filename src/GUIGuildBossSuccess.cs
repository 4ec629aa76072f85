/*
 * Fills the victory screen once from the award notice it opens with. It shows experience and gold,
 * updates the player's gold and diamond totals, builds up to five heroes from the actor manager
 * and adds money rows and then item rows to the reward grid. Closing restores the main music and
 * clears the actor data, so the heroes have to be read here at load.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The guild boss fight's result after the boss fell: the award (experience, gold, rune chips,
/// equipment coins, items) of the CMD_PB_S_CommonAwardNotify it is opened with, the heroes that
/// fought, and Next back to the guild lobby with the boss asked for again.
/// </summary>
public class GUIGuildBossSuccess : GameUISession
{
    private UISprite mNext;
    private UILabel mExp;
    private UILabel mCoin;
    private UIGrid mHeroItems;
    private UIGrid mRewardGrid;

    protected override void OnPostLoadGUI(object data = null)
    {
        // Data must be the award notice; its m_award carries the amounts shown.
        PublicMessage.CMD_PB_S_CommonAwardNotify rewardInfo = (PublicMessage.CMD_PB_S_CommonAwardNotify)data;
        PublicMessage.msgMapAward award = rewardInfo.m_award;
        mNext = transform.Find("NextCombat").GetComponent<UISprite>();
        mExp = transform.Find("LV/Exp/Label").GetComponent<UILabel>();
        mCoin = transform.Find("LV/Coin/Label").GetComponent<UILabel>();
        mHeroItems = transform.Find("Hero").GetComponent<UIGrid>();
        mRewardGrid = transform.Find("Reward/Scroll View/Grid").GetComponent<UIGrid>();
        UIEventListener.Get(mNext.gameObject).onClick = OnNextClicked;
        Globals.Instance.AudioMgr.PlaySound("Victory");

        mExp.text = Singleton<StringBuilderManager>.Instance.Require("+", award.u_addexp).ToString();
        mCoin.text = Singleton<StringBuilderManager>.Instance.Require("+", award.u_addgold).ToString();
        // The gold total is set from the notice only when gold was added; the diamond total is set
        // whenever the notice carries a nonzero one.
        if (award.u_addgold != 0)
        {
            MainCtroller._instance.userManager.RefeshGold(rewardInfo.u_gold);
        }
        if (rewardInfo.u_diamond != 0)
        {
            MainCtroller._instance.userManager.RefeshDiamond(rewardInfo.u_diamond);
        }

        List<IActorController> actors = Globals.Instance.ActorMgr.Actors;
        // At most five heroes. An actor that is not an ActorController is skipped, but the index
        // still advances, so each hero's data keeps its actor's position.
        for (int i = 0; i < 5 && i < actors.Count; i++)
        {
            ActorController actor = actors[i] as ActorController;
            if (actor != null)
            {
                CommonHeroItem hero = CommonHeroItem.Create(mHeroItems.gameObject);
                CommonHeroData heroData = new CommonHeroData((uint)i);
                heroData.msgHero = actor.PetData.heroData;
                hero.Refresh(heroData);
            }
        }
        mHeroItems.Reposition();

        // A zero amount adds no row.
        if (award.u_addrunechip != 0)
        {
            CommonRewardItem.Create(mRewardGrid.gameObject).Refresh(new MoneyReward(3u, award.u_addrunechip));
        }
        if (award.u_addequipcoin != 0)
        {
            CommonRewardItem.Create(mRewardGrid.gameObject).Refresh(new MoneyReward(4u, award.u_addequipcoin));
        }
        // u_itemid and u_itemcount are read as parallel lists by the same index, and the count is
        // taken from u_itemid.
        for (int i = 0; i < award.u_itemid.Count; i++)
        {
            CommonRewardItem.Create(mRewardGrid.gameObject).Refresh(new ItemAward(award.u_itemid[i], award.u_itemcount[i]));
        }
        mRewardGrid.Reposition();
    }

    protected override void OnPreDestroyGUI()
    {
        Globals.Instance.AudioMgr.PlayBackgroundMusic("MainBG", true);
        // Clears the actors the hero list was built from once the screen goes.
        Globals.Instance.ActorMgr.ClearData();
    }

    private void OnNextClicked(GameObject go)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        GameUIManager.mInstance.ChangeSession<UIGuildLobbyPanel>(null, false);
        // The query is sent after the switch, so the lobby gets a fresh boss answer after the
        // fight.
        MainCtroller._instance.guildManager.RequestQueryGuildBoss();
    }
}
