/*
 * Carries one item id from client to server. marshal writes it under key 1 with type 2. unmarshal
 * reads tagged fields until uSize bytes are used, stores key 1 and skips any other key by its
 * type. It throws if the read ran past uSize.
 */
using System;
using Network;
using Utility;

namespace client.protocol
{
    public class PtcC2GReq_NewPetComposeEquip : Protocol
    {
        /// <summary>
        /// Sent under key 1 with type 2, the four-byte width that the skip table also uses for type
        /// 2.
        /// </summary>
        public uint m_dwTargetItemID;

        public override void Proccess()
        {
        }


        public PtcC2GReq_NewPetComposeEquip() : base(90134)
        {
        }
        public override Protocol clone()
        {
            return new PtcC2GReq_NewPetComposeEquip();
        }
        public override OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, 2);
            os.marshal(m_dwTargetItemID);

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
                // Dispatch is by key, so an unknown key is skipped rather than misread; key 1 is
                // read as a uint whatever type tag came with it.
                switch (uiKey)
                {
                    case 1:// dwTargetItemID;

                        m_dwTargetItemID = os.unmarshal_uint();
                        break;

                    default:
                        // For unknown keys, continue and break both end up resuming the while
                        // loop; continue just bypasses the outer break.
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

            // A skipped field whose declared length crosses the uSize boundary leaves the position
            // past the end, e.g. uSize 6 but 8 consumed, and that throws here.
            if (os.position() - nBeginPos != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }

            return os;
        }
    }

}
