/*
 * Keeps one logon and one game connection, each a Connection whose background thread reads frames
 * and queues them through Received. Update, on Unity's main thread, drains that queue and
 * dispatches each packet to handlers registered with Register. The main thread writes through
 * Send, which frames the message and writes it under a lock on the stream. TryRequestQueryPVPInfo
 * adds its own handlers on first use and remembers the PVP registration in mPVPRegistered until a
 * logon error clears it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// The game's TCP client. The logon packets go to the logon server (the "LogonServer" setting,
/// host:port), the others to the game server that the logon server names (ConnectGameServer).
/// Each packet is framed as: the length of what follows (4 bytes, little-endian), the main
/// command (2 bytes), the sub command (2 bytes), then the protobuf message. A reader thread per
/// connection queues the packets it receives; Update hands each one, as a MemoryStream, to every
/// handler registered for its (main, sub), in the order they were registered.
/// </summary>
public class ClientSession : MonoBehaviour
{
    public delegate void MsgHandler(MemoryStream stream);

    public uint userid;
    public string mDynamicpass = string.Empty;
    public string mAccountInputValue = string.Empty;
    public string mPasswordInputValue = string.Empty;

    /// <summary>
    /// Set while a reply that comes in several packets (hero bag, item bag) is still arriving;
    /// RefreshServerDataFlag clears it when the last packet is in.
    /// </summary>
    public bool mServerDataLoading = false;

    private bool mPVPRegistered = false;
    private bool mPVPHandlers = false;
    private Connection mLogonConnection;
    private Connection mGameConnection;
    /// <summary>
    /// Keyed by Key(main, sub). Registering the same handler twice makes it run twice for each
    /// packet.
    /// </summary>
    private Dictionary<int, List<MsgHandler>> mHandlers = new Dictionary<int, List<MsgHandler>>();
    /// <summary>
    /// Reader threads enqueue and Update dequeues, so every access locks on the queue itself.
    /// </summary>
    private Queue<Packet> mReceived = new Queue<Packet>();

    private struct Packet
    {
        public int key;
        public byte[] body;
    }

    /// <summary>
    /// Main goes in the high 16 bits and sub in the low 16, e.g. main 301, sub 2 gives 301 &lt;&lt;
    /// 16 | 2 = 19726338.
    /// </summary>
    private static int Key(long main, long sub)
    {
        return (int)((main << 16) | (sub & 0xFFFF));
    }

    public void Register(long main, long sub, MsgHandler handler)
    {
        List<MsgHandler> list;
        if (!mHandlers.TryGetValue(Key(main, sub), out list))
        {
            list = new List<MsgHandler>();
            mHandlers[Key(main, sub)] = list;
        }
        list.Add(handler);
    }

    /// <summary>
    /// Sends to the logon server, connecting first when not connected.
    /// </summary>
    public bool SendLogonPacket(int main, int sub, object message)
    {
        // A connection whose reader thread has ended reports not connected, so the next logon send
        // opens a new one.
        if (mLogonConnection == null || !mLogonConnection.Connected)
        {
            string address = PlayerPrefs.GetString("LogonServer", "127.0.0.1:8600");
            int colon = address.LastIndexOf(':');
            // Connect returns null on failure; Send then logs and returns false.
            mLogonConnection = Connect(address.Substring(0, colon), int.Parse(address.Substring(colon + 1)));
        }
        return Send(mLogonConnection, main, sub, message);
    }

    /// <summary>
    /// Connects to the game server that the logon server named; the game packets go there.
    /// </summary>
    public bool ConnectGameServer(string ip, int port)
    {
        // The old connection is closed so its reader thread stops queueing packets from the
        // previous server.
        if (mGameConnection != null)
        {
            mGameConnection.Close();
        }
        mGameConnection = Connect(ip, port);
        return mGameConnection != null;
    }

    public bool SendPacket(long main, long sub, object message = null)
    {
        return Send(mGameConnection, main, sub, message);
    }

    public bool SendPacket(Enum main, Enum sub, object message = null)
    {
        // Convert.ToInt64 yields the enum's underlying value, e.g. Command_Main.MAIN_C_COPY gives
        // 209.
        return SendPacket(Convert.ToInt64(main), Convert.ToInt64(sub), message);
    }

    /// <summary>
    /// Opens the arena: the player registers with the PVP server first (301/1 → 301/2), then the
    /// arena info is asked for. A PVP logon error (301/4) ends the registration.
    /// </summary>
    public void TryRequestQueryPVPInfo()
    {
        if (mPVPRegistered)
        {
            LocalPlayer.mInstance.mPVPSubSystem.RequestQueryPVPInfo(true);
            return;
        }
        // Registered once only, because each Register call appends and would make every reply run
        // the handler again.
        if (!mPVPHandlers)
        {
            mPVPHandlers = true;
            Register(301, 2, HandlePVPRegUser);
            Register(301, 4, HandlePVPLogonError);
        }
        CMD_PVPServer.CMD_PVP_C_RegUser reg = new CMD_PVPServer.CMD_PVP_C_RegUser();
        reg.u_userid = userid;
        SendPacket(301, 1, reg);
    }

    private void HandlePVPRegUser(MemoryStream stream)
    {
        CMD_PVPServer.CMD_PVP_S_RegUser reply = Serializer.Deserialize<CMD_PVPServer.CMD_PVP_S_RegUser>(stream);
        // On an error, mPVPRegistered stays false, so the next call sends 301/1 again.
        if (reply.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(reply.u_errorcode));
            return;
        }
        mPVPRegistered = true;
        LocalPlayer.mInstance.mPVPSubSystem.RequestQueryPVPInfo(true);
    }

    private void HandlePVPLogonError(MemoryStream stream)
    {
        CMD_PVPServer.CMD_PVP_S_LogonError error = Serializer.Deserialize<CMD_PVPServer.CMD_PVP_S_LogonError>(stream);
        // Cleared so the next arena open registers again before querying.
        mPVPRegistered = false;
        Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(error.u_errorcode));
    }

    public void RefreshServerDataFlag()
    {
        mServerDataLoading = false;
    }

    public void CloseAll()
    {
        // After this, SendLogonPacket reconnects by itself, but SendPacket fails until
        // ConnectGameServer is called.
        if (mLogonConnection != null)
        {
            mLogonConnection.Close();
            mLogonConnection = null;
        }
        if (mGameConnection != null)
        {
            mGameConnection.Close();
            mGameConnection = null;
        }
    }

    void Update()
    {
        while (true)
        {
            Packet packet;
            // The lock covers only the dequeue, so handlers run on the main thread without
            // blocking the reader threads.
            lock (mReceived)
            {
                if (mReceived.Count == 0)
                {
                    break;
                }
                packet = mReceived.Dequeue();
            }
            List<MsgHandler> list;
            if (!mHandlers.TryGetValue(packet.key, out list))
            {
                Debug.Log(string.Format("No handler for {0},{1}", packet.key >> 16, packet.key & 0xFFFF));
                continue;
            }
            // A copy is iterated so a handler may call Register during dispatch.
            foreach (MsgHandler handler in list.ToArray())
            {
                try
                {
                    // Each handler gets its own stream because deserializing moves the position.
                    handler(new MemoryStream(packet.body));
                }
                catch (Exception e)
                {
                    // A throwing handler is logged; later handlers and packets still run.
                    Debug.LogException(e);
                }
            }
        }
    }

    void OnDestroy()
    {
        CloseAll();
    }

    private bool Send(Connection connection, long main, long sub, object message)
    {
        if (connection == null || !connection.Connected)
        {
            Debug.LogError(string.Format("Not connected: packet {0},{1} not sent", main, sub));
            return false;
        }
        MemoryStream body = new MemoryStream();
        // With no message, only the 8-byte header goes out, with a length field of 4.
        if (message != null)
        {
            Serializer.NonGeneric.Serialize(body, message);
        }
        // For a 10-byte body, the frame is 18 bytes and the length field is 14 (command words plus
        // body); the ushort casts keep only the low 16 bits.
        byte[] frame = new byte[8 + body.Length];
        BitConverter.GetBytes((int)(4 + body.Length)).CopyTo(frame, 0);
        BitConverter.GetBytes((ushort)main).CopyTo(frame, 4);
        BitConverter.GetBytes((ushort)sub).CopyTo(frame, 6);
        body.ToArray().CopyTo(frame, 8);
        return connection.Write(frame);
    }

    private Connection Connect(string host, int port)
    {
        TcpClient client = new TcpClient();
        client.NoDelay = true;
        try
        {
            // After 3 seconds, the wait gives up and the thrown exception is caught below, so the
            // caller gets null.
            if (!client.ConnectAsync(host, port).Wait(3000))
            {
                throw new SocketException((int)SocketError.TimedOut);
            }
        }
        catch (Exception e)
        {
            // Wait wraps connect failures in an AggregateException, so the inner message is the
            // socket's.
            Debug.LogError(string.Format("Cannot connect to {0}:{1}: {2}", host, port, (e.InnerException ?? e).Message));
            client.Close();
            return null;
        }
        return new Connection(client, this);
    }

    private void Received(int key, byte[] body)
    {
        lock (mReceived)
        {
            mReceived.Enqueue(new Packet { key = key, body = body });
        }
    }

    private class Connection
    {
        private TcpClient mClient;
        private NetworkStream mStream;
        /// <summary>
        /// Volatile because Close runs on the main thread while the reader thread reads it.
        /// </summary>
        private volatile bool mConnected = true;

        public Connection(TcpClient client, ClientSession session)
        {
            mClient = client;
            mStream = client.GetStream();
            Thread reader = new Thread(() => Read(session));
            // A background thread does not keep the process alive on exit.
            reader.IsBackground = true;
            reader.Start();
        }

        public bool Connected
        {
            get { return mConnected; }
        }

        public bool Write(byte[] frame)
        {
            try
            {
                // The lock keeps frames written from different callers from interleaving.
                lock (mStream)
                {
                    mStream.Write(frame, 0, frame.Length);
                }
                return true;
            }
            catch (Exception e)
            {
                Debug.LogError("Send failed: " + e.Message);
                // A failed write closes the connection, so Connected turns false and later sends
                // are refused.
                Close();
                return false;
            }
        }

        public void Close()
        {
            mConnected = false;
            // Closing the client makes a blocked read in Read throw, which ends the reader thread.
            mClient.Close();
        }

        private void Read(ClientSession session)
        {
            byte[] header = new byte[8];
            try
            {
                while (mConnected)
                {
                    mStream.ReadExactly(header, 0, 8);
                    int length = BitConverter.ToInt32(header, 0);
                    // The length field counts the 4 command bytes already read with the header, so
                    // the body is length minus 4.
                    byte[] body = new byte[length - 4];
                    mStream.ReadExactly(body, 0, body.Length);
                    session.Received(Key(BitConverter.ToUInt16(header, 4), BitConverter.ToUInt16(header, 6)), body);
                }
            }
            catch (Exception)
            {
            }
            // Reached on any read error or closed stream, leaving the connection marked dead for
            // SendLogonPacket and Send.
            mConnected = false;
        }
    }
}
