/*
 * Private-chat contact list: each PrivateChatItem shows a contact's name, head icon, unread dot
 * and highlight from its PrivateChatData. Clicking an item runs the data's click action, clears
 * unread state in the chat manager and moves the highlight to it among its siblings. The selection
 * is written back into the data so redraws keep it.
 */
using UnityEngine;

public class PrivateChatItem : UICustomGridItem
{
    UILabel friName;
    UISprite icon;
    GameObject highLight;
    GameObject remind;
    PrivateChatData chatData;

    public void StartInit()
    {
        // Found by direct child name, so the prefab needs Name, Icon, High and Red at its top
        // level.
        friName = transform.Find("Name").GetComponent<UILabel>();
        icon = transform.Find("Icon").GetComponent<UISprite>();
		highLight = transform.Find("High").gameObject;
        remind = transform.Find("Red").gameObject;
		highLight.SetActive (false);
    }
		
	public override void Refresh(object data)
    {
        if (data == chatData) return;

        chatData = (PrivateChatData)data;
        UIEventListener.Get(gameObject).onClick = ItemClick;

        remind.SetActive(chatData.isRemind);
        friName.text = chatData.msgInfo.nick;
        icon.spriteName = CommonPlayerIcon.HeadIcon(chatData.msgInfo.head_id);
		highLight.gameObject.SetActive (chatData.isSelect);

		// A selected entry re-runs its click action whenever new data is assigned, not only on
		// click.
		if (chatData.isSelect && chatData.clickAction != null)
        {
            chatData.clickAction(chatData.msgInfo);
        }
	}

    void ItemClick(GameObject go)
    {
        if (chatData.clickAction != null)
        {
            chatData.clickAction(chatData.msgInfo);
        }

        remind.SetActive(false);
        MainCtroller._instance.chatManager.ClearUnreadPrivateChat(chatData.msgInfo.user_id);

        //高亮显示设置
        for (int i = 0; i < transform.parent.childCount; i++)
        {
            // Every sibling must carry a PrivateChatItem with data set; matching by user id
            // selects each item with this id and clears the rest.
            var child = transform.parent.GetChild(i).GetComponent<PrivateChatItem>();

            if (child.chatData.GetID() == chatData.GetID())
            {
                child.SetSelectItem(true);
            }
            else
            {
                child.SetSelectItem(false);
            }
        }
    }

    public void SetSelectItem(bool isSelect)
    {
        // Stored in the data so Refresh restores the highlight when the item is redrawn.
        chatData.isSelect = isSelect;
        highLight.gameObject.SetActive(isSelect);
    }
}

public class PrivateChatGrid : UICustomGrid
{
    protected override UICustomGridItem CreateGridItem()
    {
        GameObject goRescObj = ResourcesLoader.Load<GameObject>("FriendChatPanel/PrivateChatItem");
        GameObject item = Instantiate(goRescObj, transform);
        PrivateChatItem logic = item.AddComponent<PrivateChatItem>();
        UIDragScrollView uiDrag = item.AddComponent<UIDragScrollView>();
        logic.StartInit();
        return logic;
    }
}

public class PrivateChatData : BaseData
{
    public CMD_GameServer.msgFriendInfo msgInfo;
    public ulong LastTime;

    public bool isRemind;
    public bool isSelect = false;

    public System.Action<CMD_GameServer.msgFriendInfo> clickAction;

    public override ulong GetID()
    {
        return msgInfo.user_id;
    }
}
