/*
 * Defines message classes that each hold a few public fields, write them to an OctetsStream as
 * tagged fields, and read them back. marshal writes each field as a tag and a type code followed
 * by the value, in ascending tag order. unmarshal reads tag/type pairs until exactly uSize bytes
 * have been consumed. It stores known tags in the matching field and skips unknown ones by their
 * type code, so a message carrying extra fields still decodes. After decoding, Proccess either
 * passes the whole instance to a game-logic singleton handler or, in four of the classes, does
 * nothing. clone returns a fresh instance with default values rather than a copy, and each
 * constructor passes a different number to the Protocol base.
 */
using System;
using System.Collections.Generic;

namespace client.protocol
{
	/// <summary>
	/// Carries a player's name, id and two post values. Once decoded, the instance is passed to the
	/// guild logic singleton.
	/// </summary>
	public class PtcG2CNtf_GuildMemberPostChange : Protocol
	{
		/// <summary>
		/// Created by the initializer, so it is never null. unmarshal fills this existing instance
		/// in place instead of assigning a new one.
		/// </summary>
		public Octets m_strName = new Octets();
		public UInt32 m_dwPlayerID;
		public byte m_btNewPost;
		public byte m_btOldPost;
        /// <summary>
        /// The number given to the base differs for every class here. Reusing one number for two
        /// classes would make them share it.
        /// </summary>
        public PtcG2CNtf_GuildMemberPostChange()
            : base(6370)
        {
        }
        
        /// <summary>
        /// Returns a new, empty instance with default field values and copies none of this object's
        /// data. A caller that needs the values must fill the new object, for example through
        /// unmarshal.
        /// </summary>
        public override Protocol clone()
        {
            return new PtcG2CNtf_GuildMemberPostChange();
        }

        /// <summary>
        /// Before each value, a tag/type header is written. The type code must describe how the
        /// value is laid out, because a reader that does not know the tag skips it by that code
        /// alone. Here the name uses 7 (length-prefixed), the uint uses 2 (four bytes), and the two
        /// bytes use 0 (one byte each).
        /// </summary>
        public override OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, 7); 
            os.marshal(m_strName);
            os.pushdatatype(2, 2); 
            os.marshal(m_dwPlayerID);
            os.pushdatatype(3, 0); 
            os.marshal(m_btNewPost);
            os.pushdatatype(4, 0); 
            os.marshal(m_btOldPost);
            return os;
        }

        /// <summary>
        /// Decodes fields from the current stream position and stops once uSize bytes past the
        /// start have been read. Fields may arrive in any order, because each one is matched by its
        /// tag. A field that is absent keeps its current value. If a scalar tag appears twice, the
        /// later value overwrites the earlier one.
        /// </summary>
        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            // Records the start offset so that progress is measured relative to this message, not
            // to the whole stream.
            int _begin_pos = os.position();
            // Exits as soon as the consumed byte count reaches or passes uSize. With uSize 0 the
            // body never runs, and every field keeps its prior value.
            while (os.position() - _begin_pos < uSize)
            {
				// Starting values for the header read. If popdatatype left them unchanged, the tag
				// would reach the default branch and the type would take the length-prefixed skip
				// path.
				UInt32 _temp_tag_ = uint.MaxValue;
                byte _temp_type_ = 0xFF;
                os.popdatatype(ref _temp_tag_, ref _temp_type_);
                // Known tags decode into their field and break out of the switch to read the next
                // header. Unknown tags go to default, and every path there uses continue.
                switch (_temp_tag_)
                {
                case 1:
                    os.unmarshal(m_strName);
                    break;
                case 2:
                    m_dwPlayerID = os.unmarshal_uint();
                    break;
                case 3:
                    m_btNewPost = os.unmarshal_byte();
                    break;
                case 4:
                    m_btOldPost = os.unmarshal_byte();
                    break;
                // An unknown tag is skipped according to its type code, so a sender that adds new
                // tags does not break this reader.
                default:
                    switch (_temp_type_)
                    {
                    // Types 0 to 3 are fixed-size values, so the skip is simply 1, 2, 4 or 8
                    // bytes. For example, an unknown type-2 field costs 4 bytes plus its header.
                    case 0: os.pop_data(sizeof(byte)); { continue; }
                    case 1: os.pop_data(sizeof(short)); { continue; }
                    case 2: os.pop_data(sizeof(int)); { continue; }
                    case 3: os.pop_data(sizeof(long)); { continue; }
                    // Compact types 4 to 6 have no fixed width. The only way to skip one is to
                    // decode it and discard the result.
                    case 4: os.uncompact_sint32(); continue;
                    case 5: os.uncompact_uint32(); continue;
                    case 6: os.uncompact_sint64(); continue;
                    }
                    // Every other type code, including the 7 used for names, lists and nested
                    // objects, is taken as a ushort length followed by that many bytes. For
                    // example, a length of 5 consumes 2 + 5 = 7 bytes.
                    UInt16 _temp_length_ = os.unmarshal_ushort();
                    os.pop_data((uint)_temp_length_);
                    continue;
                }
            }
            // The loop can overshoot when a field crosses the end. With uSize 10 and a last field
            // ending at 12, the loop exits, 12 differs from 10, and decoding throws rather than
            // leaving the stream misaligned.
            if (os.position() - _begin_pos != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }

        /// <summary>
        /// Runs after a successful unmarshal and gives the decoded fields to the guild logic
        /// singleton, which reads them from this instance.
        /// </summary>
        public override void Proccess()
        {
            Game.Logic.RoleGuild.Instance.OnNtfPostChange(this);
        }
    }
}
namespace client.protocol {
    /// <summary>
    /// Holds one list of FightGuildInfo entries under tag 1. When processed, it is handed to the
    /// guild battle manager.
    /// </summary>
    public class PtcG2CRes_GuildBattleList : Protocol
    {
		/// <summary>
		/// Initialized to an empty list so that marshal and unmarshal can use it without a null
		/// check.
		/// </summary>
		public List<FightGuildInfo> m_oVecGuildList = new List<FightGuildInfo>();
        public PtcG2CRes_GuildBattleList()
            : base(90211)
        {
        }
        
