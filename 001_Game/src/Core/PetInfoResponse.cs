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

        public void from(global::Catalog.ItemInfo stream)
        {
            Deserialize(stream);
        }

        public override void Serialize(global::Catalog.ItemInfo stream)
        {
            stream.Write(uiError);
            if (uiError == 0)
            {
                stData.Serialize(stream);
            }
        }

        public override void Deserialize(global::Catalog.ItemInfo stream)
        {
            stream.Read(out uiError);
            stData = null;
            if (uiError == 0)
            {
                stData = new PetData();
                stData.Deserialize(stream);
            }
        }
    }
}
