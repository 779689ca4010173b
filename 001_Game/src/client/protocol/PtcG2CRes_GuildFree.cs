/*
 * Carries the result of a guild action together with a player id, and passes both to
 * Game.Logic.RoleGuild.Instance.OnMsgGuildUnGap. The result goes under tag 1 as a compact signed
 * int (type code 4), and the id goes under tag 2 as a uint (code 2). unmarshal uses one switch on
 * the tag with a nested switch on the type code for unknown tags. Its end-of-body check is the
 * same as in the other messages.
 */
namespace client.protocol
{
    using System;

    public class PtcG2CRes_GuildFree : Protocol
    {
        public uint m_dwPlayerID;
        /// <summary>
        /// Decoded with an unchecked int-to-enum cast, so values outside EMsgResult's members are
        /// kept as they are.
        /// </summary>
        public EMsgResult m_nResult;

        public PtcG2CRes_GuildFree() : base(0x18ea)
        {
        }

        public override Protocol clone()
        {
            return new PtcG2CRes_GuildFree();
        }

        /// <summary>
        /// Tag 1 is written before tag 2, though unmarshal does not depend on that order.
        /// </summary>
        public override OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, 4);
            int value = (int) this.m_nResult;
            os.compact_sint32(value);
            os.pushdatatype(2, 2);
            os.marshal(this.m_dwPlayerID);
            return os;
        }

        public override void Proccess()
        {
            Game.Logic.RoleGuild.Instance.OnMsgGuildUnGap(this);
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
                // It uses break where the other messages use continue, with the same effect: every
                // case leaves the switch and the while condition is checked again.
                switch (maxValue)
                {
                    case 1:
                        num2 = os.uncompact_sint32();
                        this.m_nResult = (EMsgResult) num2;
                        break;

                    case 2:
                        this.m_dwPlayerID = os.unmarshal_uint();
                        break;

                    default:
                    {
                        byte num6 = num5;
                        switch (num6)
                        {
                            case 0:
                                os.pop_data(1);
                                break;

                            case 1:
                                os.pop_data(2);
                                break;

                            case 2:
                                os.pop_data(4);
                                break;

                            case 3:
                                os.pop_data(8);
                                break;

                            case 4:
                                os.uncompact_sint32();
                                break;

                            case 5:
                                os.uncompact_uint32();
                                break;

                            case 6:
                                os.uncompact_sint64();
                                break;

                            // Any type code not handled above is read as a ushort length followed
                            // by that many bytes, so unknown composite fields are stepped over
                            // whole.
                            default:
                                num3 = os.unmarshal_ushort();
                                os.pop_data(num3);
                                break;
                        }
                        break;
                    }
                }
            }
            // Reading past uSize means the last field crossed the message boundary.
            if ((os.position() - num) != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
