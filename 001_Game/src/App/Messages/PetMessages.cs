/*
 * The pet messages of App.Tiles.PetManager: requests it builds and sends through the connection, and
 * replies (registered by code in Gameplay.ServerMessageHandler) that it decodes with a(data).
 */
using System.Collections.Generic;

namespace App.Messages
{
    // Feed request for a pet: the pet id and the channel.
    public class PetFeedRequest : StreamMessage
    {
        public ulong hpb;
        public byte hpc;

        public override void Serialize(global::Catalog.ItemInfo aa)
        {
            aa.A(hpb);
            aa.A(hpc);
        }
    }

    // Training-mode request: the pet id and the mode.
    public class PetTrainingModeRequest : StreamMessage
    {
        public ulong hpj;
        public byte hpk;

        public override void Serialize(global::Catalog.ItemInfo aa)
        {
            aa.A(hpj);
            aa.A(hpk);
        }
    }

    // Integration request for a pet.
    public class PetIntegrateRequest : StreamMessage
    {
        public ulong hps;

        public override void Serialize(global::Catalog.ItemInfo aa)
        {
            aa.A(hps);
        }
    }

    // Fight toggle request for the reborn pet: 1 on, 0 off.
    public class PetFightToggleRequest : StreamMessage
    {
        public ulong hri;
        public byte hrj;

        public override void Serialize(global::Catalog.ItemInfo aa)
        {
            aa.A(hri);
            aa.A(hrj);
        }
    }

    // Rename request: the pet id and the new name as UTF-8 bytes.
    public class PetRenameRequest : StreamMessage
    {
        public ulong hqd;
        public byte[] hqe;

        public override void Serialize(global::Catalog.ItemInfo aa)
        {
            aa.A(hqd);
            aa.A(hqe);
        }
    }

    // Details request for a pet.
    public class PetDetailsRequest : StreamMessage
    {
        public ulong hqp;

        public override void Serialize(global::Catalog.ItemInfo aa)
        {
            aa.A(hqp);
        }
    }

    // Star upgrade request: the pet id and, when chosen, the material pet ids.
    public class PetStarUpgradeRequest : StreamMessage
    {
        public ulong hqv;
        public List<ulong> hqw;

        public override void Serialize(global::Catalog.ItemInfo aa)
        {
            aa.A(hqv);
            aa.A((ushort)(hqw == null ? 0 : hqw.Count));
            if (hqw != null) foreach (ulong id in hqw) aa.A(id);
        }
    }

    // Release confirmation request (no fields).
    public class PetReleaseRequest : StreamMessage
    {
    }

    // Soul upgrade request for a pet.
    public class i : StreamMessage
    {
        public ulong hro;

        public override void Serialize(global::Catalog.ItemInfo aa)
        {
            aa.A(hro);
        }
    }

    // Integration cancel request (no fields).
    public class PetIntegrateCancelRequest : StreamMessage
    {
    }

    // Integration info request (no fields).
    public class PetIntegrateInfoRequest : StreamMessage
    {
    }

    // Training update: pet id, result code (0 = done) and the new value.
    public class PetTrainingUpdate : StreamMessage
    {
        public const ushort TypeId = 5643;
        public ulong hpf;
        public uint hpg;
        public uint B;

        public PetTrainingUpdate()
        {
            A(TypeId);
        }

        public void a(global::Catalog.ItemInfo aa)
        {
            Deserialize(aa);
        }

        public override void Deserialize(global::Catalog.ItemInfo aa)
        {
            aa.A(out hpf);
            aa.A(out hpg);
            aa.A(out B);
        }
    }

    // Skill train update: pet id, slot, outcome and the new skill value.
    public class PetSkillTrainUpdate : StreamMessage
    {
        public const ushort TypeId = 6155;
        public ulong hpn;
        public int hpo;
        public byte hpp;
        public uint B;

        public PetSkillTrainUpdate()
        {
            A(TypeId);
        }

        public void a(global::Catalog.ItemInfo aa)
        {
            Deserialize(aa);
        }

        public override void Deserialize(global::Catalog.ItemInfo aa)
        {
            aa.A(out hpn);
            aa.A(out hpo);
            aa.A(out hpp);
            aa.A(out B);
        }
    }

    // Reborn start: result code, the second pet id and six counters.
    public class PetRebornStart : StreamMessage
    {
        public const ushort TypeId = 6667;
        public uint hpw;
        public ulong hpv;
        public uint B;
        public uint b;
        public uint hpx;
        public uint hpy;
        public uint hpz;
        public uint hqa;

        public PetRebornStart()
        {
            A(TypeId);
        }

