/*
 * Renders one recycled chat row. It shows the "My" branch when the sender is the session user and
 * the "Other" branch otherwise, and it sizes the bubble background around the label text. Init
 * must run first: it caches the child widgets and measures the bubble padding. CalculateSize
 * measures any message with the "My" label. Refresh then fills the row. Messages of msg_type 3 are
 * read as "room:rogue" invites: they get localized text, and clicking the bubble joins that room
 * once the player passes a level check.
 */
using UnityEngine;
using System;
using DG.Tweening;
using Newtonsoft.Json.Linq;

public class GUIChatMessageItem : UICustomChatGridItem
{
	private MessageItemData Data;
	private Transform my;
	private Transform other;
	private UILabel sendTime;
	
	private UILabel myName;
	private UISprite myType;
	private ChatLabel myMessage;
	private UIWidget myMessageBg;//我的消息背景
	private UISprite myHeadIcon;
	private UISprite myHeadFrame;
	
	private UILabel otherName;
	private UISprite otherType;
	private ChatLabel otherMessage;
	private UIWidget otherMessageBg;
	private UISprite otherHeadIcon;
	private UISprite otherHeadFrame;

	/// <summary>
	/// Horizontal padding added on each side of the label when the bubble width is set.
	/// </summary>
	private int borderWidth = 20;
	/// <summary>
	/// Bubble height minus label height as laid out in the prefab, measured in Init.
	/// </summary>
	private int borderHeight;
	private int baseHeight;//默认高度
	private int baseLabelHeight;//默认高度
	
	internal void Init()
	{
		my = transform.Find("My");
		other = transform.Find("Other");
		
		myName = my.Find("Name").GetComponent<UILabel>();
		myType = my.Find("Type").GetComponent<UISprite>();
		myMessage = my.Find("Label").GetComponent<ChatLabel>();
		myMessageBg = my.Find("LabelBg").GetComponent<UIWidget>();
		myMessage.Init();

		myHeadFrame = my.Find("HeadFrame").GetComponent<UISprite>();
		myHeadIcon = myHeadFrame.transform.Find("Head").GetComponent<UISprite>();

		sendTime = transform.Find("SendTime").GetComponent<UILabel>();

		// Both branches reuse the padding measured here from the "My" bubble. For example, a
		// 60-high bubble around a 24-high label gives borderHeight 36.
		baseHeight = myMessageBg.height;
		borderHeight = baseHeight - myMessage.height;
		baseLabelHeight = myMessage.height;
		
		otherName = other.Find("Name").GetComponent<UILabel>();
		otherType = other.Find("Type").GetComponent<UISprite>();
		otherMessageBg = other.Find("LabelBg").GetComponent<UIWidget>();
		otherMessage = other.Find("Label").GetComponent<ChatLabel>();
		otherMessage.Init();
		
		otherHeadFrame = other.Find("HeadFrame").GetComponent<UISprite>();
		otherHeadIcon = otherHeadFrame.transform.Find("Head").GetComponent<UISprite>();

		// Only the other sender's head frame is clickable.
		UIEventListener.Get(otherHeadFrame.gameObject).onClick = OnHeadClick;
	}

	public override void Refresh(object _data)
	{
		// Reference equality: passing the same instance again skips the layout, even if its
		// contents changed.
		if (_data == Data) return;
		Data = (MessageItemData)_data;
		RefreshData();
	}

	/// <summary>
	/// Uses the "My" widgets as a measuring tool whatever the sender, and leaves them resized.
	/// Example: the base label is 24, the text wraps to 72 at width 300 and borderHeight is 36, so
	/// the background is 108; with a baseHeight of 60 this returns 48.
	/// </summary>
	public override float CalculateSize(object data)
	{
		MessageItemData d = (MessageItemData)data;
		float height = 0;
		// Reset to free sizing first, so the label reports its unwrapped single-line width.
		myMessage.overflowMethod = UILabel.Overflow.ResizeFreely;
		myMessage.height = baseLabelHeight;

		if(d.messageItem.msg_type == 3)
        {
			RefreshRogueInviteInfo(myMessage, myMessageBg.gameObject, d);
		}
        else
        {
			myMessage.text = d.messageItem.msg;
		}

        // Text 300 or wider is wrapped at 300, so it grows in height instead.
        if (myMessage.localSize.x >= 300)
        {
            myMessage.overflowMethod = UILabel.Overflow.ResizeHeight;
            myMessage.width = 300;
        }
		myMessageBg.height = (int)myMessage.localSize.y + borderHeight;
		height = myMessageBg.localSize.y - baseHeight;
		return height;
	}

