/*
 * Encodes one guild application entry as tagged fields 1 to 6: the applicant's name as an octet
 * string, ID, level, profession, a time value and fight power. The decoder reads headers until the
 * given byte size is consumed, fills the six known fields by ID, skips anything else by type code,
 * and throws if it overruns the size.
 */
using System;

namespace client.protocol
{
    public class GuildApplyInfo : Marshal
    {
        /// <summary>
        /// Allocated up front because decode reads into this object rather than replacing it.
        /// </summary>
        public Octets m_strName = new Octets();
        public uint m_dwID;
        /// <summary>
        /// Level is 16-bit here, so values up to 65535 fit.
        /// </summary>
        public UInt16 m_wLevel;
        public byte m_btProfession;
        public uint m_dwtime;
        public uint m_dwFightPower;
        /// <summary>
        /// Gives a fresh, empty record; none of this instance's values are carried over.
        /// </summary>
        public override Marshal clone()
        {
            return new GuildApplyInfo();
        }
        public override OctetsStream encode(OctetsStream os)
        {
            os.pushdatatype(1, (sbyte)DataType.CT_OCTETS);
            os.marshal(m_strName);
            os.pushdatatype(2, (sbyte)DataType.CT_UINT32);
            os.marshal(m_dwID);
            os.pushdatatype(3, (sbyte)DataType.CT_UINT16);
            os.marshal(m_wLevel);
            os.pushdatatype(4, (sbyte)DataType.CT_UINT8);
            os.marshal(m_btProfession);
            os.pushdatatype(5, (sbyte)DataType.CT_UINT32);
            os.marshal(m_dwtime);
            os.pushdatatype(6, (sbyte)DataType.CT_UINT32);
            os.marshal(m_dwFightPower);
            return os;
        }
        /// <summary>
        /// Decodes a body of exactly uSize bytes from the current position.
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
                        // Fills the existing name buffer in place.
                        os.unmarshal(m_strName);
                        break;
                    case 2:
                        m_dwID = os.unmarshal_uint();
                        break;
                    case 3:
                        m_wLevel = os.unmarshal_ushort();
                        break;
                    case 4:
                        m_btProfession = os.unmarshal_byte();
                        break;
                    case 5:
                        m_dwtime = os.unmarshal_uint();
                        break;
                    case 6:
                        m_dwFightPower = os.unmarshal_uint();
                        break;
                    // Field IDs other than 1 to 6 are consumed by type so that the next header
                    // lines up.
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
            // Overrunning uSize aborts the decode with an exception.
            if (os.position() - nPos != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
