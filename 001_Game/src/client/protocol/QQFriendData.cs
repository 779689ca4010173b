/*
 * Holds six friend fields, mixing uints, a ushort, a byte and two Octets, under keys 1 to 6.
 * encode writes each field after a key and a type code sized to the value. decode fills the known
 * keys, filling the two Octets in place, skips unknown keys by type code, and checks that exactly
 * uSize bytes were used. clone returns an empty instance.
 */
using System;
using Engine;
using Engine.Utility;
using Engine.Helper;
using Engine.Database;

namespace client.protocol
{
    public class QQFriendData : Marshal
    {
        public uint m_dwPlayerID;/*玩家ID*/
        /// <summary>
        /// Allocated with the object because decode fills this existing instance through
        /// os.unmarshal instead of replacing it.
        /// </summary>
        public Octets m_strOpenID = new Octets();/*玩家OpenID*/
        public ushort m_wProfession;/*职业*/
        /// <summary>
        /// Key 4, written with code 0 as a single byte.
        /// </summary>
        public byte m_btLevel;/*等级*/
        /// <summary>
        /// Key 5, code 7. Like m_strOpenID, it is filled in place by decode.
        /// </summary>
        public Octets m_strPlayerName = new Octets();/*玩家名字*/
        public uint m_dwPlayerFightPower;/*玩家战斗力*/

        /// <summary>
        /// Gives a fresh instance with empty Octets and zero numbers; this object's values are not
        /// copied.
        /// </summary>
        public override Marshal clone()
        {
            return new QQFriendData();
        }
        public override OctetsStream encode(OctetsStream os)
        {
            // Type codes here are 2 for the uints, 7 for Octets, 1 for the ushort and 0 for the
            // byte. Each must keep matching its field's size on decode's skip path.
            os.pushdatatype(1, 2);
            os.marshal(m_dwPlayerID);
            os.pushdatatype(2, 7);
            os.marshal(m_strOpenID);
            os.pushdatatype(3, 1);
            os.marshal(m_wProfession);
            os.pushdatatype(4, 0);
            os.marshal(m_btLevel);
            os.pushdatatype(5, 7);
            os.marshal(m_strPlayerName);
            os.pushdatatype(6, 2);
            os.marshal(m_dwPlayerFightPower);

            return os;
        }
        public override OctetsStream decode(OctetsStream os, uint uSize)
        {

            int iReadStart = os.position();

            while (os.position() - iReadStart < uSize)
            {
                uint uKey = uint.MaxValue;
                byte btState = byte.MaxValue;

                os.popdatatype(ref uKey, ref btState);

                // Keys may arrive in any order. A key that is absent leaves its field as it was
                // before decode ran.
                switch (uKey)
                {
                    case 1:
                        m_dwPlayerID = os.unmarshal_uint();
                        break;
                    case 2:
                        os.unmarshal(m_strOpenID);
                        break;
                    case 3:
                        m_wProfession = os.unmarshal_ushort();
                        break;
                    case 4:
                        m_btLevel = os.unmarshal_byte();
                        break;
                    case 5:
                        os.unmarshal(m_strPlayerName);
                        break;
                    case 6:
                        m_dwPlayerFightPower = os.unmarshal_uint();
                        break;
                    // Unknown keys are stepped over. Code 7 or higher is read as a ushort length
                    // plus that many bytes.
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

            // Throws if reading the fields went past uSize.
            if (os.position() - iReadStart != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }

            return os;
        }

    }

}
