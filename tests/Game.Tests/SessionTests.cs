using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using client.protocol;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class SessionTests
    {
        private static readonly Assembly GameAsm = typeof(GamePortal).Assembly;

        // Game.Session and Game.Platform.Interface are internal: reached by reflection.
        private static object Session()
        {
            Type platform = GameAsm.GetType("Game.Platform.Interface");
            if (platform.GetProperty("Instance").GetValue(null) == null)
                platform.GetMethod("Create").Invoke(null, null);
            return GameAsm.GetType("Game.Session").GetProperty("Instance").GetValue(null);
        }

        private static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, args.Select(a => a.GetType()).ToArray()).Invoke(o, args);
        }

        private static uint ReadCompact(Stream s)
        {
            int b = s.ReadByte();
            if (b < 0) throw new EndOfStreamException();
            int more = b < 0x80 ? 0 : b < 0xC0 ? 1 : b < 0xE0 ? 3 : 4;
            uint v = b < 0x80 ? (uint)b : b < 0xC0 ? (uint)(b & 0x3F) : b < 0xE0 ? (uint)(b & 0x1F) : 0;
            for (int i = 0; i < more; i++) v = (v << 8) | (uint)s.ReadByte();
            return v;
        }

        private static uint ReadFrame(Stream s)
        {
            uint id = ReadCompact(s);
            s.ReadExactly(new byte[ReadCompact(s)]);
            return id;
        }

        private static (TcpListener, NetworkStream, object) Connect()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            object session = Session();
            Call(session, "Connect", "127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
            NetworkStream s = listener.AcceptTcpClient().GetStream();
            s.ReadTimeout = 5000;
            return (listener, s, session);
        }

        [Fact]
        public void VersionReplyRunsLoginHandler()
        {
            var (listener, s, session) = Connect();
            using (listener.Server)
            {
                // Login.ConnectCallback sends PtcC2GReq_Version on connect.
                Assert.Equal(1001u, ReadFrame(s));

                OctetsStream reply = new OctetsStream();
                new PtcG2CRes_Version { m_dwVersion = 2015021009u, m_bNeedSign = true }.Encode(reply);
                s.Write(reply.array(), 0, reply.size());

                int handled = 0;
                for (int i = 0; i < 200 && handled == 0; i++, Thread.Sleep(10))
                    handled = (int)Call(session, "ProcessMsg");
                Assert.Equal(1, handled);
                // Login.OnMsgServerVersion answers an accepted version with ChickResourcesVersion.
                Assert.Equal(6788u, ReadFrame(s));
                Call(session, "CloseSocket", false);
            }
        }

        [Fact]
        public void HeartbeatLossClosesSocket()
        {
            var (listener, s, session) = Connect();
            using (listener.Server)
            {
                Assert.Equal(1001u, ReadFrame(s));
                Call(session, "ForbidReconnect");
                int heartbeats = 0;
                for (int i = 0; i < 30 && (bool)Call(session, "IsConnected"); i++)
                {
                    HostLoop.Frame(1f);
                    Call(session, "Update");
                    Thread.Sleep(20);
                }
                Assert.False((bool)Call(session, "IsConnected"));
                try { while (true) if (ReadFrame(s) == 3011u) heartbeats++; }
                catch (EndOfStreamException) { }
                catch (IOException) { }
                Assert.Equal(6, heartbeats);
            }
        }
    }
}
