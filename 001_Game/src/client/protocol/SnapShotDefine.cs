/*
 * Defines two Marshal types with the same keyed layout. SnapShotPetData carries three uints under
 * keys 1 to 3. SnapShotLevelMonsterData carries one uint and eight ints under keys 2 to 10. Each
 * encode writes its fields in key order with type code 2 before every value. Each decode fills its
 * known keys and skips the rest by type code. Either decode throws when the bytes used differ from
 * uSize.
 */
using System;
using Engine;
using Engine.Utility;
using Engine.Helper;
using Engine.Database;

namespace client.protocol
{
    /// <summary>
    /// Three uints, each written as four bytes under keys 1, 2 and 3.
    /// </summary>
    public class SnapShotPetData : Marshal
    {
        public uint m_dwRoleID;/*玩家ID*/
        public uint m_dwPetID;/*宠物ID*/
        public uint m_dwID;/*临时包括ID*/

        public override Marshal clone()
        {
            return new SnapShotPetData();
        }
        /// <summary>
        /// All three fields use code 2, so a reader that skips them drops four bytes each.
        /// </summary>
        public override OctetsStream encode(OctetsStream os)
        {
            os.pushdatatype(1, 2);
            os.marshal(m_dwRoleID);
            os.pushdatatype(2, 2);
            os.marshal(m_dwPetID);
            os.pushdatatype(3, 2);
            os.marshal(m_dwID);

            return os;
        }
        /// <summary>
        /// Reads until uSize bytes from the start position are used. Keys outside 1 to 3 are
        /// skipped.
        /// </summary>
        public override OctetsStream decode(OctetsStream os, uint uSize)
        {

            int iReadStart = os.position();

            while (os.position() - iReadStart < uSize)
            {
                uint uKey = uint.MaxValue;
                byte btState = byte.MaxValue;

                os.popdatatype(ref uKey, ref btState);

                // Keys may come in any order. A missing key leaves its field unchanged.
                switch (uKey)
                {
                    case 1:
                        m_dwRoleID = os.unmarshal_uint();
                        break;
                    case 2:
                        m_dwPetID = os.unmarshal_uint();
                        break;
                    case 3:
                        m_dwID = os.unmarshal_uint();
                        break;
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

            // Throws if the last field ended past uSize.
            if (os.position() - iReadStart != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }

            return os;
        }

    }

    /// <summary>
    /// Holds one uint ID and eight int combat values. Each is written as four bytes under keys 2 to
    /// 10, and no key 1 is used.
    /// </summary>
    public class SnapShotLevelMonsterData : Marshal
    {
        /// <summary>
        /// Uses key 2, not 1. A value sent under key 1 is skipped by decode instead of being stored
        /// here.
        /// </summary>
        public uint m_dwID;/*临时包括ID*/
        public int m_nBreak;/*破绽*/
        public int m_nHitOdds;/*命中概率*/
        public int m_nAttack;/*攻击力*/
        public int m_nDef;/*防御力*/
        public int m_nDodge;/*闪避概率*/
        public int m_nCrit;/*暴击概率*/
        public int m_nCritSub;/*暴击伤害减少*/
        public int m_nHPMax;/*生命上限*/

        public override Marshal clone()
        {
            return new SnapShotLevelMonsterData();
        }
        public override OctetsStream encode(OctetsStream os)
        {
            // Keys start at 2 in both encode and decode. Renumbering either side alone would send
            // values to the wrong fields.
            os.pushdatatype(2, 2);
            os.marshal(m_dwID);
            os.pushdatatype(3, 2);
            // The signed fields are written behind type code 2, the same four-byte code as the
            // uints.
            os.marshal(m_nBreak);
            os.pushdatatype(4, 2);
            os.marshal(m_nHitOdds);
            os.pushdatatype(5, 2);
            os.marshal(m_nAttack);
            os.pushdatatype(6, 2);
            os.marshal(m_nDef);
            os.pushdatatype(7, 2);
            os.marshal(m_nDodge);
            os.pushdatatype(8, 2);
            os.marshal(m_nCrit);
            os.pushdatatype(9, 2);
            os.marshal(m_nCritSub);
            os.pushdatatype(10, 2);
            os.marshal(m_nHPMax);

            return os;
        }
        public override OctetsStream decode(OctetsStream os, uint uSize)
        {

            // Progress is measured from this position, so the nine fields and any skipped extras
            // must add up to exactly uSize.
            int iReadStart = os.position();

            while (os.position() - iReadStart < uSize)
            {
                uint uKey = uint.MaxValue;
                byte btState = byte.MaxValue;

                os.popdatatype(ref uKey, ref btState);

                switch (uKey)
                {
                    case 2:
                        m_dwID = os.unmarshal_uint();
                        break;
                    case 3:
                        // The signed fields are read as uints and cast back. In C#'s default
                        // unchecked context the cast keeps all 32 bits, so 0xFFFFFFFF becomes -1.
                        m_nBreak = (int)os.unmarshal_uint();
                        break;
                    case 4:
                        m_nHitOdds = (int)os.unmarshal_uint();
                        break;
                    case 5:
                        m_nAttack = (int)os.unmarshal_uint();
                        break;
                    case 6:
                        m_nDef = (int)os.unmarshal_uint();
                        break;
                    case 7:
                        m_nDodge = (int)os.unmarshal_uint();
                        break;
                    case 8:
                        m_nCrit = (int)os.unmarshal_uint();
                        break;
                    case 9:
                        m_nCritSub = (int)os.unmarshal_uint();
                        break;
                    case 10:
                        // Key 10 is the last key this class knows. Anything above it falls to the
                        // skip path.
                        m_nHPMax = (int)os.unmarshal_uint();
                        break;
                    // Key 1 and keys above 10 both land here and are dropped by their type code.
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

            // Throws if the fields used more bytes than uSize allows.
            if (os.position() - iReadStart != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }

            return os;
        }

    }

}
