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

        public override void Serialize(global::Catalog.ItemInfo aa)
        {
            aa.Write(player);
        }

        public override void Deserialize(global::Catalog.ItemInfo aa)
        {
            aa.Read(out player);
        }
    }
}
