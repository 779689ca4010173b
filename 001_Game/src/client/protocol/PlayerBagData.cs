/*
 * Defines seven tagged-field record types, each of which writes and reads itself through an
 * OctetsStream. encode emits every field as a pushdatatype(tag, type) header followed by its
 * value. decode reads headers until it has consumed exactly uSize bytes. It matches known tags to
 * fields and skips unknown ones using only their type code. If the read position does not land
 * exactly on the end, it throws. Every class uses the same skip table, so an unknown field's width
 * depends only on its type code: 0, 1, 2 and 3 are fixed sizes, 4 to 6 are compact integers, and
 * any other code is length-prefixed.
 */
using System;
using client;
namespace client.protocol
{
    /// <summary>
    /// Holds two lists, written under tags 1 and 2 with type code 7, so a reader that does not know
    /// a tag can still skip the list by its length prefix.
    /// </summary>
    public class PlayerBagData : Marshal
    {
        #region PlayerBagData
        /// <summary>
        /// Returns a new instance with default, empty fields rather than a copy of this object's
        /// values.
        /// </summary>
        public override Marshal clone()
        {
            return new PlayerBagData();
        }

        /// <summary>
        /// Created non-null at construction so that decode can fill it in place under tag 1.
        /// </summary>
        public System.Collections.Generic.List<ushort> m_oVecCurEnabled = new System.Collections.Generic.List<ushort>();

        /// <summary>
        /// Filled in place by decode under tag 2; each element is a CItemData handled by the
        /// stream's generic list marshalling.
        /// </summary>
        public System.Collections.Generic.List<CItemData> m_oVecPackItems = new System.Collections.Generic.List<CItemData>();

        /// <summary>
        /// Writes the fields in tag order. decode matches by tag rather than by position, so the
        /// order here is not what a reader depends on.
        /// </summary>
        public override OctetsStream encode(OctetsStream os)
        {
            {
                // Type code 7 falls into the skip table's length-prefixed default branch, which
                // lets a reader that does not know tag 1 step over the whole list.
                os.pushdatatype(1, 7);
                os.marshal(m_oVecCurEnabled);
            }
            {
                os.pushdatatype(2, 7);
                os.marshal<CItemData>(m_oVecPackItems);
            }
            return os;
        }
        public override OctetsStream decode(OctetsStream os, uint uSize)
        {
            // The end offset is computed once from the start position and the declared payload
            // size. For example, a start of 100 with uSize 20 stops the loop at 120, and that same
            // value is checked after the loop.
            int posEnd = os.position() + (int)uSize;
            // Loops until the read position reaches or passes the end, so an empty payload (uSize
            // 0) reads nothing and leaves the fields at their current values.
            while (os.position() < posEnd)
            {
                // Sentinel values that popdatatype overwrites with the header it reads.
                uint dataTag = 0xffffffff; byte dataType = 0xff;
                os.popdatatype(ref dataTag, ref dataType);

                // Dispatches on the tag alone. A tag that appears twice is decoded twice, and each
                // scalar field keeps the last value read.
                switch (dataTag)
                {
                    case 1:
                        {
                            // Reads into the existing list object, not into a new one.
                            os.unmarshal(m_oVecCurEnabled);

                            break;
                        }
                    case 2:
                        {
                            os.unmarshal<CItemData>(m_oVecPackItems);

                            break;
                        }
                    default:
                        // An unknown tag is skipped by its type code. Codes 0 to 3 skip 1, 2, 4
                        // and 8 bytes. Codes 4 to 6 read and discard a compact integer. For
                        // example, a field with tag 9 and type 2 advances the position by 4 bytes
                        // without being stored.
                        switch (dataType)
                        {
                            case 0: os.pop_data(1); break;
                            case 1: os.pop_data(2); break;
                            case 2: os.pop_data(4); break;
                            case 3: os.pop_data(8); break;
                            case 4: os.uncompact_sint32(); break;
                            case 5: os.uncompact_uint32(); break;
                            case 6: os.uncompact_sint64(); break;
                            // Any other type code (7 is the one these classes write) is read as a
                            // ushort length followed by that many bytes. A length of 10 therefore
                            // skips 2 + 10 bytes if the ushort is two bytes wide.
                            default:
                                {
                                    ushort usSize = os.unmarshal_ushort();
                                    os.pop_data(usSize); break;
                                }
                        }
                        break;
                }
            }

            // Fails when a field ran past the declared size, for example a skip or a length prefix
            // that reached beyond posEnd, because the loop stops at the first position at or past
            // the end.
            if (os.position() != posEnd)
                throw new System.Exception("Error Data OR Protocol!");
            return os;
        }
        #endregion
    }
    /// <summary>
    /// A page number paired with an open flag; both are written as one-byte fields with type code
    /// 0.
    /// </summary>
    public class PageOpenInfo : Marshal
    {
        #region PageOpenInfo
        public override Marshal clone()
        {
            return new PageOpenInfo();
        }

