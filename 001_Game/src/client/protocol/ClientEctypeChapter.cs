/*
 * Holds one chapter entry's state as tagged fields 1 to 6: level, mode, star, unlock and
 * daily-count values, plus a list of brief item records. The list is written with a vector type
 * code and read back through the stream's list unmarshal, which decodes its ClientItemBrief
 * elements. Unknown field IDs are skipped by type, and the whole body must end exactly at the
 * given size or an exception is thrown.
 */
using System;
using System.Collections.Generic;

namespace client.protocol
{
    public class ClientEctypeChapter : Marshal
    {
        public byte m_btLevel;
        public byte m_btMode;
        public byte m_btStar;
        /// <summary>
        /// Created empty here so both encode and decode can use it without a null check.
        /// </summary>
        public List<ClientItemBrief> m_oVecItem = new List<ClientItemBrief>();
        public byte m_btUnLock;
        public UInt16 m_wDayTimes;
        /// <summary>
        /// The new instance has an empty item list and zeroed fields.
        /// </summary>
        public override Marshal clone()
        {
            return new ClientEctypeChapter();
        }
        public override OctetsStream encode(OctetsStream os)
        {
            os.pushdatatype(1, (sbyte)DataType.CT_UINT8);
            os.marshal(m_btLevel);
            os.pushdatatype(2, (sbyte)DataType.CT_UINT8);
            os.marshal(m_btMode);
            os.pushdatatype(3, (sbyte)DataType.CT_UINT8);
            os.marshal(m_btStar);
            // The list goes out as one vector field; how its elements are encoded is left to the
            // stream.
            os.pushdatatype(4, (sbyte)DataType.CT_VECTOR);
            os.marshal(m_oVecItem);
            os.pushdatatype(5, (sbyte)DataType.CT_UINT8);
            os.marshal(m_btUnLock);
            os.pushdatatype(6, (sbyte)DataType.CT_UINT16);
            os.marshal(m_wDayTimes);
            return os;
        }
        /// <summary>
        /// Starts at the current stream position and consumes exactly uSize bytes.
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
                        m_btLevel = os.unmarshal_byte();
                        break;
                    case 2:
                        m_btMode = os.unmarshal_byte();
                        break;
                    case 3:
                        m_btStar = os.unmarshal_byte();
                        break;
                    case 4:
                        // Reads into the existing list instance rather than assigning a new one.
                        os.unmarshal(m_oVecItem);
                        break;
                    case 5:
                        m_btUnLock = os.unmarshal_byte();
                        break;
                    case 6:
                        // A 16-bit field, so values run from 0 to 65535.
                        m_wDayTimes = os.unmarshal_ushort();
                        break;
                    // Other IDs are stepped over: fixed-size types by width, compact integers by
                    // reading them, and anything else by a 16-bit length prefix.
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
            // Throws when the last field ended beyond uSize.
            if (os.position() - nPos != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