        public override Protocol clone()
        {
            return new PtcG2CRes_GuildBattleList();
        }

        public override OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, 7); 
            // The list's element layout is left to os.marshal and FightGuildInfo. This method only
            // adds the tag 1, type 7 header.
            os.marshal(m_oVecGuildList);
            return os;
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int _begin_pos = os.position();
            while (os.position() - _begin_pos < uSize)
            {
				UInt32 _temp_tag_ = uint.MaxValue;
                byte _temp_type_ = 0xFF;
                os.popdatatype(ref _temp_tag_, ref _temp_type_);
                switch (_temp_tag_)
                {
                case 1:
                    // Decodes into the existing list object rather than replacing the field, so
                    // the instance handlers receive is this one.
                    os.unmarshal(m_oVecGuildList);
                    break;
                default:
                    switch (_temp_type_)
                    {
                    case 0: os.pop_data(sizeof(byte)); { continue; }
                    case 1: os.pop_data(sizeof(short)); { continue; }
                    case 2: os.pop_data(sizeof(int)); { continue; }
                    case 3: os.pop_data(sizeof(long)); { continue; }
                    case 4: os.uncompact_sint32(); continue;
                    case 5: os.uncompact_uint32(); continue;
                    case 6: os.uncompact_sint64(); continue;
                    }
                    UInt16 _temp_length_ = os.unmarshal_ushort();
                    os.pop_data((uint)_temp_length_);
                    continue;
                }
            }
            // An empty body (uSize 0) passes this check, and the list is then processed exactly as
            // it was before decoding.
            if (os.position() - _begin_pos != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }

        public override void Proccess()
        {
            // Hands over the whole message, so the handler sees the list as decoded, including an
            // empty one if tag 1 was absent.
            Game.Logic.GuildBattleManager.Instance.OnMsgServerGuildBattleRankList(this);
        }
    }
}
namespace client.protocol
{
	/// <summary>
	/// Holds a result code and two counts. Once decoded, it goes to the endless tower logic.
	/// </summary>
	public class PtcG2CRes_TowerBuyDayCount : Protocol
	{
		public ushort m_wResult;
		public uint m_dwDayBuyCount;
		public uint m_dwHistoryBuyCount;
        public PtcG2CRes_TowerBuyDayCount()
            : base(1186)
        {
        }
        
        public override Protocol clone()
        {
            return new PtcG2CRes_TowerBuyDayCount();
        }

        public override OctetsStream marshal(OctetsStream os)
        {
            // The ushort is written with type 1. A reader that does not know tag 1 would then skip
            // sizeof(short), which is 2 bytes, matching the value's width.
            os.pushdatatype(1, 1); 
            os.marshal(m_wResult);
            // Both counts use type 2, the four-byte code, which matches uint.
            os.pushdatatype(2, 2); 
            os.marshal(m_dwDayBuyCount);
            os.pushdatatype(3, 2); 
            os.marshal(m_dwHistoryBuyCount);
            return os;
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int _begin_pos = os.position();
            while (os.position() - _begin_pos < uSize)
            {
				UInt32 _temp_tag_ = uint.MaxValue;
                byte _temp_type_ = 0xFF;
                os.popdatatype(ref _temp_tag_, ref _temp_type_);
                switch (_temp_tag_)
                {
                case 1:
                    // Only tags 1 to 3 are read here. Any other tag, for example an extra type-2
                    // field, is skipped as 4 bytes without changing these fields.
                    m_wResult = os.unmarshal_ushort();
                    break;
                case 2:
                    m_dwDayBuyCount = os.unmarshal_uint();
                    break;
                case 3:
                    m_dwHistoryBuyCount = os.unmarshal_uint();
                    break;
                default:
                    switch (_temp_type_)
                    {
                    case 0: os.pop_data(sizeof(byte)); { continue; }
                    case 1: os.pop_data(sizeof(short)); { continue; }
                    case 2: os.pop_data(sizeof(int)); { continue; }
                    case 3: os.pop_data(sizeof(long)); { continue; }
                    case 4: os.uncompact_sint32(); continue;
                    case 5: os.uncompact_uint32(); continue;
                    case 6: os.uncompact_sint64(); continue;
                    }
                    UInt16 _temp_length_ = os.unmarshal_ushort();
                    os.pop_data((uint)_temp_length_);
                    continue;
                }
            }
            if (os.position() - _begin_pos != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }

        public override void Proccess()
        {
            // Called after unmarshal succeeds. The handler receives the result code and both
            // counts together in one instance.
            Game.Logic.EndlessTower.Instance.OnMsgServerResForBuyDayCount(this);
        }
    }
}
namespace client.protocol
{
	/// <summary>
	/// Holds a single flag and has an empty Proccess, so dispatching a received instance has no
	/// effect.
	/// </summary>
	public class PtcC2GReq_DevilChange : Protocol
	{
		/// <summary>
		/// Defaults to true. If a decoded body lacks tag 1, the flag stays true instead of false.
		/// </summary>
		public bool m_bIsDevil = true;
        public PtcC2GReq_DevilChange()
            : base(2082)
        {
        }
        
