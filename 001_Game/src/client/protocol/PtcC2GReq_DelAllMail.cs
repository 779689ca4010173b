/*
 * Client-to-server request with no payload: marshal writes nothing and Proccess does nothing.
 * unmarshal still walks uSize bytes of tagged fields and discards each one by its declared type.
 * It throws unless it ends exactly on the boundary.
 */
using System;
using Object = System.Object;

using Game.Logic;
using Game;

//以下由工具生成代码
namespace client.protocol
{
	public class PtcC2GReq_DelAllMail : Protocol
	{
		public override void Proccess()
		{
		}
		public PtcC2GReq_DelAllMail() : base( (uint)ProtocolIdDefine.ID_C2S_REQUEST_DEL_ALL_MAIL )
		{
		}
		/// <summary>
		/// Fresh instance; there is no data to copy.
		/// </summary>
		public override Protocol clone ()
		{
			return new PtcC2GReq_DelAllMail();
		}
		public override OctetsStream marshal(OctetsStream os)
		{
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
				// No tags are known here, so every field goes straight to the skip-by-type switch.
				// For example, a COMPACT_UINT32 field is decoded and dropped.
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
				
			}
			// Overshooting uSize while skipping throws here.
			if( os.position() - oriPos != (int)uSize )
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

	}

}
