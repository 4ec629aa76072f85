/*
 * Builds one month-card row per condition entry from the CardItem prefab, and fills it with the
 * reward amount, claim state and remaining days. Entry 0 reads attributes 5020 and 5023, and every
 * other entry reads 5021 and 5024, the same mapping ActivityManager's red-dot check uses.
 * MonthCardItem draws the row from its MonthCardData. After a claim reply, it sets received and
 * redraws itself.
 */
using UnityEngine;

public class BackDiamondActivity : BaseActivity
{
    GameObject grid;
    GameObject cardItem;

    public override void InitContent()
    {
        grid = GameUtils.FindDeepChild(gameObject, "Grid").gameObject;
        cardItem = ResourcesLoader.Load<GameObject>("ActivityPanel/CardItem");
        RefreshContent();
    }

    public override void RefreshContent()
    {
        string[] bd = mActivity.condition.Split(';');
        string[] reward = mActivity.reward.Split(';');

        for (int i = 0; i < bd.Length; i++)
        {
            var obj = NGUITools.AddChild(grid, cardItem);

            var item = obj.AddComponent<MonthCardItem>();
            // reward[i] is a reward id, and its reward_num from config, parsed as uint, becomes
            // the shown amount. bd[i] parsed as uint becomes the card type in condition.
            uint r = uint.Parse(Singleton<ExcelReadManager>.Instance.GetRewardByID(uint.Parse(reward[i])).reward_num);
            MonthCardData mcd = new MonthCardData(r, uint.Parse(bd[i]));
            mcd.activityId = mActivity.id;
            mcd.index = (uint)i;

            ulong buyTime = 0;
            if (i == 0)
            {
                buyTime = MainCtroller._instance.GetUserAttr(5020);
                mcd.received = IsReceive(MainCtroller._instance.GetUserAttr(5023));
            }
            else
            {
                buyTime = MainCtroller._instance.GetUserAttr(5021);
                mcd.received = IsReceive(MainCtroller._instance.GetUserAttr(5024));
            }

            // Remaining days are the whole days from now to the stored time, truncated, so 2 days
            // 23 hours shows 2. Unbought, expired or under a day left all give 0, which the row
            // treats as not claimable.
            if (buyTime == 0)
            {
                mcd.residueDays = 0;
            }
            else if(GameUtils.GetDateTime(buyTime) >= GameUtils.GetDateTime(GameUtils.GetNowServerTime()))
            {
                var ts = GameUtils.GetDateTime(buyTime) - GameUtils.GetDateTime(GameUtils.GetNowServerTime());
                mcd.residueDays = (uint)ts.Days;
            }
            else
            {
                mcd.residueDays = 0;
            }
            item.StartInit(mcd);
        }
        grid.GetComponent<UIGrid>().repositionNow = true;
    }

    /// <summary>
    /// Same date-only test as ActivityManager.IsReceive, giving 1 only for a claim on the current
    /// server date.
    /// </summary>
    uint IsReceive(ulong unix)
    {
        var serTime = GameUtils.GetServerTime().Date;
        var receTimr = GameUtils.GetDateTime(unix).Date;

        if (receTimr == serTime)
        {
            return 1;
        }
        return 0;
    }

    public override void DestroyContent(){}
}

public class MonthCardData
{
    public uint activityId;
    public uint index;
    /// <summary>
    /// 奖励
    /// </summary>
    public uint reward;
    /// <summary>
    /// 购买类型
    /// </summary>
    public uint condition;
    /// <summary>
    ///  剩余天数
    /// </summary>
    public uint residueDays;
    /// <summary>
    /// 领取
    /// </summary>
    public uint received;

    public MonthCardData(uint reward, uint condition)
    {
        this.reward = reward;
        this.condition = condition;
    }
}

public class MonthCardItem : MonoBehaviour
{
    UILabel cardName;
    UILabel residueDays;
    UILabel cardDesc;//卡牌描述
    UISprite cardIcon;
    GameObject receiveBtn;
    UILabel receiveLabel;

    MonthCardData curData;

    public void StartInit(object data)
    {
        InitObject();
        if (data != null)
        {
            curData = (MonthCardData)data;
        }

        RefershData();
    }

    void InitObject()
    {
        cardName = GameUtils.FindDeepChild<UILabel>(gameObject,"CardName");
        residueDays = GameUtils.FindDeepChild<UILabel>(gameObject,"ResidueDays");
        cardIcon = GameUtils.FindDeepChild<UISprite>(gameObject,"CardIcon");
        cardDesc = GameUtils.FindDeepChild<UILabel>(gameObject, "DescLabel");
        receiveBtn = GameUtils.FindDeepChild(gameObject, "ReceiveBtn").gameObject;
        receiveLabel = GameUtils.FindDeepChild<UILabel>(gameObject,"ReceiveLabel");
    }

    void RefershData()
    {
        // Condition 0 and 1 select the card. Any other value leaves the name, icon and days text
        // as the prefab has them.
        if (curData.condition == 0)
        {
            cardName.text = "小月卡";
            cardIcon.spriteName = "MonthCard2";
            residueDays.text = string.Format(Singleton<StringManager>.Instance.GetString("Activity_MonthCard_0"), curData.residueDays);
        }
        else if (curData.condition == 1)
        {
            cardName.text = "大月卡";
            cardIcon.spriteName = "MonthCard1";
            residueDays.text = string.Format(Singleton<StringManager>.Instance.GetString("Activity_MonthCard_1"), curData.residueDays);
        }


        // With no days left, the button is greyed with no handler. Otherwise an unclaimed card
        // gets an active claim button, and a claimed one shows the greyed 已领取 state.
        if (curData.residueDays <= 0)
        {
            GameUtils.HighLightShow(receiveBtn, "Common1_6", null);
            receiveLabel.text = "领取";
        }
        else if (curData.received == 0)
        {
            GameUtils.HighLightShow(receiveBtn, "Common1_2", ()=> 
            {
                ReceiveClick(curData);
            });
            receiveLabel.text = "领取";
        }
        else
        {
            GameUtils.HighLightShow(receiveBtn, "Common1_6", null);
            receiveLabel.text = "已领取";
        }
    }

    void ReceiveClick(MonthCardData cardData)
    {
        Globals.Instance.AudioMgr.PlaySound("Reward");
        // The card index is sent as the main index with sub index 0. The callback runs after the
        // server reply, whatever its error code.
        Singleton<ActivityManager>.Instance.QueryGetActivityAwardRequest(cardData.activityId, cardData.index, 0,()=>
        {
            ReceiveSucceed(cardData);
        });
    }

    void ReceiveSucceed(MonthCardData cardData)
    {
        // Changes the data object itself, so any later redraw of this row keeps the claimed state.
        cardData.received = 1;
        RefershData();
    }
}
