/*
 * Receives one list of RouletteListNode entries under key 1, type 7, and passes the message to
 * DlgTurnTable's singleton through OnMsgServerResRouletteList. unmarshal fills the list by key,
 * skips any other key by its type tag and throws if the bytes read overshoot uSize.
 */
using System;
using System.Collections.Generic;
using Network;
using Utility;

namespace client.protocol
{
    public class PtcG2CRes_RouletteList : Protocol
    {
        /// <summary>
        /// Starts empty, so a message with no key 1 reaches the dialog with an empty list rather
        /// than null; each clone gets a separate list.
        /// </summary>
        public List<RouletteListNode> m_oVecRouletteList = new List<RouletteListNode>();

        public override void Proccess()
        {
            // Goes straight to a UI dialog singleton, with this instance as the argument.
            Game.UI.DlgTurnTable.singleton.OnMsgServerResRouletteList(this);
        }


        public PtcG2CRes_RouletteList() : base(6048)
        {
        }
        public override Protocol clone()
        {
            return new PtcG2CRes_RouletteList();
        }
        public override OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, 7);
            os.marshal(m_oVecRouletteList);

            return os;
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int nBeginPos = os.position();
            while (os.position() - nBeginPos < uSize)
            {
                uint uiKey = uint.MaxValue;
                byte btType = byte.MaxValue;
                os.popdatatype(ref uiKey, ref btType);
                switch (uiKey)
                {
                    case 1:// oVecRouletteList;

                        // Read into the existing list object.
                        os.unmarshal(m_oVecRouletteList);
                        break;

                    default:
                        // Unknown keys use fixed widths for types 0 to 3 (1, 2, 4 and 8 bytes),
                        // compact integers for types 4 to 6, and a ushort length prefix for
                        // everything else.
                        switch (btType)
                        {
                            case 0:
                                os.pop_data(1);
                                continue;
                            case 1:
                                os.pop_data(2);
                                continue;
                            case 2:
                                os.pop_data(4);
                                continue;
                            case 3:
                                os.pop_data(8);
                                continue;
                            case 4:
                                os.uncompact_sint32();
                                continue;
                            case 5:
                                os.uncompact_uint32();
                                continue;
                            case 6:
                                os.uncompact_sint64();
                                continue;
                            default:
                                {
                                    ushort usSize = os.unmarshal_ushort();
                                    os.pop_data(usSize);
                                }
                                break;
                        }
                        break;
                }
            }

            // For example, with uSize 10 and a skipped field that ends at 12 bytes, position minus
            // start is 12 and this throws.
            if (os.position() - nBeginPos != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }

            return os;
        }
    }

}