        public void a(global::Catalog.ItemInfo aa)
        {
            Deserialize(aa);
        }

        public override void Deserialize(global::Catalog.ItemInfo aa)
        {
            aa.A(out hpw);
            aa.A(out hpv);
            aa.A(out B);
            aa.A(out b);
            aa.A(out hpx);
            aa.A(out hpy);
            aa.A(out hpz);
            aa.A(out hqa);
        }
    }

    // Pet name update: pet id and the name as UTF-8 bytes.
    public class PetNameUpdate : StreamMessage
    {
        public const ushort TypeId = 7179;
        public ulong hqh;
        public byte[] hqi;

        public PetNameUpdate()
        {
            A(TypeId);
        }

        public void a(global::Catalog.ItemInfo aa)
        {
            Deserialize(aa);
        }

        public override void Deserialize(global::Catalog.ItemInfo aa)
        {
            aa.A(out hqh);
            aa.A(out hqi);
        }
    }

    // Pet error notice: the code of its text.
    public class PetErrorNotice : StreamMessage
    {
        public const ushort TypeId = 7947;
        public uint hqs;

        public PetErrorNotice()
        {
            A(TypeId);
        }

        public void a(global::Catalog.ItemInfo aa)
        {
            Deserialize(aa);
        }

        public override void Deserialize(global::Catalog.ItemInfo aa)
        {
            aa.A(out hqs);
        }
    }

    // Star upgrade result: code, pet id and the pet's new star fields.
    public class PetStarUpgradeResult : StreamMessage
    {
        public const ushort TypeId = 8459;
        public uint b;
        public ulong hqz;
        public uint hra;
        public uint hrb;
        public uint B;

        public PetStarUpgradeResult()
        {
            A(TypeId);
        }

        public void a(global::Catalog.ItemInfo aa)
        {
            Deserialize(aa);
        }

        public override void Deserialize(global::Catalog.ItemInfo aa)
        {
            aa.A(out b);
            aa.A(out hqz);
            aa.A(out hra);
            aa.A(out hrb);
            aa.A(out B);
        }
    }

    // Pet select result: code and the two counters.
    public class PetSelectResult : StreamMessage
    {
        public const ushort TypeId = 8971;
        public int hrf;
        public uint B;
        public uint b;

        public PetSelectResult()
        {
            A(TypeId);
        }

        public void a(global::Catalog.ItemInfo aa)
        {
            Deserialize(aa);
        }

        public override void Deserialize(global::Catalog.ItemInfo aa)
        {
            aa.A(out hrf);
            aa.A(out B);
            aa.A(out b);
        }
    }

    // Integration result: pet id and code.
    public class PetIntegrateResult : StreamMessage
    {
        public const ushort TypeId = 9995;
        public ulong hrr;
        public uint hrs;

        public PetIntegrateResult()
        {
            A(TypeId);
        }

        public void a(global::Catalog.ItemInfo aa)
        {
            Deserialize(aa);
        }

        public override void Deserialize(global::Catalog.ItemInfo aa)
        {
            aa.A(out hrr);
            aa.A(out hrs);
        }
    }

    // Integration cancelled (no fields).
    public class PetIntegrateCancelled : StreamMessage
    {
        public const ushort TypeId = 10763;

        public PetIntegrateCancelled()
        {
            A(TypeId);
        }

        public void a(global::Catalog.ItemInfo aa)
        {
            Deserialize(aa);
        }
    }

    // Soul upgrade result: code, pet id, soul kind, new level and second value.
    public class PetSoulUpgradeResult : StreamMessage
    {
        public const ushort TypeId = 11275;
        public uint hsn;
        public ulong hsj;
        public byte hsk;
        public int hsl;
        public uint hsm;

        public PetSoulUpgradeResult()
        {
            A(TypeId);
        }

        public void a(global::Catalog.ItemInfo aa)
        {
            Deserialize(aa);
        }

        public override void Deserialize(global::Catalog.ItemInfo aa)
        {
            aa.A(out hsn);
            aa.A(out hsj);
            aa.A(out hsk);
            aa.A(out hsl);
            aa.A(out hsm);
        }
    }

    // Transfer result: the code.
    public class PetTransferResult : StreamMessage
    {
        public const ushort TypeId = 11787;
        public uint hsu;

        public PetTransferResult()
        {
            A(TypeId);
        }

        public void a(global::Catalog.ItemInfo aa)
        {
            Deserialize(aa);
        }

        public override void Deserialize(global::Catalog.ItemInfo aa)
        {
            aa.A(out hsu);
        }
    }
}
