/*
 * Holds one arena fighter entry, a name as Octets plus nineteen numeric fields (bytes, one ushort
 * and uints), and moves it through the tagged stream. encode writes twenty tagged fields in
 * declaration order. decode walks tagged entries until uSize bytes are consumed, setting each
 * known tag's field and skipping the rest. The two methods must agree on the tag number and width
 * of every field.
 */
namespace client.protocol
{
    public class OnlineArenaFighter : Marshal
    {
        /// <summary>
        /// Allocated at construction so decode can fill it in place under tag 1.
        /// </summary>
        public Octets m_strName = new Octets();
        public byte m_btProfession;
        public byte m_btLevel;
        public ushort m_wDressID;
        public byte m_btVIPLevel;
        public uint m_dwFightPower;
        public uint m_dwHP;
        public uint m_dwAttack;
        public uint m_dwDef;
        public uint m_dwBreak;
        public uint m_dwHitOdds;
        public uint m_dwDodge;
        public uint m_dwCrit;
        public uint m_dwCritSub;
        public uint m_dwRoleID;
        public byte m_btPlayerNum;
        public uint m_dwServerID;
        public byte m_btTitle;
        public byte m_btImpCsvID;
        public byte m_btImpLevel;
        /// <summary>
        /// Returns a blank fighter, not a copy; decode is what populates it.
        /// </summary>
        public override client.protocol.Marshal clone()
        {
            return new client.protocol.OnlineArenaFighter();
        }
        public override OctetsStream encode(OctetsStream os)
        {
            // Twenty header-plus-value pairs: byte fields use code 0, uint fields code 2 and the
            // name code 7.
            os.pushdatatype(1, 7);
            os.marshal(m_strName);
            os.pushdatatype(2, 0);
            os.marshal(m_btProfession);
            os.pushdatatype(3, 0);
            os.marshal(m_btLevel);
            // m_wDressID is the only ushort, so it alone takes type code 1.
            os.pushdatatype(4, 1);
            os.marshal(m_wDressID);
            os.pushdatatype(5, 0);
            os.marshal(m_btVIPLevel);
            os.pushdatatype(6, 2);
            os.marshal(m_dwFightPower);
            os.pushdatatype(7, 2);
            os.marshal(m_dwHP);
            os.pushdatatype(8, 2);
            os.marshal(m_dwAttack);
            os.pushdatatype(9, 2);
            os.marshal(m_dwDef);
            os.pushdatatype(10, 2);
            os.marshal(m_dwBreak);
            os.pushdatatype(11, 2);
            os.marshal(m_dwHitOdds);
            os.pushdatatype(12, 2);
            os.marshal(m_dwDodge);
            os.pushdatatype(13, 2);
            os.marshal(m_dwCrit);
            os.pushdatatype(14, 2);
            os.marshal(m_dwCritSub);
            os.pushdatatype(15, 2);
            os.marshal(m_dwRoleID);
            // Changing a field's width means changing both its type code here and its unmarshal
            // call in decode, or the two sides disagree on byte counts.
            os.pushdatatype(16, 0);
            os.marshal(m_btPlayerNum);
            os.pushdatatype(17, 2);
            os.marshal(m_dwServerID);
            os.pushdatatype(18, 0);
            os.marshal(m_btTitle);
            os.pushdatatype(19, 0);
            os.marshal(m_btImpCsvID);
            os.pushdatatype(20, 0);
            os.marshal(m_btImpLevel);
            return os;
        }

        public override OctetsStream decode(OctetsStream os, uint uSize)
        {
            // The loop bound: with position 0 and uSize 64, decoding stops once position reaches
            // or passes 64.
            int endPos = os.position() + (int)uSize;
            while (os.position() < endPos)
            {
                // Placeholders until popdatatype writes the real tag and type; an untouched
                // uint.MaxValue would match no case.
                uint uTag = uint.MaxValue;
                byte btDataType = 0xff;
                os.popdatatype(ref uTag, ref btDataType);

                // Tags may arrive in any order or be missing; a missing tag leaves its field
                // unchanged from before decode.
                switch (uTag)
                {
                    case 1:
                        os.unmarshal(m_strName);
                        break;
                    case 2:
                        m_btProfession = os.unmarshal_byte();
                        break;
                    case 3:
                        m_btLevel = os.unmarshal_byte();
                        break;
                    case 4:
                        m_wDressID = os.unmarshal_ushort();
                        break;
                    case 5:
                        m_btVIPLevel = os.unmarshal_byte();
                        break;
                    // Tags 6 through 15 are all uint and are read the same way; only the target
                    // field differs.
                    case 6:
                        m_dwFightPower = os.unmarshal_uint();
                        break;
                    case 7:
                        m_dwHP = os.unmarshal_uint();
                        break;
                    case 8:
                        m_dwAttack = os.unmarshal_uint();
                        break;
                    case 9:
                        m_dwDef = os.unmarshal_uint();
                        break;
                    case 10:
                        m_dwBreak = os.unmarshal_uint();
                        break;
                    case 11:
                        m_dwHitOdds = os.unmarshal_uint();
                        break;
                    case 12:
                        m_dwDodge = os.unmarshal_uint();
                        break;
                    case 13:
                        m_dwCrit = os.unmarshal_uint();
                        break;
                    case 14:
                        m_dwCritSub = os.unmarshal_uint();
                        break;
                    case 15:
                        m_dwRoleID = os.unmarshal_uint();
                        break;
                    // Tag 16 switches back to a single byte between uint tags 15 and 17.
                    case 16:
                        m_btPlayerNum = os.unmarshal_byte();
                        break;
                    case 17:
                        m_dwServerID = os.unmarshal_uint();
                        break;
                    case 18:
                        m_btTitle = os.unmarshal_byte();
                        break;
                    case 19:
                        m_btImpCsvID = os.unmarshal_byte();
                        break;
                    case 20:
                        m_btImpLevel = os.unmarshal_byte();
                        break;
                    default:
                        // For tags outside 1 to 20, the entry is skipped using its type code,
                        // which keeps later known tags readable.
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
                            // Compact integers have variable length, so they are read and
                            // discarded rather than skipped by a fixed count.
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
                        // Fallback for all other type codes: read a ushort length, then drop that
                        // many bytes; a length of 0 drops nothing.
                        ushort len = os.unmarshal_ushort();
                        os.pop_data(len);
                        break;
                }
            }

            // Overrunning the uSize bound is treated as corrupt data or a protocol mismatch.
            if (os.position() != endPos)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }

}
