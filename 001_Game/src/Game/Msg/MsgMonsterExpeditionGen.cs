/*
 * Defines the network messages of the monster expedition feature. Each message is a class with
 * public fields and a fixed wire layout. Every class builds its ushort Type from a shared BaseType
 * of 15 in the low byte and its own one-byte SubType in the high byte, then hands that Type to
 * SetMsgType in its constructor. Serialize writes the fields to a DynamicPacket in a fixed order,
 * and Deserialize reads them back in that same order, so the sending and receiving sides must use
 * identical sequences. Client requests and server acknowledgements or notifications share one
 * numbering space, with SubTypes 1 through 43 each used once.
 */
#pragma warning disable 1591

using System.Collections.Generic;


namespace Game.Msg
{
	/// <summary>
	/// Common parent of every message in this group; all it adds to MsgBase is the BaseType
	/// constant shared by its subclasses.
	/// </summary>
	public class MsgMonsterExpedition : MsgBase
	{
		/// <summary>
		/// Low byte of every Type below; changing it renumbers all 43 messages at once, and both
		/// ends of the connection must agree on the new value.
		/// </summary>
		protected const byte BaseType = 15;
	}


	public class MsgClientReqExpeditionInfo : MsgMonsterExpedition
	{
		/// <summary>
		/// High byte of Type; it must stay unique within the group, because two classes with the
		/// same SubType would produce the same Type.
		/// </summary>
		protected new const byte SubType = 1;
		/// <summary>
		/// Shift binds tighter than |, so this is (SubType&lt;&lt;8) | BaseType: 1*256 = 256, and
		/// 256 | 15 = 271 (0x010F). Any byte SubType fits in ushort, up to 255*256+15 = 65295. Type
		/// &gt;&gt; 8 recovers the SubType, and Type &amp; 0xFF always gives 15.
		/// </summary>
		public new const ushort Type = SubType<<8 | BaseType;


		public MsgClientReqExpeditionInfo()
		{
			// This is the only work the constructor does, and every class in the file repeats it
			// with its own Type constant.
			SetMsgType(Type);
		}


		/// <summary>
		/// Empty on purpose in the sense that the class has no fields, so the message is identified
		/// by its Type alone.
		/// </summary>
		public override void Serialize(DynamicPacket packet)
		{
		}


		/// <summary>
		/// Reads nothing, matching the empty Serialize, so no payload bytes are consumed.
		/// </summary>
		public override void Deserialize(DynamicPacket packet)
		{
		} // func
	}


	public class MsgServerAckExpeditionInfo : MsgMonsterExpedition
	{
		protected new const byte SubType = 2;
		public new const ushort Type = SubType<<8 | BaseType;

		/// <summary>
		/// Declared first but written after the data block; the wire order comes from Serialize,
		/// not from the order of declaration.
		/// </summary>
		public uint m_uiCurTime;
		/// <summary>
		/// Created here because Deserialize passes it to Read without out, so the call cannot
		/// replace the reference; anything decoded has to go into this instance, and a null here
		/// would be handed to Read as null.
		/// </summary>
		public ExpeditionData m_stExpeditionData = new ExpeditionData();


		public MsgServerAckExpeditionInfo()
		{
			SetMsgType(Type);
		}


		public override void Serialize(DynamicPacket packet)
		{
			// Data block first, then time; Deserialize keeps the same order, and swapping either
			// side alone would misread both values.
			packet.Write(m_stExpeditionData);
			packet.Write(m_uiCurTime);
		}


		public override void Deserialize(DynamicPacket packet)
		{
			// No out here, unlike the scalar read below, so the existing object is passed in
			// rather than the field being reassigned.
			packet.Read(m_stExpeditionData);
			packet.Read(out m_uiCurTime);
		} // func
	}


	public class MsgClientReqExpeditionTaskRefresh : MsgMonsterExpedition
	{
		protected new const byte SubType = 3;
		public new const ushort Type = SubType<<8 | BaseType;


		public MsgClientReqExpeditionTaskRefresh()
		{
			SetMsgType(Type);
		}


		public override void Serialize(DynamicPacket packet)
		{
		}


		public override void Deserialize(DynamicPacket packet)
		{
		} // func
	}


	public class MsgServerAckExpeditionTaskRefresh : MsgMonsterExpedition
	{
		protected new const byte SubType = 4;
		public new const ushort Type = SubType<<8 | BaseType;

