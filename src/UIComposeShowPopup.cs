using UnityEngine;

/// <summary>
/// 合成展示: the popup that shows what was just made or gained (a composed equipment, heroes from
/// shards, a hero's raised star, a claimed stamina reward, decomposition returns). Its message is a
/// FurnaceShowData: heroes come as hero cards (one per count), goods as reward icons with their
/// count, each growing in; the caption says a star was raised or things were gained. The content
/// sits at the data's offset; ConfirmBtn (or a tap on the background, as the callers ask) closes it.
/// </summary>
public class UIComposeShowPopup : GUIPopupBase
{
    private GameObject mContent;
    private UILabel mTitleLabel;
    private UIGrid mGrid;
    private UIButton mConfirmBtn;

    private FurnaceShowData mShowData;

    public override void OnInit(object message = null)
    {
        mShowData = message as FurnaceShowData;
        InitObject();
        EventDelegate.Add(mConfirmBtn.onClick, OnConfirmClick);
        if (mShowData == null)
        {
            return;
        }
        mContent.transform.localPosition = mShowData.offset;
        mTitleLabel.text = mShowData.commonType == CommonType.HeroUpStar ? "升星成功" : "恭喜获得";
        CreateItems();
    }

    private void InitObject()
    {
        mContent = GameUtils.FindDeepChild(gameObject, "Content").gameObject;
        mTitleLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "TitleLabel", true);
        mGrid = GameUtils.FindDeepChild<UIGrid>(gameObject, "Grid", true);
        mConfirmBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "ConfirmBtn", true);
    }

    private void CreateItems()
    {
        NGUITools.DestroyChildren(mGrid.transform);
        for (int i = 0; i < mShowData.ids.Count; i++)
        {
            uint count = i < mShowData.counts.Count ? mShowData.counts[i] : 1;
            if (mShowData.type == FurnaceShowData.HeroType)
            {
                for (int j = 0; j < count; j++)
                {
                    CommonHeroItem heroItem = CommonHeroItem.Create(mGrid.gameObject, 0.1f, null, true);
                    if (heroItem != null)
                    {
                        heroItem.RefreshHeroItemPropertyByHeroID(mShowData.ids[i], 1);
                        heroItem.ShowAni(Vector3.one * 1.2f, Vector3.one);
                    }
                }
            }
            else
            {
                CommonRewardItem rewardItem = CommonRewardItem.Create(mGrid.gameObject, Vector3.zero, 0.1f, true, null, mShowData.depth, mShowData.sortOrder);
                if (rewardItem != null)
                {
                    rewardItem.Refresh(new ItemAward(mShowData.ids[i], count));
                    rewardItem.ShowAni(Vector3.one * 1.2f, Vector3.one);
                }
            }
        }
        mGrid.repositionNow = true;
    }

    private void OnConfirmClick()
    {
        DoClose();
    }
}
