using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using CMD_GameServer;
using CMD_LogonServer;
using ProtoBuf;
using Xunit;

namespace Game.Tests
{
    // Chat, friends, mail, the guild and the goddess, from the main panel as a user reaches them;
    // another player is a second connection to the same GameServer stand-in (OtherPlayer).
    public class SocialTests : GameRun
    {
        // A role of the level the social functions open at (FunctionOpenLevel_*): the level is
        // the player's own, as it stands after levelling.
        void LogInAt(uint level, string account = "ann", string nickname = "Hero")
        {
            LogIn(account, "pw", nickname);
            MainCtroller._instance.m_UserInfo.u_level = level;
        }

        uint MyId { get { return MainCtroller._instance.m_UserInfo.u_userid; } }

        /// <summary>
        /// Another player on the stand-in: registers, makes a role and comes online the way the
        /// client does (its login's guild info query); then sends requests and reads what the
        /// server pushes to it.
        /// </summary>
        sealed class OtherPlayer : IDisposable
        {
            readonly TcpClient m_Tcp;
            readonly List<(int main, int sub, byte[] body)> m_Received = new List<(int, int, byte[])>();
            public uint UserId;

            public OtherPlayer(int port, string name)
            {
                m_Tcp = new TcpClient("127.0.0.1", port) { NoDelay = true };
                new Thread(ReadLoop) { IsBackground = true }.Start();
                Send(102, 1, new CMD_LS_C_RegisterAccount { s_account = name, s_logonpass = "pw", u_region_id = 1 });
                Wait<CMD_LS_S_RegisterResult>(102, 2);
                Send(102, 3, new CMD_LS_C_LogonAccount { s_account = name, s_logonpass = "pw" });
                var logon = Wait<CMD_LS_S_LogonResult>(102, 5);
                Send(202, 1, new CMD_GS_C_RegisterUser { u_accountid = logon.u_account_id, s_dynamicpass = logon.s_dynamicpass, s_nickname = name });
                UserId = Wait<CMD_GS_S_RegisterUser>(202, 2).m_userinfo.u_userid;
                Send(232, 1, null);
                Wait<CMD_PVPServer.CMD_PVP_S_UnionInfo>(232, 2);
            }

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

            /// <summary>The next packet of the pair (earlier ones of the pair are dropped).</summary>
            public T Wait<T>(int main, int sub)
            {
                for (int i = 0; i < 500; i++)
                {
                    lock (m_Received)
                    {
                        int index = m_Received.FindIndex(p => p.main == main && p.sub == sub);
                        if (index >= 0)
                        {
                            byte[] body = m_Received[index].body;
                            m_Received.RemoveRange(0, index + 1);
                            return Serializer.Deserialize<T>(new MemoryStream(body));
                        }
                    }
                    Thread.Sleep(10);
                }
                throw new TimeoutException(main + "," + sub);
            }

            public void Chat(EChatType type, string text, uint to = 0)
            {
                Send(230, 1, new ChatManager.CMD_GS_C_ChatReq { chat_type = (uint)type, msg = text, to_userid = to });
            }

            public void Friend(int sub, uint userId, uint operate = 0)
            {
                Send(231, sub, new FriendManager.CMD_GS_C_FriendOperateReq { user_id = userId, operate = operate });
                Wait<FriendManager.CMD_GS_S_FriendOperateAck>(231, sub + 1);
            }

            void ReadLoop()
            {
                try
                {
                    NetworkStream stream = m_Tcp.GetStream();
                    byte[] header = new byte[8];
                    while (true)
                    {
                        stream.ReadExactly(header, 0, 8);
                        byte[] body = new byte[BitConverter.ToInt32(header, 0) - 4];
                        stream.ReadExactly(body, 0, body.Length);
                        lock (m_Received) m_Received.Add((BitConverter.ToUInt16(header, 4), BitConverter.ToUInt16(header, 6), body));
                    }
                }
                catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is EndOfStreamException) { }
            }

            public void Dispose() { m_Tcp.Close(); }
        }

        [Fact]
        public void ChatWorldMessagesAreSentAndReadAndAnEmptyOneIsNotSent()
        {
            LogInAt(10);
            using var bob = new OtherPlayer(Server.Port, "bob");
            Do("click ChatRoom");
            Do("wait 0.5");
            Do("click shijie");
            Do("type TalkContent ");
            Do("click Talk/Send");
            Do("wait 0.5");
            Assert.DoesNotContain("ChatMessageItem", Show());

            Do("type TalkContent hello world");
            Do("click Talk/Send");
            Do("wait 0.5");
            string screen = Show();
            Assert.Contains("My/Label  [label \"hello world\"]", screen);
            Assert.Contains("TalkContent  [input \"\"]", screen);

            bob.Chat(EChatType.WorldChat, "hi ann");
            Do("wait 0.5");
            Assert.Contains("Other/Label  [label \"hi ann\"]", Show());
            Assert.Contains("Other/Name  [label \"bob\"]", Show());
        }
    }
}
