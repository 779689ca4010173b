/*
 * Defines four wire records, each a Marshal subclass that writes its fields as a run of tagged
 * values and reads the same run back. encode emits, for each field, a tag number and a type code
 * through pushdatatype, followed by the value. decode loops over tag and type pairs until exactly
 * uSize bytes past its start position have been consumed. Known tags are stored in their fields;
 * unknown ones are skipped using only their type code, so a sender may add fields under new tag
 * numbers without breaking these readers.
 */
using System;
using System.Collections.Generic;

namespace client.protocol
{
public class ClientOtherPlunderData : Marshal
{
	/// <summary>
	/// Returns a fresh instance with default field values rather than a copy of this one, so it
	/// acts as a factory for an empty record of the same type.
	/// </summary>
	public override Marshal clone() { return new ClientOtherPlunderData(); }
	public override OctetsStream encode(OctetsStream os)
	{
		// Type codes match the skip table in decode: 0 for one-byte values such as bool and byte,
		// 1 for UInt16, 2 for UInt32, 3 for UInt64, and 7 for length-prefixed data such as the
		// name Octets and the defender list. Tag numbers here must stay in step with the cases in
		// decode.
		os.pushdatatype(1, 3);		// m_qwUniqueID
		os.marshal(m_qwUniqueID);
		os.pushdatatype(2, 2);		// m_dwPlunderID
		os.marshal(m_dwPlunderID);
		os.pushdatatype(3, 7);		// m_strPlunderName
		os.marshal(m_strPlunderName);
		os.pushdatatype(4, 2);		// m_dwTreasureNum
		os.marshal(m_dwTreasureNum);
		os.pushdatatype(5, 2);		// m_dwServerID
		os.marshal(m_dwServerID);
		os.pushdatatype(6, 2);		// m_dwLeftTime
		os.marshal(m_dwLeftTime);
		os.pushdatatype(7, 0);		// m_bCanGetAward
		os.marshal(m_bCanGetAward);
		os.pushdatatype(8, 7);		// m_oVecDefenser
		os.marshal(m_oVecDefenser);
		os.pushdatatype(9, 2);		// m_dwOwnerID
		os.marshal(m_dwOwnerID);
		return os;
	}
	public override OctetsStream decode(OctetsStream os, uint uSize)
	{
		// pos marks where this record's body starts, so the loop measures bytes consumed relative
		// to it rather than to the whole stream.
		int pos = os.position();

		while (os.position() - pos < uSize)
		{
			// Sentinel values that popdatatype overwrites with the tag (t1) and the type code
			// (t2).
			UInt32 t1 = UInt32.MaxValue;
			byte t2 = byte.MaxValue;
			os.popdatatype(ref t1, ref t2);
		    switch (t1)
		    {
		    case 1: m_qwUniqueID = os.unmarshal_ulong();break;
			case 2: m_dwPlunderID = os.unmarshal_uint();break;
			// The name and the defender list are decoded into the instances already held by these
			// fields, so those fields must be non-null when decode runs, which their initialisers
			// ensure.
			case 3: os.unmarshal(m_strPlunderName);break;
			case 4: m_dwTreasureNum = os.unmarshal_uint();break;
			case 5: m_dwServerID = os.unmarshal_uint();break;
			case 6: m_dwLeftTime = os.unmarshal_uint();break;
			case 7: m_bCanGetAward = os.unmarshal_bool();break;
			case 8: os.unmarshal(m_oVecDefenser);break;
			case 9: m_dwOwnerID = os.unmarshal_uint();break;

		    // Unknown tag: skip its value by type code alone. Codes 0 to 3 are fixed widths of 1,
		    // 2, 4 and 8 bytes; codes 4 to 6 are compact integers that are read and discarded; any
		    // other code, 7 included, is read as a UInt16 length followed by that many bytes. An
		    // unknown tag with type code 2, for example, advances the stream by 4 bytes.
		    default:
    		    switch (t2)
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
    		        UInt16 sz = os.unmarshal_ushort();
    		        os.pop_data(sz);
    		        break;
    		    }
                break;
            }
        }

		// If a value ran past uSize, the loop stops with the position beyond the end and this
		// check throws; fields stored before that point stay set. Tags absent from the input leave
		// their fields at their previous values.
		if (os.position() - pos != uSize)
		    throw new Exception("Error Data OR Protocol!");
		    
		return os;
	}
	
	public UInt64 m_qwUniqueID; // 宝藏唯一id
	public UInt32 m_dwPlunderID; // 组队id
	public Octets m_strPlunderName = new Octets();	// 组队名字
	public UInt32 m_dwTreasureNum; // 组内宝藏数量
	public UInt32 m_dwServerID; // 宝藏在哪个服务器
	public UInt32 m_dwLeftTime; // 剩余时间
	public bool m_bCanGetAward; // 是否可以领奖
	/// <summary>
	/// Encoded under type code 7, so a reader without tag 8 skips it as a length-prefixed block.
	/// </summary>
	public List<ClientTreasureDefenser> m_oVecDefenser = new List<ClientTreasureDefenser>(); // 组队防守成员
	public UInt32 m_dwOwnerID; // 玩家id
}

