/*
 * Server reply with the player's sign-in state, as seven fields tagged 1 to 7. The byte fields are
 * sent as BYTE and the uint fields as INT32. unmarshal matches tags in any order, leaves missing
 * fields at 0, skips unknown tags by their declared type and throws if the bytes used differ from
 * uSize. Proccess passes the message to RoleSignIn.
 */
using System;
using Object = System.Object;

using Game.Logic;
using Game;

//以下由工具生成代码
namespace client.protocol
{
	//归属W_MEIRINQIANDAO
	//我的签到数据
	public class PtcG2CRes_MyDailyLoginData : Protocol
	{
		public byte m_btWeekLogin;		                //已经登陆的次数
		public uint m_dwMonthLogin;			            //每月签到状态
		public uint m_dwSTime;                          //计时
		public byte m_btIsOpenDaysSignin;               //是否开启了每天签到 0:为关闭[已弃用]    1为开启（每日签到-1点刷新）
		public byte m_btIsOpenMonthSignin;              //登陆天签到是否开启的标记 0:为关闭[已弃用]    1为开启      
		public uint m_dwNewDayOffTime;                  //0点刷新的时间戳
        public byte m_btAllLoginDay;                   //总计登陆的天数
		public override void Proccess()
		{
			// RoleSignIn reads all seven fields from the message passed here.
			Game.Logic.RoleSignIn.Instance.OnMsgServerForLoginData( this );
		}
		public PtcG2CRes_MyDailyLoginData() : base( (uint)ProtocolIdDefine.ID_S2C_RESPONSE_MYDAILYLOGIN )
		{
		}
		public override Protocol clone ()
		{
			// Fresh instance with all fields at 0; nothing is copied from this one.
			return new PtcG2CRes_MyDailyLoginData();
		}
		/// <summary>
		/// Each header's type must match its field's width: BYTE for the byte fields 1, 4, 5 and 7,
		/// and INT32 for the uint fields 2, 3 and 6.
		/// </summary>
		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype( 1, (byte)OctetsStream.Datatype.BYTE );
			os.marshal( this.m_btWeekLogin);
			os.pushdatatype( 2, (byte)OctetsStream.Datatype.INT32 );
			os.marshal( this.m_dwMonthLogin);
			os.pushdatatype( 3, (byte)OctetsStream.Datatype.INT32 );
			os.marshal( this.m_dwSTime);
			os.pushdatatype( 4, (byte)OctetsStream.Datatype.BYTE );
			os.marshal( this.m_btIsOpenDaysSignin);
			os.pushdatatype( 5, (byte)OctetsStream.Datatype.BYTE );
			os.marshal( this.m_btIsOpenMonthSignin);
			os.pushdatatype( 6, (byte)OctetsStream.Datatype.INT32 );
			os.marshal( this.m_dwNewDayOffTime);
			os.pushdatatype( 7, (byte)OctetsStream.Datatype.BYTE );
			os.marshal( this.m_btAllLoginDay);
			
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
				// A tag not listed here falls to default and is skipped, so an unfamiliar field
				// does not break decoding of the others.
				switch(uID)
				{
				case 1:
					this.m_btWeekLogin = os.unmarshal_byte();
					break;
				case 2:
					this.m_dwMonthLogin = os.unmarshal_uint();
					break;
				case 3:
					this.m_dwSTime = os.unmarshal_uint();
					break;
				case 4:
					this.m_btIsOpenDaysSignin = os.unmarshal_byte();
					break;
				case 5:
					this.m_btIsOpenMonthSignin = os.unmarshal_byte();
					break;
				case 6:
					this.m_dwNewDayOffTime = os.unmarshal_uint();
					break;
				case 7:
					this.m_btAllLoginDay = os.unmarshal_byte();
					break;
				default:
					// Skipping relies on the declared type. For example, an unknown BYTE field
					// consumes one byte and an unknown INT32 field four bytes after the header.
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
			// Throws unless the fields ended exactly at uSize.
			if( os.position() - oriPos != (int)uSize )
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

	}

}
