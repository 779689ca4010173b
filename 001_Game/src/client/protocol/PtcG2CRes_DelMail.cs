/*
 * Server reply to deleting one mail, carrying the mail's ID and a result code as tags 1 and 2.
 * unmarshal reads them in any order, skips unknown tags by their declared type and throws on a
 * size mismatch. Proccess forwards the reply to RoleMail.
 */
using System;
using Object = System.Object;

using Game.Logic;
using Game;

//以下由工具生成代码
namespace client.protocol
{
	public class PtcG2CRes_DelMail : Protocol
	{
		public uint m_dwMailID;	//邮件唯一ID
		/// <summary>
		/// Sent with an INT16 header to match the ushort width. Changing either field's type also
		/// needs the header type changed, or a reader skipping by type would consume the wrong
		/// number of bytes.
		/// </summary>
		public ushort m_wResult;	//请求结果
		public override void Proccess()
		{
			// RoleMail reads the ID and result from the message passed here.
			Game.Logic.RoleMail.Instance.OnMsgServerDelMail( this );
		}
		public PtcG2CRes_DelMail() : base( (uint)ProtocolIdDefine.ID_S2C_RESPONSE_DEL_MAIL )
		{
		}
		public override Protocol clone ()
		{
			return new PtcG2CRes_DelMail();
		}
		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype( 1, (byte)OctetsStream.Datatype.INT32 );
			os.marshal( this.m_dwMailID);
			os.pushdatatype( 2, (byte)OctetsStream.Datatype.INT16 );
			os.marshal( this.m_wResult);
			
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
					// Read as a 4-byte uint to match the INT32 header that marshal writes.
					this.m_dwMailID = os.unmarshal_uint();
					break;
				case 2:
					this.m_wResult = os.unmarshal_ushort();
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
			// Throws when the decoded fields do not end exactly at uSize.
			if( os.position() - oriPos != (int)uSize )
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

	}

}
