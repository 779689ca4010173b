/*
 * Holds three unsigned values and moves them to and from a tagged binary layout. encode prefixes
 * each value with its tag and a type code. decode loops over headers until uSize bytes past its
 * starting position are consumed, fills known tags and skips unknown ones by type. A final count
 * other than uSize raises an exception.
 */
namespace client.protocol
{
using System;
using System.CodeDom.Compiler;

    public class DevilGate : Marshal
    {
        /// <summary>
        /// Gives back a blank instance rather than a copy, with all three fields at 0.
        /// </summary>
        public override Marshal clone()
        {
            return new DevilGate();
        }

        public override OctetsStream encode(OctetsStream os)
        {
            // The type code 2 written with each uint is the one decode's skip table treats as four
            // bytes, so a reader that lacks these tags can pass over them.
            os.pushdatatype(1, 2);
            os.marshal(m_dwGateID);
            os.pushdatatype(2, 2);
            os.marshal(m_dwCompleteCount);
            os.pushdatatype(3, 2);
            os.marshal(m_dwCanPlay);
            return os;
        }

        public override OctetsStream decode(OctetsStream os, uint uSize)
        {
            // Position is taken relative to nBegin, which lets the record sit anywhere in an
            // enclosing stream.
            int nBegin = os.position();
            while (os.position() - nBegin < uSize)
            {
                uint tag = uint.MaxValue;
                byte type = byte.MaxValue;
                os.popdatatype(ref tag, ref type);
                // A tag seen twice keeps the later value, and a tag that never arrives leaves its
                // field unchanged.
                switch (tag)
                {
                    case 1:
                        {
                            m_dwGateID = os.unmarshal_uint();
                            break;
                        }
                    case 2:
                        {
                            m_dwCompleteCount = os.unmarshal_uint();
                            break;
                        }
                    case 3:
                        {
                            m_dwCanPlay = os.unmarshal_uint();
                            break;
                        }
                    default:
                        {
                            // Unknown tags are skipped by size. Types 0 to 3 are fixed widths of
                            // 1, 2, 4 and 8 bytes, and types 4 to 6 are compact integers read and
                            // dropped.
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
                                        // Every remaining type carries a ushort length; type 7
                                        // with length 5 reads the length, then drops 5 bytes.
                                        ushort len = os.unmarshal_ushort();
                                        os.pop_data((uint)len);
                                        break;
                                    }
                            }
                            break;
                        }
                }
            }
            // If the last field ends beyond uSize, for example 10 bytes in with uSize 8, the loop
            // stops and this throws.
            if (os.position() - nBegin != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }
        public uint m_dwGateID;
        public uint m_dwCompleteCount;
        public uint m_dwCanPlay;
    }

}
