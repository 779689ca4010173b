/*
 * Converts a pair of uint values, an id and an HP value, to and from an OctetsStream as entries
 * tagged 1 and 2. Both are written with type code 2. decode fills whichever tags it finds, skips
 * others by type, and requires that exactly uSize bytes are consumed.
 */
using System;

namespace client.protocol
{
    public class FighterSyncInfo : Marshal
    {
        public uint m_dwID;
        public uint m_dwHP;

        /// <summary>
        /// Creates a fresh default instance; the current field values are not carried over.
        /// </summary>
        public override Marshal clone()
        {
            return new FighterSyncInfo();
        }

        /// <summary>
        /// Each uint is written with type code 2, which matches the 4-byte skip width decode uses
        /// for type 2.
        /// </summary>
        public override OctetsStream encode(OctetsStream os)
        {
            os.pushdatatype(1, 2);
            os.marshal(this.m_dwID);
            os.pushdatatype(2, 2);
            os.marshal(this.m_dwHP);
            return os;
        }

        /// <summary>
        /// If tag 2 is absent from the data, m_dwHP stays at its previous value, which is 0 on a
        /// fresh instance.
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
                        this.m_dwID = os.unmarshal_uint();
                        break;

                    case 2:
                        this.m_dwHP = os.unmarshal_uint();
                        break;

                    // Unknown tags are consumed using their type code alone, so entries carrying
                    // other tags can sit between or after the known ones.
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
            // The position must land exactly on uSize bytes past the start. An overshoot from a
            // bad length or type throws this exception.
            if ((os.position() - pos) != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
