// Look-up of another player's pet (DlgSeePet): the pet's slot id, its uid and the look-up mode (Gameplay2.Weather).
namespace Core
{
    public class PetSeeRequest : global::App.Messages.StreamMessage
    {
        public const ushort TypeId = 6661;
        public uint uiPetID;
        public ulong ullUid;
        public byte reqType;

        public PetSeeRequest()
        {
            A(TypeId);
        }

        public override void Serialize(global::Catalog.ItemInfo stream)
        {
            stream.Write(uiPetID);
            stream.Write(ullUid);
            stream.Write(reqType);
        }

        public override void Deserialize(global::Catalog.ItemInfo stream)
        {
            stream.Read(out uiPetID);
            stream.Read(out ullUid);
            stream.Read(out reqType);
        }
    }
}