        public byte m_btPageID;

        public bool m_bIsOpen;

        public override OctetsStream encode(OctetsStream os)
        {
            {
                // Type code 0 is shared by the byte and the bool, and a skipping reader treats
                // both as exactly one byte.
                os.pushdatatype(1, 0);
                os.marshal(m_btPageID);
            }
            {
                os.pushdatatype(2, 0);
                os.marshal(m_bIsOpen);
            }
            return os;
        }
        public override OctetsStream decode(OctetsStream os, uint uSize)
        {
            int posEnd = os.position() + (int)uSize;
            while (os.position() < posEnd)
            {
                uint dataTag = 0xffffffff; byte dataType = 0xff;
                os.popdatatype(ref dataTag, ref dataType);

                switch (dataTag)
                {
                    case 1:
                        {
                            m_btPageID = os.unmarshal_byte();

                            break;
                        }
                    case 2:
                        {
                            m_bIsOpen = os.unmarshal_bool();

                            break;
                        }
                    default:
                        switch (dataType)
                        {
                            case 0: os.pop_data(1); break;
                            case 1: os.pop_data(2); break;
                            case 2: os.pop_data(4); break;
                            case 3: os.pop_data(8); break;
                            case 4: os.uncompact_sint32(); break;
                            case 5: os.uncompact_uint32(); break;
                            case 6: os.uncompact_sint64(); break;
                            default:
                                {
                                    ushort usSize = os.unmarshal_ushort();
                                    os.pop_data(usSize); break;
                                }
                        }
                        break;
                }
            }

            if (os.position() != posEnd)
                throw new System.Exception("Error Data OR Protocol!");
            return os;
        }
        #endregion
    }
    /// <summary>
    /// Five uint fields, each written with type code 2, so any of them can be skipped as 4 bytes.
    /// </summary>
    public class MonsterInfo : Marshal
    {
        #region MonsterInfo
        public override Marshal clone()
        {
            return new MonsterInfo();
        }

        public uint m_dwCsvID;

        public uint m_dwCharID;

        public uint m_dwDropID;

        public uint m_dwLevel;

        public uint m_dwMaxHP;

