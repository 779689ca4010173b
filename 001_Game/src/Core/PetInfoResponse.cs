// Reply to PetSeeRequest (message 6662): an error code and, when it is 0, the pet.
namespace Core
{
    public class PetInfoResponse : global::App.Messages.StreamMessage
    {
        public const ushort TypeId = 6662;
        public uint uiError;
        public PetData stData;

        public PetInfoResponse()
        {
            A(TypeId);
        }

        public void from(global::Catalog.ItemInfo aa)
        {
            Deserialize(aa);
        }

        public override void Serialize(global::Catalog.ItemInfo aa)
        {
            aa.Write(uiError);
            if (uiError == 0)
            {
                stData.Serialize(aa);
            }
        }

        public override void Deserialize(global::Catalog.ItemInfo aa)
        {
            aa.Read(out uiError);
            stData = null;
            if (uiError == 0)
            {
                stData = new PetData();
                stData.Deserialize(aa);
            }
        }
    }
}
