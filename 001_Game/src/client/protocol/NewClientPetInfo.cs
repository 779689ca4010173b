/*
 * Converts a seven-field pet record to and from an OctetsStream as tagged entries. encode writes
 * tags 1 to 7 in order, marking the uints with type code 2 and the bytes with type code 0. decode
 * reads entries in any order, keeps the ones it knows by tag and steps over the rest by type code.
 * The record must end exactly at uSize.
 */
using System;

namespace client.protocol
{
    public class NewClientPetInfo : Marshal
    {
        public uint m_dwPetID;
        public byte m_btLevel;
        public byte m_btStar;
        public uint m_dwID;
        public byte m_btQuality;
        public uint m_dwSoulNum;
        public byte m_btEquipInfo;

        /// <summary>
        /// Returns an empty new instance; clone does not copy fields.
        /// </summary>
        public override Marshal clone()
        {
            return new NewClientPetInfo();
        }

        /// <summary>
        /// The widths alternate. Tags 1, 4 and 6 are uints with type 2, and tags 2, 3, 5 and 7 are
        /// bytes with type 0. A changed field width needs both its type code here and its unmarshal
        /// call in decode updated.
        /// </summary>
        public override OctetsStream encode(OctetsStream os)
        {
            os.pushdatatype(1, 2);
            os.marshal(this.m_dwPetID);
            os.pushdatatype(2, 0);
            os.marshal(this.m_btLevel);
            os.pushdatatype(3, 0);
            os.marshal(this.m_btStar);
            os.pushdatatype(4, 2);
            os.marshal(this.m_dwID);
            os.pushdatatype(5, 0);
            os.marshal(this.m_btQuality);
            os.pushdatatype(6, 2);
            os.marshal(this.m_dwSoulNum);
            os.pushdatatype(7, 0);
            os.marshal(this.m_btEquipInfo);
            return os;
        }

        /// <summary>
        /// decode picks the read width from the tag, not from the type that was sent, so a tag
        /// received with an unexpected type is still read at the width listed here.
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
                        this.m_dwPetID = os.unmarshal_uint();
                        break;

                    case 2:
                        this.m_btLevel = os.unmarshal_byte();
                        break;

                    case 3:
                        this.m_btStar = os.unmarshal_byte();
                        break;

                    case 4:
                        this.m_dwID = os.unmarshal_uint();
                        break;

                    case 5:
                        this.m_btQuality = os.unmarshal_byte();
                        break;

                    case 6:
                        this.m_dwSoulNum = os.unmarshal_uint();
                        break;

                    case 7:
                        this.m_btEquipInfo = os.unmarshal_byte();
                        break;

                    // Any other tag is skipped by type: 1, 2, 4 or 8 fixed bytes for types 0 to 3,
                    // a compact integer for types 4 to 6, and otherwise a ushort length followed
                    // by that many bytes.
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
            // A mismatch between bytes consumed and uSize throws, so a truncated or overlong
            // record is not silently accepted.
            if ((os.position() - pos) != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
