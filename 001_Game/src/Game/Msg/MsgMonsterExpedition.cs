/*
 * Defines wire messages for recruiting and batch-evolving expedition monsters, for reporting that
 * an evolution is over, and for querying an expedition ship's skill list and equipment. Each class
 * is a subclass of MsgMonsterExpedition and sets its message type in its constructor by calling
 * SetMsgType with its own Type constant. Type always equals SubType times 256 plus 15; for recruit
 * info, 44 * 256 + 15 = 11279. Each request with a reply is followed in SubType order by the
 * acknowledgement of the same name, such as 45 and 46 for recruit. Serialize writes fields to a
 * DynamicPacket in a fixed order, and Deserialize reads them back in that same order, so the two
 * must be changed together.
 */
using System;
using System.Collections.Generic;

namespace Game.Msg
{
#region MsgServerAckExpeditionRecruitInfo

	/// <summary>
	/// Carries the recruit pool entries, then a byte count and a ushort cost for each of qualities
	/// 3, 4 and 5. Because the list is written before those six values, a reader must consume the
	/// whole list before it reaches them.
	/// </summary>
	public class MsgServerAckExpeditionRecruitInfo : MsgMonsterExpedition
	{
		protected const byte SubType = 44;
		public const ushort Type = 11279;
		public byte							m_ebtType;
		/// <summary>
		/// Starts empty, so a newly built message can be serialized with no further setup.
		/// Deserialize replaces this list with the one read through the out parameter.
		/// </summary>
		public List<ExpeditionRecruitData>	m_oVecRecuritList			= new List<ExpeditionRecruitData>();
		public byte	 						m_btQuality3DiscountTimes;
		public ushort	 					m_usQuality3RepeatCost;
		public byte	 						m_btQuality4DiscountTimes;
		public ushort	 					m_usQuality4RepeatCost;
		public byte	 						m_btQuality5DiscountTimes;
		public ushort	 					m_usQuality5RepeatCost;

		public MsgServerAckExpeditionRecruitInfo()
		{
			SetMsgType(MsgServerAckExpeditionRecruitInfo.Type);
		}

		public override void Serialize(DynamicPacket packet)
		{
			// This order must match Deserialize field for field. Swapping any two writes, or
			// changing a field between byte and ushort, would misalign every value read after it.
			packet.Write(m_ebtType);
			packet.Write(m_oVecRecuritList);
			packet.Write(m_btQuality3DiscountTimes);
			packet.Write(m_usQuality3RepeatCost);
			packet.Write(m_btQuality4DiscountTimes);
			packet.Write(m_usQuality4RepeatCost);
			packet.Write(m_btQuality5DiscountTimes);
			packet.Write(m_usQuality5RepeatCost);
		}

		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_ebtType);
			packet.Read(out m_oVecRecuritList);
			packet.Read(out m_btQuality3DiscountTimes);
			packet.Read(out m_usQuality3RepeatCost);
			packet.Read(out m_btQuality4DiscountTimes);
			packet.Read(out m_usQuality4RepeatCost);
			packet.Read(out m_btQuality5DiscountTimes);
			packet.Read(out m_usQuality5RepeatCost);
		}
	}
#endregion

#region MsgClientReqExpeditionRecruit

	/// <summary>
	/// Sends a bool followed by two bytes and contains no list, so its body has a fixed size.
	/// </summary>
	public class MsgClientReqExpeditionRecruit : MsgMonsterExpedition
	{
		protected const byte SubType = 45;
		public const ushort Type = 11535;
		public bool	 					m_bRepeat;
		public byte	 					m_btQuality;
		public byte	 					m_ebtType;

		public MsgClientReqExpeditionRecruit()
		{
			SetMsgType(MsgClientReqExpeditionRecruit.Type);
		}

		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_bRepeat);
			packet.Write(m_btQuality);
			packet.Write(m_ebtType);
		}

		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_bRepeat);
			packet.Read(out m_btQuality);
			packet.Read(out m_ebtType);
		}
	}
#endregion

#region MsgServerAckExpeditionRecruit

	public class MsgServerAckExpeditionRecruit : MsgMonsterExpedition
	{
		protected const byte SubType = 46;
		public const ushort Type = 11791;
		/// <summary>
		/// The acknowledgement holds only the list of recruited monsters, and Deserialize replaces
		/// the list as a whole.
		/// </summary>
		public List<ExpeditionMonsterData>	m_oVecRecuritList		= new List<ExpeditionMonsterData>();

		public MsgServerAckExpeditionRecruit()
		{
			SetMsgType(MsgServerAckExpeditionRecruit.Type);
		}

		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_oVecRecuritList);
		}

		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_oVecRecuritList);
		}
	}
#endregion

#region MsgClientReqExpeditionMonsterBatchEvolution

	/// <summary>
	/// Names the master monster by GUID together with its ship and cabin ids, plus a byte for the
	/// slave monster quality. All five fields go out in the order they are declared.
	/// </summary>
	public class MsgClientReqExpeditionMonsterBatchEvolution : MsgMonsterExpedition
	{
		protected const byte SubType = 47;
		public const ushort Type = 12047;
		public byte	 						m_ebtPositionType;
		public ulong 						m_ulMasterGUID;
		public byte	 						m_btShipId;
		public byte	 						m_btMasterCabinId;
		public byte	 						m_btSlaveMonsterQuality;

		public MsgClientReqExpeditionMonsterBatchEvolution()
		{
			SetMsgType(MsgClientReqExpeditionMonsterBatchEvolution.Type);
		}

		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_ebtPositionType);
			packet.Write(m_ulMasterGUID);
			packet.Write(m_btShipId);
			packet.Write(m_btMasterCabinId);
			packet.Write(m_btSlaveMonsterQuality);
		}

		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_ebtPositionType);
			packet.Read(out m_ulMasterGUID);
			packet.Read(out m_btShipId);
			packet.Read(out m_btMasterCabinId);
			packet.Read(out m_btSlaveMonsterQuality);
		}
	}
