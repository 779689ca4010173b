/*
 * Defines an item-detail record with no fields of its own. Encoding writes nothing, and decoding
 * consumes the whole body by skipping every tagged field according to its type code, so data from
 * a sender that does include fields is stepped over rather than misread. A body that overruns its
 * declared size throws.
 */
using System;

namespace client.protocol
{
    public class ItemDetail_PetEquip : Marshal
    {
        /// <summary>
        /// Returns a new instance; with no fields there is nothing to copy.
        /// </summary>
        public override Marshal clone()
        {
            return new ItemDetail_PetEquip();
        }
        /// <summary>
        /// Adds no bytes, so the encoded body is empty.
        /// </summary>
        public override OctetsStream encode(OctetsStream os)
        {
            return os;
        }
        public override OctetsStream decode(OctetsStream os, UInt32 uSize)
        {
            int nPos = os.position();
            while (os.position() - nPos < uSize)
            {
                UInt32 uID = 0xFFFFFFFF;
                byte cType = 0xFF;
                os.popdatatype(ref uID, ref cType);
                // With no known IDs, every field takes the skip path below.
                switch (uID)
                {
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
                            // Types other than the fixed and compact ones are read as a 16-bit
                            // length giving the number of bytes to skip.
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
            // An empty body (uSize 0) passes this check without reading anything.
            if (os.position() - nPos != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
