/*
 * Packs a pet's attack, defense, max HP, break and two ID values as six unsigned 32-bit tagged
 * fields. Decoding reads headers until the declared byte size is used up, stores fields 1 to 6 by
 * ID, skips unknown fields by type, and throws if the last read crossed the size.
 */
using System;

namespace client.protocol
{
    public class PetAttr : Marshal
    {
        /// <summary>
        /// All six attributes share one width, so each one is tagged CT_UINT32.
        /// </summary>
        public uint m_dwAttack;
        public uint m_dwDefense;
        public uint m_dwHPMax;
        public uint m_dwBreak;
        public uint m_dwCsvID;
        public uint m_dwID;
        /// <summary>
        /// A new default instance with all six values at zero; fields are not copied.
        /// </summary>
        public override Marshal clone()
        {
            return new PetAttr();
        }
        /// <summary>
        /// Writes the fields in ID order 1 to 6, each preceded by its header.
        /// </summary>
        public override OctetsStream encode(OctetsStream os)
        {
            os.pushdatatype(1, (sbyte)DataType.CT_UINT32);
            os.marshal(m_dwAttack);
            os.pushdatatype(2, (sbyte)DataType.CT_UINT32);
            os.marshal(m_dwDefense);
            os.pushdatatype(3, (sbyte)DataType.CT_UINT32);
            os.marshal(m_dwHPMax);
            os.pushdatatype(4, (sbyte)DataType.CT_UINT32);
            os.marshal(m_dwBreak);
            os.pushdatatype(5, (sbyte)DataType.CT_UINT32);
            os.marshal(m_dwCsvID);
            os.pushdatatype(6, (sbyte)DataType.CT_UINT32);
            os.marshal(m_dwID);
            return os;
        }
        /// <summary>
        /// Reads uSize bytes of body from the stream's current position.
        /// </summary>
        public override OctetsStream decode(OctetsStream os, UInt32 uSize)
        {
            int nPos = os.position();
            while (os.position() - nPos < uSize)
            {
                UInt32 uID = 0xFFFFFFFF;
                byte cType = 0xFF;
                os.popdatatype(ref uID, ref cType);
                // Matching is by ID, so fields may arrive in any order, and absent ones keep their
                // old values.
                switch (uID)
                {
                    case 1:
                        m_dwAttack = os.unmarshal_uint();
                        break;
                    case 2:
                        m_dwDefense = os.unmarshal_uint();
                        break;
                    case 3:
                        m_dwHPMax = os.unmarshal_uint();
                        break;
                    case 4:
                        m_dwBreak = os.unmarshal_uint();
                        break;
                    case 5:
                        m_dwCsvID = os.unmarshal_uint();
                        break;
                    case 6:
                        m_dwID = os.unmarshal_uint();
                        break;
                    // For unknown IDs it skips 1, 2, 4 or 8 bytes for fixed types, reads and drops
                    // compact integers, or reads a 16-bit length and skips that many bytes.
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
            // Throws if decoding ended past the uSize boundary.
            if (os.position() - nPos != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
