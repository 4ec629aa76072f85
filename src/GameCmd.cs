namespace GameCmd
{
    /// <summary>
    /// User attribute keys (MainCtroller.GetUserAttr) of the festival material counters; each
    /// value is its key. The festival materials page maps an activity's condition_type
    /// (GameConst.HolidayActLogType) to one of them and compares the count with the row's target.
    /// </summary>
    public enum enumUserAttribute
    {
        ATTRIBUTE_12 = 12,      //抽签次数
        ATTRIBUTE_13 = 13,      //橙蛋
        ATTRIBUTE_14 = 14,      //爆竹
        ATTRIBUTE_15 = 15,      //彩蛋
        ATTRIBUTE_16 = 16,      //庆典币
        ATTRIBUTE_18 = 18,      //灯笼
        ATTRIBUTE_19 = 19,      //元宵
        ATTRIBUTE_53 = 53,      //争霸弹
        ATTRIBUTE_70 = 70,      //老照片
    }
}
