/*
 * Describes a character's fight profile for transfer: rank, profession, level, dress, VIP level,
 * fight power, eight combat stats, two small imp values, and two lists of group and skill data.
 * Each value is written as a tagged field with IDs 1 to 18 and a type code matching its width. On
 * decode, the loop reads headers until the declared size is consumed, assigns known IDs in
 * whatever order they arrive, and skips unknown IDs by type, so a sender with extra fields can
 * still be read. Running past the declared size throws.
 */
using System;
using System.Collections.Generic;

namespace client.protocol
{
    public class FightProperty : Marshal
    {
        /// <summary>
        /// Field 1, sent as 16 bits.
        /// </summary>
        public UInt16 m_wRank;
        public byte m_btProfession;
        public byte m_btLevel;
        public UInt16 m_wDressID;
        public byte m_btVIPLevel;
        /// <summary>
        /// Fields 6 to 14 are all unsigned 32-bit values.
        /// </summary>
        public uint m_dwFightPower;
        public uint m_dwHP;
        public uint m_dwAttack;
        public uint m_dwDef;
        public uint m_dwBreak;
        public uint m_dwHitOdds;
        public uint m_dwDodge;
        public uint m_dwCrit;
        public uint m_dwCritSub;
        /// <summary>
        /// Fields 15 and 16 are single bytes.
        /// </summary>
        public byte m_btImpCsvID;
        public byte m_btImpLevel;
        /// <summary>
        /// Field 17; created here so it is never null when marshalled or filled.
        /// </summary>
        public List<GroupData> m_oVecGroupData = new List<GroupData>();
        /// <summary>
        /// Field 18; its ClientSkillData elements are read and written through the stream's list
        /// support.
        /// </summary>
        public List<ClientSkillData> m_oVecClientSkillData = new List<ClientSkillData>();
        /// <summary>
        /// Returns an instance with zeroed stats and empty lists, not a copy.
        /// </summary>
        public override Marshal clone()
        {
            return new FightProperty();
        }
        /// <summary>
        /// Headers and values alternate, and each header pairs the field ID with its type code so a
        /// reader can skip a field without knowing it.
        /// </summary>
        public override OctetsStream encode(OctetsStream os)
        {
            os.pushdatatype(1, (sbyte)DataType.CT_UINT16);
            os.marshal(m_wRank);
            os.pushdatatype(2, (sbyte)DataType.CT_UINT8);
            os.marshal(m_btProfession);
            os.pushdatatype(3, (sbyte)DataType.CT_UINT8);
            os.marshal(m_btLevel);
            os.pushdatatype(4, (sbyte)DataType.CT_UINT16);
            os.marshal(m_wDressID);
            os.pushdatatype(5, (sbyte)DataType.CT_UINT8);
            os.marshal(m_btVIPLevel);
            os.pushdatatype(6, (sbyte)DataType.CT_UINT32);
            os.marshal(m_dwFightPower);
            os.pushdatatype(7, (sbyte)DataType.CT_UINT32);
            os.marshal(m_dwHP);
            os.pushdatatype(8, (sbyte)DataType.CT_UINT32);
            os.marshal(m_dwAttack);
            os.pushdatatype(9, (sbyte)DataType.CT_UINT32);
            os.marshal(m_dwDef);
            os.pushdatatype(10, (sbyte)DataType.CT_UINT32);
            os.marshal(m_dwBreak);
            os.pushdatatype(11, (sbyte)DataType.CT_UINT32);
            os.marshal(m_dwHitOdds);
            os.pushdatatype(12, (sbyte)DataType.CT_UINT32);
            os.marshal(m_dwDodge);
            os.pushdatatype(13, (sbyte)DataType.CT_UINT32);
            os.marshal(m_dwCrit);
            os.pushdatatype(14, (sbyte)DataType.CT_UINT32);
            os.marshal(m_dwCritSub);
            os.pushdatatype(15, (sbyte)DataType.CT_UINT8);
            os.marshal(m_btImpCsvID);
            os.pushdatatype(16, (sbyte)DataType.CT_UINT8);
            os.marshal(m_btImpLevel);
            // The two lists are the only variable-length fields; their encoding comes from the
            // stream's vector marshal.
            os.pushdatatype(17, (sbyte)DataType.CT_VECTOR);
            os.marshal(m_oVecGroupData);
            os.pushdatatype(18, (sbyte)DataType.CT_VECTOR);
            os.marshal(m_oVecClientSkillData);
            return os;
        }
        /// <summary>
        /// Reads a body of uSize bytes, starting at the stream's current position, into this
        /// object.
        /// </summary>
        public override OctetsStream decode(OctetsStream os, UInt32 uSize)
        {
            int nPos = os.position();
            // The comparison counts bytes consumed, not fields read, so an empty body (uSize 0)
            // reads nothing.
            while (os.position() - nPos < uSize)
            {
                UInt32 uID = 0xFFFFFFFF;
                byte cType = 0xFF;
                os.popdatatype(ref uID, ref cType);
                // Known IDs read a value of their own width; the type code is consulted only for
                // unknown IDs.
                switch (uID)
                {
                    case 1:
                        m_wRank = os.unmarshal_ushort();
                        break;
                    case 2:
                        m_btProfession = os.unmarshal_byte();
                        break;
                    case 3:
                        m_btLevel = os.unmarshal_byte();
                        break;
                    case 4:
                        m_wDressID = os.unmarshal_ushort();
                        break;
                    case 5:
                        m_btVIPLevel = os.unmarshal_byte();
                        break;
                    case 6:
                        m_dwFightPower = os.unmarshal_uint();
                        break;
                    case 7:
                        m_dwHP = os.unmarshal_uint();
                        break;
                    case 8:
                        m_dwAttack = os.unmarshal_uint();
                        break;
                    case 9:
                        m_dwDef = os.unmarshal_uint();
                        break;
                    case 10:
                        m_dwBreak = os.unmarshal_uint();
                        break;
                    case 11:
                        m_dwHitOdds = os.unmarshal_uint();
                        break;
                    case 12:
                        m_dwDodge = os.unmarshal_uint();
                        break;
                    case 13:
                        m_dwCrit = os.unmarshal_uint();
                        break;
                    case 14:
                        m_dwCritSub = os.unmarshal_uint();
                        break;
                    case 15:
                        m_btImpCsvID = os.unmarshal_byte();
                        break;
                    case 16:
                        m_btImpLevel = os.unmarshal_byte();
                        break;
                    case 17:
                        // Decodes into the existing list instead of replacing it.
                        os.unmarshal(m_oVecGroupData);
                        break;
                    case 18:
                        os.unmarshal(m_oVecClientSkillData);
                        break;
                    // Skips unknown fields: 1, 2, 4 or 8 bytes for fixed types, a full compact
                    // read for compact integers, and otherwise a 16-bit length followed by that
                    // many bytes.
                    default:
                        switch (cType)
                        {
                            case (byte)DataType.CT_1OCTETS:
                                os.pop_data(sizeof(byte));
                                break;
                            case (byte)DataType.CT_2OCTETS:
                                os.pop_data(sizeof(UInt16));
                                break;
                            case (byte)DataType.CT_4OCTETS:
                                os.pop_data(sizeof(UInt32));
                                break;
                            case (byte)DataType.CT_8OCTETS:
                                os.pop_data(sizeof(UInt64));
                                break;
                            case (byte)DataType.CT_COMPACT_SINT32:
                                os.uncompact_sint32();
                                break;
                            case (byte)DataType.CT_COMPACT_UINT32:
                                os.uncompact_uint32();
                                break;
                            case (byte)DataType.CT_COMPACT_SINT64:
                                os.uncompact_sint64();
                                break;
                            default:
                                {
                                    UInt16 uLength = os.unmarshal_ushort();
                                    os.pop_data(uLength);
                                }
                                break;
                        }
                        break;
                }
            }
            // A mismatch can only reach here when a field crossed the uSize boundary, since the
            // loop exits at or after it.
            if (os.position() - nPos != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
