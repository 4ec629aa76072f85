/*
 * Shows the rewards of a map award message passed to OnInit. StartInit finds the widgets and fills
 * the grid with one item for each nonzero u_addgold, u_adddiamond and u_addexp amount, plus one
 * per entry in u_itemid. It then hides the reward page, shows the FightOver object and reveals the
 * page 0.8 seconds later. The confirm button closes the popup.
 */
using UnityEngine;
using System.Collections;

public class UIReceiveDispatchRewardPopup : GUIPopupBase
{
    private UIGrid rewardGrid;
    private UILabel labelTitle;
    private UIButton confirmBtn;
    private GameObject bigSucceed;
    private GameObject overAni;

    private GameObject rewardPage;
    private PublicMessage.msgMapAward reward;
    public override void OnInit(object message = null)
    {
        if(message != null)
        {
            reward = message as PublicMessage.msgMapAward;
        }

        StartInit();
    }

    private void InitObject()
    {
        rewardGrid = GameUtils.FindDeepChild<UIGrid>(gameObject,"Grid",true);
        confirmBtn = GameUtils.FindDeepChild<UIButton>(gameObject,"ConfirmBtn",true);
        bigSucceed = GameUtils.FindDeepChild(gameObject,"BigSucceed").gameObject;
        overAni = transform.Find("FightOver").gameObject;

        rewardPage = transform.Find("Reward").gameObject;
    }

    private void StartInit()
    {
        InitObject();
        InitLabel();
        InitGrid();

        confirmBtn.onClick.Add(new EventDelegate(ConfirmClick));
        // The grid is built while its page is hidden, so it is already laid out when PlayAnimator
        // shows it.
        rewardPage.SetActive(false);
        StartCoroutine(PlayAnimator());
    }

    IEnumerator PlayAnimator()
    {
        overAni.SetActive(true);
        yield return new WaitForSeconds(0.8f);
        rewardPage.SetActive(true);
    }

    private void InitLabel()
    {
    }

    public void ShowBigSucceed()
    {

    }

    private void InitGrid()
    {
        // A missing or differently typed message leaves the grid as the prefab had it.
        if(reward == null)
        {
            return;
        }
        
        NGUITools.DestroyChildren(rewardGrid.transform);
        if(reward.u_addgold != 0)
        {
            MoneyReward moneyReward = new MoneyReward(0,reward.u_addgold);
            CommonRewardItem item = CommonRewardItem.Create(rewardGrid.gameObject,Vector3.zero,1f,true,null,0,0);
            item.Refresh(moneyReward);
        }
        if(reward.u_adddiamond != 0u)
        {
            MoneyReward moneyReward = new MoneyReward(1,reward.u_adddiamond);
            CommonRewardItem item = CommonRewardItem.Create(rewardGrid.gameObject,Vector3.zero,1f,true,null,0,0);
            item.Refresh(moneyReward);
        }
        if(reward.u_addexp != 0u)
        {
            MoneyReward moneyReward = new MoneyReward(2,reward.u_addexp);
            CommonRewardItem item = CommonRewardItem.Create(rewardGrid.gameObject,Vector3.zero,1f,true,null,0,0);
            item.Refresh(moneyReward);
        }
        // u_itemcount is read at the same index as u_itemid, so it needs at least as many entries.
        // The three amounts above use MoneyReward kinds 0, 1 and 2 in that order.
        for(int i = 0;i < reward.u_itemid.Count; i++)
        {
            ItemAward itemAward = new ItemAward(reward.u_itemid[i], reward.u_itemcount[i]);
            CommonRewardItem item = CommonRewardItem.Create(rewardGrid.gameObject,Vector3.zero,1f,true,null,0,0);
            item.Refresh(itemAward);
        }
        rewardGrid.Reposition();
    }

    private void ConfirmClick()
    {
        DoClose();
    }

    public override void PreClose()
    {
  
    }


}
