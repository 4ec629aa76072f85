using cylemex;
using UnityEngine;

/// <summary>
/// 时空回廊 (skin tower): the floor to challenge (SkinTowerSubSystem.mCurrentFloorInfo): its name,
/// description, boss, recommended power, rewards and the water drops a fight costs (cost_day),
/// next to the player's water drops and the time until the next drop comes. Challenge opens the
/// team select (SkinTower mode, titled with the floor) when the drops cover the cost; the water
/// button buys drops (GUIBuyWaterPopUp, the price per drop being setting 105); Rank asks for the
/// tower rank, whose reply opens GUICommonRankPopUp. Opened without tower data (from a get-way
/// link) it asks for it, and it shows the subsystem's values again as they change.
/// </summary>
public class GUISkinTowerPanel : GameUISession
{
    /// <summary>
    /// Setting that holds the diamonds one water drop costs.
    /// </summary>
    private const uint WaterPriceSettingId = 105;
    /// <summary>
    /// Seconds between two readings of the subsystem's values.
    /// </summary>
    private const float RefreshInterval = 0.5f;

    private UIButton backBtn;
    private UIButton challengeBtn;
    private UIButton rankBtn;
    private UIButton addWaterBtn;
    private UILabel floorName;                          //层名
    private UILabel floorDes;                           //层描述
    private UILabel powerLabel;                         //推荐战力
    private UISprite bossIcon;
    private UILabel bossName;
    private UIGrid rewardGrid;
    private UILabel waterNum;                           //水滴数量
    private UILabel waterCost;                          //挑战消耗
    private UILabel waterTime;                          //下一滴水的倒计时

    private SkinTowerSubSystem towerSystem;
    private FLOOR shownFloor;
    private float refreshTimer;
    /// <summary>
    /// The drop time a query was last sent for, so a drop that is due asks once.
    /// </summary>
    private long queriedStampTime;

    protected override void OnPostLoadGUI(object data = null)
    {
        towerSystem = LocalPlayer.mInstance.mSkinTowerSubSystem;
        InitObject();
        towerSystem.HandleBuyWaterFinish += RefreshWater;
        if (towerSystem.mCurrentFloorInfo == null)
        {
            // Opened straight from a link: the reply fills the subsystem, and the next refresh
            // shows it; the panel is open already, so the reply does not open it again.
            towerSystem.RequestQueryTowerInfo(true, false);
        }
        RefreshFloor();
        RefreshWater();
    }