        public override OctetsStream encode(OctetsStream os)
        {
            {
                os.pushdatatype(1, 2);
                os.marshal(m_dwCsvID);
            }
            {
                os.pushdatatype(2, 2);
                os.marshal(m_dwCharID);
            }
            {
                os.pushdatatype(3, 2);
                os.marshal(m_dwDropID);
            }
            {
                os.pushdatatype(4, 2);
                os.marshal(m_dwLevel);
            }
            {
                // Tags need not be consecutive. decode matches 35 directly, and a reader without
                // this case would skip it as a 4-byte field.
                os.pushdatatype(35, 2);
                os.marshal(m_dwMaxHP);
            }
            return os;
        }
        public override OctetsStream decode(OctetsStream os, uint uSize)
        {
            int posEnd = os.position() + (int)uSize;
            while (os.position() < posEnd)
            {
                uint dataTag = 0xffffffff; byte dataType = 0xff;
                os.popdatatype(ref dataTag, ref dataType);

                switch (dataTag)
                {
                    case 1:
                        {
                            m_dwCsvID = os.unmarshal_uint();

                            break;
                        }
                    case 2:
                        {
                            m_dwCharID = os.unmarshal_uint();

                            break;
                        }
                    case 3:
                        {
                            m_dwDropID = os.unmarshal_uint();

                            break;
                        }
                    case 4:
                        {
                            m_dwLevel = os.unmarshal_uint();

                            break;
                        }
                    case 35:
                        {
                            m_dwMaxHP = os.unmarshal_uint();

                            break;
                        }
                    default:
                        switch (dataType)
                        {
                            case 0: os.pop_data(1); break;
                            case 1: os.pop_data(2); break;
                            case 2: os.pop_data(4); break;
                            case 3: os.pop_data(8); break;
                            case 4: os.uncompact_sint32(); break;
                            case 5: os.uncompact_uint32(); break;
                            case 6: os.uncompact_sint64(); break;
                            default:
                                {
                                    ushort usSize = os.unmarshal_ushort();
                                    os.pop_data(usSize); break;
                                }
                        }
                        break;
                }
            }

            if (os.position() != posEnd)
                throw new System.Exception("Error Data OR Protocol!");
            return os;
        }
        #endregion
    }
    /// <summary>
    /// Has no fields. encode writes nothing and decode consumes every field it finds by type code
    /// alone.
    /// </summary>
    public class ItemDetail_Gem : Marshal
    {
        #region ItemDetail_Gem
        public override Marshal clone()
        {
            return new ItemDetail_Gem();
        }

        /// <summary>
        /// Writes no headers, so the encoded payload is empty and a matching decode would be called
        /// with uSize 0.
        /// </summary>
        public override OctetsStream encode(OctetsStream os)
        {
            return os;
        }
        public override OctetsStream decode(OctetsStream os, uint uSize)
        {
            int posEnd = os.position() + (int)uSize;
            while (os.position() < posEnd)
            {
                uint dataTag = 0xffffffff; byte dataType = 0xff;
                os.popdatatype(ref dataTag, ref dataType);
                // Without a tag switch, every field goes straight to the skip table, whatever its
                // tag.
                switch (dataType)
                {
                    case 0: os.pop_data(1); break;
                    case 1: os.pop_data(2); break;
                    case 2: os.pop_data(4); break;
                    case 3: os.pop_data(8); break;
                    case 4: os.uncompact_sint32(); break;
                    case 5: os.uncompact_uint32(); break;
                    case 6: os.uncompact_sint64(); break;
                    default:
                        {
                            ushort usSize = os.unmarshal_ushort();
                            os.pop_data(usSize);
                            break;
                        }
                }
            }

            if (os.position() != posEnd)
                throw new System.Exception("Error Data OR Protocol!");
            return os;
        }
        #endregion
    }
    /// <summary>
    /// A uint identifier under tag 1 (4 bytes) and a bool under tag 2 (1 byte).
    /// </summary>
    public class InviteAchievement : Marshal
    {
        #region InviteAchievement
        public override Marshal clone()
        {
            return new InviteAchievement();
        }

        public uint m_dwID;

        public bool m_bAchieved;

