/*
 * Defines a protocol message with two uints, a result and an award index, under keys 1 and 2.
 * marshal writes both with type code 2. unmarshal fills them, skips any other key, and throws if
 * the bytes used differ from uSize. Proccess passes the message to Cleft.Instance.
 */
using System;
using Engine.Utility;
using Engine;
using Engine.Helper;
namespace client.protocol
{
    public class PtcG2CRes_TakeTimeSpaceAward : Protocol
    {
        /// <summary>
        /// Key 1, written as four bytes.
        /// </summary>
        public uint m_dwresult;
        /// <summary>
        /// Key 2, also four bytes. Its range is not checked here.
        /// </summary>
        public uint m_dwAwardIndex;       

        public override void Proccess()
        {
            // Passes this instance to Cleft.Instance.OnMsgServerResGetCleftAward, which reads
            // m_dwresult and m_dwAwardIndex from it.
            Game.Logic.Cleft.Instance.OnMsgServerResGetCleftAward(this);
        }
        public PtcG2CRes_TakeTimeSpaceAward()
            :
            base(3137)
        {
        }

        public override Protocol clone()
        {
            return new PtcG2CRes_TakeTimeSpaceAward();
        }
        public override OctetsStream marshal(OctetsStream os)
        {
            // Type code 2 on both keys matches the four-byte skip that decode uses for state 2.
            os.pushdatatype(1, 2);
            os.marshal(m_dwresult);
            os.pushdatatype(2, 2);
            os.marshal(m_dwAwardIndex);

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

                // Keys 1 and 2 are read as uints no matter which type code arrives with them.
                switch (uKey)
                {
                    case 1:
                        m_dwresult = os.unmarshal_uint();
                        break;
                    case 2:
                        m_dwAwardIndex = os.unmarshal_uint();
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

            // Throws when the bytes used do not equal uSize.
            if (os.position() - iReadStart != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }

            return os;
        }

    }

}
