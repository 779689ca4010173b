/*
 * Server-to-client message carrying one list of WorldBossPlayerInfo as tagged field 1, of CUSTOM
 * type. unmarshal fills the list from that field, skips any other tag by its declared type, and
 * throws if the bytes used differ from uSize. Proccess then hands the whole message to
 * WorldBossManager.
 */
using System;
using System.Collections.Generic;

using Game.Logic;
using Game;

//以下由工具生成
namespace client.protocol
{
	//归属AllCacheProc
	//通知客户端 异界封印   money/honor/gettitle/help/every_other
	public class PtcG2CAck_WorldBossPlayerInfo : Protocol
	{
		/// <summary>
		/// Created empty, so unmarshal always has a list to fill and an absent field 1 leaves an
		/// empty list rather than null.
		/// </summary>
		public List<WorldBossPlayerInfo> m_oVecPlayerInfo = new List<WorldBossPlayerInfo>();

		public PtcG2CAck_WorldBossPlayerInfo() : base( (uint)ProtocolIdDefine.ID_S2C_NOTIFY_WORLDBOSS_PLAYERINFO )
		{
		}
		/// <summary>
		/// Returns a new message with an empty list; received entries are not copied.
		/// </summary>
		public override Protocol clone ()
		{
			return new PtcG2CAck_WorldBossPlayerInfo();
		}
		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype( 1, (byte)OctetsStream.Datatype.CUSTOM );
			os.marshal<WorldBossPlayerInfo>( this.m_oVecPlayerInfo);
			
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
				// Tag 1 must match the tag marshal writes; any other tag falls to the skip logic.
				switch(uID)
				{
				case 1:
					os.unmarshal<WorldBossPlayerInfo>( this.m_oVecPlayerInfo );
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
			// Throws when the fields consumed more or fewer bytes than uSize.
			if( os.position() - oriPos != (int)uSize )
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
			// WorldBossManager reads the decoded list from the message passed here.
			Game.Logic.WorldBossManager.Instance.OnMsgServerResPlayerInfo( this );

		}

	}

}