		public byte m_ebtResult;
		/// <summary>
		/// Starts empty, so a freshly built message serializes an empty list; Deserialize reads it
		/// with out, which reassigns the field, so references to the old list taken before a read
		/// may no longer point at the current one.
		/// </summary>
		public List<uint> m_oVecTaskList = new List<uint>();


		public MsgServerAckExpeditionTaskRefresh()
		{
			SetMsgType(Type);
		}


		public override void Serialize(DynamicPacket packet)
		{
			// The result byte goes ahead of the list, and the reader takes them back in the same
			// order.
			packet.Write(m_ebtResult);
			packet.Write(m_oVecTaskList);
		}


		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_ebtResult);
			packet.Read(out m_oVecTaskList);
		} // func
	}


	public class MsgClientReqExpeditionMonsterEvolution : MsgMonsterExpedition
	{
		protected new const byte SubType = 5;
		public new const ushort Type = SubType<<8 | BaseType;

		/// <summary>
		/// Request for an evolution; all nine fields are always sent, including the spend-money
		/// type when m_bSpendMoney is false.
		/// </summary>
		public byte m_ebtEvolutionType;
		public byte m_ebtPositionType;
		public ulong m_ulMasterGUID;
		public ulong m_ulSlaveGUID;
		public byte m_btShipId;
		public byte m_btMasterCabinId;
		public byte m_btSkillSlot;
		public bool m_bSpendMoney;
		public byte m_ebtSpendMoneyType;


		public MsgClientReqExpeditionMonsterEvolution()
		{
			SetMsgType(Type);
		}


		/// <summary>
		/// Fixed order of nine values: two bytes, two ulongs, three bytes, a bool, then a byte.
		/// Inserting a field means updating Serialize and Deserialize at the same position.
		/// </summary>
		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_ebtEvolutionType);
			packet.Write(m_ebtPositionType);
			packet.Write(m_ulMasterGUID);
			packet.Write(m_ulSlaveGUID);
			packet.Write(m_btShipId);
			packet.Write(m_btMasterCabinId);
			packet.Write(m_btSkillSlot);
			packet.Write(m_bSpendMoney);
			packet.Write(m_ebtSpendMoneyType);
		}


		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_ebtEvolutionType);
			packet.Read(out m_ebtPositionType);
			packet.Read(out m_ulMasterGUID);
			packet.Read(out m_ulSlaveGUID);
			packet.Read(out m_btShipId);
			packet.Read(out m_btMasterCabinId);
			packet.Read(out m_btSkillSlot);
			packet.Read(out m_bSpendMoney);
			packet.Read(out m_ebtSpendMoneyType);
		} // func
	}


	public class MsgServerAckExpeditionMonsterEvolution : MsgMonsterExpedition
	{
		protected new const byte SubType = 6;
		public new const ushort Type = SubType<<8 | BaseType;

		/// <summary>
		/// Reply layout shares the GUIDs and type bytes with the request, but adds a bool result
		/// and the monster data. It drops the skill slot and spend fields, and names the cabin
		/// m_btCabinId rather than m_btMasterCabinId.
		/// </summary>
		public bool m_bResult;
		public byte m_ebtEvolutionType;
		public byte m_ebtPositionType;
		public ulong m_ulMasterGUID;
		public ulong m_ulSlaveGUID;
		public byte m_btShipId;
		public byte m_btCabinId;
		/// <summary>
		/// Created at declaration because it is read without out, for the same reason as the data
		/// block in the info reply.
		/// </summary>
		public ExpeditionMonsterData m_stEvoMonster = new ExpeditionMonsterData();


		public MsgServerAckExpeditionMonsterEvolution()
		{
			SetMsgType(Type);
		}


		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_bResult);
			packet.Write(m_ebtEvolutionType);
			packet.Write(m_ebtPositionType);
			packet.Write(m_ulMasterGUID);
			packet.Write(m_ulSlaveGUID);
			// The monster data sits between the slave GUID and the ship id, unlike the declaration
			// order; Deserialize mirrors this placement.
			packet.Write(m_stEvoMonster);
			packet.Write(m_btShipId);
			packet.Write(m_btCabinId);
		}


		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_bResult);
			packet.Read(out m_ebtEvolutionType);
			packet.Read(out m_ebtPositionType);
			packet.Read(out m_ulMasterGUID);
			packet.Read(out m_ulSlaveGUID);
			// Filled in place rather than reassigned, so the instance created at declaration is
			// the one that holds the decoded monster.
			packet.Read(m_stEvoMonster);
			packet.Read(out m_btShipId);
			packet.Read(out m_btCabinId);
		} // func
	}


	public class MsgClientReqExpeditionBoarding : MsgMonsterExpedition
	{
		protected new const byte SubType = 7;
		public new const ushort Type = SubType<<8 | BaseType;

		/// <summary>
		/// Four fields in the same order as the reply's fields after its result byte.
		/// </summary>
		public byte m_ebtType;
		public ulong m_ulGUID;
		public byte m_btShipId;
		public byte m_btCabinId;


		public MsgClientReqExpeditionBoarding()
		{
			SetMsgType(Type);
		}


		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_ebtType);
			packet.Write(m_ulGUID);
			packet.Write(m_btShipId);
			packet.Write(m_btCabinId);
		}


		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_ebtType);
			packet.Read(out m_ulGUID);
			packet.Read(out m_btShipId);
			packet.Read(out m_btCabinId);
		} // func
	}


	public class MsgServerAckExpeditionBoarding : MsgMonsterExpedition
	{
		protected new const byte SubType = 8;
		public new const ushort Type = SubType<<8 | BaseType;

		/// <summary>
		/// The result byte leads, followed by the same four fields, in the same order, as the
		/// boarding request.
		/// </summary>
		public byte m_ebtResult;
		public byte m_ebtType;
		public ulong m_ulGUID;
		public byte m_btShipId;
		public byte m_btCabinId;


		public MsgServerAckExpeditionBoarding()
		{
			SetMsgType(Type);
		}


		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_ebtResult);
			packet.Write(m_ebtType);
			packet.Write(m_ulGUID);
			packet.Write(m_btShipId);
			packet.Write(m_btCabinId);
		}


		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_ebtResult);
			packet.Read(out m_ebtType);
			packet.Read(out m_ulGUID);
			packet.Read(out m_btShipId);
			packet.Read(out m_btCabinId);
		} // func
	}


	public class MsgClientReqExpeditionExploreReward : MsgMonsterExpedition
	{
		protected new const byte SubType = 9;
		public new const ushort Type = SubType<<8 | BaseType;

		/// <summary>
		/// The only payload is this ship id, one byte, so ids range from 0 to 255.
		/// </summary>
		public byte m_btShipId;


		public MsgClientReqExpeditionExploreReward()
		{
			SetMsgType(Type);
		}


		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_btShipId);
		}


		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_btShipId);
		} // func
	}


	public class MsgServerNotifyExpeditionRewardInfo : MsgMonsterExpedition
	{
		protected new const byte SubType = 10;
		public new const ushort Type = SubType<<8 | BaseType;

		/// <summary>
		/// Whole payload is this list; element encoding is left to the DynamicPacket overload for
		/// ExpeditionClientRewardData.
		/// </summary>
		public List<ExpeditionClientRewardData> m_oVecRewardList = new List<ExpeditionClientRewardData>();


		public MsgServerNotifyExpeditionRewardInfo()
		{
			SetMsgType(Type);
		}


		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_oVecRewardList);
		}


		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_oVecRewardList);
		} // func
	}


	public class MsgClientReqExpeditionTaskBegin : MsgMonsterExpedition
	{
		protected new const byte SubType = 11;
		public new const ushort Type = SubType<<8 | BaseType;

		/// <summary>
		/// Seven fields; m_usTaskId is the only two-byte value, and the rest are single bytes.
		/// </summary>
		public byte m_ebtTaskType;
		public byte m_ebtExploreType;
		public byte m_btShipId;
		public ushort m_usTaskId;
		public byte m_btAreaId;
		public byte m_btBlockId;
		public byte m_btDefiniteTime;


		public MsgClientReqExpeditionTaskBegin()
		{
			SetMsgType(Type);
		}


		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_ebtTaskType);
			packet.Write(m_ebtExploreType);
			packet.Write(m_btShipId);
			packet.Write(m_usTaskId);
			packet.Write(m_btAreaId);
			packet.Write(m_btBlockId);
			packet.Write(m_btDefiniteTime);
		}


		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_ebtTaskType);
			packet.Read(out m_ebtExploreType);
			packet.Read(out m_btShipId);
			packet.Read(out m_usTaskId);
			packet.Read(out m_btAreaId);
			packet.Read(out m_btBlockId);
			packet.Read(out m_btDefiniteTime);
		} // func
	}


	public class MsgServerAckExpeditionTaskBegin : MsgMonsterExpedition
	{
		protected new const byte SubType = 12;
		public new const ushort Type = SubType<<8 | BaseType;

		public byte m_ebtResult;
		public byte m_btShipId;
		public ushort m_usTaskId;
		public byte m_btAreaId;
		public byte m_btBlockId;
		/// <summary>
		/// The reply omits the explore type and definite time of the request, and ends with this
		/// four-byte start time after the block id.
		/// </summary>
		public uint m_uiWorkStartTime;


		public MsgServerAckExpeditionTaskBegin()
		{
			SetMsgType(Type);
		}


		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_ebtResult);
			packet.Write(m_btShipId);
			packet.Write(m_usTaskId);
			packet.Write(m_btAreaId);
			packet.Write(m_btBlockId);
			packet.Write(m_uiWorkStartTime);
		}


		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_ebtResult);
			packet.Read(out m_btShipId);
			packet.Read(out m_usTaskId);
			packet.Read(out m_btAreaId);
			packet.Read(out m_btBlockId);
			packet.Read(out m_uiWorkStartTime);
		} // func
	}


	public class MsgServerNotifyExpeditionRandomEvent : MsgMonsterExpedition
	{
		protected new const byte SubType = 13;
		public new const ushort Type = SubType<<8 | BaseType;

		/// <summary>
		/// Two fields: a type byte followed by a two-byte id.
		/// </summary>
		public byte m_ebtType;
		public ushort m_usID;


		public MsgServerNotifyExpeditionRandomEvent()
		{
			SetMsgType(Type);
		}


		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_ebtType);
			packet.Write(m_usID);
		}


		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_ebtType);
			packet.Read(out m_usID);
		} // func
	}


	public class MsgServerNotifyExpeditionLevelUp : MsgMonsterExpedition
	{
		protected new const byte SubType = 14;
		public new const ushort Type = SubType<<8 | BaseType;

		/// <summary>
		/// Level is a single byte here, 0 to 255, while the monster level message below uses a
		/// ushort, so the two layouts differ in width.
		/// </summary>
		public byte m_btLevel;
		public uint m_uiCurExp;


		public MsgServerNotifyExpeditionLevelUp()
		{
			SetMsgType(Type);
		}


		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_btLevel);
			packet.Write(m_uiCurExp);
		}


		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_btLevel);
			packet.Read(out m_uiCurExp);
		} // func
	}


	public class MsgServerNotifyExpeditionMonsterLevelUp : MsgMonsterExpedition
	{
		protected new const byte SubType = 15;
		public new const ushort Type = SubType<<8 | BaseType;

		public ulong m_ulGUID;
		/// <summary>
		/// Two bytes wide, between the eight-byte GUID and the four-byte experience value.
		/// </summary>
		public ushort m_usLevel;
		public uint m_uiCurExp;


		public MsgServerNotifyExpeditionMonsterLevelUp()
		{
			SetMsgType(Type);
		}


		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_ulGUID);
			packet.Write(m_usLevel);
			packet.Write(m_uiCurExp);
		}


		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_ulGUID);
			packet.Read(out m_usLevel);
			packet.Read(out m_uiCurExp);
		} // func
	}


	public class MsgClientReqExpeditionExchangePosition : MsgMonsterExpedition
	{
		protected new const byte SubType = 16;
		public new const ushort Type = SubType<<8 | BaseType;

		/// <summary>
		/// Two GUIDs and three byte ids, written in declaration order; the reply class uses exactly
		/// the same six fields and order.
		/// </summary>
		public byte m_ebtType;
		public ulong m_ulGUID1;
		public ulong m_ulGUID2;
		public byte m_btShipId;
		public byte m_btCabinId1;
		public byte m_btCabinId2;


		public MsgClientReqExpeditionExchangePosition()
		{
			SetMsgType(Type);
		}


		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_ebtType);
			packet.Write(m_ulGUID1);
			packet.Write(m_ulGUID2);
			packet.Write(m_btShipId);
			packet.Write(m_btCabinId1);
			packet.Write(m_btCabinId2);
		}


		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_ebtType);
			packet.Read(out m_ulGUID1);
			packet.Read(out m_ulGUID2);
			packet.Read(out m_btShipId);
			packet.Read(out m_btCabinId1);
			packet.Read(out m_btCabinId2);
		} // func
	}


	public class MsgServerAckExpeditionExchangePosition : MsgMonsterExpedition
	{
		protected new const byte SubType = 17;
		public new const ushort Type = SubType<<8 | BaseType;

		/// <summary>
		/// Same layout as the exchange request, with no result byte.
		/// </summary>
		public byte m_ebtType;
		public ulong m_ulGUID1;
		public ulong m_ulGUID2;
		public byte m_btShipId;
		public byte m_btCabinId1;
		public byte m_btCabinId2;


		public MsgServerAckExpeditionExchangePosition()
		{
			SetMsgType(Type);
		}


		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_ebtType);
			packet.Write(m_ulGUID1);
			packet.Write(m_ulGUID2);
			packet.Write(m_btShipId);
			packet.Write(m_btCabinId1);
			packet.Write(m_btCabinId2);
		}


		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_ebtType);
			packet.Read(out m_ulGUID1);
			packet.Read(out m_ulGUID2);
			packet.Read(out m_btShipId);
			packet.Read(out m_btCabinId1);
			packet.Read(out m_btCabinId2);
		} // func
	}


	public class MsgServerNotifyExpeditionAddMonster : MsgMonsterExpedition
	{
		protected new const byte SubType = 18;
		public new const ushort Type = SubType<<8 | BaseType;

		/// <summary>
		/// Read without out, so this declared instance receives the decoded monster.
		/// </summary>
		public ExpeditionMonsterData m_stMonster = new ExpeditionMonsterData();


		public MsgServerNotifyExpeditionAddMonster()
		{
			SetMsgType(Type);
		}


		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_stMonster);
		}


		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(m_stMonster);
		} // func
	}


	public class MsgServerNotifyExpeditionDelMonster : MsgMonsterExpedition
	{
		protected new const byte SubType = 19;
		public new const ushort Type = SubType<<8 | BaseType;

		/// <summary>
		/// The result byte precedes the GUID of the monster.
		/// </summary>
		public byte m_ebtResult;
		public ulong m_ulGUID;


		public MsgServerNotifyExpeditionDelMonster()
		{
			SetMsgType(Type);
		}


		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_ebtResult);
			packet.Write(m_ulGUID);
		}


		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_ebtResult);
			packet.Read(out m_ulGUID);
		} // func
	}


	public class MsgServerNotifyExpeditionTaskComplete : MsgMonsterExpedition
	{
		protected new const byte SubType = 20;
		public new const ushort Type = SubType<<8 | BaseType;

		/// <summary>
		/// Ship id then task id, one byte and two bytes.
		/// </summary>
		public byte m_btShipId;
		public ushort m_usTaskId;


		public MsgServerNotifyExpeditionTaskComplete()
		{
			SetMsgType(Type);
		}


		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_btShipId);
			packet.Write(m_usTaskId);
		}


		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_btShipId);
			packet.Read(out m_usTaskId);
		} // func
	}


	public class MsgServerNotifyExpeditionAddExp : MsgMonsterExpedition
	{
		protected new const byte SubType = 21;
		public new const ushort Type = SubType<<8 | BaseType;

		/// <summary>
		/// Single four-byte value, so the amount is limited to 0 through 4294967295.
		/// </summary>
		public uint m_uiAddExp;


		public MsgServerNotifyExpeditionAddExp()
		{
			SetMsgType(Type);
		}


		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_uiAddExp);
		}


		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_uiAddExp);
		} // func
	}


	public class MsgServerNotifyExpeditionMonsterAddExp : MsgMonsterExpedition
	{
		protected new const byte SubType = 22;
		public new const ushort Type = SubType<<8 | BaseType;

		/// <summary>
		/// GUID first, then amount; the GUID-less variant above carries only the amount.
		/// </summary>
		public ulong m_ulGUID;
		public uint m_uiAddExp;


		public MsgServerNotifyExpeditionMonsterAddExp()
		{
			SetMsgType(Type);
		}


		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_ulGUID);
			packet.Write(m_uiAddExp);
		}


		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_ulGUID);
			packet.Read(out m_uiAddExp);
		} // func
	}


	public class MsgServerNotifyExpeditionActionPointChange : MsgMonsterExpedition
	{
		protected new const byte SubType = 23;
		public new const ushort Type = SubType<<8 | BaseType;

		/// <summary>
		/// One byte, so the value sent is limited to 0 through 255.
		/// </summary>
		public byte m_btCurActionPoint;


		public MsgServerNotifyExpeditionActionPointChange()
		{
			SetMsgType(Type);
		}


		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_btCurActionPoint);
		}


		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_btCurActionPoint);
		} // func
	}


	public class MsgServerNotifyExpeditionAddOneShip : MsgMonsterExpedition
	{
		protected new const byte SubType = 24;
		public new const ushort Type = SubType<<8 | BaseType;

		/// <summary>
		/// Created at declaration for the in-place read in Deserialize.
		/// </summary>
		public ExpeditionShipData m_stShip = new ExpeditionShipData();


		public MsgServerNotifyExpeditionAddOneShip()
		{
			SetMsgType(Type);
		}


		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_stShip);
		}


		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(m_stShip);
		} // func
	}


	public class MsgServerNotifyExpeditionAddOneCabin : MsgMonsterExpedition
	{
		protected new const byte SubType = 25;
		public new const ushort Type = SubType<<8 | BaseType;

		/// <summary>
		/// Ship id then cabin id, both single bytes.
		/// </summary>
		public byte m_btShipId;
		public byte m_btCabinId;


		public MsgServerNotifyExpeditionAddOneCabin()
		{
			SetMsgType(Type);
		}


		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_btShipId);
			packet.Write(m_btCabinId);
		}


		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_btShipId);
			packet.Read(out m_btCabinId);
		} // func
	}


	public class MsgServerNotifyExpeditionShipToArea : MsgMonsterExpedition
	{
		protected new const byte SubType = 26;
		public new const ushort Type = SubType<<8 | BaseType;

		/// <summary>
		/// Three single-byte ids in ship, area, block order.
		/// </summary>
		public byte m_btShipId;
		public byte m_btAreaId;
		public byte m_btBlockId;


		public MsgServerNotifyExpeditionShipToArea()
		{
			SetMsgType(Type);
		}


		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_btShipId);
			packet.Write(m_btAreaId);
			packet.Write(m_btBlockId);
		}


		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_btShipId);
			packet.Read(out m_btAreaId);
			packet.Read(out m_btBlockId);
		} // func
	}


	public class MsgServerNotifyExpeditionAreaIsExplored : MsgMonsterExpedition
	{
		protected new const byte SubType = 27;
		public new const ushort Type = SubType<<8 | BaseType;

		public byte m_btAreaId;
		/// <summary>
		/// Area id followed by one byte of area data, whose meaning is not set here.
		/// </summary>
		public byte m_btAreaData;


		public MsgServerNotifyExpeditionAreaIsExplored()
		{
			SetMsgType(Type);
		}


		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_btAreaId);
			packet.Write(m_btAreaData);
		}


		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_btAreaId);
			packet.Read(out m_btAreaData);
		} // func
	}


	public class MsgServerNotifyExpeditionRefreshShipProperty : MsgMonsterExpedition
	{
		protected new const byte SubType = 28;
		public new const ushort Type = SubType<<8 | BaseType;

		/// <summary>
		/// Same four fields in the same order as MsgServerAckShipProperty, so both decode identical
		/// bytes the same way.
		/// </summary>
		public byte m_btShipId;
		public ushort m_usCombat;
		public ushort m_usExplore;
		public ushort m_usWisdom;


		public MsgServerNotifyExpeditionRefreshShipProperty()
		{
			SetMsgType(Type);
		}


		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_btShipId);
			packet.Write(m_usCombat);
			packet.Write(m_usExplore);
			packet.Write(m_usWisdom);
		}


		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_btShipId);
			packet.Read(out m_usCombat);
			packet.Read(out m_usExplore);
			packet.Read(out m_usWisdom);
		} // func
	}


	public class MsgClientReqExpeditionDeleteMonster : MsgMonsterExpedition
	{
		protected new const byte SubType = 29;
		public new const ushort Type = SubType<<8 | BaseType;

		/// <summary>
		/// GUID leads here, unlike most requests that start with a type byte; the position, ship
		/// and m_btCarbinId follow.
		/// </summary>
		public ulong m_ulGUID;
		public byte m_ebtPosition;
		public byte m_btShipId;
		public byte m_btCarbinId;


		public MsgClientReqExpeditionDeleteMonster()
		{
			SetMsgType(Type);
		}


		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_ulGUID);
			packet.Write(m_ebtPosition);
			packet.Write(m_btShipId);
			packet.Write(m_btCarbinId);
		}


		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_ulGUID);
			packet.Read(out m_ebtPosition);
			packet.Read(out m_btShipId);
			packet.Read(out m_btCarbinId);
		} // func
	}


	public class MsgClientReqExpeditionLockMonster : MsgMonsterExpedition
	{
		protected new const byte SubType = 30;
		public new const ushort Type = SubType<<8 | BaseType;

		public ulong m_ulGUID;
		public byte m_ebtPosition;
		/// <summary>
		/// The lock request matches the delete request except for this extra byte, placed between
		/// position and ship id.
		/// </summary>
		public byte m_ebtType;
		public byte m_btShipId;
		public byte m_btCarbinId;


		public MsgClientReqExpeditionLockMonster()
		{
			SetMsgType(Type);
		}


		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_ulGUID);
			packet.Write(m_ebtPosition);
			packet.Write(m_ebtType);
			packet.Write(m_btShipId);
			packet.Write(m_btCarbinId);
		}


		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_ulGUID);
			packet.Read(out m_ebtPosition);
			packet.Read(out m_ebtType);
			packet.Read(out m_btShipId);
			packet.Read(out m_btCarbinId);
		} // func
	}


	public class MsgServerAckExpeditionLockMonster : MsgMonsterExpedition
	{
		protected new const byte SubType = 31;
		public new const ushort Type = SubType<<8 | BaseType;

		/// <summary>
		/// The reply carries the result, GUID and lock type, but no position, ship or cabin.
		/// </summary>
		public byte m_ebtResult;
		public ulong m_ulGUID;
		public byte m_ebtType;


		public MsgServerAckExpeditionLockMonster()
		{
			SetMsgType(Type);
		}


		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_ebtResult);
			packet.Write(m_ulGUID);
			packet.Write(m_ebtType);
		}


		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_ebtResult);
			packet.Read(out m_ulGUID);
			packet.Read(out m_ebtType);
		} // func
	}


	public class MsgServerNotifyExpeditionMonsterSkillList : MsgMonsterExpedition
	{
		protected new const byte SubType = 32;
		public new const ushort Type = SubType<<8 | BaseType;

		public ulong m_ulGUID;
		public byte m_ebtPosition;
		public byte m_btShipId;
		public byte m_btCarbinId;
		/// <summary>
		/// The skill list is written last, after the four fixed fields, and read with out, which
		/// reassigns the field.
		/// </summary>
		public List<ExpeditionMonsterSkill> m_oVecSkillList = new List<ExpeditionMonsterSkill>();


		public MsgServerNotifyExpeditionMonsterSkillList()
		{
			SetMsgType(Type);
		}


		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_ulGUID);
			packet.Write(m_ebtPosition);
			packet.Write(m_btShipId);
			packet.Write(m_btCarbinId);
			packet.Write(m_oVecSkillList);
		}


		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_ulGUID);
			packet.Read(out m_ebtPosition);
			packet.Read(out m_btShipId);
			packet.Read(out m_btCarbinId);
			packet.Read(out m_oVecSkillList);
		} // func
	}


	/// <summary>
	/// Defines no Serialize or Deserialize override, so whatever MsgBase provides is used, unlike
	/// SubTypes 1 and 3, which override with empty bodies.
	/// </summary>
	public class MsgClientReqExpeditionEventAward : MsgMonsterExpedition
	{
		protected new const byte SubType = 33;
		public new const ushort Type = SubType<<8 | BaseType;


		public MsgClientReqExpeditionEventAward()
		{
			SetMsgType(Type);
		}
	}


	public class MsgServerAckExpeditionEventAward : MsgMonsterExpedition
	{
		protected new const byte SubType = 34;
		public new const ushort Type = SubType<<8 | BaseType;

		/// <summary>
		/// The whole payload is this one result byte.
		/// </summary>
		public byte m_ebtResult;


		public MsgServerAckExpeditionEventAward()
		{
			SetMsgType(Type);
		}


		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_ebtResult);
		}


		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_ebtResult);
		} // func
	}


	public class MsgServerNotifyExpeditionShipDefiniteTime : MsgMonsterExpedition
	{
		protected new const byte SubType = 35;
		public new const ushort Type = SubType<<8 | BaseType;

		public byte m_btShipId;
		/// <summary>
		/// Start time sits between the ship id and the definite-time byte, and the reader takes
		/// them in the same order.
		/// </summary>
		public uint m_uiWorkStartTime;
		public byte m_btDefiniteTime;


		public MsgServerNotifyExpeditionShipDefiniteTime()
		{
			SetMsgType(Type);
		}


		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_btShipId);
			packet.Write(m_uiWorkStartTime);
			packet.Write(m_btDefiniteTime);
		}


		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_btShipId);
			packet.Read(out m_uiWorkStartTime);
			packet.Read(out m_btDefiniteTime);
		} // func
	}


	public class MsgServerNotifyExpeditionButtonFlash : MsgMonsterExpedition
	{
		protected new const byte SubType = 36;
		public new const ushort Type = SubType<<8 | BaseType;

		public byte m_ebtType;
		public byte m_btRecruitNum;
		/// <summary>
		/// Written between the type byte and m_btRecruitNum even though it is declared after both;
		/// Deserialize follows the same middle placement.
		/// </summary>
		public List<byte> m_oVecShipList = new List<byte>();


		public MsgServerNotifyExpeditionButtonFlash()
		{
			SetMsgType(Type);
		}


		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_ebtType);
			packet.Write(m_oVecShipList);
			packet.Write(m_btRecruitNum);
		}


		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_ebtType);
			packet.Read(out m_oVecShipList);
			packet.Read(out m_btRecruitNum);
		} // func
	}


	public class MsgClientReqShipProperty : MsgMonsterExpedition
	{
		protected new const byte SubType = 37;
		public new const ushort Type = SubType<<8 | BaseType;

		/// <summary>
		/// Ship id, task id and area id; the ack that follows carries the three ushort properties
		/// instead.
		/// </summary>
		public byte m_btShipId;
		public ushort m_usTaskId;
		public byte m_btAreaId;


		public MsgClientReqShipProperty()
		{
			SetMsgType(Type);
		}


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
		} // func
	}


	public class MsgServerAckShipProperty : MsgMonsterExpedition
	{
		protected new const byte SubType = 38;
		public new const ushort Type = SubType<<8 | BaseType;

		/// <summary>
		/// Same field list and order as MsgServerNotifyExpeditionRefreshShipProperty, with each
		/// property limited to 0 through 65535.
		/// </summary>
		public byte m_btShipId;
		public ushort m_usCombat;
		public ushort m_usExplore;
		public ushort m_usWisdom;


		public MsgServerAckShipProperty()
		{
			SetMsgType(Type);
		}


		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_btShipId);
			packet.Write(m_usCombat);
			packet.Write(m_usExplore);
			packet.Write(m_usWisdom);
		}


		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_btShipId);
			packet.Read(out m_usCombat);
			packet.Read(out m_usExplore);
			packet.Read(out m_usWisdom);
		} // func
	}


	/// <summary>
	/// Like the event award request, it has no overrides and relies on MsgBase for its payload
	/// handling.
	/// </summary>
	public class MsgClientReqExpeditionTaskAward : MsgMonsterExpedition
	{
		protected new const byte SubType = 39;
		public new const ushort Type = SubType<<8 | BaseType;


		public MsgClientReqExpeditionTaskAward()
		{
			SetMsgType(Type);
		}
	}


	public class MsgServerAckExpeditionTaskAward : MsgMonsterExpedition
	{
		protected new const byte SubType = 40;
		public new const ushort Type = SubType<<8 | BaseType;

		public byte m_btShipId;
		/// <summary>
		/// Two bytes, so the remaining time sent is at most 65535.
		/// </summary>
		public ushort m_usRemainTime;


		public MsgServerAckExpeditionTaskAward()
		{
			SetMsgType(Type);
		}


		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_btShipId);
			packet.Write(m_usRemainTime);
		}


		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_btShipId);
			packet.Read(out m_usRemainTime);
		} // func
	}


	public class MsgServerNotifyExpeditionOpen : MsgMonsterExpedition
	{
		protected new const byte SubType = 41;
		public new const ushort Type = SubType<<8 | BaseType;

		/// <summary>
		/// Single byte, the only field of this message.
		/// </summary>
		public byte m_ebtOpenType;


		public MsgServerNotifyExpeditionOpen()
		{
			SetMsgType(Type);
		}


		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_ebtOpenType);
		}


		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_ebtOpenType);
		} // func
	}


	public class MsgClientReqExpeditionAddOneCabin : MsgMonsterExpedition
	{
		protected new const byte SubType = 42;
		public new const ushort Type = SubType<<8 | BaseType;

		/// <summary>
		/// One byte naming the ship; the notification with SubType 25 carries both ship and cabin
		/// ids.
		/// </summary>
		public byte m_btShipId;


		public MsgClientReqExpeditionAddOneCabin()
		{
			SetMsgType(Type);
		}


		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_btShipId);
		}


		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_btShipId);
		} // func
	}


	public class MsgClientReqExpeditionRecruitInfo : MsgMonsterExpedition
	{
		protected new const byte SubType = 43;
		public new const ushort Type = SubType<<8 | BaseType;

		/// <summary>
		/// Single type byte, written and read alone.
		/// </summary>
		public byte m_ebtType;


		public MsgClientReqExpeditionRecruitInfo()
		{
			SetMsgType(Type);
		}


		public override void Serialize(DynamicPacket packet)
		{
			packet.Write(m_ebtType);
		}


		public override void Deserialize(DynamicPacket packet)
		{
			packet.Read(out m_ebtType);
		} // func
	}
} // namespace
