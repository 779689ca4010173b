/*
 * Decodes a server notice holding a byte and a ushort and passes it to RoleBag's handler. The byte
 * is index 1 with code 0 and the ushort is index 2 with code 1. unmarshal reads tags and values
 * until uSize bytes are consumed, skips unknown indexes by code and throws on any count other than
 * uSize.
 */
using System;
using Common;

namespace client.protocol
{
    public class PtcG2CRes_BagSizeChange : Protocol
    {
        public byte m_btbagType;
        /// <summary>
        /// Code 1 is the two-byte slot, so a reader with no case for index 2 skips two bytes,
        /// matching a ushort.
        /// </summary>
        public ushort m_wbagSize;
        public PtcG2CRes_BagSizeChange()
            : base(2025)
        {
        }
        public override Protocol clone()
        {
            return new PtcG2CRes_BagSizeChange();
        }
        public override OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, 0);
            os.marshal(m_btbagType);
            os.pushdatatype(2, 1);
            os.marshal(m_wbagSize);
            return os;
        }
        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int posOrig = os.position();
            while (os.position() - posOrig < uSize)
            {
                uint uIndex = uint.MaxValue;
                byte btDataType = byte.MaxValue;
                os.popdatatype(ref uIndex, ref btDataType);
                // Matching is by index, so the two fields may arrive in either order.
                switch (uIndex)
                {
                    case 1:
                        {
                            m_btbagType = os.unmarshal_byte();
                        } break;
                    case 2:
                        {
                            m_wbagSize = os.unmarshal_ushort();
                        } break;
                    default:
                        // Worked skip: an unknown index with code 3 drops eight bytes, and one
                        // with code 5 decodes a compact uint and discards it.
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
                            default:
                                {
                                    ushort usSize = os.unmarshal_ushort();
                                    os.pop_data(usSize);
                                } break;
                        }
                        break;
                }
            }
            // The loop only exits at or above uSize, so a mismatch here always means the fields
            // overshot.
            if (os.position() - posOrig != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }
        public override void Proccess()
        {
            // Passes the whole message to the handler.
            Game.Logic.RoleBag.Instance.OnMsgServerBagSizeChanged(this);
        }

    }
}
