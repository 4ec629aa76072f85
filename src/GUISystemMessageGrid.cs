/*
 * Defines the cached data for one system chat message, keyed by its integer ID, and the chat grid
 * that builds a row for each message. CreateGridItem loads the row prefab once, then instantiates
 * it under the grid and adds the row component and a UIDragScrollView to it.
 */
using CMD_GameServer;
using UnityEngine;

/// <summary>
/// 聊天系统系统信息缓存单位
/// </summary>
public class SystemMessageItemData : BaseData
{
    /// <summary>
    /// 信息ID
    /// </summary>
    public int ID;

    public CMD_GS_S_ChatAck messageItem;

    public override ulong GetID()
    {
        // A negative ID wraps when cast, so -1 becomes ulong.MaxValue.
        return (ulong)ID;
    }
}

/// <summary>
/// 聊天系统传闻信息列表
/// </summary>
public class GUISystemMessageGrid : UICustomChatGrid
{
    UnityEngine.Object go;

    protected override UICustomChatGridItem CreateGridItem()
    {
        return AddOneTragetItem();
    }

    private GUISystemMessageItem AddOneTragetItem()
    {
        if (go == null)
        {
            // The prefab is loaded on the first row only and reused for every later row.
            go = ResourcesLoader.Load<GameObject>("FriendChatPanel/GUISystemMessageItem");
        }

        GameObject loading = (GameObject)UnityEngine.Object.Instantiate(go);
        loading.transform.parent = gameObject.transform;
        loading.transform.localPosition = Vector3.zero;
        loading.transform.localScale = Vector3.one;

        GUISystemMessageItem sc = loading.AddComponent<GUISystemMessageItem>();
        // Init must run right after AddComponent, before any Refresh, because it caches the child
        // widgets and the base heights.
        sc.Init();
        loading.AddComponent<UIDragScrollView>();

        return sc;
    }
}
