/*
 * Converts a three-byte record to and from an OctetsStream as tagged entries. encode writes tags 1
 * to 3, each with type code 0. decode reads entries in any order, fills the matching byte field
 * and skips unknown tags by type code. The record must end exactly at uSize bytes.
 */
using System;

namespace client.protocol
{
    public class DevilData : Marshal
    {
        public byte m_btForceID;
        public byte m_btRank;
        public byte m_btStar;

        /// <summary>
        /// Gives back a new, default-valued instance, not a copy.
        /// </summary>
        public override Marshal clone()
        {
            return new DevilData();
        }

        /// <summary>
        /// All three fields are single bytes, so each is tagged with type 0, the type decode skips
        /// as exactly 1 byte.
        /// </summary>
        public override OctetsStream encode(OctetsStream os)
        {
            os.pushdatatype(1, 0);
            os.marshal(this.m_btForceID);
            os.pushdatatype(2, 0);
            os.marshal(this.m_btRank);
            os.pushdatatype(3, 0);
            os.marshal(this.m_btStar);
            return os;
        }

        /// <summary>
        /// Zero uSize leaves all three bytes at 0. When a tag repeats, its last value wins.
        /// </summary>
        public override OctetsStream decode(OctetsStream os, uint uSize)
        {
            int pos = os.position();
            while ((os.position() - pos) < uSize)
            {
                uint tag = uint.MaxValue;
                byte type = 0xff;
                os.popdatatype(ref tag, ref type);
                switch (tag)
                {
                    case 1:
                        this.m_btForceID = os.unmarshal_byte();
                        break;

                    case 2:
                        this.m_btRank = os.unmarshal_byte();
                        break;

                    case 3:
                        this.m_btStar = os.unmarshal_byte();
                        break;

                    // Tags other than 1 to 3 are consumed by their type alone: fixed 1, 2, 4 or 8
                    // bytes, a compact integer, or a ushort-prefixed block for any other type.
                    default:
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
                        break;
                }
            }
            // Throws when the last entry read or skipped ends past uSize rather than exactly on
            // it.
            if ((os.position() - pos) != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
