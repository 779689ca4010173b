// Stand-in of the game server: one client socket, split into frames (compact id, compact length, body) as Link does;
// the Game.Msg family travels in frames of id 0 (MsgFrame).
using System;
using System.Net.Sockets;
using System.Threading;
using client.protocol;

namespace GameServer
{
    public class Connection
    {
        private readonly World m_World;
        private readonly TcpClient m_Client;
        private readonly NetworkStream m_Stream;
        private readonly OctetsStream m_RecvBuf = new OctetsStream(64 * 1024);

        public Account Account;
        public PlayerState Role;
        public bool InWorld;
        public uint LastBodySize;
        // Set when a handler sends the player back to the city: the city's NPCs follow the handler's replies.
        public bool CitySightDue;

        public World World { get { return m_World; } }

        public Connection(World world, TcpClient client)
        {
            m_World = world;
            m_Client = client;
            m_Stream = client.GetStream();
        }

        public void Start()
        {
            Thread t = new Thread(ReadLoop) { IsBackground = true, Name = "GameServer connection" };
            t.Start();
        }

        public void Send(Protocol p)
        {
            OctetsStream os = new OctetsStream();
            p.Encode(os);
            lock (m_Stream)
            {
                try
                {
                    m_Stream.Write(os.array(), 0, os.size());
                }
                catch (Exception e)
                {
                    World.Log("send " + p.GetMsgType() + " failed: " + e.Message);
                }
            }
        }

        // A Game.Msg message, in its frame inside a MsgFrame.
        public void Send(Game.Msg.MsgBase msg)
        {
            Send(new Game.Msg.MsgFrame(new Game.Msg.SendMsgPacket(msg)));
        }

        public void Close()
        {
            m_Client.Close();
        }

        private void ReadLoop()
        {
            byte[] chunk = new byte[16 * 1024];
            try
            {
                while (true)
                {
                    int n = m_Stream.Read(chunk, 0, chunk.Length);
                    if (n <= 0)
                    {
                        break;
                    }
                    m_RecvBuf.insert(m_RecvBuf.size(), new Octets(chunk[..n]));
                    if (!ParseFrames())
                    {
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                if (!(e is System.IO.IOException || e is ObjectDisposedException))
                {
                    World.Log("connection error: " + e);
                }
            }
            Close();
            m_World.Closed(this);
        }

        // Decodes every complete frame, keeps a partial one for the next read; false when a body does not decode.
        private bool ParseFrames()
        {
            m_RecvBuf.position(0);
            while (m_RecvBuf.remain() >= 2)
            {
                m_RecvBuf.Begin();
                uint type, length;
                try
                {
                    type = m_RecvBuf.uncompact_uint32();
                    length = m_RecvBuf.uncompact_uint32();
                }
                catch (Exception)
                {
                    m_RecvBuf.Rollback();
                    break;
                }
                if (m_RecvBuf.remain() < length)
                {
                    m_RecvBuf.Rollback();
                    break;
                }
                Protocol msg = Protocol.GetProtocol(type);
                if (msg == null)
                {
                    World.Log("unknown " + type + " ?");
                    m_RecvBuf.position(m_RecvBuf.position() + (int)length);
                    continue;
                }
                try
                {
                    msg.Decode(m_RecvBuf, length);
                }
                catch (Exception e)
                {
                    World.Log("bad body of " + type + " " + msg.GetType().Name + ": " + e.Message);
                    return false;
                }
                LastBodySize = length;
                m_World.Dispatch(this, msg);
            }
            m_RecvBuf.CommitNow();
            return true;
        }
    }
}
