/*
 * Defines a protocol message with four pet fields under keys 1 to 4: a uint pet ID, ushort level
 * and star level, and a uint GUID. marshal writes them in key order with type codes that match
 * their widths. unmarshal fills any of these keys it finds, in whatever order they arrive, and
 * skips unknown keys. It throws if the bytes used differ from uSize. Proccess has an empty body.
 */
using System;
using Engine.Utility;
using Engine;
using Engine.Helper;
namespace client.protocol
{
    public class PtcG2CNtf_PetAdd : Protocol
    {
        /// <summary>
        /// Key 1, written with code 2 as four bytes.
        /// </summary>
        public uint m_dwPetID;
        /// <summary>
        /// Key 2, written with code 1 as two bytes, the size decode's skip path uses for state 1.
        /// </summary>
        public ushort m_wLevel;
        public ushort m_wStarLevel;
        /// <summary>
        /// A uint under key 4, so it is four bytes wide on the skip path, unlike the eight-byte
        /// ulong GUID in PtcC2GReq_UnbandGem.
        /// </summary>
        public uint m_dwGuid;

        public PtcG2CNtf_PetAdd()
            :
            base(1058)
        {
        }

        public override Protocol clone()
        {
            return new PtcG2CNtf_PetAdd();
        }
        public override OctetsStream marshal(OctetsStream os)
        {
            // Each type code must match its field's width: 2 for the uints and 1 for the ushorts.
            // Otherwise a reader that skips a key would misalign.
            os.pushdatatype(1, 2);
            os.marshal(m_dwPetID);
            os.pushdatatype(2, 1);
            os.marshal(m_wLevel);
            os.pushdatatype(3, 1);
            os.marshal(m_wStarLevel);
            os.pushdatatype(4, 2);
            os.marshal(m_dwGuid);

            return os;
        }
        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {

            int iReadStart = os.position();

            while (os.position() - iReadStart < uSize)
            {
                uint uKey = uint.MaxValue;
                byte btState = byte.MaxValue;

                os.popdatatype(ref uKey, ref btState);

                // Because values are matched by key rather than position, a missing key leaves
                // that field unchanged, and a repeated key overwrites the earlier value.
                switch (uKey)
                {
                    case 1:
                        m_dwPetID = os.unmarshal_uint();
                        break;
                    case 2:
                        m_wLevel = os.unmarshal_ushort();
                        break;
                    case 3:
                        m_wStarLevel = os.unmarshal_ushort();
                        break;
                    case 4:
                        m_dwGuid = os.unmarshal_uint();
                        break;
                    // Keys above 4 are skipped by type code, so extra fields in the body do not
                    // disturb the four known ones.
                    default:
                        switch (btState)
                        {
                            case 0: // STATE_NOT
                                os.pop_data(1);
                                break;
                            case 1: // STATE_2
                                os.pop_data(2);
                                break;
                            case 2: // STATE_4
                                os.pop_data(4);
                                break;
                            case 3: // STATE_8
                                os.pop_data(8);
                                break;
                            case 4: // STATE_INT
                                os.uncompact_sint32();
                                break;
                            case 5: // STATE_UINT
                                os.uncompact_uint32();
                                break;
                            case 6: // STATE_VEC
                                os.uncompact_sint64();
                                break;
                            default: // STATE_OCTETS and others
                                {
                                    ushort wSize = os.unmarshal_ushort();
                                    os.pop_data((uint)wSize);

                                    break;
                                }
                        }

                        break;
                }
            }

            // Throws when the fields read overshoot uSize.
            if (os.position() - iReadStart != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }

            return os;
        }

        /// <summary>
        /// Receiving this message has no effect here.
        /// </summary>
        public override void Proccess()
        {
        }

    }
}
