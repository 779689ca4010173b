/*
 * A request message with no fields, so marshal writes nothing. unmarshal knows no tags: every
 * entry it finds is skipped by type code, and the byte count must still equal uSize exactly. An
 * empty body, with uSize zero, passes straight through.
 */
using System;

namespace client.protocol
{
    public class PtcC2GReq_HolyEquipInfo : Protocol
    {
        /// <summary>
        /// Only the protocol number is set; the message carries no data.
        /// </summary>
        public PtcC2GReq_HolyEquipInfo() : base(0x16095)
        {
        }

        public override Protocol clone()
        {
            return new PtcC2GReq_HolyEquipInfo();
        }

        /// <summary>
        /// Returns the stream untouched, so the message body is empty.
        /// </summary>
        public override OctetsStream marshal(OctetsStream os)
        {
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
                // The switch is on type only, because no tag is used by this message; every entry
                // is discarded by its size.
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
            }
            // Throws if skipping entries ran past uSize.
            if ((os.position() - pos) != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }

        /// <summary>
        /// Nothing happens when this message is processed.
        /// </summary>
        public override void Proccess()
        {
        }
    }
}
