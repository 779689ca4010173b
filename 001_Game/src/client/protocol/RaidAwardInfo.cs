/*
 * Carries a reward bundle of three uint totals and two lists of ClientItemBrief through the tagged
 * stream. encode writes the three numbers as tags 1 to 3 and then the lists as tags 4 and 5, which
 * differs from the field declaration order. decode matches by tag, so the order on the wire does
 * not matter to it. Unknown tags are skipped, and the total consumed must equal uSize.
 */
namespace client.protocol
{
    public class RaidAwardInfo : Marshal
    {
        /// <summary>
        /// Both lists are created here; decode passes them to os.unmarshal instead of assigning new
        /// lists.
        /// </summary>
        public System.Collections.Generic.List<client.protocol.ClientItemBrief> m_oVecItem = new System.Collections.Generic.List<client.protocol.ClientItemBrief>();
        public System.Collections.Generic.List<client.protocol.ClientItemBrief> m_oVecPayItem = new System.Collections.Generic.List<client.protocol.ClientItemBrief>();
        public uint m_dwMoney;
        public uint m_dwExp;
        public uint m_dwLockGold;
        public override client.protocol.Marshal clone()
        {
            return new client.protocol.RaidAwardInfo();
        }
        public override OctetsStream encode(OctetsStream os)
        {
            // decode relies on the tag numbers, not on this write order.
            os.pushdatatype(1, 2);
            os.marshal(m_dwMoney);
            os.pushdatatype(2, 2);
            os.marshal(m_dwExp);
            os.pushdatatype(3, 2);
            os.marshal(m_dwLockGold);
            os.pushdatatype(4, 7);
            os.marshal(m_oVecItem);
            os.pushdatatype(5, 7);
            os.marshal(m_oVecPayItem);
            return os;
        }

        public override OctetsStream decode(OctetsStream os, uint uSize)
        {
            // For example, with position 12 and uSize 30, endPos is 42 and the loop reads entries
            // until position is at least 42.
            int endPos = os.position() + (int)uSize;
            while (os.position() < endPos)
            {
                uint uTag = uint.MaxValue;
                byte btDataType = 0xff;
                os.popdatatype(ref uTag, ref btDataType);

                switch (uTag)
                {
                    case 1:
                        m_dwMoney = os.unmarshal_uint();
                        break;
                    case 2:
                        m_dwExp = os.unmarshal_uint();
                        break;
                    case 3:
                        m_dwLockGold = os.unmarshal_uint();
                        break;
                    case 4:
                        // Whether a repeated tag 4 adds to or replaces the list depends on
                        // os.unmarshal, not on this method.
                        os.unmarshal(m_oVecItem);
                        break;
                    case 5:
                        os.unmarshal(m_oVecPayItem);
                        break;
                    default:
                        // Skipping keeps the stream aligned, because each recognized type code
                        // advances by exactly its encoded width.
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
                        // Default for unlisted type codes, which assumes a ushort length prefix
                        // comes before the bytes.
                        ushort len = os.unmarshal_ushort();
                        os.pop_data(len);
                        break;
                }
            }

            // An exception here leaves the fields partly filled, since values decoded before the
            // overrun stay set.
            if (os.position() != endPos)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }

}