	void RefreshData()
	{
		DateTime sendTime1 = GameUtils.GetDateTime((ulong)Data.messageItem.send_time);

		sendTime.text = sendTime1.ToString("HH:mm");
		// Both labels are reset because the item is reused. Otherwise a label left at ResizeHeight
		// with width 300 would keep wrapping short text.
		myMessage.overflowMethod = UILabel.Overflow.ResizeFreely;
		myMessage.height = baseLabelHeight;
		otherMessage.overflowMethod = UILabel.Overflow.ResizeFreely;
		otherMessage.height = baseLabelHeight;
		if(Data.messageItem.from_info.user_id == Globals.Instance.CliSession.userid)
		{
			my.gameObject.SetActive(true);
			other.gameObject.SetActive(false);
			myName.text = Data.messageItem.from_info.nick;
			myType.spriteName = GameUtils.GetChatTypeSpriteName(Data.messageItem.chat_type);
			if (Data.messageItem.msg_type == 3)
			{
                RefreshRogueInviteInfo(myMessage, myMessageBg.gameObject, Data);
            }
            else
            {
                // Clears any invite click handler left over from a previous message in this
                // recycled row.
                UIEventListener.Get(myMessageBg.gameObject).onClick = null;
                myMessage.text = Data.messageItem.msg;
            }
            if (myMessage.localSize.x >= 300)
            {
                myMessage.overflowMethod = UILabel.Overflow.ResizeHeight;
                myMessage.width = 300;
            }
            myHeadFrame.spriteName = CommonPlayerIcon.HeadFrame(Data.messageItem.from_info.head_frame_id);
            myHeadIcon.spriteName = CommonPlayerIcon.HeadIcon(Data.messageItem.from_info.head_id);
			// A 180-wide label gives a 220-wide bubble.
			myMessageBg.width = (int)myMessage.localSize.x + borderWidth * 2;
			myMessageBg.height = (int)myMessage.localSize.y + borderHeight;
		}
		else
		{
			my.gameObject.SetActive(false);
			other.gameObject.SetActive(true);
			otherName.text = Data.messageItem.from_info.nick;
			otherType.spriteName = GameUtils.GetChatTypeSpriteName(Data.messageItem.chat_type);
			if (Data.messageItem.msg_type == 3)
			{
				// The colour is set in both cases because a recycled label would otherwise keep
				// the green of an earlier invite.
				otherMessage.color = Color.green;
                RefreshRogueInviteInfo(otherMessage, otherMessageBg.gameObject, Data);
            }
			else
            {
				otherMessage.color = Color.white;
				UIEventListener.Get(otherMessageBg.gameObject).onClick = null;
				otherMessage.text = Data.messageItem.msg;
            }
			
			
			if(otherMessage.localSize.x >= 300)
			{
				otherMessage.overflowMethod = UILabel.Overflow.ResizeHeight;
				otherMessage.width = 300;
			}
            otherHeadFrame.spriteName = CommonPlayerIcon.HeadFrame(Data.messageItem.from_info.head_frame_id);
            otherHeadIcon.spriteName = CommonPlayerIcon.HeadIcon(Data.messageItem.from_info.head_id);
			otherMessageBg.width = (int)otherMessage.localSize.x + borderWidth * 2;
			otherMessageBg.height = (int)otherMessage.localSize.y + borderHeight;
		}
	}
	
	private void OnHeadClick(GameObject go){
		// Asks for the sender's brief profile by user id.
		MainCtroller._instance.guildManager.RequestQueryUserBrief(Data.messageItem.from_info.user_id);
	}

    private void RefreshRogueInviteInfo(UILabel label, GameObject btn, MessageItemData data)
    {
        // Cleared first, so a malformed invite stays unclickable.
        UIEventListener.Get(btn).onClick = null;
        // Expects "roomID:rogueID", such as "12:3". Parts after the second are ignored. With fewer
        // than two parts or a non-numeric part, the raw message is shown instead.
        string[] infoArray = data.messageItem.msg.Split(':');
        uint roomID;
        uint rogueID;
        if (infoArray.Length < 2 || !uint.TryParse(infoArray[0], out roomID) || !uint.TryParse(infoArray[1], out rogueID))
        {
            label.text = data.messageItem.msg;
            return;
        }
        cylemex.ROGUELIKE rogueInfo = Singleton<ExcelReadManager>.Instance.GetRogueLikeInfoById(rogueID);
        // The handler captures the room id and the unlock level of the looked-up rogue entry.
        UIEventListener.Get(btn).onClick = (go) => OnItemClick(roomID, rogueInfo.unlock);
        string roomName = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(rogueInfo.mapname_key);
        string key = string.Empty;
        // Only chat types 0 and 2 choose a key; any other type passes the empty key to GetString.
        if (data.messageItem.chat_type == 0u)
            key = "RogueLikeRoomChatInviteInfo_Friend";
        else if (data.messageItem.chat_type == 2u)
            key = "RogueLikeRoomChatInviteInfo_Guild";

        label.text = Singleton<StringManager>.Instance.GetString(key, data.messageItem.from_info.nick, roomName);
    }

    /// <summary>
    /// Ignores clicks on the player's own invite and shows an alert when the player's level is
    /// below the unlock level. Otherwise it sends the invite request, and on its callback closes
    /// the chat popup and switches to the room panel.
    /// </summary>
    private void OnItemClick(uint roomID, uint needUserLevel)
    {
        if (MainCtroller._instance.m_UserInfo.u_userid == Data.messageItem.from_info.user_id)
            return;
        if (MainCtroller._instance.m_UserInfo.u_level < needUserLevel)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("RogueLikeLockRoomError_1", needUserLevel), 1.5f, 20);
            return;
        }
        Singleton<UIRogueLikeMgr>.Instance.RequestInviteFriend(roomID, () =>
        {
            GUIPopupManager.Instance.ClosePopUp<GUIChatWindow>("GUIChatWindow");
            GameUIManager.mInstance.ChangeSession<UIRogueLikeRoomPanel>(null, true, null, false, false);
        });
    }
}
