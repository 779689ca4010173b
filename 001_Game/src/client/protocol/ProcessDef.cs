/// <summary>
/// DO NOT MODIFY THIS FILE!
/// </summary>
using System;
using System.Collections.Generic;
using client.protocol;

namespace client.protocol {
public class PtcG2CRes_ServerTime : Protocol{
	public uint m_dwSTime ;
	/// <summary>
	/// Hands the decoded message to Synchronization's server-time handler.
	/// </summary>
	override public void Proccess(){
	  Game.Logic.Synchronization.Instance.OnMsgServerResServerTime(this) ;
	}
	public PtcG2CRes_ServerTime ():base(6046){
	}
	override public Protocol clone() { return new PtcG2CRes_ServerTime() ;}
	override public OctetsStream marshal (OctetsStream os){
			// Each field is written as a tag of key and type code, followed by the value. Key 2
			// with type code 2 matches the 4-byte skip in the reader, so a reader that does not
			// know this key can still step over it.
			os.pushdatatype(2,2);
			os.marshal(m_dwSTime);
			return os;
	}
	override public OctetsStream unmarshal (OctetsStream os , uint uSize){
		// Reads tagged fields until exactly uSize bytes are consumed; the order of fields on the
		// wire does not matter, and a key that appears twice keeps the last value.
		int EndPos = os.position() + (int)uSize;
		while(os.position() < EndPos){
			uint _KeyType = uint.MaxValue;
			byte _DataType = byte.MaxValue;
			os.popdatatype(ref _KeyType, ref _DataType);
			// Unknown keys are skipped by type code: codes 0 to 3 drop 1, 2, 4 or 8 bytes, codes 4
			// to 6 decode and discard a compact integer, and any other code is read as a ushort
			// length followed by that many bytes.
			switch(_KeyType){
				case 2:
					m_dwSTime = os.unmarshal_uint();
					break;
				default:
					switch(_DataType){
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
							ushort size = os.unmarshal_ushort();
							os.pop_data(size);
							break;
					}
					break; 					
			}
		}
	// Throws when the last field runs past the end of the message, for example a 4-byte skip that
	// starts 2 bytes before EndPos.
	if(os.position() != EndPos) { throw new System.Exception("Error Data OR Protocol!");}
	return os;
  }
};
}

namespace client.protocol {
public class PtcG2CRes_ChangeTeag : Protocol{
	public ERelationErrorType m_nResult ;
	override public void Proccess(){
	  // Passes the decoded result to RoleRelation's handler for tag updates.
	  Game.Logic.RoleRelation.Instance.OnMsgServerResUpdateTag(this) ;
	}
	public PtcG2CRes_ChangeTeag ():base(6114){
	}
	override public Protocol clone() { return new PtcG2CRes_ChangeTeag() ;}
	override public OctetsStream marshal (OctetsStream os){
			// The enum goes on the wire as a compact signed int (type code 4) and is cast back on
			// read; a C# cast keeps numbers that ERelationErrorType does not define as raw values.
			os.pushdatatype(1,4);
			int temp_m_nResult = (int)m_nResult;
			os.compact_sint32(temp_m_nResult);
			return os;
	}
	override public OctetsStream unmarshal (OctetsStream os , uint uSize){
		int EndPos = os.position() + (int)uSize;
		while(os.position() < EndPos){
			uint _KeyType = uint.MaxValue;
			byte _DataType = byte.MaxValue;
			os.popdatatype(ref _KeyType, ref _DataType);
			switch(_KeyType){
				case 1:
					int temp_m_nResult = os.uncompact_sint32();
					m_nResult = (ERelationErrorType)temp_m_nResult;
					break;
				default:
					switch(_DataType){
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
							ushort size = os.unmarshal_ushort();
							os.pop_data(size);
							break;
					}
					break; 					
			}
		}
	if(os.position() != EndPos) { throw new System.Exception("Error Data OR Protocol!");}
	return os;
  }
};
}

