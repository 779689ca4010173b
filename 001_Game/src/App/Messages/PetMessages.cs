/*
 * The pet messages of App.Tiles.PetManager: requests it builds and sends through the connection, and
 * replies (registered by code in Gameplay.ServerMessageHandler) that it decodes with Decode(data).
 */
using System.Collections.Generic;

namespace App.Messages
{
    // Feed request for a pet: the pet id and the channel.
    public class PetFeedRequest : StreamMessage
    {
        public ulong PetId;
        public byte Channel;

        public override void Serialize(global::Catalog.ItemInfo stream)
        {
            stream.Write(PetId);
            stream.Write(Channel);
        }
    }

    // Training-mode request: the pet id and the mode.
    public class PetTrainingModeRequest : StreamMessage
    {
        public ulong PetId;
        public byte Mode;

        public override void Serialize(global::Catalog.ItemInfo stream)
        {
            stream.Write(PetId);
            stream.Write(Mode);
        }
    }

    // Integration request for a pet.
    public class PetIntegrateRequest : StreamMessage
    {
        public ulong PetId;

        public override void Serialize(global::Catalog.ItemInfo stream)
        {
            stream.Write(PetId);
        }
    }

    // Fight toggle request for the reborn pet: 1 on, 0 off.
    public class PetFightToggleRequest : StreamMessage
    {
        public ulong PetId;
        public byte Enable;

        public override void Serialize(global::Catalog.ItemInfo stream)
        {
            stream.Write(PetId);
            stream.Write(Enable);
        }
    }

    // Rename request: the pet id and the new name as UTF-8 bytes.
    public class PetRenameRequest : StreamMessage
    {
        public ulong PetId;
        public byte[] Name;

        public override void Serialize(global::Catalog.ItemInfo stream)
        {
            stream.Write(PetId);
            stream.Write(Name);
        }
    }

    // Details request for a pet.
    public class PetDetailsRequest : StreamMessage
    {
        public ulong PetId;

        public override void Serialize(global::Catalog.ItemInfo stream)
        {
            stream.Write(PetId);
        }
    }

    // Star upgrade request: the pet id and, when chosen, the material pet ids.
    public class PetStarUpgradeRequest : StreamMessage
    {
        public ulong PetId;
        public List<ulong> MaterialIds;

        public override void Serialize(global::Catalog.ItemInfo stream)
        {
            stream.Write(PetId);
            stream.Write((ushort)(MaterialIds == null ? 0 : MaterialIds.Count));
            if (MaterialIds != null) foreach (ulong id in MaterialIds) stream.Write(id);
        }
    }

    // Release confirmation request (no fields).
    public class PetReleaseRequest : StreamMessage
    {
    }

    // Soul upgrade request for a pet.
    public class PetSendIntegrateRequest : StreamMessage
    {
        public ulong PetId;

        public override void Serialize(global::Catalog.ItemInfo stream)
        {
            stream.Write(PetId);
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
        public ulong PetId;
        public uint Result;
        public uint NewValue;

        public PetTrainingUpdate()
        {
            A(TypeId);
        }

        public void Decode(global::Catalog.ItemInfo stream)
        {
            Deserialize(stream);
        }

        public override void Deserialize(global::Catalog.ItemInfo stream)
        {
            stream.Read(out PetId);
            stream.Read(out Result);
            stream.Read(out NewValue);
        }
    }

    // Skill train update: pet id, slot, outcome and the new skill value.
    public class PetSkillTrainUpdate : StreamMessage
    {
        public const ushort TypeId = 6155;
        public ulong PetId;
        public int Slot;
        public byte Outcome;
        public uint SkillValue;

        public PetSkillTrainUpdate()
        {
            A(TypeId);
        }

        public void Decode(global::Catalog.ItemInfo stream)
        {
            Deserialize(stream);
        }

        public override void Deserialize(global::Catalog.ItemInfo stream)
        {
            stream.Read(out PetId);
            stream.Read(out Slot);
            stream.Read(out Outcome);
            stream.Read(out SkillValue);
        }
    }

    // Reborn start: result code, the second pet id and six counters.
    public class PetRebornStart : StreamMessage
    {
        public const ushort TypeId = 6667;
        public uint Result;
        public ulong SecondPetId;
        public uint Strength;
        public uint Agility;
        public uint Intellect;
        public uint Vitality;
        public uint Spirit;
        public uint Growth;

        public PetRebornStart()
        {
            A(TypeId);
        }

