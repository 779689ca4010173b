/*
 * Carries a grade ID and a boolean flag to and from a tag-based binary stream through the Marshal
 * overrides. encode writes each field behind a tag and a type code. decode reads tagged entries
 * until exactly uSize bytes are consumed, and it skips tags it does not know, so data that carries
 * extra tags still parses.
 */
namespace client.protocol
{
    public class ArenaAwardState : Marshal
    {
        public uint m_dwGradeID;
        public bool m_bIsGet;
        /// <summary>
        /// Returns a new instance with default field values, not a copy of this one's fields.
        /// </summary>
        public override client.protocol.Marshal clone()
        {
            return new client.protocol.ArenaAwardState();
        }
        public override OctetsStream encode(OctetsStream os)
        {
            // Tag 1 takes type code 2, which every uint field in these classes uses; tag 2 takes
            // code 0, which bool and byte fields share.
            os.pushdatatype(1, 2);
            os.marshal(m_dwGradeID);
            os.pushdatatype(2, 0);
            os.marshal(m_bIsGet);
            return os;
        }

        public override OctetsStream decode(OctetsStream os, uint uSize)
        {
            // Decoding is bounded by uSize from the current position: with position 40 and uSize
            // 7, the loop stops at 47.
            int endPos = os.position() + (int)uSize;
            while (os.position() < endPos)
            {
                uint uTag = uint.MaxValue;
                byte btDataType = 0xff;
                os.popdatatype(ref uTag, ref btDataType);

                switch (uTag)
                {
                    case 1:
                        m_dwGradeID = os.unmarshal_uint();
                        break;
                    case 2:
                        m_bIsGet = os.unmarshal_bool();
                        break;
                    default:
                        switch ((Type)btDataType)
                        {
                            case Type.BYTE:
                                os.pop_data(1);
                                continue;
                            case Type.SHORT:
                                os.pop_data(2);
                                continue;
                            case Type.INT:
                                os.pop_data(4);
                                continue;
                            case Type.LONG:
                                os.pop_data(8);
                                continue;
                            case Type.SIGNED_INT:
                                os.uncompact_sint32();
                                continue;
                            case Type.UNSIGNED_INT:
                                os.uncompact_uint32();
                                continue;
                            case Type.SIGNED_LONG:
                                os.uncompact_sint64();
                                continue;
                        }
                        ushort len = os.unmarshal_ushort();
                        os.pop_data(len);
                        break;
                }
            }

            // A field that ran past the bound leaves position beyond endPos and throws here.
            if (os.position() != endPos)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }

}
