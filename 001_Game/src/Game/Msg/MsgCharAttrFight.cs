/*
 * Defines the wire layout of the character-attribute combat messages and one auction query, each a
 * class deriving from MsgCharAttr or MsgAuction. Every constructor stamps the instance with its
 * Type through SetMsgType. Serialize pushes the fields onto a DynamicPacket in a fixed order, and
 * Deserialize pulls them back in exactly that order, so both methods of a class must list the same
 * fields with the same types in the same sequence. Each Type puts the SubType in its high byte.
 * For the MsgCharAttr classes the low byte is always 7 (18 * 256 + 7 = 4615); for the auction
 * query it is BaseType 18 (1 * 256 + 18 = 274).
 */
using System;
using System.Collections.Generic;


#region MsgCharAttrFight
namespace Game.Msg
{
    /// <summary>
    /// Death notice whose Type 4615 is SubType 18 in the high byte over a low byte of 7; the
    /// payload is killer ID, killer name, death type, lost money, relive gold and relive time.
    /// </summary>
    public class MsgServerAckUserDeath : MsgCharAttr
    {
        protected const byte SubType = 18;
        public const ushort Type = 4615;

        /// <summary>
        /// Starts as an empty string rather than null, so a message that is sent before a killer
        /// name is assigned still has a string to write.
        /// </summary>
        public string m_strKillerName = string.Empty;
        public uint m_uiKillerID;
        public byte m_ebtDeathType;
        public uint m_uiLostMoney;
        public uint m_uiReliveGold;
        public ushort m_usReliveTime;

        public MsgServerAckUserDeath()
        {
            SetMsgType(MsgServerAckUserDeath.Type);
        }
        public override void Serialize(DynamicPacket packet)
        {
            // The ID goes on the wire before the name even though the fields are declared the
            // other way round; only the packet order counts, and Deserialize follows it.
            packet.Write(m_uiKillerID);
            packet.Write(m_strKillerName);
            packet.Write(m_ebtDeathType);
            packet.Write(m_uiLostMoney);
            packet.Write(m_uiReliveGold);
            packet.Write(m_usReliveTime);

        }
        public override void Deserialize (DynamicPacket packet )
        {
            // Reads mirror the writes one for one; if a field is added, dropped or retyped in only
            // one of the two methods, every later field is read from the wrong bytes.
            packet.Read( out m_uiKillerID );
            packet.Read(out m_strKillerName);
            packet.Read( out m_ebtDeathType );
            packet.Read(out m_uiLostMoney);
            packet.Read(out m_uiReliveGold);
            packet.Read(out m_usReliveTime);
        }

    }

    /// <summary>
    /// Payload is a single byte; Type 4871 follows the same packing, 19 * 256 + 7.
    /// </summary>
    public class MsgClientReqUserRelive : MsgCharAttr
    {
        protected const byte SubType = 19;
        public const ushort Type = 4871;

        public byte m_ebtReliveType;

