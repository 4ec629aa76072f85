using System.Collections.Generic;
using CMD_GameServer;
using cylemex;
using UnityEngine;

/// <summary>
/// 通用排行榜: the rank list named by its message (a CommonRankType). SkinTower lists
/// SkinTowerSubSystem.SkinTowerRankInfo (floor reached and the time it took); the other types
/// list the last rank reply of CommonRankSubSystem (the rank value, e.g. the goddess donation).
/// One row per entry (a copy of the RankItem template: place, head, name, level, value), then the
/// player's own row (Self): place and value when the list holds the player, "not ranked"
/// otherwise. A new reply of the same list shows again while the popup is open.
/// </summary>
public class GUICommonRankPopUp : GUIPopupBase
{
    /// <summary>
    /// Places shown with a medal instead of a number.
    /// </summary>
    private const int MedalCount = 3;

    private UILabel titleLabel;
    private UILabel valueTitleLabel;
    private UIScrollView scrollView;
    private UIGrid rankGrid;
    private GameObject rankItem;                        //行模板
    private GameObject selfItem;                        //自己的排名
    private UIButton backBtn;

    private CommonRankType rankType;

    public override void OnInit(object message = null)
    {
        rankType = message is CommonRankType ? (CommonRankType)message : CommonRankType.RankCommon;
        titleLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "TitleLabel", true);
        valueTitleLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "ValueTitle", true);
        scrollView = GameUtils.FindDeepChild<UIScrollView>(gameObject, "Scroll View", true);
        rankGrid = GameUtils.FindDeepChild<UIGrid>(gameObject, "Grid", true);
        rankItem = GameUtils.FindDeepChild(gameObject, "RankItem").gameObject;
        rankItem.SetActive(false);
        selfItem = GameUtils.FindDeepChild(gameObject, "Self").gameObject;
        backBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn", true);
        EventDelegate.Add(backBtn.onClick, BackClick);

        // CommonRank_<type> titles the list and CommonRankValue_<type> names its value.
        titleLabel.text = Singleton<StringManager>.Instance.GetString("CommonRank_" + (int)rankType);
        valueTitleLabel.text = Singleton<StringManager>.Instance.GetString("CommonRankValue_" + (int)rankType);

        if (rankType == CommonRankType.SkinTower)
        {
            LocalPlayer.mInstance.mSkinTowerSubSystem.SkinTowerRankRefresh += RefreshTowerRank;
            RefreshTowerRank();
        }
        else
        {
            LocalPlayer.mInstance.mCommonRankSubSystem.RankDataRefresh += RefreshCommonRank;
            RefreshCommonRank(enumRankType.RankType_Level);
        }
    }

    private void RefreshTowerRank()
    {
        ClearRows();
        List<msgTowerRank> list = LocalPlayer.mInstance.mSkinTowerSubSystem.SkinTowerRankInfo;
        uint selfId = MainCtroller._instance.m_UserInfo.u_userid;
        int selfRank = 0;
        msgTowerRank self = null;
        if (list != null)
        {
            for (int i = 0; i < list.Count; i++)
            {
                msgTowerRank info = list[i];
                GameObject row = NGUITools.AddChild(rankGrid.gameObject, rankItem);
                row.SetActive(true);
                row.AddComponent<UIDragScrollView>().scrollView = scrollView;
                ShowRow(row, i + 1, info.u_headid, info.u_headframe, info.s_nickname, info.u_level, FloorName(info.u_floor), GameUtils.FormatTime(info.u_usetime));
                if (info.u_userid == selfId)
                {
                    selfRank = i + 1;
                    self = info;
                }
            }
        }
        ShowSelf(selfRank, self != null ? FloorName(self.u_floor) : string.Empty, self != null ? GameUtils.FormatTime(self.u_usetime) : null);
        Reposition();
    }

    /// <summary>
    /// The reply of CommonRankSubSystem; the reply's type is not checked, the list shows whatever
    /// the last reply held.
    /// </summary>
    private void RefreshCommonRank(enumRankType type)
    {
        ClearRows();
        CMD_GS_S_QueryRankAck rankInfo = LocalPlayer.mInstance.mCommonRankSubSystem.rankInfo;
        uint selfId = MainCtroller._instance.m_UserInfo.u_userid;
        string selfValue = string.Empty;
        int selfRank = 0;
        if (rankInfo != null)
        {
            selfRank = (int)rankInfo.self_rank;
            for (int i = 0; i < rankInfo.rank_info.Count; i++)
            {
                msgRankInfo info = rankInfo.rank_info[i];
                GameObject row = NGUITools.AddChild(rankGrid.gameObject, rankItem);
                row.SetActive(true);
                row.AddComponent<UIDragScrollView>().scrollView = scrollView;
                ShowRow(row, i + 1, info.u_headid, info.u_headframe, info.s_nickname, info.u_level, info.u_rank_val.ToString(), null);
                if (info.u_userid == selfId)
                {
                    selfValue = info.u_rank_val.ToString();
                    if (selfRank == 0)
                    {
                        selfRank = i + 1;
                    }
                }
            }
        }
        ShowSelf(selfRank, selfValue, null);
        Reposition();
    }

    private void ShowSelf(int rank, string value, string time)
    {
        PublicMessage.msgUserInfo user = MainCtroller._instance.m_UserInfo;
        ShowRow(selfItem, rank, user.u_headid, user.u_headframe, user.s_nickname, user.u_level, value, time);
    }

    /// <summary>
    /// Fills one row. Places 1 to 3 show their medal, a later place its number, place 0 "not
    /// ranked" (CommonRank_NoRank); time null hides the time.
    /// </summary>
    private void ShowRow(GameObject row, int rank, uint headId, uint headFrame, string nickname, uint level, string value, string time)
    {
        UILabel rankLabel = GameUtils.FindDeepChild<UILabel>(row, "Rank", true);
        UISprite medal = GameUtils.FindDeepChild<UISprite>(row, "Medal", true);
        UISprite head = GameUtils.FindDeepChild<UISprite>(row, "Head", true);
        UISprite frame = GameUtils.FindDeepChild<UISprite>(row, "HeadFrame", true);
        UILabel nameLabel = GameUtils.FindDeepChild<UILabel>(row, "Name", true);
        UILabel levelLabel = GameUtils.FindDeepChild<UILabel>(row, "Level", true);
        UILabel valueLabel = GameUtils.FindDeepChild<UILabel>(row, "Value", true);
        UILabel timeLabel = GameUtils.FindDeepChild<UILabel>(row, "Time", true);

        bool isMedal = rank >= 1 && rank <= MedalCount;
        medal.gameObject.SetActive(isMedal);
        rankLabel.gameObject.SetActive(!isMedal);
        if (isMedal)
        {
            medal.spriteName = "rank_" + rank;
        }
        else if (rank == 0)
        {
            rankLabel.text = Singleton<StringManager>.Instance.GetString("CommonRank_NoRank");
        }
        else
        {
            rankLabel.text = rank.ToString();
        }
        head.spriteName = CommonPlayerIcon.HeadIcon(headId);
        frame.spriteName = CommonPlayerIcon.HeadFrame(headFrame);
        nameLabel.text = nickname;
        levelLabel.text = level.ToString();
        valueLabel.text = value;
        timeLabel.gameObject.SetActive(time != null);
        if (time != null)
        {
            timeLabel.text = time;
        }
    }

    /// <summary>
    /// The floor's name from the floor table, or its number within the tower (id 220001 is floor
    /// 1) when the table has no such floor.
    /// </summary>
    private string FloorName(uint floorId)
    {
        if (floorId == 0)
        {
            return "0";
        }
        FLOOR floor = Singleton<ExcelReadManager>.Instance.GetFloorInfoByID(floorId);
        if (floor != null)
        {
            return Singleton<ExcelReadManager>.Instance.GetTextStringByKey(floor.name);
        }
        return (floorId % 10000).ToString();
    }

    private void ClearRows()
    {
        NGUITools.DestroyChildren(rankGrid.transform);
    }

    private void Reposition()
    {
        rankGrid.Reposition();
        scrollView.ResetPosition();
    }

    private void BackClick()
    {
        DoClose();
    }

    public override void PreClose()
    {
        if (rankType == CommonRankType.SkinTower)
        {
            LocalPlayer.mInstance.mSkinTowerSubSystem.SkinTowerRankRefresh -= RefreshTowerRank;
        }
        else
        {
            LocalPlayer.mInstance.mCommonRankSubSystem.RankDataRefresh -= RefreshCommonRank;
        }
    }
}