        public override Protocol clone()
        {
            return new PtcC2GReq_DevilChange();
        }

        public override OctetsStream marshal(OctetsStream os)
        {
            // The bool is written under type 0, so an unaware reader skips exactly one byte for
            // it.
            os.pushdatatype(1, 0); 
            os.marshal(m_bIsDevil);
            return os;
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int _begin_pos = os.position();
            while (os.position() - _begin_pos < uSize)
            {
				UInt32 _temp_tag_ = uint.MaxValue;
                byte _temp_type_ = 0xFF;
                os.popdatatype(ref _temp_tag_, ref _temp_type_);
                switch (_temp_tag_)
                {
                case 1:
                    // Overwrites the true default only when tag 1 is actually present in the body.
                    m_bIsDevil = os.unmarshal_bool();
                    break;
                default:
                    switch (_temp_type_)
                    {
                    case 0: os.pop_data(sizeof(byte)); { continue; }
                    case 1: os.pop_data(sizeof(short)); { continue; }
                    case 2: os.pop_data(sizeof(int)); { continue; }
                    case 3: os.pop_data(sizeof(long)); { continue; }
                    case 4: os.uncompact_sint32(); continue;
                    case 5: os.uncompact_uint32(); continue;
                    case 6: os.uncompact_sint64(); continue;
                    }
                    UInt16 _temp_length_ = os.unmarshal_ushort();
                    os.pop_data((uint)_temp_length_);
                    continue;
                }
            }
            if (os.position() - _begin_pos != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }

        /// <summary>
        /// Left empty, so calling it after decoding does nothing.
        /// </summary>
        public override void Proccess()
        {
        } 

	}
}
namespace client.protocol
{
	/// <summary>
	/// Holds a one-byte id, a result enum and a uint. When processed, it goes to the corpse demon
	/// logic singleton.
	/// </summary>
	public class PtcG2CRes_ImpActive : Protocol
	{
		public byte m_btID;
		public EMsgResult m_nResult;
		public UInt32 m_dwOnlyID;
        public PtcG2CRes_ImpActive()
            : base(2088)
        {
        }
        
        public override Protocol clone()
        {
            return new PtcG2CRes_ImpActive();
        }

        public override OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, 0); 
            os.marshal(m_btID);
            // The enum is sent as its int value in compact signed form, under type 4. Because its
            // width varies, an unaware reader must decode it through uncompact_sint32 to skip it.
            os.pushdatatype(2, 4); 
            int _temp_scast_ = (int)m_nResult;
            os.compact_sint32(_temp_scast_);
            os.pushdatatype(3, 2); 
            os.marshal(m_dwOnlyID);
            return os;
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int _begin_pos = os.position();
            while (os.position() - _begin_pos < uSize)
            {
				UInt32 _temp_tag_ = uint.MaxValue;
                byte _temp_type_ = 0xFF;
                os.popdatatype(ref _temp_tag_, ref _temp_type_);
                switch (_temp_tag_)
                {
                case 1:
                    m_btID = os.unmarshal_byte();
                    break;
                case 2:
                    // The cast back to EMsgResult performs no range check. An int with no named
                    // member still becomes an enum value, holding that number.
                    int _temp_scast_ = os.uncompact_sint32();
                    m_nResult = (EMsgResult)_temp_scast_;
                    break;
                case 3:
                    m_dwOnlyID = os.unmarshal_uint();
                    break;
                default:
                    switch (_temp_type_)
                    {
                    case 0: os.pop_data(sizeof(byte)); { continue; }
                    case 1: os.pop_data(sizeof(short)); { continue; }
                    case 2: os.pop_data(sizeof(int)); { continue; }
                    case 3: os.pop_data(sizeof(long)); { continue; }
                    case 4: os.uncompact_sint32(); continue;
                    case 5: os.uncompact_uint32(); continue;
                    case 6: os.uncompact_sint64(); continue;
                    }
                    UInt16 _temp_length_ = os.unmarshal_ushort();
                    os.pop_data((uint)_temp_length_);
                    continue;
                }
            }
            if (os.position() - _begin_pos != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }

