/*
 * Carries the character's full starting state from the server: identity, level and experience,
 * currencies, map position, combat stats, unlock flags and session data. marshal writes each field
 * as a tag and type-code header followed by its value, tags 1 to 41 in a fixed order. unmarshal
 * reads headers until exactly uSize bytes are used, decoding known tags into fields and skipping
 * unknown ones by the width their type code implies. Proccess then passes the whole object to the
 * game's message handler.
 */
using System;

/**
 * @file PtcG2CRes_EnterWorld.cs
 * 
 * 协议说明: 进入游戏
*/

namespace client.protocol
{
    public class PtcG2CRes_EnterWorld : Protocol
    {
        /// <summary>
        /// Passes this message's fixed number to the Protocol base; each message class here passes
        /// its own number.
        /// </summary>
        public PtcG2CRes_EnterWorld() : base(1011) { }

        /// <summary>
        /// Created up front because tag 4 is decoded into this existing Octets in place rather than
        /// assigned, so the field must not be null when that tag arrives.
        /// </summary>
        public Octets m_strName = new Octets();
        /// <summary>
        /// Defaults to true, so a message that never carries tag 41 is read as a first entry; only
        /// an explicit false on the wire clears it.
        /// </summary>
        public bool m_bIsFirstEnter = true;
        public byte m_btResult;
        public ulong m_qwSyncTime;
        public uint m_dwRoleID;
        public byte m_btProfession;
        public uint m_dwLevel;
        public ulong m_qwExp;
        public uint m_dwHP;
        public ulong m_qwMoney;
        public uint m_dwGold;
        public uint m_dwLockGold;
        public uint m_dwMapID;
        public float m_fPosX;
        public float m_fPosY;
        public float m_fMoveSpeed;
        public uint m_dwMaxHP;
        public uint m_dwBreak;
        public uint m_dwDefense;
        public uint m_dwHit;
        public uint m_dwDodge;
        public uint m_dwCrit;
        public uint m_dwCritsub;
        public uint m_dwAttack;
        public byte m_btDir;
        public uint m_dwFightPower;
        /// <summary>
        /// Written under type code 1, the two-byte width the skip logic gives short values, which
        /// matches UInt16.
        /// </summary>
        public UInt16 m_wcurDressID;
        public byte m_btNoviceHelp;
        public bool m_bFisrtCharge;
        public ulong m_qwSessionKey;
        public byte m_btUnlockDevil;
        public byte m_btUnlockPet;
        public uint m_dwPkPoint;
        public byte m_btUnlockForging;
        public byte m_btInSingleEctype;
        public uint m_dwServerID;
        public byte m_btTodayHitGoldNum;
        /// <summary>
        /// Signed, but sent under type 0 like the byte fields and read back as a byte, so only the
        /// cast in unmarshal makes it negative.
        /// </summary>
        public sbyte m_cTimeZone;
        public uint m_dwPrayGoldOption;
        public uint m_dwVipFBOption;
        public float m_fGoldToRed;

        /// <summary>
        /// Does no work beyond handing this instance to the MsgHandler singleton, so the handler
        /// sees exactly what unmarshal left in the fields.
        /// </summary>
        public override void Proccess()
        {
            Game.MsgHandler.Instance.OnMsgServerEnterWorld(this);
        }

        /// <summary>
        /// Returns a blank instance, not a copy: no field values are carried over, m_bIsFirstEnter
        /// is true again and m_strName is a new Octets.
        /// </summary>
        public override Protocol clone()
        {
            return new PtcG2CRes_EnterWorld();
        }

