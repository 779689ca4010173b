/*
 * Server reply to setting the current title, carrying a result of enum type ETitleErrorType and
 * the title's byte ID. The result goes on the wire as a COMPACT_SINT32 of its integer value and is
 * cast back to the enum on read. The ID is a plain BYTE. unmarshal skips unknown tags by their
 * declared type and throws on a size mismatch, and Proccess hands the message to RoleTitle.
 */
using System;
using Object = System.Object;

using Game.Logic;
using Game;

//以下由工具生成代码
namespace client.protocol
{
	//================================================
	//设置当前使用称号的结果
	//================================================
	public class PtcG2CRes_SetCurTitle : Protocol
	{
		public ETitleErrorType m_nResult;
		public byte m_btTitleID;

		public override void Proccess()
		{
			// RoleTitle reads the result and title ID from the message passed here.
			Game.Logic.RoleTitle.Instance.OnMsgServerResSetCurTitle( this );

		}
		public PtcG2CRes_SetCurTitle() : base( (uint)ProtocolIdDefine.ID_S2C_RESPONSE_SETCURTITLE )
		{
		}
		public override Protocol clone ()
		{
			return new PtcG2CRes_SetCurTitle();
		}
		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype( 1, (byte)OctetsStream.Datatype.COMPACT_SINT32 );
			// The enum is written through its int value, so any value, listed or not, round-trips
			// as its number.
			int tmp_m_nResult = (int)this.m_nResult;
			os.compact_sint32(tmp_m_nResult);
			os.pushdatatype( 2, (byte)OctetsStream.Datatype.BYTE );
			os.marshal( this.m_btTitleID );
			
			return os;
		}
		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int oriPos		= os.position();
			while(os.position() - oriPos < uSize)
			{
				uint uID	= 0xFFFFFFFF;
				byte btDataType = 0xFF;
				os.popdatatype(  ref uID, ref btDataType);
				switch(uID)
				{
				case 1:
					int tmp_m_nResult = os.uncompact_sint32();
					// The cast accepts any int, so an unlisted code arrives as an unnamed enum
					// value rather than failing.
					this.m_nResult = (ETitleErrorType)tmp_m_nResult;
					break;
				case 2:
					this.m_btTitleID = os.unmarshal_byte();
					break;
				default:
					switch( btDataType )
					{
						//添加新的跳转时，直接拷贝下一行代码到case ,此行代码的if也拷贝下一行代码到case中
						case (byte)OctetsStream.Datatype.BYTE:		{ os.pop_data(1); continue; }
						case (byte)OctetsStream.Datatype.INT16:		{ os.pop_data(2); continue; }
						case (byte)OctetsStream.Datatype.INT32:		{ os.pop_data(4); continue; }
						case (byte)OctetsStream.Datatype.INT64:		{ os.pop_data(8); continue; }
						case (byte)OctetsStream.Datatype.COMPACT_SINT32:		{os.uncompact_sint32(); continue; }
						case (byte)OctetsStream.Datatype.COMPACT_UINT32:		{os.uncompact_uint32(); continue; }
						case (byte)OctetsStream.Datatype.COMPACT_SINT64:		{os.uncompact_sint64(); continue; }
						case (byte)OctetsStream.Datatype.CUSTOM:
						default:
						{
							ushort uCustomSize	= os.unmarshal_ushort();
							os.pop_data(uCustomSize);
							break;
						}
					}
					break;
				}
			}
			// Throws when the compact result and the ID did not use exactly uSize bytes.
			if( os.position() - oriPos != (int)uSize )
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

	}

}
