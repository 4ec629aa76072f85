/*
 * Drives ClientSession against a live StandInServer and against a bare TcpListener that plays the
 * server, checking that replies reach their registered handlers. Handlers are registered per
 * main/sub pair before anything is sent, and RunUntil pumps frames until the awaited handler has
 * run. Frame builds packets in the session's wire layout: a 4-byte length that counts the two
 * ushort command ids plus the protobuf body, then main, sub and the body. The split-read test
 * feeds the session partial and joined frames through that layout.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using CMD_GameServer;
using CMD_LogonServer;
using ProtoBuf;
using StandIn;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // ClientSession against the GameServer stand-in, and its framing against a raw socket.
    public class NetworkTests : TestScene
    {
        /// <summary>
        /// The logon main command; the sub-command names each request and reply under it.
        /// </summary>
        const int Logon = (int)ESessionCmd.SESSION_CMD_LOGON;

        /// <summary>
        /// Each test gets a fresh session component on a new GameObject, so handlers from one test
        /// never carry over to another.
        /// </summary>
        static ClientSession NewSession() { return new GameObject("Globals").AddComponent<ClientSession>(); }

        /// <summary>
        /// Deserializes from the stream's current position, the way each handler receives its
        /// packet body.
        /// </summary>
        static T Read<T>(MemoryStream s) { return Serializer.Deserialize<T>(s); }

        [Fact]
        public void LogonReachesTheServerStandInAndEveryHandlerOfTheReplyRuns()
        {
            // The port is read from server.Port only after Start, so the address pref below is
            // built after the server is listening.
            var server = new StandInServer(0, 0, Path.GetTempPath());
            server.Start();
            try
            {
                // The session is never given an address directly; only this pref names the
                // server's port.
                PlayerPrefs.SetString("LogonServer", "127.0.0.1:" + server.Port);
                ClientSession session = NewSession();
                var results = new List<CMD_LS_S_LogonResult>();
                int secondHandler = 0;
                CMD_LS_S_RegisterResult registered = null;
                // Handlers are registered before the first send, so no reply can arrive without a
                // handler.
                session.Register(Logon, (int)ESessionSubCmd.SESSION_SUB_REGISTER_RESULT, s => registered = Read<CMD_LS_S_RegisterResult>(s));
                session.Register(Logon, (int)ESessionSubCmd.SESSION_SUB_LOGON_RESULT, s => results.Add(Read<CMD_LS_S_LogonResult>(s)));
                // A second handler on the same pair: each logon reply must reach both, so this
                // counter ends at 2 for the two replies.
                session.Register(Logon, (int)ESessionSubCmd.SESSION_SUB_LOGON_RESULT, s => secondHandler++);

                // Registering first is required, because the logon that follows uses the same
                // account and password.
                Assert.True(session.SendLogonPacket(Logon, (int)ESessionSubCmd.SESSION_SUB_REGISTER_ACCOUNT,
                    new CMD_LS_C_RegisterAccount { s_account = "ann", s_logonpass = "pw", u_region_id = 1 }));
                RunUntil(() => registered != null);
                Assert.Equal(0u, registered.u_errorcode);

                // Both logons are sent without waiting, so results fills in send order: the wrong
                // password first, then the right one.
                session.SendLogonPacket(Logon, (int)ESessionSubCmd.SESSION_SUB_LOGON_ACCOUNT, new CMD_LS_C_LogonAccount { s_account = "ann", s_logonpass = "bad" });
                session.SendLogonPacket(Logon, (int)ESessionSubCmd.SESSION_SUB_LOGON_ACCOUNT, new CMD_LS_C_LogonAccount { s_account = "ann", s_logonpass = "pw" });
                RunUntil(() => results.Count == 2);
                Assert.Equal(StandInServer.WrongPassword, results[0].u_errorcode);
                Assert.Equal(0u, results[1].u_errorcode);
                // A successful logon names the account that registration created and hands back a
                // non-empty dynamic password.
                Assert.Equal(registered.u_account_id, results[1].u_account_id);
                Assert.False(string.IsNullOrEmpty(results[1].s_dynamicpass));
                Assert.Equal(2, secondHandler);
            }
            finally { server.Stop(); }
        }

        /// <summary>
        /// Frame layout, with the integers in the machine's byte order: for a 3-byte body the frame
        /// is 11 bytes, and its length field is 7 (4 for main and sub, plus 3).
        /// </summary>
        static byte[] Frame(int main, int sub, object message)
        {
            var body = new MemoryStream();
            Serializer.NonGeneric.Serialize(body, message);
            var frame = new byte[8 + body.Length];
            BitConverter.GetBytes((int)(4 + body.Length)).CopyTo(frame, 0);
            BitConverter.GetBytes((ushort)main).CopyTo(frame, 4);
            BitConverter.GetBytes((ushort)sub).CopyTo(frame, 6);
            body.ToArray().CopyTo(frame, 8);
            return frame;
        }

        [Fact]
        public void PacketsSplitAcrossReadsOrSharingOneReadEachReachTheirHandlerOnce()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                ClientSession session = NewSession();
                var errors = new List<uint>();
                // The handler decodes a CMD_GS_S_LogonError body and keeps only its error code, so
                // the list records arrival order.
                session.Register(203, 10, s => errors.Add(Read<CMD_GS_S_LogonError>(s).u_errorcode));
                Assert.True(session.ConnectGameServer("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port));
                using (TcpClient peer = listener.AcceptTcpClient())
                {
                    NetworkStream stream = peer.GetStream();
                    // Two whole frames are joined into one write so the session may get them in a
                    // single read and has to split them.
                    var both = new List<byte>(Frame(203, 10, new CMD_GS_S_LogonError { u_errorcode = 1 }));
                    both.AddRange(Frame(203, 10, new CMD_GS_S_LogonError { u_errorcode = 2 }));
                    // The third frame goes out as its first 5 bytes only, which cuts into the
                    // header past the length field.
                    stream.Write(both.ToArray());
                    byte[] third = Frame(203, 10, new CMD_GS_S_LogonError { u_errorcode = 300 });
                    stream.Write(third, 0, 5);
                    stream.Flush();
                    // The two whole frames must dispatch while the third is still incomplete.
                    RunUntil(() => errors.Count == 2);
                    // The remaining bytes complete the third frame, which must then dispatch
                    // exactly once.
                    stream.Write(third, 5, third.Length - 5);
                    RunUntil(() => errors.Count == 3);
                }
                // After the peer closes, a short run shows that no packet is delivered twice and
                // nothing extra arrives.
                Run(0.2f);
                Assert.Equal(new uint[] { 1, 2, 300 }, errors);
            }
            finally { listener.Stop(); }
        }

        [Fact]
        public void SendingWithoutAConnectionReturnsFalse()
        {
            ClientSession session = NewSession();
            // A session that never connected must refuse to send and report false.
            Assert.False(session.SendPacket(203, 9, new CMD_GS_C_QueryUserAttrReq()));
        }
    }
}
