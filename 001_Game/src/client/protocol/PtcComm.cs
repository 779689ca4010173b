/*
 * Two message types in the same tagged-field format. ItemDetail_Other has no fields: it writes
 * nothing and, on decode, skips every tagged field in its uSize block. ItemBase carries eight
 * fields under keys 1 to 8, each written with a flag that matches its width and read back by key.
 * Unknown keys are skipped by flag, and both decoders throw unless exactly uSize bytes are
 * consumed.
 */
using System;
using client.protocol;
using Common;
namespace client.protocol
{
	//================================================================
	//
	//杂七杂八的协议定义
	//
	//================================================================
	public class ItemDetail_Other : Marshal
	{

		public override Marshal clone()
		{
			return new ItemDetail_Other();
		}

		public override OctetsStream encode(OctetsStream os)
		{
			return os;
		}

		public override OctetsStream decode(OctetsStream os,uint uSize)
		{
			// Every key falls to the default branch, so the whole block is skipped by flags alone
			// and nothing is kept.
			int oldpos = os.position();
			while( os.position() - oldpos < uSize)
			{
				uint uKey = uint.MaxValue;
				byte uFlag = byte.MaxValue;
				os.popdatatype(ref uKey,ref uFlag);
				switch ( uKey )
				{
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
			if( (os.position() - oldpos) != uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}
	}

	public class ItemBase : Marshal
	{
		/// <summary>
		/// These three start at their maximum values rather than 0, so a decoded block that lacks
		/// keys 1 to 3 leaves them at MaxValue.
		/// </summary>
		public byte m_btBagType = byte.MaxValue;
		public byte m_btBagIndex = byte.MaxValue;
		public uint m_dwItemID = uint.MaxValue;
		public ushort m_wItemCount;
		public ulong m_qwUniqID;
		public uint m_dwUseTime;
		public byte m_btStatus;
		public ushort m_wItemType;

		public override Marshal clone()
		{
			return new ItemBase();
		}

		public override OctetsStream encode(OctetsStream os)
		{
			// Flags follow the width of each member: 0 for byte, 1 for ushort, 2 for uint, 3 for
			// ulong. For example, key 5 (m_qwUniqID) uses flag 3 and is read back with
			// unmarshal_ulong.
			os.pushdatatype(1,0);
			os.marshal(m_btBagType);
			os.pushdatatype(2,0);
			os.marshal(m_btBagIndex);
			os.pushdatatype(3,2);
			os.marshal(m_dwItemID);
			os.pushdatatype(4,1);
			os.marshal(m_wItemCount);
			os.pushdatatype(5,3);
			os.marshal(m_qwUniqID);
			os.pushdatatype(6,2);
			os.marshal(m_dwUseTime);
			os.pushdatatype(7,0);
			os.marshal(m_btStatus);
			os.pushdatatype(8,1);
			os.marshal(m_wItemType);
			return os;
		}

		public override OctetsStream decode(OctetsStream os,uint uSize)
		{
			int oldpos = os.position();
			// Keys may come in any order. A key that repeats overwrites the earlier value, and a
			// missing key keeps the member's current value.
			while( os.position() - oldpos < uSize)
			{
				uint uKey = uint.MaxValue;
				byte uFlag = byte.MaxValue;
				os.popdatatype(ref uKey,ref uFlag);
				switch ( uKey )
				{
				case 1:
					m_btBagType = os.unmarshal_byte();
					break;
				case 2:
					m_btBagIndex = os.unmarshal_byte();
					break;
				case 3:
					m_dwItemID = os.unmarshal_uint();
					break;
				case 4:
					m_wItemCount = os.unmarshal_ushort();
					break;
				case 5:
					m_qwUniqID = os.unmarshal_ulong();
					break;
				case 6:
					m_dwUseTime = os.unmarshal_uint();
					break;
				case 7:
					m_btStatus = os.unmarshal_byte();
					break;
				case 8:
					m_wItemType = os.unmarshal_ushort();
					break;
				default:
					// Unknown keys are dropped after the stream moves past them by their flag, so
					// the position stays aligned with the next field.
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
			// Throws when the bytes read do not land exactly on uSize.
			if( (os.position() - oldpos) != uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}
	}
}
