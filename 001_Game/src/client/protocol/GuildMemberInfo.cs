/*
 * Describes one guild member as a name (raw Octets) and ten numeric fields: ID, level, profession,
 * post, fight power, contribution, status and three time-related values. encode writes tags 1–11
 * in order. decode matches each header's tag on its own, so the fields may arrive in any order,
 * and it stops when uSize bytes have been used. A field whose tag is missing keeps its current
 * value. Unknown tags are skipped by wire type, and a byte count that does not come out to exactly
 * uSize throws.
 */
using System;
namespace client.protocol
{
    public class GuildMemberInfo : Marshal
    {
        /// <summary>
        /// This is the only field that is not a number. It is decoded in place, so it must exist
        /// before decode runs.
        /// </summary>
        public Octets m_strName = new Octets();
        public uint m_dwID = new uint();
        public ushort m_wLevel = new ushort();
        public byte m_btProfession = new byte();
        public byte m_btPost = new byte();
        public uint m_dwFightPower = new uint();
        public uint m_dwContribution = new uint();
        public byte m_btStatus = new byte();
        /// <summary>
        /// m_wOffLineTime is 16-bit while the other time fields are 32-bit. Its UINT16 wire type in
        /// encode and unmarshal_ushort in decode must stay paired.
        /// </summary>
        public ushort m_wOffLineTime = new ushort();
        public uint m_dwCanSayTime = new uint();
        public uint m_dwLastOnlineTime = new uint();
        /// <summary>
        /// Returns a new empty entry and copies no member data.
        /// </summary>
        public override Marshal clone()
        {
            return new GuildMemberInfo();
        }
        public override OctetsStream encode(OctetsStream os)
        {
            // The writing order 1–11 mirrors the decode cases, but decode does not depend on that
            // order, only on each tag's wire type and width.
            os.pushdatatype(1, (byte)MarshalWireType.OCTETS);
            os.marshal(this.m_strName);
            os.pushdatatype(2, (byte)MarshalWireType.UINT32);
            os.marshal(this.m_dwID);
            os.pushdatatype(3, (byte)MarshalWireType.UINT16);
            os.marshal(this.m_wLevel);
            os.pushdatatype(4, (byte)MarshalWireType.UINT8);
            os.marshal(this.m_btProfession);
            os.pushdatatype(5, (byte)MarshalWireType.UINT8);
            os.marshal(this.m_btPost);
            os.pushdatatype(6, (byte)MarshalWireType.UINT32);
            os.marshal(this.m_dwFightPower);
            os.pushdatatype(7, (byte)MarshalWireType.UINT32);
            os.marshal(this.m_dwContribution);
            os.pushdatatype(8, (byte)MarshalWireType.UINT8);
            os.marshal(this.m_btStatus);
            os.pushdatatype(9, (byte)MarshalWireType.UINT16);
            os.marshal(this.m_wOffLineTime);
            os.pushdatatype(10, (byte)MarshalWireType.UINT32);
            os.marshal(this.m_dwCanSayTime);
            os.pushdatatype(11, (byte)MarshalWireType.UINT32);
            os.marshal(this.m_dwLastOnlineTime);
            return os;
        }
        public override OctetsStream decode(OctetsStream os, uint uSize)
        {
            // Start of this member's body, which is the reference point for the uSize check.
            int pos = os.position();
            while (os.position() - pos < uSize)
            {
                // These are sentinels until popdatatype fills them. A tag of uint.MaxValue falls
                // through to the skip path.
                uint uTag = uint.MaxValue;
                byte btType = 255;
                ushort uUnknowSize;
                os.popdatatype(ref uTag, ref btType);
                switch (uTag)
                {
                    case 1:
                        os.unmarshal(this.m_strName);
                        break;
                    case 2:
                        m_dwID = os.unmarshal_uint();
                        break;
                    case 3:
                        m_wLevel = os.unmarshal_ushort();
                        break;
                    case 4:
                        // Profession, post (tag 5) and status (tag 8) are single bytes, matching
                        // the UINT8 written by encode.
                        m_btProfession = os.unmarshal_byte();
                        break;
                    case 5:
                        m_btPost = os.unmarshal_byte();
                        break;
                    case 6:
                        m_dwFightPower = os.unmarshal_uint();
                        break;
                    case 7:
                        m_dwContribution = os.unmarshal_uint();
                        break;
                    case 8:
                        m_btStatus = os.unmarshal_byte();
                        break;
                    case 9:
                        m_wOffLineTime = os.unmarshal_ushort();
                        break;
                    case 10:
                        m_dwCanSayTime = os.unmarshal_uint();
                        break;
                    case 11:
                        m_dwLastOnlineTime = os.unmarshal_uint();
                        break;
                    // Unknown tag: for example, tag 12 with type UINT64 pops 8 bytes, and tag 12
                    // with a compressed signed 32-bit type decodes and drops the value. Any type
                    // not listed is treated as a ushort length followed by that many bytes.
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
            // With uSize 20, using exactly 20 bytes returns the stream positioned just after this
            // member. Using 22 bytes (the last field ran over) throws here.
            if (os.position() - pos != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
