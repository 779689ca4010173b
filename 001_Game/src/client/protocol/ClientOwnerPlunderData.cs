/*
 * Holds one plunder record (a ulong ID, a uint ID, a name as Octets, three uint counters and a
 * list of ClientTreasureDefenser) and moves it through the shared tag-and-type stream format.
 * encode emits tags 1 to 7 in order. decode accepts them in any order within uSize bytes, hands
 * the list to the stream's list unmarshal, and skips unknown tags by their type code.
 */
namespace client.protocol
{
    public class ClientOwnerPlunderData : Marshal
    {
        public ulong m_qwUniqueID;
        public uint m_dwPlunderID;
        /// <summary>
        /// Initialized here because decode fills this existing instance through os.unmarshal rather
        /// than assigning a new one.
        /// </summary>
        public Octets m_strPlunderName = new Octets();
        public uint m_dwLeftTime;
        public uint m_dwOutput;
        public uint m_dwOutputSpeed;
        /// <summary>
        /// decode passes this existing list to os.unmarshal instead of assigning one, so the field
        /// initializer is what gives decode a list to fill.
        /// </summary>
        public System.Collections.Generic.List<client.protocol.ClientTreasureDefenser> m_oVecDefenser = new System.Collections.Generic.List<client.protocol.ClientTreasureDefenser>();
        public override client.protocol.Marshal clone()
        {
            return new client.protocol.ClientOwnerPlunderData();
        }
        public override OctetsStream encode(OctetsStream os)
        {
            // Tag 1 uses type code 3 because it is the only ulong field here; the name and the
            // list both use code 7.
            os.pushdatatype(1, 3);
            os.marshal(m_qwUniqueID);
            os.pushdatatype(2, 2);
            os.marshal(m_dwPlunderID);
            os.pushdatatype(3, 7);
            os.marshal(m_strPlunderName);
            os.pushdatatype(4, 2);
            os.marshal(m_dwLeftTime);
            os.pushdatatype(5, 2);
            os.marshal(m_dwOutput);
            os.pushdatatype(6, 2);
            os.marshal(m_dwOutputSpeed);
            os.pushdatatype(7, 7);
            os.marshal(m_oVecDefenser);
            return os;
        }

        public override OctetsStream decode(OctetsStream os, uint uSize)
        {
            // Fields absent from the stream keep whatever value they held before decode, since
            // nothing is reset first.
            int endPos = os.position() + (int)uSize;
            while (os.position() < endPos)
            {
                // Starting values before popdatatype fills them; uint.MaxValue matches no case, so
                // if it were left unchanged the entry would take the skip path.
                uint uTag = uint.MaxValue;
                byte btDataType = 0xff;
                os.popdatatype(ref uTag, ref btDataType);

                switch (uTag)
                {
                    case 1:
                        m_qwUniqueID = os.unmarshal_ulong();
                        break;
                    case 2:
                        m_dwPlunderID = os.unmarshal_uint();
                        break;
                    case 3:
                        os.unmarshal(m_strPlunderName);
                        break;
                    case 4:
                        m_dwLeftTime = os.unmarshal_uint();
                        break;
                    case 5:
                        m_dwOutput = os.unmarshal_uint();
                        break;
                    case 6:
                        m_dwOutputSpeed = os.unmarshal_uint();
                        break;
                    case 7:
                        os.unmarshal(m_oVecDefenser);
                        break;
                    default:
                        // Unknown tag: fixed-size and compact integer types are skipped by their
                        // width, and continue moves straight to the next loop pass.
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
                        // Every other type code is treated as length-prefixed: a ushort byte count
                        // is read and then that many bytes are discarded, so a 12-byte payload is
                        // skipped as 2 length bytes plus 12.
                        ushort len = os.unmarshal_ushort();
                        os.pop_data(len);
                        break;
                }
            }

            if (os.position() != endPos)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }

}
