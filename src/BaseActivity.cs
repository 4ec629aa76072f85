/*
 * Base class for activity panels. It builds a panel's prefab from the subclass name, copies the
 * manager's current activity or shop row on first access, and reads claim bits from the user
 * attribute keyed by the activity id.
 */
using UnityEngine;
using cylemex;

public abstract class BaseActivity : MonoBehaviour
{
    ACTIVITY activity;
    TOKENSHOP tokenShopItem;
    int bitValue = 0;

    /// <summary>
    /// 得到当前活动
    /// </summary>
    public ACTIVITY mActivity
    {
        // Copied once, on the first read. Later changes to ActivityManager.curActivity do not
        // reach a panel that already exists.
        get
        {
            if (activity == null)
            {
                activity = Singleton<ActivityManager>.Instance.curActivity;
            }
            return activity;
        }
    }

    public TOKENSHOP mTimeShop
    {
        get
        {
            if (tokenShopItem == null)
            {
                tokenShopItem = Singleton<ActivityManager>.Instance.curShopItem;
            }
            return tokenShopItem;
        }
    }

    /// <summary>
    /// 活动取位
    /// </summary>
    public int BitValue(int index)
    {
        var attr = MainCtroller._instance.GetUserAttr((int)mActivity.id);
        bitValue = GameUtils.GetPositionNValue((ulong)attr, index);
        return bitValue;
    }

    /// <summary>
    /// 根据子类类名 去加载对应的content预制体
    /// </summary>
    /// <param name="parent"></param>
    /// <returns></returns>
    public T CreatContent<T>(GameObject parent) where T : BaseActivity
    {
        // The prefab path comes from the runtime type of this object, not from T. A LevelActivity
        // loads ActivityPanel/LevelActivity.
        System.Type type = this.GetType();
        string name = "ActivityPanel/" + type.ToString();
        GameObject obj = ResourcesLoader.Load<GameObject>(name);
        if (obj == null)
        {
            Debug.LogErrorFormat("Load Prefabs Error...'{0}'", type.ToString());
            return null;
        }
        GameObject target = GameObject.Instantiate(obj, parent.transform);
        // Uses the component already on the prefab if there is one, otherwise adds it, so prefabs
        // need not carry the script.
        T activityItem = target.GetComponent<T>();

        if (activityItem == null)
        {
            activityItem = target.AddComponent<T>();
        }

        activityItem.InitContent();
        return activityItem;
    }

    /// <summary>
    /// 初始化显示内容 用于子类使用
    /// </summary>
    public abstract void InitContent();

    /// <summary>
    /// 重新刷新
    /// </summary>
    public abstract void RefreshContent();

    public virtual void DestroyContent()
    { 
    }

    public void Destory()
    {
        // Object.Destroy takes effect at the end of the frame, so DestroyContent still runs on a
        // live object.
        Destroy(gameObject);

        DestroyContent();
    }
}