        /// <summary>
        /// The type code after each tag must describe the bytes that follow, because a reader that
        /// does not know the tag skips it by that code alone: 0 is one byte, 1 two, 2 four, 3
        /// eight, 7 a ushort length plus that many bytes.
        /// </summary>
        public override OctetsStream marshal(OctetsStream os)
        {
        	 os.pushdatatype(1,0);
        	os.marshal(m_btResult);
        	os.pushdatatype(2,3);
        	os.marshal(m_qwSyncTime);
        	os.pushdatatype(3,2);
        	os.marshal(m_dwRoleID);
        	os.pushdatatype(4,7);
        	// Tag 4 uses type 7, so for a reader that does not know it, what os.marshal writes for
        	// the Octets must begin with the ushort length the skip branch reads.
        	os.marshal(m_strName);
        	os.pushdatatype(5,0);
        	os.marshal(m_btProfession);
        	os.pushdatatype(6,2);
        	os.marshal(m_dwLevel);
        	os.pushdatatype(7,3);
        	os.marshal(m_qwExp);
        	os.pushdatatype(8,2);
        	os.marshal(m_dwHP);
        	os.pushdatatype(9,3);
        	os.marshal(m_qwMoney);
        	os.pushdatatype(10,2);
        	os.marshal(m_dwGold);
        	os.pushdatatype(11,2);
        	os.marshal(m_dwLockGold);
        	os.pushdatatype(12,2);
        	os.marshal(m_dwMapID);
        	// The float fields, tags 13, 14, 15 and 40, use type 2, the four-byte code, which
        	// matches a float's size and keeps skipping aligned.
        	os.pushdatatype(13,2);
        	os.marshal(m_fPosX);
        	os.pushdatatype(14,2);
        	os.marshal(m_fPosY);
        	os.pushdatatype(15,2);
        	os.marshal(m_fMoveSpeed);
        	os.pushdatatype(16,2);
        	os.marshal(m_dwMaxHP);
        	os.pushdatatype(17,2);
        	os.marshal(m_dwBreak);
        	os.pushdatatype(18,2);
        	os.marshal(m_dwDefense);
        	os.pushdatatype(19,2);
        	os.marshal(m_dwHit);
        	os.pushdatatype(20,2);
        	os.marshal(m_dwDodge);
        	os.pushdatatype(21,2);
        	os.marshal(m_dwCrit);
        	os.pushdatatype(22,2);
        	os.marshal(m_dwCritsub);
        	os.pushdatatype(23,2);
        	os.marshal(m_dwAttack);
        	os.pushdatatype(24,0);
        	os.marshal(m_btDir);
        	os.pushdatatype(25,2);
        	os.marshal(m_dwFightPower);
        	os.pushdatatype(26,1);
        	os.marshal(m_wcurDressID);
        	os.pushdatatype(27,0);
        	os.marshal(m_btNoviceHelp);
        	os.pushdatatype(28,0);
        	os.marshal(m_bFisrtCharge);
        	os.pushdatatype(29,3);
        	os.marshal(m_qwSessionKey);
        	os.pushdatatype(30,0);
        	os.marshal(m_btUnlockDevil);
        	os.pushdatatype(31,0);
        	os.marshal(m_btUnlockPet);
        	os.pushdatatype(32,2);
        	os.marshal(m_dwPkPoint);
        	os.pushdatatype(33,0);
        	os.marshal(m_btUnlockForging);
        	os.pushdatatype(34,0);
        	os.marshal(m_btInSingleEctype);
        	os.pushdatatype(35,2);
        	os.marshal(m_dwServerID);
        	os.pushdatatype(36,0);
        	os.marshal(m_btTodayHitGoldNum);
        	os.pushdatatype(37,0);
        	os.marshal(m_cTimeZone);
        	os.pushdatatype(38,2);
        	os.marshal(m_dwPrayGoldOption);
        	os.pushdatatype(39,2);
        	os.marshal(m_dwVipFBOption);
        	os.pushdatatype(40,2);
        	os.marshal(m_fGoldToRed);
        	// Tag 41 is written last, but unmarshal dispatches on the tag, so fields may arrive in
        	// any order, and a repeated scalar tag keeps the last value read.
        	os.pushdatatype(41,0);
        	os.marshal(m_bIsFirstEnter);
            return os;
        }

