// Stand-in of the game server: listener, the shared state of all accounts and the id -> handler dispatch table.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using client.protocol;

namespace GameServer
{
    public delegate void Handler(World world, Connection conn, Protocol msg);
    // A Game.Msg request of the player in world, its body read through the packet.
    public delegate void MsgHandler(Connection conn, PlayerState role, Game.DynamicPacket body);

    public class World
    {
        public readonly object Lock = new object();
        public readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>();
        public readonly List<Connection> Connections = new List<Connection>();
        public readonly Dictionary<uint, Handler> Handlers = new Dictionary<uint, Handler>();
        public readonly Dictionary<ushort, MsgHandler> MsgHandlers = new Dictionary<ushort, MsgHandler>();
        public uint NextAccountId = 1;
        public uint NextRoleId = 10001;
        public uint NextMailId = 1;

        private TcpListener m_Listener;

        public World()
        {
            // Link's static constructor registers every protocol class once per process (client and server share it).
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(client.network.Link).TypeHandle);
            LoginHandlers.Register(this);
            JobHandlers.Register(this);
            Handlers[Game.Msg.MsgFrame.Id] = JobHandlers.InWorld(DispatchMsg);
            // The job areas' handler classes (Jobs/*Handlers.cs) each register their requests.
            foreach (Type t in typeof(World).Assembly.GetTypes())
            {
                if (t.Namespace == "GameServer.Jobs" && t.Name.EndsWith("Handlers"))
                {
                    t.GetMethod("Register").Invoke(null, new object[] { this });
                }
            }
        }

        public int Port { get { return ((IPEndPoint)m_Listener.LocalEndpoint).Port; } }

        public static long Now()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        public static void Log(string text)
        {
            Console.WriteLine("[GameServer] " + text);
        }

        public void Start(int port)
        {
            m_Listener = new TcpListener(IPAddress.Loopback, port);
            m_Listener.Start();
            Log("listening on 127.0.0.1:" + Port);
            Thread t = new Thread(AcceptLoop) { IsBackground = true, Name = "GameServer accept" };
            t.Start();
        }

        public void Stop()
        {
            m_Listener.Stop();
            lock (Lock)
            {
                foreach (Connection c in Connections.ToArray())
                {
                    c.Close();
                }
            }
        }

        private void AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = m_Listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                Connection conn = new Connection(this, client);
                lock (Lock)
                {
                    Connections.Add(conn);
                }
                conn.Start();
            }
        }

        public void Dispatch(Connection conn, Protocol msg)
        {
            uint id = msg.GetMsgType();
            lock (Lock)
            {
                Handler h;
                if (Handlers.TryGetValue(id, out h))
                {
                    try
                    {
                        h(this, conn, msg);
                        if (conn.CitySightDue)
                        {
                            conn.CitySightDue = false;
                            LoginHandlers.SendSight(conn, LoginHandlers.CityMapId);
                        }
                    }
                    catch (Exception e)
                    {
                        Log("handler of " + id + " " + msg.GetType().Name + " failed: " + e);
                    }
                    return;
                }
                // Fallback for read-only queries of features the stand-in keeps no state for: a request without
                // fields whose name asks for a list or info, answered by its registered reply N+1 with an empty
                // body (every field is optional TLV, so the client reads zeros and empty lists).
                string name = msg.GetType().Name;
                Protocol reply = Protocol.GetProtocol(id + 1);
                if (reply != null && conn.LastBodySize == 0 && name.StartsWith("PtcC2GReq_")
                    && (name.EndsWith("List") || name.EndsWith("Info")) && reply.GetType().Name.StartsWith("PtcG2CRes_"))
                {
                    conn.Send(reply);
                    return;
                }
                Log("unhandled " + id + " " + name);
            }
        }

        // The Game.Msg family, one message in a MsgFrame: to its handler by type.
        private void DispatchMsg(Connection conn, PlayerState role, Protocol frame)
        {
            Game.Msg.MsgDynamic msg = ((Game.Msg.MsgFrame)frame).ToMsg();
            MsgHandler h;
            if (MsgHandlers.TryGetValue(msg.GetMsgType(), out h))
            {
                h(conn, role, new Game.DynamicPacket(msg.Buffer));
                return;
            }
            Log("unhandled Game.Msg " + msg.GetMsgType());
        }

        public void Closed(Connection conn)
        {
            lock (Lock)
            {
                Connections.Remove(conn);
                if (conn.Role != null && conn.Role.Online == conn)
                {
                    if (conn.InWorld)
                    {
                        Jobs.WorldHandlers.LeaveSight(conn);
                    }
                    conn.Role.Online = null;
                    conn.Role.LogoutTime = (uint)Now();
                    Jobs.SocialHandlers.TellOnline(this, conn.Role, false);
                }
            }
        }

        public PlayerState FindRole(uint roleId)
        {
            foreach (Account a in Accounts.Values)
            {
                PlayerState p = a.Roles.Find(r => r.RoleId == roleId);
                if (p != null)
                {
                    return p;
                }
            }
            return null;
        }

        public PlayerState FindRole(string name)
        {
            foreach (Account a in Accounts.Values)
            {
                PlayerState p = a.Roles.Find(r => r.Name == name && !r.Deleted);
                if (p != null)
                {
                    return p;
                }
            }
            return null;
        }
    }
}