        public override OctetsStream encode(OctetsStream os)
        {
            {
                os.pushdatatype(1, 2);
                os.marshal(m_dwID);
            }
            {
                os.pushdatatype(2, 0);
                os.marshal(m_bAchieved);
            }
            return os;
        }
        public override OctetsStream decode(OctetsStream os, uint uSize)
        {
            int posEnd = os.position() + (int)uSize;
            while (os.position() < posEnd)
            {
                uint dataTag = 0xffffffff; byte dataType = 0xff;
                os.popdatatype(ref dataTag, ref dataType);

                switch (dataTag)
                {
                    case 1:
                        {
                            m_dwID = os.unmarshal_uint();

                            break;
                        }
                    case 2:
                        {
                            m_bAchieved = os.unmarshal_bool();

                            break;
                        }
                    default:
                        switch (dataType)
                        {
                            case 0: os.pop_data(1); break;
                            case 1: os.pop_data(2); break;
                            case 2: os.pop_data(4); break;
                            case 3: os.pop_data(8); break;
                            case 4: os.uncompact_sint32(); break;
                            case 5: os.uncompact_uint32(); break;
                            case 6: os.uncompact_sint64(); break;
                            default:
                                {
                                    ushort usSize = os.unmarshal_ushort();
                                    os.pop_data(usSize); break;
                                }
                        }
                        break;
                }
            }

            if (os.position() != posEnd)
                throw new System.Exception("Error Data OR Protocol!");
            return os;
        }
        #endregion
    }
    /// <summary>
    /// A byte level under tag 1 with type code 0 and a uint under tag 2 with type code 2.
    /// </summary>
    public class GuildBonfire : Marshal
    {
        #region GuildBonfire
        public override Marshal clone()
        {
            return new GuildBonfire();
        }

        public byte m_btlvl;

        public uint m_dwExp;

        public override OctetsStream encode(OctetsStream os)
        {
            {
                os.pushdatatype(1, 0);
                os.marshal(m_btlvl);
            }
            {
                os.pushdatatype(2, 2);
                os.marshal(m_dwExp);
            }
            return os;
        }
        public override OctetsStream decode(OctetsStream os, uint uSize)
        {
            int posEnd = os.position() + (int)uSize;
            while (os.position() < posEnd)
            {
                uint dataTag = 0xffffffff; byte dataType = 0xff;
                os.popdatatype(ref dataTag, ref dataType);

                switch (dataTag)
                {
                    case 1:
                        {
                            m_btlvl = os.unmarshal_byte();

                            break;
                        }
                    case 2:
                        {
                            m_dwExp = os.unmarshal_uint();

                            break;
                        }
                    default:
                        switch (dataType)
                        {
                            case 0: os.pop_data(1); break;
                            case 1: os.pop_data(2); break;
                            case 2: os.pop_data(4); break;
                            case 3: os.pop_data(8); break;
                            case 4: os.uncompact_sint32(); break;
                            case 5: os.uncompact_uint32(); break;
                            case 6: os.uncompact_sint64(); break;
                            default:
                                {
                                    ushort usSize = os.unmarshal_ushort();
                                    os.pop_data(usSize); break;
                                }
                        }
                        break;
                }
            }

            if (os.position() != posEnd)
                throw new System.Exception("Error Data OR Protocol!");
            return os;
        }
        #endregion
    }
    /// <summary>
    /// Mixes fixed-width, length-prefixed and compact fields; the guild name is an Octets value
    /// with type code 7 and the group is an enum.
    /// </summary>
    public class GuildBattleRecord : Marshal
    {
        #region GuildBattleRecord
        public override Marshal clone()
        {
            return new GuildBattleRecord();
        }

        public uint m_dwGuildID;

        public Octets m_strGuildName = new Octets();

        public uint m_dwRank;

        public EGuildBattleGroup m_nGroup;

