/// <summary>
/// Constants of the activity tables.
/// </summary>
public class GameConst
{
    /// <summary>
    /// Activity kinds that SevenDayActivityMgr groups (mEverydayActivityInfoDic, mNowToday); each
    /// value is the ACTIVITY.tab_type that ActivityManager.CreatActivity opens as that page.
    /// </summary>
    public enum EverydayActivityType
    {
        FestivalSwopActivity = 12,          //节日兑换
        FestivalMaterialsActivity = 13,     //节日材料
        FestivalShopActivity = 14,          //节日礼包
    }

    /// <summary>
    /// ACTIVITY.condition_type of a festival materials activity: which festival counter its rows
    /// count (the string "FestivalMaterials_" + value names it).
    /// </summary>
    public enum HolidayActLogType
    {
        eHLA_ChouQian = 1,          //抽签
        eHLA_OrangeEgg = 2,         //橙蛋
        eHLA_Firecracker = 3,       //爆竹
        eHLA_Eggs = 4,              //彩蛋
        eHLA_CelebrationCoins = 5,  //庆典币
        eHLA_Lantern = 6,           //灯笼
        eHLA_YuanXiao = 7,          //元宵
        eHLA_ZhengBaDan = 8,        //争霸弹
        eHLA_OldPhoto = 9,          //老照片
    }
}
