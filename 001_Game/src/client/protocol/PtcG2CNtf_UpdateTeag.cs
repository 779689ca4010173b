/*
 * Decodes a server update made of a uint and three bytes, then passes it to RoleRelation's
 * handler. marshal tags the uint as index 1 with code 2 and the bytes as indexes 2 to 4 with code
 * 0. unmarshal matches by index in any order, skips unknown indexes by type code and requires the
 * body to end exactly at uSize.
 */
using System;
using Common;

namespace client.protocol 
{
	public class PtcG2CNtf_UpdateTeag : Protocol {
		public UInt32 m_dwPlayerID;
		/// <summary>
		/// The three byte fields share type code 0, so a reader lacking their cases drops one byte
		/// each.
		/// </summary>
		public byte m_btTeag1;
		public byte m_btTeag2;
		public byte m_btTeag3;
        public PtcG2CNtf_UpdateTeag()
            : base(6120)
        {
        }
        public override Protocol clone()
        {
            return new PtcG2CNtf_UpdateTeag();
        }
        /// <summary>
        /// Adding a field here needs a new index above 4 and a matching case in unmarshal; a reader
        /// without that case skips it through the default branch.
        /// </summary>
        public override OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, 2);
            os.marshal(m_dwPlayerID);
            os.pushdatatype(2, 0);
            os.marshal(m_btTeag1);
            os.pushdatatype(3, 0);
            os.marshal(m_btTeag2);
            os.pushdatatype(4, 0);
            os.marshal(m_btTeag3);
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
                // A repeated index overwrites its field with the later value.
                switch (uIndex)
                {
                    case 1:
                        {
                            m_dwPlayerID = os.unmarshal_uint();
                        } break;
                    case 2:
                        {
                            m_btTeag1 = os.unmarshal_byte();
                        } break;
                    case 3:
                        {
                            m_btTeag2 = os.unmarshal_byte();
                        } break;
                    case 4:
                        {
                            m_btTeag3 = os.unmarshal_byte();
                        } break;
                    default:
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
                            // Codes outside 0 to 6 are taken as a ushort length followed by that
                            // many bytes of data.
                            default:
                                {
                                    ushort usSize = os.unmarshal_ushort();
                                    os.pop_data(usSize);
                                } break;
                        }
                        break;
                }
            }
            // Example: a final four-byte field that starts two bytes before the end exits the loop
            // with a count two higher than uSize, so this throws.
            if (os.position() - posOrig != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }
        public override void Proccess()
        {
            // The handler receives the whole decoded message.
            Game.Logic.RoleRelation.Instance.OnMsgServerUpdateTag(this);
        }
	}
}
