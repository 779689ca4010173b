/*
 * Carries one damage exchange between an attacker and a target, made up of two IDs and two hurt
 * amounts, encoded as tagged fields with IDs 1 to 4. decode walks headers within the given byte
 * size, reads the four known fields, skips others by type, and throws if it read beyond that size.
 */
using System;

namespace client.protocol
{
    public class ClientDamage : Marshal
    {
        public uint m_dwAttackID;
        /// <summary>
        /// Signed, but sent as an unsigned 32-bit field; see decode.
        /// </summary>
        public int m_nAttackHurt;
        public uint m_dwtargetID;
        public int m_nTargetHurt;
        /// <summary>
        /// Produces a blank object with all four fields at zero.
        /// </summary>
        public override Marshal clone()
        {
            return new ClientDamage();
        }
        public override OctetsStream encode(OctetsStream os)
        {
            os.pushdatatype(1, (sbyte)DataType.CT_UINT32);
            os.marshal(m_dwAttackID);
            os.pushdatatype(2, (sbyte)DataType.CT_UINT32);
            os.marshal(m_nAttackHurt);
            os.pushdatatype(3, (sbyte)DataType.CT_UINT32);
            os.marshal(m_dwtargetID);
            os.pushdatatype(4, (sbyte)DataType.CT_UINT32);
            os.marshal(m_nTargetHurt);
            return os;
        }
        /// <summary>
        /// Reads from the stream's current position until uSize bytes past it are consumed.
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
                        m_dwAttackID = os.unmarshal_uint();
                        break;
                    case 2:
                        // The unsigned value is reinterpreted as signed in the default unchecked
                        // context, so 4294967295 becomes -1 and negative amounts survive the round
                        // trip.
                        m_nAttackHurt = (int)os.unmarshal_uint();
                        break;
                    case 3:
                        m_dwtargetID = os.unmarshal_uint();
                        break;
                    case 4:
                        m_nTargetHurt = (int)os.unmarshal_uint();
                        break;
                    // Skips any field ID this class does not know, using only its type code to
                    // find where the field ends.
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
            // Reading past uSize means the size or a field header did not match, and decoding is
            // aborted.
            if (os.position() - nPos != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
