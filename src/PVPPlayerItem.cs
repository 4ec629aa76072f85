/*
 * Row in the arena opponent list. Init binds the labels, a player icon and the click handlers
 * once; Refresh fills them from a msgArenaUserInfo and keeps that info for the handlers. Clicking
 * the row shows the player's brief, built locally from the robot table for user id 0 or requested
 * from the server otherwise. The challenge button checks the defence team and the remaining fight
 * count before opening combat selection against that rank.
 */
using UnityEngine;
using cylemex;
using CMD_PVPServer;

public class PVPPlayerItem : MonoBehaviour
{
    UILabel mRank;
    UILabel mName;
    UILabel mCombatValue;
    UISprite mChallenge;

    msgArenaUserInfo curUserInfo;
    CommonPlayerIcon mComPlayer;
    /// <summary>
    /// Must run before Refresh, which writes to the widgets found here.
    /// </summary>
    public void Init()
    {
        mRank = transform.Find("Rank").GetComponent<UILabel>();
        mName = transform.Find("Name").GetComponent<UILabel>();
        mCombatValue = transform.Find("Sprite/CombatValue").GetComponent<UILabel>();
        mChallenge = transform.Find("Combat").GetComponent<UISprite>();
        mComPlayer = CommonPlayerIcon.Create(
            gameObject,
            new Vector3(-1f, 55f, 0f),
            Vector3.one * 0.86f);

        UIEventListener.Get(mChallenge.gameObject).onClick = OnChallengeBtnClicked;
        UIEventListener.Get(gameObject).onClick = OnPlayerIconItemClicked;
    }

    void OnPlayerIconItemClicked(GameObject go)
    {
        // Before the first Refresh there is no user to show, so clicks are ignored.
        if (curUserInfo == null)
        {
            return;
        }
        // A user id of 0 marks a robot opponent. Its profile comes from the robot table keyed by
        // arena rank, and the popup is not opened a second time.
        if (curUserInfo.u_userid == 0)
        {
            if (!GUIPopupManager.Instance.ExistsPopUp<CommonUserBrief>("CommonUserBrief"))
            {
                PublicMessage.msgUserBriefInfo info = new PublicMessage.msgUserBriefInfo();
                var robotInfo = Singleton<ExcelReadManager>.Instance.GetPvpRobotInfoById(curUserInfo.u_rank);
                info.user_id = robotInfo.robotid;
                info.nick = DataReadManager.BytesGetString(robotInfo.robotname);
                info.level = robotInfo.robotlevel;
                info.fight_power = robotInfo.capacity;
                // robothero lists hero ids separated by ';', and every hero is shown at the
                // robot's single herolevel.
                var heroSp = robotInfo.robothero.Split(';');
                for (int i = 0; i < heroSp.Length; i++)
                {
                    PublicMessage.msgHeroBriefInfo heroBriefInfo = new PublicMessage.msgHeroBriefInfo();
                    heroBriefInfo.u_heroid = uint.Parse(heroSp[i]);
                    heroBriefInfo.u_level = robotInfo.herolevel;
                    info.hero_info.Add(heroBriefInfo);
                }
                info.head_id = robotInfo.teamicon;
                info.head_frame_id = robotInfo.teamframe;
                GUIPopupManager.Instance.CreatePopup<CommonUserBrief>(null, info, false, true);
            }
        }
        else
        {
            MainCtroller._instance.guildManager.RequestQueryUserBrief(curUserInfo.u_userid);
        }
    }
    
    void OnChallengeBtnClicked(GameObject go)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        // Challenging requires a saved defence team; without one a delayed alert shows and nothing
        // else happens.
        if (MainCtroller._instance.PVPDefTeam.Count == 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("PVP_13"),
                1.5f, 20);
            return;
        }
        var pvpInfo = LocalPlayer.mInstance.mPVPSubSystem.mPVPInfo;
        var arenaLimitInfo = Singleton<ExcelReadManager>.Instance.GetSettingByID((uint)47);
        // Remaining fights are the value of setting 47, minus fights used, plus fights bought: 5 −
        // 5 + 2 leaves 2.
        int leftFightCount = int.Parse(arenaLimitInfo.value) - (int)pvpInfo.u_fightcount + (int)pvpInfo.u_buycount;
        if(leftFightCount <= 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(
                Singleton<StringManager>.Instance.GetString("PVP_12"),
                1.5f, 20);
            return;
        }
        SelectPanelData data = new SelectPanelData();
        data.type = SelectPanelType.PVPAtk;
        // The opponent is passed to combat selection by its rank, not its user id.
        data.data = curUserInfo.u_rank;
        GameUIManager.mInstance.ChangeSession<GUICombatSelectPanel>(
                null, true, data);
    }


    public void Refresh(msgArenaUserInfo userInfo)
    {
        curUserInfo = userInfo;
        mRank.text = userInfo.u_rank.ToString();
        mName.text = userInfo.s_nickname;
        mComPlayer.Refresh(userInfo);
        mCombatValue.text = userInfo.u_fightpower.ToString();
    }
}
