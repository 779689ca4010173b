/*
 * Carries a single result code for an invite reward request and passes it to
 * Game.Logic.RoleInviteCode.singleton.OnServerResForAccAward. The result travels under tag 1 as a
 * compact signed 32-bit integer (type code 4), not as a fixed-width value. unmarshal reads tagged
 * entries up to uSize bytes, keeps tag 1, drops the others by their type code, and throws if the
 * total does not match.
 */
namespace client.protocol
{
    using System;

    public class PtcG2CRes_GetInviteNumReward : Protocol
    {
        /// <summary>
        /// Any int that comes out of the stream is cast to EMsgResult without checking, even one
        /// with no named member.
        /// </summary>
        public EMsgResult m_nResult;

        public PtcG2CRes_GetInviteNumReward() : base(0x16094)
        {
        }

        public override Protocol clone()
        {
            return new PtcG2CRes_GetInviteNumReward();
        }

        public override OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, 4);
            // The enum is converted to int so it can be written in the compact signed form.
            int value = (int) this.m_nResult;
            os.compact_sint32(value);
            return os;
        }

        public override void Proccess()
        {
            Game.Logic.RoleInviteCode.singleton.OnServerResForAccAward(this);
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int num = os.position();
            while ((os.position() - num) < uSize)
            {
                uint maxValue = 0xffffffff;
                byte num5 = 0xff;
                os.popdatatype(ref maxValue, ref num5);
                int num2;
                ushort num3;
                uint num4 = maxValue;
                // Only tag 1 is known. After decoding it, the if-branch falls through to the next
                // pass of the loop, while the else-branch skips the unknown value.
                if (num4 == 1L)
                {
                    num2 = os.uncompact_sint32();
                    this.m_nResult = (EMsgResult) num2;
                }
                else
                {
                    byte num6 = num5;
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
                    // Type codes 7 and up are length-prefixed, so a ushort gives the number of
                    // bytes to drop.
                    num3 = os.unmarshal_ushort();
                    os.pop_data(num3);
                }
            }
            // A repeated tag 1 is legal here; the last one read wins.
            if ((os.position() - num) != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
