/*
 * Carries one skill entry as tagged fields 1 to 3: a 16-bit skill ID, a byte level and a 64-bit
 * cooldown value. decode reads headers within the given size, stores the three known fields, skips
 * unknown ones by type code, and throws if it overran the size.
 */
using System;

namespace client.protocol
{
    public class SkillData : Marshal
    {
        public UInt16 m_wSkillID;
        public byte m_btlevel;
        /// <summary>
        /// Sent with a CT_UINT64 type and read back as an unsigned long, so the full 64-bit range
        /// survives.
        /// </summary>
        public UInt64 m_qwColdDownTime;
        public override Marshal clone()
        {
            // Yields a fresh, zeroed entry rather than a copy.
            return new SkillData();
        }
        public override OctetsStream encode(OctetsStream os)
        {
            os.pushdatatype(1, (sbyte)DataType.CT_UINT16);
            os.marshal(m_wSkillID);
            os.pushdatatype(2, (sbyte)DataType.CT_UINT8);
            os.marshal(m_btlevel);
            os.pushdatatype(3, (sbyte)DataType.CT_UINT64);
            os.marshal(m_qwColdDownTime);
            return os;
        }
        /// <summary>
        /// Consumes exactly uSize bytes from the current stream position.
        /// </summary>
        public override OctetsStream decode(OctetsStream os, UInt32 uSize)
        {
            int nPos = os.position();
            while (os.position() - nPos < uSize)
            {
                UInt32 uID = 0xFFFFFFFF;
                byte cType = 0xFF;
                os.popdatatype(ref uID, ref cType);
                switch (uID)
                {
                    case 1:
                        m_wSkillID = os.unmarshal_ushort();
                        break;
                    case 2:
                        m_btlevel = os.unmarshal_byte();
                        break;
                    case 3:
                        m_qwColdDownTime = os.unmarshal_ulong();
                        break;
                    // Fields other than 1 to 3 are skipped by their width or, for types without a
                    // fixed width, by a 16-bit length prefix.
                    default:
                        switch (cType)
                        {
                            case (byte)DataType.CT_1OCTETS:
                                os.pop_data(sizeof(byte));
                                break;
                            case (byte)DataType.CT_2OCTETS:
                                os.pop_data(sizeof(UInt16));
                                break;
                            case (byte)DataType.CT_4OCTETS:
                                os.pop_data(sizeof(UInt32));
                                break;
                            case (byte)DataType.CT_8OCTETS:
                                os.pop_data(sizeof(UInt64));
                                break;
                            case (byte)DataType.CT_COMPACT_SINT32:
                                os.uncompact_sint32();
                                break;
                            case (byte)DataType.CT_COMPACT_UINT32:
                                os.uncompact_uint32();
                                break;
                            case (byte)DataType.CT_COMPACT_SINT64:
                                os.uncompact_sint64();
                                break;
                            default:
                                {
                                    UInt16 uLength = os.unmarshal_ushort();
                                    os.pop_data(uLength);
                                }
                                break;
                        }
                        break;
                }
            }
            // A field that ran past uSize trips this check.
            if (os.position() - nPos != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
