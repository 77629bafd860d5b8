/*
 * Owns one TCP connection to the game server and hands its messages to the main loop.
 * ConnectServer starts an asynchronous connect. OnConnected, running in a continuation, stores the
 * stream and starts a background reader that decodes frames with PacketCodec and queues them under
 * m_Lock. Tick reports any pending fault and drains the queue into the handlers that
 * NetMsgHandler.Register added. m_Session guards the threads: every close bumps it, and each
 * callback, reader and failed send compares its captured session before touching shared state.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace Shark
{
    public class NetworkSystem
    {
        private static readonly NetworkSystem s_Instance = new NetworkSystem();

        public static NetworkSystem Instance
        {
            get { return s_Instance; }
        }

        /// <summary>
        /// m_Lock guards the queue, client, stream, session and fault. m_SendLock only serializes
        /// writes, so frames sent from two threads don't interleave on the stream.
        /// </summary>
        private readonly object m_Lock = new object();
        private readonly object m_SendLock = new object();
        /// <summary>
        /// Each entry pairs the wire name with its decoded packet. The packet is null when the name
        /// maps to no PacketBase type, and the name is kept so Tick can log it.
        /// </summary>
        private readonly Queue<KeyValuePair<string, PacketBase>> m_Received = new Queue<KeyValuePair<string, PacketBase>>();
        /// <summary>
        /// Keyed by runtime message type. Each entry wraps the typed handler in a cast.
        /// </summary>
        private readonly Dictionary<Type, Action<PacketBase>> m_Handlers = new Dictionary<Type, Action<PacketBase>>();
        private TcpClient m_Client;
        private NetworkStream m_Stream;
        // Bumped by every connect and reset, so a late answer of an old connection is dropped.
        private int m_Session;
        /// <summary>
        /// volatile, so IsConnected can be read from any thread without taking the lock.
        /// </summary>
        private volatile bool m_Connected;
        /// <summary>
        /// Set by background threads and taken and cleared by Tick. A newer fault overwrites one
        /// that Tick has not yet read.
        /// </summary>
        private string m_Fault;

        public bool IsSendLogin { get; set; }
        public bool CanProcessMsg { get; set; }
        public bool IsTrytoResetClient { get; set; }

        public bool IsConnected
        {
            get { return m_Connected; }
        }

        private NetworkSystem()
        {
            CanProcessMsg = true;
            // Handlers are registered here, so they exist before any connection can deliver a
            // message.
            NetMsgHandler.Register(this);
        }

        public void RegisterHandler<T>(Action<T> handler) where T : PacketBase
        {
            m_Handlers[typeof(T)] = msg => handler((T)msg);
        }

        public void Init()
        {
            // Drops the connection and all queued messages, then re-enables processing after a
            // Shutdown.
            Reset(true);
            IsTrytoResetClient = false;
            CanProcessMsg = true;
        }

        /// <summary>
        /// Example: with session 4 open, CloseLocked makes it 5 and this attempt captures 5. If a
        /// Reset runs before the connect finishes, the session becomes 6, and OnConnected sees 5≠6
        /// and disposes the client.
        /// </summary>
        public void ConnectServer(string ip, int port)
        {
            TcpClient client = new TcpClient();
            int session;
            lock (m_Lock)
            {
                CloseLocked();
                session = m_Session;
                m_Client = client;
                m_Fault = null;
            }
            IsSendLogin = false;
            IsTrytoResetClient = false;
            CanProcessMsg = true;
            LogModule.DebugLog(string.Format("ConnectServer {0}:{1}", ip, port));
            Task connect;
            try
            {
                // ConnectAsync can throw synchronously, for example on argument errors. Wrapping
                // that in a faulted task sends every failure through OnConnected.
                connect = client.ConnectAsync(ip, port);
            }
            catch (Exception e)
            {
                connect = Task.FromException(e);
            }
            connect.ContinueWith(t => OnConnected(client, session, t));
        }

        private void OnConnected(TcpClient client, int session, Task connect)
        {
            NetworkStream stream = null;
            lock (m_Lock)
            {
                // A stale attempt's client is disposed here because m_Client no longer refers to
                // it.
                if (session != m_Session)
                {
                    client.Dispose();
                    return;
                }
                // A failure records the reason and closes. The close also bumps the session.
                if (connect.IsFaulted || !client.Connected)
                {
                    m_Fault = "connect failed: " + (connect.Exception != null ? connect.Exception.GetBaseException().Message : "");
                    CloseLocked();
                    return;
                }
                stream = client.GetStream();
                m_Stream = stream;
                m_Connected = true;
            }
            // The reader is a background thread so it doesn't keep the process alive. It captures
            // this stream and session instead of reading the fields again.
            Thread reader = new Thread(() => ReadLoop(stream, session));
            reader.IsBackground = true;
            reader.Name = "NetworkSystem.Read";
            reader.Start();
        }

        /// <summary>
        /// Blocks on ReadFrame until a clean end (null) or an exception. Decoding runs outside the
        /// lock, and only the enqueue runs inside it. A reader from a stale session returns without
        /// touching state.
        /// </summary>
        private void ReadLoop(NetworkStream stream, int session)
        {
            string end = "closed by the server";
            try
            {
                while (true)
                {
                    byte[] frame = PacketCodec.ReadFrame(stream);
                    if (frame == null)
                    {
                        break;
                    }
                    string name;
                    PacketBase msg = PacketCodec.Decode(frame, out name);
                    lock (m_Lock)
                    {
                        if (session != m_Session)
                        {
                            return;
                        }
                        m_Received.Enqueue(new KeyValuePair<string, PacketBase>(name, msg));
                    }
                }
            }
            catch (Exception e)
            {
                end = e.Message;
            }
            // Only a reader that is still current records the end reason and closes the
            // connection. A reader ended by CloseLocked sees a newer session and exits quietly.
            lock (m_Lock)
            {
                if (session == m_Session)
                {
                    m_Fault = "connection lost: " + end;
                    CloseLocked();
                }
            }
        }

        public void SendMessage(PacketBase msg)
        {
            if (msg == null)
            {
                return;
            }
            // Encoding happens before any lock is taken. The stream and session are snapshot, so a
            // blocking write under m_SendLock never holds m_Lock and never stalls Tick or the
            // reader.
            byte[] frame = PacketCodec.Encode(msg);
            NetworkStream stream;
            int session;
            lock (m_Lock)
            {
                stream = m_Stream;
                session = m_Session;
            }
            if (stream == null)
            {
                LogModule.ErrorLog("SendMessage without a connection: " + msg.GetType().Name);
                return;
            }
            try
            {
                lock (m_SendLock)
                {
                    stream.Write(frame, 0, frame.Length);
                }
            }
            catch (Exception e)
            {
                lock (m_Lock)
                {
                    // A write failure closes the connection only if it still belongs to the
                    // session that was written to.
                    if (session == m_Session)
                    {
                        m_Fault = "send failed: " + e.Message;
                        CloseLocked();
                    }
                }
            }
        }

        public void SelectRole(string name, long guid, int level)
        {
            // The name and guid are stored before sending, so they are set even when no connection
            // exists.
            PlayerPreferenceData.RoleName = name;
            PlayerPreferenceData.CurGuid = guid;
            CG_SelectRole_Ask msg = new CG_SelectRole_Ask();
            msg.CharGuid = guid;
            msg.CharName = name;
            msg.CharLvl = level;
            SendMessage(msg);
        }

        public void Tick()
        {
            // The fault is taken and cleared first. It is logged only when no reset is in
            // progress.
            string fault;
            lock (m_Lock)
            {
                fault = m_Fault;
                m_Fault = null;
            }
            if (fault != null && !IsTrytoResetClient)
            {
                LogModule.ErrorLog("NetworkSystem " + fault);
            }
            // CanProcessMsg is checked before each message, so a handler can set it to false to
            // stop the drain after itself.
            while (CanProcessMsg)
            {
                KeyValuePair<string, PacketBase> item;
                lock (m_Lock)
                {
                    if (m_Received.Count == 0)
                    {
                        return;
                    }
                    // The lock is released before the handler runs, so the reader keeps enqueuing
                    // while handlers work.
                    item = m_Received.Dequeue();
                }
                Action<PacketBase> handler;
                // Unknown names and types without a handler are logged and skipped rather than
                // stopping the queue.
                if (item.Value == null || !m_Handlers.TryGetValue(item.Value.GetType(), out handler))
                {
                    LogModule.DebugLog("NetworkSystem: no handler for " + item.Key);
                    continue;
                }
                try
                {
                    handler(item.Value);
                }
                catch (Exception e)
                {
                    // A throwing handler is logged, and the loop moves on to the next message.
                    LogModule.ErrorLog(string.Format("NetworkSystem: handling {0} failed: {1}", item.Key, e));
                }
            }
        }

        public void ClearQueuedMsg()
        {
            lock (m_Lock)
            {
                m_Received.Clear();
            }
        }

        /// <summary>
        /// Queued messages survive unless bClearMsg is true, so replies already received can still
        /// be handled after the reset.
        /// </summary>
        public void Reset(bool bClearMsg = false)
        {
            lock (m_Lock)
            {
                CloseLocked();
                m_Fault = null;
            }
            IsSendLogin = false;
            if (bClearMsg)
            {
                ClearQueuedMsg();
            }
        }

        /// <summary>
        /// Also stops Tick from processing until Init or ConnectServer sets CanProcessMsg again.
        /// </summary>
        public void Shutdown()
        {
            Reset(true);
            CanProcessMsg = false;
        }

        /// <summary>
        /// The caller must hold m_Lock. Bumping the session first invalidates every pending
        /// callback and reader. Disposing the client ends a blocked read, and that reader then
        /// finds a newer session and exits.
        /// </summary>
        private void CloseLocked()
        {
            m_Session++;
            m_Connected = false;
            if (m_Client != null)
            {
                m_Client.Dispose();
                m_Client = null;
            }
            m_Stream = null;
        }
    }
}
