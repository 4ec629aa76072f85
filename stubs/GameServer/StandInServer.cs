// Stand-in for the game's logon and game servers. It speaks ClientSession's framing (a 4-byte
// little-endian length of what follows, main and sub command of 2 bytes each, the protobuf
// message), keeps small in-memory accounts, and answers each request that a job sends with the
// reply its handler waits for, filled from the request and the account. It applies no game rules
// beyond that. It also serves the update files over HTTP on loopback.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ProtoBuf;

namespace StandIn
{
    public partial class StandInServer
    {
        readonly TcpListener m_Listener;
        readonly HttpListener m_Http;
        readonly string m_UpdateFolder;
        readonly Dictionary<int, Action<Client, MemoryStream>> m_Handlers = new Dictionary<int, Action<Client, MemoryStream>>();
        readonly object m_Lock = new object();

        public int Port { get; }
        public readonly int HttpPort;
        // The level a new role starts at: 1, or a player's as it stands after levelling, to reach
        // the functions that open later (FunctionOpenLevel_<n>).
        public uint NewRoleLevel = 1;

        /// <summary>Port 0 takes a free port for either.</summary>
        public StandInServer(int port, int httpPort, string updateFolder)
        {
            m_Listener = new TcpListener(IPAddress.Loopback, port);
            m_Listener.Start();
            Port = ((IPEndPoint)m_Listener.LocalEndpoint).Port;
            m_UpdateFolder = updateFolder;
            HttpPort = httpPort;
            m_Http = StartHttp(ref HttpPort);
            RegisterLogon();
            RegisterInitialData();
            RegisterSocial();
            RegisterHub();
            RegisterItems();
            RegisterTasks();
            RegisterMinigames();
            RegisterHeroes();
            RegisterMapCombat();
            RegisterActivities();
        }

        // Port 0: a free port, tried until the listener holds it.
        static HttpListener StartHttp(ref int port)
        {
            for (int attempt = 0; ; attempt++)
            {
                int p = port;
                if (p == 0)
                {
                    var probe = new TcpListener(IPAddress.Loopback, 0);
                    probe.Start();
                    p = ((IPEndPoint)probe.LocalEndpoint).Port;
                    probe.Stop();
                }
                var http = new HttpListener();
                http.Prefixes.Add("http://127.0.0.1:" + p + "/");
                try
                {
                    http.Start();
                    port = p;
                    return http;
                }
                catch (HttpListenerException) when (port == 0 && attempt < 20)
                {
                    http.Close();
                }
            }
        }

        public void Start()
        {
            new Thread(AcceptLoop) { IsBackground = true }.Start();
            new Thread(HttpLoop) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            m_Listener.Stop();
            m_Http.Close();
        }

        void On<T>(int main, int sub, Action<Client, T> handler)
        {
            m_Handlers[(main << 16) | sub] = (c, body) => handler(c, Serializer.Deserialize<T>(body));
        }

        void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    TcpClient tcp = m_Listener.AcceptTcpClient();
                    tcp.NoDelay = true;
                    new Thread(() => Serve(new Client(tcp))) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
            // Stopped before the loop first waited.
            catch (InvalidOperationException) { }
        }

        void Serve(Client client)
        {
            NetworkStream stream = client.Tcp.GetStream();
            byte[] header = new byte[8];
            try
            {
                while (true)
                {
                    stream.ReadExactly(header, 0, 8);
                    byte[] body = new byte[BitConverter.ToInt32(header, 0) - 4];
                    stream.ReadExactly(body, 0, body.Length);
                    int main = BitConverter.ToUInt16(header, 4), sub = BitConverter.ToUInt16(header, 6);
                    if (!m_Handlers.TryGetValue((main << 16) | sub, out var handler))
                    {
                        Console.WriteLine("GameServer: no answer for {0},{1}", main, sub);
                        continue;
                    }
                    lock (m_Lock) handler(client, new MemoryStream(body));
                }
            }
            catch (Exception e) when (e is IOException || e is EndOfStreamException || e is ObjectDisposedException) { }
            client.Tcp.Close();
        }

        void HttpLoop()
        {
            try
            {
                while (true)
                {
                    HttpListenerContext context = m_Http.GetContext();
                    string path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath);
                    const string prefix = "/ClientUpdate/";
                    string file = path.StartsWith(prefix) ? Path.GetFullPath(Path.Combine(m_UpdateFolder, path.Substring(prefix.Length))) : null;
                    if (file != null && file.StartsWith(Path.GetFullPath(m_UpdateFolder)) && File.Exists(file))
                    {
                        byte[] bytes = File.ReadAllBytes(file);
                        context.Response.ContentLength64 = bytes.Length;
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    }
                    else context.Response.StatusCode = 404;
                    context.Response.Close();
                }
            }
            catch (HttpListenerException) { }
            catch (ObjectDisposedException) { }
        }

        public class Client
        {
            public readonly TcpClient Tcp;
            public Account Account;
            public Role Role;
            public Client(TcpClient tcp) { Tcp = tcp; }

            public void Send(int main, int sub, object message)
            {
                var body = new MemoryStream();
                Serializer.NonGeneric.Serialize(body, message);
                var frame = new byte[8 + body.Length];
                BitConverter.GetBytes((int)(4 + body.Length)).CopyTo(frame, 0);
                BitConverter.GetBytes((ushort)main).CopyTo(frame, 4);
                BitConverter.GetBytes((ushort)sub).CopyTo(frame, 6);
                body.ToArray().CopyTo(frame, 8);
                lock (this) Tcp.GetStream().Write(frame, 0, frame.Length);
            }
        }
    }
}
