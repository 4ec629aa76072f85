/*
 * Chat list data and cells: MessageItemData wraps one chat reply with an int ID that GetID
 * returns, and the grid builds each message cell from a prefab it loads once and reuses.
 */
using UnityEngine;

  
public class MessageItemData : BaseData
{
    public int ID;
    public CMD_GameServer.CMD_GS_S_ChatAck messageItem;

    public override ulong GetID()
    {
        // A negative ID wraps around, so -1 becomes 18446744073709551615.
        return (ulong)ID;
    }
}
public class GUIChatMessageGrid : UICustomChatGrid
{
	UnityEngine.Object go;
	//创建grid item并返回
	protected override	UICustomChatGridItem CreateGridItem()
	{
        
        return AddOneTragetItem();
	}
	private GUIChatMessageItem AddOneTragetItem()
	{
        if (go == null)
        {
            go = ResourcesLoader.Load<GameObject>("FriendChatPanel/ChatMessageItem");
        }
        GameObject gb = (GameObject)Object.Instantiate(go);
        gb.transform.parent = gameObject.transform; 
		gb.transform.localPosition = Vector3.zero;
		gb.transform.localScale = Vector3.one;
		GUIChatMessageItem item = gb.AddComponent<GUIChatMessageItem>();
		gb.AddComponent<UIDragScrollView>();
		item.Init();
		return item;
	}
}