        public void Decode(global::Catalog.ItemInfo stream)
        {
            Deserialize(stream);
        }

        public override void Deserialize(global::Catalog.ItemInfo stream)
        {
            stream.Read(out Result);
            stream.Read(out SecondPetId);
            stream.Read(out Strength);
            stream.Read(out Agility);
            stream.Read(out Intellect);
            stream.Read(out Vitality);
            stream.Read(out Spirit);
            stream.Read(out Growth);
        }
    }

    // Pet name update: pet id and the name as UTF-8 bytes.
    public class PetNameUpdate : StreamMessage
    {
        public const ushort TypeId = 7179;
        public ulong PetId;
        public byte[] Name;

        public PetNameUpdate()
        {
            A(TypeId);
        }

        public void Decode(global::Catalog.ItemInfo stream)
        {
            Deserialize(stream);
        }

        public override void Deserialize(global::Catalog.ItemInfo stream)
        {
            stream.Read(out PetId);
            stream.Read(out Name);
        }
    }

    // Pet error notice: the code of its text.
    public class PetErrorNotice : StreamMessage
    {
        public const ushort TypeId = 7947;
        public uint Code;

        public PetErrorNotice()
        {
            A(TypeId);
        }

        public void Decode(global::Catalog.ItemInfo stream)
        {
            Deserialize(stream);
        }

        public override void Deserialize(global::Catalog.ItemInfo stream)
        {
            stream.Read(out Code);
        }
    }

    // Star upgrade result: code, pet id and the pet's new star fields.
    public class PetStarUpgradeResult : StreamMessage
    {
        public const ushort TypeId = 8459;
        public uint Result;
        public ulong PetId;
        public uint hra;
        public uint hrb;
        public uint B;

        public PetStarUpgradeResult()
        {
            A(TypeId);
        }

        public void Decode(global::Catalog.ItemInfo stream)
        {
            Deserialize(stream);
        }

        public override void Deserialize(global::Catalog.ItemInfo stream)
        {
            stream.Read(out Result);
            stream.Read(out PetId);
            stream.Read(out hra);
            stream.Read(out hrb);
            stream.Read(out B);
        }
    }

    // Pet select result: code and the two counters.
    public class PetSelectResult : StreamMessage
    {
        public const ushort TypeId = 8971;
        public int Result;
        public uint Talent;
        public uint Wisdom;

        public PetSelectResult()
        {
            A(TypeId);
        }

        public void Decode(global::Catalog.ItemInfo stream)
        {
            Deserialize(stream);
        }

        public override void Deserialize(global::Catalog.ItemInfo stream)
        {
            stream.Read(out Result);
            stream.Read(out Talent);
            stream.Read(out Wisdom);
        }
    }

    // Integration result: pet id and code.
    public class PetIntegrateResult : StreamMessage
    {
        public const ushort TypeId = 9995;
        public ulong PetId;
        public uint Result;

        public PetIntegrateResult()
        {
            A(TypeId);
        }

        public void Decode(global::Catalog.ItemInfo stream)
        {
            Deserialize(stream);
        }

        public override void Deserialize(global::Catalog.ItemInfo stream)
        {
            stream.Read(out PetId);
            stream.Read(out Result);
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

        public void Decode(global::Catalog.ItemInfo stream)
        {
            Deserialize(stream);
        }
    }

    // Soul upgrade result: code, pet id, soul kind, new level and second value.
    public class PetSoulUpgradeResult : StreamMessage
    {
        public const ushort TypeId = 11275;
        public uint Result;
        public ulong PetId;
        public byte SoulKind;
        public int Level;
        public uint Value;

        public PetSoulUpgradeResult()
        {
            A(TypeId);
        }

        public void Decode(global::Catalog.ItemInfo stream)
        {
            Deserialize(stream);
        }

        public override void Deserialize(global::Catalog.ItemInfo stream)
        {
            stream.Read(out Result);
            stream.Read(out PetId);
            stream.Read(out SoulKind);
            stream.Read(out Level);
            stream.Read(out Value);
        }
    }

    // Transfer result: the code.
    public class PetTransferResult : StreamMessage
    {
        public const ushort TypeId = 11787;
        public uint Result;

        public PetTransferResult()
        {
            A(TypeId);
        }

        public void Decode(global::Catalog.ItemInfo stream)
        {
            Deserialize(stream);
        }

        public override void Deserialize(global::Catalog.ItemInfo stream)
        {
            stream.Read(out Result);
        }
    }
}