    private void InitObject()
    {
        backBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn", true);
        challengeBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "ChallengeBtn", true);
        rankBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "RankBtn", true);
        addWaterBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "AddWaterBtn", true);
        floorName = GameUtils.FindDeepChild<UILabel>(gameObject, "FloorName", true);
        floorDes = GameUtils.FindDeepChild<UILabel>(gameObject, "FloorDes", true);
        powerLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "PowerLabel", true);
        bossIcon = GameUtils.FindDeepChild<UISprite>(gameObject, "BossIcon", true);
        bossName = GameUtils.FindDeepChild<UILabel>(gameObject, "BossName", true);
        rewardGrid = GameUtils.FindDeepChild<UIGrid>(gameObject, "RewardGrid", true);
        waterNum = GameUtils.FindDeepChild<UILabel>(gameObject, "WaterNum", true);
        waterCost = GameUtils.FindDeepChild<UILabel>(gameObject, "WaterCost", true);
        waterTime = GameUtils.FindDeepChild<UILabel>(gameObject, "WaterTime", true);

        EventDelegate.Add(backBtn.onClick, BackClick);
        EventDelegate.Add(challengeBtn.onClick, ChallengeClick);
        EventDelegate.Add(rankBtn.onClick, RankClick);
        EventDelegate.Add(addWaterBtn.onClick, AddWaterClick);
    }

    private void Update()
    {
        refreshTimer -= Time.deltaTime;
        if (refreshTimer > 0f)
        {
            return;
        }
        refreshTimer = RefreshInterval;
        if (shownFloor != towerSystem.mCurrentFloorInfo)
        {
            RefreshFloor();
        }
        RefreshWater();
    }

    /// <summary>
    /// Shows the floor to challenge; nothing but an empty name until the tower data is known.
    /// </summary>
    private void RefreshFloor()
    {
        shownFloor = towerSystem.mCurrentFloorInfo;
        NGUITools.DestroyChildren(rewardGrid.transform);
        if (shownFloor == null)
        {
            floorName.text = string.Empty;
            floorDes.text = string.Empty;
            powerLabel.text = string.Empty;
            bossName.text = string.Empty;
            waterCost.text = string.Empty;
            return;
        }
        floorName.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(shownFloor.name);
        floorDes.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(shownFloor.miaoshu);
        powerLabel.text = shownFloor.power.ToString();
        waterCost.text = shownFloor.cost_day.ToString();

        MONSTER_INFO boss = shownFloor.monster != 0 ? Singleton<ExcelReadManager>.Instance.GetMonsterInfoByID(shownFloor.monster) : null;
        bossIcon.gameObject.SetActive(boss != null);
        bossName.text = boss != null ? Singleton<ExcelReadManager>.Instance.GetTextStringByKey(boss.name_key) : string.Empty;
        if (boss != null)
        {
            bossIcon.spriteName = boss.icon;
        }

        // item_show is a ';' list of reward ids, as a map's.
        if (!string.IsNullOrEmpty(shownFloor.item_show) && shownFloor.item_show != "0")
        {
            GameUtils.CreatReward(rewardGrid.gameObject, shownFloor.item_show.Split(';'));
        }
        rewardGrid.Reposition();
    }

    /// <summary>
    /// Shows the water drops and the time until the next drop. WaterStampTime is the server time
    /// (Unix seconds) the next drop comes at, 0 when none is coming; once it has passed the panel
    /// asks for the tower data again, once per drop time, to learn the new count.
    /// </summary>
    private void RefreshWater()
    {
        waterNum.text = towerSystem.WaterDrop.ToString();
        long left = towerSystem.WaterStampTime - (long)GameUtils.GetNowServerTime();
        if (towerSystem.WaterStampTime <= 0)
        {
            waterTime.gameObject.SetActive(false);
            return;
        }
        waterTime.gameObject.SetActive(true);
        waterTime.text = GameUtils.FormatTime(left);
        if (left <= 0 && queriedStampTime != towerSystem.WaterStampTime)
        {
            queriedStampTime = towerSystem.WaterStampTime;
            towerSystem.RequestQueryTowerInfo(true, false);
        }
    }

    private void ChallengeClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        if (shownFloor == null)
        {
            return;
        }
        if (towerSystem.WaterDrop < shownFloor.cost_day)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("SkinTower_1"), 1.5f, 20);
            return;
        }
        SelectPanelData data = new SelectPanelData();
        data.type = SelectPanelType.SkinTower;
        data.data = floorName.text;
        GameUIManager.mInstance.ChangeSession<GUICombatSelectPanel>(null, true, data);
    }

    private void RankClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        towerSystem.RequestQueryTowerRank();
    }

    private void AddWaterClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        int price = 0;
        SETTING setting = Singleton<ExcelReadManager>.Instance.GetSettingByID(WaterPriceSettingId);
        if (setting != null)
        {
            int.TryParse(setting.value, out price);
        }
        GUIPopupManager.Instance.CreatePopup<GUIBuyWaterPopUp>(null, new BuyCountParameter(price, 0), false, true);
    }

    private void BackClick()
    {
        GameUIManager.mInstance.GoBackSession();
    }

    protected override void OnPreDestroyGUI()
    {
        towerSystem.HandleBuyWaterFinish -= RefreshWater;
    }
}
