/*
 * Carries a gem slot byte, an equipment ulong and a bag flag, with an empty Proccess. marshal tags
 * them with keys 2, 3 and 4, using type 0 for the byte and the bool and type 3 for the ulong.
 * unmarshal matches fields by key, so key 1 and any other unknown key are skipped by type width.
 * It throws if reading overshoots uSize.
 */
using System;
using Network;
using Utility;

namespace client.protocol
{
    public class PtcC2GRes_GemInsert : Protocol
    {
        public byte m_btGemIndex;
        /// <summary>
        /// Tagged type 3, which matches the 8-byte skip width.
        /// </summary>
        public ulong m_qwequipGUID;
        /// <summary>
        /// Defaults to true, so a received message that lacks key 4 leaves it true rather than
        /// false.
        /// </summary>
        public bool m_bIsBag = true;

        public override void Proccess()
        {
        }


        public PtcC2GRes_GemInsert() : base(2008)
        {
        }
        public override Protocol clone()
        {
            return new PtcC2GRes_GemInsert();
        }
        public override OctetsStream marshal(OctetsStream os)
        {
            // Keys start at 2; key 1 is never written.
            os.pushdatatype(2, 0);
            os.marshal(m_btGemIndex);
            os.pushdatatype(3, 3);
            os.marshal(m_qwequipGUID);
            // The bool shares type 0 with a byte, so a receiver skipping it pops one byte.
            os.pushdatatype(4, 0);
            os.marshal(m_bIsBag);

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
                    case 2:// btGemIndex;

                        m_btGemIndex = os.unmarshal_byte();
                        break;
                    case 3:// qwequipGUID;

                        m_qwequipGUID = os.unmarshal_ulong();
                        break;
                    case 4:// bIsBag;

                        m_bIsBag = os.unmarshal_bool();
                        break;

                    default:
                        // Skip widths: type 0 is 1 byte, 1 is 2, 2 is 4 and 3 is 8; types 4 to 6
                        // are compact integers of variable length.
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

            if (os.position() - nBeginPos != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }

            return os;
        }
    }

}
