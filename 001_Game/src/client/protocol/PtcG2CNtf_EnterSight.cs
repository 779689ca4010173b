/*
 * Server-to-client notice listing the players, monsters, NPCs and pets that came into view, as
 * four CUSTOM list fields tagged 1 to 4. unmarshal routes each tag to its list, skips unknown tags
 * by their declared type, and checks that exactly uSize bytes were used. Proccess then passes each
 * list to CharacterManager in a fixed order: players, monsters, NPCs, pets.
 */
using System;
using System.Collections.Generic;

using Game.Logic;
using Game;

//以下由工具生成
namespace client.protocol
{
	//归属AllCacheProc
	//服务端对玩家进入玩家驼螅物怪静怪的广播（玩家离开用EntityLeaveSight协议通知）
	public class PtcG2CNtf_EnterSight : Protocol
	{
		/// <summary>
		/// All four lists start empty, so a category missing from the message reaches its handler
		/// as an empty list rather than null.
		/// </summary>
		public List<SnapShotPlayerData> m_oVecPlayerInfo = new List<SnapShotPlayerData>();	//others include me
		public List<SnapShotMonsterData> m_oVecMonsterInfo = new List<SnapShotMonsterData>();	//monsters
		public List<SnapShotNpcData> m_oVecNpcInfo = new List<SnapShotNpcData>();	//all npc in scen	/** 对客户端而言，memid是NPC的id号 */
		public List<SnapShotPetData> m_oVecPetInfo = new List<SnapShotPetData>();	//pet

		public override void Proccess()
		{
			// The four handlers run one after another in this order, so CharacterManager sees the
			// players before the monsters, NPCs and pets.
			Game.CharacterManager.Instance.OnPlayerEnterSight(this.m_oVecPlayerInfo);
			Game.CharacterManager.Instance.OnMonsterEnterSight(this.m_oVecMonsterInfo);
			Game.CharacterManager.Instance.OnNpcEnterSight(this.m_oVecNpcInfo);
			Game.CharacterManager.Instance.OnPetEnterSight(this.m_oVecPetInfo);
		}

		public PtcG2CNtf_EnterSight() : base( (uint)ProtocolIdDefine.ID_S2C_NOTIFY_ENTERSIGHT )
		{
		}
		public override Protocol clone ()
		{
			// clone gives a new message with empty lists; it does not copy the received entities.
			return new PtcG2CNtf_EnterSight();
		}
		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype( 1, (byte)OctetsStream.Datatype.CUSTOM );
			os.marshal<SnapShotPlayerData>( this.m_oVecPlayerInfo);
			os.pushdatatype( 2, (byte)OctetsStream.Datatype.CUSTOM );
			os.marshal<SnapShotMonsterData>( this.m_oVecMonsterInfo);
			os.pushdatatype( 3, (byte)OctetsStream.Datatype.CUSTOM );
			os.marshal<SnapShotNpcData>( this.m_oVecNpcInfo);
			os.pushdatatype( 4, (byte)OctetsStream.Datatype.CUSTOM );
			os.marshal<SnapShotPetData>( this.m_oVecPetInfo);
			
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
				// The tag numbers here must match those marshal writes: 1 for players, 2 for
				// monsters, 3 for NPCs, 4 for pets.
				switch(uID)
				{
				case 1:
					os.unmarshal<SnapShotPlayerData>( this.m_oVecPlayerInfo );
					break;
				case 2:
					os.unmarshal<SnapShotMonsterData>( this.m_oVecMonsterInfo );
					break;
				case 3:
					os.unmarshal<SnapShotNpcData>( this.m_oVecNpcInfo );
					break;
				case 4:
					os.unmarshal<SnapShotPetData>( this.m_oVecPetInfo );
					break;
				default:
					// An unknown tag is skipped by its declared type, so the other lists still
					// decode.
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
			// Throws unless the four lists and any skipped fields together used exactly uSize
			// bytes.
			if( os.position() - oriPos != (int)uSize )
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}


	}

}
