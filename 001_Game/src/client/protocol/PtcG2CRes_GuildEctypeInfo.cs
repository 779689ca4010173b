/*
 * Decodes a one-byte count from the server and shows it through the DlgGuildEctype dialog. The
 * byte is written as index 1 with type code 0. unmarshal reads tagged fields until uSize bytes are
 * consumed, keeps index 1, skips others by code and throws on a length mismatch.
 */
using System;
using Common;

namespace client.protocol 
{
	public class PtcG2CRes_GuildEctypeInfo : Protocol {
		/// <summary>
		/// Type code 0, so a reader with no case for index 1 drops exactly one byte.
		/// </summary>
		public byte m_btEnterEctypeNum;
    public PtcG2CRes_GuildEctypeInfo()
            : base(6386)
        {
        }
        public override Protocol clone()
        {
            return new PtcG2CRes_GuildEctypeInfo();
        }
        public override OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, 0);
            os.marshal(m_btEnterEctypeNum);
            return os;
        }
        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int posOrig = os.position();
            // With uSize 0 the loop body never runs and the check passes.
            while (os.position() - posOrig < uSize)
            {
                uint uIndex = uint.MaxValue;
                byte btDataType = byte.MaxValue;
                os.popdatatype(ref uIndex, ref btDataType);
                // If index 1 is absent the byte keeps its previous value, which is 0 for an
                // instance created by clone.
                switch (uIndex)
                {
                    case 1:
                        {
                            m_btEnterEctypeNum = os.unmarshal_byte();
                        } break;
                    default:
                        // Skipping by code keeps later tags aligned even when a field is unknown.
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
                            default:
                                {
                                    ushort usSize = os.unmarshal_ushort();
                                    os.pop_data(usSize);
                                } break;
                        }
                        break;
                }
            }
            if (os.position() - posOrig != uSize)
            {
                // Reached only when a field carried reading past uSize.
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }
        public override void Proccess()
        {
            // Passes only the byte to the dialog, not the message object.
            Game.UI.DlgGuildEctype.singleton.ShowEnterNum(m_btEnterEctypeNum);
        }
	}
}