        /// <summary>
        /// uSize is the length of this message's body from the current position; reading stops at
        /// that boundary, not at the stream's end.
        /// </summary>
        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int startPos = os.position();
            // position() is an int and uSize a uint, so the sum is a long: with startPos 100 and
            // uSize 20 the loop runs while the position is below 120, and a uSize of 0 reads
            // nothing.
            while (os.position() < startPos + uSize)
            {
                uint tag = uint.MaxValue;
                byte type = byte.MaxValue;
                os.popdatatype(ref tag, ref type);
                // Known tags are decoded at their field's own width, whatever type code came with
                // them; the type code matters only in the default branch.
                switch (tag)
                {
                    case 1:
                    m_btResult = os.unmarshal_byte();
                    break;
                case 2:
                    m_qwSyncTime = os.unmarshal_ulong();
                    break;
                case 3:
                    m_dwRoleID = os.unmarshal_uint();
                    break;
                case 4:
                    os.unmarshal(m_strName);
                    break;
                case 5:
                    m_btProfession = os.unmarshal_byte();
                    break;
                case 6:
                    m_dwLevel = os.unmarshal_uint();
                    break;
                case 7:
                    m_qwExp = os.unmarshal_ulong();
                    break;
                case 8:
                    m_dwHP = os.unmarshal_uint();
                    break;
                case 9:
                    m_qwMoney = os.unmarshal_ulong();
                    break;
                case 10:
                    m_dwGold = os.unmarshal_uint();
                    break;
                case 11:
                    m_dwLockGold = os.unmarshal_uint();
                    break;
                case 12:
                    m_dwMapID = os.unmarshal_uint();
                    break;
                case 13:
                    m_fPosX = os.unmarshal_float();
                    break;
                case 14:
                    m_fPosY = os.unmarshal_float();
                    break;
                case 15:
                    m_fMoveSpeed = os.unmarshal_float();
                    break;
                case 16:
                    m_dwMaxHP = os.unmarshal_uint();
                    break;
                case 17:
                    m_dwBreak = os.unmarshal_uint();
                    break;
                case 18:
                    m_dwDefense = os.unmarshal_uint();
                    break;
                case 19:
                    m_dwHit = os.unmarshal_uint();
                    break;
                case 20:
                    m_dwDodge = os.unmarshal_uint();
                    break;
                case 21:
                    m_dwCrit = os.unmarshal_uint();
                    break;
                case 22:
                    m_dwCritsub = os.unmarshal_uint();
                    break;
                case 23:
                    m_dwAttack = os.unmarshal_uint();
                    break;
                case 24:
                    m_btDir = os.unmarshal_byte();
                    break;
                case 25:
                    m_dwFightPower = os.unmarshal_uint();
                    break;
                case 26:
                    m_wcurDressID = os.unmarshal_ushort();
                    break;
                case 27:
                    m_btNoviceHelp = os.unmarshal_byte();
                    break;
                case 28:
                    m_bFisrtCharge = os.unmarshal_bool();
                    break;
                case 29:
                    m_qwSessionKey = os.unmarshal_ulong();
                    break;
                case 30:
                    m_btUnlockDevil = os.unmarshal_byte();
                    break;
                case 31:
                    m_btUnlockPet = os.unmarshal_byte();
                    break;
                case 32:
                    m_dwPkPoint = os.unmarshal_uint();
                    break;
                case 33:
                    m_btUnlockForging = os.unmarshal_byte();
                    break;
                case 34:
                    m_btInSingleEctype = os.unmarshal_byte();
                    break;
                case 35:
                    m_dwServerID = os.unmarshal_uint();
                    break;
                case 36:
                    m_btTodayHitGoldNum = os.unmarshal_byte();
                    break;
                // The raw byte is reinterpreted as signed: 248 becomes -8, while 0 to 127 are kept
                // as is.
                case 37:
                    m_cTimeZone = (sbyte)os.unmarshal_byte();
                    break;
                case 38:
                    m_dwPrayGoldOption = os.unmarshal_uint();
                    break;
                case 39:
                    m_dwVipFBOption = os.unmarshal_uint();
                    break;
                case 40:
                    m_fGoldToRed = os.unmarshal_float();
                    break;
                case 41:
                    m_bIsFirstEnter = os.unmarshal_bool();
                    break;
                    // Unknown tags are consumed without being stored, so a message may carry tags
                    // beyond 41 without breaking this reader.
                    default:
                        switch (type)
                        {
                            case 0:	// byte
                                {
                                    os.pop_data(1);
                                }
                                break;
                            case 1:	// short
                                {
                                    os.pop_data(2);
                                }
                                break;
                            case 2:	// int
                                {
                                    os.pop_data(4);
                                }
                                break;
                            case 3:	// long
                                {
                                    os.pop_data(8);
                                }
                                break;
                            // Codes 4 to 6 have no fixed width, so the value is consumed by
                            // running the matching uncompact call and discarding its result.
                            case 4: // sint32
                                {
                                    os.uncompact_sint32();
                                }
                                break;
                            case 5: // uint32
                                {
                                    os.uncompact_uint32();
                                }
                                break;
                            case 6: // sint64
                                {
                                    os.uncompact_sint64();
                                }
                                break;
                            // Any other code, 7 included, is read as a ushort length then that
                            // many bytes, so one skipped field holds at most 65535 bytes; a length
                            // of 12 moves the position 2 + 12 bytes.
                            default:	//others
                                {
                                    ushort len = os.unmarshal_ushort();
                                    os.pop_data(len);
                                }
                                break;
                        }
                        break;
                }
            }
            // A last field that overruns the boundary leaves the position past startPos + uSize,
            // and this turns it into an exception: startPos 100, uSize 20 and a final read ending
            // at 123 fail here.
            if (os.position() != (startPos + uSize))
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
