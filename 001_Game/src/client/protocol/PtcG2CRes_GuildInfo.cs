/*
 * Carries a guild's state: a ClientGuildData record under tag 1, a list of GuildBuild under tag 2,
 * and a list of ushort under tag 3. Proccess passes it to
 * Game.Logic.RoleGuild.Instance.OnMsgServerGuildInfo. All three fields are written with type code
 * 7, which the skip path reads as a ushort length followed by a body. unmarshal fills the existing
 * objects in place and checks the consumed size against uSize.
 */
namespace client.protocol
{
    using System;
    using System.Collections.Generic;

    public class PtcG2CRes_GuildInfo : Protocol
    {
        /// <summary>
        /// These objects are created with the instance and filled by os.unmarshal rather than
        /// replaced. clone makes a new instance, so its objects start empty.
        /// </summary>
        public ClientGuildData m_oGuildInfo = new ClientGuildData();
        public List<GuildBuild> m_oVecBuild = new List<GuildBuild>();
        public List<ushort> m_oVecPostNum = new List<ushort>();

        public PtcG2CRes_GuildInfo() : base(0xc5e)
        {
        }

        public override Protocol clone()
        {
            return new PtcG2CRes_GuildInfo();
        }

        public override OctetsStream marshal(OctetsStream os)
        {
            // All three fields use type code 7, so a reader that lacks any of these tags can still
            // skip them by their length prefix.
            os.pushdatatype(1, 7);
            os.marshal(this.m_oGuildInfo);
            os.pushdatatype(2, 7);
            os.marshal<GuildBuild>(this.m_oVecBuild);
            os.pushdatatype(3, 7);
            os.marshal(this.m_oVecPostNum);
            return os;
        }

        public override void Proccess()
        {
            Game.Logic.RoleGuild.Instance.OnMsgServerGuildInfo(this);
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int num = os.position();
            while ((os.position() - num) < uSize)
            {
                uint maxValue = 0xffffffff;
                byte num4 = 0xff;
                os.popdatatype(ref maxValue, ref num4);
                ushort num3;
                uint num5 = maxValue;
                switch (num5)
                {
                    case 1:
                        // The record is decoded into the existing m_oGuildInfo, not into a new
                        // object.
                        os.unmarshal(this.m_oGuildInfo);
                        continue;

                    case 2:
                        os.unmarshal<GuildBuild>(this.m_oVecBuild);
                        continue;

                    case 3:
                        os.unmarshal(this.m_oVecPostNum);
                        continue;
                }
                // This is reached only for tags other than 1 to 3.
                byte num6 = num4;
                switch (num6)
                {
                    case 0:
                        os.pop_data(1);
                        continue;

                    case 1:
                        os.pop_data(2);
                        continue;

                    case 2:
                        os.pop_data(4);
                        continue;

                    case 3:
                        os.pop_data(8);
                        continue;

                    case 4:
                        os.uncompact_sint32();
                        continue;

                    case 5:
                        os.uncompact_uint32();
                        continue;

                    case 6:
                        os.uncompact_sint64();
                        continue;
                }
                // The two-byte length comes first, and then exactly that many bytes are dropped.
                num3 = os.unmarshal_ushort();
                os.pop_data(num3);
            }
            // This throws whenever the consumed count differs from uSize, including when it goes
            // past the end.
            if ((os.position() - num) != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
