/*
 * Unity component that only stores item, goods and hero data, plus a pop-up offset, for other code
 * to read.
 */
using XLua;using UnityEngine;
using PublicMessage;
using cylemex;
public class BaseMaterialsItem : MonoBehaviour
{
    #region 变量

    /// <summary>
    /// 物品信息的配置文件
    /// </summary>
    public msgItemInfo mItemInfo;
    public GOODSITEM_INFO mGoodsItem;
    //弹出窗口的便宜量
    public Vector3 mToolTipOffset = Vector3.zero;
    public msgHeroInfo mHeroInfo;
    #endregion
}
