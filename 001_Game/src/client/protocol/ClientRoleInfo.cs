/*
 * Describes one character entry as a nested ClientCreateInfo plus seven scalar fields: ID, level,
 * a time value, a deletion byte, logout time, dress ID and a coupon count. These are converted to
 * and from an OctetsStream using tags 1–8. encode writes a tag and wire type before each value.
 * decode reads headers until exactly uSize bytes past its start have been used. For tag 1 it hands
 * off to the nested object's own decoding, and for tags 2–8 it reads a scalar whose width matches
 * what encode wrote. Unknown tags are stepped over, and a size mismatch throws.
 */
using System;
namespace client.protocol
{
    public class ClientRoleInfo : Marshal
    {
        /// <summary>
        /// decode fills this existing object in place and does not create a new one, so it has to
        /// exist before decoding.
        /// </summary>
        public ClientCreateInfo m_oCreateInfo = new ClientCreateInfo();
        public uint m_dwRoleID = new uint();
        public ushort m_wLevel = new ushort();
        public uint m_dwLeftTime = new uint();
        public byte m_btIsDel = new byte();
        public uint m_dwLogoutTime = new uint();
        public ushort m_wDressID = new ushort();
        public uint m_dwRaidCoupons = new uint();
        public override Marshal clone()
        {
            return new ClientRoleInfo();
        }
        public override OctetsStream encode(OctetsStream os)
        {
            // The nested object is tagged OCTETS. Every other tag's wire type must agree with the
            // width decode reads: UINT16 for the ushort fields, UINT8 for the byte and UINT32 for
            // the uint fields.
            os.pushdatatype(1, (byte)MarshalWireType.OCTETS);
            os.marshal(this.m_oCreateInfo);
            os.pushdatatype(2, (byte)MarshalWireType.UINT32);
            os.marshal(this.m_dwRoleID);
            os.pushdatatype(3, (byte)MarshalWireType.UINT16);
            os.marshal(this.m_wLevel);
            os.pushdatatype(4, (byte)MarshalWireType.UINT32);
            os.marshal(this.m_dwLeftTime);
            // A one-byte field is tagged UINT8 so that a reader skipping tag 5 pops exactly 1
            // byte.
            os.pushdatatype(5, (byte)MarshalWireType.UINT8);
            os.marshal(this.m_btIsDel);
            os.pushdatatype(6, (byte)MarshalWireType.UINT32);
            os.marshal(this.m_dwLogoutTime);
            os.pushdatatype(7, (byte)MarshalWireType.UINT16);
            os.marshal(this.m_wDressID);
            os.pushdatatype(8, (byte)MarshalWireType.UINT32);
            os.marshal(this.m_dwRaidCoupons);
            return os;
        }
        public override OctetsStream decode(OctetsStream os, uint uSize)
        {
            // Start of this body. uSize bytes counted from here make up the whole role entry,
            // including the nested object's bytes.
            int pos = os.position();
            while (os.position() - pos < uSize)
            {
                uint uTag = uint.MaxValue;
                byte btType = 255;
                ushort uUnknowSize;
                os.popdatatype(ref uTag, ref btType);
                switch (uTag)
                {
                    case 1:
                        // The nested object's bytes are read into the existing m_oCreateInfo
                        // instance and not into a new one.
                        os.unmarshal(this.m_oCreateInfo);
                        break;
                    case 2:
                        m_dwRoleID = os.unmarshal_uint();
                        break;
                    case 3:
                        m_wLevel = os.unmarshal_ushort();
                        break;
                    case 4:
                        m_dwLeftTime = os.unmarshal_uint();
                        break;
                    case 5:
                        m_btIsDel = os.unmarshal_byte();
                        break;
                    case 6:
                        m_dwLogoutTime = os.unmarshal_uint();
                        break;
                    case 7:
                        m_wDressID = os.unmarshal_ushort();
                        break;
                    case 8:
                        m_dwRaidCoupons = os.unmarshal_uint();
                        break;
                    // Skip path for tags this class does not handle. For an OCTETS-typed or other
                    // non-scalar unknown field, a ushort length such as 5 is read first and then 5
                    // more bytes are popped.
                    default:
                        switch (btType)
                        {
                            case (byte)MarshalWireType.UINT8:
                                os.pop_data(1);
                                break;
                            case (byte)MarshalWireType.UINT16:
                                os.pop_data(2);
                                break;
                            case (byte)MarshalWireType.UINT32:
                                os.pop_data(4);
                                break;
                            case (byte)MarshalWireType.UINT64:
                                os.pop_data(8);
                                break;
                            case (byte)MarshalWireType.UINT32_COMPRESS_SINT:
                                os.uncompact_sint32();
                                break;
                            case (byte)MarshalWireType.UINT32_COMPRESS_UINT:
                                os.uncompact_uint32();
                                break;
                            case (byte)MarshalWireType.UINT64_COMPRESS_SINT:
                                os.uncompact_sint64();
                                break;
                            default:
                                uUnknowSize = os.unmarshal_ushort();
                                os.pop_data(uUnknowSize);
                                break;
                        }
                        break;
                }
            }
            // A nonzero difference means a field straddled the end of the body or uSize was wrong,
            // and decode throws instead of returning a partly read entry.
            if (os.position() - pos != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
