/*
 * Builds a grid whose cells show either a goods icon or a hero icon. Each cell prefab holds both
 * views, and Refresh turns on the one chosen by the data's type and scales the cell to the
 * requested size.
 */
using UnityEngine;

public class CommonGoodsAndHeroGrid : UICustomGrid
{
    /// <summary>
    /// Returns null if the prefab fails to load; otherwise it instantiates the prefab under this
    /// grid and prepares both child views.
    /// </summary>
    protected override UICustomGridItem CreateGridItem()
    {
        GameObject createObj = ResourcesLoader.Load<GameObject>("Prefabs/CommonGoodsAndHero");
        if (createObj == null)
        {
            return null;
        }
        GameObject childItem = GameObject.Instantiate(createObj, transform);
        CommonGoodsAndHeroItem script = childItem.AddComponent<CommonGoodsAndHeroItem>();
        script.StartInit();
        return script;
    }
}

public class CommonGoodsAndHeroItem : UICustomGridItem
{
    private GameObject goodsObj;
    private GameObject heroObj;

    private CommonGoodsAndHeroData itemData;
    private CommonGoodsItem goodsItem;
    private CommonHeroItem heroItem;

    /// <summary>
    /// Adds and initializes both views once, each with UIDragScrollView so dragging either one
    /// scrolls the parent view.
    /// </summary>
    public void StartInit()
    {
        goodsObj = transform.Find("CommonGoodsItem").gameObject;
        goodsItem = goodsObj.AddComponent<CommonGoodsItem>();
        goodsItem.Init(goodsObj);
        goodsObj.AddComponent<UIDragScrollView>();
        
        heroObj = transform.Find("CommonHeroItem").gameObject;
        heroItem = heroObj.AddComponent<CommonHeroItem>();
        heroItem.InitObject();
        heroObj.AddComponent<UIDragScrollView>();
    }

    public override void Refresh(object data)
    {
        if ((CommonGoodsAndHeroData)data == itemData)
        {
            return;
        }

        itemData = (CommonGoodsAndHeroData)data;
        // The cell is scaled relative to 150 units: size 150 gives scale 1, size 120 gives 0.8.
        transform.localScale = new Vector3((float)itemData.size / 150.0f, (float)itemData.size / 150.0f, 1.0f);
        // Type 0 shows goods and type 1 shows a hero; any other type or a null payload only
        // rescales the cell and leaves both views as they were.
        if (itemData.type == 0 && itemData.goodsData != null)
        {
            if (goodsItem != null)
            {
                goodsObj.SetActive(true);
                heroObj.SetActive(false);

                itemData.goodsData.scale = 0.9677419f;
                goodsItem.Refresh(itemData.goodsData);
            }
        }
        else if (itemData.type == 1 && itemData.heroData != null)
        {
            if (heroItem != null)
            {
                goodsObj.SetActive(false);
                heroObj.SetActive(true);

                itemData.heroData.scale = 0.84745765f;
                heroItem.Refresh(itemData.heroData);
            }
        }
    }
}

public class CommonGoodsAndHeroData : BaseData
{
    /// <summary>
    /// 0 selects goodsData and 1 selects heroData.
    /// </summary>
    public uint type;
    /// <summary>
    /// Target cell size, measured against the 150 base used in Refresh.
    /// </summary>
    public uint size;
    public CommonGoodsData goodsData;
    public CommonHeroData heroData;
}
