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
        public ulong hrv;
        public uint hrw;
        public global::B.SoulData hrx;
        public global::B.SoulData hry;

        public PetIntegrateInfo()
        {
            A(TypeId);
        }

        public void a(global::Catalog.ItemInfo aa)
        {
            Deserialize(aa);
        }

        public override void Deserialize(global::Catalog.ItemInfo aa)
        {
            aa.A(out hrv);
            aa.A(out hrw);
            hrx = global::B.SoulData.Read(aa);
            hry = global::B.SoulData.Read(aa);
        }
    }
}
