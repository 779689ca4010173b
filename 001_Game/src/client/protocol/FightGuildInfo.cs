/*
 * Serializes a guild summary (two names as Octets, a member count, fight power, chairman and guild
 * IDs, and a level) to and from the tagged stream. Each field has a fixed tag from 1 to 7 that
 * encode writes and decode matches. The tag, not the field order, identifies a value, so decode
 * accepts reordered entries and skips tags it does not recognize.
 */
namespace client.protocol
{
    public class FightGuildInfo : Marshal
    {
        /// <summary>
        /// Octets fields are allocated here because decode fills them in place rather than
        /// assigning.
        /// </summary>
        public Octets m_strGuildName = new Octets();
        public Octets m_strChairmanName = new Octets();
        public ushort m_wMemberNum;
        public uint m_dwFightPower;
        public uint m_dwChairmanID;
        public uint m_dwGuildID;
        public byte m_btGuildLevel;
        /// <summary>
        /// Yields an empty FightGuildInfo, so any data must come from a later decode.
        /// </summary>
        public override client.protocol.Marshal clone()
        {
            return new client.protocol.FightGuildInfo();
        }
        public override OctetsStream encode(OctetsStream os)
        {
            // Type codes follow the C# field type: 7 for Octets, 1 for ushort, 2 for uint and 0
            // for byte.
            os.pushdatatype(1, 7);
            os.marshal(m_strGuildName);
            os.pushdatatype(2, 7);
            os.marshal(m_strChairmanName);
            os.pushdatatype(3, 1);
            os.marshal(m_wMemberNum);
            os.pushdatatype(4, 2);
            os.marshal(m_dwFightPower);
            os.pushdatatype(5, 2);
            os.marshal(m_dwChairmanID);
            os.pushdatatype(6, 2);
            os.marshal(m_dwGuildID);
            os.pushdatatype(7, 0);
            os.marshal(m_btGuildLevel);
            return os;
        }

        public override OctetsStream decode(OctetsStream os, uint uSize)
        {
            // endPos is the absolute stream position where this object's bytes end; for example,
            // position 200 and uSize 31 give 231.
            int endPos = os.position() + (int)uSize;
            while (os.position() < endPos)
            {
                uint uTag = uint.MaxValue;
                byte btDataType = 0xff;
                os.popdatatype(ref uTag, ref btDataType);

                switch (uTag)
                {
                    case 1:
                        os.unmarshal(m_strGuildName);
                        break;
                    case 2:
                        os.unmarshal(m_strChairmanName);
                        break;
                    case 3:
                        // A later duplicate of tag 3 simply overwrites the earlier value.
                        m_wMemberNum = os.unmarshal_ushort();
                        break;
                    case 4:
                        m_dwFightPower = os.unmarshal_uint();
                        break;
                    case 5:
                        m_dwChairmanID = os.unmarshal_uint();
                        break;
                    case 6:
                        m_dwGuildID = os.unmarshal_uint();
                        break;
                    case 7:
                        m_btGuildLevel = os.unmarshal_byte();
                        break;
                    default:
                        // Only the tag is unknown here; the type code read with it decides how
                        // many bytes to skip.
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
                        // Reached only for type codes not listed above; break then leaves the tag
                        // switch and the loop goes on.
                        ushort len = os.unmarshal_ushort();
                        os.pop_data(len);
                        break;
                }
            }

            // A field that consumes more bytes than uSize left lands past endPos and is rejected
            // here.
            if (os.position() != endPos)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }

}