        public override void Proccess()
        {
            // Hands the decoded id, result and uint to the handler through this instance.
            Game.Logic.RoleCorpseDemon.Instance.OnMsgServerAddCorpseDemon(this);
        }
    }
}
namespace client.protocol
{
	/// <summary>
	/// Holds a player id and a flag, and is processed by the character manager rather than a
	/// Game.Logic singleton.
	/// </summary>
	public class PtcG2CRes_DevilChange : Protocol
	{
		public UInt32 m_dwplayerID;
		/// <summary>
		/// Defaults to true, so an absent tag 2 yields true for the handler.
		/// </summary>
		public bool m_bIsDevil = true;
        public PtcG2CRes_DevilChange()
            : base(2083)
        {
        }
        
        public override Protocol clone()
        {
            return new PtcG2CRes_DevilChange();
        }

        public override OctetsStream marshal(OctetsStream os)
        {
            // The id goes first under tag 1 with type 2, and the flag under tag 2 with type 0.
            os.pushdatatype(1, 2); 
            os.marshal(m_dwplayerID);
            os.pushdatatype(2, 0); 
            os.marshal(m_bIsDevil);
            return os;
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int _begin_pos = os.position();
            while (os.position() - _begin_pos < uSize)
            {
				UInt32 _temp_tag_ = uint.MaxValue;
                byte _temp_type_ = 0xFF;
                os.popdatatype(ref _temp_tag_, ref _temp_type_);
                switch (_temp_tag_)
                {
                case 1:
                    // The id and the flag are matched by tag. A body that sends tag 2 before tag 1
                    // still fills both fields.
                    m_dwplayerID = os.unmarshal_uint();
                    break;
                case 2:
                    m_bIsDevil = os.unmarshal_bool();
                    break;
                default:
                    switch (_temp_type_)
                    {
                    case 0: os.pop_data(sizeof(byte)); { continue; }
                    case 1: os.pop_data(sizeof(short)); { continue; }
                    case 2: os.pop_data(sizeof(int)); { continue; }
                    case 3: os.pop_data(sizeof(long)); { continue; }
                    case 4: os.uncompact_sint32(); continue;
                    case 5: os.uncompact_uint32(); continue;
                    case 6: os.uncompact_sint64(); continue;
                    }
                    UInt16 _temp_length_ = os.unmarshal_ushort();
                    os.pop_data((uint)_temp_length_);
                    continue;
                }
            }
            if (os.position() - _begin_pos != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }

        public override void Proccess()
        {
            // Runs after decoding, so the manager sees the decoded id and flag, or the default
            // true flag if tag 2 was absent.
            Game.CharacterManager.Instance.OnPlayerDevilChange(this);
        }
    }
}

namespace client.protocol
{
    /// <summary>
    /// Holds one byte under tag 2 and does nothing in Proccess.
    /// </summary>
    public class PtcC2GReq_DevilActive : Protocol
    {
        public byte m_btForce;
        public PtcC2GReq_DevilActive()
            : base(2080)
        {
        }
        
        public override Protocol clone()
        {
            return new PtcC2GReq_DevilActive();
        }

        public override OctetsStream marshal(OctetsStream os)
        {
            // The only field uses tag number 2, and unmarshal reads the same number. Changing one
            // side without the other would send the byte down the unknown-tag skip path, leaving
            // m_btForce at 0.
            os.pushdatatype(2, 0); 
            os.marshal(m_btForce);
            return os;
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int _begin_pos = os.position();
            while (os.position() - _begin_pos < uSize)
            {
				UInt32 _temp_tag_ = uint.MaxValue;
                byte _temp_type_ = 0xFF;
                os.popdatatype(ref _temp_tag_, ref _temp_type_);
                switch (_temp_tag_)
                {
                // The tag used here must stay equal to the one passed to pushdatatype in marshal.
                case 2:
                    m_btForce = os.unmarshal_byte();
                    break;
                default:
                    switch (_temp_type_)
                    {
                    case 0: os.pop_data(sizeof(byte)); { continue; }
                    case 1: os.pop_data(sizeof(short)); { continue; }
                    case 2: os.pop_data(sizeof(int)); { continue; }
                    case 3: os.pop_data(sizeof(long)); { continue; }
                    case 4: os.uncompact_sint32(); continue;
                    case 5: os.uncompact_uint32(); continue;
                    case 6: os.uncompact_sint64(); continue;
                    }
                    UInt16 _temp_length_ = os.unmarshal_ushort();
                    os.pop_data((uint)_temp_length_);
                    continue;
                }
            }
            if (os.position() - _begin_pos != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }

        /// <summary>
        /// Left empty, so a decoded instance triggers no handler.
        /// </summary>
        public override void Proccess()
        {
        }
    }
}
namespace client.protocol {
    /// <summary>
    /// Holds a ushort and a byte. Proccess is declared first and is empty, and member order has no
    /// effect on the encoding.
    /// </summary>
    public class PtcC2GReq_DailyTaskGetItem : Protocol
    {
		public ushort m_wID;
		public byte m_btIsGetPointItem;
        public override void Proccess(){
        }
        public PtcC2GReq_DailyTaskGetItem()
            : base(6033)
        {
        }
        
