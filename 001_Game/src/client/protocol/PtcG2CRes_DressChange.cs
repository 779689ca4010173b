/*
 * Carries outfit changes: a list of DressData entries under tag 1 and a one-byte type under tag 2,
 * in the same tag and type-code encoding as the other messages here. unmarshal fills the existing
 * list, skips tags it does not know, and throws unless exactly uSize bytes were consumed. Proccess
 * hands the result to the message handler's dress-change callback.
 */
using System;
using System.Collections.Generic;

/**
 * @file PtcG2CRes_DressChange.cs
 * 
 * 协议说明: 外形变更
*/

namespace client.protocol
{

    public class PtcG2CRes_DressChange : Protocol
    {
        public PtcG2CRes_DressChange() : base(2028) { }

        /// <summary>
        /// Allocated at construction because tag 1 is decoded into this list in place rather than
        /// assigned; it must not be null when that tag arrives.
        /// </summary>
        public List<DressData> m_oVecDressData = new List<DressData>();
        public byte m_btType;

        public override void Proccess()
        {
            Game.MsgHandler.Instance.OnMsgServerPlayerDressChange(this);
        }

        public override Protocol clone()
        {
            return new PtcG2CRes_DressChange();
        }

        public override OctetsStream marshal(OctetsStream os)
        {
        	 // The list goes out under type 7, so a reader that does not know tag 1 skips it by
        	 // reading a ushort length; the bytes written for the list must start with that
        	 // length.
        	 os.pushdatatype(1,7);
        	os.marshal(m_oVecDressData);
        	os.pushdatatype(2,0);
        	os.marshal(m_btType);
            return os;
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int startPos = os.position();
            while (os.position() < startPos + uSize)
            {
                uint tag = uint.MaxValue;
                byte type = byte.MaxValue;
                os.popdatatype(ref tag, ref type);
                switch (tag)
                {
                    case 1:
                    // Reads into the list this instance already holds; a clone() result starts
                    // with its own new list.
                    os.unmarshal(m_oVecDressData);
                    break;
                case 2:
                    m_btType = os.unmarshal_byte();
                    break;
                    // Tags other than 1 and 2 are skipped by type code, so later additions to this
                    // message do not stop this reader.
                    default:
                        switch (type)
                        {
                            case 0:	// byte
                                {
                                    os.pop_data(1);
                                }
                                break;
                            case 1:	// short
                                {
                                    os.pop_data(2);
                                }
                                break;
                            case 2:	// int
                                {
                                    os.pop_data(4);
                                }
                                break;
                            case 3:	// long
                                {
                                    os.pop_data(8);
                                }
                                break;
                            case 4: // sint32
                                {
                                    os.uncompact_sint32();
                                }
                                break;
                            case 5: // uint32
                                {
                                    os.uncompact_uint32();
                                }
                                break;
                            case 6: // sint64
                                {
                                    os.uncompact_sint64();
                                }
                                break;
                            default:	//others
                                {
                                    ushort len = os.unmarshal_ushort();
                                    os.pop_data(len);
                                }
                                break;
                        }
                        break;
                }
            }
            // Same exact-length rule as the loop bound: ending even one byte past startPos + uSize
            // throws.
            if (os.position() != (startPos + uSize))
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
