/*
 * Holds seven player fields for a world boss view, from m_strName and m_dwID to m_btMinBoostLevel,
 * as tagged fields. encode writes them in tag order 1 to 7. decode reads tag/type pairs until
 * exactly uSize bytes are consumed and fills each field by tag, so the declaration order below
 * plays no part. Unknown tags are skipped by their type code, and tags missing from the input
 * leave their fields as they were.
 */
using System;
using System.Runtime.InteropServices;

namespace client.protocol
{
    public class WorldBossPlayerInfo : Marshal
    {
        public override Marshal clone()
        {
            return new WorldBossPlayerInfo();
        }

        public override OctetsStream encode(OctetsStream os)
        {
            // The name is tag 1 under type code 7, so a reader that does not know tag 1 skips it
            // as a ushort length followed by that many bytes.
            os.pushdatatype(1, 7);
            os.marshal(this.m_strName);
            os.pushdatatype(2, 2);
            os.marshal(this.m_dwID);
            os.pushdatatype(3, 0);
            os.marshal(this.m_btProf);
            // m_wDressID is the only two-byte field, tagged with code 1 to match the 2-byte width
            // in the skip table.
            os.pushdatatype(4, 1);
            os.marshal(this.m_wDressID);
            os.pushdatatype(5, 0);
            os.marshal(this.m_btVIPLevel);
            os.pushdatatype(6, 0);
            os.marshal(this.m_btTitle);
            os.pushdatatype(7, 0);
            os.marshal(this.m_btMinBoostLevel);
            return os;
        }

        public override OctetsStream decode(OctetsStream os, uint uSize)
        {
            int num3 = os.position();
            while ((os.position() - num3) < uSize)
            {
                uint num = uint.MaxValue;
                byte num2 = 0xff;
                os.popdatatype(ref num, ref num2);
                switch (num)
                {
                    case 1:
                        os.unmarshal(this.m_strName);
                        break;

                    case 2:
                        this.m_dwID = os.unmarshal_uint();
                        break;

                    case 3:
                        this.m_btProf = os.unmarshal_byte();
                        break;

                    case 4:
                        this.m_wDressID = os.unmarshal_ushort();
                        break;

                    case 5:
                        this.m_btVIPLevel = os.unmarshal_byte();
                        break;

                    case 6:
                        this.m_btTitle = os.unmarshal_byte();
                        break;

                    case 7:
                        this.m_btMinBoostLevel = os.unmarshal_byte();
                        break;

                    default:
                        // Example: an unknown tag 8 with code 0 skips one byte; with code 4 it
                        // discards a compact signed 32-bit value.
                        switch (num2)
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
                                UInt16 len = os.unmarshal_ushort();
                                os.pop_data(len);
                                break;
                            }
                        }
                        break;
                }
            }
            // Throws when the fields read do not end exactly at uSize, for example when the name's
            // length prefix runs past the end of the record.
            if ((os.position() - num3) != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }

        /// <summary>
        /// Declared before m_strName but written and read as tag 2; the tags, not the field order,
        /// fix the byte layout.
        /// </summary>
        public uint m_dwID;
        public Octets m_strName = new Octets();
        public byte m_btProf;
        public UInt16 m_wDressID;
        public byte m_btVIPLevel;
        public byte m_btTitle;
        public byte m_btMinBoostLevel;
    }
}
