/*
 * The other pet messages of App.Tiles.PetManager: requests it sends through the network manager, and the replies
 * (registered in Gameplay.ServerMessageHandler) that it decodes with a(data). Pet records travel as PetRecord lays them.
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
            aa.A(out p.eve);
            aa.A(out p.d);
            aa.A(out p.evg);
            aa.A(out p.evh);
            aa.A(out p.C);
            aa.A(out p.evl);
            aa.A(out p.evi);
            aa.A(out p.evm);
            aa.A(out p.B);
            aa.A(out p.b);
            aa.A(out p.ewk);
            ushort n;
            aa.A(out n);
            for (int i = 0; i < n; i++)
            {
                uint skill, from;
                aa.A(out skill);
                aa.A(out from);
                p.ewm.Add(skill);
                p.ewl.Add(from);
            }
            aa.A(out p.ewp); aa.A(out p.f);
            aa.A(out p.ewo); aa.A(out p.ews);
            aa.A(out p.ewn); aa.A(out p.ewr);
            aa.A(out p.ewq); aa.A(out p.G);
            aa.A(out p.evy); aa.A(out p.ewd); aa.A(out p.evz); aa.A(out p.ewe);
            aa.A(out p.evw); aa.A(out p.evx); aa.A(out p.e); aa.A(out p.F);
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
        public ulong hlx;

        public override void Serialize(global::Catalog.ItemInfo aa)
        {
            aa.A(hlx);
        }
    }

    // Dismiss request for the fighting pet (no fields).
    public class PetDismissRequest : global::App.Messages.StreamMessage
    {
    }

    // Remove (abandon) request for a pet.
    public class PetRemoveRequest : global::App.Messages.StreamMessage
    {
        public ulong hoc;

        public override void Serialize(global::Catalog.ItemInfo aa)
        {
            aa.A(hoc);
        }
    }

    // Upgrade request: the pet id and the upgrade type.
    public class PetUpgradeRequest : global::App.Messages.StreamMessage
    {
        public ulong hnm;
        public byte hnn;

        public override void Serialize(global::Catalog.ItemInfo aa)
        {
            aa.A(hnm);
            aa.A(hnn);
        }
    }

    // Skill slot change request: the pet id and the slot.
    public class PetSkillSlotRequest : global::App.Messages.StreamMessage
    {
        public ulong hoj;
        public byte hok;

        public override void Serialize(global::Catalog.ItemInfo aa)
        {
            aa.A(hoj);
            aa.A(hok);
        }
    }

    // Skill equip request: the slot, the pet id and the skill item id.
    public class PetSkillEquipRequest : global::App.Messages.StreamMessage
    {
        public byte hne;
        public ulong hnc;
        public ulong hnd;

        public override void Serialize(global::Catalog.ItemInfo aa)
        {
            aa.A(hne);
            aa.A(hnc);
            aa.A(hnd);
        }
    }

    // Evolve request: the pet id, the material item id, the material count and the trigger.
    public class PetEvolveRequest : global::App.Messages.StreamMessage
    {
        public ulong hor;
        public ulong hos;
        public byte hot;
        public byte B;

        public override void Serialize(global::Catalog.ItemInfo aa)
        {
            aa.A(hor);
            aa.A(hos);
            aa.A(hot);
            aa.A(B);
        }
    }

    // Fighting pet set: the spawned entity id and the pet id.
    public class PetFightingNotify : global::App.Messages.StreamMessage
    {
        public const ushort TypeId = 523;
        public uint hma;
        public ulong hmb;

        public PetFightingNotify() { A(TypeId); }

        public void a(global::Catalog.ItemInfo aa) { Deserialize(aa); }

        public override void Deserialize(global::Catalog.ItemInfo aa)
        {
            aa.A(out hma);
            aa.A(out hmb);
        }
    }

    // A pet was added.
    public class PetAddedNotify : global::App.Messages.StreamMessage
    {
        public const ushort TypeId = 779;
        public global::f.PetData hme;

        public PetAddedNotify() { A(TypeId); }

        public void a(global::Catalog.ItemInfo aa) { Deserialize(aa); }

        public override void Deserialize(global::Catalog.ItemInfo aa)
        {
            hme = PetRecord.Read(aa);
        }
    }

    // A pet was updated as a whole.
    public class PetUpdatedNotify : global::App.Messages.StreamMessage
    {
        public const ushort TypeId = 1547;
        public global::f.PetData hmo;

        public PetUpdatedNotify() { A(TypeId); }

        public void a(global::Catalog.ItemInfo aa) { Deserialize(aa); }

        public override void Deserialize(global::Catalog.ItemInfo aa)
        {
            hmo = PetRecord.Read(aa);
        }
    }

    // The fighting pet left battle: the reason code.
    public class PetLeftBattleNotify : global::App.Messages.StreamMessage
    {
        public const ushort TypeId = 1803;
        public uint hmr;

        public PetLeftBattleNotify() { A(TypeId); }

        public void a(global::Catalog.ItemInfo aa) { Deserialize(aa); }

        public override void Deserialize(global::Catalog.ItemInfo aa)
        {
            aa.A(out hmr);
        }
    }

    // Whole pet list: the five pet counters and the main and reserve lists.
    public class PetListNotify : global::App.Messages.StreamMessage
    {
        public const ushort TypeId = 2059;
        public uint hmu;
        public uint B;
        public uint hmv;
        public uint hmw;
        public uint hmx;
        public List<global::f.PetData> hmy;
        public List<global::f.PetData> hmz;

        public PetListNotify() { A(TypeId); }

        public void a(global::Catalog.ItemInfo aa) { Deserialize(aa); }

        public override void Deserialize(global::Catalog.ItemInfo aa)
        {
            aa.A(out hmu);
            aa.A(out B);
            aa.A(out hmv);
            aa.A(out hmw);
            aa.A(out hmx);
            hmy = PetRecord.ReadList(aa);
            hmz = PetRecord.ReadList(aa);
        }
    }

    // Upgrade (skill learn) result code.
    public class PetUpgradeResultNotify : global::App.Messages.StreamMessage
    {
        public const ushort TypeId = 3083;
        public uint hnr;

        public PetUpgradeResultNotify() { A(TypeId); }

        public void a(global::Catalog.ItemInfo aa) { Deserialize(aa); }

        public override void Deserialize(global::Catalog.ItemInfo aa)
        {
            aa.A(out hnr);
        }
    }

    // Skill slot result: code, pet id, slot and the new skill.
    public class PetSkillSlotResultNotify : global::App.Messages.StreamMessage
    {
        public const ushort TypeId = 4619;
        public uint b;
        public ulong hon;
        public int hoo;
        public uint B;

        public PetSkillSlotResultNotify() { A(TypeId); }

        public void a(global::Catalog.ItemInfo aa) { Deserialize(aa); }

        public override void Deserialize(global::Catalog.ItemInfo aa)
        {
            aa.A(out b);
            aa.A(out hon);
            aa.A(out hoo);
            aa.A(out B);
        }
    }

    // Skill update: code, pet id, slot and the new value of the slot's source.
    public class PetSkillUpdateNotify : global::App.Messages.StreamMessage
    {
        public const ushort TypeId = 2571;
        public uint B;
        public ulong hnh;
        public int hni;
        public uint hnj;

        public PetSkillUpdateNotify() { A(TypeId); }

        public void a(global::Catalog.ItemInfo aa) { Deserialize(aa); }

        public override void Deserialize(global::Catalog.ItemInfo aa)
        {
            aa.A(out B);
            aa.A(out hnh);
            aa.A(out hni);
            aa.A(out hnj);
        }
    }

    // Pet experience update: pet id and the new value.
    public class PetExpNotify : global::App.Messages.StreamMessage
    {
        public const ushort TypeId = 1291;
        public ulong hmj;
        public int hml;

        public PetExpNotify() { A(TypeId); }

        public void a(global::Catalog.ItemInfo aa) { Deserialize(aa); }

        public override void Deserialize(global::Catalog.ItemInfo aa)
        {
            aa.A(out hmj);
            aa.A(out hml);
        }
    }

    // Pet removed: pet id and code.
    public class PetRemovedNotify : global::App.Messages.StreamMessage
    {
        public const ushort TypeId = 4107;
        public ulong hof;
        public uint hog;

        public PetRemovedNotify() { A(TypeId); }

        public void a(global::Catalog.ItemInfo aa) { Deserialize(aa); }

        public override void Deserialize(global::Catalog.ItemInfo aa)
        {
            aa.A(out hof);
            aa.A(out hog);
        }
    }

    // Evolve result: code, pet id and the pet's new star fields.
    public class PetEvolveResultNotify : global::App.Messages.StreamMessage
    {
        public const ushort TypeId = 5131;
        public uint b;
        public ulong how;
        public uint hox;
        public uint hoy;
        public uint B;

        public PetEvolveResultNotify() { A(TypeId); }

        public void a(global::Catalog.ItemInfo aa) { Deserialize(aa); }

        public override void Deserialize(global::Catalog.ItemInfo aa)
        {
            aa.A(out b);
            aa.A(out how);
            aa.A(out hox);
            aa.A(out hoy);
            aa.A(out B);
        }
    }
}
