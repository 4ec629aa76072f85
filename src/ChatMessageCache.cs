using System.Collections.Generic;
using System.IO;
using CMD_GameServer;
using Ixnotia;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// The private chat the chat window shows: the recent chat partners, kept in the account's local
/// settings (GameSetting.LocalData.RecentFriends), and the private messages with each player. The
/// messages of this session are MainCtroller's "PToPChat" list (newest first, as
/// MainCtroller.AddChatMessage keeps it); those of earlier sessions are read from a file of the
/// account in persistentDataPath, which SaveChatMessageCache writes. A message belongs to the
/// conversation with the player who sent it (from_info.user_id).
/// </summary>
public static class ChatMessageCache
{
    /// <summary>
    /// Messages kept per player, the cap MainCtroller puts on a chat list.
    /// </summary>
    private const int MaxMessageCount = 100;

    private static List<CMD_GS_S_ChatAck> mSavedMessages;
    private static int mSavedAccount;
    /// <summary>
    /// The addressee of each private message the player sent this session: the server's copy of
    /// a message names only its sender.
    /// </summary>
    private static readonly Dictionary<CMD_GS_S_ChatAck, uint> mSentTo = new Dictionary<CMD_GS_S_ChatAck, uint>();

    private static string FilePath
    {
        get { return Path.Combine(Application.persistentDataPath, string.Format("ChatMessageCache_{0}.bytes", GameSetting.Data.acountid)); }
    }

    /// <summary>
    /// Records a player as a recent chat partner: an entry for the same player takes the new info
    /// and time, otherwise the entry is added. The settings are written on quit.
    /// </summary>
    public static void SetRecentFriends(RecentFriendInfo recent)
    {
        if (recent == null || recent.friendInfo == null)
        {
            return;
        }
        List<RecentFriendInfo> recentFriends = GameSetting.LocalData.RecentFriends;
        RecentFriendInfo old = recentFriends.Find(r => r.friendInfo != null && r.friendInfo.user_id == recent.friendInfo.user_id);
        if (old != null)
        {
            old.friendInfo = recent.friendInfo;
            old.lastTime = recent.lastTime;
        }
        else
        {
            recentFriends.Add(recent);
        }
        GameSetting.UpdateNow = true;
    }

    /// <summary>
    /// The recent chat partners of the account (a new list; entries saved without a player are
    /// left out).
    /// </summary>
    public static List<RecentFriendInfo> GetRecentFriends()
    {
        return GameSetting.LocalData.RecentFriends.FindAll(r => r.friendInfo != null);
    }

    /// <summary>
    /// Records the player the player's own private message was sent to.
    /// </summary>
    public static void SetAddressee(CMD_GS_S_ChatAck message, uint userID)
    {
        mSentTo[message] = userID;
    }

    /// <summary>
    /// The private messages with the player userID, newest first: theirs and those sent to them
    /// this session, then the saved ones, at most MaxMessageCount. Empty when there are none.
    /// </summary>
    public static List<CMD_GS_S_ChatAck> GetChatMessageCache(uint userID)
    {
        List<CMD_GS_S_ChatAck> messages = new List<CMD_GS_S_ChatAck>();
        foreach (CMD_GS_S_ChatAck message in AllMessages())
        {
            uint addressee;
            if (message.from_info != null && message.from_info.user_id == userID
                || mSentTo.TryGetValue(message, out addressee) && addressee == userID)
            {
                messages.Add(message);
                if (messages.Count >= MaxMessageCount)
                {
                    break;
                }
            }
        }
        return messages;
    }

    /// <summary>
    /// Writes the private messages of this session and the saved ones (at most MaxMessageCount per
    /// player) to the account's file, and the settings when they changed, since the recent list
    /// lives there. Nothing is written before an account has logged on.
    /// </summary>
    public static void SaveChatMessageCache()
    {
        if (GameSetting.Data.acountid == 0)
        {
            return;
        }
        List<CMD_GS_S_ChatAck> messages = new List<CMD_GS_S_ChatAck>();
        Dictionary<uint, int> counts = new Dictionary<uint, int>();
        foreach (CMD_GS_S_ChatAck message in AllMessages())
        {
            if (message.from_info == null)
            {
                continue;
            }
            int count;
            counts.TryGetValue(message.from_info.user_id, out count);
            if (count >= MaxMessageCount)
            {
                continue;
            }
            counts[message.from_info.user_id] = count + 1;
            messages.Add(message);
        }
        try
        {
            using (FileStream stream = File.Create(FilePath))
            {
                Serializer.Serialize(stream, messages);
            }
            mSavedMessages = messages;
            mSavedAccount = GameSetting.Data.acountid;
        }
        catch (IOException e)
        {
            Debug.LogWarning("SaveChatMessageCache: " + e.Message);
        }
        if (GameSetting.UpdateNow)
        {
            GameSetting.UpdateNow = false;
            GameSetting.WriteConfigFile();
        }
    }

    /// <summary>
    /// This session's private messages followed by the saved ones that are not among them.
    /// </summary>
    private static List<CMD_GS_S_ChatAck> AllMessages()
    {
        List<CMD_GS_S_ChatAck> all = new List<CMD_GS_S_ChatAck>();
        if (MainCtroller._instance != null)
        {
            List<CMD_GS_S_ChatAck> session = MainCtroller._instance.GetChatMessage("PToPChat", 0);
            if (session != null)
            {
                all.AddRange(session);
            }
        }
        int sessionCount = all.Count;
        foreach (CMD_GS_S_ChatAck saved in SavedMessages())
        {
            if (!Contains(all, sessionCount, saved))
            {
                all.Add(saved);
            }
        }
        return all;
    }

    /// <summary>
    /// The saved messages of the account that is logged on, read once per account.
    /// </summary>
    private static List<CMD_GS_S_ChatAck> SavedMessages()
    {
        if (mSavedMessages == null || mSavedAccount != GameSetting.Data.acountid)
        {
            mSavedMessages = new List<CMD_GS_S_ChatAck>();
            mSavedAccount = GameSetting.Data.acountid;
            if (File.Exists(FilePath))
            {
                try
                {
                    using (FileStream stream = File.OpenRead(FilePath))
                    {
                        mSavedMessages = Serializer.Deserialize<List<CMD_GS_S_ChatAck>>(stream) ?? new List<CMD_GS_S_ChatAck>();
                    }
                }
                catch (System.Exception e)
                {
                    Debug.LogWarning("ChatMessageCache: " + e.Message);
                }
            }
        }
        return mSavedMessages;
    }

    /// <summary>
    /// Whether the first count messages hold one with the same sender, time and text.
    /// </summary>
    private static bool Contains(List<CMD_GS_S_ChatAck> messages, int count, CMD_GS_S_ChatAck message)
    {
        for (int i = 0; i < count; i++)
        {
            CMD_GS_S_ChatAck other = messages[i];
            if (other.send_time == message.send_time && other.msg == message.msg
                && other.from_info != null && message.from_info != null
                && other.from_info.user_id == message.from_info.user_id)
            {
                return true;
            }
        }
        return false;
    }
}
