/*
 * Sends three byte values as tagged fields and can read them back. marshal writes each byte under
 * tags 1 to 3 with type code 0. unmarshal reads tag/type headers until exactly uSize bytes past
 * its start are used, assigns known tags and skips the rest by type. It throws when the total does
 * not match.
 */
namespace client.protocol
{
using System;
using System.CodeDom.Compiler;

    public class PtcC2GReq_ChangeTeag : Protocol
    {
        /// <summary>
        /// The fixed value passed to the base constructor is kept by clone, which calls this
        /// constructor.
        /// </summary>
        public PtcC2GReq_ChangeTeag() : base(6113)
        {
        }

        public override Protocol clone()
        {
            // The new instance has all three bytes at 0; this instance's values are not copied.
            return new PtcC2GReq_ChangeTeag();
        }

        public override OctetsStream marshal(OctetsStream os)
        {
            // Type code 0 is the one-byte entry in the skip table, so a reader without these tags
            // skips exactly one byte for each.
            os.pushdatatype(1, 0);
            os.marshal(m_btTeag1);
            os.pushdatatype(2, 0);
            os.marshal(m_btTeag2);
            os.pushdatatype(3, 0);
            os.marshal(m_btTeag3);
            return os;
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int nBegin = os.position();
            // Bytes are counted from nBegin, not from the start of the stream, so the body can
            // follow other data.
            while (os.position() - nBegin < uSize)
            {
                uint tag = uint.MaxValue;
                byte type = byte.MaxValue;
                os.popdatatype(ref tag, ref type);
                // Tags can come in any order. A duplicate tag keeps the last value, and a missing
                // tag leaves its byte unchanged.
                switch (tag)
                {
                    case 1:
                        {
                            m_btTeag1 = os.unmarshal_byte();
                            break;
                        }
                    case 2:
                        {
                            m_btTeag2 = os.unmarshal_byte();
                            break;
                        }
                    case 3:
                        {
                            m_btTeag3 = os.unmarshal_byte();
                            break;
                        }
                    default:
                        {
                            // Types 0 to 3 skip 1, 2, 4 or 8 bytes, and types 4 to 6 consume a
                            // compact integer. Example: an unknown tag 4 with type 3 drops 8
                            // bytes.
                            switch (type)
                            {
                                case 0:
                                    {
                                        os.pop_data(1);
                                        break;
                                    }
                                case 1:
                                    {
                                        os.pop_data(2);
                                        break;
                                    }
                                case 2:
                                    {
                                        os.pop_data(4);
                                        break;
                                    }
                                case 3:
                                    {
                                        os.pop_data(8);
                                        break;
                                    }
                                case 4:
                                    {
                                        os.uncompact_sint32();
                                        break;
                                    }
                                case 5:
                                    {
                                        os.uncompact_uint32();
                                        break;
                                    }
                                case 6:
                                    {
                                        os.uncompact_sint64();
                                        break;
                                    }
                                default:
                                    {
                                        // Any type beyond 6 is length-prefixed: read a ushort,
                                        // then drop that many bytes.
                                        ushort len = os.unmarshal_ushort();
                                        os.pop_data((uint)len);
                                        break;
                                    }
                            }
                            break;
                        }
                }
            }
            // With uSize 6, a last field ending 8 bytes in leaves the loop with a difference of 8,
            // and this throws.
            if (os.position() - nBegin != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }

        public override void Proccess()
        {
        }
        public byte m_btTeag1;
        public byte m_btTeag2;
        public byte m_btTeag3;
    }

}
