/*
 * Holds a guild summary of seven fields and converts it to and from an OctetsStream. encode writes
 * each field as a key from 1 to 7, then a type code, then the value. decode reads key and type
 * pairs until exactly uSize bytes past its starting position have been used. It fills the fields
 * whose keys it knows and steps over any other field by the size its type code implies. The three
 * Octets fields are created with the object and filled in place, and clone returns an empty
 * instance rather than a copy.
 */
using System;
using Engine;
using Engine.Utility;
using Engine.Helper;
using Engine.Database;

namespace client.protocol
{
    public class ClientGuildInfo : Marshal
    {
        /// <summary>
        /// Created with the object because decode hands this existing instance to os.unmarshal to
        /// fill, instead of assigning a new one.
        /// </summary>
        public Octets m_strGuildName = new Octets();/*公会名字*/
        public Octets m_strChairmanName = new Octets();/*会长名字*/
        public ushort m_wMemberNum;/*当前公会成员数量*/
        public Octets m_strNewNotice = new Octets();/*公告*/
        public uint m_dwChairmanID;/*会长人物ID*/
        public uint m_dwGuildID;/*公会ID*/
        public byte m_btGuildLevel;/*公会等级*/

        /// <summary>
        /// Returns a new instance with default field values; nothing from this object is carried
        /// over.
        /// </summary>
        public override Marshal clone()
        {
            return new ClientGuildInfo();
        }
        public override OctetsStream encode(OctetsStream os)
        {
            // The type codes match the sizes decode uses when it skips a field: 7 for Octets, 1
            // for the ushort, 2 for the uints and 0 for the byte. If a field's type changes
            // without its code changing, a reader that skips that key would step over the wrong
            // number of bytes.
            os.pushdatatype(1, 7);
            os.marshal(m_strGuildName);
            os.pushdatatype(2, 7);
            os.marshal(m_strChairmanName);
            os.pushdatatype(3, 1);
            os.marshal(m_wMemberNum);
            os.pushdatatype(4, 7);
            os.marshal(m_strNewNotice);
            os.pushdatatype(5, 2);
            os.marshal(m_dwChairmanID);
            os.pushdatatype(6, 2);
            os.marshal(m_dwGuildID);
            os.pushdatatype(7, 0);
            os.marshal(m_btGuildLevel);

            return os;
        }
        public override OctetsStream decode(OctetsStream os, uint uSize)
        {

            // Progress is measured from this position, so uSize must be the byte length of this
            // struct's body alone.
            int iReadStart = os.position();

            while (os.position() - iReadStart < uSize)
            {
                uint uKey = uint.MaxValue;
                byte btState = byte.MaxValue;

                // For keys this class knows, the type code just read is ignored, and the value is
                // read by the field's declared type.
                os.popdatatype(ref uKey, ref btState);

                switch (uKey)
                {
                    case 1:
                        os.unmarshal(m_strGuildName);
                        break;
                    case 2:
                        os.unmarshal(m_strChairmanName);
                        break;
                    case 3:
                        m_wMemberNum = os.unmarshal_ushort();
                        break;
                    case 4:
                        os.unmarshal(m_strNewNotice);
                        break;
                    case 5:
                        m_dwChairmanID = os.unmarshal_uint();
                        break;
                    case 6:
                        m_dwGuildID = os.unmarshal_uint();
                        break;
                    case 7:
                        m_btGuildLevel = os.unmarshal_byte();
                        break;
                    // The size of an unknown field comes only from its type code, so the next key
                    // is read from the right place.
                    default:
                        switch (btState)
                        {
                            case 0: // STATE_NOT
                                os.pop_data(1);
                                break;
                            case 1: // STATE_2
                                os.pop_data(2);
                                break;
                            case 2: // STATE_4
                                os.pop_data(4);
                                break;
                            case 3: // STATE_8
                                os.pop_data(8);
                                break;
                            case 4: // STATE_INT
                                os.uncompact_sint32();
                                break;
                            case 5: // STATE_UINT
                                os.uncompact_uint32();
                                break;
                            case 6: // STATE_VEC
                                os.uncompact_sint64();
                                break;
                            default: // STATE_OCTETS and others
                                {
                                    ushort wSize = os.unmarshal_ushort();
                                    os.pop_data((uint)wSize);

                                    break;
                                }
                        }

                        break;
                }
            }

            // Suppose uSize is 10 and the last field ends 12 bytes in. The loop has already
            // stopped, and this check throws instead of returning with the stream past the body.
            if (os.position() - iReadStart != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }

            return os;
        }

    }
}
