/*
 * The integration snapshot (code 10251) that App.Tiles.PetManager caches. The two materials are
 * B.SoulData records.
 */
namespace App.Messages
{
    // Integration snapshot: pet id, integration id and the two materials.
    public class PetIntegrateInfo : StreamMessage
    {
        public const ushort TypeId = 10251;
        public ulong PetId;
        public uint IntegrateId;
        public global::B.SoulData MaterialB;
        public global::B.SoulData MaterialA;

        public PetIntegrateInfo()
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
            stream.Read(out IntegrateId);
            MaterialB = global::B.SoulData.Read(stream);
            MaterialA = global::B.SoulData.Read(stream);
        }
    }
}
