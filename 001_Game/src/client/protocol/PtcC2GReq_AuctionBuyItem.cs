/*
 * Client request to buy from an auction: it carries an auction id, a quantity and two byte
 * category values as four tagged fields. marshal writes id-and-type headers with values, and
 * unmarshal reads them back within uSize bytes, skipping unknown ids by type code.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;

namespace client.protocol
{
public class PtcC2GReq_AuctionBuyItem : Protocol
{
	public uint m_dwAuctionID;
	public uint m_dwNum;
	public byte m_btMainType;
	public byte m_btSubType;

	/// <summary>
	/// Passes the fixed value 1098 to the Protocol base constructor for every instance of this
	/// request.
	/// </summary>
	public PtcC2GReq_AuctionBuyItem() : base(1098)
	{
	}

	/// <summary>
	/// Returns a new request with all fields at zero; nothing is copied.
	/// </summary>
	public override Protocol clone()
	{
		return new PtcC2GReq_AuctionBuyItem();
	}

	/// <summary>
	/// Field ids 1 to 4 and their type codes (2 for the uints, 0 for the bytes) must match the
	/// cases in unmarshal.
	/// </summary>
	public override OctetsStream marshal(OctetsStream os)
	{
 		os.pushdatatype(1, 2);//编组该域:m_dwAuctionID类型为uint 
		os.marshal(m_dwAuctionID);//编组该域:m_dwAuctionID 
 		os.pushdatatype(2, 2);//编组该域:m_dwNum类型为uint 
		os.marshal(m_dwNum);//编组该域:m_dwNum 
 		os.pushdatatype(3, 0);//编组该域:m_btMainType类型为byte 
		os.marshal(m_btMainType);//编组该域:m_btMainType 
 		os.pushdatatype(4, 0);//编组该域:m_btSubType类型为byte 
		os.marshal(m_btSubType);//编组该域:m_btSubType 
 		return os;
	}

	public override OctetsStream unmarshal(OctetsStream os, uint uSize)
	{
		int iBegin = os.position();
		// Reads fields in whatever order they arrive. An id that appears twice keeps the last
		// value read.
		while (os.position() - iBegin < uSize)
		{
			uint id = 0xFFFFFFFF;//协议域ID 
			byte type = 0xFF;//域类型 
			os.popdatatype(ref id, ref type);
			switch(id)
			{
			case 1://反编组该域:m_dwAuctionID类型为uint 
			{
				m_dwAuctionID = os.unmarshal_uint();
			}
			break;
			case 2://反编组该域:m_dwNum类型为uint 
			{
				m_dwNum = os.unmarshal_uint();
			}
			break;
			case 3://反编组该域:m_btMainType类型为byte 
			{
				m_btMainType = os.unmarshal_byte();
			}
			break;
			case 4://反编组该域:m_btSubType类型为byte 
			{
				m_btSubType = os.unmarshal_byte();
			}
			break;
			// The compact cases use the same skip rules as the data types: fixed widths for codes
			// 0 to 3, a discarded compact integer for codes 4 to 6, and a ushort length prefix for
			// anything else.
			default://过滤未定义域 
			switch(type)
			{
			case 0x00:{os.pop_data(1);}break;
			case 0x01:{os.pop_data(2);}break;
			case 0x02:{os.pop_data(4);}break;
			case 0x03:{os.pop_data(8);}break;
			case 0x04:{os.uncompact_sint32();}break;
			case 0x05:{os.uncompact_uint32();}break;
			case 0x06:{os.uncompact_sint64();}break;
			default:{ushort dwSize = os.unmarshal_ushort();os.pop_data(dwSize);}break;
			}
			break;
			}
		}
		if ((os.position() - iBegin) != uSize)//检查协议格式 
			throw new Exception("Error Data OR Protocol!");
		return os;
	}

	public override void Proccess()
	{
	}
};
}
