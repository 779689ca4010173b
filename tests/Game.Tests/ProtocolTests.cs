using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using client.protocol;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class ProtocolTests
    {
        // Registration runs in static Link(), as on the first network use.
        static ProtocolTests()
        {
            RuntimeHelpers.RunClassConstructor(typeof(client.network.Link).TypeHandle);
        }

        private static Octets Text(string s)
        {
            Octets o = new Octets();
            o.replace(Encoding.UTF8.GetBytes(s));
            return o;
        }

        // Reads one frame as Link.ReceiveCallback does; null when the frame is not complete.
        private static Protocol ReadFrame(OctetsStream buf)
        {
            buf.Begin();
            uint type, length;
            try
            {
                type = buf.uncompact_uint32();
                length = buf.uncompact_uint32();
            }
            catch (Exception)
            {
                buf.Rollback();
                if (buf.position() != 0) buf.CommitNow();
                return null;
            }
            if (buf.remain() < length)
            {
                buf.Rollback();
                if (buf.position() != 0) buf.CommitNow();
                return null;
            }
            Protocol msg = Protocol.GetProtocol(type);
            msg.Decode(buf, length);
            return msg;
        }

        private static void Append(OctetsStream buf, byte[] bytes, int offset, int count)
        {
            int size = buf.size();
            Buffer.BlockCopy(bytes, offset, buf.array(), size, count);
            buf.resize(size + count);
        }

        private static PtcG2CRes_GuildInfo GuildInfo()
        {
            PtcG2CRes_GuildInfo res = new PtcG2CRes_GuildInfo();
            res.m_oGuildInfo.m_strGuildName = Text("G\u00e4rten");
            res.m_oGuildInfo.m_dwGuildID = 0x12345678;
            res.m_oGuildInfo.m_btGuildLevel = 7;
            res.m_oGuildInfo.m_wMemberNum = 300;
            res.m_oVecBuild.Add(new GuildBuild { m_btID = 1, m_btlvl = 2 });
            res.m_oVecBuild.Add(new GuildBuild { m_btID = 3, m_btlvl = 4 });
            res.m_oVecPostNum.AddRange(new ushort[] { 1, 500, 65535 });
            return res;
        }

        [Fact]
        public void RequestAndReplyRoundTripThroughFrames()
        {
            PtcC2GReq_Version req = new PtcC2GReq_Version();
            req.m_qwSessionKey = 0x0102030405060708UL;
            req.m_dwRoleID = 99999;

            OctetsStream wire = new OctetsStream(1024 * 512);
            req.Encode(wire);
            GuildInfo().Encode(wire);

            PtcC2GReq_Version req2 = Assert.IsType<PtcC2GReq_Version>(ReadFrame(wire));
            Assert.Equal(req.m_qwSessionKey, req2.m_qwSessionKey);
            Assert.Equal(req.m_dwRoleID, req2.m_dwRoleID);

            PtcG2CRes_GuildInfo res = Assert.IsType<PtcG2CRes_GuildInfo>(ReadFrame(wire));
            Assert.Equal(3166u, res.GetMsgType());
            Assert.Equal("G\u00e4rten", Encoding.UTF8.GetString(res.m_oGuildInfo.m_strGuildName.getBytes()));
            Assert.Equal(0x12345678u, res.m_oGuildInfo.m_dwGuildID);
            Assert.Equal(7, res.m_oGuildInfo.m_btGuildLevel);
            Assert.Equal(300, res.m_oGuildInfo.m_wMemberNum);
            Assert.Equal(new byte[] { 1, 3 }, res.m_oVecBuild.ConvertAll(b => b.m_btID));
            Assert.Equal(new byte[] { 2, 4 }, res.m_oVecBuild.ConvertAll(b => b.m_btlvl));
            Assert.Equal(new List<ushort> { 1, 500, 65535 }, res.m_oVecPostNum);
            Assert.Equal(0, wire.remain());
        }

        [Fact]
        public void TruncatedFrameIsRolledBackUntilTheRestArrives()
        {
            OctetsStream frames = new OctetsStream();
            PtcC2GReq_Version req = new PtcC2GReq_Version();
            req.m_dwRoleID = 7;
            req.Encode(frames);
            int first = frames.size();
            GuildInfo().Encode(frames);
            byte[] all = frames.getBytes();

            // Whole first frame, then one byte of the second frame's 2-byte id.
            OctetsStream buf = new OctetsStream(1024 * 512);
            Append(buf, all, 0, first + 1);
            Assert.IsType<PtcC2GReq_Version>(ReadFrame(buf));
            Assert.Null(ReadFrame(buf));
            Assert.Equal(0, buf.position());
            Assert.Equal(1, buf.size());

            // Header complete, body short by one byte.
            Append(buf, all, first + 1, all.Length - first - 2);
            Assert.Null(ReadFrame(buf));
            Assert.Equal(0, buf.position());
            Assert.Equal(all.Length - first - 1, buf.size());

            Append(buf, all, all.Length - 1, 1);
            PtcG2CRes_GuildInfo res = Assert.IsType<PtcG2CRes_GuildInfo>(ReadFrame(buf));
            Assert.Equal(2, res.m_oVecBuild.Count);
            Assert.Equal(0, buf.remain());
        }
    }
}
