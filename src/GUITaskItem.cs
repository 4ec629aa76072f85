/*
 * Draws one quest row. Init finds the widgets and wires the reward button. Refresh and
 * ForceRefresh take a GUITaskItemData, and RefreshData draws the title, description, reward icons,
 * progress bar and button state. The button state sets two flags that OnRewardBtnClicked reads: a
 * taken reward ignores the click, a claimable one requests the reward for the quest id, and any
 * other click opens the panel, popup or request chosen by quest id.
 */
using UnityEngine;

/// <summary>
/// 任务单个内容缓存
/// </summary>
public class GUITaskItem : UICustomGridItem
{
    UILabel mFlagLB;
    UILabel mDes;
    UISlider mSlider;
    UILabel mSliderNum;
    UIGrid mRewardItem;
    UISprite mReward;
    UILabel mRewardLB;
    public GUITaskItemData Data;

    bool isCanReward = false;
    bool isAlreadyReward = false;

    internal void Init()
    {
        mFlagLB = transform.Find("flag/Label").GetComponent<UILabel>();
        mDes = transform.Find("Des").GetComponent<UILabel>();
        mSlider = transform.Find("Slider").GetComponent<UISlider>();
        mSliderNum = mSlider.transform.Find("Label").GetComponent<UILabel>();
        mReward = transform.Find("Reward").gameObject.GetComponent<UISprite>();
        mRewardLB = mReward.transform.Find("Label").GetComponent<UILabel>();
        mRewardItem = transform.Find("RewardItems").GetComponent<UIGrid>();

        // Assigning instead of adding replaces any earlier handler, so calling Init again does not
        // fire the click twice.
        UIEventListener.Get(mReward.gameObject).onClick = OnRewardBtnClicked;
    }

    private void OnRewardBtnClicked(GameObject go)
    {
        if (isAlreadyReward)
        {
            return;
        }

        if (isCanReward)
        {
            Globals.Instance.AudioMgr.PlaySound("Reward");
            LocalPlayer.mInstance.mQuestSubSystem.RequestQueryDailyWeeklyReward(Data.questInfo.id, 0);
        }
        else
        {
            Globals.Instance.AudioMgr.PlaySound("Click");
            // The target depends on the quest id; ids with no case, such as 21 and 22, only play
            // the click sound.
            switch (Data.questInfo.id)
            {
                case 1: //日常副本
                    LocalPlayer.mInstance.mCopySubSystem.RequestQueryCopyInfo(CopyType.Always);
                    break;
                case 2://挂机
                case 4://挂机
                    MainCtroller._instance.mapManager.QueryHookInfoRequest(true, true);
                    break;
                case 3://商店
                    GUIPopupManager.Instance.CreatePopup<UIShopPopup>(null, ShopEnum.ItemShop, false);
                    break;
                case 5://熔炉
                    GameUIManager.mInstance.ChangeSession<UIFurnaceSelectionPanel>();
                    break;
                case 6://强化
                case 12://升星
                    GameUIManager.mInstance.ChangeSession<UIHeroBagPanel>();
                    break;
                case 7://灵石
                    GUIPopupManager.Instance.CreatePopup<GUIDiamondToMoneyPopUp>();
                    break;
                case 8://竞技
                case 23:
                    Globals.Instance.CliSession.TryRequestQueryPVPInfo();
                    break;
                case 9://派遣
                case 18:
                    GameUIManager.mInstance.ChangeSession<UIDispatchPanel>();
                    break;
                case 10://召唤
                case 19:
                    GameUIManager.mInstance.ChangeSession<UIDrawCardsPanel>();
                    break;
                case 11://每周签到
                    Data.basePanel.ChangeToDay();
                    break;
                case 13:
                    GameUIManager.mInstance.ChangeSession<UIRuneEquipPanel>(null, true, ItemType.Hero);
                    break;
                case 14:
                    // The panel opens only when the RogueLike function check passes.
                    if (GameUtils.IsOpenFunction(FunctionType.RogueLike, true))
                    {
                        GameUIManager.mInstance.ChangeSession<UIRogueLikePanel>();
                    }
                    break;
                case 15:
                    LocalPlayer.mInstance.mCopySubSystem.RequestQueryCopyInfo(CopyType.Time);
                    break;
                case 16:
                    GameUIManager.mInstance.ChangeSession<UICatchDollPanel>();
                    break;
                case 17:
                    // Without a guild, a delayed alert with the GuildAlert_8 string is shown
                    // instead of the guild panel.
                    if (MainCtroller._instance.guildManager.guildInfo != null)
                    {
                        GameUIManager.mInstance.ChangeSession<UIGuildPanel>(null, true, MainCtroller._instance.guildManager.guildInfo);
                    }
                    else
                        Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("GuildAlert_8"), 1f, 20);
                    break;
                case 20:
                    if (GameUtils.IsOpenFunction(FunctionType.Friend, true))
                        GUIPopupManager.Instance.CreatePopup<UIFriendPopUp>();
                    break;
            }
        }
    }

    public override void Refresh(object data)
    {
        // The check compares references, so a data object that was changed in place needs
        // ForceRefresh to redraw.
        if (data == Data)
        {
            return;
        }

        Data = (GUITaskItemData)data;
        RefreshData();
    }

    public override void ForceRefresh(object data)
    {
        Data = (GUITaskItemData)data;
        // Refresh changes the shared data object, so the grid's sort also sees the new flags and
        // percentage.
        Data.Refresh();
        RefreshData();
    }

    public void RefreshData()
    {
        mFlagLB.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(Data.questInfo.title_KEY);
        mDes.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(Data.questInfo.name_KEY);
        // Old icons are destroyed before new ones are built, so repeated refreshes do not stack
        // reward icons.
        NGUITools.DestroyChildren(mRewardItem.transform);
        // The award string is split on ';' and each entry is passed to CreatReward as one reward.
        GameUtils.CreatReward(mRewardItem.gameObject, Data.questInfo.award.Split(';'), true, 1);
        mRewardItem.Reposition();
        // NGUI clamps the slider value, so progress past the target shows a full bar.
        mSlider.value = Data.sortPct;
        // The number is capped at the target: progress 4 of 10 reads "4/10", and 15 of 10 reads
        // "10/10".
        if (Data.attrNum < uint.Parse(Data.questInfo.target))
        {
            mSliderNum.text = Singleton<StringBuilderManager>.Instance.Require().Append(Data.attrNum).Append("/").Append(Data.questInfo.target).ToString();
        }
        else
        {
            mSliderNum.text = Singleton<StringBuilderManager>.Instance.Require().Append(Data.questInfo.target).Append("/").Append(Data.questInfo.target).ToString();
        }


        // There are three button states: claimable but not taken shows Reward, taken shows
        // AlreadyReward, and all other cases show GoTo. These set the two flags the click handler
        // checks.
        if (Data.isCanGet && !Data.isAlreadyReady)
        {
            mRewardLB.text = Singleton<StringManager>.Instance.GetString("Reward");
            mReward.spriteName = "anniulv";
            isCanReward = true;
            isAlreadyReward = false;
        }
        else if (Data.isAlreadyReady)
        {
            mRewardLB.text = Singleton<StringManager>.Instance.GetString("AlreadyReward");
            mReward.spriteName = "Common1_6";
            isCanReward = false;
            isAlreadyReward = true;
        }
        else
        {
            mRewardLB.text = Singleton<StringManager>.Instance.GetString("GoTo");
            mReward.spriteName = "anniulv";
            isAlreadyReward = false;
            isCanReward = false;
        }
    }
}