        public MsgClientReqUserRelive()
        {
            SetMsgType(MsgClientReqUserRelive.Type);
        }
        public override void Serialize(DynamicPacket packet)
        {
            // Written as a raw byte, so whatever values the relive type takes must fit in 0 to
            // 255.
            packet.Write(m_ebtReliveType);
        }
        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ebtReliveType);
        }
    }

    /// <summary>
    /// Layout is a uint character ID, a byte state and a ushort value, in that order on both sides.
    /// </summary>
    public class MsgServerChangeKillState : MsgCharAttr
    {
        protected const byte SubType = 20;
        public const ushort Type = 5127;

        public uint m_uiCharID;
        public byte m_ebtKillState;
        public ushort m_usKillValue;

        public MsgServerChangeKillState()
        {
            SetMsgType(MsgServerChangeKillState.Type);
        }
        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiCharID);
            packet.Write(m_ebtKillState);
            packet.Write(m_usKillValue);
        }
        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiCharID);
            packet.Read(out m_ebtKillState);
            packet.Read(out m_usKillValue);
        }
    }

    /// <summary>
    /// Has exactly the same one-bool layout as MsgServerSetPkProtect; only Type 5383 versus 5639
    /// tells the two apart on the wire.
    /// </summary>
    public class MsgClientSetPkProtect : MsgCharAttr
    {
        protected const byte SubType = 21;
        public const ushort Type = 5383;

        public bool m_bPkProtect;

        public MsgClientSetPkProtect()
        {
            SetMsgType(MsgClientSetPkProtect.Type);

        }
        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_bPkProtect);

        }
        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_bPkProtect);
        }
    }

    /// <summary>
    /// Same payload as MsgClientSetPkProtect but with SubType 22, so Type is 22 * 256 + 7 = 5639.
    /// </summary>
    public class MsgServerSetPkProtect : MsgCharAttr
    {
        protected const byte SubType = 22;
        public const ushort Type = 5639;

        public bool m_bPkProtect;

        public MsgServerSetPkProtect()
        {
            SetMsgType(MsgServerSetPkProtect.Type);

        }
        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_bPkProtect);

        }
        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_bPkProtect);
        }
    }


    /// <summary>
    /// Carries one unsigned power total; Type 5895 is SubType 23 packed over the low byte 7.
    /// </summary>
    public class MsgServerNotifyFighterPower : MsgCharAttr
    {
        protected const byte SubType = 23;
        public const ushort Type = 5895;

        public uint m_uiPowerValue;

        public MsgServerNotifyFighterPower()
        {
            SetMsgType(MsgServerNotifyFighterPower.Type);
        }
        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiPowerValue);
        }
        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiPowerValue);
        }
    }

    public class MsgServerNotifyHpChange : MsgCharAttr
    {
        protected const byte SubType = 24;
        public const ushort Type = 6151;

        /// <summary>
        /// Names the character the change applies to, so one message type serves any character ID
        /// and not only the receiver's own.
        /// </summary>
        public uint m_uiCharID;
        public uint m_uiCurHp;
        /// <summary>
        /// Signed, unlike the unsigned current HP beside it, so the field can carry negative
        /// amounts.
        /// </summary>
        public int m_iHurt;
        /// <summary>
        /// Defaults to 0, so a sender that never sets a reason still writes a defined byte in the
        /// last slot.
        /// </summary>
        public byte m_btReason = 0;

        public MsgServerNotifyHpChange()
        {
            SetMsgType(MsgServerNotifyHpChange.Type);
        }
        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiCharID);
            packet.Write(m_uiCurHp);
            packet.Write(m_iHurt);
            packet.Write(m_btReason);
        }
        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiCharID);
            packet.Read(out m_uiCurHp);
            packet.Read(out m_iHurt);
            packet.Read(out m_btReason);
        }
    }

    /// <summary>
    /// Payload is a uint fighter ID followed by a one-byte faction ID.
    /// </summary>
    public class MsgServerNotifyFighterChangeFaction : MsgCharAttr
    {
        protected const byte SubType = 25;
        public const ushort Type = 6407;

        public uint m_uiFighterId;
        public byte m_btFactionId;

        public MsgServerNotifyFighterChangeFaction()
        {
            SetMsgType(MsgServerNotifyFighterChangeFaction.Type);
        }
        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiFighterId);
            packet.Write(m_btFactionId);
        }
        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiFighterId);
            packet.Read(out m_btFactionId);
        }

    }

    /// <summary>
    /// Both methods are empty, so the message is only its Type, 6663; nothing is read or written
    /// after it.
    /// </summary>
    public class MsgClientRefreshCharData : MsgCharAttr
    {
        protected const byte SubType = 26;
        public const ushort Type = 6663;

        public MsgClientRefreshCharData()
        {
            SetMsgType(MsgClientRefreshCharData.Type);
        }
        public override void Serialize(DynamicPacket packet)
        {
        }
        public override void Deserialize(DynamicPacket packet)
        {
        }
    }

    /// <summary>
    /// Full attribute snapshot: twenty-five ints, then a uint, a ulong, a byte and three more
    /// uints, all in one fixed sequence.
    /// </summary>
    public class MsgServerRefreshCharData : MsgCharAttr
    {
        protected const byte SubType = 27;
        public const ushort Type = 6919;

        public int m_iHP;
        public int m_iMP;
        public int m_iMaxHP;
        public int m_iMaxMP;
        public int m_iHitOdds;
        public int m_iDodge;
        public int m_iStrength;
        public int m_iConstitution;
        public int m_iAgility;
        public int m_iIntelligence;
        public int m_iEnergy;
        public int m_iCriticalOdds;
        public int m_iCriticalOddsSub;
        public int m_iPhysicsAttack;
        public int m_iMagicAttack;
        public int m_iFireAttack;
        public int m_iFrostAttack;
        public int m_iDarkAttack;
        public int m_iPhysicsDef;
        public int m_iMagicDef;
        public int m_iElemDef;
        public int m_iResistancePhysics;
        public int m_iResistanceMagic;
        public int m_iRaceHurt;
        public int m_iRaceDef;
        /// <summary>
        /// From here on, the field widths vary, so the declared type of each field sets how many
        /// bytes it takes on the wire.
        /// </summary>
        public uint m_uiPowerValue;
        public ulong m_ulSkillExp;
        public byte m_btPhysicalPoint;
        public uint m_uiPersonKillCount;
        public uint m_uiFriendHelpPoint;
        public uint m_uiSoulEnergy;

        public MsgServerRefreshCharData()
        {
            SetMsgType(MsgServerRefreshCharData.Type);
        }
        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_iHP);
            packet.Write(m_iMP);
            packet.Write(m_iMaxHP);
            packet.Write(m_iMaxMP);
            packet.Write(m_iHitOdds);
            packet.Write(m_iDodge);
            packet.Write(m_iStrength);
            packet.Write(m_iConstitution);
            packet.Write(m_iAgility);
            packet.Write(m_iIntelligence);
            packet.Write(m_iEnergy);
            packet.Write(m_iCriticalOdds);
            packet.Write(m_iCriticalOddsSub);
            packet.Write(m_iPhysicsAttack);
            packet.Write(m_iMagicAttack);
            packet.Write(m_iFireAttack);
            packet.Write(m_iFrostAttack);
            packet.Write(m_iDarkAttack);
            packet.Write(m_iPhysicsDef);
            packet.Write(m_iMagicDef);
            packet.Write(m_iElemDef);
            packet.Write(m_iResistancePhysics);
            packet.Write(m_iResistanceMagic);
            packet.Write(m_iRaceHurt);
            packet.Write(m_iRaceDef);
            packet.Write(m_uiPowerValue);
            // The 8-byte ulong is followed by a single byte; changing either width shifts the
            // three uints that come after them.
            packet.Write(m_ulSkillExp);
            packet.Write(m_btPhysicalPoint);
            packet.Write(m_uiPersonKillCount);
            packet.Write(m_uiFriendHelpPoint);
            packet.Write(m_uiSoulEnergy);
        }
        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_iHP);
            packet.Read(out m_iMP);
            packet.Read(out m_iMaxHP);
            packet.Read(out m_iMaxMP);
            packet.Read(out m_iHitOdds);
            packet.Read(out m_iDodge);
            packet.Read(out m_iStrength);
            packet.Read(out m_iConstitution);
            packet.Read(out m_iAgility);
            packet.Read(out m_iIntelligence);
            packet.Read(out m_iEnergy);
            packet.Read(out m_iCriticalOdds);
            packet.Read(out m_iCriticalOddsSub);
            packet.Read(out m_iPhysicsAttack);
            packet.Read(out m_iMagicAttack);
            packet.Read(out m_iFireAttack);
            packet.Read(out m_iFrostAttack);
            packet.Read(out m_iDarkAttack);
            packet.Read(out m_iPhysicsDef);
            packet.Read(out m_iMagicDef);
            packet.Read(out m_iElemDef);
            packet.Read(out m_iResistancePhysics);
            packet.Read(out m_iResistanceMagic);
            packet.Read(out m_iRaceHurt);
            packet.Read(out m_iRaceDef);
            packet.Read(out m_uiPowerValue);
            // Must read a ulong and then a byte, as Serialize wrote them, or the last three uints
            // come out misaligned.
            packet.Read(out m_ulSkillExp);
            packet.Read(out m_btPhysicalPoint);
            packet.Read(out m_uiPersonKillCount);
            packet.Read(out m_uiFriendHelpPoint);
            packet.Read(out m_uiSoulEnergy);
        }
    }
    /// <summary>
    /// Payload is one uint ID; Type 7175 is SubType 28 times 256 plus 7.
    /// </summary>
    public class MsgServerAddPkTarget : MsgCharAttr
    {
        protected const byte SubType = 28;
        public const ushort Type = 7175;

        public uint m_uiMonsterID;

        public MsgServerAddPkTarget()
        {
            SetMsgType(MsgServerAddPkTarget.Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiMonsterID);
        }
        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiMonsterID);
        }
    }
    /// <summary>
    /// Like MsgClientRefreshCharData, this has empty Serialize and Deserialize bodies, so only Type
    /// 7431 identifies it.
    /// </summary>
    public class MsgClientReqFighterPower : MsgCharAttr
    {
        protected const byte SubType = 29;
        public const ushort Type = 7431;

        public MsgClientReqFighterPower()
        {
            SetMsgType(MsgClientReqFighterPower.Type);
        }
        public override void Serialize(DynamicPacket packet)
        {
        }
        public override void Deserialize(DynamicPacket packet)
        {
        }
    }
    /// <summary>
    /// Sends a signed change next to an unsigned total; the int comes first on the wire, then the
    /// uint.
    /// </summary>
    public class MsgServerFighterPowerChange : MsgCharAttr
    {
        protected const byte SubType = 30;
        public const ushort Type = 7687;

        public int m_iChangeValue;
        public uint m_uiPowerValue;

        public MsgServerFighterPowerChange()
        {
            SetMsgType(MsgServerFighterPowerChange.Type);
        }
        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_iChangeValue);
            packet.Write(m_uiPowerValue);
        }
        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_iChangeValue);
            packet.Read(out m_uiPowerValue);
        }
    }
    /// <summary>
    /// Uses the same single-uint layout as MsgServerNotifyFighterPower, so only Type 7943 separates
    /// the two.
    /// </summary>
    public class MsgServerAckMaxFighterPowerRecord : MsgCharAttr
    {
        protected const byte SubType = 31;
        public const ushort Type = 7943;

        public uint m_uiPowerValue;

        public MsgServerAckMaxFighterPowerRecord()
        {
            SetMsgType(MsgServerAckMaxFighterPowerRecord.Type);
        }
        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiPowerValue);
        }
        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiPowerValue);
        }
    }
    /// <summary>
    /// One uint value; Type 8199 is SubType 32 in the high byte plus 7.
    /// </summary>
    public class MsgServerSetSoulEnergy : MsgCharAttr
    {
        protected const byte SubType = 32;
        public const ushort Type = 8199;

        public uint m_uiValue;

        public MsgServerSetSoulEnergy()
        {
            SetMsgType(MsgServerSetSoulEnergy.Type);
        }
        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiValue);
        }
        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiValue);
        }
    }
    /// <summary>
    /// Declares no Serialize or Deserialize override, so its packing is whatever the inherited
    /// methods do; only Type 8455 is set here.
    /// </summary>
    public class MsgClientGetSoulEnergy : MsgCharAttr
    {
        protected const byte SubType = 33;
        public const ushort Type = 8455;

        public MsgClientGetSoulEnergy()
        {
            SetMsgType(MsgClientGetSoulEnergy.Type);
        }
    }

    /// <summary>
    /// Base for auction messages. Its BaseType 18 matches the low byte of the one auction Type
    /// shown, 274 = 1 * 256 + 18.
    /// </summary>
    public class MsgAuction : MsgBase
    {
        protected const byte BaseType = 18;

        public MsgAuction()
        {
        }
    }

    /// <summary>
    /// 拍卖行查询物品列表
    /// </summary>
    public class MsgClientQuerySaleList : MsgAuction
    {
        protected const byte SubType = 1;
        /// <summary>
        /// SubType 1 in the high byte over BaseType 18 gives 274.
        /// </summary>
        public const ushort Type = 274;

        public byte m_btMoneyType;      //货币
        public byte m_btItemType;       //物品类型
        public byte m_btSubType;        //子类型
        public byte m_btLevel;          //品级
        /// <summary>
        /// Created empty at construction, so Serialize always has a list to write, even when no
        /// soul IDs are added.
        /// </summary>
        public List<ushort> m_oVecSoulID = new List<ushort>();

        public MsgClientQuerySaleList()
        {
            SetMsgType(MsgClientQuerySaleList.Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            // The four single-byte filters go first, in this order, and the variable-length list
            // goes last.
            packet.Write(m_btMoneyType);
            packet.Write(m_btItemType);
            packet.Write(m_btSubType);
            packet.Write(m_btLevel);
            packet.Write(m_oVecSoulID);
        }
        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_btMoneyType);
            packet.Read(out m_btItemType);
            packet.Read(out m_btSubType);
            packet.Read(out m_btLevel);
            // The out argument makes this Read assign a list reference to the field, so a list
            // captured from the field before this call is not the one that gets filled.
            packet.Read(out m_oVecSoulID);
        }
    }
}
#endregion
