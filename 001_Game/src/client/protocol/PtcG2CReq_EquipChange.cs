/*
 * Server message whose only payload is the list of CItemData to wear, sent as a CUSTOM field
 * tagged 2. unmarshal fills that list and skips other tags by their declared type. Proccess hands
 * the message to RoleEquip.
 */
using System;
using System.Collections.Generic;
using Object = System.Object;

using Game.Logic;
using Game;

//以下由工具生成代码
namespace client.protocol
{
	//归属BAG
	//服务器通知客户端，某些卖武器减少时，导致穿戴武器减少，告诉客户端重置穿戴武器列表
	public class PtcG2CReq_EquipChange : Protocol
	{
		/// <summary>
		/// Starts empty, so the handler receives an empty list when tag 2 is absent.
		/// </summary>
		public List<CItemData> m_oVecequipchange = new List<CItemData>();	//要穿戴的 装备列表


		public PtcG2CReq_EquipChange() : base( (uint)ProtocolIdDefine.ID_S2C_REQUEST_EQUIP_CHANGE )
		{
		}
		public override Protocol clone ()
		{
			return new PtcG2CReq_EquipChange();
		}
		public override OctetsStream marshal(OctetsStream os)
		{
			// Tag 2 is the only tag written and read, so a field tagged 1 would be skipped as
			// unknown.
			os.pushdatatype( 2, (byte)OctetsStream.Datatype.CUSTOM );
			os.marshal<CItemData>( this.m_oVecequipchange);
			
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
				case 2:
					os.unmarshal<CItemData>( this.m_oVecequipchange );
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
			// Throws unless the fields consumed exactly uSize bytes.
			if( os.position() - oriPos != (int)uSize )
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
			// RoleEquip reads m_oVecequipchange from the message passed here.
			Game.Logic.RoleEquip.Instance.OnMsgServerEquipChange( this );

		}

	}

}
