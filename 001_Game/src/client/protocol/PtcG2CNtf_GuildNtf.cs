/*
 * Carries a uint and two byte strings from the server and hands the decoded message to RoleGuild's
 * handler. marshal writes the uint as index 1 and the strings as indexes 2 and 3. unmarshal
 * accepts them in any order, skips unknown indexes by type code until uSize bytes are consumed,
 * then checks the count is exact. clone returns a blank instance for decoding into.
 */
using System;
using Common;

namespace client.protocol 
{
	public class PtcG2CNtf_GuildNtf : Protocol {
		/// <summary>
		/// Both Octets fields start non-null because unmarshal decodes into the existing objects.
		/// </summary>
		public Octets m_strstrArg = new Octets();
		public UInt32 m_dwIntArg;
		public Octets m_strstrArg1 = new Octets();
		public override void Proccess()
		{
// Passes the whole message, so the handler reads the fields directly; they hold decoded values
// only after unmarshal has run.
Game.Logic.RoleGuild.Instance.OnMsgeGuildNtf(this);
		}
        public PtcG2CNtf_GuildNtf()
            : base(6374)
        {
        }
        public override Protocol clone()
        {
            return new PtcG2CNtf_GuildNtf();
        }
        public override OctetsStream marshal(OctetsStream os)
        {
            // Wire order follows the indexes, not the field declarations: m_dwIntArg is index 1
            // even though it is declared second.
            os.pushdatatype(1, 2);
            os.marshal(m_dwIntArg);
            os.pushdatatype(2, 7);
            os.marshal(m_strstrArg);
            os.pushdatatype(3, 7);
            os.marshal(m_strstrArg1);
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
                // For the uint, a repeated index overwrites the earlier value. An index absent
                // from the body leaves its field as it was.
                switch (uIndex)
                {
                    case 1:
                        {
                            m_dwIntArg = os.unmarshal_uint();
                        } break;
                    case 2:
                        {
                            os.unmarshal(m_strstrArg);
                        } break;
                    case 3:
                        {
                            os.unmarshal(m_strstrArg1);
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
                            default:
                                {
                                    ushort usSize = os.unmarshal_ushort();
                                    os.pop_data(usSize);
                                } break;
                        }
                        break;
                }
            }
            // Example: with uSize 10, if the last field takes reading from 8 to 12 bytes, the loop
            // ends and 12 differs from 10, so this throws.
            if (os.position() - posOrig != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }
	}
}
