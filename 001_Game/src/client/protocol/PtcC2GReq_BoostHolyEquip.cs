/*
 * A request message that carries a ulong id and a bool flag. Its protocol number is passed to the
 * Protocol base constructor. marshal writes the id as tag 1 with type 3 and the flag as tag 2 with
 * type 0. unmarshal reads them back in any order, skips unknown tags by type and checks that
 * exactly uSize bytes were used.
 */
using System;

namespace client.protocol
{
    public class PtcC2GReq_BoostHolyEquip : Protocol
    {
        public ulong m_qwGuid;
        public bool m_bInBag;

        /// <summary>
        /// The number given to base identifies this message type to the Protocol base class.
        /// </summary>
        public PtcC2GReq_BoostHolyEquip() : base(0x1609f)
        {
        }

        /// <summary>
        /// Returns a new message with default fields; the id and flag are not copied.
        /// </summary>
        public override Protocol clone()
        {
            return new PtcC2GReq_BoostHolyEquip();
        }

        /// <summary>
        /// The bool uses type code 0, the same code the byte fields in this namespace use.
        /// </summary>
        public override OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, 3);
            os.marshal(this.m_qwGuid);
            os.pushdatatype(2, 0);
            os.marshal(this.m_bInBag);
            return os;
        }

        /// <summary>
        /// With uSize zero, both fields keep their current values.
        /// </summary>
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
                        this.m_qwGuid = os.unmarshal_ulong();
                        break;

                    case 2:
                        this.m_bInBag = os.unmarshal_bool();
                        break;

                    // Unknown tags are skipped using only the type code, so extra entries do not
                    // stop the two known fields from being read.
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
            // Throws if reading or skipping ran past uSize bytes.
            if ((os.position() - pos) != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }

        /// <summary>
        /// The body is empty, so processing this message does nothing on this side.
        /// </summary>
        public override void Proccess()
        {
        }
    }
}
