/*
 * Shows a popup listing the contents of an award notice and credits the player while building it.
 * OnInit wires the confirm button to close the popup and takes the award from the message.
 * InitGrid then sets up a single-column list, which InitGridData fills with one row per nonzero
 * currency field, in fixed order, and one row per item.
 */
using UnityEngine;
using PublicMessage;

public class CommonGetRewardPopup : GUIPopupBase
{
    private UIButton confirmBtn;
    private GameObject grid;

    private CommonGetRewardGrid rewardGrid;

    private msgMapAward msgAward;
    private CMD_PB_S_CommonAwardNotify commonAward;

    /// <summary>
    /// message must be a CMD_PB_S_CommonAwardNotify when given; with null, msgAward stays null and
    /// the list stays empty.
    /// </summary>
    public override void OnInit(object message = null)
    {
        confirmBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "ConfirmBtn");
        grid = GameUtils.FindDeepChild(gameObject, "Grid").gameObject;

        EventDelegate.Add(confirmBtn.onClick, ConfirmClick);

        if (message != null)
        {
            commonAward = (CMD_PB_S_CommonAwardNotify)message;
            msgAward = commonAward.m_award;
        }
        InitGrid();
    }

    /// <summary>
    /// One column of 85-unit rows with no gaps, laid out vertically.
    /// </summary>
    void InitGrid()
    {
        rewardGrid = grid.AddComponent<CommonGetRewardGrid>();
        rewardGrid.cellHeight = 85.0f;
        rewardGrid.gapHeight = 0.0f;
        rewardGrid.maxPerLine = 1;
        rewardGrid.arrangement = UICustomGrid.Arrangement.Vertical;
        rewardGrid.yOffset = 0.0f;

        InitGridData();
    }

    /// <summary>
    /// Each nonzero currency field except doll coin credits the user manager and adds a row, so
    /// balances change when the popup opens, not on confirm. Indices count up only for present
    /// fields: with diamonds and gold set, diamonds is row 0 with code 1 and gold is row 1 with
    /// code 0.
    /// </summary>
    void InitGridData()
    {
        uint index = 0;
        if(msgAward == null)
        {
            return;
        }
        if (msgAward.u_adddiamond != 0)
        {
            CommonGetRewardData rewardData = new CommonGetRewardData(index, 1, msgAward.u_adddiamond);
            MainCtroller._instance.userManager.AddDiamond(msgAward.u_adddiamond);
            rewardGrid.AddData(rewardData);
            index++;
        }
        if (msgAward.u_addgold != 0)
        {
            CommonGetRewardData rewardData = new CommonGetRewardData(index, 0, msgAward.u_addgold);
            MainCtroller._instance.userManager.AddGold(msgAward.u_addgold);
            rewardGrid.AddData(rewardData);
            index++;
        }
        if (msgAward.u_addexp != 0)
        {
            CommonGetRewardData rewardData = new CommonGetRewardData(index, 2, msgAward.u_addexp);
            MainCtroller._instance.userManager.AddUserExp(msgAward.u_addexp);
            rewardGrid.AddData(rewardData);
            index++;
        }
        if (msgAward.u_addrunechip != 0)
        {
            CommonGetRewardData rewardData = new CommonGetRewardData(index, 3, msgAward.u_addrunechip);
            MainCtroller._instance.userManager.AddRuneChip(msgAward.u_addrunechip);
            rewardGrid.AddData(rewardData);
            index++;
        }
        if (msgAward.u_addequipcoin != 0)
        {
            CommonGetRewardData rewardData = new CommonGetRewardData(index, 4, msgAward.u_addequipcoin);
            MainCtroller._instance.userManager.AddEquipCoin(msgAward.u_addequipcoin);
            rewardGrid.AddData(rewardData);
            index++;
        }
        if (msgAward.u_addhonor != 0)
        {
            CommonGetRewardData rewardData = new CommonGetRewardData(index, 5, msgAward.u_addhonor);
            MainCtroller._instance.userManager.AddHonorCoin(msgAward.u_addhonor);
            rewardGrid.AddData(rewardData);
            index++;
        }
        if (msgAward.u_addphysicalpower != 0)
        {
            CommonGetRewardData rewardData = new CommonGetRewardData(index, 6, msgAward.u_addphysicalpower);
            MainCtroller._instance.userManager.AddPhysicalPower(msgAward.u_addphysicalpower);
            rewardGrid.AddData(rewardData);
            index++;
        }
        if (msgAward.u_addunioncoin != 0)
        {
            CommonGetRewardData rewardData = new CommonGetRewardData(index, 7, msgAward.u_addunioncoin);
            MainCtroller._instance.userManager.AddGuildCoin(msgAward.u_addunioncoin);
            rewardGrid.AddData(rewardData);
            index++;
        }
        // Doll coin only adds a row; no user manager call is made for it here.
        if (msgAward.u_dollcoin != 0)
        {
            CommonGetRewardData rewardData = new CommonGetRewardData(index, 8, msgAward.u_dollcoin);
            rewardGrid.AddData(rewardData);
            index++;
        }
        // u_itemid and u_itemcount are read at the same i, so u_itemcount needs at least as many
        // entries. Numbering continues from index; after two currency rows, the items get 2, 3 and
        // so on.
        for (int i = 0; i < msgAward.u_itemid.Count; i++)
        {
            CommonGetRewardData rewardData = new CommonGetRewardData(index + (uint)i, msgAward.u_itemid[i], msgAward.u_itemcount[i]);
            rewardGrid.AddData(rewardData);
        }

        // Lays out the rows once all have been added.
        rewardGrid.Reposition();
    }

    void ConfirmClick()
    {
        DoClose();
    }

    public override void PreClose()
    {
        
    }
}
