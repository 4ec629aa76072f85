/*
 * Plays the social screens through the GameRun command driver: Do sends typed commands such as
 * click, type and wait, and Show returns a text dump of the screen that the tests search for
 * labels, sprites and toggle states. Sees polls that dump, and Click waits for its target, clicks
 * it, then waits for what should follow. A second player is OtherPlayer, which opens its own TCP
 * connection to the same server, logs in with raw frames, and collects pushed packets on a
 * background thread; Wait then takes them by main/sub pair. The tests also read client state
 * through MainCtroller._instance and LocalPlayer.mInstance for ids, gold and guild data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using CMD_GameServer;
using CMD_LogonServer;
using ProtoBuf;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Chat, friends, mail, the guild and the goddess, from the main panel as a user reaches them;
    // another player is a second connection to the same GameServer stand-in (OtherPlayer).
    public class SocialTests : GameRun
    {
        // LogIn, to a role of the level the social functions open at (FunctionOpenLevel_*): the
        // level is the player's own, as it stands after levelling.
        void LogInAt(uint level, string account = "ann", string nickname = "Hero")
        {
            // Every test logs in through this, with password "pw" and, by default, nickname
            // "Hero", which the private chat test expects to see on its reply.
            LogIn(account, "pw", nickname);
            // The assignment runs after LogIn, so it replaces whatever level the login reply set.
            MainCtroller._instance.m_UserInfo.u_level = level;
        }

        /// <summary>Runs frames until the screen shows text (at most ten seconds).</summary>
        void Sees(string text)
        {
            // Up to 100 waits of 0.1 s of game time, checking the dump before each one; the loop
            // ends as soon as the text appears.
            for (int i = 0; i < 100 && !Show().Contains(text); i++) Do("wait 0.1");
            // The dump is printed only when the text never appeared, just before the assert fails,
            // so the failure shows what the screen held.
            if (!Show().Contains(text)) Console.WriteLine("SCREEN:\n" + Show());
            Assert.Contains(text, Show());
        }

        /// <summary>Waits for the object, clicks it and waits for what the click brings.</summary>
        void Click(string path, string then)
        {
            // Waits for the last path segment: "Grid/240001/ChallengeBtn" waits for
            // "ChallengeBtn", and a path without '/' gives LastIndexOf -1, so the whole path is
            // waited for.
            Sees(path.Substring(path.LastIndexOf('/') + 1));
            Do("click " + path);
            Sees(then);
        }

        /// <summary>
        /// The logged-in user's id as the client holds it, which the other player uses to address
        /// requests.
        /// </summary>
        uint MyId { get { return MainCtroller._instance.m_UserInfo.u_userid; } }

        /// <summary>
        /// Another player on the stand-in: registers, makes a role and comes online the way the
        /// client does (its login's guild info query); then sends requests and reads what the
        /// server pushes to it.
        /// </summary>
        sealed class OtherPlayer : IDisposable
        {
            /// <summary>
            /// Written by the test thread in Send and read by the reader thread.
            /// </summary>
            readonly TcpClient m_Tcp;
            /// <summary>
            /// Every packet pushed to this player, oldest first; the reader thread appends under a
            /// lock on the list, and Wait consumes a prefix of it under the same lock.
            /// </summary>
            readonly List<(int main, int sub, byte[] body)> m_Received = new List<(int, int, byte[])>();
            public uint UserId;

            public OtherPlayer(int port, string name)
            {
                m_Tcp = new TcpClient("127.0.0.1", port) { NoDelay = true };
                // The reader starts before the first send so that no reply is missed; as a
                // background thread, it does not keep the process alive.
                new Thread(ReadLoop) { IsBackground = true }.Start();
                // Each step waits for its reply before the next send, because the game-server
                // registration needs the account id and dynamic password from the logon reply.
                Send((int)ESessionCmd.SESSION_CMD_LOGON, (int)ESessionSubCmd.SESSION_SUB_REGISTER_ACCOUNT, new CMD_LS_C_RegisterAccount { s_account = name, s_logonpass = "pw", u_region_id = 1 });
                Wait<CMD_LS_S_RegisterResult>((int)ESessionCmd.SESSION_CMD_LOGON, (int)ESessionSubCmd.SESSION_SUB_REGISTER_RESULT);
                Send((int)ESessionCmd.SESSION_CMD_LOGON, (int)ESessionSubCmd.SESSION_SUB_LOGON_ACCOUNT, new CMD_LS_C_LogonAccount { s_account = name, s_logonpass = "pw" });
                var logon = Wait<CMD_LS_S_LogonResult>((int)ESessionCmd.SESSION_CMD_LOGON, (int)ESessionSubCmd.SESSION_SUB_LOGON_RESULT);
                Send((int)ESessionCmd.SESSION_CMD_GS_LOGON, (int)ESessionSubCmd.SESSION_SUB_GS_REGISTER_USER, new CMD_GS_C_RegisterUser { u_accountid = logon.u_account_id, s_dynamicpass = logon.s_dynamicpass, s_nickname = name });
                UserId = Wait<CMD_GS_S_RegisterUser>((int)ESessionCmd.SESSION_CMD_GS_LOGON, (int)ESessionSubCmd.SESSION_SUB_GS_REGISTER_USER_RESULT).m_userinfo.u_userid;
                // An empty body is sent here; the wait for 232/2 that follows means this player is
                // online before the constructor returns.
                Send(232, 1, null);
                Wait<CMD_PVPServer.CMD_PVP_S_UnionInfo>(232, 2);
            }

            /// <summary>
            /// Builds the same frame layout as the session's; a null message gives an empty body,
            /// so the frame is 8 bytes with a length field of 4.
            /// </summary>
            public void Send(int main, int sub, object message)
            {
                var body = new MemoryStream();
                if (message != null) Serializer.NonGeneric.Serialize(body, message);
                var frame = new byte[8 + body.Length];
                BitConverter.GetBytes((int)(4 + body.Length)).CopyTo(frame, 0);
                BitConverter.GetBytes((ushort)main).CopyTo(frame, 4);
                BitConverter.GetBytes((ushort)sub).CopyTo(frame, 6);
                body.ToArray().CopyTo(frame, 8);
                m_Tcp.GetStream().Write(frame, 0, frame.Length);
            }

            /// <summary>
            /// The next packet of the pair that matches (the packets before it are dropped).
            /// </summary>
            public T Wait<T>(int main, int sub, Predicate<T> match = null)
            {
                // 500 tries with 10 ms sleeps between them gives about five seconds, after which a
                // TimeoutException names the pair as "main,sub".
                for (int i = 0; i < 500; i++)
                {
                    lock (m_Received)
                    {
                        for (int index = 0; index < m_Received.Count; index++)
                        {
                            // Packets of other pairs are passed over but kept, unless a later
                            // match removes them.
                            if (m_Received[index].main != main || m_Received[index].sub != sub) continue;
                            // Each candidate is deserialized again on every try, so the predicate
                            // always sees a freshly decoded message.
                            T message = Serializer.Deserialize<T>(new MemoryStream(m_Received[index].body));
                            // A packet of the right pair that fails the predicate is skipped, and
                            // the scan goes on to later ones.
                            if (match != null && !match(message)) continue;
                            // Everything up to and including the match is removed, packets of
                            // other pairs too: with [(230,2), (203,81), (232,2)], a wait for 232/2
                            // empties the list, and a later wait for 230/2 will not see the
                            // dropped one.
                            m_Received.RemoveRange(0, index + 1);
                            return message;
                        }
                    }
                    Thread.Sleep(10);
                }
                throw new TimeoutException(main + "," + sub);
            }

            /// <summary>The next chat message that reaches this player with the text.</summary>
            public CMD_GS_S_ChatAck WaitChat(string text)
            {
                // Chat pushes arrive on 230/2; only the one whose text matches is taken, and
                // earlier chats are dropped with it.
                return Wait<CMD_GS_S_ChatAck>(230, 2, chat => chat.msg == text);
            }

            public void Chat(EChatType type, string text, uint to = 0)
            {
                // A to of 0 leaves the message unaddressed, as world and horn chats are sent;
                // private chat passes the recipient's id.
                Send(230, 1, new ChatManager.CMD_GS_C_ChatReq { chat_type = (uint)type, msg = text, to_userid = to });
            }

            public void Friend(int sub, uint userId, uint operate = 0)
            {
                // The reply comes on the next sub-command, so sub 3 waits on 4 and sub 13 waits on
                // 14.
                Send(231, sub, new FriendManager.CMD_GS_C_FriendOperateReq { user_id = userId, operate = operate });
                Wait<FriendManager.CMD_GS_S_FriendOperateAck>(231, sub + 1);
            }

            void ReadLoop()
            {
                try
                {
                    NetworkStream stream = m_Tcp.GetStream();
                    // The header buffer is reused for every packet, while each body gets a fresh
                    // array, because the list keeps the bodies.
                    byte[] header = new byte[8];
                    while (true)
                    {
                        // Blocks until the 8 header bytes arrive, or throws once the connection
                        // closes, which ends the loop.
                        stream.ReadExactly(header, 0, 8);
                        // The length field counts main and sub, so a field of 4 gives an empty
                        // body.
                        byte[] body = new byte[BitConverter.ToInt32(header, 0) - 4];
                        stream.ReadExactly(body, 0, body.Length);
                        lock (m_Received) m_Received.Add((BitConverter.ToUInt16(header, 4), BitConverter.ToUInt16(header, 6), body));
                    }
                }
                catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is EndOfStreamException) { }
            }

            /// <summary>
            /// Closing the client makes the blocked read in ReadLoop throw; its catch then ends the
            /// thread.
            /// </summary>
            public void Dispose() { m_Tcp.Close(); }
        }

        [Fact]
        public void ChatWorldMessagesAreSentAndReadAndAnEmptyOneIsNotSent()
        {
            LogInAt(10);
            // Bob is created after the login, so his chat reaches a client that is already online.
            using var bob = new OtherPlayer(Server.Port, "bob");
            Click("ChatRoom", "shijie");
            Click("shijie", "Talk/TalkContent");
            // Nothing follows the space, so the input is typed empty; half a second later no chat
            // item must exist.
            Do("type TalkContent ");
            Do("click Talk/Send");
            Do("wait 0.5");
            Assert.DoesNotContain("ChatMessageItem", Show());

            Do("type TalkContent hello world");
            Do("click Talk/Send");
            // Your own messages show under My, and the input is cleared after a send.
            Sees("My/Label  [label \"hello world\"]");
            Assert.Contains("TalkContent  [input \"\"]", Show());

            bob.Chat(EChatType.WorldChat, "hi ann");
            // Messages from others show under Other, with the sender's name beside them.
            Sees("Other/Label  [label \"hi ann\"]");
            Assert.Contains("Other/Name  [label \"bob\"]", Show());
        }

        [Fact]
        public void ChatPrivateMessagesMarkTheirSenderUnreadUntilOpenedAndTheHornCostsDiamonds()
        {
            LogInAt(10);
            using var bob = new OtherPlayer(Server.Port, "bob");
            // The private message arrives before any chat screen is open, so only the red dot on
            // ChatRoom can show it.
            bob.Chat(EChatType.PToPChat, "psst", MyId);
            Sees("ChatRoom/Red");
            Click("ChatRoom", "siliao/Red");
            Do("click siliao");
            Click("zuijin", "PrivateChatItem(Clone)/Name  [label \"bob\"]");
            // The sender's entry stays marked until it is opened; opening it removes the mark.
            Assert.Contains("PrivateChatItem(Clone)/Red", Show());
            Click("PrivateChatItem(Clone)", "Other/Label  [label \"psst\"]");
            Assert.DoesNotContain("PrivateChatItem(Clone)/Red", Show());
            Do("type TalkContent hi bob");
            Do("click Talk/Send");
            // Bob receives the reply under the nickname LogInAt gave the role.
            Assert.Equal("Hero", bob.WaitChat("hi bob").from_info.nick);
            Sees("My/Label  [label \"hi bob\"]");
            Assert.Contains("Other/Label  [label \"psst\"]", Show());
            // Switching to the friends tab turns the recent tab off.
            Click("haoyou", "zuijin  [toggle off]");

            Click("xitong", "HornContent");
            Do("type HornContent to all");
            // A horn message needs a confirmation before it is sent.
            Click("QianLi", "BothConfirm/ConfirmBtn");
            Do("click BothConfirm/ConfirmBtn");
            // A horn message shows as a system line, nickname and text joined by a full-width
            // colon, and the diamond label drops to 490.
            Sees("GUISystemMessageItem(Clone)/Label  [label \"Hero：to all\"]");
            Sees("DiamondValueLable  [label \"490\"]");
            Assert.Equal((uint)EChatType.HornChat, bob.WaitChat("to all").chat_type);
        }

        [Fact]
        public void ChatSystemMessagesAndTheGuildChannelOnlyForAGuildsMembers()
        {
            LogInAt(20);
            using var bob = new OtherPlayer(Server.Port, "bob");
            // Without a guild, clicking the guild tab must not select it: shijie keeps the
            // selected sprite Common1_5 and gonghui does not get it.
            Click("ChatRoom", "gonghui");
            Do("click gonghui");
            Do("wait 0.5");
            Assert.Contains("shijie  [sprite Common1_5]", Show());
            Assert.DoesNotContain("gonghui  [sprite Common1_5]", Show());

            // The guild is created with a raw request and no wait for its reply; the system
            // channel's line shows that it went through.
            bob.Send(232, 5, new CMD_PVPServer.CMD_PVP_C_CreateUnion { s_unionname = "Wolves", u_iconid = 250001 });
            Click("xitong", "HornContent");
            Sees("[label \"System：bob founded the guild Wolves.\"]");
        }

        [Fact]
        public void FriendsRequestAcceptStaminaAndBlock()
        {
            LogInAt(10);
            using var bob = new OtherPlayer(Server.Port, "bob");
            // Bob sends a request on sub 3 to the logged-in user before the friend screen opens;
            // the friend count must still be 0 when the screen first shows.
            bob.Friend(3, MyId);
            Click("FriendBtn", "FriendNum  [label \"Friends: 0/50\"]");
            Assert.Contains("FriendListToggle  [toggle on]", Show());
            Click("AppointFriendToggle", "ReceiveNum  [label \"Requests: 1\"]");
            // Agreeing removes the request and adds bob, taking requests to 0 and friends to 1/50.
            Do("click AppointFriend/Scroll/Grid/FriendItem(Clone)/ApplyFriend/AgreeBtn");
            Sees("ReceiveNum  [label \"Requests: 0\"]");

            Click("FriendListToggle", "FriendNum  [label \"Friends: 1/50\"]");
            Assert.Contains("FriendList/Scroll/Grid/FriendItem(Clone)/Name  [label \"bob\"]", Show());
            Do("click FriendList/Scroll/Grid/FriendItem(Clone)/Friend/SendPhyPower");
            // A sent gift greys its button, and bob's pushed extra data (203/81) lists the user
            // with get_state 1.
            Sees("SendPhyPower  [button, sprite GrayBtn_1]");
            bob.Wait<CMD_GS_S_UserExtraDataNtf>(203, 81, ntf => ntf.friend_list.Exists(f => f.user_id == MyId && f.get_state == 1));

            // Bob's operation with operate 1 shows a red mark on the friend popup; claiming it
            // sets stamina to 65/120 and greys the receive button.
            bob.Friend(13, MyId, 1);
            Sees("UIFriendPopUp(Clone)/FriendRed");
            Do("click FriendList/Scroll/Grid/FriendItem(Clone)/Friend/ReceivePhyPower");
            Sees("VitValueLable  [label \"65/120\"]");
            Sees("ReceivePhyPower  [button, sprite GrayBtn_1]");

            // The player card: block bob, then unblock everyone.
            Click("FriendList/Scroll/Grid/FriendItem(Clone)", "CommonUserBrief(Clone)/Name  [label \"bob\"]");
            // Blocking bob from his player card removes him from friends (0/50) and adds him to
            // the blocked list (1/20).
            Do("click CommonUserBrief(Clone)/BlackList");
            Sees("FriendNum  [label \"Friends: 0/50\"]");
            Click("BlackListToggle", "BlackListNum  [label \"Blocked: 1/20\"]");
            // OutAllBtn empties the blocked list.
            Do("click OutAllBtn");
            Sees("BlackListNum  [label \"Blocked: 0/20\"]");
        }

        [Fact]
        public void FriendsAddedByIdOrFromTheRecommendationsAndAnUnknownIdRefused()
        {
            // Carl exists before the login, so he can appear among the recommendations.
            using var carl = new OtherPlayer(Server.Port, "carl");
            LogInAt(10);
            Click("FriendBtn", "AddFriendToggle");
            // The recommendations come once, for the popup's first opening.
            for (int i = 0; i < 100 && !MainCtroller._instance.friendManager.isRecommended; i++) Do("wait 0.1");
            Click("AddFriendToggle", "AddFriend/Scroll/Grid/FriendItem(Clone)/Name  [label \"carl\"]");
            Do("click AddFriend/Scroll/Grid/FriendItem(Clone)/AddFriend/ApplyBtn");
            Sees("[label \"Friend request sent.\"]");
            // Applying removes carl from the recommendations, and carl's pushed extra data lists
            // the user in apply_list.
            Assert.DoesNotContain("AddFriend/Scroll/Grid/FriendItem(Clone)", Show());
            carl.Wait<CMD_GS_S_UserExtraDataNtf>(203, 81, ntf => ntf.apply_list.Exists(f => f.user_id == MyId));

            using var dave = new OtherPlayer(Server.Port, "dave");
            // Dave is reached through the id typed into the input rather than through the
            // recommendations.
            Do("type UserIDInput " + dave.UserId);
            Do("click AppointBtn");
            dave.Wait<CMD_GS_S_UserExtraDataNtf>(203, 81, ntf => ntf.apply_list.Exists(f => f.user_id == MyId));

            // The alert of the request fades before the next shows.
            Do("wait 2");
            // An id that no player has must give the refusal alert.
            Do("type UserIDInput 99");
            Do("click AppointBtn");
            Sees("[label \"The player does not exist.\"]");
        }

        [Fact]
        public void MailIsReadItsDiamondsClaimedAndItIsDeleted()
        {
            // A level 1 role starts with unread mail, shown by the red mark on the Mail button.
            LogInAt(1);
            Assert.Contains("Mail/Red", Show());
            Click("Mail", "Title  [label \"Welcome\"]");
            // Each mail item in the grid is named after its email id, which here is taken from the
            // first entry of the client's mail list.
            Do("click Grid/" + LocalPlayer.mInstance.mMailSubSystem.mMailInfo[0].u_emailid);
            Sees("Des/Content  [label \"A gift for the road ahead.\"]");
            Do("click Des/GetBtn");
            // Claiming the mail's diamonds sets the label to 600 and clears the unread mark.
            Sees("DiamondValueLable  [label \"600\"]");
            Assert.DoesNotContain("Mail/Red", Show());
            Do("click Des/DeleteBtn");
            // Deleting the mail empties both the screen list and the client's mail list.
            Sees("NoMailLabel  [label \"No mail.\"]");
            Assert.Empty(LocalPlayer.mInstance.mMailSubSystem.mMailInfo);
        }
    
        [Fact]
        public void GuildIsCreatedAnApplicantTakenInAndItsBuildingInvestedIn()
        {
            LogInAt(20);
            using var bob = new OtherPlayer(Server.Port, "bob");
            // With no guild created yet, the list of guilds to join is empty.
            Click("GuildBtn", "NoGuildLabel  [label \"No guild to join.\"]");
            Click("CreateBtn", "CreatePage/NameInput");
            Click("CreatePage/GuildIcon", "UIGuildIconPopUP(Clone)/Scroll/Grid/1");
            // Choosing item 1 of the icon popup sets the create page's icon to sprite
            // guild_250002.
            Click("UIGuildIconPopUP(Clone)/Scroll/Grid/1", "CreatePage/GuildIcon  [sprite guild_250002]");
            Do("type CreatePage/NameInput Lions");
            Click("CreatePage/ConfirmBtn", "GuildName  [label \"Lions\"]");
            // The founder is the only member and holds the Master grade.
            Assert.Contains("MemberNum  [label \"1/30\"]", Show());
            Assert.Contains("Grade  [label \"Master\"]", Show());

            uint guildId = MainCtroller._instance.guildManager.guildInfo.u_unionid;
            // Bob applies to the new guild with a raw request and waits for its result on 232/8.
            bob.Send(232, 7, new CMD_PVPServer.CMD_PVP_C_JoinUnion { u_unionid = guildId });
            bob.Wait<CMD_PVPServer.CMD_PVP_S_OperateResult>(232, 8);
            Click("ApplyBtn", "GuildApplyItem(Clone)/Name  [label \"bob\"]");
            Do("click GuildApplyItem(Clone)/AgreeBtn");
            Sees("MemberNum  [label \"2/30\"]");
            // The predicate skips union info pushes with no m_info, such as the one bob's login
            // produced, and takes the one naming the guild he joined.
            Assert.Equal(guildId, bob.Wait<CMD_PVPServer.CMD_PVP_S_UnionInfo>(232, 2, info => info.m_info != null).m_info.u_unionid);
            Do("click UIGuildApplyPopUP(Clone)/BackBtn");

            Click("LobbyBtn", "GuildBuffBtn/Label  [label \"Guild Buffs\"]");
            Click("GuildBuffBtn", "TitLabel  [label \"等级 1\"]");
            Click("LevelPage/DonateBtn", "BuildInvestItem(Clone)");
            Assert.Contains("BuildInvestPopUp(Clone)/GoldValueLabel  [label \"10000\"]", Show());
            // The first row, the gold investment (the rows share their name).
            UICamera.Click(UnityEngine.GameObject.Find("UI Root/GUIPopUp(Clone)/BuildInvestPopUp(Clone)/Bg/Grid").transform.GetChild(0).Find("InvestBtn").gameObject);
            // One gold investment costs 1000 (10000 to 9000) and moves the level bar to 0.2;
            // levelling up is then refused for lack of experience.
            Sees("BuildInvestPopUp(Clone)/GoldValueLabel  [label \"9000\"]");
            Sees("LevelProgress  [slider 0.2]");
            Do("click BuildInvestPopUp(Clone)/BackBtn");
            Do("click LevelPage/LevelUpBtn");
            Sees("[label \"The building lacks experience.\"]");
        }

        [Fact]
        public void GoddessDonationsRaiseHerLevelAndHerBuffShowsOnTheHub()
        {
            LogInAt(25);
            // The goddess starts at level 1 with a bar of 0/20, and the entry label asks the user
            // to join a guild.
            Click("GoddessBtn", "UIGoddessPopup(Clone)/LevelLabel  [label \"1\"]");
            Assert.Contains("TotalProgressSlider/Label  [label \"0/20\"]", Show());
            Assert.Contains("EnterLabel  [label \"Join a guild\"]", Show());
            // One donation takes 1000 gold (10000 to 9000) and adds 10 to the bar, so the second
            // donation fills 20/20 and raises her to level 2 with a new bar of 0/50.
            Do("click UIGoddessPopup(Clone)/DonateBtn");
            Sees("TotalProgressSlider/Label  [label \"10/20\"]");
            Assert.Contains("GoldValueLable  [label \"9000\"]", Show());
            Assert.Contains("MyDonateLabel  [label \"已捐献: 1000\"]", Show());
            Do("click UIGoddessPopup(Clone)/DonateBtn");
            Sees("UIGoddessPopup(Clone)/LevelLabel  [label \"2\"]");
            Assert.Contains("TotalProgressSlider/Label  [label \"0/50\"]", Show());
            // The contribution rank: the role's 20.
            Click("UIGoddessPopup(Clone)/RankBtn", "Grid/RankItem(Clone)/Value  [label \"20\"]");
            Assert.Contains("GUICommonRankPopUp(Clone)/Self/Value  [label \"20\"]", Show());
            Do("click GUICommonRankPopUp(Clone)/BackBtn");

            // Her level's buff runs on the hub; its tooltip names it.
            Sees("GoddessBuffTable/UIGoddessBuffItem(Clone)/BuffSprite  [sprite goddessbuff_1]");
            Do("click UIGoddessPopup(Clone)/CloseBtn");
            Do("wait 0.5");
            // The expected text is a label's opening, so any tooltip text matches; the next check
            // reads the buff's wording.
            Click("GoddessBuffTable/UIGoddessBuffItem(Clone)/BuffSprite", "InfoLabel  [label \"");
            Sees("Attack of the heroes +5%");
        }

        [Fact]
        public void GoddessADonationWithoutTheGoldIsRefused()
        {
            LogInAt(25);
            Click("GoddessBtn", "UIGoddessPopup(Clone)/LevelLabel  [label \"1\"]");
            // Ten donations take the gold from 10000 down through 9000, 8000 and so on to 0, one
            // label check each; the eleventh is refused.
            for (int gold = 9000; gold >= 0; gold -= 1000)
            {
                Do("click UIGoddessPopup(Clone)/DonateBtn");
                Sees("GoldValueLable  [label \"" + gold + "\"]");
            }
            Do("click UIGoddessPopup(Clone)/DonateBtn");
            Sees("[label \"Not enough gold.\"]");
            Assert.Contains("GoldValueLable  [label \"0\"]", Show());
        }

        [Fact]
        public void GuildLobbyTasksSkillsBossAndCopyOpenFromTheHall()
        {
            LogInAt(20);
            Click("GuildBtn", "CreateBtn");
            Click("CreateBtn", "CreatePage/NameInput");
            Do("type CreatePage/NameInput Lions");
            Click("CreatePage/ConfirmBtn", "LobbyBtn");
            Click("LobbyBtn", "GuildTaskBtn");

            // A path suffix #n picks the nth of several objects with the same name, counting from
            // 1.
            Click("GuildTaskBtn", "GuildTaskItem(Clone)#1/TaskDes  [label \"Win 5 fights.\"]");
            // The second task, three investments, is chosen for the guild; three investments
            // later its reward is claimed.
            Do("click GuildTaskItem(Clone)#2/ChooseToggle");
            // Polls until the task choice reaches the client's guild info, which must then hold
            // only task 2.
            for (int i = 0; i < 100 && MainCtroller._instance.guildManager.guildInfo.u_taskid.Count == 0; i++) Do("wait 0.1");
            Assert.Equal(new uint[] { 2 }, MainCtroller._instance.guildManager.guildInfo.u_taskid);
            Assert.Contains("GuildTaskItem(Clone)#2/ChooseToggle/Sprite", Show());
            Do("click UIGuildTaskPopUp(Clone)/BackBtn");
            Click("GuildBuffBtn", "LevelPage/DonateBtn");
            Click("LevelPage/DonateBtn", "BuildInvestItem(Clone)");
            // Three gold investments take the gold label from 9000 to 7000, meeting the chosen
            // task's count of three.
            for (int gold = 9000; gold >= 7000; gold -= 1000)
            {
                Do("click BuildInvestItem(Clone)#1/InvestBtn");
                Sees("BuildInvestPopUp(Clone)/GoldValueLabel  [label \"" + gold + "\"]");
            }
            Do("click BuildInvestPopUp(Clone)/BackBtn");
            // Waits between closing popups give each close time to finish before the next click.
            Do("wait 1");
            Do("click UIGuildBuffPopUp(Clone)/BackBtn");
            Do("wait 1");
            Do("click GuildTaskBtn");
            WaitFor("GuildTaskItem(Clone)#2/ProgressLabel  [label \"3/3\"]");
            Do("click GuildTaskItem(Clone)#2/ReceiveBtn");
            WaitFor("GuildTaskItem(Clone)#2/ReceiveBtn/Label  [label \"Claimed\"]");
            // Gold goes from 7000 after the investments to 8500, so claiming the reward added
            // 1500.
            Assert.Equal(8500UL, MainCtroller._instance.m_UserInfo.u_gold);
            Do("click UIGuildTaskPopUp(Clone)/BackBtn");

            // The remaining lobby buttons each open their panel: the guild properties, the boss
            // and the copies.
            Click("GuildPropertyBtn", "UIGuildPropertyPopUp(Clone)/PropertyScroll/Grid/1/Name  [label \"Sharp Blades\"]");
            Do("click UIGuildPropertyPopUp(Clone)/BackBtn");
            Click("GuildBossBtn", "GUIGuildBossPanel(Clone)/BackBtn");
            Click("GUIGuildBossPanel(Clone)/BackBtn", "GuildCopyBtn");
            Click("GuildCopyBtn", "GUIGuildCopyPanel(Clone)/CopyScroll/Grid/240001/Name  [label \"The Old Mine\"]");
        }

        /// <summary>A new guild's hall, reached from the hub.</summary>
        void EnterNewGuildLobby()
        {
            // Founds a guild named Lions through the create page and opens its hall, stopping once
            // the boss button shows.
            LogInAt(20);
            Click("GuildBtn", "CreateBtn");
            Click("CreateBtn", "CreatePage/NameInput");
            Do("type CreatePage/NameInput Lions");
            Click("CreatePage/ConfirmBtn", "LobbyBtn");
            Click("LobbyBtn", "GuildBossBtn");
        }

        /// <summary>From a challenge button, the team as it stands fights to the result screen.</summary>
        void FightFrom(string challenge, string result)
        {
            // Opens the combat select screen from the challenge button, then starts the fight with
            // the current team.
            Click(challenge, "GUICombatSelectPanel(Clone)/GameObject/Low/Start");
            Click("Low/Start", "GUICombatPanel(Clone)/SpeedBtn");
            // Up to 600 waits of 0.5 s of game time for the result screen; Sees then fails with a
            // screen dump if it never came.
            for (int i = 0; i < 600 && !Show().Contains(result); i++) Do("wait 0.5");
            Sees(result);
        }

        [Fact]
        public void GuildBossIsFoughtItsDamageRankedAndItsFightsCounted()
        {
            EnterNewGuildLobby();
            // A new guild's boss starts at 900/900 HP with two fights left.
            Click("GuildBossBtn", "GUIGuildBossPanel(Clone)/BossName  [label \"Marsh Troll\"]");
            Assert.Contains("HPLabel  [label \"900/900\"]", Show());
            Assert.Contains("FightCount  [label \"2/2\"]", Show());
            FightFrom("GUIGuildBossPanel(Clone)/ChallengeBtn", "GUIGuildBossSuccess(Clone)/NextCombat");
            Assert.Contains("GUIGuildBossSuccess(Clone)/LV/Coin/Label  [label \"+100\"]", Show());
            // The result screen shows +100, while the role's guild coins read 20.
            Assert.Equal(20u, MainCtroller._instance.m_UserInfo.u_unioncoin);

            // Back at the boss, whole again, with the damage ranked and a fight left.
            Click("GUIGuildBossSuccess(Clone)/NextCombat", "GUIGuildBossPanel(Clone)/RankScroll/Grid/" + MyId + "/Damage  [label \"900\"]");
            Assert.Contains("GUIGuildBossPanel(Clone)/MyDamage  [label \"900\"]", Show());
            Assert.Contains("FightCount  [label \"1/2\"]", Show());
            // Back from the hall leads to the boss, not to the result left.
            Click("GUIGuildBossPanel(Clone)/BackBtn", "UIGuildLobbyPanel(Clone)/BackBtn");
            Do("wait 0.5");
            Do("click UIGuildLobbyPanel(Clone)/BackBtn");
            Do("wait 0.5");
            Sees("GUIGuildBossPanel(Clone)/ChallengeBtn");
            FightFrom("GUIGuildBossPanel(Clone)/ChallengeBtn", "GUIGuildBossSuccess(Clone)/NextCombat");
            // The second fight uses the last one; a third challenge is refused, and the combat
            // select screen never opens.
            Click("GUIGuildBossSuccess(Clone)/NextCombat", "FightCount  [label \"0/2\"]");
            Do("click GUIGuildBossPanel(Clone)/ChallengeBtn");
            Sees("[label \"No boss fights left today.\"]");
            Assert.DoesNotContain("GUICombatSelectPanel", Show());
        }

        [Fact]
        public void GuildBossKeepsTheHPALostFightTookFromIt()
        {
            EnterNewGuildLobby();
            // A team that hits weakly: the boss outlasts it.
            RoleOf().Heroes.ForEach(h => h.d_extraattack = h.d_extramattack = -118);
            Click("GuildBossBtn", "GUIGuildBossPanel(Clone)/ChallengeBtn");
            FightFrom("GUIGuildBossPanel(Clone)/ChallengeBtn", "GUIWorldSceneFailure(Clone)/Exit");
            // A lost fight still gives its award.
            Assert.Equal(10100UL, MainCtroller._instance.m_UserInfo.u_gold);
            Click("GUIWorldSceneFailure(Clone)/Exit", "GUIGuildBossPanel(Clone)/HPLabel");
            // The damage is what is missing from the boss's HP in the client's guild info; a range
            // of 1 to 899 means the boss was hurt but not killed.
            double damage = 900 - MainCtroller._instance.guildManager.guildInfo.d_bosslefthp;
            Assert.InRange(damage, 1, 899);
            // Both labels use the damage truncated to a whole number: if 612.4 HP is left, the
            // damage is 287.6, which truncates to 287, so the labels read "613/900" and "287".
            Assert.Contains("HPLabel  [label \"" + (900 - (long)damage) + "/900\"]", Show());
            Assert.Contains("MyDamage  [label \"" + (long)damage + "\"]", Show());
        }

        [Fact]
        public void GuildCopyIsWonWithItsStarsAndItsCoinsBuyFromTheGuildShop()
        {
            EnterNewGuildLobby();
            // Copy 240001 allows six attempts; a win uses one, leaving 5/6, and shows all three
            // stars.
            Click("GuildCopyBtn", "GUIGuildCopyPanel(Clone)/CopyScroll/Grid/240001/Count  [label \"6/6\"]");
            FightFrom("Grid/240001/ChallengeBtn", "GUIGuildCopySuccess(Clone)/NextCombat");
            Assert.Contains("GUIGuildCopySuccess(Clone)/LV/Coin/Label  [label \"+100\"]", Show());
            Click("GUIGuildCopySuccess(Clone)/NextCombat", "Grid/240001/Count  [label \"5/6\"]");
            GameObject stars = GameObject.Find("UI Root/GUIGuildCopyPanel(Clone)/CopyScroll/Grid/240001/Star");
            Assert.True(stars.transform.Find("Star3").gameObject.activeSelf);

            // Back from the hall leads to the copies, not to the result left.
            Click("GUIGuildCopyPanel(Clone)/BackBtn", "UIGuildLobbyPanel(Clone)/BackBtn");
            Do("wait 0.5");
            Do("click UIGuildLobbyPanel(Clone)/BackBtn");
            Do("wait 0.5");
            Click("GUIGuildCopyPanel(Clone)/BackBtn", "GuildShopBtn");

            // The fight's 20 guild coins buy the shop's goods once; a second buy is refused.
            Click("GuildShopBtn", "UIGuildShopPopUp(Clone)/ShopPage/MoneyLabel  [label \"20\"]");
            Sees("UIShopItem(Clone)/ItemName  [label \"Weapon Ore\"]");
            Click("UIShopItem(Clone)/ItemBtn", "UIShopRefreshPopup(Clone)/ConfirmBtn");
            Do("click UIShopRefreshPopup(Clone)/ConfirmBtn");
            Sees("UIGuildShopPopUp(Clone)/ShopPage/MoneyLabel  [label \"0\"]");
            Do("wait 1");
            Click("UIShopItem(Clone)/ItemBtn", "UIShopRefreshPopup(Clone)/ConfirmBtn");
            Do("click UIShopRefreshPopup(Clone)/ConfirmBtn");
            Sees("[label \"Not enough coins for this shop.\"]");
        }
}
}
