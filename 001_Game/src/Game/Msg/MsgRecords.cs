using System.Collections.Generic;

// Records the Game.Msg messages carry; Serialize and Deserialize list the fields in one order.
namespace Game.Msg
{
    public class PetData : IDynamicData
    {
        public ulong m_ulDBID;
        public uint m_uiPetID;
        public string m_strName = string.Empty;
        public byte m_btPosition;
        public byte m_btLevel;
        public uint m_uiExp;
        public byte m_btStarLevel;
        public uint m_uiStarExp;
        public byte m_btStrengthLvl;
        public byte m_btFeedFatigue;
        public uint m_uiPetPower;
        public List<byte> m_oVecSkillHole = new List<byte>();
        public List<uint> m_oVecSkill = new List<uint>();
        public ushort m_usUniteAttackLevel;
        public ushort m_usUniteDefenceLevel;
        public ushort m_usUniteHitDodgeLevel;
        public ushort m_usUniteHpLevel;
        public uint m_uiUniteAttackExp;
        public uint m_uiUniteDefenceExp;
        public uint m_uiUniteHitDodgeExp;
        public uint m_uiUniteHpExp;

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ulDBID);
            packet.Write(m_uiPetID);
            packet.Write(m_strName);
            packet.Write(m_btPosition);
            packet.Write(m_btLevel);
            packet.Write(m_uiExp);
            packet.Write(m_btStarLevel);
            packet.Write(m_uiStarExp);
            packet.Write(m_btStrengthLvl);
            packet.Write(m_btFeedFatigue);
            packet.Write(m_uiPetPower);
            packet.Write(m_oVecSkillHole);
            packet.Write(m_oVecSkill);
            packet.Write(m_usUniteAttackLevel);
            packet.Write(m_usUniteDefenceLevel);
            packet.Write(m_usUniteHitDodgeLevel);
            packet.Write(m_usUniteHpLevel);
            packet.Write(m_uiUniteAttackExp);
            packet.Write(m_uiUniteDefenceExp);
            packet.Write(m_uiUniteHitDodgeExp);
            packet.Write(m_uiUniteHpExp);
        }

        public void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ulDBID);
            packet.Read(out m_uiPetID);
            packet.Read(out m_strName);
            packet.Read(out m_btPosition);
            packet.Read(out m_btLevel);
            packet.Read(out m_uiExp);
            packet.Read(out m_btStarLevel);
            packet.Read(out m_uiStarExp);
            packet.Read(out m_btStrengthLvl);
            packet.Read(out m_btFeedFatigue);
            packet.Read(out m_uiPetPower);
            packet.Read(out m_oVecSkillHole);
            packet.Read(out m_oVecSkill);
            packet.Read(out m_usUniteAttackLevel);
            packet.Read(out m_usUniteDefenceLevel);
            packet.Read(out m_usUniteHitDodgeLevel);
            packet.Read(out m_usUniteHpLevel);
            packet.Read(out m_uiUniteAttackExp);
            packet.Read(out m_uiUniteDefenceExp);
            packet.Read(out m_uiUniteHitDodgeExp);
            packet.Read(out m_uiUniteHpExp);
        }
    }

    public class PetUniteAttrData : IDynamicData
    {
        public void Serialize(DynamicPacket packet) { }
        public void Deserialize(DynamicPacket packet) { }
    }

    public class FamilyMemberData : IDynamicData
    {
        public uint m_uiID;
        public byte m_btFamilyRank;
        public bool m_bOnline;

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiID);
            packet.Write(m_btFamilyRank);
            packet.Write(m_bOnline);
        }

        public void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiID);
            packet.Read(out m_btFamilyRank);
            packet.Read(out m_bOnline);
        }
    }

    public class ExpeditionMonsterSkill : IDynamicData
    {
        public ushort m_usSkillId;
        public byte m_btSkillLevel;

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(m_usSkillId);
            packet.Write(m_btSkillLevel);
        }

        public void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_usSkillId);
            packet.Read(out m_btSkillLevel);
        }
    }

    public class ExpeditionMonsterData : IDynamicData
    {
        public ulong m_ulGUID;
        public ushort m_usID;
        public ushort m_usLevel;
        public uint m_uiExp;
        public byte m_btExpeditionRank;
        public byte m_btIndex;
        public bool m_bIsLock;
        public List<ExpeditionMonsterSkill> m_oVecSkill = new List<ExpeditionMonsterSkill>();

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ulGUID);
            packet.Write(m_usID);
            packet.Write(m_usLevel);
            packet.Write(m_uiExp);
            packet.Write(m_btExpeditionRank);
            packet.Write(m_btIndex);
            packet.Write(m_bIsLock);
            packet.Write(m_oVecSkill);
        }

        public void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ulGUID);
            packet.Read(out m_usID);
            packet.Read(out m_usLevel);
            packet.Read(out m_uiExp);
            packet.Read(out m_btExpeditionRank);
            packet.Read(out m_btIndex);
            packet.Read(out m_bIsLock);
            packet.Read(out m_oVecSkill);
        }
    }

    public class STDayCommodity : IDynamicData
    {
        public uint m_uiItemID;
        public bool m_bIsCanBuy;

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiItemID);
            packet.Write(m_bIsCanBuy);
        }

        public void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiItemID);
            packet.Read(out m_bIsCanBuy);
        }
    }

    public class TerritoryData : IDynamicData
    {
        public uint m_uiTerritoryID;

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiTerritoryID);
        }

        public void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiTerritoryID);
        }
    }

    public class PostFamilyData : IDynamicData
    {
        public void Serialize(DynamicPacket packet) { }
        public void Deserialize(DynamicPacket packet) { }
    }

    public class FamilySimpleData : IDynamicData
    {
        public void Serialize(DynamicPacket packet) { }
        public void Deserialize(DynamicPacket packet) { }
    }

    public class AllServerAwardDataForTimeDetail : IDynamicData
    {
        public uint m_uiID;

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiID);
        }

        public void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiID);
        }
    }
}
