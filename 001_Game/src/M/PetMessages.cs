/*
 * The other pet messages of App.Tiles.PetManager: requests it sends through the network manager, and the replies
 * (registered in Gameplay.ServerMessageHandler) that it decodes with Decode(data). Pet records travel as PetRecord lays them.
 */
using System.Collections.Generic;

namespace M
{
    // Wire form of one f.PetData.
    public static class PetRecord
    {
        public static global::f.PetData Read(global::Catalog.ItemInfo stream)
        {
            global::f.PetData p = new global::f.PetData();
            stream.Read(out p.m_PetId);
            stream.Read(out p.m_State);
            stream.Read(out p.m_TemplateId);
            stream.Read(out p.m_Name);
            stream.Read(out p.m_Level);
            stream.Read(out p.m_Exp);
            stream.Read(out p.m_IntensifyLevel);
            stream.Read(out p.m_Star);
            stream.Read(out p.m_StarExp);
            stream.Read(out p.m_FeedFatigue);
            stream.Read(out p.m_Power);
            ushort n;
            stream.Read(out n);
            for (int i = 0; i < n; i++)
            {
                uint skill, from;
                stream.Read(out skill);
                stream.Read(out from);
                p.m_SkillIds.Add(skill);
                p.m_SkillSources.Add(from);
            }
            stream.Read(out p.m_Soul1Level); stream.Read(out p.m_Soul1Exp);
            stream.Read(out p.m_Soul2Level); stream.Read(out p.m_Soul2Exp);
            stream.Read(out p.m_Soul3Level); stream.Read(out p.m_Soul3Exp);
            stream.Read(out p.m_Soul4Level); stream.Read(out p.m_Soul4Exp);
            stream.Read(out p.m_Attack); stream.Read(out p.m_Defence); stream.Read(out p.m_MagicAttack); stream.Read(out p.m_MagicDefence);
            stream.Read(out p.m_Hit); stream.Read(out p.m_Dodge); stream.Read(out p.m_DamageToAI); stream.Read(out p.m_DamageFromAI);
            return p;
        }

        public static List<global::f.PetData> ReadList(global::Catalog.ItemInfo stream)
        {
            ushort n;
            stream.Read(out n);
            List<global::f.PetData> list = new List<global::f.PetData>();
            for (int i = 0; i < n; i++)
            {
                list.Add(Read(stream));
            }
            return list;
        }
    }

    // Release request for a pet.
    public class PetReleaseRequest : global::App.Messages.StreamMessage
    {
        public ulong PetId;

        public override void Serialize(global::Catalog.ItemInfo stream)
        {
            stream.Write(PetId);
        }
    }

    // Dismiss request for the fighting pet (no fields).
    public class PetDismissRequest : global::App.Messages.StreamMessage
    {
    }

    // Remove (abandon) request for a pet.
    public class PetRemoveRequest : global::App.Messages.StreamMessage
    {
        public ulong PetId;

        public override void Serialize(global::Catalog.ItemInfo stream)
        {
            stream.Write(PetId);
        }
    }

    // Upgrade request: the pet id and the upgrade type.
    public class PetUpgradeRequest : global::App.Messages.StreamMessage
    {
        public ulong PetId;
        public byte UpgradeType;

        public override void Serialize(global::Catalog.ItemInfo stream)
        {
            stream.Write(PetId);
            stream.Write(UpgradeType);
        }
    }

    // Skill slot change request: the pet id and the slot.
    public class PetSkillSlotRequest : global::App.Messages.StreamMessage
    {
        public ulong PetId;
        public byte Slot;

        public override void Serialize(global::Catalog.ItemInfo stream)
        {
            stream.Write(PetId);
            stream.Write(Slot);
        }
    }

    // Skill equip request: the slot, the pet id and the skill item id.
    public class PetSkillEquipRequest : global::App.Messages.StreamMessage
    {
        public byte Slot;
        public ulong PetId;
        public ulong SkillItemId;

        public override void Serialize(global::Catalog.ItemInfo stream)
        {
            stream.Write(Slot);
            stream.Write(PetId);
            stream.Write(SkillItemId);
        }
    }

    // Evolve request: the pet id, the material item id, the material count and the trigger.
    public class PetEvolveRequest : global::App.Messages.StreamMessage
    {
        public ulong PetId;
        public ulong MaterialItemId;
        public byte MaterialCount;
        public byte Trigger;

        public override void Serialize(global::Catalog.ItemInfo stream)
        {
            stream.Write(PetId);
            stream.Write(MaterialItemId);
            stream.Write(MaterialCount);
            stream.Write(Trigger);
        }
    }

    // Fighting pet set: the spawned entity id and the pet id.
    public class PetFightingNotify : global::App.Messages.StreamMessage
    {
        public const ushort TypeId = 523;
        public uint EntityId;
        public ulong PetId;

        public PetFightingNotify() { A(TypeId); }

        public void Decode(global::Catalog.ItemInfo stream) { Deserialize(stream); }

        public override void Deserialize(global::Catalog.ItemInfo stream)
        {
            stream.Read(out EntityId);
            stream.Read(out PetId);
        }
    }

    // A pet was added.
    public class PetAddedNotify : global::App.Messages.StreamMessage
    {
        public const ushort TypeId = 779;
        public global::f.PetData Pet;

        public PetAddedNotify() { A(TypeId); }

        public void Decode(global::Catalog.ItemInfo stream) { Deserialize(stream); }

