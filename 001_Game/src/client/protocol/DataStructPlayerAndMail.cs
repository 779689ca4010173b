/*
 * Five message structures encode themselves as tagged fields and decode from a bounded byte range.
 * encode writes, for every field, a header of tag number and wire type through pushdatatype, then
 * the value. decode reads headers until exactly uSize bytes past its start position have been
 * consumed, fills fields whose tag it knows and skips unknown tags by their wire type, so fields a
 * reader has no case for do not stop decoding. A final size check throws if the bytes read do not
 * add up to uSize. clone returns a new default instance of the same type, not a copy.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;


namespace client.protocol
{
    /// <summary>
    /// Eight fighting stats, each sent as a uint under tags 1 to 8 in declaration order.
    /// </summary>
    public class PlayerKeyData : Marshal
    {
        public uint m_dwAttack;
        public uint m_dwDefense;
        public uint m_dwHPMax;
        public uint m_dwBreak;
        public uint m_dwHitOdds;
        public uint m_dwDodge;
        public uint m_dwCrit;
        public uint m_dwCritSub;

        /// <summary>
        /// Returns a new default instance of the same type; none of this object's field values are
        /// copied into it.
        /// </summary>
        public override Marshal clone()
        {
            return new PlayerKeyData();
        }

        /// <summary>
        /// Tag numbers and wire types written here must match the cases in decode and the peer's
        /// layout; changing a tag or its type breaks reading in both directions.
        /// </summary>
        public override OctetsStream encode(OctetsStream os)
        {

            os.pushdatatype(1, (byte)DataType.D_uint32);
            os.marshal(m_dwAttack);
            os.pushdatatype(2, (byte)DataType.D_uint32);
            os.marshal(m_dwDefense);
            os.pushdatatype(3, (byte)DataType.D_uint32);
            os.marshal(m_dwHPMax);
            os.pushdatatype(4, (byte)DataType.D_uint32);
            os.marshal(m_dwBreak);
            os.pushdatatype(5, (byte)DataType.D_uint32);
            os.marshal(m_dwHitOdds);
            os.pushdatatype(6, (byte)DataType.D_uint32);
            os.marshal(m_dwDodge);
            os.pushdatatype(7, (byte)DataType.D_uint32);
            os.marshal(m_dwCrit);
            os.pushdatatype(8, (byte)DataType.D_uint32);
            os.marshal(m_dwCritSub);

            return os;
        }

        public override OctetsStream decode(OctetsStream os, uint uSize)
        {
            // Start offset, so the loop can measure how many bytes this structure has consumed so
            // far.
            int pos = os.position();

            // Reads one field per pass until uSize bytes are used. Example: with uSize 10 and a
            // start offset of 100, the loop stops once the position reaches 110; with uSize 0 it
            // never runs and every field keeps its default.
            while ((os.position() - pos) < uSize)
            {
                uint tag = uint.MaxValue;
                byte wiretype = byte.MaxValue;
                os.popdatatype(ref tag, ref wiretype);
                ushort skip_length;
                // A known tag is read with its field's own type; the wire type read with it is
                // only consulted for unknown tags.
                switch (tag)
                {
                    case 1:
                        m_dwAttack = os.unmarshal_uint();
                        break;
                    case 2:
                        m_dwDefense = os.unmarshal_uint();
                        break;
                    case 3:
                        m_dwHPMax = os.unmarshal_uint();
                        break;
                    case 4:
                        m_dwBreak = os.unmarshal_uint();
                        break;
                    case 5:
                        m_dwHitOdds = os.unmarshal_uint();
                        break;
                    case 6:
                        m_dwDodge = os.unmarshal_uint();
                        break;
                    case 7:
                        m_dwCrit = os.unmarshal_uint();
                        break;
                    case 8:
                        m_dwCritSub = os.unmarshal_uint();
                        break;

                    // Unknown tag: fixed types skip 1, 2, 4 or 8 bytes, the compact types are read
                    // and discarded, and D_octets or any unlisted wire type is taken as a ushort
                    // length followed by that many bytes.
                    default:
                        switch (wiretype)
                        {
                            case (byte)DataType.D_bool: //// byte
                                os.pop_data(sizeof(byte));
                                // This continue and the break after the inner switch both lead
                                // back to the while check; neither ends the loop early.
                                continue;

                            case (byte)DataType.D_short: //// wchar_t ,2BYTE
                                os.pop_data(sizeof(ushort));
                                continue;

                            case (byte)DataType.D_int: //// dword ,4BYTE
                                os.pop_data(sizeof(uint));
                                continue;

                            case (byte)DataType.D_long: //// qword 8BYTE
                                os.pop_data(sizeof(ulong));
                                continue;

                            case (byte)DataType.D_SingedCompactUINT32: os.uncompact_sint32(); continue;

                            case (byte)DataType.D_CompactUINT32: os.uncompact_uint32(); continue;

                            case (byte)DataType.D_SingedCompactUINT64: os.uncompact_sint64(); continue;

                            case (byte)DataType.D_octets: //// wstring ,(USHORT len ,BYTE)
                            default:
                                skip_length = os.unmarshal_ushort();
                                os.pop_data(skip_length);
                                break;
                        }
                        break;
                }
            }
            // Reading past uSize, as a wrong field length would cause, also fails this check, so a
            // malformed structure throws instead of returning partly filled.
            if ((os.position() - pos) != uSize)
                throw (new Exception("Error Data OR Protocol!"));
            return os;
        }
    };

    /// <summary>
    /// A mail record with fourteen tagged fields: single-byte fields travel with the D_bool wire
    /// type, strings as Octets, and the attached item as a nested structure.
    /// </summary>
    public class Mail : Marshal
    {
        public uint m_dwSenderID;
        public uint m_dwTargetID;
        public uint m_dwCreatedTime;
        public byte m_btMailType;
        public byte m_btMailState;
        public uint m_dwGold;
        public uint m_dwMoney;
        /// <summary>
        /// The Octets and item fields are created up front because decode passes these existing
        /// objects to unmarshal, which fills them in place.
        /// </summary>
        public Octets m_strSenderName = new Octets();
        public Octets m_strTitle = new Octets();
        public Octets m_strContent = new Octets();
        public CItemData m_oItem = new CItemData();
        public uint m_dwPKValue;
        public uint m_dwBind;
        public byte m_btJDCard;

        public override Marshal clone()
        {
            return new Mail();
        }

        public override OctetsStream encode(OctetsStream os)
        {

            os.pushdatatype(1, (byte)DataType.D_uint32); 
            os.marshal(m_dwSenderID);

            os.pushdatatype(2, (byte)DataType.D_uint32); 
            os.marshal(m_dwTargetID);

            os.pushdatatype(3, (byte)DataType.D_uint32); 
            os.marshal(m_dwCreatedTime);

            // Single-byte fields use the D_bool wire type, which readers without this tag skip as
            // one byte.
            os.pushdatatype(4, (byte)DataType.D_bool); 
            os.marshal(m_btMailType);

            os.pushdatatype(5, (byte)DataType.D_bool); 
            os.marshal(m_btMailState);

            os.pushdatatype(6, (byte)DataType.D_uint32); 
            os.marshal(m_dwGold);

            os.pushdatatype(7, (byte)DataType.D_uint32); 
            os.marshal(m_dwMoney);

            // Strings go out under D_octets, the wire type that readers without the tag skip by a
            // ushort length prefix.
            os.pushdatatype(8, (byte)DataType.D_octets); 
            os.marshal(m_strSenderName);

            os.pushdatatype(9, (byte)DataType.D_octets); 
            os.marshal(m_strTitle);

            os.pushdatatype(10, (byte)DataType.D_octets); 
            os.marshal(m_strContent);

            // The nested item is also tagged D_octets, so a reader that has no case for tag 11
            // skips it by the same length-prefix rule.
            os.pushdatatype(11, (byte)DataType.D_octets); 
            os.marshal(m_oItem);

            os.pushdatatype(12, (byte)DataType.D_uint32); 
            os.marshal(m_dwPKValue);

            os.pushdatatype(13, (byte)DataType.D_uint32); 
            os.marshal(m_dwBind);

            os.pushdatatype(14, (byte)DataType.D_bool); 
            os.marshal(m_btJDCard);

            return os;
        }

        public override OctetsStream decode(OctetsStream os, uint uSize)
        {
            int pos = os.position();

            while ((os.position() - pos) < uSize)
            {
                uint tag = uint.MaxValue;
                byte wiretype = byte.MaxValue;
                os.popdatatype(ref tag, ref wiretype);
                ushort skip_length;
                // Each case reads exactly the type its encode counterpart wrote; a mismatch shifts
                // every later field and ends in the size-check exception.
                switch (tag)
                {
                    case 1:
                        m_dwSenderID = os.unmarshal_uint();
                        break;
                    case 2:
                        m_dwTargetID = os.unmarshal_uint();
                        break;
                    case 3:
                        m_dwCreatedTime = os.unmarshal_uint();
                        break;
                    case 4:
                        // Byte fields are read with unmarshal_byte, matching the one-byte D_bool
                        // header written for tags 4, 5 and 14.
                        m_btMailType = os.unmarshal_byte();
                        break;
                    case 5:
                        m_btMailState = os.unmarshal_byte();
                        break;
                    case 6:
                        m_dwGold = os.unmarshal_uint();
                        break;
                    case 7:
                        m_dwMoney = os.unmarshal_uint();
                        break;
                    case 8:
                        // Fills the existing Octets object in place rather than assigning a new
                        // one.
                        os.unmarshal(m_strSenderName);
                        break;
                    case 9:
                        os.unmarshal(m_strTitle);
                        break;
                    case 10:
                        os.unmarshal(m_strContent);
                        break;
                    case 11:
                        // Decodes the nested item into the existing m_oItem, which reads its own
                        // fields from the stream.
                        os.unmarshal(m_oItem);
                        break;
                    case 12:
                        m_dwPKValue = os.unmarshal_uint();
                        break;
                    case 13:
                        m_dwBind = os.unmarshal_uint();
                        break;
                    case 14:
                        m_btJDCard = os.unmarshal_byte();
                        break;

                    // Unknown tags are skipped by wire type with the same rules as the other
                    // decoders in this namespace.
                    default:
                        switch (wiretype)
                        {
                            case (byte)DataType.D_bool: //// byte
                                os.pop_data(sizeof(byte));
                                continue;

                            case (byte)DataType.D_short: //// wchar_t ,2BYTE
                                os.pop_data(sizeof(ushort));
                                continue;

                            case (byte)DataType.D_int: //// dword ,4BYTE
                                os.pop_data(sizeof(uint));
                                continue;

                            case (byte)DataType.D_long: //// qword 8BYTE
                                os.pop_data(sizeof(ulong));
                                continue;

                            case (byte)DataType.D_SingedCompactUINT32: os.uncompact_sint32(); continue;

                            case (byte)DataType.D_CompactUINT32: os.uncompact_uint32(); continue;

                            case (byte)DataType.D_SingedCompactUINT64: os.uncompact_sint64(); continue;

                            case (byte)DataType.D_octets: //// wstring ,(USHORT len ,BYTE)
                            default:
                                skip_length = os.unmarshal_ushort();
                                os.pop_data(skip_length);
                                break;
                        }
                        break;
                }
            }
            // Bytes consumed must equal uSize exactly, or decoding throws.
            if ((os.position() - pos) != uSize)
                throw (new Exception("Error Data OR Protocol!"));
            return os;
        }
    };

    /// <summary>
    /// An award entry with an ID, a gold type byte, a gold amount, an award item ID and two uint
    /// lists sent under tags 5 and 6.
    /// </summary>
    public class ConsumerAwardItem : Marshal
    {
        public uint m_dwID;
        public byte m_btGoldType;
        public uint m_dwGoldNumber;
        public uint m_dwAwardItemId;
        /// <summary>
        /// Both lists are created here because decode passes them to unmarshal without ref, so they
        /// can only be filled in place.
        /// </summary>
        public List<uint> m_oVecItemIdVec = new List<uint>();
        public List<uint> m_oVecItemNumVec = new List<uint>();

        public override Marshal clone()
        {
            return new ConsumerAwardItem();
        }

        public override OctetsStream encode(OctetsStream os)
        {

            os.pushdatatype(1, (byte)DataType.D_uint32); 
            os.marshal(m_dwID);

            // The gold type is a single byte, written with the D_bool wire type and read back with
            // unmarshal_byte.
            os.pushdatatype(2, (byte)DataType.D_bool); 
            os.marshal(m_btGoldType);

            os.pushdatatype(3, (byte)DataType.D_uint32); 
            os.marshal(m_dwGoldNumber);

            os.pushdatatype(4, (byte)DataType.D_uint32); 
            os.marshal(m_dwAwardItemId);

            os.pushdatatype(5, (byte)DataType.D_octets); 
            // Lists go out with the D_octets wire type, the length-prefixed kind that readers
            // without the tag skip.
            os.marshal(m_oVecItemIdVec);

            os.pushdatatype(6, (byte)DataType.D_octets); 
            os.marshal(m_oVecItemNumVec);

            return os;
        }

        public override OctetsStream decode(OctetsStream os, uint uSize)
        {
            int pos = os.position();

            while ((os.position() - pos) < uSize)
            {
                uint tag = uint.MaxValue;
                byte wiretype = byte.MaxValue;
                os.popdatatype(ref tag, ref wiretype);
                ushort skip_length;
                switch (tag)
                {
                    case 1:
                        m_dwID = os.unmarshal_uint();
                        break;
                    case 2:
                        m_btGoldType = os.unmarshal_byte();
                        break;
                    case 3:
                        m_dwGoldNumber = os.unmarshal_uint();
                        break;
                    case 4:
                        m_dwAwardItemId = os.unmarshal_uint();
                        break;
                    case 5:
                        // Fills the existing list object rather than assigning a new list.
                        os.unmarshal(m_oVecItemIdVec);
                        break;
                    case 6:
                        os.unmarshal(m_oVecItemNumVec);
                        break;

                    // Unknown tags are skipped by wire type so decoding can carry on to the next
                    // header.
                    default:
                        switch (wiretype)
                        {
                            case (byte)DataType.D_bool: //// byte
                                os.pop_data(sizeof(byte));
                                continue;

                            case (byte)DataType.D_short: //// wchar_t ,2BYTE
                                os.pop_data(sizeof(ushort));
                                continue;

                            case (byte)DataType.D_int: //// dword ,4BYTE
                                os.pop_data(sizeof(uint));
                                continue;

                            case (byte)DataType.D_long: //// qword 8BYTE
                                os.pop_data(sizeof(ulong));
                                continue;

                            case (byte)DataType.D_SingedCompactUINT32: os.uncompact_sint32(); continue;

                            case (byte)DataType.D_CompactUINT32: os.uncompact_uint32(); continue;

                            case (byte)DataType.D_SingedCompactUINT64: os.uncompact_sint64(); continue;

                            case (byte)DataType.D_octets: //// wstring ,(USHORT len ,BYTE)
                            default:
                                skip_length = os.unmarshal_ushort();
                                os.pop_data(skip_length);
                                break;
                        }
                        break;
                }
            }
            // The consumed byte count must equal uSize exactly, or decoding throws.
            if ((os.position() - pos) != uSize)
                throw (new Exception("Error Data OR Protocol!"));
            return os;
        }
    };

    /// <summary>
    /// Pet summary with a pet ID, level, star count and a further uint ID; level and star are
    /// ushorts.
    /// </summary>
    public class ClientPetInfo : Marshal
    {
        public uint m_dwPetID;
        public ushort m_wLevel;
        public ushort m_wStar;
        public uint m_dwID;

        public override Marshal clone()
        {
            return new ClientPetInfo();
        }

        public override OctetsStream encode(OctetsStream os)
        {
            os.pushdatatype(1, (byte)DataType.D_uint32);
            os.marshal(m_dwPetID);
            // Level and star use the D_short wire type, which matches their two-byte ushort size
            // in the skip rule.
            os.pushdatatype(2, (byte)DataType.D_short);
            os.marshal(m_wLevel);
            os.pushdatatype(3, (byte)DataType.D_short);
            os.marshal(m_wStar);
            os.pushdatatype(4, (byte)DataType.D_uint32);
            os.marshal(m_dwID);

            return os;
        }

        public override OctetsStream decode(OctetsStream os, uint uSize)
        {
            int pos = os.position();

            while ((os.position() - pos) < uSize)
            {
                uint tag = uint.MaxValue;
                byte wiretype = byte.MaxValue;
                os.popdatatype(ref tag, ref wiretype);
                ushort skip_length;
                switch (tag)
                {
                    case 1:
                        m_dwPetID = os.unmarshal_uint();
                        break;
                    case 2:
                        // Read with unmarshal_ushort to match the two-byte D_short field written
                        // for tags 2 and 3.
                        m_wLevel = os.unmarshal_ushort();
                        break;
                    case 3:
                        m_wStar = os.unmarshal_ushort();
                        break;
                    case 4:
                        m_dwID = os.unmarshal_uint();
                        break;
                    // Tags other than 1 to 4 are skipped by wire type, as in the other decoders.
                    default:
                        switch (wiretype)
                        {
                            case (byte)DataType.D_bool: //// byte
                                os.pop_data(sizeof(byte));
                                continue;

                            case (byte)DataType.D_short: //// wchar_t ,2BYTE
                                os.pop_data(sizeof(ushort));
                                continue;

                            case (byte)DataType.D_int: //// dword ,4BYTE
                                os.pop_data(sizeof(uint));
                                continue;

                            case (byte)DataType.D_long: //// qword 8BYTE
                                os.pop_data(sizeof(ulong));
                                continue;

                            case (byte)DataType.D_SingedCompactUINT32: os.uncompact_sint32(); continue;

                            case (byte)DataType.D_CompactUINT32: os.uncompact_uint32(); continue;

                            case (byte)DataType.D_SingedCompactUINT64: os.uncompact_sint64(); continue;

                            case (byte)DataType.D_octets: //// wstring ,(USHORT len ,BYTE)
                            default:
                                skip_length = os.unmarshal_ushort();
                                os.pop_data(skip_length);
                                break;
                        }
                        break;
                }
            }
            // The consumed byte count must equal uSize exactly, or decoding throws.
            if ((os.position() - pos) != uSize)
                throw (new Exception("Error Data OR Protocol!"));
            return os;
        }
    };

    /// <summary>
    /// A name and a damage total for a boss, sent under tags 1 and 2.
    /// </summary>
    public class ClientBossDamage : Marshal
    {
        /// <summary>
        /// Created up front since decode fills this existing Octets object in place.
        /// </summary>
        public Octets m_strName = new Octets();
        public long m_llDamage;

        public override Marshal clone()
        {
            return new ClientBossDamage();
        }

        public override OctetsStream encode(OctetsStream os)
        {

            os.pushdatatype(1, (byte)DataType.D_octets);
            os.marshal(m_strName);
            // Damage is a signed long sent with the D_long wire type, which readers without the
            // tag skip as 8 bytes.
            os.pushdatatype(2, (byte)DataType.D_long);
            os.marshal(m_llDamage);

            return os;
        }

        public override OctetsStream decode(OctetsStream os, uint uSize)
        {
            int pos = os.position();

            while ((os.position() - pos) < uSize)
            {
                uint tag = uint.MaxValue;
                byte wiretype = byte.MaxValue;
                os.popdatatype(ref tag, ref wiretype);
                ushort skip_length;
                switch (tag)
                {
                    case 1:
                        os.unmarshal(m_strName);
                        break;
                    case 2:
                        // Read as ulong and cast to long; in C#'s default unchecked context the
                        // cast keeps all 64 bits unchanged.
                        m_llDamage = (long)os.unmarshal_ulong();
                        break;

                    // Any other tag is skipped by its wire type, as in the other decoders.
                    default:
                        switch (wiretype)
                        {
                            case (byte)DataType.D_bool: //// byte
                                os.pop_data(sizeof(byte));
                                continue;

                            case (byte)DataType.D_short: //// wchar_t ,2BYTE
                                os.pop_data(sizeof(ushort));
                                continue;

                            case (byte)DataType.D_int: //// dword ,4BYTE
                                os.pop_data(sizeof(uint));
                                continue;

                            case (byte)DataType.D_long: //// qword 8BYTE
                                os.pop_data(sizeof(ulong));
                                continue;

                            case (byte)DataType.D_SingedCompactUINT32: os.uncompact_sint32(); continue;

                            case (byte)DataType.D_CompactUINT32: os.uncompact_uint32(); continue;

                            case (byte)DataType.D_SingedCompactUINT64: os.uncompact_sint64(); continue;

                            case (byte)DataType.D_octets: //// wstring ,(USHORT len ,BYTE)
                            default:
                                skip_length = os.unmarshal_ushort();
                                os.pop_data(skip_length);
                                break;
                        }
                        break;
                }
            }
            // The consumed byte count must equal uSize exactly, or decoding throws.
            if ((os.position() - pos) != uSize)
                throw (new Exception("Error Data OR Protocol!"));
            return os;
        }
    };
}