/// <summary>
/// Item id and count pair. Both are UInt32 under type code 2, so a reader that does not know either
/// tag skips 4 bytes for it.
/// </summary>
public class ClientItemBrief : Marshal
{
	public override Marshal clone() { return new ClientItemBrief(); }
	public override OctetsStream encode(OctetsStream os)
	{
		os.pushdatatype(1, 2);		// m_dwItemID
		os.marshal(m_dwItemID);
		os.pushdatatype(2, 2);		// m_dwItemNum
		os.marshal(m_dwItemNum);
		return os;
	}
	public override OctetsStream decode(OctetsStream os, uint uSize)
	{
		int pos = os.position();

		// Same tag loop as the plunder record, with only tags 1 and 2 stored.
		while (os.position() - pos < uSize)
		{
			UInt32 t1 = UInt32.MaxValue;
			byte t2 = byte.MaxValue;
			os.popdatatype(ref t1, ref t2);
		    switch (t1)
		    {
		    case 1: m_dwItemID = os.unmarshal_uint();break;
			case 2: m_dwItemNum = os.unmarshal_uint();break;

		    default:
    		    switch (t2)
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
    		        UInt16 sz = os.unmarshal_ushort();
    		        os.pop_data(sz);
    		        break;
    		    }
                break;
            }
        }

		// An empty body (uSize 0) skips the loop, passes this check, and leaves both fields
		// unchanged.
		if (os.position() - pos != uSize)
		    throw new Exception("Error Data OR Protocol!");
		    
		return os;
	}
	
	public UInt32 m_dwItemID;	// 道具id
	public UInt32 m_dwItemNum;	// 道具数量
}

/// <summary>
/// Activity record with a category, an id and used and total counters.
/// </summary>
public class ClientActivityInfo : Marshal
{
	public override Marshal clone() { return new ClientActivityInfo(); }
	public override OctetsStream encode(OctetsStream os)
	{
		os.pushdatatype(1, 2);		// m_dwCatergory
		os.marshal(m_dwCatergory);
		os.pushdatatype(2, 2);		// m_dwID
		os.marshal(m_dwID);
		// The two counters are UInt16 and go under type code 1, so an older reader skips 2 bytes
		// for each.
		os.pushdatatype(3, 1);		// m_wUsedCount
		os.marshal(m_wUsedCount);
		os.pushdatatype(4, 1);		// m_wTotalCount
		os.marshal(m_wTotalCount);
		return os;
	}
	public override OctetsStream decode(OctetsStream os, uint uSize)
	{
		int pos = os.position();

		while (os.position() - pos < uSize)
		{
			UInt32 t1 = UInt32.MaxValue;
			byte t2 = byte.MaxValue;
			os.popdatatype(ref t1, ref t2);
		    switch (t1)
		    {
		    case 1: m_dwCatergory = os.unmarshal_uint();break;
			case 2: m_dwID = os.unmarshal_uint();break;
			case 3: m_wUsedCount = os.unmarshal_ushort();break;
			case 4: m_wTotalCount = os.unmarshal_ushort();break;

		    default:
    		    switch (t2)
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
    		        UInt16 sz = os.unmarshal_ushort();
    		        os.pop_data(sz);
    		        break;
    		    }
                break;
            }
        }

		if (os.position() - pos != uSize)
		    throw new Exception("Error Data OR Protocol!");
		    
		return os;
	}
	
	public UInt32 m_dwCatergory;
	public UInt32 m_dwID;
	public UInt16 m_wUsedCount;
	public UInt16 m_wTotalCount;
}

/// <summary>
/// Auction money entry with ids, start time, price, two one-byte type fields and remaining time.
/// </summary>
public class AuctionMoneyData : Marshal
{
	public override Marshal clone() { return new AuctionMoneyData(); }
	public override OctetsStream encode(OctetsStream os)
	{
		os.pushdatatype(1, 2);		// m_dwAuctionID
		os.marshal(m_dwAuctionID);
		os.pushdatatype(2, 2);		// m_dwRoleID
		os.marshal(m_dwRoleID);
		os.pushdatatype(3, 2);		// m_dwStartTime
		os.marshal(m_dwStartTime);
		os.pushdatatype(4, 2);		// m_dwPrice
		os.marshal(m_dwPrice);
		// The main and sub type bytes use type code 0, the one-byte width in the skip table.
		os.pushdatatype(5, 0);		// m_btMainType
		os.marshal(m_btMainType);
		os.pushdatatype(6, 0);		// m_btSubType
		os.marshal(m_btSubType);
		os.pushdatatype(7, 2);		// m_dwLeftTime
		os.marshal(m_dwLeftTime);
		return os;
	}
	public override OctetsStream decode(OctetsStream os, uint uSize)
	{
		int pos = os.position();

		while (os.position() - pos < uSize)
		{
			UInt32 t1 = UInt32.MaxValue;
			byte t2 = byte.MaxValue;
			os.popdatatype(ref t1, ref t2);
		    switch (t1)
		    {
		    case 1: m_dwAuctionID = os.unmarshal_uint();break;
			case 2: m_dwRoleID = os.unmarshal_uint();break;
			case 3: m_dwStartTime = os.unmarshal_uint();break;
			case 4: m_dwPrice = os.unmarshal_uint();break;
			// Tags 5 and 6 must be read as single bytes; reading them with a wider unmarshal would
			// shift every later field and make the final size check throw.
			case 5: m_btMainType = os.unmarshal_byte();break;
			case 6: m_btSubType = os.unmarshal_byte();break;
			case 7: m_dwLeftTime = os.unmarshal_uint();break;

		    default:
    		    switch (t2)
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
    		        UInt16 sz = os.unmarshal_ushort();
    		        os.pop_data(sz);
    		        break;
    		    }
                break;
            }
        }

		// The consumed length must land exactly on uSize, or the record is rejected with an
		// exception.
		if (os.position() - pos != uSize)
		    throw new Exception("Error Data OR Protocol!");
		    
		return os;
	}
	
	public UInt32 m_dwAuctionID;
	public UInt32 m_dwRoleID;
	public UInt32 m_dwStartTime;
	public UInt32 m_dwPrice;
	public byte m_btMainType;
	public byte m_btSubType;
	public UInt32 m_dwLeftTime;
}

}
