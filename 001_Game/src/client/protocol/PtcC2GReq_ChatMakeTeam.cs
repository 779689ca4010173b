/*
 * Defines a protocol message with one uint field, a target player ID, sent under key 1 with type
 * code 2. unmarshal fills that field and skips any other key by its type code. It throws if the
 * bytes used differ from uSize. Proccess has an empty body.
 */
using System;
using Engine.Utility;
using Engine;
using Engine.Helper;
namespace client.protocol
{
    public class PtcC2GReq_ChatMakeTeam : Protocol
    {
        /// <summary>
        /// Written as a fixed four-byte value, which matches type code 2 in marshal.
        /// </summary>
        public uint m_dwObjectPlayerID;
        /// <summary>
        /// The body is empty, so handling a received instance of this message has no effect here.
        /// </summary>
        public override void Proccess()
        {            
        }

        /// <summary>
        /// Passes a fixed number to the Protocol base constructor, so every instance, including
        /// clones, carries the same value.
        /// </summary>
        public PtcC2GReq_ChatMakeTeam()
            :
            base(6053)
        {
        }

        public override Protocol clone()
        {
            return new PtcC2GReq_ChatMakeTeam();
        }
        public override OctetsStream marshal(OctetsStream os)
        {
            // This is the only key written. A receiver that does not know key 1 would skip four
            // bytes because of code 2.
            os.pushdatatype(1, 2);
            os.marshal(m_dwObjectPlayerID);
            return os;
        }
        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {

            int iReadStart = os.position();

            // Reading stops once uSize bytes have been used from the start position, whatever
            // number of keys that covers.
            while (os.position() - iReadStart < uSize)
            {
                uint uKey = uint.MaxValue;
                byte btState = byte.MaxValue;

                os.popdatatype(ref uKey, ref btState);

                // Only key 1 is stored. Every other key falls to the type-code skip.
                switch (uKey)
                {
                    case 1:
                        m_dwObjectPlayerID = os.unmarshal_uint();
                        break;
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

            // Throws when the last field overran uSize, so the caller never continues with a
            // misaligned stream.
            if (os.position() - iReadStart != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }

            return os;
        }

    }
}
