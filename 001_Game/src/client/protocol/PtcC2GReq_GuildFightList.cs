/*
 * A protocol built with 3208 passed to its base, carrying a ushort at key 1 and a byte at key 2.
 * marshal writes them as tagged fields, and unmarshal reads tagged fields until exactly uSize
 * bytes are used. Proccess is empty, so handling this message does nothing in this class.
 */
using System;
using client.protocol;
using Common;

namespace client.protocol
{
	//================================================================
	//
	//客户端请求公会战斗纪录
	//
	//================================================================
	public class PtcC2GReq_GuildFightList : Protocol
	{
		public ushort m_wIndex;
		public byte m_btNum;

		public override void Proccess(){}

		public PtcC2GReq_GuildFightList() : base(3208)
		{
			
		}

		/// <summary>
		/// Returns a new instance with zero fields rather than a copy of this one.
		/// </summary>
		public override Protocol clone()
		{
			return new PtcC2GReq_GuildFightList();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// Flag 1 marks the 2-byte m_wIndex and flag 0 marks the one-byte m_btNum, and
			// unmarshal reads them back at those widths.
			os.pushdatatype(1,1);
			os.marshal(m_wIndex);
			os.pushdatatype(2,0);
			os.marshal(m_btNum);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os,uint uSize)
		{
			int oldpos = os.position();
			// The loop runs on consumed bytes, so the two keys may arrive in any order and unknown
			// keys in between are skipped.
			while( os.position() - oldpos < uSize)
			{
				uint uKey = uint.MaxValue;
				byte uFlag = byte.MaxValue;
				os.popdatatype(ref uKey,ref uFlag);
				switch ( uKey )
				{
				case 1:
					m_wIndex = os.unmarshal_ushort();
					break;
				case 2:
					m_btNum = os.unmarshal_byte();
					break;
				default:
					switch( uFlag )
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
						ushort size =os.unmarshal_ushort();
						os.pop_data(size);
						break;
					}
					break;
				}
			}
			// Throws if the fields read do not add up to exactly uSize bytes.
			if( (os.position() - oldpos) != uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}
	}
}