        public override OctetsStream encode(OctetsStream os)
        {
            {
                os.pushdatatype(1, 2);
                os.marshal(m_dwGuildID);
            }
            {
                os.pushdatatype(2, 7);
                os.marshal(m_strGuildName);
            }
            {
                os.pushdatatype(3, 2);
                os.marshal(m_dwRank);
            }
            {
                // The enum is converted to int and written as a compact signed integer under type
                // code 4, so a reader without tag 4 skips it with uncompact_sint32.
                os.pushdatatype(4, 4);
                int i = (int)m_nGroup;
                os.compact_sint32(i);
            }
            return os;
        }
        public override OctetsStream decode(OctetsStream os, uint uSize)
        {
            int posEnd = os.position() + (int)uSize;
            while (os.position() < posEnd)
            {
                uint dataTag = 0xffffffff; byte dataType = 0xff;
                os.popdatatype(ref dataTag, ref dataType);

                switch (dataTag)
                {
                    case 1:
                        {
                            m_dwGuildID = os.unmarshal_uint();

                            break;
                        }
                    case 2:
                        {
                            os.unmarshal(m_strGuildName);

                            break;
                        }
                    case 3:
                        {
                            m_dwRank = os.unmarshal_uint();

                            break;
                        }
                    case 4:
                        {
                            // Reads the compact integer and casts it straight to the enum.
                            int i = os.uncompact_sint32();
                            m_nGroup = (EGuildBattleGroup)i;

                            break;
                        }
                    default:
                        switch (dataType)
                        {
                            case 0: os.pop_data(1); break;
                            case 1: os.pop_data(2); break;
                            case 2: os.pop_data(4); break;
                            case 3: os.pop_data(8); break;
                            case 4: os.uncompact_sint32(); break;
                            case 5: os.uncompact_uint32(); break;
                            case 6: os.uncompact_sint64(); break;
                            default:
                                {
                                    ushort usSize = os.unmarshal_ushort();
                                    os.pop_data(usSize); break;
                                }
                        }
                        break;
                }
            }

            if (os.position() != posEnd)
                throw new System.Exception("Error Data OR Protocol!");
            return os;
        }
        #endregion
    }
    /// <summary>
    /// Five fields: an Octets name (type 7), two bools (type 0), a signed score and a uint time
    /// (both type 2).
    /// </summary>
    public class FightRecord : Marshal
    {
        #region FightRecord
        public override Marshal clone()
        {
            return new FightRecord();
        }

        public Octets m_strOtherName = new Octets();

        public bool m_bIsWin;

        public int m_nVScore;

        public uint m_dwFightTime;

        public bool m_bIsAttack;

        public override OctetsStream encode(OctetsStream os)
        {
            {
                os.pushdatatype(1, 7);
                os.marshal(m_strOtherName);
            }
            {
                os.pushdatatype(2, 0);
                os.marshal(m_bIsWin);
            }
            {
                // The signed score is declared with type code 2, the same four-byte code the uint
                // fields use.
                os.pushdatatype(3, 2);
                os.marshal(m_nVScore);
            }
            {
                os.pushdatatype(4, 2);
                os.marshal(m_dwFightTime);
            }
            {
                os.pushdatatype(5, 0);
                os.marshal(m_bIsAttack);
            }
            return os;
        }
        public override OctetsStream decode(OctetsStream os, uint uSize)
        {
            int posEnd = os.position() + (int)uSize;
            while (os.position() < posEnd)
            {
                uint dataTag = 0xffffffff; byte dataType = 0xff;
                os.popdatatype(ref dataTag, ref dataType);

                switch (dataTag)
                {
                    case 1:
                        {
                            os.unmarshal(m_strOtherName);

                            break;
                        }
                    case 2:
                        {
                            m_bIsWin = os.unmarshal_bool();

                            break;
                        }
                    case 3:
                        {
                            // Read back as an unsigned four-byte value and cast to int, matching
                            // the type 2 width written by encode.
                            m_nVScore = (int)os.unmarshal_uint();

                            break;
                        }
                    case 4:
                        {
                            m_dwFightTime = os.unmarshal_uint();

                            break;
                        }
                    case 5:
                        {
                            m_bIsAttack = os.unmarshal_bool();

                            break;
                        }
                    default:
                        switch (dataType)
                        {
                            case 0: os.pop_data(1); break;
                            case 1: os.pop_data(2); break;
                            case 2: os.pop_data(4); break;
                            case 3: os.pop_data(8); break;
                            case 4: os.uncompact_sint32(); break;
                            case 5: os.uncompact_uint32(); break;
                            case 6: os.uncompact_sint64(); break;
                            default:
                                {
                                    ushort usSize = os.unmarshal_ushort();
                                    os.pop_data(usSize); break;
                                }
                        }
                        break;
                }
            }

            if (os.position() != posEnd)
                throw new System.Exception("Error Data OR Protocol!");
            return os;
        }
        #endregion
    }
}
