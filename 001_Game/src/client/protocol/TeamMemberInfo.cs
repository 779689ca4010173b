/*
 * Describes a team member in six tagged fields: player id, profession, level, fight power, name
 * and dress id. encode writes each value after a tag and a type code matching its width. decode
 * reads headers until uSize bytes past its start are used, assigns known tags and skips unknown
 * ones by type. It throws if the byte count is off.
 */
namespace client.protocol
{
using System;
using System.CodeDom.Compiler;

    public class TeamMemberInfo : Marshal
    {
        /// <summary>
        /// Creates an empty instance with numeric fields at 0 and a new, separate name buffer;
        /// nothing is copied.
        /// </summary>
        public override Marshal clone()
        {
            return new TeamMemberInfo();
        }

        public override OctetsStream encode(OctetsStream os)
        {
            // The type codes follow each value's width as the skip table reads them: 2 for the
            // uints, 0 for the bytes, 1 for the ushort dress id, and 7 for the length-prefixed
            // name.
            os.pushdatatype(1, 2);
            os.marshal(m_dwPlayerID);
            os.pushdatatype(2, 0);
            os.marshal(m_btProfession);
            os.pushdatatype(3, 0);
            os.marshal(m_btlevel);
            os.pushdatatype(4, 2);
            os.marshal(m_dwFightPower);
            // The name is an Octets buffer, so it takes type 7 and falls into the skip table's
            // length-prefixed branch for readers that do not know tag 5.
            os.pushdatatype(5, 7);
            os.marshal(m_strname);
            os.pushdatatype(6, 1);
            os.marshal(m_wDressID);
            return os;
        }

        public override OctetsStream decode(OctetsStream os, uint uSize)
        {
            int nBegin = os.position();
            // Bytes are counted from nBegin, so the record can sit inside a larger message.
            while (os.position() - nBegin < uSize)
            {
                uint tag = uint.MaxValue;
                byte type = byte.MaxValue;
                os.popdatatype(ref tag, ref type);
                // Tags may arrive in any order. A repeated tag keeps its last value, and a missing
                // tag keeps the field's previous value.
                switch (tag)
                {
                    case 1:
                        {
                            m_dwPlayerID = os.unmarshal_uint();
                            break;
                        }
                    case 2:
                        {
                            m_btProfession = os.unmarshal_byte();
                            break;
                        }
                    case 3:
                        {
                            m_btlevel = os.unmarshal_byte();
                            break;
                        }
                    case 4:
                        {
                            m_dwFightPower = os.unmarshal_uint();
                            break;
                        }
                    case 5:
                        {
                            // Reads into the existing name buffer instead of replacing it, so
                            // m_strname must already hold an Octets object, as its initializer
                            // ensures.
                            os.unmarshal(m_strname);
                            break;
                        }
                    case 6:
                        {
                            m_wDressID = os.unmarshal_ushort();
                            break;
                        }
                    default:
                        {
                            // Unknown tags are skipped by size: types 0 to 3 drop 1, 2, 4 or 8
                            // bytes, and types 4 to 6 read and discard a compact integer. Example:
                            // tag 8 with type 1 drops 2 bytes.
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
                                        // Every other type carries a ushort length followed by
                                        // that many bytes.
                                        ushort len = os.unmarshal_ushort();
                                        os.pop_data((uint)len);
                                        break;
                                    }
                            }
                            break;
                        }
                }
            }
            // A field that ends past uSize, for example 30 bytes in with uSize 28, makes this
            // throw.
            if (os.position() - nBegin != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }
        public uint m_dwPlayerID;
        public byte m_btProfession;
        public byte m_btlevel;
        public uint m_dwFightPower;
        public Octets m_strname = new Octets();
        public ushort m_wDressID;
    }

}
