/*
 * The wire form of a fighter record plus its active and passive skill lists, written as three
 * tagged fields with keys 1 to 3 and flag 7 each. decode reads tagged fields until uSize bytes are
 * used. It fills the matching member for keys 1 to 3 and skips any other key by its flag.
 */
using System;
using System.Collections.Generic;
using client.protocol;
using Common;
namespace client.protocol
{
	//================================================================
	//
	//携带技能信息的战斗者
	//
	//================================================================
	public class OnlineArenaFighterPro : Marshal
	{
		public OnlineArenaFighter m_oOnlineArenaFighter = new OnlineArenaFighter();
		public List<SkillData> m_oVecActiveSkill = new List<SkillData>();
		public List<ClientSkillData> m_oVecPassiveSkill = new List<ClientSkillData>();

		public override Marshal clone()
		{
			return new OnlineArenaFighterPro();
		}

		public override OctetsStream encode(OctetsStream os)
		{
			// Flag 7 is one that the default skip branch reads as a ushort length plus that many
			// bytes, so a reader can step over these fields without knowing their keys.
			os.pushdatatype(1,7);
			os.marshal(m_oOnlineArenaFighter);
			os.pushdatatype(2,7);
			os.marshal(m_oVecActiveSkill);
			os.pushdatatype(3,7);
			os.marshal(m_oVecPassiveSkill);
			return os;
		}

		public override OctetsStream decode(OctetsStream os,uint uSize)
		{
			// Known keys are read into the objects created by the field initialisers, so those
			// members must not be null when decode runs.
			int oldpos = os.position();
			while( os.position() - oldpos < uSize)
			{
				uint uKey = uint.MaxValue;
				byte uFlag = byte.MaxValue;
				os.popdatatype(ref uKey,ref uFlag);
				switch ( uKey )
				{
				case 1:
					os.unmarshal(m_oOnlineArenaFighter);
					break;
				case 2:
					os.unmarshal(m_oVecActiveSkill);
					break;
				case 3:
					os.unmarshal(m_oVecPassiveSkill);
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
			// If the bytes consumed differ from uSize, for example when a skipped length runs past
			// the block, decode throws instead of returning a half-read object.
			if( (os.position() - oldpos) != uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}
	}
}
