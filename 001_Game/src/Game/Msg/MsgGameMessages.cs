using System.Collections.Generic;

// Pet, award and scene messages: Type = SubType * 256 + 20; Serialize and Deserialize list the fields in one order.
namespace Game.Msg
{
    public class MsgServerAckUnitePetAttrData : MsgBase
    {
        protected const byte SubType = 1;
        public const ushort Type = SubType * 256 + 20;
        public ulong m_ulDBID;
        public uint m_uiFightPower;
        public PetUniteAttrData m_stUniteSkillAttr = new PetUniteAttrData();
        public PetUniteAttrData m_stNatureSkillAttr = new PetUniteAttrData();

        public MsgServerAckUnitePetAttrData()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ulDBID);
            packet.Write(m_uiFightPower);
            packet.Write(m_stUniteSkillAttr);
            packet.Write(m_stNatureSkillAttr);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ulDBID);
            packet.Read(out m_uiFightPower);
            packet.Read(m_stUniteSkillAttr);
            packet.Read(m_stNatureSkillAttr);
        }
    }

    public class MsgClientPetAddStar : MsgBase
    {
        protected const byte SubType = 2;
        public const ushort Type = SubType * 256 + 20;
        public ulong m_ulMainUID;
        public List<ulong> m_oVecSubUID = new List<ulong>();

        public MsgClientPetAddStar()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ulMainUID);
            packet.Write(m_oVecSubUID);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ulMainUID);
            packet.Read(out m_oVecSubUID);
        }
    }

    public class MsgClientAckPVP : MsgBase
    {
        protected const byte SubType = 3;
        public const ushort Type = SubType * 256 + 20;
        public uint m_uiCharId;
        public bool m_bResult;

        public MsgClientAckPVP()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiCharId);
            packet.Write(m_bResult);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiCharId);
            packet.Read(out m_bResult);
        }
    }

    public class MsgServerUpdateFamilyPersonalInfo : MsgBase
    {
        protected const byte SubType = 4;
        public const ushort Type = SubType * 256 + 20;
        public uint m_uiPlayerID;
        public uint m_uiFamilyID;
        public byte[] m_abtFamilyName;

        public MsgServerUpdateFamilyPersonalInfo()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiPlayerID);
            packet.Write(m_uiFamilyID);
            packet.Write(new List<byte>(m_abtFamilyName ?? new byte[0]));
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiPlayerID);
            packet.Read(out m_uiFamilyID);
            List<byte> m_abtFamilyName_list;
            packet.Read(out m_abtFamilyName_list);
            m_abtFamilyName = m_abtFamilyName_list.ToArray();
        }
    }

    public class MsgServerSceneObjectAction : MsgBase
    {
        protected const byte SubType = 5;
        public const ushort Type = SubType * 256 + 20;
        public string m_strObjectName;
        public string m_strActionName;

        public MsgServerSceneObjectAction()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_strObjectName);
            packet.Write(m_strActionName);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_strObjectName);
            packet.Read(out m_strActionName);
        }
    }

    public class MsgServerRetStartGetExp : MsgBase
    {
        protected const byte SubType = 6;
        public const ushort Type = SubType * 256 + 20;
        public byte m_btResult;

        public MsgServerRetStartGetExp()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_btResult);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_btResult);
        }
    }

    public class MsgServerRetMyTrainData : MsgBase
    {
        protected const byte SubType = 7;
        public const ushort Type = SubType * 256 + 20;
        public byte m_btIsOpen;
        public byte m_btAceLevel;
        public byte m_btbTag;
        public byte m_btGetType;
        public uint m_uiLevelTime;

        public MsgServerRetMyTrainData()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_btIsOpen);
            packet.Write(m_btAceLevel);
            packet.Write(m_btbTag);
            packet.Write(m_btGetType);
            packet.Write(m_uiLevelTime);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_btIsOpen);
            packet.Read(out m_btAceLevel);
            packet.Read(out m_btbTag);
            packet.Read(out m_btGetType);
            packet.Read(out m_uiLevelTime);
        }
    }

    public class MsgServerRetGetTrainItem : MsgBase
    {
        protected const byte SubType = 8;
        public const ushort Type = SubType * 256 + 20;
        public byte m_btResult;

        public MsgServerRetGetTrainItem()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_btResult);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_btResult);
        }
    }

    public class MsgServerResGoogleRes : MsgBase
    {
        protected const byte SubType = 9;
        public const ushort Type = SubType * 256 + 20;
        public string m_strProductId;
        public int m_iresult;

        public MsgServerResGoogleRes()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_strProductId);
            packet.Write(m_iresult);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_strProductId);
            packet.Read(out m_iresult);
        }
    }

    public class MsgServerReqPVP : MsgBase
    {
        protected const byte SubType = 10;
        public const ushort Type = SubType * 256 + 20;
        public uint m_uiCharId;
        public string m_strCharName;

        public MsgServerReqPVP()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiCharId);
            packet.Write(m_strCharName);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiCharId);
            packet.Read(out m_strCharName);
        }
    }

    public class MsgServerPlayerEffect : MsgBase
    {
        protected const byte SubType = 11;
        public const ushort Type = SubType * 256 + 20;
        public uint m_uiEffectId;
        public uint m_uiCharID;

        public MsgServerPlayerEffect()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiEffectId);
            packet.Write(m_uiCharID);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiEffectId);
            packet.Read(out m_uiCharID);
        }
    }

    public class MsgServerPlayerAction : MsgBase
    {
        protected const byte SubType = 12;
        public const ushort Type = SubType * 256 + 20;
        public uint m_uiCharID;
        public string m_strActionName;

        public MsgServerPlayerAction()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiCharID);
            packet.Write(m_strActionName);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiCharID);
            packet.Read(out m_strActionName);
        }
    }

    public class MsgServerPetUpdatePet : MsgBase
    {
        protected const byte SubType = 13;
        public const ushort Type = SubType * 256 + 20;
        public PetData m_stPet = new PetData();

        public MsgServerPetUpdatePet()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_stPet);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(m_stPet);
        }
    }

    public class MsgServerPetStrengthen : MsgBase
    {
        protected const byte SubType = 14;
        public const ushort Type = SubType * 256 + 20;
        public byte m_ebtResult;

        public MsgServerPetStrengthen()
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
        }
    }

    public class MsgServerPetSetBattle : MsgBase
    {
        protected const byte SubType = 15;
        public const ushort Type = SubType * 256 + 20;
        public uint m_uiID;
        public ulong m_ulDBID;

        public MsgServerPetSetBattle()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiID);
            packet.Write(m_ulDBID);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiID);
            packet.Read(out m_ulDBID);
        }
    }

    public class MsgServerPetRename : MsgBase
    {
        protected const byte SubType = 16;
        public const ushort Type = SubType * 256 + 20;
        public ulong m_ulDBID;
        public byte[] m_abtName;

        public MsgServerPetRename()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ulDBID);
            packet.Write(new List<byte>(m_abtName ?? new byte[0]));
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ulDBID);
            List<byte> m_abtName_list;
            packet.Read(out m_abtName_list);
            m_abtName = m_abtName_list.ToArray();
        }
    }

    public class MsgServerPetRemove : MsgBase
    {
        protected const byte SubType = 17;
        public const ushort Type = SubType * 256 + 20;
        public byte m_ebtResult;
        public ulong m_ulDBID;

        public MsgServerPetRemove()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ebtResult);
            packet.Write(m_ulDBID);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ebtResult);
            packet.Read(out m_ulDBID);
        }
    }

    public class MsgServerPetRefreshList : MsgBase
    {
        protected const byte SubType = 18;
        public const ushort Type = SubType * 256 + 20;
        public byte m_btPetBagSize;
        public byte m_btPetBagBuySize;
        public List<PetData> m_oVecBagPet = new List<PetData>();
        public List<PetData> m_oVecStoragePet = new List<PetData>();
        public ushort m_usMaxLuckyRebirthStep;
        public ushort m_usCurLuckyRebirthStep;
        public uint m_uiLuckyIndex;

        public MsgServerPetRefreshList()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_btPetBagSize);
            packet.Write(m_btPetBagBuySize);
            packet.Write(m_oVecBagPet);
            packet.Write(m_oVecStoragePet);
            packet.Write(m_usMaxLuckyRebirthStep);
            packet.Write(m_usCurLuckyRebirthStep);
            packet.Write(m_uiLuckyIndex);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_btPetBagSize);
            packet.Read(out m_btPetBagBuySize);
            packet.Read(out m_oVecBagPet);
            packet.Read(out m_oVecStoragePet);
            packet.Read(out m_usMaxLuckyRebirthStep);
            packet.Read(out m_usCurLuckyRebirthStep);
            packet.Read(out m_uiLuckyIndex);
        }
    }

    public class MsgServerPetRecoverFatigue : MsgBase
    {
        protected const byte SubType = 19;
        public const ushort Type = SubType * 256 + 20;
        public byte m_ebtResult;
        public ulong m_ulDBID;
        public byte m_btCurFatigue;

        public MsgServerPetRecoverFatigue()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ebtResult);
            packet.Write(m_ulDBID);
            packet.Write(m_btCurFatigue);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ebtResult);
            packet.Read(out m_ulDBID);
            packet.Read(out m_btCurFatigue);
        }
    }

    public class MsgServerPetRebirth : MsgBase
    {
        protected const byte SubType = 20;
        public const ushort Type = SubType * 256 + 20;
        public byte m_ebtResult;
        public ulong m_ulDBID;
        public byte m_btNature;
        public byte m_btQuality;
        public ushort m_usGrowthRate;
        public ushort m_usMaxLuckyRebirthStep;
        public ushort m_usCurLuckyRebirthStep;
        public uint m_uiLuckyIndex;

        public MsgServerPetRebirth()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ebtResult);
            packet.Write(m_ulDBID);
            packet.Write(m_btNature);
            packet.Write(m_btQuality);
            packet.Write(m_usGrowthRate);
            packet.Write(m_usMaxLuckyRebirthStep);
            packet.Write(m_usCurLuckyRebirthStep);
            packet.Write(m_uiLuckyIndex);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ebtResult);
            packet.Read(out m_ulDBID);
            packet.Read(out m_btNature);
            packet.Read(out m_btQuality);
            packet.Read(out m_usGrowthRate);
            packet.Read(out m_usMaxLuckyRebirthStep);
            packet.Read(out m_usCurLuckyRebirthStep);
            packet.Read(out m_uiLuckyIndex);
        }
    }

    public class MsgServerPetPatchSkill : MsgBase
    {
        protected const byte SubType = 21;
        public const ushort Type = SubType * 256 + 20;
        public byte m_ebtResult;
        public ulong m_ulDBID;
        public byte m_btSocketIndex;
        public uint m_uiSkillID;

        public MsgServerPetPatchSkill()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ebtResult);
            packet.Write(m_ulDBID);
            packet.Write(m_btSocketIndex);
            packet.Write(m_uiSkillID);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ebtResult);
            packet.Read(out m_ulDBID);
            packet.Read(out m_btSocketIndex);
            packet.Read(out m_uiSkillID);
        }
    }

    public class MsgServerPetOpenSkillSocket : MsgBase
    {
        protected const byte SubType = 22;
        public const ushort Type = SubType * 256 + 20;
        public byte m_ebtResult;
        public ulong m_ulDBID;
        public byte m_btIndex;
        public byte m_ebtType;

        public MsgServerPetOpenSkillSocket()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ebtResult);
            packet.Write(m_ulDBID);
            packet.Write(m_btIndex);
            packet.Write(m_ebtType);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ebtResult);
            packet.Read(out m_ulDBID);
            packet.Read(out m_btIndex);
            packet.Read(out m_ebtType);
        }
    }

    public class MsgServerPetChangeSkillSocketType : MsgBase
    {
        protected const byte SubType = 23;
        public const ushort Type = SubType * 256 + 20;
        public ulong m_ulDBID;
        public byte m_ebtResult;
        public byte m_btIndex;
        public byte m_ebtType;

        public MsgServerPetChangeSkillSocketType()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ulDBID);
            packet.Write(m_ebtResult);
            packet.Write(m_btIndex);
            packet.Write(m_ebtType);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ulDBID);
            packet.Read(out m_ebtResult);
            packet.Read(out m_btIndex);
            packet.Read(out m_ebtType);
        }
    }

    public class MsgServerPetCallBack : MsgBase
    {
        protected const byte SubType = 24;
        public const ushort Type = SubType * 256 + 20;
        public byte m_ebtReason;

        public MsgServerPetCallBack()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ebtReason);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ebtReason);
        }
    }

    public class MsgServerPetBagSizeChange : MsgBase
    {
        protected const byte SubType = 25;
        public const ushort Type = SubType * 256 + 20;
        public byte m_ebtResult;
        public byte m_btNewSize;
        public byte m_btNewBuySize;

        public MsgServerPetBagSizeChange()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ebtResult);
            packet.Write(m_btNewSize);
            packet.Write(m_btNewBuySize);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ebtResult);
            packet.Read(out m_btNewSize);
            packet.Read(out m_btNewBuySize);
        }
    }

    public class MsgServerPetBackToEgg : MsgBase
    {
        protected const byte SubType = 26;
        public const ushort Type = SubType * 256 + 20;
        public byte m_ebtResult;

        public MsgServerPetBackToEgg()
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
        }
    }

    public class MsgServerPetAddStarExp : MsgBase
    {
        protected const byte SubType = 27;
        public const ushort Type = SubType * 256 + 20;
        public byte m_ebtResult;
        public ulong m_ulDBID;
        public uint m_uiCurExp;
        public byte m_btCurStar;
        public byte m_btCurFatigue;

        public MsgServerPetAddStarExp()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ebtResult);
            packet.Write(m_ulDBID);
            packet.Write(m_uiCurExp);
            packet.Write(m_btCurStar);
            packet.Write(m_btCurFatigue);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ebtResult);
            packet.Read(out m_ulDBID);
            packet.Read(out m_uiCurExp);
            packet.Read(out m_btCurStar);
            packet.Read(out m_btCurFatigue);
        }
    }

    public class MsgServerPetAddStar : MsgBase
    {
        protected const byte SubType = 28;
        public const ushort Type = SubType * 256 + 20;
        public byte m_ebtResult;
        public ulong m_ulDBID;
        public uint m_uiCurExp;
        public byte m_btCurStar;
        public byte m_btCurFatigue;

        public MsgServerPetAddStar()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ebtResult);
            packet.Write(m_ulDBID);
            packet.Write(m_uiCurExp);
            packet.Write(m_btCurStar);
            packet.Write(m_btCurFatigue);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ebtResult);
            packet.Read(out m_ulDBID);
            packet.Read(out m_uiCurExp);
            packet.Read(out m_btCurStar);
            packet.Read(out m_btCurFatigue);
        }
    }

    public class MsgServerPetAddPet : MsgBase
    {
        protected const byte SubType = 29;
        public const ushort Type = SubType * 256 + 20;
        public PetData m_stPet = new PetData();

        public MsgServerPetAddPet()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_stPet);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(m_stPet);
        }
    }

    public class MsgServerPetAddExp : MsgBase
    {
        protected const byte SubType = 30;
        public const ushort Type = SubType * 256 + 20;
        public ulong m_ulDBID;
        public ulong m_ulCurValue;

        public MsgServerPetAddExp()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ulDBID);
            packet.Write(m_ulCurValue);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ulDBID);
            packet.Read(out m_ulCurValue);
        }
    }

    public class MsgServerOpenUI : MsgBase
    {
        protected const byte SubType = 31;
        public const ushort Type = SubType * 256 + 20;
        public byte m_ebtUIIndex;

        public MsgServerOpenUI()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ebtUIIndex);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ebtUIIndex);
        }
    }

    public class MsgServerNotifyFighterPowerAward : MsgBase
    {
        protected const byte SubType = 32;
        public const ushort Type = SubType * 256 + 20;
        public ushort m_usPowerAwardID;
        public ulong m_ulAwardBit;
        public uint m_uiHighestPower;

        public MsgServerNotifyFighterPowerAward()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_usPowerAwardID);
            packet.Write(m_ulAwardBit);
            packet.Write(m_uiHighestPower);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_usPowerAwardID);
            packet.Read(out m_ulAwardBit);
            packet.Read(out m_uiHighestPower);
        }
    }

    public class MsgServerNotifyAllServerAward : MsgBase
    {
        protected const byte SubType = 33;
        public const ushort Type = SubType * 256 + 20;

        public MsgServerNotifyAllServerAward()
        {
            SetMsgType(Type);
        }
    }

    public class MsgServerMoveToPos : MsgBase
    {
        protected const byte SubType = 34;
        public const ushort Type = SubType * 256 + 20;
        public ushort m_usMapID;
        public float m_fPosX;
        public float m_fPosY;

        public MsgServerMoveToPos()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_usMapID);
            packet.Write(m_fPosX);
            packet.Write(m_fPosY);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_usMapID);
            packet.Read(out m_fPosX);
            packet.Read(out m_fPosY);
        }
    }

    public class MsgServerMoveToNpc : MsgBase
    {
        protected const byte SubType = 35;
        public const ushort Type = SubType * 256 + 20;
        public ushort m_usNpcID;

        public MsgServerMoveToNpc()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_usNpcID);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_usNpcID);
        }
    }

    public class MsgServerMoveToMonster : MsgBase
    {
        protected const byte SubType = 36;
        public const ushort Type = SubType * 256 + 20;
        public uint m_uiMonsterID;

        public MsgServerMoveToMonster()
        {
            SetMsgType(Type);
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

    public class MsgServerMonsterShowDropPack : MsgBase
    {
        protected const byte SubType = 37;
        public const ushort Type = SubType * 256 + 20;
        public uint m_uiPackID;
        public float m_fPosX;
        public float m_fPosY;

        public MsgServerMonsterShowDropPack()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiPackID);
            packet.Write(m_fPosX);
            packet.Write(m_fPosY);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiPackID);
            packet.Read(out m_fPosX);
            packet.Read(out m_fPosY);
        }
    }

    public class MsgServerMonsterDelDropPack : MsgBase
    {
        protected const byte SubType = 38;
        public const ushort Type = SubType * 256 + 20;
        public bool m_bGetPack;
        public uint m_uiPackID;

        public MsgServerMonsterDelDropPack()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_bGetPack);
            packet.Write(m_uiPackID);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_bGetPack);
            packet.Read(out m_uiPackID);
        }
    }

    public class MsgServerMagicBoxResult : MsgBase
    {
        protected const byte SubType = 39;
        public const ushort Type = SubType * 256 + 20;
        public byte m_ebtResult;
        public ulong m_ulOutComeUID;

        public MsgServerMagicBoxResult()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ebtResult);
            packet.Write(m_ulOutComeUID);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ebtResult);
            packet.Read(out m_ulOutComeUID);
        }
    }

    public class MsgServerCloseUI : MsgBase
    {
        protected const byte SubType = 40;
        public const ushort Type = SubType * 256 + 20;

        public MsgServerCloseUI()
        {
            SetMsgType(Type);
        }
    }

    public class MsgServerBuyNpcShopItem : MsgBase
    {
        protected const byte SubType = 41;
        public const ushort Type = SubType * 256 + 20;
        public byte m_ebtResult;

        public MsgServerBuyNpcShopItem()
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
        }
    }

    public class MsgServerAckUnitePet : MsgBase
    {
        protected const byte SubType = 42;
        public const ushort Type = SubType * 256 + 20;
        public sbyte m_esbResult;
        public ulong m_ulDBID;

        public MsgServerAckUnitePet()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_esbResult);
            packet.Write(m_ulDBID);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_esbResult);
            packet.Read(out m_ulDBID);
        }
    }

    public class MsgServerAckUnUnitePet : MsgBase
    {
        protected const byte SubType = 43;
        public const ushort Type = SubType * 256 + 20;

        public MsgServerAckUnUnitePet()
        {
            SetMsgType(Type);
        }
    }

    public class MsgServerAckTransferUniteAttr : MsgBase
    {
        protected const byte SubType = 44;
        public const ushort Type = SubType * 256 + 20;
        public sbyte m_esbResult;

        public MsgServerAckTransferUniteAttr()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_esbResult);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_esbResult);
        }
    }

    public class MsgServerAckTelephoneFare : MsgBase
    {
        protected const byte SubType = 45;
        public const ushort Type = SubType * 256 + 20;

        public MsgServerAckTelephoneFare()
        {
            SetMsgType(Type);
        }
    }

    public class MsgServerAckRouletteAwardDialog : MsgBase
    {
        protected const byte SubType = 46;
        public const ushort Type = SubType * 256 + 20;
        public uint m_uiItemID;
        public ClientSItemBase[] m_astRouletteItem;
        public uint m_uiGoldPrice;

        public MsgServerAckRouletteAwardDialog()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiItemID);
            packet.Write(new List<ClientSItemBase>(m_astRouletteItem ?? new ClientSItemBase[0]));
            packet.Write(m_uiGoldPrice);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiItemID);
            List<ClientSItemBase> m_astRouletteItem_list;
            packet.Read(out m_astRouletteItem_list);
            m_astRouletteItem = m_astRouletteItem_list.ToArray();
            packet.Read(out m_uiGoldPrice);
        }
    }

    public class MsgServerAckRouletteAward : MsgBase
    {
        protected const byte SubType = 47;
        public const ushort Type = SubType * 256 + 20;
        public byte m_ebtResult;
        public ClientSItemBase m_stItemData = new ClientSItemBase();

        public MsgServerAckRouletteAward()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ebtResult);
            packet.Write(m_stItemData);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ebtResult);
            packet.Read(m_stItemData);
        }
    }

    public class MsgServerAckInvitationCode : MsgBase
    {
        protected const byte SubType = 48;
        public const ushort Type = SubType * 256 + 20;
        public byte m_ebtResult;

        public MsgServerAckInvitationCode()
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
        }
    }

    public class MsgServerAckFriendAwardInfo : MsgBase
    {
        protected const byte SubType = 49;
        public const ushort Type = SubType * 256 + 20;
        public List<uint> m_oVecAwardFetched = new List<uint>();

        public MsgServerAckFriendAwardInfo()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_oVecAwardFetched);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_oVecAwardFetched);
        }
    }

    public class MsgServerAckFriendAward : MsgBase
    {
        protected const byte SubType = 50;
        public const ushort Type = SubType * 256 + 20;
        public byte m_ebtResult;

        public MsgServerAckFriendAward()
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
        }
    }

    public class MsgServerAckFirstRechargeAward : MsgBase
    {
        protected const byte SubType = 51;
        public const ushort Type = SubType * 256 + 20;
        public byte m_ebtResult;

        public MsgServerAckFirstRechargeAward()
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
        }
    }

    public class MsgServerAckFighterPowerAward : MsgBase
    {
        protected const byte SubType = 52;
        public const ushort Type = SubType * 256 + 20;
        public byte m_ebtResult;

        public MsgServerAckFighterPowerAward()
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
        }
    }

    public class MsgServerAckDayCommodityData : MsgBase
    {
        protected const byte SubType = 53;
        public const ushort Type = SubType * 256 + 20;
        public STDayCommodity m_stCommodity = new STDayCommodity();

        public MsgServerAckDayCommodityData()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_stCommodity);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(m_stCommodity);
        }
    }

    public class MsgServerAckComposeSoulJade : MsgBase
    {
        protected const byte SubType = 54;
        public const ushort Type = SubType * 256 + 20;
        public byte m_ebtReasult;
        public uint m_uiItemID;
        public uint m_uiItemNum;

        public MsgServerAckComposeSoulJade()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ebtReasult);
            packet.Write(m_uiItemID);
            packet.Write(m_uiItemNum);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ebtReasult);
            packet.Read(out m_uiItemID);
            packet.Read(out m_uiItemNum);
        }
    }

    public class MsgServerAckBuyDayCommodity : MsgBase
    {
        protected const byte SubType = 55;
        public const ushort Type = SubType * 256 + 20;
        public byte m_ebtResult;

        public MsgServerAckBuyDayCommodity()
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
        }
    }

    public class MsgServerAckAllServerAwardInfoForTimeDetail : MsgBase
    {
        protected const byte SubType = 56;
        public const ushort Type = SubType * 256 + 20;
        public List<AllServerAwardDataForTimeDetail> m_oVecAwardList = new List<AllServerAwardDataForTimeDetail>();

        public MsgServerAckAllServerAwardInfoForTimeDetail()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_oVecAwardList);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_oVecAwardList);
        }
    }

    public class MsgServerAckAllServerAwardByID : MsgBase
    {
        protected const byte SubType = 57;
        public const ushort Type = SubType * 256 + 20;
        public byte m_ebtResult;
        public uint m_uiID;

        public MsgServerAckAllServerAwardByID()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ebtResult);
            packet.Write(m_uiID);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ebtResult);
            packet.Read(out m_uiID);
        }
    }

    public class MsgServerAckAddUniteExp : MsgBase
    {
        protected const byte SubType = 58;
        public const ushort Type = SubType * 256 + 20;
        public sbyte m_esbResult;
        public ulong m_ulDBID;
        public sbyte m_esbType;
        public ushort m_usLevel;
        public uint m_uiExp;

        public MsgServerAckAddUniteExp()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_esbResult);
            packet.Write(m_ulDBID);
            packet.Write(m_esbType);
            packet.Write(m_usLevel);
            packet.Write(m_uiExp);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_esbResult);
            packet.Read(out m_ulDBID);
            packet.Read(out m_esbType);
            packet.Read(out m_usLevel);
            packet.Read(out m_uiExp);
        }
    }

    public class MsgServerAckActivateMediaCard : MsgBase
    {
        protected const byte SubType = 59;
        public const ushort Type = SubType * 256 + 20;
        public byte m_ebtResult;

        public MsgServerAckActivateMediaCard()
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
        }
    }

    public class MsgClientSetPetRebirthResult : MsgBase
    {
        protected const byte SubType = 60;
        public const ushort Type = SubType * 256 + 20;
        public ulong m_ulDBID;
        public byte m_ebtResult;

        public MsgClientSetPetRebirthResult()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ulDBID);
            packet.Write(m_ebtResult);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ulDBID);
            packet.Read(out m_ebtResult);
        }
    }

    public class MsgClientReqUnitePetAttrData : MsgBase
    {
        protected const byte SubType = 61;
        public const ushort Type = SubType * 256 + 20;

        public MsgClientReqUnitePetAttrData()
        {
            SetMsgType(Type);
        }
    }

    public class MsgClientReqUnitePet : MsgBase
    {
        protected const byte SubType = 62;
        public const ushort Type = SubType * 256 + 20;
        public ulong m_ulDBID;

        public MsgClientReqUnitePet()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ulDBID);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ulDBID);
        }
    }

    public class MsgClientReqUnUnitePet : MsgBase
    {
        protected const byte SubType = 63;
        public const ushort Type = SubType * 256 + 20;

        public MsgClientReqUnUnitePet()
        {
            SetMsgType(Type);
        }
    }

    public class MsgClientReqTelephoneFare : MsgBase
    {
        protected const byte SubType = 64;
        public const ushort Type = SubType * 256 + 20;
        public byte m_ebtFareType;
        public string m_strPhoneNumber;
        public string m_strUDID;

        public MsgClientReqTelephoneFare()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ebtFareType);
            packet.Write(m_strPhoneNumber);
            packet.Write(m_strUDID);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ebtFareType);
            packet.Read(out m_strPhoneNumber);
            packet.Read(out m_strUDID);
        }
    }

    public class MsgClientReqPVP : MsgBase
    {
        protected const byte SubType = 65;
        public const ushort Type = SubType * 256 + 20;
        public uint m_uiCharId;

        public MsgClientReqPVP()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiCharId);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiCharId);
        }
    }

    public class MsgClientReqMagicBox : MsgBase
    {
        protected const byte SubType = 66;
        public const ushort Type = SubType * 256 + 20;
        public uint m_uiFormulaID;
        public ulong[] m_aulMainUID;
        public ulong m_ulSubUID;

        public MsgClientReqMagicBox()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiFormulaID);
            packet.Write(new List<ulong>(m_aulMainUID ?? new ulong[0]));
            packet.Write(m_ulSubUID);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiFormulaID);
            List<ulong> m_aulMainUID_list;
            packet.Read(out m_aulMainUID_list);
            m_aulMainUID = m_aulMainUID_list.ToArray();
            packet.Read(out m_ulSubUID);
        }
    }

    public class MsgClientReqInvitationCode : MsgBase
    {
        protected const byte SubType = 67;
        public const ushort Type = SubType * 256 + 20;
        public string m_strInvitationCode;

        public MsgClientReqInvitationCode()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_strInvitationCode);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_strInvitationCode);
        }
    }

    public class MsgClientReqFirstRechargeInfo : MsgBase
    {
        protected const byte SubType = 68;
        public const ushort Type = SubType * 256 + 20;

        public MsgClientReqFirstRechargeInfo()
        {
            SetMsgType(Type);
        }
    }

    public class MsgClientReqFirstRechargeAward : MsgBase
    {
        protected const byte SubType = 69;
        public const ushort Type = SubType * 256 + 20;

        public MsgClientReqFirstRechargeAward()
        {
            SetMsgType(Type);
        }
    }

    public class MsgClientReqFighterPowerAward : MsgBase
    {
        protected const byte SubType = 70;
        public const ushort Type = SubType * 256 + 20;
        public ushort m_usAwardID;

        public MsgClientReqFighterPowerAward()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_usAwardID);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_usAwardID);
        }
    }

    public class MsgClientReqDayCommodityData : MsgBase
    {
        protected const byte SubType = 71;
        public const ushort Type = SubType * 256 + 20;

        public MsgClientReqDayCommodityData()
        {
            SetMsgType(Type);
        }
    }

    public class MsgClientReqComposeSoulJade : MsgBase
    {
        protected const byte SubType = 72;
        public const ushort Type = SubType * 256 + 20;
        public uint m_uiFormulaID;
        public ulong[] m_aulMainUID;
        public uint[] m_auiMainNum;
        public uint m_uiComeOutNum;

        public MsgClientReqComposeSoulJade()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiFormulaID);
            packet.Write(new List<ulong>(m_aulMainUID ?? new ulong[0]));
            packet.Write(new List<uint>(m_auiMainNum ?? new uint[0]));
            packet.Write(m_uiComeOutNum);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiFormulaID);
            List<ulong> m_aulMainUID_list;
            packet.Read(out m_aulMainUID_list);
            m_aulMainUID = m_aulMainUID_list.ToArray();
            List<uint> m_auiMainNum_list;
            packet.Read(out m_auiMainNum_list);
            m_auiMainNum = m_auiMainNum_list.ToArray();
            packet.Read(out m_uiComeOutNum);
        }
    }

    public class MsgClientReqCommentGame : MsgBase
    {
        protected const byte SubType = 73;
        public const ushort Type = SubType * 256 + 20;

        public MsgClientReqCommentGame()
        {
            SetMsgType(Type);
        }
    }

    public class MsgClientReqBuyDayCommodity : MsgBase
    {
        protected const byte SubType = 74;
        public const ushort Type = SubType * 256 + 20;
        public uint m_uiItemID;

        public MsgClientReqBuyDayCommodity()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiItemID);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiItemID);
        }
    }

    public class MsgClientReqAllServerAwardInfo : MsgBase
    {
        protected const byte SubType = 75;
        public const ushort Type = SubType * 256 + 20;

        public MsgClientReqAllServerAwardInfo()
        {
            SetMsgType(Type);
        }
    }

    public class MsgClientReqAllServerAwardByID : MsgBase
    {
        protected const byte SubType = 76;
        public const ushort Type = SubType * 256 + 20;
        public uint m_uiID;

        public MsgClientReqAllServerAwardByID()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiID);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiID);
        }
    }

    public class MsgClientQueryMyTrainData : MsgBase
    {
        protected const byte SubType = 77;
        public const ushort Type = SubType * 256 + 20;

        public MsgClientQueryMyTrainData()
        {
            SetMsgType(Type);
        }
    }

    public class MsgClientPetStrengthen : MsgBase
    {
        protected const byte SubType = 78;
        public const ushort Type = SubType * 256 + 20;
        public ulong m_ulPetID;
        public byte m_ebtBoostType;

        public MsgClientPetStrengthen()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ulPetID);
            packet.Write(m_ebtBoostType);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ulPetID);
            packet.Read(out m_ebtBoostType);
        }
    }

    public class MsgClientPetSetBattle : MsgBase
    {
        protected const byte SubType = 79;
        public const ushort Type = SubType * 256 + 20;
        public ulong m_ulDBID;

        public MsgClientPetSetBattle()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ulDBID);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ulDBID);
        }
    }

    public class MsgClientPetRename : MsgBase
    {
        protected const byte SubType = 80;
        public const ushort Type = SubType * 256 + 20;
        public ulong m_ulDBID;
        public byte[] m_abtName;

        public MsgClientPetRename()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ulDBID);
            packet.Write(new List<byte>(m_abtName ?? new byte[0]));
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ulDBID);
            List<byte> m_abtName_list;
            packet.Read(out m_abtName_list);
            m_abtName = m_abtName_list.ToArray();
        }
    }

    public class MsgClientPetRemove : MsgBase
    {
        protected const byte SubType = 81;
        public const ushort Type = SubType * 256 + 20;
        public ulong m_ulDBID;

        public MsgClientPetRemove()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ulDBID);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ulDBID);
        }
    }

    public class MsgClientPetRecoverFatigue : MsgBase
    {
        protected const byte SubType = 82;
        public const ushort Type = SubType * 256 + 20;
        public ulong m_ulDBID;
        public byte m_ebtType;

        public MsgClientPetRecoverFatigue()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ulDBID);
            packet.Write(m_ebtType);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ulDBID);
            packet.Read(out m_ebtType);
        }
    }

    public class MsgClientPetRebirth : MsgBase
    {
        protected const byte SubType = 83;
        public const ushort Type = SubType * 256 + 20;
        public ulong m_ulDBID;

        public MsgClientPetRebirth()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ulDBID);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ulDBID);
        }
    }

    public class MsgClientPetPatchSkill : MsgBase
    {
        protected const byte SubType = 84;
        public const ushort Type = SubType * 256 + 20;
        public byte m_btSkillHole;
        public ulong m_ulPetID;
        public ulong m_ulItemID;

        public MsgClientPetPatchSkill()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_btSkillHole);
            packet.Write(m_ulPetID);
            packet.Write(m_ulItemID);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_btSkillHole);
            packet.Read(out m_ulPetID);
            packet.Read(out m_ulItemID);
        }
    }

    public class MsgClientPetOpenSkillSocket : MsgBase
    {
        protected const byte SubType = 85;
        public const ushort Type = SubType * 256 + 20;
        public ulong m_ulDBID;
        public byte m_btIndex;

        public MsgClientPetOpenSkillSocket()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ulDBID);
            packet.Write(m_btIndex);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ulDBID);
            packet.Read(out m_btIndex);
        }
    }

    public class MsgClientPetChangeSkillSocketType : MsgBase
    {
        protected const byte SubType = 86;
        public const ushort Type = SubType * 256 + 20;
        public ulong m_ulDBID;
        public byte m_btIndex;

        public MsgClientPetChangeSkillSocketType()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ulDBID);
            packet.Write(m_btIndex);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ulDBID);
            packet.Read(out m_btIndex);
        }
    }

    public class MsgClientPetCallBack : MsgBase
    {
        protected const byte SubType = 87;
        public const ushort Type = SubType * 256 + 20;

        public MsgClientPetCallBack()
        {
            SetMsgType(Type);
        }
    }

    public class MsgClientPetBagSizeUp : MsgBase
    {
        protected const byte SubType = 88;
        public const ushort Type = SubType * 256 + 20;

        public MsgClientPetBagSizeUp()
        {
            SetMsgType(Type);
        }
    }

    public class MsgClientPetBackToEgg : MsgBase
    {
        protected const byte SubType = 89;
        public const ushort Type = SubType * 256 + 20;
        public ulong m_ulDBID;

        public MsgClientPetBackToEgg()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ulDBID);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ulDBID);
        }
    }

    public class MsgClientPetAddStarExp : MsgBase
    {
        protected const byte SubType = 90;
        public const ushort Type = SubType * 256 + 20;
        public ulong m_ulMainUID;
        public ulong m_ulSubUID;
        public byte m_btSubNum;
        public byte m_ebtType;

        public MsgClientPetAddStarExp()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ulMainUID);
            packet.Write(m_ulSubUID);
            packet.Write(m_btSubNum);
            packet.Write(m_ebtType);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ulMainUID);
            packet.Read(out m_ulSubUID);
            packet.Read(out m_btSubNum);
            packet.Read(out m_ebtType);
        }
    }

    public class MsgClientMonsterPickAllDropItems : MsgBase
    {
        protected const byte SubType = 91;
        public const ushort Type = SubType * 256 + 20;
        public uint m_uiPackID;

        public MsgClientMonsterPickAllDropItems()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiPackID);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiPackID);
        }
    }

    public class MsgClientBuyNpcShopItem : MsgBase
    {
        protected const byte SubType = 92;
        public const ushort Type = SubType * 256 + 20;
        public uint m_uiCharID;
        public uint m_uiCfgID;
        public uint m_uiBuyNum;
        public uint m_uiItemIndex;

        public MsgClientBuyNpcShopItem()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiCharID);
            packet.Write(m_uiCfgID);
            packet.Write(m_uiBuyNum);
            packet.Write(m_uiItemIndex);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiCharID);
            packet.Read(out m_uiCfgID);
            packet.Read(out m_uiBuyNum);
            packet.Read(out m_uiItemIndex);
        }
    }

    public class MsgClientAskStartGetExp : MsgBase
    {
        protected const byte SubType = 93;
        public const ushort Type = SubType * 256 + 20;
        public byte m_btGetType;

        public MsgClientAskStartGetExp()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_btGetType);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_btGetType);
        }
    }

    public class MsgClientAskGetTrainItem : MsgBase
    {
        protected const byte SubType = 94;
        public const ushort Type = SubType * 256 + 20;
        public byte m_btGetType;

        public MsgClientAskGetTrainItem()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_btGetType);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_btGetType);
        }
    }
}
