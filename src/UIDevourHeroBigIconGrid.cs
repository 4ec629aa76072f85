/*
 * Builds grid cells that each show one hero as a yellow devour count beside its name, a row of
 * stars and a 3D model placed in a slot. UIDevourHeroBigIconGrid instantiates the item prefab and
 * calls Init, and UIDevourHeroBigIconData carries the hero, an index, a click callback and the
 * slot vector. The grid then passes that data to Refresh, which fills the label and stars and
 * rebuilds the model. The model starts at zero scale and is scaled up one frame later by a
 * coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIDevourHeroBigIconGrid : UICustomGrid
{
    /// <summary>
    /// Returns null if the prefab fails to load. Init must run here, before any Refresh, because it
    /// caches the label, table and slot references that RefreshItem uses.
    /// </summary>
    protected override UICustomGridItem CreateGridItem()
    {
        GameObject itemPrefabs = ResourcesLoader.Load<GameObject>("HeroPanel/UIDevourHeroModelItem");
        if (itemPrefabs == null)
        {
            return null;
        }

        GameObject itemObj = GameObject.Instantiate(itemPrefabs, transform) as GameObject;

        UIDevourHeroBigIconItem itemScript = itemObj.AddComponent<UIDevourHeroBigIconItem>();    

        // The drag-scroll component is added only when the prefab lacks one, so no duplicate is
        // attached.
        if (!itemObj.GetComponent<UIDragScrollView>())
        {
            itemObj.AddComponent<UIDragScrollView>();
        }

        itemScript.Init(itemObj);
        return itemScript;
    }

}

public class UIDevourHeroBigIconData : BaseData
{
    PublicMessage.msgHeroInfo mHeroInfo;
    int index;

    public System.Action<UIDevourHeroBigIconItem> action;

    public Vector4 mSlot;
    /// <summary>
    /// The callback defaults to null; an item keeps its previous callback when given data without
    /// one.
    /// </summary>
    public UIDevourHeroBigIconData(int index, PublicMessage.msgHeroInfo heroInfo, System.Action<UIDevourHeroBigIconItem> action = null)
    {
        this.index = index;
        this.action = action;
        mHeroInfo = heroInfo;

    }

    public int GetIndex()
    {
        return index;
    }

    public PublicMessage.msgHeroInfo GetHeroInfo
    {
        get { return mHeroInfo; }
        set { mHeroInfo = value; }
    }


    /// <summary>
    /// The grid key is the hero's unique id, so heroInfo must be non-null before GetID is called.
    /// </summary>
    public override ulong GetID()
    {
        return mHeroInfo.u_uniqueid;
    }
}

public class UIDevourHeroBigIconItem : UICustomGridItem
{

    public UIDevourHeroBigIconData mIconData;

    public cylemex.HERO_INFO heroInfo;

    public PublicMessage.msgHeroInfo msgheroInfo;

    public System.Action<UIDevourHeroBigIconItem> action;

    UILabel nameLabel;

    UITable starParent;

    GameObject mModelSlot;

    GameObject starPrefab;

    public void Init(GameObject obj)
    {

        nameLabel = GameUtils.FindDeepChild<UILabel>(base.gameObject, "NameLabel");

        starParent = transform.Find("StarBar/Table").GetComponent<UITable>();

        mModelSlot = GameUtils.FindDeepChild(base.gameObject, "ModelSlot").gameObject;

        starPrefab = ResourcesLoader.Load<GameObject>("Prefabs/StarItem").gameObject;

        UIEventListener.Get(base.gameObject).onClick += ItemClick;
    }

    public override void Refresh(object obj)
    {
        // Only a reference comparison is made, so passing the same data object again skips the
        // whole rebuild, while an equal but different object rebuilds the model.
        if (mIconData == (UIDevourHeroBigIconData)obj)
        {
            return;
        }

        mIconData = (UIDevourHeroBigIconData)obj;

        if (mIconData.action != null)
        {
            action = mIconData.action;
        }

        //刷新item
        if (mIconData.GetHeroInfo != null)
        {
            RefreshItem(mIconData.GetHeroInfo);
        }
    }

    public void RefreshItem(PublicMessage.msgHeroInfo msgheroInfo)
    {
        this.msgheroInfo = msgheroInfo;

        heroInfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(this.msgheroInfo.u_heroid);

        // For a hero named "X" with u_devour 3 the label reads "X[ffff00] +3"; the NGUI colour tag
        // makes "+3" yellow.
        nameLabel.text = string.Format("{0}[ffff00] +{1}",Singleton<ExcelReadManager>.Instance.GetTextStringByKey(heroInfo.name_key), this.msgheroInfo.u_devour);
        //显示等级星星
        NGUITools.DestroyChildren(starParent.transform);
        // Old stars are destroyed first, then one star per heroInfo.star is added, so three stars
        // gives three children at scale 1.2.
        for (int i = 0; i < heroInfo.star; i++)
        {
            GameObject starObj = NGUITools.AddChild(starParent.gameObject, starPrefab);
            starObj.transform.localScale = new Vector3(1.2f, 1.2f);
        }
        // Asks the table to lay out the new stars again.
        starParent.repositionNow = true;
        CreateHeroModel(heroInfo);

    }

    void CreateHeroModel(cylemex.HERO_INFO heroInfo)
    {

        // Clears the previous model so each refresh leaves one model in the slot.
        NGUITools.DestroyChildren(mModelSlot.transform);

        ActorController temp = Globals.Instance.ActorMgr.CreateIdleUIHero(
            heroInfo.file, 4,
            Vector3.zero,
            UIModelSizeType.HeroBagPanel,
            "SkeletonTemp"
        );
        // The model is hidden at zero scale until DelayChangeState restores it a frame later.
        temp.transform.localScale = new Vector3(0, 0, 0);

        temp.gameObject.layer = 8;

        temp.transform.parent = mModelSlot.transform;


        cylemex.MODELSIZE modelModelSize = Singleton<ExcelReadManager>.Instance.GetModelSizeInfoByID(heroInfo.file);

        // heroeat_size_height holds semicolon-separated numbers whose first two become the local x
        // and y, e.g. "10;-20" gives (10, -20, 0). A non-numeric entry throws in float.Parse, and
        // fewer than two entries throws on indexing.
        float[] localPosition = Array.ConvertAll(modelModelSize.heroeat_size_height.Split(';'), float.Parse);

        temp.transform.localPosition = new Vector3(localPosition[0], localPosition[1], 0);

        MaterialPropertyBlock block = new MaterialPropertyBlock();
        // The model's first child is handed over together with this item's mSlot vector.
        MainCtroller._instance.heroBagManager.RefreshHeroModelSlot(temp.transform.GetChild(0).gameObject, block, mIconData.mSlot, -10);

        StartCoroutine(DelayChangeState(temp));

    }

    /// <summary>
    /// yield return 0 waits one frame. The null check also catches a model destroyed by a later
    /// refresh, because Unity treats destroyed objects as null.
    /// </summary>
    IEnumerator DelayChangeState(ActorController monster)
    {
        yield return 0;

        if (monster != null)
        {
            monster.transform.localScale = Vector3.one;
        }

    }

    void ItemClick(GameObject go)
    {
        if (action != null)
        {
            action(this);
        }
    }
}
