/*
 * Shows a quantity picker for one activity entry, then sends a diamond purchase or an item
 * exchange request for the chosen count. OnInit reads a one-entry dictionary: its key picks the
 * mode, and its ActivityItem points at one ';'-separated segment of the activity's condition
 * string. InitObject then wires the widgets and InitData sets the title. mBuyCount is the
 * segment's limit minus a count read from the user's progress for that segment, and it bounds the
 * add and max clicks. In exchange mode GetSwopItemInfo turns a count into the bag stacks to
 * consume and stores the count it settled on, and OnConfirmClick sends what its latest call left
 * behind.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using PublicMessage;
using CMD_GameServer;
using cylemex;


/// <summary>
/// 活动物品购买
/// </summary>
public class ActivityItem
{
    public uint ActivityID;          //活动ID
    public uint MainIndex;           //为Condition第几位
    public uint SubIndex;            //Condition某一位的第几个数据
}

public class UIActivityBuyPopup : GUIPopupBase
{
    /// <summary>
    /// 兑换活动界面
    /// </summary>
    private FestivalSwopActivity mSwopActivity;
    /// <summary>
    /// 获取的字典键
    /// </summary>
    private string info;
    /// <summary>
    /// 自定义字典里的活动的类
    /// </summary>
    private ActivityItem mActivityItem;   
    /// <summary>
    ///  活动表里的信息
    /// </summary>
    private ACTIVITY mActivity;
    /// <summary>
    /// 最大获取次数
    /// </summary>
    private int mBuyCount;        
    /// <summary>
    /// 当前选择获取次数
    /// </summary>
    private int mNowCount;

    /// <summary>
    /// 当前购买需要的钻石数
    /// </summary>
    private uint mDiamond;
    /// <summary>
    /// 可以兑换次数
    /// </summary>
    private uint mMaxCount;
    /// <summary>
    /// 本次兑换次数
    /// </summary>
    private uint mExchangeCount;

    /// <summary>
    /// 确认购买时显示的label
    /// </summary>
    private UILabel mConfirmCountLabel;            
    /// <summary>
    /// 确认购买按钮
    /// </summary>
    private UIButton mConfirmBtn;                 

    #region 兑换界面用的属性

    /// <summary>
    /// 标题
    /// </summary>
    private UILabel mTitleLabel;
    /// <summary>
    /// 数量填写
    /// </summary>
    private UILabel mItemCountLabel;

    /// <summary>
    /// 增加数量
    /// </summary>
    private UIButton mAddBtn;
    /// <summary>
    /// 减少数量
    /// </summary>
    private UIButton mRemoveBtn;

    /// <summary>
    /// 兑换条
    /// </summary>
    private GameObject mConvertBar;            
    /// <summary>
    /// 最小按钮
    /// </summary>
    private UIButton mMinBtn;           
    /// <summary>
    /// 最大按钮
    /// </summary>
    private UIButton mMaxBtn;        
    /// <summary>
    /// 关闭
    /// </summary>
    private GameObject mCloseBtn;

    /// <summary>
    /// 背包数据
    /// </summary>
    private List<PublicMessage.msgItemInfo> mItemInfo;
    /// <summary>
    /// 传入的活动数据
    /// </summary>
    private Dictionary<string, ActivityItem> dic = new Dictionary<string, ActivityItem>();
    /// <summary>
    /// 需要交换的物品数据
    /// </summary>
    private List<stItemData> mStItemDataList = new List<stItemData>();
    /// <summary>
    /// 活动条件id与其数量的集合
    /// </summary>
    private Dictionary<uint, uint> mItemDic = new Dictionary<uint, uint>();
    #endregion

    /// <summary>
    /// Expects a Dictionary&lt;string, ActivityItem&gt; whose first key is "Buy" or "Convert";
    /// First throws on an empty one. With a null message, info stays null, the count fields keep
    /// their defaults and the title falls to the exchange text.
    /// </summary>
    public override void OnInit(object message = null)
    {
        if (message != null)
        {
            dic = message as Dictionary<string, ActivityItem> ;
            info = dic.Keys.First();

            mActivityItem = dic[info];

            mActivity = Singleton<ExcelReadManager>.Instance.GetActivityInfoById(mActivityItem.ActivityID);
            ulong _count = MainCtroller._instance.GetUserAttr((int)mActivity.id);

            if (info == "Buy")             //购买活动
            {
                // In a purchase segment, field 0 is the diamond price of one unit and field 2 is
                // the total limit; for example "30|1|5" gives mDiamond 30 and mMaxCount 5.
                mDiamond = uint.Parse(mActivity.condition.Split(';')[mActivityItem.MainIndex].Split('|')[0]);
                mMaxCount = uint.Parse(mActivity.condition.Split(';')[mActivityItem.MainIndex].Split('|')[2]);
            }
            else
            {
              
                // In an exchange segment, field 0 is the limit; the count|itemId pairs after it
                // are parsed by GetActivityCondition.
                mMaxCount = uint.Parse(mActivity.condition.Split(';')[mActivityItem.MainIndex].Split('|')[0]);
                GetActivityCondition();              //条件活动，获取条件
            }

            //计算可兑换的次数
            mBuyCount = (int)mMaxCount - GameUtils.GetActivityBuyCount(_count, (int)mActivityItem.MainIndex);
           

        }

        InitObject();
        InitData();
    }

    /// <summary>
    /// 初始化物体
    /// </summary>
    private void InitObject()
    {
        mConfirmCountLabel = transform.Find("SelectBG/ConfirmCountLabel").GetComponent<UILabel>();
        mConfirmBtn = transform.Find("ConfirmBtn").GetComponent<UIButton>();
        EventDelegate.Add(mConfirmBtn.onClick, OnConfirmClick);

        mTitleLabel = transform.Find("TitleLabel").GetComponent<UILabel>();
        mItemCountLabel = transform.Find("SelectBG/ItemCountLabel").GetComponent<UILabel>();
        mAddBtn = transform.Find("SelectBG/AddBtn").GetComponent<UIButton>();
        EventDelegate.Add(mAddBtn.onClick, OnAddClick);
        mRemoveBtn = transform.Find("SelectBG/RemoveBtn").GetComponent<UIButton>();
        EventDelegate.Add(mRemoveBtn.onClick, OnRemoveClick);




        mCloseBtn = transform.Find("CloseBtn").gameObject;
        UIEventListener.Get(mCloseBtn).onClick += OnClosePopup;

        

        if (info != null)
        {
            // Starts at 1. In exchange mode GetActivityCondition has already built the stack list
            // for one exchange, but this 1 is not checked against the bag until a count button is
            // pressed.
            mNowCount = 1;
            mItemCountLabel.text = mNowCount.ToString();
            switch (info)
            {
                case "Buy":
                    mConfirmCountLabel.text = string.Format("{0}{1}{2}", "确认使用", mNowCount * mDiamond, "钻石购买");
                    break;

                // Only "Convert" hides the diamond cost label and shows the min/max bar.
                case "Convert":

                    mConvertBar = transform.Find("SelectBG/ConvertBar").gameObject;

                    mConfirmCountLabel.gameObject.SetActive(false);
                    mConvertBar.SetActive(true);
                    mMinBtn = mConvertBar.transform.Find("MinBtn").gameObject.GetComponent<UIButton>();
                    EventDelegate.Add(mMinBtn.onClick, OnMinClick);
                    mMaxBtn = mConvertBar.transform.Find("MaxBtn").gameObject.GetComponent<UIButton>();
                    EventDelegate.Add(mMaxBtn.onClick, OnMaxClick);
                    break;
            }
        }


    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    private void InitData()
    {
        if (info == "Buy")
        {
            mTitleLabel.text = "购买确认";
        }
        else
        {
            mTitleLabel.text = "兑换";
        }
    }

    #region 数据改变函数

    /// <summary>
    /// 增加点击
    /// </summary>
    private void OnAddClick()
    {
        // Capped at mBuyCount, the times still left; with mBuyCount 3, a fourth click stays at 3.
        mNowCount++;
        if (mNowCount > mBuyCount)
        {
            mNowCount = mBuyCount;
        }

        if (info == "Buy")
        {
            mItemCountLabel.text = mNowCount.ToString();
            mConfirmCountLabel.text = string.Format("{0}{1}{2}", "确认使用", mNowCount * mDiamond, "钻石购买");
        }
        else
        {
            // GetSwopItemInfo returns the lower of the asked count and what the held stacks cover,
            // or 0 if a required item is missing, and rebuilds the stack list for that number.
            mNowCount = GetSwopItemInfo(mNowCount);
          

            mItemCountLabel.text = mNowCount.ToString();
        }
    }

    /// <summary>
    /// 减少点击
    /// </summary>
    private void OnRemoveClick()
    {
        // Floored at 1, though the exchange check below can still lower it to 0.
        mNowCount--;
        if (mNowCount < 1)
        {
            mNowCount = 1;
        }


        if (info == "Buy")
        {
            mItemCountLabel.text = mNowCount.ToString();
            mConfirmCountLabel.text = string.Format("{0}{1}{2}", "确认使用", mNowCount * mDiamond, "钻石购买");
        }
        else
        {
            mNowCount = GetSwopItemInfo(mNowCount);
           

            mItemCountLabel.text = mNowCount.ToString();
        }
    }

    /// <summary>
    /// 确认点击
    /// </summary>
    private void OnConfirmClick()
    {
        // The popup is closed before either request or the recharge jump, so every confirm ends
        // the popup.
        GUIPopupManager.Instance.ClosePopUp<UIActivityBuyPopup>("UIActivityBuyPopup");
        if (info == "Buy")
        {
            if (mNowCount != 0)
            {
                // int times uint is computed as long, so the cost cannot wrap before the compare;
                // for example 3 × 30 = 90 is checked against the user's diamonds.
                if ((mNowCount * mDiamond) > MainCtroller._instance.m_UserInfo.u_diamond)     //钻石不够，去充值页面
                {
                    // When diamonds are short, the recharge entry opens and no purchase is sent.
                    MainCtroller._instance.userManager.AddDiamondClick();
                   
                    return;
                } 
                else
                    Singleton<ActivityManager>.Instance.QueryGetActivityAwardRequest(mActivityItem.ActivityID, mActivityItem.MainIndex, (uint)mNowCount, null);

            }
        }
        else
        {
            // After any count button, mNowCount equals the last GetSwopItemInfo result, so 0 here
            // means the bag cannot cover even one exchange.
            if (mNowCount != 0)
            {
                // Sends the stacks and the count stored by the latest GetSwopItemInfo call, not
                // mNowCount.
                Singleton<SevenDayActivityMgr>.Instance.QueryExchangeItemRequest(mActivityItem.ActivityID,mActivityItem.MainIndex,mStItemDataList,mExchangeCount);
            }
        }

    }

    #endregion

    #region 兑换界面函数

    /// <summary>
    /// The bag list is fetched once here and reused by every later GetSwopItemInfo call, so bag
    /// changes made while the popup is open are not seen.
    /// </summary>
    private void GetActivityCondition()
    {
        mItemInfo = MainCtroller._instance.GetAllGoodsList(2u, true);

        string _str = mActivity.condition.Split(';')[mActivityItem.MainIndex];
        uint[] _id = Array.ConvertAll(_str.Split('|'), uint.Parse);
        mItemDic.Clear();

        for (int i = 0; i < _id.Length; i++)
        {
            // Field 0 is the limit. Each odd index i holds a per-exchange amount and i+1 holds its
            // item id, so the segment needs an odd field count and no repeated id, since Add
            // throws on a duplicate key. For example "5|3|1001|2|1002" gives {1001:3, 1002:2}.
            if (i != 0 && i % 2 != 0)
            {
                mItemDic.Add(_id[i + 1], _id[i]);
            }
        }


        // The return value is unused; this call fills mStItemDataList and mExchangeCount for one
        // exchange.
        GetSwopItemInfo(1);
    }

    /// <summary>
    /// 获取兑换物品信息，返回兑换次数
    /// </summary>
    /// <param name="count"></param>
    /// <returns></returns>
    private int GetSwopItemInfo(int count)
    {
        // Cleared first, so every early return leaves the list empty.
        mStItemDataList.Clear();
        Dictionary<uint, List<msgItemInfo>> _dic = new Dictionary<uint, List<msgItemInfo>>();
        int _count = 0;

        foreach (var item in mItemDic)
        {
            List<msgItemInfo> _info = mItemInfo.FindAll(x => x.u_itemid == item.Key);

            if (_info != null && _info.Count > 0)
            {
                if (!_dic.ContainsKey(item.Key))
                {
                    _dic.Add(item.Key, _info);
                }
                else
                {
                    _dic[item.Key] = _info;
                }
            }
        }

        //缺少所需物品，没有可兑换数量，返回0
        if (_dic.Count <= 0 || _dic.Count < mItemDic.Count)
        {
            // Some required item has no stack at all; mExchangeCount is left as it was.
            return 0;
        }


        // 找到 同品牌需求最少的物品
        List<int> _countList = new List<int>();

        // Each item's stacks are summed and divided by its per-exchange amount, rounding down; for
        // example stacks of 4 and 5 with 3 needed support 3 exchanges.
        foreach (var item in _dic)
        {
            uint _itemCount = 0;
            for (int i = 0; i < item.Value.Count; i++)
            {
                _itemCount += item.Value[i].u_count;
            }

            int count1 = (int)(_itemCount / mItemDic[item.Key]);
            _countList.Add(count1);
        }

        //按从小到大排序
        _countList.Sort((int x, int y) => x.CompareTo(y));

        //如果最小数大于当前计算的数，则把当前数变成最小数
        if (_countList[0] >= count)
        {
            // Takes the lower of the asked count and the scarcest item's limit; asking for 3 with
            // limits {3, 2} gives 2.
            _count = count;
        }
        else
        {
            _count = _countList[0];
        }

        //最小可兑换数量为0时返回
        if (_count == 0)
        {
            // _count is 0 when 0 was asked or when some item falls short of a single exchange; the
            // list stays empty.
            return _count;
        }


       //选择要兑换的物品
        foreach (var item in mItemDic)
        {
            uint _itemNum = (uint)(item.Value * _count);

            // Stacks are taken in bag order: whole stacks while they fall short, then only the
            // remainder from the first stack that covers it. Needing 6 from stacks of 4 and 5
            // gives entries of 4 and 2.
            for (int i = 0; i < _dic[item.Key].Count; i++)
            {
                if (_dic[item.Key][i].u_count >= _itemNum)
                {
                    stItemData data = new stItemData();

                    data.item_count = _itemNum;
                    data.item_uid = _dic[item.Key][i].u_uniqueid;
                    if (!mStItemDataList.Contains(data))
                    {
                        mStItemDataList.Add(data);
                    }
                    break;
                }
                else
                {
                    stItemData data = new stItemData();

                    data.item_count = _dic[item.Key][i].u_count;
                    data.item_uid = _dic[item.Key][i].u_uniqueid;
                    if (!mStItemDataList.Contains(data))
                    {
                        mStItemDataList.Add(data);
                    }

                    // Cannot underflow, because this branch runs only when the stack is smaller
                    // than what is left.
                    _itemNum -= _dic[item.Key][i].u_count;
                }
            }
        }
        mExchangeCount = (uint)_count;
        return _count;
    }

    /// <summary>
    /// 最大按钮点击
    /// </summary>
    private void OnMaxClick()
    {
        // Asks for every remaining time; the bag may lower it.
        mNowCount = GetSwopItemInfo(mBuyCount);
        mItemCountLabel.text = mNowCount.ToString();
    }

    /// <summary>
    /// 最小按钮点击
    /// </summary>
    private void OnMinClick()
    {
        // Still 0 when the bag cannot cover a single exchange.
        mNowCount = GetSwopItemInfo(1);
        mItemCountLabel.text = mNowCount.ToString();
    }


    //活动说明
    private void OnActionClick()
    {
    }
    #endregion

    #region 最小化关闭界面

    /// <summary>
    /// 关闭回调
    /// </summary>
    /// <param name="go"></param>
    private void OnClosePopup(GameObject go)
    {
        DoClose();
    }
    #endregion

    public override void PreClose()
    {

    }
}