        public override void Deserialize(global::Catalog.ItemInfo stream)
        {
            Pet = PetRecord.Read(stream);
        }
    }

    // A pet was updated as a whole.
    public class PetUpdatedNotify : global::App.Messages.StreamMessage
    {
        public const ushort TypeId = 1547;
        public global::f.PetData Pet;

        public PetUpdatedNotify() { A(TypeId); }

        public void Decode(global::Catalog.ItemInfo stream) { Deserialize(stream); }

        public override void Deserialize(global::Catalog.ItemInfo stream)
        {
            Pet = PetRecord.Read(stream);
        }
    }

    // The fighting pet left battle: the reason code.
    public class PetLeftBattleNotify : global::App.Messages.StreamMessage
    {
        public const ushort TypeId = 1803;
        public uint Reason;

        public PetLeftBattleNotify() { A(TypeId); }

        public void Decode(global::Catalog.ItemInfo stream) { Deserialize(stream); }

        public override void Deserialize(global::Catalog.ItemInfo stream)
        {
            stream.Read(out Reason);
        }
    }

    // Whole pet list: the five pet counters and the main and reserve lists.
    public class PetListNotify : global::App.Messages.StreamMessage
    {
        public const ushort TypeId = 2059;
        public uint Talent;
        public uint Wisdom;
        public uint Vitality;
        public uint Spirit;
        public uint Growth;
        public List<global::f.PetData> Pets;
        public List<global::f.PetData> ReservePets;

        public PetListNotify() { A(TypeId); }

        public void Decode(global::Catalog.ItemInfo stream) { Deserialize(stream); }

        public override void Deserialize(global::Catalog.ItemInfo stream)
        {
            stream.Read(out Talent);
            stream.Read(out Wisdom);
            stream.Read(out Vitality);
            stream.Read(out Spirit);
            stream.Read(out Growth);
            Pets = PetRecord.ReadList(stream);
            ReservePets = PetRecord.ReadList(stream);
        }
    }

    // Upgrade (skill learn) result code.
    public class PetUpgradeResultNotify : global::App.Messages.StreamMessage
    {
        public const ushort TypeId = 3083;
        public uint Result;

        public PetUpgradeResultNotify() { A(TypeId); }

        public void Decode(global::Catalog.ItemInfo stream) { Deserialize(stream); }

        public override void Deserialize(global::Catalog.ItemInfo stream)
        {
            stream.Read(out Result);
        }
    }

    // Skill slot result: code, pet id, slot and the new skill.
    public class PetSkillSlotResultNotify : global::App.Messages.StreamMessage
    {
        public const ushort TypeId = 4619;
        public uint Result;
        public ulong PetId;
        public int Slot;
        public uint SkillId;

        public PetSkillSlotResultNotify() { A(TypeId); }

        public void Decode(global::Catalog.ItemInfo stream) { Deserialize(stream); }

        public override void Deserialize(global::Catalog.ItemInfo stream)
        {
            stream.Read(out Result);
            stream.Read(out PetId);
            stream.Read(out Slot);
            stream.Read(out SkillId);
        }
    }

    // Skill update: code, pet id, slot and the new value of the slot's source.
    public class PetSkillUpdateNotify : global::App.Messages.StreamMessage
    {
        public const ushort TypeId = 2571;
        public uint Result;
        public ulong PetId;
        public int Slot;
        public uint Source;

        public PetSkillUpdateNotify() { A(TypeId); }

        public void Decode(global::Catalog.ItemInfo stream) { Deserialize(stream); }

        public override void Deserialize(global::Catalog.ItemInfo stream)
        {
            stream.Read(out Result);
            stream.Read(out PetId);
            stream.Read(out Slot);
            stream.Read(out Source);
        }
    }

    // Pet experience update: pet id and the new value.
    public class PetExpNotify : global::App.Messages.StreamMessage
    {
        public const ushort TypeId = 1291;
        public ulong PetId;
        public int Exp;

        public PetExpNotify() { A(TypeId); }

        public void Decode(global::Catalog.ItemInfo stream) { Deserialize(stream); }

        public override void Deserialize(global::Catalog.ItemInfo stream)
        {
            stream.Read(out PetId);
            stream.Read(out Exp);
        }
    }

    // Pet removed: pet id and code.
    public class PetRemovedNotify : global::App.Messages.StreamMessage
    {
        public const ushort TypeId = 4107;
        public ulong PetId;
        public uint Result;

        public PetRemovedNotify() { A(TypeId); }

        public void Decode(global::Catalog.ItemInfo stream) { Deserialize(stream); }

        public override void Deserialize(global::Catalog.ItemInfo stream)
        {
            stream.Read(out PetId);
            stream.Read(out Result);
        }
    }

    // Evolve result: code, pet id and the pet's new star fields.
    public class PetEvolveResultNotify : global::App.Messages.StreamMessage
    {
        public const ushort TypeId = 5131;
        public uint Result;
        public ulong PetId;
        public uint Star;
        public uint StarExp;
        public uint FeedFatigue;

        public PetEvolveResultNotify() { A(TypeId); }

        public void Decode(global::Catalog.ItemInfo stream) { Deserialize(stream); }

        public override void Deserialize(global::Catalog.ItemInfo stream)
        {
            stream.Read(out Result);
            stream.Read(out PetId);
            stream.Read(out Star);
            stream.Read(out StarExp);
            stream.Read(out FeedFatigue);
        }
    }
}
