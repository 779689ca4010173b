/*
 * Decodes a server reply holding a ushort result and a byte string and passes it to the
 * DlgMediaCard dialog. marshal writes the ushort as index 1 with code 1 and the Octets as index 2
 * with code 7. unmarshal matches indexes, skips unknown ones by code and throws unless exactly
 * uSize bytes were read.
 */
using System;
using Common;
using Game.UI;

namespace client.protocol
{
    public class PtcG2CRes_CheckCard : Protocol
    {
        public ushort m_wResult;

        /// <summary>
        /// Created up front because unmarshal at index 2 decodes into this existing object.
        /// </summary>
        public Octets m_strCardNum = new Octets();

        public PtcG2CRes_CheckCard()
            : base(1216)
        {
        }

        public override Protocol clone()
        {
            return new PtcG2CRes_CheckCard();
        }

        public override OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, 1);
            os.marshal(m_wResult);

            // Code 7 has no case in the skip table, so a reader without case 2 reads a ushort
            // length and drops that many bytes.
            os.pushdatatype(2, 7);
            os.marshal(m_strCardNum);

            return os;
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int posOrig = os.position();
            // The loop runs while fewer than uSize bytes are consumed. With uSize 0 nothing is
            // read and both fields keep their prior values.
            while (os.position() - posOrig < uSize)
            {
                uint uIndex = uint.MaxValue;
                byte btDataType = byte.MaxValue;
                os.popdatatype(ref uIndex, ref btDataType);
                switch (uIndex)
                {
                    case 1:
                        {
                            // Read as two bytes to match code 1 used on the writing side.
                            m_wResult = os.unmarshal_ushort();
                        } break;
                    case 2:
                        {
                            os.unmarshal(m_strCardNum);
                        } break;
                    default:
                        switch (btDataType)
                        {
                            case 0:
                                {
                                    os.pop_data(1);
                                } break;
                            case 1:
                                {
                                    os.pop_data(2);
                                } break;
                            case 2:
                                {
                                    os.pop_data(4);
                                } break;
                            case 3:
                                {
                                    os.pop_data(8);
                                } break;
                            case 4:
                                {
                                    os.uncompact_sint32();
                                } break;
                            case 5:
                                {
                                    os.uncompact_uint32();
                                } break;
                            case 6:
                                {
                                    os.uncompact_sint64();
                                } break;
                            // The default branch covers every code above 6, not only 7.
                            default:
                                {
                                    ushort usSize = os.unmarshal_ushort();
                                    os.pop_data(usSize);
                                } break;
                        }
                        break;
                }
            }
            if (os.position() - posOrig != uSize)
            {
                // Raised when the fields consumed more bytes than uSize.
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }

        public override void Proccess()
        {
            // The result is delivered to a UI dialog singleton rather than a logic class.
            DlgMediaCard.singleton.OnMsgServerCheckMediaCard(this);
        }
    }
}
