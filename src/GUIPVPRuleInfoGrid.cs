using UnityEngine;

/// <summary>
/// The arena's reward list. Each row is the prefab of GUIPVPRuleInfoItem, whose item component the
/// prefab carries.
/// </summary>
public class GUIPVPRuleInfoGrid : UICustomGrid
{
    private GameObject mItemPrefab;

    protected override UICustomGridItem CreateGridItem()
    {
        if (mItemPrefab == null)
        {
            mItemPrefab = ResourcesLoader.Load<GameObject>("PVPPanel/GUIPVPRuleInfoItem");
        }
        GameObject go = NGUITools.AddChild(gameObject, mItemPrefab);
        go.AddComponent<UIDragScrollView>();
        return go.GetComponent<UICustomGridItem>();
    }
}