        public override Protocol clone()
        {
            return new PtcC2GReq_DailyTaskGetItem();
        }

        public override OctetsStream marshal(OctetsStream os)
        {
            // The ushort is written under tag 1 with type 1, then the byte under tag 2 with type
            // 0, giving skip widths of 2 and 1 for unaware readers.
            os.pushdatatype(1, 1); 
            os.marshal(m_wID);
            os.pushdatatype(2, 0); 
            os.marshal(m_btIsGetPointItem);
            return os;
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int _begin_pos = os.position();
            while (os.position() - _begin_pos < uSize)
            {
				UInt32 _temp_tag_ = uint.MaxValue;
                byte _temp_type_ = 0xFF;
                os.popdatatype(ref _temp_tag_, ref _temp_type_);
                switch (_temp_tag_)
                {
                case 1:
                    m_wID = os.unmarshal_ushort();
                    break;
                case 2:
                    // The byte is taken as is, with no check on its value.
                    m_btIsGetPointItem = os.unmarshal_byte();
                    break;
                default:
                    switch (_temp_type_)
                    {
                    case 0: os.pop_data(sizeof(byte)); { continue; }
                    case 1: os.pop_data(sizeof(short)); { continue; }
                    case 2: os.pop_data(sizeof(int)); { continue; }
                    case 3: os.pop_data(sizeof(long)); { continue; }
                    case 4: os.uncompact_sint32(); continue;
                    case 5: os.uncompact_uint32(); continue;
                    case 6: os.uncompact_sint64(); continue;
                    }
                    UInt16 _temp_length_ = os.unmarshal_ushort();
                    os.pop_data((uint)_temp_length_);
                    continue;
                }
            }
            if (os.position() - _begin_pos != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
namespace client.protocol
{
	/// <summary>
	/// Carries a list of uint values under tag 1 and is handed to the payment logic once decoded.
	/// </summary>
	public class PtcG2CRes_FirstCharge : Protocol
	{
		public List<UInt32> m_oVecFirstList = new List<UInt32>();
        public PtcG2CRes_FirstCharge()
            : base(1190)
        {
        }
        
        public override Protocol clone()
        {
            return new PtcG2CRes_FirstCharge();
        }

        public override OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, 7); 
            // Only the tag 1, type 7 header is written here. The count and element layout come
            // from os.marshal for List<UInt32>.
            os.marshal(m_oVecFirstList);
            return os;
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int _begin_pos = os.position();
            while (os.position() - _begin_pos < uSize)
            {
				UInt32 _temp_tag_ = uint.MaxValue;
                byte _temp_type_ = 0xFF;
                os.popdatatype(ref _temp_tag_, ref _temp_type_);
                switch (_temp_tag_)
                {
                case 1:
                    // Decodes into the list instance that the field initializer created.
                    os.unmarshal(m_oVecFirstList);
                    break;
                default:
                    switch (_temp_type_)
                    {
                    case 0: os.pop_data(sizeof(byte)); { continue; }
                    case 1: os.pop_data(sizeof(short)); { continue; }
                    case 2: os.pop_data(sizeof(int)); { continue; }
                    case 3: os.pop_data(sizeof(long)); { continue; }
                    case 4: os.uncompact_sint32(); continue;
                    case 5: os.uncompact_uint32(); continue;
                    case 6: os.uncompact_sint64(); continue;
                    }
                    UInt16 _temp_length_ = os.unmarshal_ushort();
                    os.pop_data((uint)_temp_length_);
                    continue;
                }
            }
            if (os.position() - _begin_pos != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }

        public override void Proccess()
        {
            // The handler receives the list as decoded. If tag 1 was absent, the list keeps
            // whatever it held before.
            Game.Logic.Payment.Instance.OnMsgServerForFirstChargeInfo(this);
        }
    }
}
namespace client.protocol
{
	/// <summary>
	/// Carries a result enum, a pet id and an equip byte to the new pet logic. Unlike most classes
	/// here, the result comes first, under tag 1.
	/// </summary>
	public class PtcG2CRes_NewPetPutOnEquip : Protocol
	{
		public EMsgResult m_nResult;
		public UInt32 m_dwPetID;
		public byte m_btPetEquip;
        public override void Proccess(){
            Game.Logic.RolePetNew.Instance.OnMsgServerResPetPutOnEquip(this);
        }
        public PtcG2CRes_NewPetPutOnEquip()
            : base(90118)
        {
        }
        
        public override Protocol clone()
        {
            return new PtcG2CRes_NewPetPutOnEquip();
        }

        public override OctetsStream marshal(OctetsStream os)
        {
            // Tag 1 holds the enum as a compact sint32 under type 4. The id and byte follow with
            // types 2 and 0.
            os.pushdatatype(1, 4); 
            int _temp_scast_ = (int)m_nResult;
            os.compact_sint32(_temp_scast_);
            os.pushdatatype(2, 2); 
            os.marshal(m_dwPetID);
            os.pushdatatype(3, 0); 
            os.marshal(m_btPetEquip);
            return os;
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int _begin_pos = os.position();
            while (os.position() - _begin_pos < uSize)
            {
				UInt32 _temp_tag_ = uint.MaxValue;
                byte _temp_type_ = 0xFF;
                os.popdatatype(ref _temp_tag_, ref _temp_type_);
                switch (_temp_tag_)
                {
                case 1:
                    // The decoded int is cast to EMsgResult as is, so values outside the named
                    // members pass through unchanged.
                    int _temp_scast_ = os.uncompact_sint32();
                    m_nResult = (EMsgResult)_temp_scast_;
                    break;
                case 2:
                    m_dwPetID = os.unmarshal_uint();
                    break;
                case 3:
                    m_btPetEquip = os.unmarshal_byte();
                    break;
                default:
                    switch (_temp_type_)
                    {
                    case 0: os.pop_data(sizeof(byte)); { continue; }
                    case 1: os.pop_data(sizeof(short)); { continue; }
                    case 2: os.pop_data(sizeof(int)); { continue; }
                    case 3: os.pop_data(sizeof(long)); { continue; }
                    case 4: os.uncompact_sint32(); continue;
                    case 5: os.uncompact_uint32(); continue;
                    case 6: os.uncompact_sint64(); continue;
                    }
                    UInt16 _temp_length_ = os.unmarshal_ushort();
                    os.pop_data((uint)_temp_length_);
                    continue;
                }
            }
            if (os.position() - _begin_pos != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
namespace client.protocol
{
	/// <summary>
	/// Holds only a result enum, which is handed to the new pet logic once decoded.
	/// </summary>
	public class PtcG2CRes_NewPetDecomposeEquip : Protocol
	{
		public EMsgResult m_nResult;
        public override void Proccess(){
            Game.Logic.RolePetNew.Instance.OnMsgServerResPetEquipDecompose(this);
        }
        public PtcG2CRes_NewPetDecomposeEquip()
            : base(90137)
        {
        }
        
        public override Protocol clone()
        {
            return new PtcG2CRes_NewPetDecomposeEquip();
        }

        public override OctetsStream marshal(OctetsStream os)
        {
            // A single compact signed int under type 4 makes up the whole body, so its size
            // depends on the value.
            os.pushdatatype(1, 4); 
            int _temp_scast_ = (int)m_nResult;
            os.compact_sint32(_temp_scast_);
            return os;
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int _begin_pos = os.position();
            while (os.position() - _begin_pos < uSize)
            {
				UInt32 _temp_tag_ = uint.MaxValue;
                byte _temp_type_ = 0xFF;
                os.popdatatype(ref _temp_tag_, ref _temp_type_);
                switch (_temp_tag_)
                {
                case 1:
                    int _temp_scast_ = os.uncompact_sint32();
                    m_nResult = (EMsgResult)_temp_scast_;
                    break;
                default:
                    switch (_temp_type_)
                    {
                    case 0: os.pop_data(sizeof(byte)); { continue; }
                    case 1: os.pop_data(sizeof(short)); { continue; }
                    case 2: os.pop_data(sizeof(int)); { continue; }
                    case 3: os.pop_data(sizeof(long)); { continue; }
                    case 4: os.uncompact_sint32(); continue;
                    case 5: os.uncompact_uint32(); continue;
                    case 6: os.uncompact_sint64(); continue;
                    }
                    UInt16 _temp_length_ = os.unmarshal_ushort();
                    os.pop_data((uint)_temp_length_);
                    continue;
                }
            }
            // Because the result is compact, uSize varies with the value. Whatever it is, the
            // bytes consumed must equal it exactly, or decoding throws.
            if (os.position() - _begin_pos != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
namespace client.protocol
{
	/// <summary>
	/// Holds an index byte and a result enum, and is handed to the award logic.
	/// </summary>
	public class PtcG2CRes_GetGrowPlanAward : Protocol
	{
		public byte m_btIndex;
		public EMsgResult m_nResult;
        public override void Proccess(){
            Game.Logic.Award.Instance.OnMsgServerResGetGrowPlanAward(this);
        }
        public PtcG2CRes_GetGrowPlanAward()
            : base(6785)
        {
        }
        
        public override Protocol clone()
        {
            return new PtcG2CRes_GetGrowPlanAward();
        }

        public override OctetsStream marshal(OctetsStream os)
        {
            // The index is written first with type 0, then the result as a compact sint32 with
            // type 4.
            os.pushdatatype(1, 0); 
            os.marshal(m_btIndex);
            os.pushdatatype(2, 4); 
            int _temp_scast_ = (int)m_nResult;
            os.compact_sint32(_temp_scast_);
            return os;
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int _begin_pos = os.position();
            while (os.position() - _begin_pos < uSize)
            {
				UInt32 _temp_tag_ = uint.MaxValue;
                byte _temp_type_ = 0xFF;
                os.popdatatype(ref _temp_tag_, ref _temp_type_);
                switch (_temp_tag_)
                {
                case 1:
                    m_btIndex = os.unmarshal_byte();
                    break;
                case 2:
                    // A local declared inside a case is scoped to the whole switch. Any other case
                    // in this switch would have to use a different name.
                    int _temp_scast_ = os.uncompact_sint32();
                    m_nResult = (EMsgResult)_temp_scast_;
                    break;
                default:
                    switch (_temp_type_)
                    {
                    case 0: os.pop_data(sizeof(byte)); { continue; }
                    case 1: os.pop_data(sizeof(short)); { continue; }
                    case 2: os.pop_data(sizeof(int)); { continue; }
                    case 3: os.pop_data(sizeof(long)); { continue; }
                    case 4: os.uncompact_sint32(); continue;
                    case 5: os.uncompact_uint32(); continue;
                    case 6: os.uncompact_sint64(); continue;
                    }
                    UInt16 _temp_length_ = os.unmarshal_ushort();
                    os.pop_data((uint)_temp_length_);
                    continue;
                }
            }
            if (os.position() - _begin_pos != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
namespace client.protocol
{
	/// <summary>
	/// Holds a nested plunder record, two uint counters and a ushort result, and is handed to the
	/// plunder logic.
	/// </summary>
	public class PtcG2CRes_CreatePlunder : Protocol
	{
		/// <summary>
		/// Created up front so that unmarshal can fill it in place and marshal never receives null.
		/// </summary>
		public ClientOwnerPlunderData m_oNewPlunderData = new ClientOwnerPlunderData();
		public uint m_dwLeftActionPoint;
		public uint m_dwLeftExploreNum;
		public ushort m_wResult;
        public override void Proccess(){
            Game.Logic.Plunder.Instance.OnMsgServerResCreatePlunder(this);
        }
        public PtcG2CRes_CreatePlunder()
            : base(1236)
        {
        }
        
        public override Protocol clone()
        {
            return new PtcG2CRes_CreatePlunder();
        }

        public override OctetsStream marshal(OctetsStream os)
        {
            // The nested object goes under type 7. A reader that does not know tag 1 therefore
            // skips it by its ushort length prefix, not by field.
            os.pushdatatype(1, 7); 
            os.marshal(m_oNewPlunderData);
            os.pushdatatype(2, 2); 
            os.marshal(m_dwLeftActionPoint);
            os.pushdatatype(3, 2); 
            os.marshal(m_dwLeftExploreNum);
            // The result code is last, at tag 4 with type 1, the two-byte skip width that matches
            // ushort.
            os.pushdatatype(4, 1); 
            os.marshal(m_wResult);
            return os;
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int _begin_pos = os.position();
            while (os.position() - _begin_pos < uSize)
            {
				UInt32 _temp_tag_ = uint.MaxValue;
                byte _temp_type_ = 0xFF;
                os.popdatatype(ref _temp_tag_, ref _temp_type_);
                switch (_temp_tag_)
                {
                case 1:
                    // The nested object's own fields are decoded by os.unmarshal into the existing
                    // instance. Only tags 1 to 4 are matched here.
                    os.unmarshal(m_oNewPlunderData);
                    break;
                case 2:
                    m_dwLeftActionPoint = os.unmarshal_uint();
                    break;
                case 3:
                    m_dwLeftExploreNum = os.unmarshal_uint();
                    break;
                case 4:
                    m_wResult = os.unmarshal_ushort();
                    break;
                default:
                    switch (_temp_type_)
                    {
                    case 0: os.pop_data(sizeof(byte)); { continue; }
                    case 1: os.pop_data(sizeof(short)); { continue; }
                    case 2: os.pop_data(sizeof(int)); { continue; }
                    case 3: os.pop_data(sizeof(long)); { continue; }
                    case 4: os.uncompact_sint32(); continue;
                    case 5: os.uncompact_uint32(); continue;
                    case 6: os.uncompact_sint64(); continue;
                    }
                    UInt16 _temp_length_ = os.unmarshal_ushort();
                    os.pop_data((uint)_temp_length_);
                    continue;
                }
            }
            if (os.position() - _begin_pos != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
namespace client.protocol
{
    /// <summary>
    /// Carries a list of ActivityRewardNode entries to the award logic.
    /// </summary>
    public class PtcG2CRes_ActivityRewardList : Protocol
    {
		public List<ActivityRewardNode> m_oVecList = new List<ActivityRewardNode>();
        public override void Proccess(){
            Game.Logic.Award.Instance.OnMsgServerResActivityRewardList(this);
        }
        public PtcG2CRes_ActivityRewardList()
            : base(6344)
        {
        }
        
        public override Protocol clone()
        {
            return new PtcG2CRes_ActivityRewardList();
        }

        public override OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, 7); 
            // Written as one type 7 field, so the whole list is skipped in one step by a reader
            // that does not know tag 1.
            os.marshal(m_oVecList);
            return os;
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int _begin_pos = os.position();
            while (os.position() - _begin_pos < uSize)
            {
				UInt32 _temp_tag_ = uint.MaxValue;
                byte _temp_type_ = 0xFF;
                os.popdatatype(ref _temp_tag_, ref _temp_type_);
                switch (_temp_tag_)
                {
                case 1:
                    // Decodes into the initializer's list. The element layout belongs to
                    // ActivityRewardNode.
                    os.unmarshal(m_oVecList);
                    break;
                default:
                    switch (_temp_type_)
                    {
                    case 0: os.pop_data(sizeof(byte)); { continue; }
                    case 1: os.pop_data(sizeof(short)); { continue; }
                    case 2: os.pop_data(sizeof(int)); { continue; }
                    case 3: os.pop_data(sizeof(long)); { continue; }
                    case 4: os.uncompact_sint32(); continue;
                    case 5: os.uncompact_uint32(); continue;
                    case 6: os.uncompact_sint64(); continue;
                    }
                    UInt16 _temp_length_ = os.unmarshal_ushort();
                    os.pop_data((uint)_temp_length_);
                    continue;
                }
            }
            if (os.position() - _begin_pos != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
namespace client.protocol
{
	/// <summary>
	/// Holds a single byte, which is handed to the equipment logic once decoded.
	/// </summary>
	public class PtcG2CNtf_NewBoostLevel : Protocol
	{
		public byte m_btBoostLevel;
        public override void Proccess(){
            Game.Logic.RoleEquip.Instance.OnMsgServerNtfNewBoostLevel(this);
        }
        public PtcG2CNtf_NewBoostLevel()
            : base(2030)
        {
        }
        
        public override Protocol clone()
        {
            return new PtcG2CNtf_NewBoostLevel();
        }

        public override OctetsStream marshal(OctetsStream os)
        {
            // One byte under tag 1 with type 0. A complete body is then just the header plus that
            // byte.
            os.pushdatatype(1, 0); 
            os.marshal(m_btBoostLevel);
            return os;
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int _begin_pos = os.position();
            while (os.position() - _begin_pos < uSize)
            {
				UInt32 _temp_tag_ = uint.MaxValue;
                byte _temp_type_ = 0xFF;
                os.popdatatype(ref _temp_tag_, ref _temp_type_);
                switch (_temp_tag_)
                {
                case 1:
                    // If the body lacks tag 1, the byte keeps its default of 0 when the handler
                    // receives it.
                    m_btBoostLevel = os.unmarshal_byte();
                    break;
                default:
                    switch (_temp_type_)
                    {
                    case 0: os.pop_data(sizeof(byte)); { continue; }
                    case 1: os.pop_data(sizeof(short)); { continue; }
                    case 2: os.pop_data(sizeof(int)); { continue; }
                    case 3: os.pop_data(sizeof(long)); { continue; }
                    case 4: os.uncompact_sint32(); continue;
                    case 5: os.uncompact_uint32(); continue;
                    case 6: os.uncompact_sint64(); continue;
                    }
                    UInt16 _temp_length_ = os.unmarshal_ushort();
                    os.pop_data((uint)_temp_length_);
                    continue;
                }
            }
            if (os.position() - _begin_pos != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
namespace client.protocol
{
	/// <summary>
	/// Holds a single index byte and has an empty Proccess, so decoding it triggers no handler.
	/// </summary>
	public class PtcC2GReq_NewPetHunt : Protocol
	{
		public byte m_btBossIndex;
        public override void Proccess(){
        }
        public PtcC2GReq_NewPetHunt()
            : base(90126)
        {
        }
        
        public override Protocol clone()
        {
            return new PtcC2GReq_NewPetHunt();
        }

        public override OctetsStream marshal(OctetsStream os)
        {
            // The byte is written under tag 1 with type 0, the same layout that unmarshal reads
            // back.
            os.pushdatatype(1, 0); 
            os.marshal(m_btBossIndex);
            return os;
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int _begin_pos = os.position();
            while (os.position() - _begin_pos < uSize)
            {
				UInt32 _temp_tag_ = uint.MaxValue;
                byte _temp_type_ = 0xFF;
                os.popdatatype(ref _temp_tag_, ref _temp_type_);
                switch (_temp_tag_)
                {
                case 1:
                    // Any value from 0 to 255 is accepted, since no range check is made after
                    // reading.
                    m_btBossIndex = os.unmarshal_byte();
                    break;
                default:
                    switch (_temp_type_)
                    {
                    case 0: os.pop_data(sizeof(byte)); { continue; }
                    case 1: os.pop_data(sizeof(short)); { continue; }
                    case 2: os.pop_data(sizeof(int)); { continue; }
                    case 3: os.pop_data(sizeof(long)); { continue; }
                    case 4: os.uncompact_sint32(); continue;
                    case 5: os.uncompact_uint32(); continue;
                    case 6: os.uncompact_sint64(); continue;
                    }
                    UInt16 _temp_length_ = os.unmarshal_ushort();
                    os.pop_data((uint)_temp_length_);
                    continue;
                }
            }
            if (os.position() - _begin_pos != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
