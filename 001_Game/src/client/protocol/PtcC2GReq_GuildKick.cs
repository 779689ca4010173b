/*
 * Request packet with protocol type 3188 that carries one value, m_dwKickID, as field 1. Marshal
 * writes the field tag with base type 2 and then the uint. Unmarshal reads tagged fields until
 * uSize bytes are used, puts field 1 into m_dwKickID and skips any other field by its base type,
 * throwing if it does not end exactly on uSize.
 */
using System;

namespace client.protocol
{
    public class PtcC2GReq_GuildKick : Protocol
    {
        /// <summary>
        /// If a received packet has no field 1, this keeps the value it held before unmarshal; a
        /// fresh clone holds 0.
        /// </summary>
        public uint m_dwKickID;

        public PtcC2GReq_GuildKick()
            : base(3188u)
        {
        }

        public override Protocol clone()
        {
            return new PtcC2GReq_GuildKick();
        }

        public override OctetsStream marshal(OctetsStream os)
        {
            // Base type 2 is the 4-byte case in the skip table, so a reader that does not know
            // field 1 steps over exactly four bytes.
            os.pushdatatype(1, 2);
            os.marshal(this.m_dwKickID);
            return os;
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int startPos = os.position();
            while (os.position() - startPos < uSize)
            {
                uint dataType = uint.MaxValue;
                byte baseType = byte.MaxValue;
                os.popdatatype(ref dataType, ref baseType);
                switch (dataType)
                {
                    case 1:
                        this.m_dwKickID = os.unmarshal_uint();
                        break;
                    // Any other field number is consumed without being stored.
                    default:
                        switch (baseType)
                        {
                            case 0:
                                os.pop_data((uint)1);
                                break;
                            case 1:
                                os.pop_data((uint)2);
                                break;
                            case 2:
                                os.pop_data((uint)4);
                                break;
                            case 3:
                                os.pop_data((uint)8);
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
                                uint skipSize = os.unmarshal_ushort();
                                os.pop_data(skipSize);
                                break;
                        }
                        break;
                }
            }
            // A mismatch means some field overran the declared size.
            if (os.position() - (long)startPos != uSize)
                throw new Exception("Error Data OR Protocol!");
            else
                return os;
        }

        public override void Proccess()
        {

        }
    }
}
