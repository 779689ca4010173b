/*
 * A response message holding a result enum and a list of CItemData. marshal writes the enum as a
 * compact signed integer, with tag 1 and type 4, and the list with tag 2 and type 7. unmarshal
 * reads both in any order, skips unknown tags, and requires an exact uSize match. Proccess hands
 * the whole message to RoleHolyEquip.Instance, so the handler sees both fields as decoded.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace client.protocol
{
    using Game.Logic;

    public class PtcG2CRes_PutOffHolyEquip : Protocol
    {
        public EMsgResult m_nResult;
        /// <summary>
        /// Created with the message so unmarshal can fill it in place.
        /// </summary>
        public List<CItemData> m_oVecholyequip = new List<CItemData>();

        public PtcG2CRes_PutOffHolyEquip() : base(0x1609a)
        {
        }

        /// <summary>
        /// The clone gets its own new, empty list.
        /// </summary>
        public override Protocol clone()
        {
            return new PtcG2CRes_PutOffHolyEquip();
        }

        /// <summary>
        /// The enum goes through an int cast and is written in compact form. This is why it uses
        /// type 4 rather than a fixed-width code.
        /// </summary>
        public override OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, 4);
            int val = (int) this.m_nResult;
            os.compact_sint32(val);
            os.pushdatatype(2, 7);
            os.marshal<CItemData>(this.m_oVecholyequip);
            return os;
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int pos = os.position();
            while ((os.position() - pos) < uSize)
            {
                uint tag = uint.MaxValue;
                byte type = 0xff;
                os.popdatatype(ref tag, ref type);
                switch (tag)
                {
                    case 1:
                        // Reverses marshal: reads a compact signed integer and casts it back to
                        // EMsgResult. A number with no matching enum member is still stored.
                        this.m_nResult = (EMsgResult) os.uncompact_sint32();
                        break;

                    case 2:
                        os.unmarshal<CItemData>(this.m_oVecholyequip);
                        break;

                    // Any other tag is skipped by type code. Types 4 to 6 read and discard a
                    // compact integer, the same way tag 1 itself is encoded.
                    default:
                        switch (type)
                        {
                            case 0:
                                os.pop_data(1);
                                break;

                            case 1:
                                os.pop_data(2);
                                break;

                            case 2:
                                os.pop_data(4);
                                break;

                            case 3:
                                os.pop_data(8);
                                break;

                            case 4:
                                os.uncompact_sint32();
                                break;

                            case 5:
                                os.uncompact_uint32();
                                break;

                            case 6:
                                os.uncompact_sint64();
                                break;

                            default:
                            {
                                ushort len = os.unmarshal_ushort();
                                os.pop_data((uint) len);
                                break;
                            }
                        }
                        break;
                }
            }
            // Throws if reading the entries overshot uSize.
            if ((os.position() - pos) != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }

        /// <summary>
        /// Passes this message object itself, not copies of its fields, to the handler.
        /// </summary>
        public override void Proccess()
        {
            RoleHolyEquip.Instance.OnMsgServerResPutOffHolyEquip(this);
        }
    }
}