#endregion

#region MsgServerAckExpeditionMonsterBatchEvolution

	public class MsgServerAckExpeditionMonsterBatchEvolution : MsgMonsterExpedition
	{
		protected const byte SubType = 48;
		public const ushort Type = 12303;
		public bool	 						m_bResult;
		public byte	 						m_ebtPositionType;
		public ulong 						m_ulMasterGUID;
		public byte	 						m_btShipId;
		public byte	 						m_btCabinId;
		public ExpeditionMonsterData		m_stEvoMonster				= new ExpeditionMonsterData();
		public List<ExpeditionMonsterData>	m_oVecMonsterDepositary		= new List<ExpeditionMonsterData>();

		public MsgServerAckExpeditionMonsterBatchEvolution()
		{
			SetMsgType(MsgServerAckExpeditionMonsterBatchEvolution.Type);
		}

		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_bResult);
			packet.Write(m_ebtPositionType);
			packet.Write(m_ulMasterGUID);
			// The evolved monster is written after the master GUID and before the ship and cabin
			// ids, not in the order the fields are declared. Deserialize mirrors this order, so
			// both methods must keep it.
			packet.Write(m_stEvoMonster);
			packet.Write(m_btShipId);
			packet.Write(m_btCabinId);
			packet.Write(m_oVecMonsterDepositary);
		}

		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_bResult);
			packet.Read(out m_ebtPositionType);
			packet.Read(out m_ulMasterGUID);
			// This passes the existing object instead of an out slot, so the call cannot assign a
			// new instance. The field initializer must leave m_stEvoMonster non-null before
			// decoding.
			packet.Read(m_stEvoMonster);
			packet.Read(out m_btShipId);
			packet.Read(out m_btCabinId);
			packet.Read(out m_oVecMonsterDepositary);
		}
	}
#endregion

#region MsgClientNotifyExpeditionEvolutionOver

	/// <summary>
	/// Carries only a ship id byte.
	/// </summary>
	public class MsgClientNotifyExpeditionEvolutionOver : MsgMonsterExpedition
	{
		protected const byte SubType = 49;
		public const ushort Type = 12559;
		public byte	 						m_btShipId;

		public MsgClientNotifyExpeditionEvolutionOver()
		{
			SetMsgType(MsgClientNotifyExpeditionEvolutionOver.Type);
		}

		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_btShipId);
		}

		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_btShipId);
		}
	}
#endregion

#region MsgClientReqExpeditionShipSkillList

	public class MsgClientReqExpeditionShipSkillList : MsgMonsterExpedition
	{
		protected const byte SubType = 50;
		public const ushort Type = 12815;
		public byte	 						m_btShipId;
		public ushort						m_usTaskId;
		public byte							m_btAreaId;

		public MsgClientReqExpeditionShipSkillList()
		{
			SetMsgType(MsgClientReqExpeditionShipSkillList.Type);
		}

		/// <summary>
		/// Writes the ship id, then a two-byte task id, then the area id. Deserialize reads them in
		/// that same order.
		/// </summary>
		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_btShipId);
			packet.Write(m_usTaskId);
			packet.Write(m_btAreaId);
		}

		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_btShipId);
			packet.Read(out m_usTaskId);
			packet.Read(out m_btAreaId);
		}
	}
#endregion

#region MsgServerAckExpeditionShipSkillList

	/// <summary>
	/// Returns only the list of skills, with nothing before or after it.
	/// </summary>
	public class MsgServerAckExpeditionShipSkillList : MsgMonsterExpedition
	{
		protected const byte SubType = 51;
		public const ushort Type = 13071;
		public List<ExpeditionMonsterSkill>		m_oVecSkillList		= new List<ExpeditionMonsterSkill>();

		public MsgServerAckExpeditionShipSkillList()
		{
			SetMsgType(MsgServerAckExpeditionShipSkillList.Type);
		}

		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_oVecSkillList);
		}

		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_oVecSkillList);
		}
	}
#endregion

#region MsgClientReqExpeditionShipEquipInfo

	/// <summary>
	/// Declares no fields and overrides neither Serialize nor Deserialize, so whatever the base
	/// class writes is the whole message. Only its Type sets it apart.
	/// </summary>
	public class MsgClientReqExpeditionShipEquipInfo : MsgMonsterExpedition
	{
		protected const byte SubType = 52;
		public const ushort Type = 13327;

		public MsgClientReqExpeditionShipEquipInfo()
		{
			SetMsgType(MsgClientReqExpeditionShipEquipInfo.Type);
		}
	}
#endregion

#region MsgServerAckExpeditionShipEquipInfo

	public class MsgServerAckExpeditionShipEquipInfo : MsgMonsterExpedition
	{
		protected const byte SubType = 53;
		public const ushort Type = 13583;
		public ExpeditionShipEquipInfo		m_stExpeditionShipData		= new ExpeditionShipEquipInfo();

		public MsgServerAckExpeditionShipEquipInfo()
		{
			SetMsgType(MsgServerAckExpeditionShipEquipInfo.Type);
		}

		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_stExpeditionShipData);
		}

		public override void Deserialize(DynamicPacket packet)
		{
			// As with the evolved monster above, this fills the instance created by the field
			// initializer. Removing that initializer would leave nothing for the read to fill.
			packet.Read(m_stExpeditionShipData);
		}
	}
#endregion
}