namespace client.protocol {
public class PtcG2CNtf_PostFriend : Protocol{
	/// <summary>
	/// Created with the message, so unmarshal always has a list to fill.
	/// </summary>
	public  List<RelationInfo> m_oVecRList = new  List<RelationInfo>() ;
	override public void Proccess(){
	  Game.Logic.RoleRelation.Instance.OnMsgServerRecommandPlayer(this) ;
	}
	public PtcG2CNtf_PostFriend ():base(6128){
	}
	override public Protocol clone() { return new PtcG2CNtf_PostFriend() ;}
	override public OctetsStream marshal (OctetsStream os){
			// Type code 7 falls into the length-prefixed branch of the skip switch, so a reader
			// without key 1 can pass over the whole list.
			os.pushdatatype(1,7);
			os.marshal<RelationInfo>(m_oVecRList);
			return os;
	}
	override public OctetsStream unmarshal (OctetsStream os , uint uSize){
		int EndPos = os.position() + (int)uSize;
		while(os.position() < EndPos){
			uint _KeyType = uint.MaxValue;
			byte _DataType = byte.MaxValue;
			os.popdatatype(ref _KeyType, ref _DataType);
			switch(_KeyType){
				case 1:
					os.unmarshal<RelationInfo>(m_oVecRList);
					break;
				default:
					switch(_DataType){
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
							ushort size = os.unmarshal_ushort();
							os.pop_data(size);
							break;
					}
					break; 					
			}
		}
	if(os.position() != EndPos) { throw new System.Exception("Error Data OR Protocol!");}
	return os;
  }
};
}

namespace client.protocol {
public class PtcC2GReq_PetLevelUp : Protocol{
	public uint m_dwPetID ;
	/// <summary>
	/// Client-to-server request; the client does nothing on receipt, so Proccess is empty.
	/// </summary>
	override public void Proccess(){
	}
	public PtcC2GReq_PetLevelUp ():base(1056){
	}
	override public Protocol clone() { return new PtcC2GReq_PetLevelUp() ;}
	override public OctetsStream marshal (OctetsStream os){
			// Sends only m_dwPetID, under key 1 with the 4-byte type code.
			os.pushdatatype(1,2);
			os.marshal(m_dwPetID);
			return os;
	}
	override public OctetsStream unmarshal (OctetsStream os , uint uSize){
		int EndPos = os.position() + (int)uSize;
		while(os.position() < EndPos){
			uint _KeyType = uint.MaxValue;
			byte _DataType = byte.MaxValue;
			os.popdatatype(ref _KeyType, ref _DataType);
			switch(_KeyType){
				case 1:
					m_dwPetID = os.unmarshal_uint();
					break;
				default:
					switch(_DataType){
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
							ushort size = os.unmarshal_ushort();
							os.pop_data(size);
							break;
					}
					break; 					
			}
		}
	if(os.position() != EndPos) { throw new System.Exception("Error Data OR Protocol!");}
	return os;
  }
};
}

namespace client.protocol {
public class PtcC2GReq_GetDropObj : Protocol{
	/// <summary>
	/// Sent under key 1; m_dwMonsterID follows under key 2.
	/// </summary>
	public uint m_dwID ;
	public uint m_dwMonsterID ; // 怪物ID 最后用于获得装备经验
	override public void Proccess(){
	}
	public PtcC2GReq_GetDropObj ():base(1042){
	}
	override public Protocol clone() { return new PtcC2GReq_GetDropObj() ;}
	override public OctetsStream marshal (OctetsStream os){
			// Two fields, both 4-byte unsigned values with type code 2; unmarshal accepts them in
			// either order.
			os.pushdatatype(1,2);
			os.marshal(m_dwID);
			os.pushdatatype(2,2);
			os.marshal(m_dwMonsterID); // 怪物ID 最后用于获得装备经验
			return os;
	}
	override public OctetsStream unmarshal (OctetsStream os , uint uSize){
		int EndPos = os.position() + (int)uSize;
		while(os.position() < EndPos){
			uint _KeyType = uint.MaxValue;
			byte _DataType = byte.MaxValue;
			os.popdatatype(ref _KeyType, ref _DataType);
			switch(_KeyType){
				case 1:
					m_dwID = os.unmarshal_uint();
					break;
				case 2:
					m_dwMonsterID = os.unmarshal_uint(); // 怪物ID 最后用于获得装备经验
					break;
				default:
					switch(_DataType){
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
							ushort size = os.unmarshal_ushort();
							os.pop_data(size);
							break;
					}
					break; 					
			}
		}
	// Same end-of-message check as the other messages: a position that is not exactly EndPos
	// throws.
	if(os.position() != EndPos) { throw new System.Exception("Error Data OR Protocol!");}
	return os;
  }
};
}
