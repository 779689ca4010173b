/*
 * Server-to-client notification carrying one variable-length block of detail bytes as field code
 * 1, type 7. unmarshal reads it into m_strDetail when code 1 appears and skips other fields by
 * type within uSize bytes. Proccess then hands the whole message to
 * Login.Instance.OnPlatformUserInfo, so unmarshal has to finish first for the handler to see the
 * data.
 */
namespace client.protocol
{
    using Game.Logic;
    using log4net;
    using System;

    public class PtcG2CNtf_PlatformUserInfo : Protocol
    {
        /// <summary>
        /// Created empty, so a message without field 1 still gives the handler a non-null object.
        /// </summary>
        public Octets m_strDetail = new Octets();

        public PtcG2CNtf_PlatformUserInfo() : base(0x4d2)
        {
        }

        /// <summary>
        /// Fresh, empty instance; the detail bytes are not copied.
        /// </summary>
        public override Protocol clone() =>
            new PtcG2CNtf_PlatformUserInfo();

        public override OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, 7);
            // Type 7 is the length-prefixed kind in the skip table.
            os.marshal(this.m_strDetail);
            return os;
        }

        public override void Proccess()
        {
            // Passes this message object itself, so the handler reads m_strDetail as it was last
            // unmarshalled.
            Login.Instance.OnPlatformUserInfo(this);
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int num = os.position();
            while ((os.position() - num) < uSize)
            {
                byte type = 0xff;
                uint code = uint.MaxValue;
                os.popdatatype(ref code, ref type);
                if (code == 1)
                {
                    // Reads into the existing Octets object.
                    os.unmarshal(this.m_strDetail);
                }
                else
                {
                    // Unknown codes are stepped over by type, so the reader stays aligned on the
                    // next header.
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
                            ushort num4 = os.unmarshal_ushort();
                            os.pop_data(num4);
                            break;
                        }
                    }
                }
            }
            // Overshooting uSize throws instead of returning.
            if ((os.position() - num) != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
