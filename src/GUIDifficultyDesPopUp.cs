using cylemex;
using CMD_GameServer;
using UnityEngine;

/// <summary>
/// 难度详情: one copy map. The message is a GUIDifficultySelectData: the map, the daily attempts of
/// its chapter and whether it may be swept. It shows the map's name, the stars of its best clear
/// and the attempts left (the daily ones plus the bought ones, less the fought ones, from
/// CopySubSystem's chapter record). Challenge, with attempts left, closes the copy popups and
/// opens the team select in Copy mode with the map (DifficultyDesData); Sweep (only when the map
/// may be swept, with three stars and attempts left) sweeps it once; Buy asks to confirm and buys
/// one attempt for the chapter. The buy and sweep replies show here again.
/// </summary>
public class GUIDifficultyDesPopUp : GUIPopupBase
{
    private UIButton backBtn;
    private UIButton challengeBtn;
    private UIButton sweepBtn;
    private UIButton buyBtn;
    private UILabel nameLabel;
    private UILabel timesLabel;                         //剩余次数
    private GameObject[] stars = new GameObject[3];

    private GUIDifficultySelectData desData;
    private CopySubSystem copySystem;

    public override void OnInit(object message = null)
    {
        desData = message as GUIDifficultySelectData;
        copySystem = LocalPlayer.mInstance.mCopySubSystem;
        backBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn", true);
        challengeBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "ChallengeBtn", true);
        sweepBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "SweepBtn", true);
        buyBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BuyBtn", true);
        nameLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "NameLabel", true);
        timesLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "TimesLabel", true);
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i] = GameUtils.FindDeepChild(gameObject, "Star" + i).gameObject;
        }
        EventDelegate.Add(backBtn.onClick, BackClick);
        EventDelegate.Add(challengeBtn.onClick, ChallengeClick);
        EventDelegate.Add(sweepBtn.onClick, SweepClick);
        EventDelegate.Add(buyBtn.onClick, BuyClick);

        if (desData == null || desData.Info == null)
        {
            nameLabel.text = string.Empty;
            timesLabel.text = string.Empty;
            sweepBtn.gameObject.SetActive(false);
            return;
        }
        nameLabel.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(desData.Info.name);
        sweepBtn.gameObject.SetActive(desData.isCanSweep);
        copySystem.buyCopyFightEvent = OnBuyCopyFight;
        copySystem.copySweepFightEvent = OnCopySweep;
        Refresh();
    }

    private void Refresh()
    {
        uint star = GetStar();
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].SetActive(i < star);
        }
        timesLabel.text = LeftTimes().ToString();
    }

    private uint GetStar()
    {
        msgCopyMapInfo mapInfo;
        copySystem.copyMapInfoDic.TryGetValue(desData.Info.mapid, out mapInfo);
        return mapInfo != null ? mapInfo.u_star : 0;
    }

    private int LeftTimes()
    {
        int times = (int)desData.combatTimes;
        msgCopyChapterInfo chapterInfo;
        copySystem.copyChapterInfoDic.TryGetValue(desData.Info.chapterid, out chapterInfo);
        if (chapterInfo != null)
        {
            times += (int)chapterInfo.u_buycount - (int)chapterInfo.u_fightcount;
        }
        return Mathf.Max(times, 0);
    }

    private void ChallengeClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        if (desData == null || desData.Info == null)
        {
            return;
        }
        if (LeftTimes() <= 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("copyPanel_NoTimes"), 1.5f, 20);
            return;
        }
        DifficultyDesData data = new DifficultyDesData();
        data.Info = desData.Info;
        SelectPanelData selectData = new SelectPanelData();
        selectData.type = SelectPanelType.Copy;
        selectData.data = data;
        // The copy popups close; the result screens ask for the copy info again, and its reply
        // opens them anew.
        GUIPopupManager.Instance.CloseAllPopUp();
        GameUIManager.mInstance.ChangeSession<GUICombatSelectPanel>(null, true, selectData);
    }

    private void SweepClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        if (desData == null || desData.Info == null)
        {
            return;
        }
        if (GetStar() < 3)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("copyPanel_SweepStar"), 1.5f, 20);
            return;
        }
        if (LeftTimes() <= 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("copyPanel_NoTimes"), 1.5f, 20);
            return;
        }
        // The button waits half a second so that one tap cannot send two sweeps.
        MainCtroller._instance.TimeMgr.ButtonDelayEnable(sweepBtn.gameObject, 0.5f);
        copySystem.RequestCopySweep(desData.Info.mapid, desData.Info.chapterid, 1);
    }

    private void BuyClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        if (desData == null || desData.Info == null)
        {
            return;
        }
        uint chapterId = desData.Info.chapterid;
        CommonParameter parameter = new CommonParameter(Singleton<StringManager>.Instance.GetString("copyPanel_Buy"), () =>
        {
            LocalPlayer.mInstance.mCopySubSystem.RequestBuyCopyFight(chapterId, 1);
        });
        GUIPopupManager.Instance.CreatePopup<UICommonPopup>(null, parameter);
    }

    private void OnBuyCopyFight(msgCopyChapterInfo info)
    {
        Refresh();
    }

    private void OnCopySweep()
    {
        Refresh();
    }

    private void BackClick()
    {
        DoClose();
    }

    public override void PreClose()
    {
        // Another details popup may have taken the events since; only this one's are cleared.
        if (copySystem == null)
        {
            return;
        }
        if (copySystem.buyCopyFightEvent == (CopySubSystem.BuyCopyFightCallback)OnBuyCopyFight)
        {
            copySystem.buyCopyFightEvent = null;
        }
        if (copySystem.copySweepFightEvent == (CopySubSystem.CopySweepCallback)OnCopySweep)
        {
            copySystem.copySweepFightEvent = null;
        }
    }
}
