// Look-up of another player's profile and equipment (DlgSeePlayer); the reply is message 4102.
namespace Core
{
    public class PlayerDetailRequest : global::App.Messages.StreamMessage
    {
        public const ushort TypeId = 4101;
        public uint player;

        public PlayerDetailRequest()
        {
            A(TypeId);
        }

        public override void Serialize(global::Catalog.ItemInfo stream)
        {
            stream.Write(player);
        }

        public override void Deserialize(global::Catalog.ItemInfo stream)
        {
            stream.Read(out player);
        }
    }
}
