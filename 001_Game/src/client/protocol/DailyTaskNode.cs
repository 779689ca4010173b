/*
 * Converts one daily task entry (a ushort id and two byte values) to and from an OctetsStream as
 * tagged fields. The type codes written here are 1 for the ushort and 0 for the bytes. decode
 * reads id-and-type headers until exactly uSize bytes are consumed and throws if the fields
 * overrun.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;

namespace client.protocol
{
public class DailyTaskNode : client.protocol.Marshal
{
	public ushort m_wID;
	public byte m_btTValue;
	public byte m_btAlderGet;

	/// <summary>
	/// Returns a new empty DailyTaskNode; the current field values are not carried over.
	/// </summary>
	public override client.protocol.Marshal clone()
	{
		return new DailyTaskNode();
	}

	/// <summary>
	/// Writes ids 1, 2 and 3 in order. decode does not depend on that order because it dispatches
	/// on each id.
	/// </summary>
	public override OctetsStream encode(OctetsStream os)
	{
 		os.pushdatatype(1, 1);//编组该域:m_wID类型为short 
		os.marshal(m_wID);//编组该域:m_wID 
 		os.pushdatatype(2, 0);//编组该域:m_btTValue类型为byte 
		os.marshal(m_btTValue);//编组该域:m_btTValue 
 		os.pushdatatype(3, 0);//编组该域:m_btAlderGet类型为byte 
		os.marshal(m_btAlderGet);//编组该域:m_btAlderGet 
 		return os;
	}

	//七种基本类型名及类型序号(序列化域名时作为域类型ID):byte short int long float double string
	//序列化：型自身(DailyTaskNode)不序列化自己的域(size),如果自身被其它型域引用,则以pack_marshal打包域,内含size区分
	public override OctetsStream decode(OctetsStream os, uint uSize)
	{
		int iBegin = os.position();
		// Worked size: one header plus 2 bytes for m_wID, then one header plus 1 byte for each
		// byte field. uSize must equal that sum exactly, header bytes included.
		while (os.position() - iBegin < uSize)
		{
			uint uid = 0xFFFFFFFF;//协议域ID 
			byte btype = 0xFF;//域类型 
			os.popdatatype(ref uid, ref btype);
			switch (uid)
			{
			case 1://反编组该域:m_wID类型为short 
			{
				m_wID = os.unmarshal_ushort();
			}
			break;
			case 2://反编组该域:m_btTValue类型为byte 
			{
				m_btTValue = os.unmarshal_byte();
			}
			break;
			case 3://反编组该域:m_btAlderGet类型为byte 
			{
				m_btAlderGet = os.unmarshal_byte();
			}
			break;
			// An id this class does not know falls through to skipping by type code, so the stream
			// stays aligned for the next header.
			default://增加过滤未定义域逻辑
			switch (btype)
			{
			case 0x00://反编组该域byte类型 
			{						
				os.pop_data(1);
			}
			break;
			case 0x01://反编组该域short类型 
			{
				os.pop_data(2);
			}
			break;
			case 0x02://反编组该域int类型 
			{
				os.pop_data(4);
			}
			break;
			case 0x03://反编组该域long类型 
			{
				os.pop_data(8);
			}
			break;
			case 0x04://反编组该interger(int32)类型 
			{
				os.uncompact_sint32();
			}
			break;
			case 0x05://反编组该域uinteger(uint32)类型 
			{
				os.uncompact_uint32();
			}
			break;
			case 0x06://反编组该域long(int64)类型 
			{
				os.uncompact_sint64();
			}
			break;
			default:
			{					
				ushort dwSize = os.unmarshal_ushort();
				os.pop_data(dwSize);
			}
			break;
			}
			break;
			}
		}
		//检查协议格式 
		if ((os.position() - iBegin) != uSize)
			throw new Exception("Error Data OR Protocol!");
		return os;
	}
};
}
