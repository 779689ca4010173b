// Soul upgrade request of DlgPetSoulUpgrade: soul kind (1 to 4), pet id and the chosen count of each soul-item group.
// The reply is PetSoulUpgradeResult (11275).
namespace App.Messages
{
    public class PetSoulUpgradeRequest : StreamMessage
    {
        public const ushort TypeId = 11274;
        public byte tour;
        public ulong petid;
        public uint b1;
        public uint b2;
        public uint b3;

        public PetSoulUpgradeRequest()
        {
            A(TypeId);
        }

        public override void Serialize(global::Catalog.ItemInfo stream)
        {
            stream.Write(tour);
            stream.Write(petid);
            stream.Write(b1);
            stream.Write(b2);
            stream.Write(b3);
        }
    }
}
