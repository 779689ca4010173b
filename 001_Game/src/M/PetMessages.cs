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
            aa.A(out p.m_PetId);
            aa.A(out p.m_State);
            aa.A(out p.m_TemplateId);
            aa.A(out p.m_Name);
            aa.A(out p.m_Level);
            aa.A(out p.m_Exp);
            aa.A(out p.m_IntensifyLevel);
            aa.A(out p.m_Star);
            aa.A(out p.m_StarExp);
            aa.A(out p.m_FeedFatigue);
            aa.A(out p.m_Power);
            ushort n;
            aa.A(out n);
            for (int i = 0; i < n; i++)
            {
                uint skill, from;
                aa.A(out skill);
                aa.A(out from);
                p.m_SkillIds.Add(skill);
                p.m_SkillSources.Add(from);
            }
            aa.A(out p.m_Soul1Level); aa.A(out p.m_Soul1Exp);
            aa.A(out p.m_Soul2Level); aa.A(out p.m_Soul2Exp);
            aa.A(out p.m_Soul3Level); aa.A(out p.m_Soul3Exp);
            aa.A(out p.m_Soul4Level); aa.A(out p.m_Soul4Exp);
            aa.A(out p.m_Attack); aa.A(out p.m_Defence); aa.A(out p.m_MagicAttack); aa.A(out p.m_MagicDefence);
            aa.A(out p.m_Hit); aa.A(out p.m_Dodge); aa.A(out p.m_DamageToAI); aa.A(out p.m_DamageFromAI);
            return p;
        }

        public static List<global::f.PetData> ReadList(global::Catalog.ItemInfo aa)
        {
            ushort n;
            aa.A(out n);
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
            aa.A(PetId);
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
            aa.A(PetId);
        }
    }

    // Upgrade request: the pet id and the upgrade type.
    public class PetUpgradeRequest : global::App.Messages.StreamMessage
    {
        public ulong PetId;
        public byte UpgradeType;

        public override void Serialize(global::Catalog.ItemInfo aa)
        {
            aa.A(PetId);
            aa.A(UpgradeType);
        }
    }

    // Skill slot change request: the pet id and the slot.
    public class PetSkillSlotRequest : global::App.Messages.StreamMessage
    {
        public ulong PetId;
        public byte Slot;

        public override void Serialize(global::Catalog.ItemInfo aa)
        {
            aa.A(PetId);
            aa.A(Slot);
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
            aa.A(Slot);
            aa.A(PetId);
            aa.A(SkillItemId);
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
            aa.A(PetId);
            aa.A(MaterialItemId);
            aa.A(MaterialCount);
            aa.A(Trigger);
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
            aa.A(out EntityId);
            aa.A(out PetId);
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
            aa.A(out Reason);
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
            aa.A(out Talent);
            aa.A(out Wisdom);
            aa.A(out Vitality);
            aa.A(out Spirit);
            aa.A(out Growth);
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
            aa.A(out Result);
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
            aa.A(out Result);
            aa.A(out PetId);
            aa.A(out Slot);
            aa.A(out SkillId);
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
            aa.A(out Result);
            aa.A(out PetId);
            aa.A(out Slot);
            aa.A(out Source);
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
            aa.A(out PetId);
            aa.A(out Exp);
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
            aa.A(out PetId);
            aa.A(out Result);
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
            aa.A(out Result);
            aa.A(out PetId);
            aa.A(out Star);
            aa.A(out StarExp);
            aa.A(out FeedFatigue);
        }
    }
}
