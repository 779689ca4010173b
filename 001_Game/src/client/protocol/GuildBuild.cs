/*
 * Pairs a guild building ID with its level, each one byte, in the tagged field format. encode
 * writes two tags with type code 0, which marks a one-byte value. decode reads tag/type pairs
 * until uSize bytes are consumed, filling known tags and skipping the rest. A repeated tag
 * overwrites the earlier value, and a record without tag 2 leaves m_btlvl unchanged.
 */
using System;
using System.Runtime.InteropServices;

namespace client.protocol
{
    public class GuildBuild : Marshal
    {
        public override Marshal clone()
        {
            return new GuildBuild();
        }

        public override OctetsStream encode(OctetsStream os)
        {
            os.pushdatatype(1, 0);
            os.marshal(this.m_btID);
            os.pushdatatype(2, 0);
            os.marshal(this.m_btlvl);
            return os;
        }

        public override OctetsStream decode(OctetsStream os, uint uSize)
        {
            int num3 = os.position();
            // The loop counts bytes consumed, not tags, so uSize must be the exact byte length of
            // this record.
            while ((os.position() - num3) < uSize)
            {
                uint num = uint.MaxValue;
                byte num2 = 0xff;
                os.popdatatype(ref num, ref num2);
                switch (num)
                {
                    case 1:
                        this.m_btID = os.unmarshal_byte();
                        break;

                    case 2:
                        this.m_btlvl = os.unmarshal_byte();
                        break;

                    default:
                        // Unknown tags are skipped by width: code 0 is one byte, 1 two, 2 four and
                        // 3 eight. Codes 4 to 6 are compact integers of variable length, and any
                        // other code is a ushort length followed by its payload.
                        switch (num2)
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

                            default:
                            {
                                UInt16 len = os.unmarshal_ushort();
                                os.pop_data(len);
                                break;
                            }
                        }
                        break;
                }
            }
            if ((os.position() - num3) != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }

        public byte m_btID;
        public byte m_btlvl;
    }
}
