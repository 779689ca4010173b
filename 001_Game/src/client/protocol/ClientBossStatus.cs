/*
 * Serializes one boss's status record in a tagged field format, where each field is written as an
 * ID-and-type header followed by its value. Decoding reads headers until the declared byte size is
 * consumed, fills the known field IDs 1 to 6, and skips unknown IDs by their type, so extra fields
 * from the sender are passed over. A read that runs past the declared size raises an exception.
 */
using System;

namespace client.protocol
{
    public class ClientBossStatus : Marshal
    {
        public uint m_dwBossID;
        public sbyte m_cStatus;
        public Octets m_strMasterName = new Octets();
        public uint m_dwTimeLeft;
        public float m_fLeftHpPercent;
        public uint m_dwEctypeTimeLeft;
        /// <summary>
        /// Returns a new, empty instance, not a copy of this one's fields.
        /// </summary>
        public override Marshal clone()
        {
            return new ClientBossStatus();
        }
        /// <summary>
        /// Fields are written in ID order, but the decoder matches by ID, so reading does not
        /// depend on that order.
        /// </summary>
        public override OctetsStream encode(OctetsStream os)
        {
            os.pushdatatype(1, (sbyte)DataType.CT_UINT32);
            os.marshal(m_dwBossID);
            os.pushdatatype(2, (sbyte)DataType.CT_UINT8);
            os.marshal(m_cStatus);
            os.pushdatatype(3, (sbyte)DataType.CT_OCTETS);
            os.marshal(m_strMasterName);
            os.pushdatatype(4, (sbyte)DataType.CT_UINT32);
            os.marshal(m_dwTimeLeft);
            os.pushdatatype(5, (sbyte)DataType.CT_UINT32);
            os.marshal(m_fLeftHpPercent);
            os.pushdatatype(6, (sbyte)DataType.CT_UINT32);
            os.marshal(m_dwEctypeTimeLeft);
            return os;
        }
        /// <summary>
        /// uSize is the byte length of this record's body; decoding starts at the stream's current
        /// position.
        /// </summary>
        public override OctetsStream decode(OctetsStream os, UInt32 uSize)
        {
            int nPos = os.position();
            // Fields missing from the stream keep their current values.
            while (os.position() - nPos < uSize)
            {
                UInt32 uID = 0xFFFFFFFF;
                byte cType = 0xFF;
                os.popdatatype(ref uID, ref cType);
                switch (uID)
                {
                    case 1:
                        m_dwBossID = os.unmarshal_uint();
                        break;
                    case 2:
                        // The byte is reinterpreted as signed, so 255 becomes -1.
                        m_cStatus = (sbyte)os.unmarshal_byte();
                        break;
                    case 3:
                        os.unmarshal(m_strMasterName);
                        break;
                    case 4:
                        m_dwTimeLeft = os.unmarshal_uint();
                        break;
                    case 5:
                        m_fLeftHpPercent = os.unmarshal_float();
                        break;
                    case 6:
                        m_dwEctypeTimeLeft = os.unmarshal_uint();
                        break;
                    // Unknown IDs are skipped using the type code: fixed widths of 1, 2, 4 or 8
                    // bytes are popped, compact integers are read and discarded, and any other
                    // type is treated as a 16-bit length followed by that many bytes.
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
            // The loop stops once at least uSize bytes have been read, so this fires only when the
            // last field overran the boundary.
            if (os.position() - nPos != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
