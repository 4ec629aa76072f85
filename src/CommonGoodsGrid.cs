using UnityEngine;

///独立预制的表格滚动视图
/// 其他地方使用表格滚动视图需要使用的数据
/// 牌库界面
/// 进阶-选择材料界面
/// 升级-选择经验材料界面
/// 商店界面
/// 抽卡界面
/// 商店界面
/// 合成界面
/// </summary>
public class CommonGoodsGrid : UICustomGrid
{
    /// <summary>
    /// 创建表格滚动视图的子项
    /// </summary>
    /// <returns></returns>
    protected override UICustomGridItem CreateGridItem()
    {
        // Loads the shared cell prefab; when it cannot be loaded no cell is created and null goes
        // back to the grid.
        GameObject obj = ResourcesLoader.Load<GameObject>("Prefabs/CommonGoodsItem");
        if (obj == null)
        {
            return null;
        }
        // The clone is parented to this grid's transform so cells sit inside the scrolling view.
        GameObject gridItemObj = GameObject.Instantiate<GameObject>(obj, transform);
        CommonGoodsItem gridItem = gridItemObj.AddComponent<CommonGoodsItem>();
        gridItem.Init(gridItemObj);
        return gridItem;
    }
}
