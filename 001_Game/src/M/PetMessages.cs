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
        public static global::f.PetData Read(global::Catalog.ItemInfo aa)
        {
            global::f.PetData p = new global::f.PetData();
            aa.Read(out p.m_PetId);
            aa.Read(out p.m_State);
            aa.Read(out p.m_TemplateId);
            aa.Read(out p.m_Name);
            aa.Read(out p.m_Level);
            aa.Read(out p.m_Exp);
            aa.Read(out p.m_IntensifyLevel);
            aa.Read(out p.m_Star);
            aa.Read(out p.m_StarExp);
            aa.Read(out p.m_FeedFatigue);
            aa.Read(out p.m_Power);
            ushort n;
            aa.Read(out n);
            for (int i = 0; i < n; i++)
            {
                uint skill, from;
                aa.Read(out skill);
                aa.Read(out from);
                p.m_SkillIds.Add(skill);
                p.m_SkillSources.Add(from);
            }
            aa.Read(out p.m_Soul1Level); aa.Read(out p.m_Soul1Exp);
            aa.Read(out p.m_Soul2Level); aa.Read(out p.m_Soul2Exp);
            aa.Read(out p.m_Soul3Level); aa.Read(out p.m_Soul3Exp);
            aa.Read(out p.m_Soul4Level); aa.Read(out p.m_Soul4Exp);
            aa.Read(out p.m_Attack); aa.Read(out p.m_Defence); aa.Read(out p.m_MagicAttack); aa.Read(out p.m_MagicDefence);
            aa.Read(out p.m_Hit); aa.Read(out p.m_Dodge); aa.Read(out p.m_DamageToAI); aa.Read(out p.m_DamageFromAI);
            return p;
        }

        public static List<global::f.PetData> ReadList(global::Catalog.ItemInfo aa)
        {
            ushort n;
            aa.Read(out n);
            List<global::f.PetData> list = new List<global::f.PetData>();
            for (int i = 0; i < n; i++)
            {
                list.Add(Read(aa));
            }
            return list;
        }
    }

    // Release request for a pet.
    public class PetReleaseRequest : global::App.Messages.StreamMessage
    {
        public ulong PetId;

        public override void Serialize(global::Catalog.ItemInfo aa)
        {
            aa.Write(PetId);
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

        public override void Serialize(global::Catalog.ItemInfo aa)
        {
            aa.Write(PetId);
        }
    }

    // Upgrade request: the pet id and the upgrade type.
    public class PetUpgradeRequest : global::App.Messages.StreamMessage
    {
        public ulong PetId;
        public byte UpgradeType;

        public override void Serialize(global::Catalog.ItemInfo aa)
        {
            aa.Write(PetId);
            aa.Write(UpgradeType);
        }
    }

    // Skill slot change request: the pet id and the slot.
    public class PetSkillSlotRequest : global::App.Messages.StreamMessage
    {
        public ulong PetId;
        public byte Slot;

        public override void Serialize(global::Catalog.ItemInfo aa)
        {
            aa.Write(PetId);
            aa.Write(Slot);
        }
    }

    // Skill equip request: the slot, the pet id and the skill item id.
    public class PetSkillEquipRequest : global::App.Messages.StreamMessage
    {
        public byte Slot;
        public ulong PetId;
        public ulong SkillItemId;

        public override void Serialize(global::Catalog.ItemInfo aa)
        {
            aa.Write(Slot);
            aa.Write(PetId);
            aa.Write(SkillItemId);
        }
    }

    // Evolve request: the pet id, the material item id, the material count and the trigger.
    public class PetEvolveRequest : global::App.Messages.StreamMessage
    {
        public ulong PetId;
        public ulong MaterialItemId;
        public byte MaterialCount;
        public byte Trigger;

        public override void Serialize(global::Catalog.ItemInfo aa)
        {
            aa.Write(PetId);
            aa.Write(MaterialItemId);
            aa.Write(MaterialCount);
            aa.Write(Trigger);
        }
    }

    // Fighting pet set: the spawned entity id and the pet id.
    public class PetFightingNotify : global::App.Messages.StreamMessage
    {
        public const ushort TypeId = 523;
        public uint EntityId;
        public ulong PetId;

        public PetFightingNotify() { A(TypeId); }

        public void Decode(global::Catalog.ItemInfo aa) { Deserialize(aa); }

        public override void Deserialize(global::Catalog.ItemInfo aa)
        {
            aa.Read(out EntityId);
            aa.Read(out PetId);
        }
    }

    // A pet was added.
    public class PetAddedNotify : global::App.Messages.StreamMessage
    {
        public const ushort TypeId = 779;
        public global::f.PetData Pet;

        public PetAddedNotify() { A(TypeId); }

        public void Decode(global::Catalog.ItemInfo aa) { Deserialize(aa); }

        public override void Deserialize(global::Catalog.ItemInfo aa)
        {
            Pet = PetRecord.Read(aa);
        }
    }

    // A pet was updated as a whole.
    public class PetUpdatedNotify : global::App.Messages.StreamMessage
    {
        public const ushort TypeId = 1547;
        public global::f.PetData Pet;

        public PetUpdatedNotify() { A(TypeId); }

        public void Decode(global::Catalog.ItemInfo aa) { Deserialize(aa); }

        public override void Deserialize(global::Catalog.ItemInfo aa)
        {
            Pet = PetRecord.Read(aa);
        }
    }

    // The fighting pet left battle: the reason code.
    public class PetLeftBattleNotify : global::App.Messages.StreamMessage
    {
        public const ushort TypeId = 1803;
        public uint Reason;

        public PetLeftBattleNotify() { A(TypeId); }

        public void Decode(global::Catalog.ItemInfo aa) { Deserialize(aa); }

        public override void Deserialize(global::Catalog.ItemInfo aa)
        {
            aa.Read(out Reason);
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

        public void Decode(global::Catalog.ItemInfo aa) { Deserialize(aa); }

        public override void Deserialize(global::Catalog.ItemInfo aa)
        {
            aa.Read(out Talent);
            aa.Read(out Wisdom);
            aa.Read(out Vitality);
            aa.Read(out Spirit);
            aa.Read(out Growth);
            Pets = PetRecord.ReadList(aa);
            ReservePets = PetRecord.ReadList(aa);
        }
    }

    // Upgrade (skill learn) result code.
    public class PetUpgradeResultNotify : global::App.Messages.StreamMessage
    {
        public const ushort TypeId = 3083;
        public uint Result;

        public PetUpgradeResultNotify() { A(TypeId); }

        public void Decode(global::Catalog.ItemInfo aa) { Deserialize(aa); }

        public override void Deserialize(global::Catalog.ItemInfo aa)
        {
            aa.Read(out Result);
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

        public void Decode(global::Catalog.ItemInfo aa) { Deserialize(aa); }

        public override void Deserialize(global::Catalog.ItemInfo aa)
        {
            aa.Read(out Result);
            aa.Read(out PetId);
            aa.Read(out Slot);
            aa.Read(out SkillId);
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

        public void Decode(global::Catalog.ItemInfo aa) { Deserialize(aa); }

        public override void Deserialize(global::Catalog.ItemInfo aa)
        {
            aa.Read(out Result);
            aa.Read(out PetId);
            aa.Read(out Slot);
            aa.Read(out Source);
        }
    }

    // Pet experience update: pet id and the new value.
    public class PetExpNotify : global::App.Messages.StreamMessage
    {
        public const ushort TypeId = 1291;
        public ulong PetId;
        public int Exp;

        public PetExpNotify() { A(TypeId); }

        public void Decode(global::Catalog.ItemInfo aa) { Deserialize(aa); }

        public override void Deserialize(global::Catalog.ItemInfo aa)
        {
            aa.Read(out PetId);
            aa.Read(out Exp);
        }
    }

    // Pet removed: pet id and code.
    public class PetRemovedNotify : global::App.Messages.StreamMessage
    {
        public const ushort TypeId = 4107;
        public ulong PetId;
        public uint Result;

        public PetRemovedNotify() { A(TypeId); }

        public void Decode(global::Catalog.ItemInfo aa) { Deserialize(aa); }

        public override void Deserialize(global::Catalog.ItemInfo aa)
        {
            aa.Read(out PetId);
            aa.Read(out Result);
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

        public void Decode(global::Catalog.ItemInfo aa) { Deserialize(aa); }

        public override void Deserialize(global::Catalog.ItemInfo aa)
        {
            aa.Read(out Result);
            aa.Read(out PetId);
            aa.Read(out Star);
            aa.Read(out StarExp);
            aa.Read(out FeedFatigue);
        }
    }
}
