/*
 * Makes reward grid cells for UICustomGrid: each call loads the CommonPanel/CommonRewardItem
 * prefab, creates an instance under the grid, then attaches a UIRogueLikeRewardItem and
 * initialises it on that instance.
 */
using System;
using UnityEngine;


public class UIRogueLikeRewardGrid : UICustomGrid
{
    protected override UICustomGridItem CreateGridItem()
    {
        GameObject _ConversGo = ResourcesLoader.Load<GameObject>("CommonPanel/CommonRewardItem");
        if (_ConversGo == null)
        {
            Debug.LogError("ResourcesLoader.Load Prefabs/CommonRewardItem error");
            return null;
        }

        GameObject _InstConversGo = UnityEngine.Object.Instantiate(_ConversGo, this.transform) as GameObject;
        UIRogueLikeRewardItem _ConversItem = _InstConversGo.AddComponent<UIRogueLikeRewardItem>();
        // A UIDragScrollView is added only when the prefab has none.
        if (!_InstConversGo.GetComponent<UIDragScrollView>())
        {
            _InstConversGo.AddComponent<UIDragScrollView>();
        }
        _ConversItem.Init(_InstConversGo);
        return _ConversItem;
    }
}
