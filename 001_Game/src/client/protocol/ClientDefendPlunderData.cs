/*
 * Converts one eight-field record to and from an OctetsStream as tagged entries. Each value is
 * preceded by a pushdatatype call that carries a tag number and a type code. encode always writes
 * tags 1 to 8 in order. decode accepts entries in any order until exactly uSize bytes are used,
 * stores the tags it knows and skips the rest by type code. Tags and read widths must stay matched
 * between the two methods, or decode reads the wrong number of bytes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace client.protocol
{
    public class ClientDefendPlunderData : Marshal
    {
        public ulong m_qwUniqueID;
        public uint m_dwPlunderID;
        public Octets m_strPlunderName = new Octets();
        public uint m_dwLeftTime;
        public uint m_dwOutput;
        public uint m_dwOutputSpeed;
        public List<ClientTreasureDefenser> m_oVecDefenser = new List<ClientTreasureDefenser>();
        public uint m_dwOwnerID;

        /// <summary>
        /// Returns a new instance with initial field values, not a copy of this one's data.
        /// </summary>
        public override Marshal clone()
        {
            return new ClientDefendPlunderData();
        }

        /// <summary>
        /// The type codes follow the field widths: 3 for the ulong, 2 for each uint, and 7 for the
        /// Octets name and the defender list.
        /// </summary>
        public override OctetsStream encode(OctetsStream os)
        {
            os.pushdatatype(1, 3);
            os.marshal(this.m_qwUniqueID);
            os.pushdatatype(2, 2);
            os.marshal(this.m_dwPlunderID);
            os.pushdatatype(3, 7);
            os.marshal(this.m_strPlunderName);
            os.pushdatatype(4, 2);
            os.marshal(this.m_dwLeftTime);
            os.pushdatatype(5, 2);
            os.marshal(this.m_dwOutput);
            os.pushdatatype(6, 2);
            os.marshal(this.m_dwOutputSpeed);
            os.pushdatatype(7, 7);
            os.marshal<ClientTreasureDefenser>(this.m_oVecDefenser);
            os.pushdatatype(8, 2);
            os.marshal(this.m_dwOwnerID);
            return os;
        }

        /// <summary>
        /// Reads entries from the current position until uSize bytes have been used. If uSize is
        /// zero, the loop never runs and every field keeps its initial value.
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
                        this.m_qwUniqueID = os.unmarshal_ulong();
                        break;

                    case 2:
                        this.m_dwPlunderID = os.unmarshal_uint();
                        break;

                    case 3:
                        os.unmarshal(this.m_strPlunderName);
                        break;

                    case 4:
                        this.m_dwLeftTime = os.unmarshal_uint();
                        break;

                    case 5:
                        this.m_dwOutput = os.unmarshal_uint();
                        break;

                    case 6:
                        this.m_dwOutputSpeed = os.unmarshal_uint();
                        break;

                    case 7:
                        os.unmarshal<ClientTreasureDefenser>(this.m_oVecDefenser);
                        break;

                    case 8:
                        this.m_dwOwnerID = os.unmarshal_uint();
                        break;

                    // Unknown tags are passed over using only their size. Types 0 to 3 skip 1, 2,
                    // 4 or 8 bytes, types 4 to 6 read and discard a compact integer, and any other
                    // type, including 7, reads a ushort length and skips that many bytes.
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
            // Any overrun fails here. For example, skipping a 10-byte entry when only 6 bytes of
            // the record remain leaves position minus pos 4 above uSize, so decode throws.
            if ((os.position() - pos) != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
