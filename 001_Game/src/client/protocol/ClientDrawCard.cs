/*
 * Carries six unsigned 32-bit values for a card draw result and converts them to and from an
 * OctetsStream in a tagged format. encode writes each field as a tag number, a wire type and the
 * value. decode reads tag/type headers until it has used uSize bytes from its starting position.
 * It stores tags 1–6 and steps over any other tag using only its wire type. If the bytes used do
 * not come out to exactly uSize, decode throws. clone returns a fresh zeroed instance and does not
 * copy fields.
 */
using System;
namespace client.protocol
{
    public class ClientDrawCard : Marshal
    {
        /// <summary>
        /// Fields start at zero. decode only assigns the fields whose tags appear, so an instance
        /// that is decoded again keeps its old values for any missing tags.
        /// </summary>
        public uint m_dwCardID = new uint();
        public uint m_dwMoney = new uint();
        public uint m_dwGold = new uint();
        public uint m_dwItemID = new uint();
        public uint m_dwItemNum = new uint();
        public uint m_dwExp = new uint();
        public override Marshal clone()
        {
            return new ClientDrawCard();
        }
        public override OctetsStream encode(OctetsStream os)
        {
            // Tag numbers 1–6 must match the case labels in decode. The UINT32 wire type written
            // here is what lets a reader that does not know a tag skip exactly 4 bytes.
            os.pushdatatype(1, (byte)MarshalWireType.UINT32);
            os.marshal(this.m_dwCardID);
            os.pushdatatype(2, (byte)MarshalWireType.UINT32);
            os.marshal(this.m_dwMoney);
            os.pushdatatype(3, (byte)MarshalWireType.UINT32);
            os.marshal(this.m_dwGold);
            os.pushdatatype(4, (byte)MarshalWireType.UINT32);
            os.marshal(this.m_dwItemID);
            os.pushdatatype(5, (byte)MarshalWireType.UINT32);
            os.marshal(this.m_dwItemNum);
            os.pushdatatype(6, (byte)MarshalWireType.UINT32);
            os.marshal(this.m_dwExp);
            return os;
        }
        public override OctetsStream decode(OctetsStream os, uint uSize)
        {
            // pos marks where this message's body starts, and uSize is measured from here, not
            // from the start of the stream.
            int pos = os.position();
            while (os.position() - pos < uSize)
            {
                // These are sentinels that popdatatype overwrites. uTag set to uint.MaxValue
                // matches no known case.
                uint uTag = uint.MaxValue;
                byte btType = 255;
                ushort uUnknowSize;
                os.popdatatype(ref uTag, ref btType);
                switch (uTag)
                {
                    case 1:
                        m_dwCardID = os.unmarshal_uint();
                        break;
                    case 2:
                        m_dwMoney = os.unmarshal_uint();
                        break;
                    case 3:
                        m_dwGold = os.unmarshal_uint();
                        break;
                    case 4:
                        m_dwItemID = os.unmarshal_uint();
                        break;
                    case 5:
                        m_dwItemNum = os.unmarshal_uint();
                        break;
                    case 6:
                        m_dwExp = os.unmarshal_uint();
                        break;
                    // An unknown tag is discarded using only its wire type. Fixed-width types pop
                    // 1, 2, 4 or 8 bytes, and compressed integers are decoded and dropped. Any
                    // other type is read as a ushort length and then that many bytes are popped.
                    // For example, tag 9 with type UINT16 pops 2 bytes.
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
            // The loop stops once the bytes used reach or pass uSize. If the last field ran past
            // the end (uSize 10 but the fields used 12 bytes), the difference is 2 and decoding
            // fails here.
            if (os.position() - pos != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
