/*
 * Server reply for entering the world-boss dungeon, carrying the dungeon ID and two countdowns as
 * three 4-byte INT32 fields tagged 1 to 3. unmarshal reads them in any order, leaves absent ones
 * at 0, skips unknown tags by their declared type and throws on a size mismatch. Proccess passes
 * the message to WorldBossManager.
 */
using System;
using Object = System.Object;

using Game.Logic;
using Game;

//以下由工具生成代码
namespace client.protocol
{
	//归属W_SCEN
	//异界封印进入副本
	public class PtcG2CRes_WorldBossEnterEctype : Protocol
	{
		public uint m_dwectypeID;	//进入的副本ID
		public uint m_dwstarttime;	//倒计时，单位秒  //如果为0  九大开始时间没到   不能切换到声场，单纯进入副本
		public uint m_dwLeftInvincibleTime;		//倒计时

		public override void Proccess()
		{
			// WorldBossManager reads the three fields from the message passed here.
			Game.Logic.WorldBossManager.Instance.OnMsgServerResWorldBossEnterEctype( this );

		}
		public PtcG2CRes_WorldBossEnterEctype() : base( (uint)ProtocolIdDefine.ID_S2C_RESPONSE_WORLDBOSS_ENTEREC )
		{
		}
		public override Protocol clone ()
		{
			// New instance with all fields at 0; nothing is copied.
			return new PtcG2CRes_WorldBossEnterEctype();
		}
		public override OctetsStream marshal(OctetsStream os)
		{
			// All three fields are written as 4-byte INT32 values tagged 1 to 3.
			os.pushdatatype( 1, (byte)OctetsStream.Datatype.INT32 );
			os.marshal( this.m_dwectypeID);
			os.pushdatatype( 2, (byte)OctetsStream.Datatype.INT32 );
			os.marshal( this.m_dwstarttime);
			os.pushdatatype( 3, (byte)OctetsStream.Datatype.INT32 );
			os.marshal( this.m_dwLeftInvincibleTime);
			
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
				// Absent fields stay 0, so a reply without tag 2 reads as a start time of 0.
				switch(uID)
				{
				case 1:
					this.m_dwectypeID = os.unmarshal_uint();
					break;
				case 2:
					this.m_dwstarttime = os.unmarshal_uint();
					break;
				case 3:
					this.m_dwLeftInvincibleTime = os.unmarshal_uint();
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

	}

}
