/*
 * A notification message carrying one uint, written as tag 1 with type code 2. unmarshal reads tag
 * 1 and skips others by type code, throwing unless exactly uSize bytes were used. Proccess passes
 * the decoded value to Ectype.Instance, so the value reaches that handler only after unmarshal has
 * run.
 */
using Game.Logic;
using System;

namespace client.protocol
{
    public class PtcG2CNtf_EctypeUsedTime : Protocol
    {
        public uint m_dwUsedTime;

        /// <summary>
        /// Passes only the uint to the handler, not the whole message.
        /// </summary>
        public override void Proccess()
        {
            Ectype.Instance.OnMsgEctypeUsedTime(this.m_dwUsedTime);
        }

        /// <summary>
        /// Gives the Protocol base this message's protocol number.
        /// </summary>
        public PtcG2CNtf_EctypeUsedTime() : base(0x16083)
        {
        }

        /// <summary>
        /// The new message holds 0, not the current used-time value.
        /// </summary>
        public override Protocol clone()
        {
            return new PtcG2CNtf_EctypeUsedTime();
        }

        /// <summary>
        /// Type code 2 marks the 4-byte uint, which matches the skip width for type 2.
        /// </summary>
        public override OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, 2);
            os.marshal(this.m_dwUsedTime);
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
                // A repeated tag 1 overwrites the value that was read earlier.
                if (tag == 1)
                {
                    this.m_dwUsedTime = os.unmarshal_uint();
                }
                else
                {
                    // Other tags are discarded using their type: 1, 2, 4 or 8 bytes, a compact
                    // integer, or a ushort length block.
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
            }
            // Throws when the consumed byte count does not equal uSize.
            if ((os.position() - pos) != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
