using System;
using System.Text;
using client.protocol;
using Xunit;

namespace Game.Tests
{
    public class ProtocolStructTests
    {
        private static ClientRoleInfo Role()
        {
            ClientRoleInfo role = new ClientRoleInfo();
            role.m_oCreateInfo.m_strName.replace(Encoding.UTF8.GetBytes("Ann\u00e9e"));
            role.m_oCreateInfo.m_btProfession = 3;
            role.m_oCreateInfo.m_dwBirthday = 20150210;
            role.m_dwRoleID = 0x12345678;
            role.m_wLevel = 65535;
            role.m_btIsDel = 1;
            role.m_dwRaidCoupons = 300;
            return role;
        }

        [Fact]
        public void NestedStructRoundTripsThroughItsOwnEncodeAndDecode()
        {
            OctetsStream os = new OctetsStream();
            Role().encode(os);
            int size = os.size();

            ClientRoleInfo back = new ClientRoleInfo();
            back.decode(os, (uint)size);

            Assert.Equal(size, os.position());
            Assert.Equal("Ann\u00e9e", Encoding.UTF8.GetString(back.m_oCreateInfo.m_strName.getBytes()));
            Assert.Equal(3, back.m_oCreateInfo.m_btProfession);
            Assert.Equal(20150210u, back.m_oCreateInfo.m_dwBirthday);
            Assert.Equal(0x12345678u, back.m_dwRoleID);
            Assert.Equal(65535, back.m_wLevel);
            Assert.Equal(1, back.m_btIsDel);
            Assert.Equal(300u, back.m_dwRaidCoupons);
        }

        [Fact]
        public void TruncatedStructThrowsInsteadOfReadingPastTheData()
        {
            OctetsStream os = new OctetsStream();
            Role().encode(os);
            byte[] all = os.getBytes();
            OctetsStream cut = new OctetsStream();
            cut.replace(all[..(all.Length - 3)]);

            Assert.ThrowsAny<Exception>(() => new ClientRoleInfo().decode(cut, (uint)all.Length));
        }
    }
}
